/*
 * Lists virtual machine power actions for ESX and Hyper-V; only the ESX set has RebootVM.
 */
namespace PlugInVMware.Helper
{
    public enum EsxActionTypes
    {
        StartVM,
        StopVM,
        PauseVM,
        ResetVM,
        RebootVM,
        ShutdownVM
    }

    public enum HyperVActionTypes
    {
        StartVM,
        StopVM,
        PauseVM,
        ResetVM,
        ShutdownVM
    }
}
