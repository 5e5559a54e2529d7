namespace CommonHelper.License
{
    /// <summary>
    /// Edition a licence is issued for.
    /// </summary>
    public enum ProductType
    {
        Standard,
        Enterprise,
        Freeware,
        Evaluation,
        Unlimited,
        ModHost,
        RocketRDAgent,

        Free = Freeware,
        FREEWARE = Freeware,
        RRDFreeware = Freeware,
        PersonalFreewareEdition = Freeware
    }
}
