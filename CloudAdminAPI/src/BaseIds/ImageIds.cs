/*
 * Fixed Guids that name images, one public static field per image. Callers compare them by value
 * like any Guid. The fields are not readonly, so an assignment anywhere replaces an id for every
 * later reader. Connection, Settings, Session, Application, Credential, KeyFile, View and Layout
 * also appear in NodeTypeIds, but each such pair holds different values, so an image id can't
 * stand in for a node type id.
 */
using System;

namespace CloudAdminAPI.BaseIds
{
    /// <summary>
    /// Each initializer parses its string once, during type initialization. An unparsable string
    /// would make the first access to any member throw TypeInitializationException.
    /// </summary>
    public class ImageIds
    {

        /// <summary>
        /// Top-level images. Their values differ from the matching Folder ids in NodeTypeIds; for
        /// example, RootConnections is not NodeTypeIds.FolderConnections.
        /// </summary>
        public static Guid RootConnections = new Guid("5CE4F004-5D7B-41CC-92C6-B5F44FB3D0DB");
        public static Guid RootApplications = new Guid("4372B065-0E1C-488F-A913-C353C1E16431");
        public static Guid RootCredentials = new Guid("CFEC3AD2-3FD8-4F43-B0EB-DE71E2C5949F");
        public static Guid RootFavorites = new Guid("CEBE0C92-EDFE-420E-B861-39ABD9BBDB15");
        public static Guid RootLinkedItems = new Guid("DDAB89F9-0C3B-4D91-93CA-B71F3E3BED7A");

        /// <summary>
        /// Connection and each suffixed form are separate images. Nothing in this class links a
        /// suffix to a state, so the code that picks an image decides which one applies.
        /// </summary>
        public static Guid Connection = new Guid("A118CF0D-C47D-47DB-B03B-F50BEF1F6C0A");
        public static Guid Connection_Connected = new Guid("D2540E21-F9FF-4A80-8611-998D26FDEE45");
        public static Guid Connection_Forbidden = new Guid("E0AA1087-134E-4C5F-8EB5-0BD9E9AFDA75");
        public static Guid Connection_CheckedOut = new Guid("42311FF0-381D-44EC-A7F6-0222BDF15F49");
        public static Guid Connection_Reserved = new Guid("AEDBDF7F-B7D8-4681-922A-B111F8FEBE68");
        public static Guid Connection_OtherUser = new Guid("EB895675-86A7-48FC-ADB6-9EBB9C402D69");

        public static Guid Application = new Guid("82624126-FD98-4A04-A125-BFBB8AD43E50");

        /// <summary>
        /// Credential has five suffixed forms besides the plain one, and Restricted has two further
        /// forms, Restricted_Ok and Restricted_Other.
        /// </summary>
        public static Guid Credential = new Guid("BFFACE4A-0CDD-40A5-9693-6C37D995EE42");
        public static Guid Credential_Private = new Guid("D15E3FCB-AAED-42D8-97BB-D7AC4F19D4B4");
        public static Guid Credential_Restricted = new Guid("7305C576-E604-466E-A53D-AD30F6B68C62");
        public static Guid Credential_Restricted_Ok = new Guid("C2AC43B8-F383-48EE-81F6-AC55C3177911");
        public static Guid Credential_Restricted_Other = new Guid("E5E60A67-DAE9-4FED-911B-618E139F5D7F");
        public static Guid Credential_Invalid = new Guid("A9EE57B5-1604-4521-953F-F7CF9F3C49C5");

        public static Guid KeyFile = new Guid("DE84640F-AF4D-4136-A2C4-9548854E6951");

        public static Guid Session = new Guid("2EECFFF4-CACA-4DAB-A96B-16B352A1B1A3");

        /// <summary>
        /// These two deleted images have values of their own, apart from the plain Deleted image
        /// declared further down.
        /// </summary>
        public static Guid DeletedServer = new Guid("F156388C-4DDE-4BFB-AF43-2A80B4D85FE0");
        public static Guid DeletedFolder = new Guid("1FD37717-2A18-4539-8237-B7B6D9EA65CE");
        /// <summary>
        /// Folder plus eight variants, each a separate image with its own value.
        /// </summary>
        public static Guid Folder = new Guid("D00A394F-D3E9-4349-8277-EA68DE7C57AB");
        public static Guid FolderGreen = new Guid("8AAD425D-E4A3-4854-BA93-9DAEAEE1F8E9");
        public static Guid FolderRed = new Guid("C4372AB3-EC4A-4794-A419-C01F20C756B3");
        public static Guid FolderBlue = new Guid("F6982DF6-92E2-4E52-A124-AAB381FB7452");
        public static Guid FolderGear = new Guid("BA0885CE-190C-4B74-A823-76C8C7AB3578");
        public static Guid FolderForbidden = new Guid("7F45E5E5-0E0B-471F-A206-3FEC250E8C9E");
        public static Guid FolderTime = new Guid("3411ABBD-A085-4B2E-9422-92636053805D");
        public static Guid FolderLock = new Guid("649C6705-A55B-450E-93F7-BB7669AC9148");
        public static Guid FolderRefresh = new Guid("2827DC90-C10A-4BE0-AD0D-20D5328FFAA9");

        public static Guid Settings = new Guid("6034A548-FE77-4E1F-ACD6-AF75387B38AC");

        /// <summary>
        /// Category_ and NodeRole_ fields are image ids declared with the other images, not the
        /// node type ids kept in NodeTypeIds.
        /// </summary>
        public static Guid Category_RemoteAccess = new Guid("1FC7E657-50EC-4ACB-9605-408E7FBCAD09");
        public static Guid NodeRole_HTTP = new Guid("CDF4F8C7-C83F-478E-9FFB-ACB993B55CF4");
        public static Guid NodeRole_VMware = new Guid("048730C7-DA44-40C1-9669-896C51C4A3BF");
        public static Guid NodeRole_HyperV = new Guid("1152FCB5-B7DC-4B36-9B4E-53CD89D56071");
        public static Guid NodeRole_ICA = new Guid("33D581B3-E0A0-46B5-B208-52A789969B96");
        public static Guid NodeRole_VNC = new Guid("A6412E9D-3564-484B-AF28-853FE3F46F12");
        public static Guid NodeRole_SSH = new Guid("70082A54-918F-4BA9-B847-713A7CF4743B");
        public static Guid NodeRole_Telnet = new Guid("65D38B2F-0699-4F55-BBBA-967429C68765");
        public static Guid NodeRole_RDP = new Guid("B3CB2307-513D-4BFA-B913-EEE1BB89B3B4");
        public static Guid NodeRole_SyncActiveDirectory = new Guid("2E1F25C6-3101-4D9F-8B2E-2C0B6BE427C6");
        public static Guid NodeRole_SyncCsv = new Guid("CFA74245-28A7-427F-BA87-8D2C8555543B");
        public static Guid NodeRole_SyncAzure = new Guid("CAD0EE29-8692-4E83-956B-66759572E186");
        public static Guid NodeRole_SyncBastion = new Guid("F978A5C7-3AD5-4EAD-9A7E-4CABAD0EF5B5");
        public static Guid NodeRole_Keys = new Guid("79A53489-2081-4333-88C9-C9909719A19B");

        /// <summary>
        /// Three category images in all: remote access above, environment settings here, and user
        /// and profile settings below.
        /// </summary>
        public static Guid Category_EnvironmentSettings = new Guid("E2101744-987E-45F7-8B60-4AA4B7122C80");

        public static Guid Category_UserSettings = new Guid("4EEBAAAB-7EEC-49F1-95B4-B12282815A3C");
        public static Guid Category_ProfileSettings = new Guid("742F8FA0-FC75-4752-A52F-9E3E864075DC");

        /// <summary>
        /// Plain images, separate from DeletedServer, DeletedFolder and FolderRefresh above.
        /// </summary>
        public static Guid Deleted = new Guid("4474FBEF-C4B5-4B3F-9E9D-B79504905436");
        public static Guid Refresh = new Guid("58EC9C3C-471F-4F5A-A103-14188191103A");

        /// <summary>
        /// Root and item images for views and layouts. The node type ids for those sections are in
        /// NodeTypeIds, with different values.
        /// </summary>
        public static Guid RootViews = new Guid("1B597E79-7349-4413-8C30-17B681B65DF3");
        public static Guid View = new Guid("42BF0B3D-0235-4D47-96B5-0EA51772AEF2");
        public static Guid RootLayouts = new Guid("7CF680F8-281B-46E3-B48F-233B9ECF7778");
        public static Guid Layout = new Guid("BDD06015-7BF9-465E-A478-C3D27BBA9079");

        /// <summary>
        /// One image per named external item, each with its own value. Nothing in this class checks
        /// for or loads the named item.
        /// </summary>
        public static Guid KeePass = new Guid("FB5561AA-3277-4F23-A586-88A05485AF5B");
        public static Guid DelineaSecretServer = new Guid("BE902573-96BA-487B-8B82-028375B22243");
        public static Guid PasswordSafe = new Guid("99690B86-FBB9-43AE-8FFE-39F5F6DC2555");
        public static Guid PasswordManagerPro = new Guid("6BA59BC7-B210-48B6-9DF0-BF099B84A5E0");
        public static Guid TeamPassword = new Guid("0B4B9521-F46A-42DF-946F-0FF19009138A");
        public static Guid Pleasant = new Guid("75008E16-06AA-4BCD-9450-5FBB8331F475");
        public static Guid CyberArk = new Guid("F19644DC-7FE9-4517-AA02-E593C16D524A");
        public static Guid Beyond = new Guid("B46F88C7-4C86-49D4-A2F3-B4265AD595EE");
        public static Guid Topicus = new Guid("37213B35-8C65-4CFC-A354-E3049876681F");
        public static Guid OnePassword = new Guid("F27D2A33-44DD-4796-8F23-3E735BC23DA0");
        public static Guid Bitwarden = new Guid("9BF33E36-FBC8-4B15-BC48-783221A13B5B");
        public static Guid Keeper = new Guid("15CCDA8D-D862-4BFC-B143-91922FE1E6DB");
        public static Guid Passbolt = new Guid("BE7EF26F-998A-4944-9594-0412C9D4A872");
        public static Guid PasswordDepot = new Guid("2F1A6611-1FE8-4941-829D-6D07F69572CF");
        public static Guid Passwordstate = new Guid("8EDAE9A9-5ECA-4A97-9627-A205BE4219B9");

        public static Guid RPort = new Guid("828A12A4-362F-4824-9671-B834D5210746");
        public static Guid Fortinet = new Guid("798444C1-3177-4918-98B9-97393E9D5DC6");

        public static Guid Enpass = new Guid("CBDF331B-4A11-45C2-A58F-5D3B1311AC22");

        public static Guid SelectNone = new Guid("4A0D9ED5-8800-4B54-BB1A-A4BD69A0359E");
        public static Guid SelecCustom = new Guid("B61BA9F9-141B-4B42-808E-1C185C389897");

        /// <summary>
        /// Logs is the general image; LogError through LogMessages are six per-kind images beside
        /// it.
        /// </summary>
        public static Guid Logs = new Guid("93DAA28F-3A51-4E90-BA80-4DA0661B8E8A");
        public static Guid LogError = new Guid("DDC978D8-1452-42F4-B1A7-76382872BB9E");
        public static Guid LogChange = new Guid("63C07CAC-72DE-431F-9A91-985C8A64B5CA");
        public static Guid LogSecurity = new Guid("5F3069F9-80B8-4048-B85F-A5E89E9D4415");
        public static Guid LogBook = new Guid("20B4EC01-B62E-4530-AB96-57E1E1CCF7E2");
        public static Guid LogHistory = new Guid("15C4E3BA-EB8D-4D0D-A70D-08395B3FB8F0");
        public static Guid LogMessages = new Guid("669558EC-FBB1-4D4A-96D9-2F68CB7577BE");

        /// <summary>
        /// Four bullet images, one per colour, each with its own value.
        /// </summary>
        public static Guid Bullet_Green = new Guid("295EDEF6-AB8B-40C8-968A-82BB61AC2F47");
        public static Guid Bullet_Grey = new Guid("E7AA5606-2852-46A2-B38C-474465B6ED23");
        public static Guid Bullet_Red = new Guid("093AE207-92B6-4598-A522-C08E145A36A8");
        public static Guid  Bullet_Yellow = new Guid("D8B31C2C-C307-4F41-AF7A-FF331C6F6B0A");

    }
}
