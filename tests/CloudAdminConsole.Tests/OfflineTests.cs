using System;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminCommon.Access;
using CloudAdminUI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class OfflineTests
    {
        [Fact]
        public void AnItemAddedOfflineReachesTheEnvironmentAfterSwitchingBack()
        {
            Guid added = Guid.Empty;
            MainWindow.Open("offline", desktop =>
            {
                BarButtonItem offlineButton = MainWindow.Field<BarButtonItem>(desktop, "barButtonItemOffline");
                string caption = offlineButton.Caption;
                MainWindow.AnswerMessageBox(DialogResult.Yes);
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.True(DataAccessor.Offline);
                Assert.NotEqual(caption, offlineButton.Caption);

                added = MainWindow.AddItem(DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeIds.Connection, "offline01").ItemId;

                // back online: "Try now" finds the environment, the sync takes the recorded change over
                MainWindow.WhenShown<OfflineReconnectDialog>(dialog =>
                {
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.WhenShown<OfflineSync>(sync =>
                    {
                        MainWindow.AnswerMessageBox(DialogResult.Yes);
                        MainWindow.Field<SimpleButton>(sync, "simpleButtonSync").PerformClick();
                    });
                    MainWindow.Field<SimpleButton>(dialog, "simpleButtonTryNow").PerformClick();
                });
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.False(DataAccessor.Offline);
            });
            MainWindow.Restart(desktop => Assert.Equal("offline01", DataAccessor.BaseItemGet(added).Text));
        }
    }
}
