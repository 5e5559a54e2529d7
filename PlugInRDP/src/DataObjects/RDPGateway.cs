namespace PlugInRDP.DataObjects
{
    /// <summary>
    /// Specifies the authentication method used for the Remote Desktop Gateway.
    /// </summary>
    public enum RDGatewayLogonTypes
    {
        /// <summary>
        /// Specifies using a username and password for the Remote Desktop Gateway
        /// authentication method.
        /// </summary>
        UsernamePassword,

        /// <summary>
        /// Specifies using a smart card for the Remote Desktop Gateway authentication method.
        /// </summary>
        SmartCard,

        /// <summary>
        /// Specifies letting the Remote Desktop Client select the best authentication method
        /// to be used when making a connection to the RD Gateway server. This is the default value.
        /// </summary>
        Auto = 4
    }

    /// <summary>
    /// Specifies how the Remote Desktop Client determines which Remote Desktop
    /// Gateway server to use to connect to a computer running Terminal Services.
    /// </summary>
    public enum RDGatewayProfileMethodTypes
    {
        /// <summary>
        /// Specifies using the standard profile to determine the Remote Desktop
        /// Gateway server to use for the connection.
        /// </summary>
        Default,

        /// <summary>
        /// Specifies using the profile determined by applying the policies that
        /// are defined on the client to determine which Remote Desktop Gateway
        /// server to use for the connection.
        /// </summary>
        Explicit
    }
}
