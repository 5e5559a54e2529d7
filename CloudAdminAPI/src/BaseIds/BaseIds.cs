/*
 * Defines fixed Guid identifiers in three classes: property categories, role groups and node
 * roles, plus one list of role ids. Every field but one alias is parsed once from a literal string
 * when its class is initialized, and callers then read it through a public static field. C# runs
 * static initializers in the order they appear in the text. Two members depend on that order: the
 * alias copies an earlier field, and the NodeRolesUI list copies role fields declared above it.
 * Some values repeat across classes, so a Guid alone does not always tell which class it came
 * from.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CloudAdminAPI.BaseIds {
    #region Category NodeRoleProperties Guids
    /// <summary>
    /// Holds the Guids of property categories. GuidAttribute gives the class itself a fixed type
    /// Guid, which Type.GUID and COM interop report instead of a generated one. Only this class in
    /// the file has the attribute, and its value is unrelated to the field values below.
    /// </summary>
    [Guid("18DD440D-A5A1-4FA5-93E5-6810E6E708BA")]
    public class NodeRolePropertyIds
    {
        /// <summary>
        /// Each value is parsed from hyphenated hex when the class is initialized, at or before the
        /// first read of any static member. A malformed string throws FormatException at that
        /// point, and callers see it as a TypeInitializationException from whichever member they
        /// touched first. The fields are static but not readonly, so an assignment anywhere changes
        /// the value for every reader in the process.
        /// </summary>
        public static System.Guid ConnectionProperties = new System.Guid("ECBEDED6-E62E-452C-84B7-697D5834D53D");
        public static System.Guid ExtAppProperties = new System.Guid("B7B483E8-7407-4A28-8B67-E72CF57AD7BC");
        public static System.Guid CredentialProperties = new System.Guid("5B5AA970-E8EA-4162-BECE-6A366E150C92");
        public static System.Guid KeyFileProperties = new System.Guid("ADEC8EB8-5907-441D-A5DF-69B7C72BDBA9");
        /// <summary>
        /// Guid is a struct compared by value, so == and Equals match a Guid parsed from the same
        /// text in any letter case. Guid.ToString() returns lowercase, though, so string
        /// comparisons against these uppercase literals must ignore case.
        /// </summary>
        public static System.Guid BaseProperties = new System.Guid("C4B9F164-9B27-4600-8DCB-000483A96BBC");
        public static System.Guid BaseDisplay = new System.Guid("CE36404D-A563-4258-8CBE-3CC7A23E8194");
        public static System.Guid BaseSizePosition = new System.Guid("8220AB02-B251-4DF8-AD0B-66327CEA1599");
        public static System.Guid BaseSecurity = new System.Guid("AC6BCB25-281B-4304-AF85-0583CF7F689C");
        public static System.Guid BaseRoles = new System.Guid("74F13BFD-E521-4B73-B943-8CE892EC287A");
        public static System.Guid ConnectionPrePostApp = new System.Guid("335C0E02-612D-4FB7-8B1D-FB9EDFB96335");
        public static System.Guid ItemAddCustomFields = new System.Guid("C6466B94-EB28-4009-9B0C-9780084A7D33");
        public static System.Guid ItemLockStatus = new System.Guid("F5A4EDF6-88C0-43F9-88A8-C1F81E00C6FE");
        public static System.Guid FolderConnection = new System.Guid("0D6B6153-0174-4B41-B18D-6DA6E63614C2");
        public static System.Guid CredAssignment = new System.Guid("DE830943-8687-4C45-AADE-1FC83C5BEDB6");
        public static System.Guid ExtAppAssignment = new System.Guid("DCC53E35-4E1E-47DF-9527-BC77DA4AF036");
        /// <summary>
        /// The RDP_ fields are separate categories of one protocol. Their values share no usable
        /// prefix, so code that wants every RDP category has to name each field rather than test
        /// part of the value.
        /// </summary>
        public static System.Guid RDP_Connection = new System.Guid("C86F7236-CAF8-46C9-8CE8-5752993E1746");
        public static System.Guid RDP_Resources = new System.Guid("A0AD0593-DF13-43A5-B02B-4C73915BCC9A");
        public static System.Guid RDP_Experience = new System.Guid("F5162146-15CF-466F-8F49-CA8D34E6F693");
        public static System.Guid RDP_Program = new System.Guid("BD19E6AF-A5E3-4E82-977B-689036428385");
        public static System.Guid RDP_Gateway = new System.Guid("403C2495-5673-46C6-9FD4-3A25F4D68669");
        public static System.Guid RDP_SendKeys = new System.Guid("D487574D-A71C-4686-8B2F-D39CA5800452");
        public static System.Guid RDP_LAPS = new System.Guid("B11033FB-8067-4CE5-839B-606B463968F8");
        public static System.Guid HTTP_General = new System.Guid("76A232C3-7971-4A21-B2FF-0D572365D8FD");
        public static System.Guid VMware_Folder_Sync = new System.Guid("1D40B289-C6AE-4C7E-A10B-BFD1A975538D");
        public static System.Guid VMware_Folder_Access = new System.Guid("7731B161-5B88-4C01-ABDE-9E6339FC3B33");
        public static System.Guid VMware_Folder_Host = new System.Guid("B96E6939-501F-4D71-8A11-EA9D4F93BD63");
        public static System.Guid VMware_Connection = new System.Guid("2002AFDF-0400-4FAC-A25C-F600BB86E783");
        public static System.Guid HyperV_Folder_Sync = new System.Guid("37AF349F-BD29-48FD-A042-748DA81FD9B6");
        public static System.Guid HyperV_Folder_Host = new System.Guid("89169477-4F67-4E48-BAFD-EB95A22AAA81");
        public static System.Guid HyperV_Connection = new System.Guid("66F4ECD2-1656-4013-8C3B-853AD1C3BC30");
        public static System.Guid ICA_Connection = new System.Guid("FB4807A0-92BD-49F9-BA3B-9EB97F17D7FC");
        public static System.Guid ICA_Resources = new System.Guid("E3CF83AC-3156-479B-86D6-BBA51FE925B0");
        public static System.Guid SSH_Connection = new System.Guid("1B44BCDD-AB0B-4CA2-BE24-937729BB1842");
        public static System.Guid Telnet_Connection = new System.Guid("23797310-F1E5-49DD-AF87-9A34681C3BFD");
        public static System.Guid VNC_Connection = new System.Guid("8EFCF313-3093-4534-9BA4-B33255B97DB7");
        public static System.Guid VNC_Experience = new System.Guid("14048347-BFDE-47B8-9A15-5DD901967FF4");
        public static System.Guid VNC_Resources = new System.Guid("4EE72D25-564B-4FDE-A078-9EFD6D7CC5F1");
        public static System.Guid Sync_Folder_ActiveDirectory = new System.Guid("DBA2D051-05DB-4CBC-826A-D4370562D3DF");
        public static System.Guid Sync_ActiveDirectory_Object = new System.Guid("BD87E759-6287-4EF3-9B97-4B8C69C0AAFA");
        public static System.Guid Sync_Folder_Csv = new System.Guid("FF0A76E6-8E37-45DD-B407-35FC622E477D");
        public static System.Guid Sync_Folder_Azure = new System.Guid("1363F9EB-F33C-42FF-9BD3-7928D9CBFDA0");
        public static System.Guid Sync_Folder_Bastion = new System.Guid("BD99A3D8-5DF2-44B4-8203-8AE70ADB8D5A");
        public static System.Guid Sync_Bastion_Object = new System.Guid("606C40D4-B182-4ACE-8319-0032DE756C77");
        /// <summary>
        /// The Sync_CredFolder_ fields form one series of category ids per password source. Each
        /// one differs from the NodeRoleIds.CredFolder_ role id with the matching suffix, so a
        /// category id never equals a role id. Comparing one against the other is always false.
        /// </summary>
        public static System.Guid Sync_CredFolder_KeePass = new System.Guid("9CA85D67-D154-404C-8886-BDFC9D647058");
        public static System.Guid Sync_CredFolder_Delinea = new System.Guid("3692D33D-CF42-445E-8722-3E17A590AB2C");
        /// <summary>
        /// Copies the value of the field declared directly above, so both names compare equal and
        /// either can be used. This works only because that field comes earlier in the text. If it
        /// were moved below this line, this field would copy Guid.Empty. Reassigning either field
        /// later does not update the other, because the struct value was copied once.
        /// </summary>
        public static System.Guid Sync_CredFolder_Thycotic = Sync_CredFolder_Delinea;
        public static System.Guid Sync_CredFolder_PasswordSafe = new System.Guid("6D65F4C4-ACA3-41B2-AF7D-B65BC98D8C72");
        public static System.Guid Sync_CredFolder_PasswordManagerPro = new System.Guid("E614C389-F85E-4D2B-B87A-C55039DBE99A");
        public static System.Guid Sync_CredFolder_TeamPassword = new System.Guid("72DE1E83-867E-4A8E-BDBE-291D66236DFD");
        public static System.Guid Sync_CredFolder_Pleasant = new System.Guid("89D6C69E-EAA3-467C-AC61-B4FA1CD8D3D6");
        public static System.Guid Sync_CredFolder_CyberArk = new System.Guid("BBCA9D03-474F-4E94-A24E-4E69F368E35F");
        public static System.Guid Sync_CredFolder_Beyond = new System.Guid("BFD62B0A-674C-4A8C-ADB4-26DBD09FB553");
        public static System.Guid Sync_CredFolder_Topicus = new System.Guid("B9C6C54D-4322-4A85-A853-A317F73CCD72");
        public static System.Guid Sync_CredFolder_1Password = new System.Guid("34B4D513-3C47-4A4C-BA2E-36FB64E8AE00");
        public static System.Guid Sync_CredFolder_Bitwarden = new System.Guid("743314E8-BC32-4882-BBDC-40EEDEBF1925");
        public static System.Guid Sync_CredFolder_Keeper = new System.Guid("04734913-2E71-4654-9BDB-FA8EB5EB8764");
        public static System.Guid Sync_CredFolder_Passbolt = new System.Guid("32B69D32-B44F-41B0-A522-6C86145BFBAB");
        public static System.Guid Sync_CredFolder_Passwordstate = new System.Guid("0F266B65-F957-45EB-B374-99557210F0F8");
        public static System.Guid Sync_CredFolder_Fortinet = new System.Guid("3301FE07-C815-4B9E-B03B-B5808ADF5A6A");
        public static System.Guid Sync_CredFolder_PasswordDepot = new System.Guid("9A05EF29-41B6-4154-AFB8-FC8CEF63D5BB");
        public static System.Guid Sync_CredFolder_Enpass = new System.Guid("7C07F3BD-0848-4CA4-AE39-41D3345570BD");
        public static System.Guid TopicusCredentialProperties = new System.Guid("B6B14F45-8CD0-44E7-B4E2-0D9D5490BD7D");
        public static System.Guid Connection_Cyberark_PAM = new System.Guid("FF97B481-00D4-4499-A1C3-D5C0642E5395");
        public static System.Guid Connection_Cyberark_SIA = new System.Guid("76013982-F15A-461C-838A-7F5B21988FF3");
        public static System.Guid Sync_ConnectionFolder_Beyond = new System.Guid("672582A3-45CC-472D-B86E-A363016AAC1B");
        public static System.Guid Sync_ConnectionFolder_CyberArk = new System.Guid("2CAE776B-3F59-4318-A8D9-493D5139A044");
        public static System.Guid Sync_ConnectionBeyond_Object = new System.Guid("D903B7A1-9105-497E-AF8C-CF016A33B0E3");
        public static System.Guid RPort_ConnectionFolder = new System.Guid("D96F57D4-03C1-4D4C-89E6-64918F61A50B");
        public static System.Guid RPort_Connection = new System.Guid("C540D94A-7E0E-44F4-844F-DC00DEF93170");
        public static System.Guid Layout_General = new System.Guid("308B2604-8417-43F4-AE44-419D3752B04C");
        public static System.Guid View_General = new System.Guid("63651A13-5316-491F-A975-F2D8661568F3");
        /// <summary>
        /// This value and ProfileSettings_AdditionalDll on the next line differ only in their last
        /// hex digit (…D7F0 against …D7F1). They are distinct Guids, and a one-character slip when
        /// copying either string yields the other category.
        /// </summary>
        public static System.Guid ProfileSettings_Common = new System.Guid("6BB86125-AA21-4900-8280-6CC2B992D7F0");
        public static System.Guid ProfileSettings_AdditionalDll = new System.Guid("6BB86125-AA21-4900-8280-6CC2B992D7F1");
        /// <summary>
        /// The UserSettings_ series are category ids. NodeRoleGroupIds.UserSettings and
        /// NodeRoleIds.UserSettings are two further values, and each differs from every field here,
        /// so a lookup must use the class that matches the kind of id it holds.
        /// </summary>
        public static System.Guid UserSettings_Application = new System.Guid("B34E8B25-FAE8-4D1B-97C6-CA8A6F9F853C");
        public static System.Guid UserSettings_StartupCache = new System.Guid("5B937BC4-7C00-46BA-9499-C97F414FF5B1");
        public static System.Guid UserSettings_QuickSearch = new System.Guid("8AD0232E-A746-42B4-8A0D-9F71C77B20BE");
        public static System.Guid UserSettings_QuickConnect = new System.Guid("D8BF3051-D65F-4116-8DAE-7E2475742C09");
        public static System.Guid UserSettings_FilterFind = new System.Guid("7149BCA2-E1B7-4FBF-B02C-F20B74F781D4");
        public static System.Guid UserSettings_WorkingProfiles = new System.Guid("F2B041A5-8713-4E80-AC87-1DE492458310");
        public static System.Guid UserSettings_Connections = new System.Guid("CBCBEDD6-258B-4CA3-A149-075EB1D8EC16");
        public static System.Guid UserSettings_ContextMenu = new System.Guid("06B6B866-00D7-4BF4-9097-BFCF111D5109");
        public static System.Guid UserSettings_Layout = new System.Guid("073450E8-30B1-45B2-9523-753793B7614C");
        public static System.Guid UserSettings_Favorites = new System.Guid("8633287C-4B95-4545-834F-2C060CC227FE");
        public static System.Guid UserSettings_Media = new System.Guid("EA6A687D-C48A-4ED2-A9D6-D53C2209E023");
        public static System.Guid UserSettings_Variables = new System.Guid("BC8E7C36-FC25-46D0-B3E9-021A19876358");
        public static System.Guid UserSettings_Internal = new System.Guid("AE7C7018-9DE0-4861-B53C-6D7B8AD8836F");
        public static System.Guid UserSettings_Http = new System.Guid("588105E5-EF9B-45E7-99E6-DC6881EDA39B");
        public static System.Guid UserSettings_SSH = new System.Guid("B8D7A13F-7106-434A-9C52-844783EC35F8");
        public static System.Guid UserSettings_VMware = new System.Guid("83B7EE93-AA72-4BFB-940D-1586FC0077ED");
        public static System.Guid UserSettings_LayoutScheme = new System.Guid("5340CD8E-6B0B-4B84-A6C3-8B12D0A61EBF");
        public static System.Guid UserSettings_LayoutControls = new System.Guid("F7F9A680-F806-4AF5-B577-4C16AC8B2976");
        public static System.Guid UserSettings_PuttySessions = new System.Guid("FC190C69-3BAE-45C8-9356-9DDBC071F8C2");
        public static System.Guid UserSettings_Messages = new System.Guid("776969A0-A41D-407D-A11D-904A00E91273");
        /// <summary>
        /// The EnvironmentSettings_ series works the same way as the UserSettings_ series. These
        /// are categories, distinct from NodeRoleGroupIds.EnvironmentSettings and
        /// NodeRoleIds.EnvironmentSettings, which hold other values.
        /// </summary>
        public static System.Guid EnvironmentSettings_LoginMessage = new System.Guid("A9336037-2F8E-4405-9D4D-BC996CF0DFAD");
        public static System.Guid EnvironmentSettings_LockStatus = new System.Guid("4099EFED-24A9-40F9-AFD1-AF7662025A5F");
        public static System.Guid EnvironmentSettings_Tfa = new System.Guid("C35BC16D-18A1-4621-ACA1-E901B1CFFBDB");
        public static System.Guid EnvironmentSettings_EntraId = new System.Guid("CE3D7EEA-5F2D-439C-B9B7-5BC2E9594C3E");
        public static System.Guid EnvironmentSettings_Okta = new System.Guid("DBDAD6A1-A150-4FA2-90E7-BD0AFDAED70C");
        public static System.Guid EnvironmentSettings_Tags = new System.Guid("8CF8FCF8-382E-4B73-B30A-A15F4F875F7E");
        public static System.Guid EnvironmentSettings_CustomFields = new System.Guid("0F13B68D-C9E0-435D-9055-75DCB6F4CB93");
        public static System.Guid EnvironmentSettings_AddCustomFields = new System.Guid("1AF50DBF-2934-4E0A-ACC9-D1C73B0DCADD");
        public static System.Guid EnvironmentSettings_Common = new System.Guid("D26BE8F5-DD84-4846-832C-1A9EF8EE1ABF");
        public static System.Guid EnvironmentSettings_Domain = new System.Guid("3C7F0B8E-2473-488D-A345-0BD90E3AFA4A");
        public static System.Guid EnvironmentSettings_Permissions = new System.Guid("2924F6D4-8AB0-4EA4-8FE7-1BB078EC86B7");
        public static System.Guid EnvironmentSettings_Icons = new System.Guid("5AF3DC7F-CCCA-4D00-A3D7-7F469AC8AF4E");
        public static System.Guid EnvironmentSettings_SvgImages = new System.Guid("584F6FC8-DC99-4C88-8913-F25F131ECDBD");
        public static System.Guid EnvironmentSettings_Logs = new System.Guid("866C4579-D05B-4913-8538-57FCA007EFB9");
        public static System.Guid EnvironmentSettings_SysLogServers = new System.Guid("AAA54CDC-6AF5-46E3-B6CB-726D21DD71B5");
        public static System.Guid EnvironmentSettings_Network = new System.Guid("A36D80ED-11D5-4FBD-B75A-AE966B1F5EBD");
        public static System.Guid EnvironmentSettings_Environment = new System.Guid("1E6F572A-EAB2-446D-826A-A55B4CE92963");
        public static System.Guid EnvironmentSettings_PuttySessions = new System.Guid("0D4C255F-F909-4075-82E6-70C9AEDA10A4");
        public static System.Guid EnvironmentSettings_KeyFiles = new System.Guid("DE26A771-4CAE-4EAA-B3E4-13AFD60C65F7");
        public static System.Guid EnvironmentSettings_Extensions = new System.Guid("0B49C8BF-2F6A-4CFC-A559-F390F0DC139E");
        public static System.Guid EnvironmentSettings_Delinea = new System.Guid("BE9906B2-0D58-4CE6-B35E-158A628129A9");
        public static System.Guid EnvironmentSettings_Enpass = new System.Guid("B44C075C-2191-4489-8E7C-7F91E8A3100D");
        public static System.Guid EnvironmentSettings_Topicus = new System.Guid("973A2D9D-EF97-429D-A506-2E05DCD80A96");
        public static System.Guid EnvironmentSettings_OnePassword = new System.Guid("C592A3CF-7A88-4B27-BC67-F1D51EFC4E72");
        public static System.Guid EnvironmentSettings_Beyond = new System.Guid("C622F924-AF87-4AEB-B292-6AECEEB29E9D");
        public static System.Guid EnvironmentSettings_Fenrano = new System.Guid("CE644E75-2323-4DFF-A5F6-FF64526E31CC");
        public static System.Guid EnvironmentSettings_Bitwarden = new System.Guid("EF2F0225-F82E-463F-8894-7CA807452424");
        public static System.Guid EnvironmentSettings_Keeper = new System.Guid("330CEEFE-CE4B-4B2A-8E23-BD53D4657377");
        public static System.Guid EnvironmentSettings_Passbolt = new System.Guid("CB7CA47C-3010-4F99-AA9B-A57CEE070202");
        public static System.Guid EnvironmentSettings_Passwordstate = new System.Guid("09255812-8421-4A82-A843-74A3DE26EFC6");
        public static System.Guid EnvironmentSettings_Fortinet = new System.Guid("6C02A337-FAF4-469F-944F-ADC07A1B7BAA");
        public static System.Guid EnvironmentSettings_PasswordDepot = new System.Guid("53E2F1A2-FD2E-48A3-9FCE-66DAB4CD4D2B");
        /// <summary>
        /// The last five fields are categories under the settings group whose NodeRoleGroupIds and
        /// NodeRoleIds names share this prefix. As with the other settings series, the group id and
        /// the role id are separate values from these.
        /// </summary>
        public static System.Guid CyberarkSettings_Environment = new System.Guid("838DD5BF-5E44-4219-805C-2F7E3931D68A");
        public static System.Guid CyberarkSettings_Access = new System.Guid("0022D7FD-E392-4B34-B763-38C0358CEF4E");
        public static System.Guid CyberarkSettings_Users = new System.Guid("DA7B8522-01F6-4138-8358-79F1E2D53051");
        public static System.Guid CyberarkSettings_UserAccounts = new System.Guid("5B21C49A-C85A-4E76-9F3B-6B8FEF0CEC11");
        public static System.Guid CyberarkSettings_Token = new System.Guid("40A52A81-7FA7-4752-A3F9-7A67627E3FF0");
    }
    #endregion

    #region Category NodeRoleGroup Guids

    /// <summary>
    /// Holds nine group-level ids. Two of them reuse values that NodeRoleIds also uses for a single
    /// role, so a set or dictionary that mixes group ids and role ids would treat those pairs as
    /// one key.
    /// </summary>
    public class NodeRoleGroupIds
    {
        /// <summary>
        /// Differs from NodeRoleIds.General only in the first hex digit (8 here, 9 there).
        /// Referring to the field rather than pasting the string keeps the group and the role from
        /// being swapped by a one-digit typo.
        /// </summary>
        public static System.Guid General = new System.Guid("8D35FFDE-2109-471A-B555-2AB9A9C6B750");
        /// <summary>
        /// Holds the same value as NodeRoleIds.RemoteAccessRDP, so a Guid equal to it matches both
        /// this group and that role.
        /// </summary>
        public static System.Guid RemoteAccess = new System.Guid("97C7F4E7-6F08-411A-8FF5-E7D76BC65286");
        /// <summary>
        /// Holds the same value as the first of the two Virtualization_ role ids in NodeRoleIds, so
        /// comparisons cannot tell this group from that role.
        /// </summary>
        public static System.Guid Virtualization = new System.Guid("821D20FE-FAD3-466B-AF21-1E52EEE67238");
        public static System.Guid CredFolder_PasswordSource = new System.Guid("9DB0A5D9-1B89-470E-9F4B-004E6500107D");
        public static System.Guid ProfileSettings = new System.Guid("094B0CDF-9637-45D3-B47D-B77987E270EB");
        public static System.Guid UserSettings = new System.Guid("145604BA-7914-4353-B2C4-B4786D545889");
        public static System.Guid EnvironmentSettings = new System.Guid("1FE66287-74B8-4979-A732-27190547BDBA");
        public static System.Guid CyberarkSettings = new System.Guid("3F3AB262-8807-49C8-B7CD-45973C9EBB09");
        public static System.Guid BeyondSettings = new System.Guid("A3C0E34C-E522-4B95-B002-7942A8ED2EF5");
    }
    #endregion
    /// <summary>
    /// Holds the node role ids. NodeRolesUI at the end of the class collects a subset of them. The
    /// grouping comments inside are descriptive only: membership in the list is decided solely by
    /// that initializer.
    /// </summary>
    public class NodeRoleIds
    {
        #region Category Guids

        /// <summary>
        /// Not the same value as NodeRoleGroupIds.General, which differs only in the first digit.
        /// General is also left out of NodeRolesUI.
        /// </summary>
        public static System.Guid General = new System.Guid("9D35FFDE-2109-471A-B555-2AB9A9C6B750");
        public static System.Guid Credentials = new System.Guid("F1A9D2F5-F702-46DF-B7EA-B65CBE4C62FE");
        /// <summary>
        /// KeyFiles is not in NodeRolesUI. Credentials, declared just above, is in the list and is
        /// its first entry.
        /// </summary>
        public static System.Guid KeyFiles = new System.Guid("0E96F307-566F-4F87-B67E-1C7A6836C783");

        /// <summary>
        /// Same value as NodeRoleGroupIds.RemoteAccess. Code that receives this Guid cannot tell
        /// from the value alone whether the group or the RDP role was meant.
        /// </summary>
        public static System.Guid RemoteAccessRDP = new System.Guid("97C7F4E7-6F08-411A-8FF5-E7D76BC65286");
        public static System.Guid RemoteAccessVNC = new System.Guid("C71B4868-7B52-422F-8E13-9A2533728263");
        public static System.Guid RemoteAccessICA = new System.Guid("260E2C0C-E76D-4268-8820-7DC7ACBEC964");
        public static System.Guid RemoteAccessSSH = new System.Guid("AE05B88C-56A7-4222-9DAB-5923821E0ED5");
        public static System.Guid RemoteAccessTelnet = new System.Guid("21A2EAE3-D946-4757-ADFE-FFE0FDBD91C6");
        public static System.Guid RemoteAccessHTTP = new System.Guid("E73995E0-7D45-4DD5-98B4-E7F3C696A6CE");
        /// <summary>
        /// All seven RemoteAccess ids, from RDP through ExtApp, appear in NodeRolesUI, though in a
        /// different order from the one here.
        /// </summary>
        public static System.Guid RemoteAccessExtApp = new System.Guid("95789763-6261-46F4-8267-63EFE3BBF748");

        /// <summary>
        /// Same value as NodeRoleGroupIds.Virtualization. Both Virtualization_ role ids are in
        /// NodeRolesUI, so a search of that list for the group's Guid also succeeds.
        /// </summary>
        public static System.Guid Virtualization_VMware = new System.Guid("821D20FE-FAD3-466B-AF21-1E52EEE67238");
        public static System.Guid Virtualization_HyperV = new System.Guid("4971E26E-0508-425E-B1CB-DE593C53E046");

        /// <summary>
        /// Of the five Sync_ ids in this block, NodeRolesUI includes ActiveDirectory, Csv and
        /// Beyond. Azure and Bastion are not in it, so they are absent from anything built from
        /// that list.
        /// </summary>
        public static System.Guid Sync_ActiveDirectory = new System.Guid("44D6D3EB-F22E-48CD-B5AD-B20A9F09EE83");
        public static System.Guid Sync_Csv = new System.Guid("672A00BA-4FEB-4EBD-BEB5-DE1BAEB339CD");
        public static System.Guid Sync_Azure = new System.Guid("7194D2B7-CFA5-4A40-9CF1-0CD1DA59CC49");
        public static System.Guid Sync_Bastion = new System.Guid("CB2AFA2A-1A8F-4DD2-9781-F829CA256853");
        public static System.Guid Sync_Beyond = new System.Guid("E91693A1-EA38-4AF5-BC44-1EE8C48E25DA");

        /// <summary>
        /// Both ids of this pair are in NodeRolesUI, as the list's last two entries.
        /// </summary>
        public static System.Guid Sync_Cyberark_PAM = new System.Guid("FA0FC3D1-065F-47A0-9D46-EB4121F8E2D5");
        public static System.Guid Sync_Cyberark_SIA = new System.Guid("3E597783-0FB0-4109-9211-A670E3AD8304");

        /// <summary>
        /// RPort is in NodeRolesUI. It follows the Virtualization ids there, not the Sync_ ids it
        /// sits between here.
        /// </summary>
        public static System.Guid RPort = new System.Guid("35324F04-8BC6-439A-8601-3AF48EBC543B");

        /// <summary>
        /// None of the CredFolder_ role ids are in NodeRolesUI. Each has a different value from the
        /// NodeRolePropertyIds.Sync_CredFolder_ category with the same suffix.
        /// </summary>
        public static System.Guid CredFolder_Beyond = new System.Guid("6888FD5A-8EF6-4781-94E2-152CBF086632");
        public static System.Guid CredFolder_Bitwarden = new System.Guid("F3C46755-E150-4EFB-9725-C0885CA93155");
        public static System.Guid CredFolder_Cyberark = new System.Guid("6ECC3FCE-3A6B-4FCC-8F6F-0FD3EAF6BA4A");
        public static System.Guid CredFolder_DelineaSecretServer = new System.Guid("5E86219C-1410-4BDD-943E-E7456E653B38");
        public static System.Guid CredFolder_Fortinet = new System.Guid("3A913416-F3A3-47A7-AFC1-E39C891BA2D2");
        public static System.Guid CredFolder_KeePass = new System.Guid("5D36BEDC-8462-49E3-981D-33058B53E5C2");
        public static System.Guid CredFolder_Keeper = new System.Guid("FA460ED6-5599-4DC9-A560-81FDEC8B72A2");
        public static System.Guid CredFolder_OnePassword = new System.Guid("3AF1E095-A0F3-48EE-92FA-83D543DF9971");
        public static System.Guid CredFolder_Passbolt = new System.Guid("AE8FBA84-ABEF-432F-9B73-4E610171ACA5");
        public static System.Guid CredFolder_PasswordSafe = new System.Guid("CB9B0665-9AF9-48AB-A97B-D4BBC62E155D");
        public static System.Guid CredFolder_PasswordDepot = new System.Guid("A42C2EFB-CB40-46D2-BBE5-FD888161423B");
        public static System.Guid CredFolder_PasswordManagerPro = new System.Guid("27BCC654-9388-4A2E-A47F-79B0EA142433");
        public static System.Guid CredFolder_PasswordState = new System.Guid("E48175FF-F944-4458-BD50-B4A85DD9408C");
        public static System.Guid CredFolder_Pleasant = new System.Guid("ABECE1D3-ABEF-427F-9F3C-348E6CB105A3");
        public static System.Guid CredFolder_TeamPassword = new System.Guid("119C5769-04E7-43A7-B2C9-54336C090E5A");
        public static System.Guid CredFolder_Topicus = new System.Guid("E19A47E9-D73E-4C4B-9B3C-4242A1713651");
        public static System.Guid CredFolder_Enpass = new System.Guid("11FE1204-5C80-4277-9912-A9E1E6B7D7A5");

        /// <summary>
        /// None of these five settings role ids is in NodeRolesUI. Each differs from the
        /// NodeRoleGroupIds field of the same name, so group and role stay distinguishable here,
        /// unlike for RemoteAccess and Virtualization.
        /// </summary>
        public static System.Guid EnvironmentSettings = new System.Guid("900679CE-F515-4416-B94A-6F713016AD2B");
        public static System.Guid UserSettings = new System.Guid("FDBBB44A-9F5D-4C40-A721-860CB5EA8045");
        public static System.Guid ProfileSettings = new System.Guid("CFD80192-74B0-47A7-9C91-C5D09D461A7D");
        public static System.Guid CyberarkSettings = new System.Guid("C69893AA-F398-4A17-8A78-E3C232B68FD7");
        public static System.Guid BeyondSettings = new System.Guid("FC8EC8A9-72AE-44D7-B385-D137E9EFF516");
        #endregion

        /// <summary>
        /// Built once from the fields above, so it must stay below them. Moved higher in the class,
        /// every entry would be Guid.Empty. It has 16 entries, all distinct: Credentials, seven
        /// RemoteAccess, three Sync_, two Virtualization, RPort and the final Sync_ pair. Entries
        /// are struct copies, so reassigning a field later leaves the list unchanged. The list
        /// itself is shared and mutable, so an Add, Remove or reassignment by any caller is seen
        /// everywhere.
        /// </summary>
        public static List<System.Guid> NodeRolesUI = new List<System.Guid>
        {
            Credentials,
            RemoteAccessExtApp,
            RemoteAccessHTTP,
            RemoteAccessICA,
            RemoteAccessRDP,
            RemoteAccessSSH,
            RemoteAccessTelnet,
            RemoteAccessVNC,
            Sync_ActiveDirectory,
            Sync_Csv,
            Sync_Beyond,
            Virtualization_HyperV,
            Virtualization_VMware,
            RPort,
            Sync_Cyberark_PAM,
            Sync_Cyberark_SIA
        };
    }
}
