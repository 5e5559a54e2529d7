/*
 * Checks that changes made in the properties dialog survive a restart. The first dialog opens from
 * Tools > Settings and ticks a checkbox. The second opens for the default connection and sets its
 * description. After Restart both values are read back from storage.
 */
using System.Linq;
using System.Windows.Forms;
using CloudAdminCommon.Access;
using CloudAdminCommon.Controls;
using CloudAdminDataAccess;
using CloudAdminUI.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Xunit;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Tools > Settings and the default connection open in the properties dialog and keep what is
    /// changed there.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void AChangedSettingIsReadBackAfterARestart()
        {
            MainWindow.Open("settings", desktop =>
            {
                // False at the start, so the later true can only come from the dialog.
                Assert.False(ConfigDataAccessor.ApplicationSettings.ShowActiveTabInWindowTitle);
                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    Control page = MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0];
                    // The settings dialog opens on the application settings page, so Controls[0]
                    // is that control.
                    Assert.IsType<ApplicationSettingsControl>(page);
                    page.Controls.OfType<CheckEdit>().Single(checkEdit => checkEdit.Text == "Show Active Tab In Window Title").Checked = true;
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(desktop, "barButtonItemSettings_ItemClick", null, null);

                MainWindow.WhenShown<CustomPropertiesDialog>(dialog =>
                {
                    // The default connection's page tree has pages below its first node.
                    Assert.NotEmpty(MainWindow.Field<TreeList>(dialog, "treeList1").Nodes[0].Nodes);
                    Control page = MainWindow.Field<Panel>(dialog, "panelDetailControl").Controls[0];
                    MainWindow.Field<TextBox>(page, "m_Description").Text = "used by new connections";
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonOK").PerformClick();
                });
                MainWindow.Call(desktop, "barButtonItemDefaultConnProps_ItemClick", null, null);
            });

            MainWindow.Restart(desktop =>
            {
                Assert.True(ConfigDataAccessor.ApplicationSettings.ShowActiveTabInWindowTitle);
                // The description is read from the stored default connection item, not from the
                // dialog.
                Assert.Equal("used by new connections", DataAccessor.BaseItemGet(GlobalIds.ID_DEFAULT_CONNECTION).Description);
            });
        }
    }
}
