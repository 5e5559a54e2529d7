/*
 * Connects a COM connection point to .NET event handlers. Each added handler gets its own sink
 * helper, which is advised on the connection point and keeps the returned cookie and the delegate.
 * The connection point is looked up lazily on the first add, from the container given to the
 * constructor. It is released when the last helper is removed, so the next add looks it up again.
 * Add and remove methods share the helper list and connection point, and each runs under a lock on
 * the instance.
 */
#pragma warning disable 1591

namespace TelviTix {
    
    
    internal sealed class _IVMwareRemoteConsoleEvents_EventProvider : _IVMwareRemoteConsoleEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Kept from construction so Init can ask for the connection point again after it has been
        /// released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one helper per added handler across all three events; null before Init and set
        /// back to null after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet looked up or already released; the add methods test this to decide
        /// whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Replaces the helper list with an empty one, which is correct only because callers invoke
        /// it while the connection point is null and no helper is advised.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Identifies the outgoing event interface whose connection point is requested from the
            // container.
            System.Guid g = new System.Guid(new byte[] {
                        80,
                        43,
                        181,
                        16,
                        135,
                        56,
                        7,
                        69,
                        134,
                        83,
                        168,
                        235,
                        100,
                        88,
                        12,
                        206});
            // A failing HRESULT surfaces as an exception before m_ConnectionPoint is assigned, so
            // the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_onMessage(_IVMwareRemoteConsoleEvents_onMessageEventHandler handler) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                // A fresh helper per call means adding the same handler twice advises twice and
                // needs two removals.
                _IVMwareRemoteConsoleEvents_SinkHelper helper = new _IVMwareRemoteConsoleEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper never reaches the list, so nothing is left to
                // unadvise.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this event's slot is set; the other slots stay null, so the remove loops
                // for the other events skip this helper.
                helper.m_onMessageDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        public void remove_onMessage(_IVMwareRemoteConsoleEvents_onMessageEventHandler handler) {
            lock (this) {
                // A null list means nothing is advised, so removing a handler that was never added
                // does nothing.
                if ((m_aEventSinkHelpers != null)) {
                    // The count is read before any removal; the break after RemoveAt keeps the
                    // loop from indexing past the shrunk list.
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 
                                < cnt)) {
                        do {
                            _IVMwareRemoteConsoleEvents_SinkHelper helper = ((_IVMwareRemoteConsoleEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Delegate Equals compares target and method, so a newly built
                            // delegate for the same method and instance matches; only the first
                            // match is removed.
                            if (((helper.m_onMessageDelegate != null) 
                                        && (helper.m_onMessageDelegate.Equals(handler) != false))) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // A count of one means the list has just become empty. For
                                // example, one helper is removed, the connection point is released
                                // and the list dropped, and the next add runs Init again.
                                if ((cnt == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern as add_onMessage, storing the handler in the connection-state slot.
        /// </summary>
        public void add_onConnectionStateChange(_IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler handler) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IVMwareRemoteConsoleEvents_SinkHelper helper = new _IVMwareRemoteConsoleEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_onConnectionStateChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Matches only helpers whose connection-state slot equals the handler; releases the
        /// connection point when the last helper of any event is removed.
        /// </summary>
        public void remove_onConnectionStateChange(_IVMwareRemoteConsoleEvents_onConnectionStateChangeEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 
                                < cnt)) {
                        do {
                            _IVMwareRemoteConsoleEvents_SinkHelper helper = ((_IVMwareRemoteConsoleEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((helper.m_onConnectionStateChangeDelegate != null) 
                                        && (helper.m_onConnectionStateChangeDelegate.Equals(handler) != false))) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern again, storing the handler in the device connection-state slot.
        /// </summary>
        public void add_onDeviceConnectionStateChange(_IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler handler) {
            lock (this) {
                if ((m_ConnectionPoint == null)) {
                    Init();
                }
                _IVMwareRemoteConsoleEvents_SinkHelper helper = new _IVMwareRemoteConsoleEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_onDeviceConnectionStateChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }
        
        /// <summary>
        /// Matches on the device connection-state slot, with the same release of the connection
        /// point after the last helper goes.
        /// </summary>
        public void remove_onDeviceConnectionStateChange(_IVMwareRemoteConsoleEvents_onDeviceConnectionStateChangeEventHandler handler) {
            lock (this) {
                if ((m_aEventSinkHelpers != null)) {
                    int cnt = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((0 
                                < cnt)) {
                        do {
                            _IVMwareRemoteConsoleEvents_SinkHelper helper = ((_IVMwareRemoteConsoleEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            if (((helper.m_onDeviceConnectionStateChangeDelegate != null) 
                                        && (helper.m_onDeviceConnectionStateChangeDelegate.Equals(handler) != false))) {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((cnt == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < cnt));
                    }
                }
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the object is not a connection point container;
        /// no lookup happens until the first add.
        /// </summary>
        public _IVMwareRemoteConsoleEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Only suppresses finalization; advised helpers stay registered until their handlers are
        /// removed.
        /// </summary>
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
}
