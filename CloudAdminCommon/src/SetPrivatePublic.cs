namespace CloudAdminCommon
{
    /// <summary>Tells the properties dialog that the edited item was made personal (private) or public.</summary>
    public delegate void SetPrivatePublic(bool isPrivate);
}
