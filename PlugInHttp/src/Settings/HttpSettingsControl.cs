/*
 * Edits an HttpSettings object through the editors built by InitializeComponent. The Properties
 * setter keeps the given settings, or a new default one, and loads them into the editors with
 * SetValues. The getter copies the editor states into m_Properties with ReadValues and returns
 * that object. The browser combo is filled once in the constructor, keyed by the integer value of
 * BrowserTypes, and both SetValues and ReadValues use that key. CustomizeControls recomputes which
 * editors are enabled; the ReadOnly setter and every CheckedChanged handler call it.
 */
using System;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using CommonUIHelper.KeyValue;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using PlugInHttp.Access;
using PlugInHttp.DataObjects;
using PlugInHttp.Properties;

namespace PlugInHttp.Settings {

	/// <summary>
	/// Control, welches die Einstellungen für das Plug-In ermöglicht
	/// </summary>
	public partial class HttpSettingsControl : UserControl, IPropertiesControl {
		/// <summary>
		/// The object the Properties getter returns; created on first read, then reused and
		/// refilled by ReadValues, so it is never the instance passed to the setter.
		/// </summary>
		private HttpSettings m_Properties;
		/// <summary>
		/// Settings given to the setter, or a new HttpSettings for null or any other type; only
		/// read, to fill the editors.
		/// </summary>
		private HttpSettings m_OrgProperties;
		/// <summary>
		/// When true, CustomizeControls disables every editor whatever the check states are.
		/// </summary>
		private bool m_ReadOnly;


		/// <summary>
		/// Gibt einen neuen <see cref="HttpSettingsControl"/> zurück.
		/// </summary>
		public HttpSettingsControl() {
			// Must run before LocalizeControls, which writes into the editors created here.
			InitializeComponent();
			LocalizeControls();

			this.buttonEditCacheFolderChromium.ButtonClick += ButtonEditCacheFolderChromium_ButtonClick;
			this.buttonEditCacheFolderEdge.ButtonClick += ButtonEditCacheFolderEdge_ButtonClick;
		}


		/// <summary>
		/// The path is written only when the dialog returns OK, so cancelling keeps the previous
		/// text; ReadValues later copies it into CustomCacheFolderEdge.
		/// </summary>
		private void ButtonEditCacheFolderEdge_ButtonClick(object sender, ButtonPressedEventArgs e) {
			using (var folderDialog = new XtraFolderBrowserDialog()) {
				if (folderDialog.ShowDialog() == DialogResult.OK) {
					this.buttonEditCacheFolderEdge.Text = folderDialog.SelectedPath;
				}
			}
		}

		private void ButtonEditCacheFolderChromium_ButtonClick(object sender, ButtonPressedEventArgs e) {
			using (var folderDialog = new XtraFolderBrowserDialog()) {
				if (folderDialog.ShowDialog() == DialogResult.OK) {
					this.buttonEditCacheFolderChromium.Text = folderDialog.SelectedPath;
				}
			}
		}

		/// <summary>
		/// Designer captions are replaced by resource strings; the accessible name drops '&amp;' so
		/// a caption like "&amp;Browser" is announced as "Browser".
		/// </summary>
		private void LocalizeControls() {
			this.checkEditActivateChromium.Text = Resources.HttpSettings_ActivateChromium;
			this.checkEditActivateEdge.Text = Resources.HttpSettings_ActivateEdge;
			this.checkEditActivateGecko.Text = Resources.HttpSettings_ActivateGecko;
			this.checkEditActivateIE.Text = Resources.HttpSettings_ActivateIE;
			this.labelBrowserControl.Text = Resources.HttpSettings_BrowserControl;
			this.checkEditCustomCacheChromium.Text = Resources.HttpSettings_CacheFolder;
			this.checkEditCustomCacheEdge.Text = Resources.HttpSettings_CacheFolder;
			this.labelStandardBrowser.Text = Resources.HttpSettings_StandardBrowser;
			this.checkEditSupressJavaScript.Text = Resources.HttpSettings_SupressJavaScript;
			this.checkEditEnableHighDPI.Text = Resources.HttpSettings_EnableHighDpiChromium;
			this.checkEditKioskModeForAll.Text = Resources.HttpSettings_KioskModeForAll;
			this.comboBoxEditBrowser.Properties.AccessibleName = Resources.HttpSettings_BrowserControl.Replace("&", string.Empty);

			// Liste der verfügbaren Browser
			this.comboBoxEditBrowser.Properties.Items.Clear();
			// Each item stores the BrowserTypes value cast to int as key with the dictionary text;
			// the list is cleared first so a repeated call adds no duplicates.
			var dictionary = HttpPlugInAccessor.GetSupportedBrowserList();
			foreach (BrowserTypes browserType in dictionary.Keys) {
				this.comboBoxEditBrowser.Properties.Items.Add(new KeyValueIntString((int)browserType, dictionary[browserType]));
			}

		}

		/// <summary>
		/// Einstellungen (<see cref="HttpSettings"/>) zu den vorgenommenen Änderungen abrufen oder zuweisen
		/// </summary>
		public object Properties {
			// Reads the editors on every call, so the result reflects the current UI, always in
			// the same instance.
			get {
				ReadValues();
				return m_Properties;
			}
			set {
				// The type test also rejects null, so anything that is not HttpSettings falls back
				// to default settings.
				if (value != null && value is HttpSettings) {
					m_OrgProperties = (HttpSettings)value;
				} else {
					m_OrgProperties = new HttpSettings();
				}
				// Changing check states here fires the CheckedChanged handlers, which refresh the
				// enabled states through CustomizeControls.
				SetValues(m_OrgProperties);
			}
		}


		/// <summary>
		/// Legt den Nur-Lese-Status fest
		/// </summary>
		public bool ReadOnly {
			// Re-evaluates enabled states at once, so switching read-only mode takes effect
			// without reloading values.
			set {
				m_ReadOnly = value;
				CustomizeControls();
			}
		}


		#region Eingabewerte

		#region CustomizeControls()
		/// <summary>
		/// Anpassen der Bedienelemente
		/// </summary>
		private void CustomizeControls() {
			this.checkEditActivateIE.Enabled = !m_ReadOnly;
			this.checkEditActivateChromium.Enabled = !m_ReadOnly;
			this.checkEditActivateEdge.Enabled = !m_ReadOnly;
			this.checkEditActivateGecko.Enabled = !m_ReadOnly;
			this.comboBoxEditBrowser.Enabled = !m_ReadOnly;
			this.labelStandardBrowser.Enabled = !m_ReadOnly;
			this.checkEditSupressJavaScript.Enabled = !m_ReadOnly;
			this.checkEditEnableHighDPI.Enabled = !m_ReadOnly;
			this.checkEditKioskModeForAll.Enabled = !m_ReadOnly;

			// Cache options follow their activate box; for example Edge active, custom cache
			// unchecked, not read-only enables the check box but leaves the folder editor
			// disabled.
			this.checkEditCustomCacheEdge.Enabled = checkEditActivateEdge.Checked && !m_ReadOnly;
			this.buttonEditCacheFolderEdge.Enabled = checkEditActivateEdge.Checked && checkEditCustomCacheEdge.Checked && !m_ReadOnly;
			this.buttonEditCacheFolderEdge.Properties.Buttons[0].Enabled = checkEditActivateEdge.Checked && this.checkEditCustomCacheEdge.Enabled && !m_ReadOnly;
			this.checkEditCustomCacheChromium.Enabled = checkEditActivateChromium.Checked && !m_ReadOnly;
			this.buttonEditCacheFolderChromium.Enabled = checkEditActivateChromium.Checked && checkEditCustomCacheChromium.Checked && !m_ReadOnly;
			this.buttonEditCacheFolderChromium.Properties.Buttons[0].Enabled = checkEditActivateChromium.Checked && checkEditCustomCacheChromium.Checked && !m_ReadOnly;
		}
		#endregion

		#region SetValues(props)
		/// <summary>
		/// Daten in den Controls darstellen
		/// </summary>
		/// <param name="props"></param>
		private void SetValues(HttpSettings props) {
			// Selects the item whose key equals the stored browser; if that browser is not in the
			// supported list no item matches, the index stays negative, and a warning is posted
			// before falling back to the first entry.
			KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditBrowser, (int) props.StandardBrowser);
			if (comboBoxEditBrowser.SelectedIndex < 0) {
				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, Resources.HttpSettings_NotActiveBrowserSelected);
				comboBoxEditBrowser.SelectedIndex = 0;
			}

			checkEditSupressJavaScript.Checked = props.SupressJavaScriptMessages;
			checkEditEnableHighDPI.Checked = props.EnableHighDPIChromium;
			checkEditKioskModeForAll.Checked = props.KioskModeForAll;

			checkEditActivateIE.Checked = props.ActivateIE;
			checkEditActivateChromium.Checked = props.ActivateChromium;
			checkEditActivateEdge.Checked = props.ActivateEdge;
			checkEditActivateGecko.Checked = props.ActivateGecko;
			checkEditCustomCacheEdge.Checked = props.UseCustomCacheEdge;
			checkEditCustomCacheChromium.Checked = props.UseCustomCacheChromium;
			buttonEditCacheFolderChromium.Text = props.CustomCacheFolderChromium;
			buttonEditCacheFolderEdge.Text = props.CustomCacheFolderEdge;
		}
		#endregion

		#region checkEditActivatePlugin_CheckedChanged
		/// <summary>
		/// Shared by all four activate boxes: when a click leaves none checked, a warning is posted
		/// and the clicked box is checked again, which fires this handler once more and then only
		/// refreshes enabled states.
		/// </summary>
		private void checkEditActivatePlugin_CheckedChanged(object sender, EventArgs e) {
			if (!this.checkEditActivateIE.Checked && !checkEditActivateChromium.Checked && !checkEditActivateGecko.Checked && !this.checkEditActivateEdge.Checked) {
				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Warning, Resources.HttpSettings_DeactivateAllWarning);
				((CheckEdit)sender).Checked = true;
			}
			CustomizeControls();
		}
		#endregion

		#region checkEditCustomCacheEdge_CheckedChanged
		/// <summary>
		/// Lets the Edge folder editor follow its check box.
		/// </summary>
		private void checkEditCustomCacheEdge_CheckedChanged(object sender, EventArgs e) {
			CustomizeControls();
		}
		#endregion

		#region checkEditCustomCacheChromium_CheckedChanged
		/// <summary>
		/// Lets the Chromium folder editor follow its check box.
		/// </summary>
		private void checkEditCustomCacheChromium_CheckedChanged(object sender, EventArgs e) {
			CustomizeControls();
		}
		#endregion

		#region ReadValues()

		/// <summary>
		/// Informationen aus den Controls in das Objekt für die Verarbeitung übertragen
		/// </summary>
		private void ReadValues() {
			// Created lazily on the first read of Properties.
			if (m_Properties == null) {
				m_Properties = new HttpSettings();
			}

			// Reverses the key mapping from LocalizeControls; the cast expects a KeyValueIntString
			// to be selected, which SetValues arranges by forcing index 0 when nothing matched.
			m_Properties.StandardBrowser = (BrowserTypes) ((KeyValueIntString) comboBoxEditBrowser.SelectedItem).Key;
			m_Properties.SupressJavaScriptMessages = checkEditSupressJavaScript.Checked;
			m_Properties.EnableHighDPIChromium = checkEditEnableHighDPI.Checked;
			m_Properties.KioskModeForAll = checkEditKioskModeForAll.Checked;

			m_Properties.ActivateIE = checkEditActivateIE.Checked;
			m_Properties.ActivateChromium = checkEditActivateChromium.Checked;
			m_Properties.ActivateEdge = checkEditActivateEdge.Checked;
			m_Properties.ActivateGecko = checkEditActivateGecko.Checked;
			m_Properties.UseCustomCacheEdge = checkEditCustomCacheEdge.Checked;
			m_Properties.UseCustomCacheChromium = checkEditCustomCacheChromium.Checked;
			// Folder texts are stored even when the custom-cache box is off, so a chosen path is
			// kept for later use.
			m_Properties.CustomCacheFolderChromium = buttonEditCacheFolderChromium.Text;
			m_Properties.CustomCacheFolderEdge = buttonEditCacheFolderEdge.Text;

		}
		#endregion

		#endregion
	}
}
