/*
 * Binds each settings class to its page: every class here only passes its settings type to
 * SettingsControlBase, which builds the rows and moves values in and out. The permissions page
 * adds one step after saving that applies the saved flag at once, reading it through Properties so
 * the value comes from the current editor state. Any settings type used here needs a public
 * parameterless constructor and properties of the kinds the base class can edit.
 */
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Controls
{
    // The pages of the global settings item (BasePlugIn.Settings.cs), one per settings object.

    public class ApplicationSettingsControl : SettingsControlBase
    {
        public ApplicationSettingsControl() : base(typeof(ApplicationSettings)) { }
    }

    public class ConnectionSettingsControl : SettingsControlBase
    {
        public ConnectionSettingsControl() : base(typeof(ConnectionSettings)) { }
    }

    public class LayoutSettingsControl : SettingsControlBase
    {
        public LayoutSettingsControl() : base(typeof(LayoutSettings)) { }
    }

    public class FilterSettingsControl : SettingsControlBase
    {
        public FilterSettingsControl() : base(typeof(FilterSettings)) { }
    }

    public class MediaSettingsControl : SettingsControlBase
    {
        public MediaSettingsControl() : base(typeof(MediaSettings)) { }
    }

    public class ContextMenuSettingsControl : SettingsControlBase
    {
        public ContextMenuSettingsControl() : base(typeof(ContextMenuSettings)) { }
    }

    public class QuickConnectSettingsControl : SettingsControlBase
    {
        public QuickConnectSettingsControl() : base(typeof(QuickConnectSettings)) { }
    }

    public class QuickSearchSettingsControl : SettingsControlBase
    {
        public QuickSearchSettingsControl() : base(typeof(QuickSearchSettings)) { }
    }

    public class StartupCacheSettingsControl : SettingsControlBase
    {
        public StartupCacheSettingsControl() : base(typeof(StartupCacheSettings)) { }
    }

    public class FavoritesSettingsControl : SettingsControlBase
    {
        public FavoritesSettingsControl() : base(typeof(FavoritesSettings)) { }
    }

    public class CommonEnvSettingsControl : SettingsControlBase
    {
        public CommonEnvSettingsControl() : base(typeof(CommonEnvSettings)) { }
    }

    public class LogSettingsControl : SettingsControlBase
    {
        public LogSettingsControl() : base(typeof(LogSettings)) { }
    }

    public class PermissionsSettingsControl : SettingsControlBase, IPropertiesControlSave
    {
        public PermissionsSettingsControl() : base(typeof(PermissionsSettings)) { }

        /// <summary>The saved setting takes effect at once: the window gets it.</summary>
        public void AfterSave()
        {
            // Reading Properties first writes the editors into the held object, so the flag passed
            // on is the one shown on the page, not the one loaded; the cast holds because the base
            // was given PermissionsSettings.
            DesktopAccessor.DesktopInterface.SetPermissionsActive(((PermissionsSettings)Properties).ActivatePermissions);
        }
    }

    public class TfaSettingsControl : SettingsControlBase
    {
        public TfaSettingsControl() : base(typeof(TfaSettings)) { }
    }

    public class OktaSettingsControl : SettingsControlBase
    {
        public OktaSettingsControl() : base(typeof(OktaSettings)) { }
    }

    public class CustomFieldsSettingsControl : SettingsControlBase
    {
        /// <summary>
        /// The only page whose settings type name differs from the control's name.
        /// </summary>
        public CustomFieldsSettingsControl() : base(typeof(ConnectionCustomFieldsSettings)) { }
    }

    public class LockStatusSettingsControl : SettingsControlBase
    {
        public LockStatusSettingsControl() : base(typeof(LockStatusSettings)) { }
    }
}
