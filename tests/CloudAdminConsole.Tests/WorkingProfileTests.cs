/*
 * Drives a working profile through its whole life from the main menu. The sub-item opens the
 * profiles dialog, whose Add button opens a properties dialog, and the new profile then appears as
 * a check item in the same menu. Steps for each dialog are registered before the click that shows
 * it, and each dialog is closed by setting its DialogResult.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminUI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;

namespace CloudAdminConsole.Tests
{
    public class WorkingProfileTests
    {
        [Fact]
        public void AProfileIsCreatedSwitchedToAndDeleted()
        {
            MainWindow.Open("profiles", desktop =>
            {
                BarSubItem menu = MainWindow.Field<BarSubItem>(desktop, "barSubItemWorkingProfiles");
                Control navigation = MainWindow.Field<Control>(desktop, "m_NavigationControl");

                // the user adds the profile "Lab" in the working profiles dialog
                MainWindow.WhenShown<WorkingProfilesDialog>(dialog =>
                {
                    MainWindow.WhenShown<CustomPropertiesDialog>(properties =>
                    {
                        // The properties page holds a single text box, which takes the profile
                        // name.
                        MainWindow.AllControls(properties).OfType<BaseProperties>().Single().Controls.OfType<TextEdit>().Single().Text = "Lab";
                        MainWindow.Field<SimpleButton>(properties, "simpleButtonOK").PerformClick();
                    });
                    MainWindow.Click(dialog, CloudAdminResources.Resources.ButtonAddWithDots);
                    // Setting DialogResult closes the modal dialog, so menu.PerformClick can
                    // return.
                    dialog.DialogResult = DialogResult.Cancel;
                });
                menu.PerformClick();

                // and switches to it from the menu
                BarCheckItem lab = menu.ItemLinks.Cast<BarItemLink>().Select(link => link.Item).OfType<BarCheckItem>().Single(item => item.Caption == "Lab");
                lab.PerformClick();
                // The item's Tag carries the profile settings, whose Id must become the active
                // profile.
                Guid id = ((WorkingProfileSettings)lab.Tag).Id;
                Assert.Equal(id, ConfigDataAccessor.InternalSettings.ActiveWorkingProfile);
                Assert.True(lab.Checked);
                Assert.Equal("Working profile: Lab", MainWindow.Field<LabelControl>(navigation, "labelWorkingProfile").Text);
                Assert.True(MainWindow.Field<PanelControl>(navigation, "panelWorkingProfile").Visible);

                // then deletes it, answering the question with Yes
                MainWindow.WhenShown<WorkingProfilesDialog>(dialog =>
                {
                    // Yes is arranged before Remove, because Remove asks for confirmation.
                    MainWindow.AnswerMessageBox(DialogResult.Yes);
                    MainWindow.Click(dialog, CloudAdminResources.Resources.ButtonRemove);
                    dialog.DialogResult = DialogResult.Cancel;
                });
                menu.PerformClick();

                Assert.Empty(ConfigDataAccessor.WorkingProfileSettings);
                Assert.Equal(Guid.Empty, ConfigDataAccessor.InternalSettings.ActiveWorkingProfile);
                // After the deletion only the None entry remains, and the next lines check that it
                // is checked.
                Assert.Equal(new[] { CloudAdminResources.Resources.ComboBox_None }, menu.ItemLinks.Cast<BarItemLink>().Select(link => link.Item.Caption));
                Assert.True(((BarCheckItem)menu.ItemLinks.Cast<BarItemLink>().Single().Item).Checked);
                Assert.False(MainWindow.Field<PanelControl>(navigation, "panelWorkingProfile").Visible);
            });
        }
    }
}
