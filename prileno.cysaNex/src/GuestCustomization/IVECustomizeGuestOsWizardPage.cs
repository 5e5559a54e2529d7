namespace prileno.cysaNex.GuestCustomization
{
    /// <summary>
    /// Defines the interface for Customization AddressingWizardPages.
    /// </summary>
    public interface IVECustomizeGuestOsWizardPage
    {
        /// <summary>
        /// Gets the GuestOsFamily for wich the implementor performs the customization.
        /// </summary>
        GuestOsFamily GuestOsFamily { get; }
    }
}
