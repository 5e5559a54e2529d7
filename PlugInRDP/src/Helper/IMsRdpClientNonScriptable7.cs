/*
 * Declares an IUnknown-based COM interface, identified by its GUID, so that the RDP client object
 * can be cast to it and DisableDpiCursorScalingForProcess can be called. Calls through such an
 * interface are bound by their position in the vtable, not by name. For that reason the 65
 * placeholder methods come first, which makes the real method the 66th declared slot.
 */
using System.Runtime.InteropServices;

namespace PlugInRDP.Helper
{
    /// <summary>
    /// Contains additional methods of the IMsRdpClientNonScriptable7 interface
    /// </summary>
    /// <exclude/>
    [ComImportAttribute()]
    [GuidAttribute("71B4A60A-FE21-46D8-A39B-8E32BA0C5ECC")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IMsRdpClientNonScriptable7
    {
        /// <summary>
        /// Each stub occupies exactly one vtable slot. Removing, adding or reordering stubs would
        /// shift DisableDpiCursorScalingForProcess onto a different native method.
        /// </summary>
        void Stub1();
        void Stub2();
        void Stub3();
        void Stub4();
        void Stub5();
        void Stub6();
        void Stub7();
        void Stub8();
        void Stub9();
        void Stub10();
        void Stub11();
        void Stub12();
        void Stub13();
        void Stub14();
        void Stub15();
        void Stub16();
        void Stub17();
        void Stub18();
        void Stub19();
        void Stub20();
        void Stub21();
        void Stub22();
        void Stub23();
        void Stub24();
        void Stub25();
        void Stub26();
        void Stub27();
        void Stub28();
        void Stub29();
        void Stub30();
        void Stub31();
        void Stub32();
        void Stub33();
        void Stub34();
        void Stub35();
        void Stub36();
        void Stub37();
        void Stub38();
        void Stub39();
        void Stub40();
        void Stub41();
        void Stub42();
        void Stub43();
        void Stub44();
        void Stub45();
        void Stub46();
        void Stub47();
        void Stub48();
        void Stub49();
        void Stub50();
        void Stub51();
        void Stub52();
        void Stub53();
        void Stub54();
        void Stub55();
        void Stub56();
        void Stub57();
        void Stub58();
        void Stub59();
        void Stub60();
        void Stub61();
        void Stub62();
        void Stub63();
        void Stub64();
        void Stub65();

        /// <summary>
        /// The interface is IUnknown-only, so its declared position selects the native method and
        /// this DispId plays no part in the call.
        /// </summary>
        [DispIdAttribute(45)]
        void DisableDpiCursorScalingForProcess();
    }
}
