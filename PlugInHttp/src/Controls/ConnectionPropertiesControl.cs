using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using PlugInHttp.DataObjects;
using PlugInHttp.Properties;
using CloudAdminAPI.Access;
using CloudAdminCommon.Helper;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors;
using PlugInHttp.Access;
using CloudAdminCommon.DataObjects;
using PlugInHttp.Helper;

namespace PlugInHttp.Controls
{
    public partial class ConnectionPropertiesControl : UserControl, IPropertiesControl, IPropertiesItemAccessSave, CloudAdminCommon.Interfaces.INodeRolePropertiesBaseItemAccess
    {

        #region Private fields

        // Data of the detail node to display
        private HttpConnectionProperties m_Properties;
        private HttpConnectionProperties m_OrgProperties;
        private bool m_ReadOnly;
        private IBaseItem m_BaseItem;
        private ICustomPropertiesDialogSave m_SaveOperator;

        private readonly AssignedHtmlFields m_AssignedHtmlFields;
        private HttpClientControl ctrl;
        #endregion

        #region " Constructor/Destructor "


        public ConnectionPropertiesControl()
        {
            InitializeComponent();
            LocalizeControls();

            //Create UserControls
            m_AssignedHtmlFields = new AssignedHtmlFields() { Dock = DockStyle.Fill };
            tablePanel1.Controls.Add(m_AssignedHtmlFields);
            tablePanel1.SetCell(m_AssignedHtmlFields, 9, 1);
            tablePanel1.SetColumnSpan(m_AssignedHtmlFields, 2);

            //Register Focus lost
            RegisterFocusLostHandlers(Controls);
        }

        private void RegisterFocusLostHandlers(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                RegisterFocusLostHandlers(control.Controls);
                control.LostFocus += ValueChanged;
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            GetProperties();
        }

        private void LocalizeControls()
        {
            labelGeneral.Text = Resources.Properties_General_Caption;
            labelFormBasedAssignments.Text = Resources.Properties_FormBased_Caption;
            labelCustomBrowser.Text = Resources.Properties_CustomBrowser;
            labelAssignedFields.Text = Resources.Properties_AssignedFields;
            labelAuthentication.Text = Resources.Properties_Authentication;
            labelControlLanguage.Text = Resources.Properties_Language;
            labelDelayPageAction.Text = Resources.Properties_DelayFillFields;
            checkEditSubmit.Text = Resources.Properties_AutoSubmitButton;
            checkEditSubmitPage.Text = Resources.Properties_AutoSubmitPage;
            checkEditStandardBrowser.Text = Resources.Properties_StandardBrowser;
            checkEditIgnoreSecurityCert.Text = Resources.Properties_IgnoreSecurityCertGecko;
            checkEditKioskMode.Text = Resources.Properties_KioskMode;
            labelReadDoc.Text = Resources.Properties_ParseInProgress;
            simpleButtonParseDoc.Text = Resources.Properties_ParseDoc;
            
            //Browser
            comboBoxEditBrowser.Properties.AccessibleName = Resources.Properties_CustomBrowser.Replace("&", String.Empty);
            
            comboBoxEditBrowser.Properties.Items.Clear();
            var list = HttpPlugInAccessor.GetSupportedBrowserList();
            foreach (var type in list.Keys)
            {
                comboBoxEditBrowser.Properties.Items.Add(new KeyValueIntString((int)type, list[type]));
            }
            
            //Authentication
            comboBoxEditAuthentication.Properties.AccessibleName = Resources.Properties_Authentication.Replace("&", String.Empty);
            
            comboBoxEditAuthentication.Properties.Items.Clear();
            comboBoxEditAuthentication.Properties.Items.Add(new KeyValueIntString((int)HttpAuthTypes.None, Resources.Properties_AuthType_None));
            comboBoxEditAuthentication.Properties.Items.Add(new KeyValueIntString((int)HttpAuthTypes.FormBased, Resources.Properties_AuthType_FormBased));
            comboBoxEditAuthentication.Properties.Items.Add(new KeyValueIntString((int)HttpAuthTypes.Basic, Resources.Properties_AuthType_Basic));
        }
        #endregion """ Constructor/Destructor "

        #region " Properties & Methods "

        public object Properties
        {
            get
            {
                GetProperties();
                return m_Properties;
            }
            set
            {
                var props = value as HttpConnectionProperties;
                m_OrgProperties = props != null ? (HttpConnectionProperties) props.Clone() : new HttpConnectionProperties();
                SetProperties(m_OrgProperties);
            }
        }

        private void SetProperties(HttpConnectionProperties props)
        {
            checkEditStandardBrowser.Checked = props.UseStandardBrowser;

            //Set Browser
            comboBoxEditBrowser.SetComboEditIndexKeyString((int)props.BrowserType);
            if (comboBoxEditBrowser.SelectedIndex < 0)
            {
                MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, Resources.HttpSettings_NotActiveBrowserSelected);
                comboBoxEditBrowser.SelectedIndex = 0;
            }

            //Set Authtype
            comboBoxEditAuthentication.SetComboEditIndexKeyString((int)props.AuthType);

            checkEditIgnoreSecurityCert.Checked = props.IgnoreSecurityCertGecko;
            checkEditSubmit.Checked = props.AutoSubmit;
            checkEditSubmitPage.Checked = props.AutoSubmitPage;
            textEditDelayAction.Text = props.DelayInSec.ToString();
            textEditLanguage.Text = props.Language;
            checkEditKioskMode.Checked = props.KioskMode || HttpConfigDataAccessor.HttpSettings.KioskModeForAll;
            m_AssignedHtmlFields.SetData(props.Arguments);
        }

        private void GetProperties()
        {
            if (m_Properties == null)
            {
                m_Properties = new HttpConnectionProperties();
            }
            m_Properties.UseStandardBrowser = checkEditStandardBrowser.Checked;
            m_Properties.BrowserType = (BrowserTypes)((KeyValueIntString)comboBoxEditBrowser.SelectedItem).Key;
            m_Properties.AuthType = (HttpAuthTypes)((KeyValueIntString)comboBoxEditAuthentication.SelectedItem).Key;
            m_Properties.IgnoreSecurityCertGecko = checkEditIgnoreSecurityCert.Checked;
            m_Properties.AutoSubmit = checkEditSubmit.Checked;
            m_Properties.AutoSubmitPage = checkEditSubmitPage.Checked;
            m_Properties.Language = textEditLanguage.Text;
            if (!HttpConfigDataAccessor.HttpSettings.KioskModeForAll)
            {
                m_Properties.KioskMode = checkEditKioskMode.Checked;
            }
            try
            {
                m_Properties.DelayInSec = Convert.ToInt32(textEditDelayAction.Text);
            }
            catch (Exception)
            {
                m_Properties.DelayInSec = 0;
            }
            m_Properties.Arguments = m_AssignedHtmlFields.GetContentFromDataGrid();

        }

        private void CustomizeControls()
        {
            //General
            checkEditStandardBrowser.Enabled = !m_ReadOnly;

            //Custom Browser
            labelCustomBrowser.Enabled = !checkEditStandardBrowser.Checked && !m_ReadOnly;
            comboBoxEditBrowser.ReadOnly = checkEditStandardBrowser.Checked || m_ReadOnly;
            comboBoxEditAuthentication.ReadOnly = m_ReadOnly;
            checkEditIgnoreSecurityCert.Enabled = !m_ReadOnly;

            //Assigned Fields
            checkEditSubmit.Enabled = !m_ReadOnly;
            checkEditSubmitPage.Enabled = !m_ReadOnly;
            m_AssignedHtmlFields.ReadOnly = m_ReadOnly;
            labelAssignedFields.Enabled = !m_ReadOnly;
            labelAuthentication.Enabled = !m_ReadOnly;
            labelDelayPageAction.Enabled = !m_ReadOnly;
            textEditDelayAction.ReadOnly = m_ReadOnly;
            textEditLanguage.ReadOnly = m_ReadOnly;
            simpleButtonParseDoc.Enabled = !m_ReadOnly;
            checkEditKioskMode.Enabled = !m_ReadOnly && !HttpConfigDataAccessor.HttpSettings.KioskModeForAll;
        }

        //ReadOnly
        public bool ReadOnly
        {
            set
            {
                m_ReadOnly = value;
                CustomizeControls();
            }
        }

        public ICustomPropertiesDialogSave SaveOperator
        {
            set { m_SaveOperator = value; }
        }

        public IBaseItem BaseItem
        {
            get { return m_BaseItem; }
            set { m_BaseItem = value; }
        }

        private async void Ctrl_OnConnected()
        {
            //Parse document and write to propertiesfield
            HtmlDocumentData data = await ctrl.ParseDocument();
            var helper = new ParseDocHelper();
            List<string> fillableFieldsToDelete = helper.ReadFieldIdsFromList(m_AssignedHtmlFields.DataTable);
            helper.FillDataGridWithFieldNames(m_AssignedHtmlFields.DataTable, data.Fields, data.SubmitButton, fillableFieldsToDelete);
            simpleButtonParseDoc.Enabled = true;
            labelReadDoc.Visible = false;
        }

        private void simpleButtonParseDoc_Click(object sender, EventArgs e)
        {
            if (((KeyValueIntString)(comboBoxEditBrowser.SelectedItem)).Key == (int)BrowserTypes.GoogleChrome)
            {
                XtraMessageBox.Show(this, Resources.AquireHtmlFields_ParseChromeOnlyConnActive, 
                    "Rocket Remote Desktop 2025 (ARM64)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            m_SaveOperator.Save(false, false);
            if (simpleButtonParseDoc.Enabled)
            {
                labelReadDoc.Visible = true;
                simpleButtonParseDoc.Enabled = false;

                ctrl = new HttpClientControl();
                ConnectionParameter connectionParameter = StandardItemHelper.GetConnection(m_BaseItem.ItemId, false);
                ctrl.OnConnected += Ctrl_OnConnected;
                ctrl.Connect(connectionParameter, null);
            }
        }

        private void checkEditStandardBrowser_CheckedChanged(object sender, EventArgs e)
        {
            CustomizeControls();
        }

        #endregion
    }
}
