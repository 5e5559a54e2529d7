
/*
 * Records one virtual machine's identifier, name, database index, owning environment and expected
 * power state as public fields that any code may change.
 */
namespace prileno.cysaNex
{
    public class PowerStateEntry
    {
        public string VMIdentifier;
        public string VMName;
        public int VMDBIndex;
        /// <summary>
        /// The constructor never sets this, so it stays 0 until assigned.
        /// </summary>
        public int TimeStamp;
        public VirtualEnvironment VirtualEnvironment;
        public PowerState ExpectedPowerState;

        public PowerStateEntry(string IdentifierVM, string Name, int DBIndex, VirtualEnvironment virtualEnvironment, PowerState expectedPowerState)
        {
            VMDBIndex = -1;
            ExpectedPowerState = expectedPowerState;
            VMIdentifier = IdentifierVM;
            VMName = Name;
            VMDBIndex = DBIndex;
            VirtualEnvironment = virtualEnvironment;
        }
    }
}
