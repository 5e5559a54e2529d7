/*
 * Keeps one snapshot per virtual machine on the host, shared by reference count among callers, and
 * reads disk paths, disk keys, change IDs and changed areas through the Vim25 web-service API. A
 * static map from VM ID to snapshot moref value and count is shared by every instance. Each
 * instance targets one VM set through SetMoref, which must be called first because the other
 * methods read moref.Value. Create takes a new snapshot only when no live entry exists and
 * otherwise raises the count; Delete lowers it and removes the host snapshot when the last
 * reference goes. Map access runs under a lock on the map, while host-side creation and removal
 * run under a per-VM mutex from NamedMutex.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Managed
{
    public class CESXiSnapshotMgr
    {
        
        /// <summary>
        /// Connection and service content passed to each host call and each CESXiUtils helper; both
        /// come from the caller and are never replaced.
        /// </summary>
        private Vim25Api.VimService       service;
        private Vim25Api.ServiceContent   sc;
        /// <summary>
        /// Reference to the target VM, created once by SetMoref and only re-pointed afterwards; its
        /// Value is the key into m_Snaps and the name passed to NamedMutex.
        /// </summary>
        private Vim25Api.ManagedObjectReference moref;
        /// <summary>
        /// Message from the most recent failure in this instance; successful calls don't clear it,
        /// so it can be stale.
        /// </summary>
        private String                    lastError;
        /// <summary>
        /// Static, so instances for all VMs share it: maps a VM ID to the snapshot's moref value
        /// and its reference count. Most reads and writes are done inside lock(m_Snaps).
        /// </summary>
        private static Dictionary<String, SnapRef> m_Snaps;

        /// <summary>
        /// Stores the connection; the shared map is created by the first instance constructed, and
        /// later instances reuse it with its entries intact.
        /// </summary>
        public CESXiSnapshotMgr(Vim25Api.VimService _service, Vim25Api.ServiceContent _sc)
        {
            service = _service;
            sc      = _sc;

            if (m_Snaps == null)
            {
                m_Snaps = new Dictionary<String, SnapRef>();
            }
        }


        ~CESXiSnapshotMgr()
        {

        }


        /// <summary>
        /// Points this instance at a VM by ID. The same reference object is reused on later calls,
        /// so switching IDs redirects every later call, including map lookups, to the new VM.
        /// </summary>
        public void SetMoref(String vmID)
        {
            if (moref == null)
            {
                moref = new Vim25Api.ManagedObjectReference();    
            }

            moref.type  = "VirtualMachine";
            moref.Value = vmID;
        }

        /// <summary>
        /// Returns the moref value of the VM's shared snapshot, creating one on the host only when
        /// needed, or null on failure. Example: an entry with count 2 becomes 3 and its name is
        /// returned without any host call; with no entry, or an entry at count 0, a new snapshot is
        /// taken.
        /// </summary>
        public String Create(String name, String desc)
        {
            // refs -1 with an empty name marks "no entry found"; SnapRef is a struct, so snap is a
            // copy and changes to it reach the map only when written back.
            SnapRef snap;
            snap.refs = -1;
            snap.name  = "";
            Mutex m = null;
            bool held = false;
            try
            {
                lock (m_Snaps)
                {
                    if (m_Snaps.ContainsKey(moref.Value))
                    {
                        snap = m_Snaps[moref.Value];

                        // A zero count is left when Delete decremented but the host removal didn't
                        // succeed, so the entry is dropped and a new snapshot will be taken.
                        if (snap.refs == 0)
                        {
                            m_Snaps.Remove(moref.Value);
                            snap.refs = -1;
                            snap.name = "";
                        }
                        else
                        {
                            m_Snaps[moref.Value] = new SnapRef(snap.name, snap.refs + 1);
                        }
                    }
                }

                // A count other than -1 here means the fast path found a live entry and already
                // counted this caller, so no mutex is needed.
                if (snap.refs != -1)
                {
                    return snap.name;
                }

                m = NamedMutex.GetMutex(moref.Value);
                m.WaitOne();
                held = true;

                // Another caller may have stored a snapshot for this VM while this one waited.
                lock (m_Snaps)
                {
                    if (m_Snaps.ContainsKey(moref.Value))
                    {
                        snap = m_Snaps[moref.Value];
                        // Only a positive count is reused; an entry at zero or below is removed
                        // before a new snapshot is taken.
                        if (snap.refs > 0)
                        {
                            m_Snaps[moref.Value] = new SnapRef(snap.name, snap.refs + 1);
                            return snap.name;
                        }
                        m_Snaps.Remove(moref.Value);
                    }
                }

                Vim25Api.ManagedObjectReference taskmor;
                // Arguments follow the vSphere order name, description, memory, quiesce: no memory
                // state, and a quiesced snapshot on this first attempt.
                taskmor = service.CreateSnapshot_Task(moref, name, desc, false, true);

                if (taskmor != null)
                {
                    Object taskInfo = null;
                    // Blocks until the host task ends; taskInfo is then read as the new snapshot's
                    // reference.
                    Vim25Api.TaskInfoState state = CESXiUtils.WaitForTaskCompletion(service, sc, taskmor, ref taskInfo);

                    if (state == Vim25Api.TaskInfoState.success)
                    {
                        // The mutex is released only after the map update, so a caller waiting on
                        // it finds this entry.
                        Vim25Api.ManagedObjectReference snapMor = taskInfo as Vim25Api.ManagedObjectReference;
                     
                        if (snapMor != null)
                        {
                            lock(m_Snaps)
                            {
                                // Add, not the indexer: if an entry were already present it
                                // throws, and the catch below reports it through lastError with
                                // null returned.
                                m_Snaps.Add(moref.Value, new SnapRef(snapMor.Value));
                            }
                            return snapMor.Value;
                        }
                    }
                    else
                    {
                        // Take snapshot again
                        taskmor = service.CreateSnapshot_Task(moref, name, desc, false, false);
                        // The retry above passes quiesce as false; otherwise its result is checked
                        // and stored just as the first attempt's.
                        state   = CESXiUtils.WaitForTaskCompletion(service, sc, taskmor, ref taskInfo);
                        if (state == Vim25Api.TaskInfoState.success)
                        {
                            Vim25Api.ManagedObjectReference snapMor = taskInfo as Vim25Api.ManagedObjectReference;

                            if (snapMor != null)
                            {
                                lock(m_Snaps)
                                {
                                    m_Snaps.Add(moref.Value, new SnapRef(snapMor.Value));
                                }
                                return snapMor.Value;
                            }
                        }
                    }
                }
                else
                {
                    // With no task returned nothing was created, and null is returned below.
                    lastError = "CreateSnapshot_Task failed";
                }             
             }
             catch (Exception e)
             {
                 lastError = e.Message;
             }
             finally
             {
                 // held guards the release, since a failure before WaitOne returned leaves the
                 // mutex not owned by this thread and ReleaseMutex would throw.
                 if (held)
                 {
                     m.ReleaseMutex();
                 }
             }

             // Reached on every failure path, including a retry that also fails or a task result
             // that isn't a reference.
             return null;
        }


        /// <summary>
        /// Releases this caller's reference to the VM's snapshot and removes the snapshot on the
        /// host when the last reference goes. Returns true when a reference remains or no entry
        /// exists, otherwise the outcome of the host removal. Example: count 2 is stored as 1 and
        /// true is returned; count 1 is stored as 0, the snapshot is removed, and on success the
        /// entry is deleted.
        /// </summary>
        public Boolean Delete()
        {
            SnapRef snap;
            snap.refs = -1;
            snap.name = "";
            Mutex m = null;
            bool held = false;
            try
            {
                // The per-VM mutex is taken before the count is read, so a Create that finds the
                // count at zero takes its new snapshot only after this removal is done.
                m = NamedMutex.GetMutex(moref.Value);
                m.WaitOne();
                held = true;

                lock (m_Snaps)
                {
                    if (m_Snaps.ContainsKey(moref.Value))
                    {
                        snap = m_Snaps[moref.Value];

                        // De-reference the shapshot
                        // The decrement is stored before the host call. If the removal then fails,
                        // the entry stays at the lower count, and with zero references Create will
                        // discard it.
                        m_Snaps[moref.Value] = new SnapRef(snap.name, snap.refs - 1);
                    }
                }

                // snap still holds the count read before the decrement, or -1 if the VM had no
                // entry.
                if (snap.refs != -1)
                {

                    // Free if no longer reference
                    if (snap.refs <= 1)
                    {
                        // The snapshot reference is rebuilt from the stored moref value, so only
                        // the name has to be cached.
                        Vim25Api.ManagedObjectReference snapMor = new Vim25Api.ManagedObjectReference();
                        snapMor.type = "VirtualMachineSnapshot";
                        snapMor.Value = snap.name;

                        Vim25Api.ManagedObjectReference taskmor;
                        taskmor = service.RemoveSnapshot_Task(snapMor, true, true, false);

                        if (taskmor != null)
                        {
                            Object taskInfo = null;
                            Vim25Api.TaskInfoState state = CESXiUtils.WaitForTaskCompletion(service, sc, taskmor, ref taskInfo);

                            // On failure the entry stays, and lastError takes the message
                            // CESXiUtils recorded.
                            if (state == Vim25Api.TaskInfoState.success)
                            {
                                lock(m_Snaps)
                                {
                                    m_Snaps.Remove(moref.Value);
                                }
                            }
                            else
                            {
                                lastError = CESXiUtils.lastError;
                            }

                            return state == Vim25Api.TaskInfoState.success;
                        }
                        else
                        {
                            lastError = "RemoveSnapshot_Task failed";
                        }
                        
                        return false;   
                    }

                    return true;
                }

                // No entry for this VM means nothing to release, which counts as success.
                return true;
            }
            catch (Exception e)
            {
                // A host error saying the snapshot is already gone drops the map entry, so a later
                // Create takes a fresh snapshot instead of reusing a stale name.
                if (e.Message.Contains("The object has already been deleted or has not been completely created"))
                {
                    m_Snaps.Remove(moref.Value);
                }

                lastError = e.Message;
            }
            finally
            {
                if (held)
                {
                    m.ReleaseMutex();
                }
            }

            return false;
        }


        /// <summary>
        /// Removes an old snapshot named pattern from the VM's tree on the host, apart from the
        /// reference map. Only the first root, then the first child at each level, is followed. The
        /// target is the first node of the last run of matching snapshots at least 24 hours old
        /// that reaches the leaf's parent; the leaf is tested, with a strict over-24-hours check,
        /// only when no run is open. Example: A(match,30h), B(other), C(match,30h), D(match,26h
        /// leaf): B ends A's run, C starts a new one, the walk stops at D, and C is removed.
        /// </summary>
        public Boolean DeleteAll(String pattern)
        {
            Mutex m = null;
            bool held = false;
            try
            {
                Dictionary<String, Object> props = CESXiUtils.GetProperties(service, sc, moref, new string[] { "snapshot" });

                // A VM with no snapshot property has no snapshots, so there is nothing to remove.
                if (!props.ContainsKey("snapshot"))
                {
                    return true;
                }

                Vim25Api.VirtualMachineSnapshotInfo snapInfo = props["snapshot"] as Vim25Api.VirtualMachineSnapshotInfo;

                if (snapInfo.rootSnapshotList != null && snapInfo.rootSnapshotList.Length > 0)
                {
                    Vim25Api.VirtualMachineSnapshotTree snaptree = snapInfo.rootSnapshotList[0];
                    Vim25Api.ManagedObjectReference lastSnap = null;

                    while (snaptree.childSnapshotList != null && snaptree.childSnapshotList.Length > 0)
                    {
                        // lastSnap marks the start of the current run; it is set at the first node
                        // after a reset.
                        if (lastSnap == null)
                        {
                            lastSnap  = snaptree.snapshot;
                        }

                        if (snaptree.name.Equals(pattern))
                        {
                            if ((DateTime.UtcNow - snaptree.createTime).TotalHours >= 24)
                            {
                                snaptree = snaptree.childSnapshotList[0];
                                continue;
                            }
                        }

                        // A node that doesn't match, or is younger than 24 hours, ends the run.
                        lastSnap = null;
                        snaptree = snaptree.childSnapshotList[0];
                    }

                    // The leaf is considered only when the walk ended without an open run.
                    if (lastSnap == null)
                    {
                        if (snaptree.name.Equals(pattern))
                        {
                            if ((DateTime.UtcNow - snaptree.createTime).TotalHours > 24)
                            {
                                lastSnap = snaptree.snapshot;
                            }
                        }
                    }

                    if (lastSnap != null)
                    {
                        // The mutex is taken only around the host removal; the tree was read
                        // before waiting on it.
                        m = NamedMutex.GetMutex(moref.Value);
                        m.WaitOne();
                        held = true;

                        Vim25Api.ManagedObjectReference taskmor;
                        taskmor = service.RemoveSnapshot_Task(lastSnap, true, true, false);

                        if (taskmor != null)
                        {
                            Object taskInfo = null;
                            Vim25Api.TaskInfoState state = CESXiUtils.WaitForTaskCompletion(service, sc, taskmor, ref taskInfo);

                            if (state == Vim25Api.TaskInfoState.error)
                            {
                                lastError = CESXiUtils.lastError;
                            }

                            // Only success returns true; any other end state returns false, with
                            // lastError set only for the error state.
                            return state == Vim25Api.TaskInfoState.success;
                        }
                        else
                        {
                            lastError = "RemoveSnapshot_Task failed";
                        }

                        return false;
                    }
                }

                // An empty root list or no qualifying snapshot counts as success.
                return true;
            }
            catch (Exception e)
            {
                lastError = e.Message;
            }
            finally
            {
                if (held)
                {
                    m.ReleaseMutex();
                }
            }

            return false;
        }


        /// <summary>
        /// Reads only the shared map, not the host: returns the cached snapshot's moref value or
        /// null. It has no try block, so a call before SetMoref throws to the caller.
        /// </summary>
        public String Current()
        {
            lock (m_Snaps)
            {
                if (m_Snaps.ContainsKey(moref.Value))
                {
                    SnapRef snap = m_Snaps[moref.Value];
                    return snap.name;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the device with the given key in the cached snapshot's hardware config and returns
        /// its backing file name. Returns null without setting lastError when no device has that
        /// key or its backing isn't file-based; sets "No Snapshot created" when the VM has no map
        /// entry.
        /// </summary>
        public String GetSnapshotDisksPath(int key)
        {
            SnapRef snap;
            snap.refs = -1;
            snap.name = "";

            try
            {
                // Get the snapshot moref
                lock (m_Snaps)
                {
                    if (m_Snaps.ContainsKey(moref.Value))
                    {
                        snap = m_Snaps[moref.Value];
                    }
                }

                if (snap.refs != -1)
                {
                    Vim25Api.ManagedObjectReference snapMor = new Vim25Api.ManagedObjectReference();
                    snapMor.type  = "VirtualMachineSnapshot";
                    snapMor.Value = snap.name;

                    Dictionary<String, Object> props = CESXiUtils.GetProperties(service, sc, snapMor, new string[] { "config.hardware" });

                    // The dictionary indexer throws KeyNotFoundException if the property wasn't
                    // returned; the catch then records its message.
                    Vim25Api.VirtualHardware hardware = props["config.hardware"] as Vim25Api.VirtualHardware;
                    if (hardware != null)
                    {
                        foreach (Vim25Api.VirtualDevice dev in hardware.device)
                        {
                            if (dev.key == key)
                            {
                                Vim25Api.VirtualDeviceFileBackingInfo fileBack = dev.backing as Vim25Api.VirtualDeviceFileBackingInfo;
                                if (fileBack != null)
                                {
                                    return fileBack.fileName;
                                }
                            }
                        }
                    }
                    else
                    {
                        lastError = "Cannot retrieve hardware info";
                    }

                    return null;
                }

                lastError = "No Snapshot created";
            }
            catch (Exception e)
            {
                lastError = e.Message;
            }

            return null;
        }

        /// <summary>
        /// Returns the descriptor file of a disk's current state, read from the VM's layoutEx
        /// rather than from the snapshot.
        /// </summary>
        public String GetCurrentDisksPath(int key)
        {
            try
            {
                Dictionary<String, Object> props = CESXiUtils.GetProperties(service, sc, moref, new string[] { "layoutEx" });
                Vim25Api.VirtualMachineFileLayoutEx layoutEX = props["layoutEx"] as Vim25Api.VirtualMachineFileLayoutEx;
                foreach (Vim25Api.VirtualMachineFileLayoutExDiskLayout diskLayout in layoutEX.disk)
                {
                    if (diskLayout.key == key)
                    {
                        // Takes the last unit of the disk's chain and returns the first of its
                        // files typed diskDescriptor; each file key is used directly as an index
                        // into layoutEX.file.
                        foreach (int fk in diskLayout.chain[diskLayout.chain.Length - 1].fileKey)
                        {
                            if (layoutEX.file[fk].type.Equals("diskDescriptor"))
                            {
                                return layoutEX.file[fk].name;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                lastError = e.Message;
            }

            // No matching disk or descriptor file gives null without setting lastError.
            return null;
        }


        /// <summary>
        /// Lists device keys of disks: those in the cached snapshot's layout when an entry exists,
        /// otherwise every disk of the VM.
        /// </summary>
        public List<int> GetSnapshotDiskKeys()
        {
            SnapRef snap;
            snap.refs = -1;
            snap.name = "";

            try
            {
                // Get the snapshot moref
                lock (m_Snaps)
                {
                    if (m_Snaps.ContainsKey(moref.Value))
                    {
                        snap = m_Snaps[moref.Value];
                    }
                }

                if (snap.refs != -1)
                {
                    List<int> snapDevKeys = new List<int>();

                    Dictionary<String, Object> props = CESXiUtils.GetProperties(service, sc, moref, new string[] { "layoutEx" });
                    Vim25Api.VirtualMachineFileLayoutEx lex = props["layoutEx"] as Vim25Api.VirtualMachineFileLayoutEx;

                    foreach (Vim25Api.VirtualMachineFileLayoutExSnapshotLayout sLayout in lex.snapshot)
                    {
                        // Snapshot layouts are matched by moref value against the cached name; if
                        // none matches, the list is returned empty.
                        if (sLayout.key.Value == snap.name)
                        {
                            foreach (Vim25Api.VirtualMachineFileLayoutExDiskLayout disk in sLayout.disk)
                            {
                                snapDevKeys.Add(disk.key);
                            }
                            break;
                        }
                    }

                    return snapDevKeys;
                }

                // With no map entry, falls back to all of the VM's current disks.
                List<int> devKeys = new List<int>();

                Dictionary<String, Object> props2 = CESXiUtils.GetProperties(service, sc, moref, new string[] { "layoutEx" });
                Vim25Api.VirtualMachineFileLayoutEx lex2 = props2["layoutEx"] as Vim25Api.VirtualMachineFileLayoutEx;
                
                foreach (Vim25Api.VirtualMachineFileLayoutExDiskLayout disk in lex2.disk)
                {
                    devKeys.Add(disk.key);
                }

                return devKeys;
            }
            catch (Exception e)
            {
                lastError = e.Message;
            }

            return null;
        }


        /// <summary>
        /// Returns the change ID recorded on a disk, found by device key, in the cached snapshot's
        /// hardware config; this is the value later given as changeID to GetChangedAreas. Null if
        /// no device has that key.
        /// </summary>
        public String GetChangeId(int key)
        {
            SnapRef snap;
            snap.refs = -1;
            snap.name = "";

            try
            {
                // Get the snapshot moref
                lock (m_Snaps)
                {
                    if (m_Snaps.ContainsKey(moref.Value))
                    {
                        snap = m_Snaps[moref.Value];
                    }
                }

                if (snap.refs != -1)
                {
                    Vim25Api.ManagedObjectReference snapMor = new Vim25Api.ManagedObjectReference();
                    snapMor.type  = "VirtualMachineSnapshot";
                    snapMor.Value = snap.name;

                    Dictionary<String, Object> props = CESXiUtils.GetProperties(service, sc, snapMor, new string[] { "config.hardware" });

                    Vim25Api.VirtualHardware hardware = props["config.hardware"] as Vim25Api.VirtualHardware;
                    if (hardware != null)
                    {
                        foreach (Vim25Api.VirtualDevice dev in hardware.device)
                        {
                            if (dev.key == key)
                            {
                                Vim25Api.VirtualDiskFlatVer2BackingInfo back = dev.backing as Vim25Api.VirtualDiskFlatVer2BackingInfo;
                                return back.changeId;
                            }
                        }
                    }
                    else
                    {
                        lastError = "Cannot retrieve hardware info";
                    }

                    return null;
                }

                lastError = "No Snapshot created";
            }
            catch (Exception e)
            {
                lastError = e.Message;
            }

            return null;
        }
        

        /// <summary>
        /// Lists the extents of a disk, by device key, that changed between changeID and the cached
        /// snapshot, querying with the VM and snapshot references together.
        /// </summary>
        public List<ChangedAreaM> GetChangedAreas(int key, String changeID)
        {
            SnapRef snap;
            snap.refs = -1;
            snap.name = "";

            try
            {
                // Get the snapshot moref
                lock (m_Snaps)
                {
                    if (m_Snaps.ContainsKey(moref.Value))
                    {
                        snap = m_Snaps[moref.Value];
                    }
                }

                if (snap.refs != -1)
                {
                    Vim25Api.ManagedObjectReference snapMor = new Vim25Api.ManagedObjectReference();
                    snapMor.type  = "VirtualMachineSnapshot";
                    snapMor.Value = snap.name;

                    // A null changeID becomes "*", which the vSphere changed-area query takes as a
                    // request for every allocated area of the disk.
                    if (changeID == null)
                    {
                        changeID = "*";
                    }

                    Vim25Api.DiskChangeInfo changeInfo = CESXiUtils.QueryAllChangedDiskAreas(service, sc, moref, snapMor, key, changeID);
             
                    List<ChangedAreaM> areas = new List<ChangedAreaM>();
                    // ChangedAreaM is a struct, so the one local is copied into the list on each
                    // Add, and reusing it doesn't alter earlier entries.
                    ChangedAreaM area;
                    
                    if (changeInfo.changedArea != null && changeInfo.changedArea.Length > 0)
                    {
                        foreach (Vim25Api.DiskChangeExtent extent in changeInfo.changedArea)
                        {
                            area.start = extent.start;
                            area.size  = extent.length;
                            areas.Add(area);
                        }
                    }
                    else
                    {
                        // No changed extents still yields one entry, start 0 and size 0, so a
                        // successful call never returns an empty list.
                        area.start = 0;
                        area.size  = 0;
                        areas.Add(area);
                    }

                    return areas;
                }

                lastError = "No Snapshot created";
            }
            catch (Exception e)
            {
                lastError = e.Message;
            }

            // Null, unlike an empty list, signals failure, with lastError set.
            return null;
        }


        /// <summary>
        /// Gives the message stored by the last failing call on this instance.
        /// </summary>
        public String LastError()
        {
            return lastError;
        }
    }
}
