/*
 * Edits a VNC connection's settings. The Properties setter clones the incoming object, or makes a
 * new default one, and pushes it into the editors through SetProperties. The Properties getter,
 * and every LostFocus on any nested control, copies the editors back into a separate m_Properties
 * object through GetProperties. CustomizeControls recomputes which editors are usable from the
 * read-only flag and the proxy type selection. It runs after loading, on proxy type changes and
 * when ReadOnly is set.
 */
using System;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.Helper;
using PlugInVNC.DataObjects;
using PlugInVNC.Properties;
using System.Windows.Forms;

namespace PlugInVNC.Controls;

public partial class ConnectionPropertiesControl : UserControl, IPropertiesControl
{
    /// <summary>
    /// Created on the first read-back, separate from m_OrgProperties. Any member GetProperties does
    /// not write keeps the value of a new VNCConnectionProperties, not the value passed to the
    /// setter.
    /// </summary>
    private VNCConnectionProperties m_Properties;
    /// <summary>
    /// Clone of the object given to the setter; this control only reads it, to fill the editors.
    /// </summary>
    private VNCConnectionProperties m_OrgProperties;
    private bool m_ReadOnly;

    private PopupEditTreeListHelper popupCredHelper;

    public ConnectionPropertiesControl()
    {
        InitializeComponent();
        LocalizeControls();
        popupCredHelper = new PopupEditTreeListHelper(popupContainerEditCreds);
        // Must run after InitializeComponent, because the controls it hooks exist only from then
        // on.
        RegisterFocusLostHandlers(Controls);
    }

    /// <summary>
    /// Recurses into each control's children before hooking the control itself, so editors nested
    /// inside tablePanel1 are reached too.
    /// </summary>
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
        // Any focus loss refreshes m_Properties from all editors, so it stays current between
        // calls to the Properties getter.
        GetProperties();
    }

    private void LocalizeControls()
    {
        // Sections
        labelGeneral.Text = Resources.Properties_General_Caption;
        labelProxy.Text = Resources.Properties_Proxy_Caption;

        // Labels
        labelPort.Text = Resources.Properties_Port;
        labelEncoding.Text = Resources.Properties_Encoding;
        labelAuthMode.Text = Resources.Properties_AuthenticationMode;

        labelProxyIp.Text = Resources.Properties_Proxy_IP;
        labelProxyType.Text = Resources.Properties_Proxy_Type;
        labelProxyPort.Text = Resources.Properties_Proxy_Port;
        labelCredentials.Text = Resources.Properties_Proxy_Credentials;

        // CheckBoxes
        checkEditCopyRect.Text = Resources.Properties_CopyRect;
        checkEditSharedConnection.Text = Resources.Properties_SharedConnection;
        checkEditEnableAutoReconnect.Text = Resources.Properties_EnableAutoReconnect;

        // Removing "&" drops the mnemonic marker from the caption, so the accessible name holds
        // only the visible text.
        comboBoxEditEncoding.Properties.AccessibleName = Resources.Properties_Encoding.Replace("&", string.Empty);
        comboBoxEditEncoding.Properties.Items.Clear();
        // Item order matters: SelectedIndex is cast straight to VNCEncodingTypes in GetProperties
        // and back in SetProperties, so position n must match enum value n.
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_Raw);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_RRE);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_CoRRE);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_Hextile);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_Zlib);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_Tight);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_ZlibHex);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_ZRLE);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_ULTRA);
        comboBoxEditEncoding.Properties.Items.Add(Resources.Encoding_ZYWRLE);

        comboBoxEditProxyType.Properties.AccessibleName = Resources.Properties_Proxy_Type.Replace("&", string.Empty);
        comboBoxEditProxyType.Properties.Items.Clear();
        // "None" must stay at index 0, because CustomizeControls enables the proxy fields only for
        // an index above 0.
        comboBoxEditProxyType.Properties.Items.Add(Resources.ProxyType_None);
        comboBoxEditProxyType.Properties.Items.Add(Resources.ProxyType_Socks5);
        comboBoxEditProxyType.Properties.Items.Add(Resources.ProxyType_HTTP);
        comboBoxEditProxyType.Properties.Items.Add(Resources.ProxyType_UltraVNCRepeater);

        comboBoxEditAuthMode.Properties.AccessibleName =
            Resources.Properties_AuthenticationMode.Replace("&", string.Empty);
        comboBoxEditAuthMode.Properties.Items.Clear();
        // Order must match VNCAuthenticationTypes, for the same index-to-enum cast.
        comboBoxEditAuthMode.Properties.Items.Add(Resources.AuthMode_VNC);
        comboBoxEditAuthMode.Properties.Items.Add(Resources.AuthMode_Windows);
    }

    public object Properties
    {
        get
        {
            GetProperties();
            return m_Properties;
        }
        set
        {
            // A null value, or a value of any other type, falls through to a fresh default object.
            if (value is VNCConnectionProperties properties)
                m_OrgProperties = (VNCConnectionProperties)properties.Clone();
            else
                m_OrgProperties = new VNCConnectionProperties();

            SetProperties(m_OrgProperties);
        }
    }

    private void SetProperties(VNCConnectionProperties props)
    {
        popupCredHelper.LoadCredentials();

        textEditPort.Text = props.Port;
        comboBoxEditAuthMode.SelectedIndex = (int)props.AuthenticationMode;
        comboBoxEditEncoding.SelectedIndex = (int)props.Encoding;
        checkEditCopyRect.Checked = props.CopyRect;
        checkEditSharedConnection.Checked = props.SharedConnection;
        checkEditEnableAutoReconnect.Checked = props.EnableAutoReconnect;

        comboBoxEditProxyType.SelectedIndex = (int)props.ProxyType;
        // Runs CustomizeControls directly; the handler ignores its null sender and args.
        comboBoxExProxyType_SelectedIndexChanged(null, null);
        textEditProxyPort.Text = props.ProxyPort.ToString();
        textEditProxyIp.Text = props.ProxyIP;
        // The Guid id goes in here, but GetProperties reads an id back only when EditValue is an
        // IBaseItem.
        popupContainerEditCreds.EditValue = props.ProxyCredentialsId;

        CustomizeControls();
    }

    private void GetProperties()
    {
        if (m_Properties == null)
            m_Properties = new VNCConnectionProperties();

        m_Properties.Port = textEditPort.Text;
        m_Properties.AuthenticationMode = (VNCAuthenticationTypes)comboBoxEditAuthMode.SelectedIndex;
        m_Properties.Encoding = (VNCEncodingTypes)comboBoxEditEncoding.SelectedIndex;
        m_Properties.CopyRect = checkEditCopyRect.Checked;
        m_Properties.SharedConnection = checkEditSharedConnection.Checked;
        m_Properties.EnableAutoReconnect = checkEditEnableAutoReconnect.Checked;

        m_Properties.ProxyType = (VNCProxyTypes)comboBoxEditProxyType.SelectedIndex;
        // If the text does not parse, for example an empty field, ProxyPort keeps its previous
        // value; "5900" becomes 5900.
        if (int.TryParse(textEditProxyPort.Text, out var proxyPort))
            m_Properties.ProxyPort = proxyPort;
        m_Properties.ProxyIP = textEditProxyIp.Text;
        // A null EditValue, or any value that is not an IBaseItem, stores Guid.Empty.
        if (popupContainerEditCreds.EditValue != null && popupContainerEditCreds.EditValue is IBaseItem)
            m_Properties.ProxyCredentialsId = ((IBaseItem)popupContainerEditCreds.EditValue).ItemId;
        else
            m_Properties.ProxyCredentialsId = Guid.Empty;
    }

    /// <summary>
    /// Write-only; setting it reapplies control states at once.
    /// </summary>
    public bool ReadOnly
    {
        set
        {
            m_ReadOnly = value;
            CustomizeControls();
        }
    }

    private void comboBoxExProxyType_SelectedIndexChanged(object sender, EventArgs e)
    {
        CustomizeControls();
    }

    private void CustomizeControls()
    {
        // Example: Socks5 (index 1) while editable gives true. "None" (0), no selection (-1) or
        // read-only mode gives false.
        var proxyEnabled = comboBoxEditProxyType.SelectedIndex > 0 && m_ReadOnly == false;
        
        labelPort.Enabled = m_ReadOnly == false;
        labelAuthMode.Enabled = m_ReadOnly == false;
        labelEncoding.Enabled = m_ReadOnly == false;

        // The port box is made read-only rather than disabled, unlike the other editors.
        textEditPort.ReadOnly = m_ReadOnly;
        comboBoxEditAuthMode.Enabled = m_ReadOnly == false;
        comboBoxEditEncoding.Enabled = m_ReadOnly == false;
        checkEditCopyRect.Enabled = m_ReadOnly == false;
        checkEditSharedConnection.Enabled = m_ReadOnly == false;
        checkEditEnableAutoReconnect.Enabled = m_ReadOnly == false;
        
        comboBoxEditProxyType.Enabled = m_ReadOnly == false;
        textEditProxyPort.Enabled = proxyEnabled && m_ReadOnly == false;
        textEditProxyIp.Enabled = proxyEnabled && m_ReadOnly == false;
        labelProxyPort.Enabled = proxyEnabled && m_ReadOnly == false;
        labelProxyIp.Enabled = proxyEnabled && m_ReadOnly == false;
        // Follows only the read-only flag, because the type combo must stay usable so the proxy
        // can be switched on.
        labelProxyType.Enabled = m_ReadOnly == false;
        labelCredentials.Enabled = proxyEnabled && m_ReadOnly == false;
        popupContainerEditCreds.Enabled = proxyEnabled && m_ReadOnly == false;
    }

    /// <summary>
    /// Wired to the combo's SelectedIndexChanged event in InitializeComponent.
    /// </summary>
    private void comboBoxEditProxyType_SelectedIndexChanged(object sender, EventArgs e)
    {
        CustomizeControls();
    }
}
