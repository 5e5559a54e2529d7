using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminAPI.BaseIds;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminUI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class OfflineTests
    {
        /// <summary>Answers the next message box with Yes (or OK).</summary>
        private static void AnswerNextMessageBox()
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(cp => cp.GetType().Name == "MessageBoxForm" && cp.Visible);
                if (box == null)
                    return;
                timer.Dispose();
                box.DialogResult = DialogResult.Yes;
            };
            timer.Start();
        }

        [Fact]
        public void AnItemAddedOfflineReachesTheEnvironmentAfterSwitchingBack()
        {
            Guid added = Guid.NewGuid();
            MainWindow.Open("offline", desktop =>
            {
                BarButtonItem offlineButton = MainWindow.Field<BarButtonItem>(desktop, "barButtonItemOffline");
                string caption = offlineButton.Caption;
                AnswerNextMessageBox();
                MainWindow.Call(desktop, "barButtonItemOffline_ItemClick", null, null);
                Assert.True(DataAccessor.Offline);
                Assert.NotEqual(caption, offlineButton.Caption);

                BaseItem item = new BaseItem { ItemId = added, ParentItemId = DataAccessor.GetRootItem(NodeTypeIds.FolderConnections).ItemId, NodeTypeId = NodeTypeIds.Connection, ImageId = NodeTypesAccessor.GetNodeType(NodeTypeIds.Connection).ImageId, Text = "offline01" };
                Assert.True(DataAccessor.BaseItemSet(item));

                // back online: "Try now" finds the environment, the sync takes the recorded change over
                MainWindow.WhenShown<OfflineReconnectDialog>(dialog =>
                {
                    AnswerNextMessageBox();
                    MainWindow.WhenShown<OfflineSync>(sync =>
                    {
                        AnswerNextMessageBox();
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
