/*
 * Defines progress codes with explicit, spaced-out numeric values, and a byte-sized enumeration
 * whose only member is zero.
 */
namespace prileno.cysaNex
{
    public enum ProgressValues
    {
        Start = 1,
        BeginLoad = 10,
        NextLoop = 11,
        AddVMOrTempateRow = 50,
        LoadVM = 51,
        RefreshProperties = 52,
        Finish = 100,
        ErrorOccurred = 150,
        VMNotFound = 151,
        Canceled = 200,
        ItemChanged = 201,
    }

    public enum VEProperties : byte
    {
        None = 0,
    }
}
