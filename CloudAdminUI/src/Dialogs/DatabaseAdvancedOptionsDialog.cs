/*
 * Edits a set of advanced database connection options in a modal dialog: connection timeout,
 * encryption, trusted server certificate, failover partner, multi-subnet failover and SPN server.
 * Callers set the public properties before showing it and read them back afterwards. Each property
 * reads or writes its control directly, so the option values live only in the controls. Event
 * handlers keep each Set box in step with its text field. AdvancedSettingssConfigured compares the
 * controls against the Default fields to report whether anything differs.
 */
#nullable disable
using CloudAdminResources;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CloudAdminUI.Dialogs;

public class DatabaseAdvancedOptionsDialog : XtraForm
{
  /// <summary>
  /// Baseline for AdvancedSettingssConfigured. The timeout of 15 matches the designer's initial
  /// text, so a fresh dialog reports no change.
  /// </summary>
  private bool DefaultEncryption;
  private bool DefaultTrustServerCertificate;
  /// <summary>
  /// The timeout default serves both as the comparison baseline and as the text restored when the
  /// timeout Set box is unticked.
  /// </summary>
  private int DefaultConnectionTimeoutSeconds = 15;
  private string DefaultFailoverPartner = string.Empty;
  private bool DefaultMultiSubnetFailover;
  private bool DefaultSPNServer;
  private IContainer components;
  private DevExpress.Utils.Layout.TablePanel tablePanel4;
  private CheckEdit checkEditTrustServerCertificate;
  private LabelControl labelTimeoutSeconds;
  private TextEdit textEditFailoverPartner;
  private TextEdit textEditConnectionTimeout;
  private CheckEdit checkEditSetFailoverPartner;
  private CheckEdit checkEditSetEncryption;
  private CheckEdit checkEditSetConnectionTimeout;
  private SimpleButton simpleButtonClose;
  private CheckEdit checkEditMultiSubnetFailover;
  private TextEdit textEditSPNServer;
  private CheckEdit checkEditSPNServer;

  public DatabaseAdvancedOptionsDialog()
  {
    // The controls must exist before LocalizeControls assigns their texts, so these two calls
    // cannot be swapped.
    this.InitializeComponent();
    this.LocalizeControls();
  }

  private void LocalizeControls()
  {
    // Strips any ampersand mnemonic from the shared resource text, since a title bar would show it
    // literally.
    this.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings.Replace("&", string.Empty);
    this.IconOptions.SvgImage = SvgImages.Datasource;
    this.checkEditSetFailoverPartner.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings_Failover;
    this.checkEditSetConnectionTimeout.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings_Timeout;
    this.labelTimeoutSeconds.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings_TimeoutSec;
    this.checkEditSetEncryption.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings_Encryption;
    this.checkEditTrustServerCertificate.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings_TrustServerCertificate;
    this.checkEditMultiSubnetFailover.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings_MultiSubnetFailover;
    this.checkEditSPNServer.Text = CloudAdminUI.Properties.Resources.DatabaseWizard_AdvancedSettings_SPNServer;
  }

  /// <summary>
  /// With every box at its default and the timeout box unticked, all six terms are false and the
  /// result is false. If only the failover box is ticked with partner text set, the fourth term
  /// alone makes it true. The timeout text is parsed only when its box is ticked, because
  /// &amp;&amp; short-circuits.
  /// </summary>
  public bool AdvancedSettingssConfigured
  {
    get
    {
      // True when any option differs from its default. Timeout and failover partner count only
      // while their Set box is ticked, and the SPN server counts by its box alone, not its text.
      // Because && binds tighter than ||, each box and its value are tested together.
      return this.checkEditSetConnectionTimeout.Checked && Convert.ToInt32(this.textEditConnectionTimeout.Text) != this.DefaultConnectionTimeoutSeconds || this.checkEditSetEncryption.Checked != this.DefaultEncryption || this.checkEditTrustServerCertificate.Checked != this.DefaultTrustServerCertificate || this.checkEditSetFailoverPartner.Checked && this.textEditFailoverPartner.Text != this.DefaultFailoverPartner || this.checkEditMultiSubnetFailover.Checked != this.DefaultMultiSubnetFailover || this.checkEditSPNServer.Checked != this.DefaultSPNServer;
    }
  }

  public bool Encryption
  {
    get => this.checkEditSetEncryption.Checked;
    set => this.checkEditSetEncryption.Checked = value;
  }

  public bool TrustServerCertificate
  {
    get => this.checkEditTrustServerCertificate.Checked;
    set => this.checkEditTrustServerCertificate.Checked = value;
  }

  public int ConnectionTimeoutSeconds
  {
    // Parses the masked text and throws if it is not a whole number.
    get => Convert.ToInt32(this.textEditConnectionTimeout.Text);
    // Writing the text runs the timeout's EditValueChanged handler, so setting 30 also ticks the
    // Set box and setting 15 clears it.
    set => this.textEditConnectionTimeout.Text = value.ToString();
  }

  public string FailoverPartner
  {
    get => this.textEditFailoverPartner.Text;
    // Assigning non-empty text ticks the failover Set box through
    // textEditFailoverPartner_EditValueChanged, and assigning empty text unticks it.
    set => this.textEditFailoverPartner.Text = value;
  }

  public bool MultiSubnetFailover
  {
    get => this.checkEditMultiSubnetFailover.Checked;
    set => this.checkEditMultiSubnetFailover.Checked = value;
  }

  public string SPNServer
  {
    get => this.textEditSPNServer.Text;
    // As with FailoverPartner, the SPN box follows this text through its change handler.
    set => this.textEditSPNServer.Text = value;
  }

  /// <summary>
  /// Ticking the box leaves the text as it is, while unticking restores the default text. For
  /// example, with text 30, unticking writes "15". The timeout handler then computes 15 != 15 as
  /// false, which matches the already cleared box, so the two handlers settle instead of toggling
  /// each other.
  /// </summary>
  private void checkEditSetConnectionTimeout_CheckedChanged(object sender, EventArgs e)
  {
    if (this.checkEditSetConnectionTimeout.Checked)
      return;
    this.textEditConnectionTimeout.Text = this.DefaultConnectionTimeoutSeconds.ToString();
  }

  private void textEditFailoverPartner_EditValueChanged(object sender, EventArgs e)
  {
    // Typing a partner ticks the box, and clearing the text unticks it.
    this.checkEditSetFailoverPartner.Checked = !string.IsNullOrEmpty(this.textEditFailoverPartner.Text);
  }

  private void textEditConnectionTimeout_EditValueChanged(object sender, EventArgs e)
  {
    // Ticks the box exactly when the value differs from the default. For example, 30 ticks it and
    // 15 clears it. Convert.ToInt32 throws on text that is not a whole number, so this relies on
    // the numeric mask.
    this.checkEditSetConnectionTimeout.Checked = Convert.ToInt32(this.textEditConnectionTimeout.Text) != this.DefaultConnectionTimeoutSeconds;
  }

  private void textEditSPNServer_EditValueChanged(object sender, EventArgs e)
  {
    // Typing an SPN server ticks the box, and clearing the text unticks it.
    this.checkEditSPNServer.Checked = !string.IsNullOrEmpty(this.textEditSPNServer.Text);
  }

  /// <summary>
  /// The components container is released only on an explicit dispose. The base form then disposes
  /// the controls it holds.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// The timeout's EditValue is set before its handler is attached, so initialization does not fire
  /// the handler.
  /// </summary>
  private void InitializeComponent()
  {
    this.tablePanel4 = new DevExpress.Utils.Layout.TablePanel();
    this.textEditSPNServer = new TextEdit();
    this.checkEditSPNServer = new CheckEdit();
    this.checkEditMultiSubnetFailover = new CheckEdit();
    this.simpleButtonClose = new SimpleButton();
    this.checkEditTrustServerCertificate = new CheckEdit();
    this.labelTimeoutSeconds = new LabelControl();
    this.textEditFailoverPartner = new TextEdit();
    this.textEditConnectionTimeout = new TextEdit();
    this.checkEditSetFailoverPartner = new CheckEdit();
    this.checkEditSetEncryption = new CheckEdit();
    this.checkEditSetConnectionTimeout = new CheckEdit();
    ((ISupportInitialize)this.tablePanel4).BeginInit();
    this.tablePanel4.SuspendLayout();
    ((ISupportInitialize)this.textEditSPNServer.Properties).BeginInit();
    ((ISupportInitialize)this.checkEditSPNServer.Properties).BeginInit();
    ((ISupportInitialize)this.checkEditMultiSubnetFailover.Properties).BeginInit();
    ((ISupportInitialize)this.checkEditTrustServerCertificate.Properties).BeginInit();
    ((ISupportInitialize)this.textEditFailoverPartner.Properties).BeginInit();
    ((ISupportInitialize)this.textEditConnectionTimeout.Properties).BeginInit();
    ((ISupportInitialize)this.checkEditSetFailoverPartner.Properties).BeginInit();
    ((ISupportInitialize)this.checkEditSetEncryption.Properties).BeginInit();
    ((ISupportInitialize)this.checkEditSetConnectionTimeout.Properties).BeginInit();
    this.SuspendLayout();
    // tablePanel4
    this.tablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
    {
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 40f),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 20f),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 20f),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 20f),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 1f)
    });
    this.tablePanel4.Controls.Add(this.textEditSPNServer);
    this.tablePanel4.Controls.Add(this.checkEditSPNServer);
    this.tablePanel4.Controls.Add(this.checkEditMultiSubnetFailover);
    this.tablePanel4.Controls.Add(this.simpleButtonClose);
    this.tablePanel4.Controls.Add(this.checkEditTrustServerCertificate);
    this.tablePanel4.Controls.Add(this.labelTimeoutSeconds);
    this.tablePanel4.Controls.Add(this.textEditFailoverPartner);
    this.tablePanel4.Controls.Add(this.textEditConnectionTimeout);
    this.tablePanel4.Controls.Add(this.checkEditSetFailoverPartner);
    this.tablePanel4.Controls.Add(this.checkEditSetEncryption);
    this.tablePanel4.Controls.Add(this.checkEditSetConnectionTimeout);
    this.tablePanel4.Dock = DockStyle.Fill;
    this.tablePanel4.Location = new Point(0, 0);
    this.tablePanel4.Margin = new System.Windows.Forms.Padding(2);
    this.tablePanel4.Name = "tablePanel4";
    this.tablePanel4.Padding = new System.Windows.Forms.Padding(8);
    this.tablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
    {
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 8f),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26f)
    });
    this.tablePanel4.Size = new Size(597, 210);
    this.tablePanel4.TabIndex = 1;
    // textEditSPNServer
    this.tablePanel4.SetColumn(this.textEditSPNServer, 1);
    this.tablePanel4.SetColumnSpan(this.textEditSPNServer, 3);
    this.textEditSPNServer.Location = new Point(242, 141);
    this.textEditSPNServer.Margin = new System.Windows.Forms.Padding(2);
    this.textEditSPNServer.Name = "textEditSPNServer";
    this.tablePanel4.SetRow(this.textEditSPNServer, 5);
    this.textEditSPNServer.Size = new Size(344, 20);
    this.textEditSPNServer.TabIndex = 13;
    this.textEditSPNServer.EditValueChanged += new EventHandler(this.textEditSPNServer_EditValueChanged);
    // checkEditSPNServer
    this.tablePanel4.SetColumn(this.checkEditSPNServer, 0);
    this.checkEditSPNServer.Location = new Point(10, 141);
    this.checkEditSPNServer.Margin = new System.Windows.Forms.Padding(2);
    this.checkEditSPNServer.Name = "checkEditSPNServer";
    this.checkEditSPNServer.Properties.Caption = "Set SPN-Server";
    this.tablePanel4.SetRow(this.checkEditSPNServer, 5);
    this.checkEditSPNServer.Size = new Size(228, 20);
    this.checkEditSPNServer.TabIndex = 12;
    // checkEditMultiSubnetFailover
    this.tablePanel4.SetColumn(this.checkEditMultiSubnetFailover, 0);
    this.tablePanel4.SetColumnSpan(this.checkEditMultiSubnetFailover, 4);
    this.checkEditMultiSubnetFailover.Location = new Point(11, 115);
    this.checkEditMultiSubnetFailover.Name = "checkEditMultiSubnetFailover";
    this.checkEditMultiSubnetFailover.Properties.Caption = "Multi Subnet Failover";
    this.tablePanel4.SetRow(this.checkEditMultiSubnetFailover, 4);
    this.checkEditMultiSubnetFailover.Size = new Size(574, 20);
    this.checkEditMultiSubnetFailover.TabIndex = 11;
    // simpleButtonClose
    this.tablePanel4.SetColumn(this.simpleButtonClose, 3);
    this.simpleButtonClose.DialogResult = DialogResult.Cancel;
    this.simpleButtonClose.Dock = DockStyle.Fill;
    this.simpleButtonClose.Location = new Point(475, 175);
    this.simpleButtonClose.Name = "simpleButtonClose";
    this.tablePanel4.SetRow(this.simpleButtonClose, 7);
    this.simpleButtonClose.Size = new Size(110, 24);
    this.simpleButtonClose.TabIndex = 8;
    this.simpleButtonClose.Text = "Close";
    // checkEditTrustServerCertificate
    this.tablePanel4.SetColumn(this.checkEditTrustServerCertificate, 0);
    this.tablePanel4.SetColumnSpan(this.checkEditTrustServerCertificate, 3);
    this.checkEditTrustServerCertificate.Location = new Point(10, 63);
    this.checkEditTrustServerCertificate.Margin = new System.Windows.Forms.Padding(2);
    this.checkEditTrustServerCertificate.Name = "checkEditTrustServerCertificate";
    this.checkEditTrustServerCertificate.Properties.Caption = "Trust Server Certificate";
    this.tablePanel4.SetRow(this.checkEditTrustServerCertificate, 2);
    this.checkEditTrustServerCertificate.Size = new Size(460, 20);
    this.checkEditTrustServerCertificate.TabIndex = 7;
    // labelTimeoutSeconds
    this.tablePanel4.SetColumn(this.labelTimeoutSeconds, 2);
    this.labelTimeoutSeconds.Location = new Point(358, 14);
    this.labelTimeoutSeconds.Margin = new System.Windows.Forms.Padding(2);
    this.labelTimeoutSeconds.Name = "labelTimeoutSeconds";
    this.tablePanel4.SetRow(this.labelTimeoutSeconds, 0);
    this.labelTimeoutSeconds.Size = new Size(39, 13);
    this.labelTimeoutSeconds.TabIndex = 2;
    this.labelTimeoutSeconds.Text = "seconds";
    // textEditFailoverPartner
    this.tablePanel4.SetColumn(this.textEditFailoverPartner, 1);
    this.tablePanel4.SetColumnSpan(this.textEditFailoverPartner, 3);
    this.textEditFailoverPartner.Location = new Point(242, 89);
    this.textEditFailoverPartner.Margin = new System.Windows.Forms.Padding(2);
    this.textEditFailoverPartner.Name = "textEditFailoverPartner";
    this.tablePanel4.SetRow(this.textEditFailoverPartner, 3);
    this.textEditFailoverPartner.Size = new Size(344, 20);
    this.textEditFailoverPartner.TabIndex = 5;
    this.textEditFailoverPartner.EditValueChanged += new EventHandler(this.textEditFailoverPartner_EditValueChanged);
    // textEditConnectionTimeout
    this.tablePanel4.SetColumn(this.textEditConnectionTimeout, 1);
    this.textEditConnectionTimeout.EditValue = "15";
    this.textEditConnectionTimeout.Location = new Point(242, 11);
    this.textEditConnectionTimeout.Margin = new System.Windows.Forms.Padding(2);
    this.textEditConnectionTimeout.Name = "textEditConnectionTimeout";
    this.textEditConnectionTimeout.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
    this.textEditConnectionTimeout.Properties.MaskSettings.Set("mask", "d");
    this.textEditConnectionTimeout.Properties.MaskSettings.Set("valueType", typeof(int));
    this.tablePanel4.SetRow(this.textEditConnectionTimeout, 0);
    this.textEditConnectionTimeout.Size = new Size(112, 20);
    this.textEditConnectionTimeout.TabIndex = 1;
    this.textEditConnectionTimeout.EditValueChanged += new EventHandler(this.textEditConnectionTimeout_EditValueChanged);
    // checkEditSetFailoverPartner
    this.tablePanel4.SetColumn(this.checkEditSetFailoverPartner, 0);
    this.checkEditSetFailoverPartner.Location = new Point(10, 89);
    this.checkEditSetFailoverPartner.Margin = new System.Windows.Forms.Padding(2);
    this.checkEditSetFailoverPartner.Name = "checkEditSetFailoverPartner";
    this.checkEditSetFailoverPartner.Properties.Caption = "Set Failover partner";
    this.tablePanel4.SetRow(this.checkEditSetFailoverPartner, 3);
    this.checkEditSetFailoverPartner.Size = new Size(228, 20);
    this.checkEditSetFailoverPartner.TabIndex = 4;
    // checkEditSetEncryption
    this.tablePanel4.SetColumn(this.checkEditSetEncryption, 0);
    this.tablePanel4.SetColumnSpan(this.checkEditSetEncryption, 3);
    this.checkEditSetEncryption.Location = new Point(10, 37);
    this.checkEditSetEncryption.Margin = new System.Windows.Forms.Padding(2);
    this.checkEditSetEncryption.Name = "checkEditSetEncryption";
    this.checkEditSetEncryption.Properties.Caption = "Set Encryption";
    this.tablePanel4.SetRow(this.checkEditSetEncryption, 1);
    this.checkEditSetEncryption.Size = new Size(460, 20);
    this.checkEditSetEncryption.TabIndex = 3;
    // checkEditSetConnectionTimeout
    this.tablePanel4.SetColumn(this.checkEditSetConnectionTimeout, 0);
    this.checkEditSetConnectionTimeout.Location = new Point(10, 11);
    this.checkEditSetConnectionTimeout.Margin = new System.Windows.Forms.Padding(2);
    this.checkEditSetConnectionTimeout.Name = "checkEditSetConnectionTimeout";
    this.checkEditSetConnectionTimeout.Properties.Caption = "Set connection timeout";
    this.tablePanel4.SetRow(this.checkEditSetConnectionTimeout, 0);
    this.checkEditSetConnectionTimeout.Size = new Size(228, 20);
    this.checkEditSetConnectionTimeout.TabIndex = 0;
    this.checkEditSetConnectionTimeout.CheckedChanged += new EventHandler(this.checkEditSetConnectionTimeout_CheckedChanged);
    // DatabaseAdvancedOptionsDialog
    this.AcceptButton = this.simpleButtonClose;
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.ClientSize = new Size(597, 210);
    this.Controls.Add(this.tablePanel4);
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "DatabaseAdvancedOptionsDialog";
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "DatabaseAdvancedOptionsDialog";
    ((ISupportInitialize)this.tablePanel4).EndInit();
    this.tablePanel4.ResumeLayout(false);
    this.tablePanel4.PerformLayout();
    ((ISupportInitialize)this.textEditSPNServer.Properties).EndInit();
    ((ISupportInitialize)this.checkEditSPNServer.Properties).EndInit();
    ((ISupportInitialize)this.checkEditMultiSubnetFailover.Properties).EndInit();
    ((ISupportInitialize)this.checkEditTrustServerCertificate.Properties).EndInit();
    ((ISupportInitialize)this.textEditFailoverPartner.Properties).EndInit();
    ((ISupportInitialize)this.textEditConnectionTimeout.Properties).EndInit();
    ((ISupportInitialize)this.checkEditSetFailoverPartner.Properties).EndInit();
    ((ISupportInitialize)this.checkEditSetEncryption.Properties).EndInit();
    ((ISupportInitialize)this.checkEditSetConnectionTimeout.Properties).EndInit();
    this.ResumeLayout(false);
  }
}
