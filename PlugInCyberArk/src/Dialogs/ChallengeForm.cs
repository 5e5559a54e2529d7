/*
 * Drives an interactive multi-factor login against an identity service's StartAuthentication and
 * AdvanceAuthentication endpoints, inside a modal DevExpress dialog. The constructor derives the
 * endpoint URLs from the tenant settings and creates a 2-second poll timer. It then calls
 * GetChallenges, which posts the user name, keeps the returned session id and builds one table row
 * per challenge. Continue either sends every answer in order or starts an out-of-band step. An
 * out-of-band step swaps that row for a wait message or a PIN field and starts polling. The form
 * ends with DialogResult OK and the final token in Token only when the service reports
 * LoginSuccess; other outcomes end in Cancel.
 */
using CloudAdminAPI.Access;
using CloudAdminCommon;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminResources;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using PlugInCyberArk.DataObjects;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using prileno.vSIT2;

namespace PlugInCyberArk.Dialogs
{
	/// <summary>
	/// Rows are laid out in a fixed pattern: row 0 is the info banner, row 1 is padding, and
	/// challenge i sits in row i + 2. This is why the row-update helpers add 2 to the challenge
	/// index.
	/// </summary>
	public class ChallengeForm : DevExpress.XtraEditors.XtraForm
	{
		#region member variables

		/// <summary>
		/// Filled from the start response; index i here matches ChallengeControls[i] and table row
		/// i + 2.
		/// </summary>
		private List<Challenge> m_Challenges = null;
		private string m_BaseUrl = "";
		private string m_SecurityBaseUrl = "";
		/// <summary>
		/// Set once in the constructor from m_SecurityBaseUrl; every later POST reuses these two
		/// endpoint strings.
		/// </summary>
		private string m_SecurityStartAuth = "";
		private string m_SecurityAdvancedAuth = "";
		private CyberArkEnvSettings EnvSettings = null;
		/// <summary>
		/// Holds the session id after GetChallenges. On LoginSuccess it is replaced with the final
		/// token, so callers should read it only after DialogResult OK.
		/// </summary>
		public string Token => m_SessionToken;
		private string m_SessionToken = string.Empty;
		private DevExpress.XtraEditors.SimpleButton buttonContinue = new DevExpress.XtraEditors.SimpleButton();
		private DevExpress.XtraEditors.SimpleButton buttonCancel = new DevExpress.XtraEditors.SimpleButton();

		/// <summary>
		/// One control per challenge, added in challenge order: a ComboBoxEdit when the challenge
		/// offers several mechanisms, otherwise a TextEdit whose Tag is the single mechanism.
		/// </summary>
		private List<Control> ChallengeControls = new List<Control>();
		/// <summary>
		/// Mechanism the timer polls; it is set before m_Timer.Start so M_Timer_Tick always has a
		/// mechanism id to send.
		/// </summary>
		private Mechanism m_PollMechanism = null;
		/// <summary>
		/// Set by UpdateChallengeRow_Oob once a PIN field is shown; from then on Continue calls
		/// AnswerChallengeRound2 instead of AnswerChallenges.
		/// </summary>
		private bool SecondChallengeRun = false;
		private Mechanism m_SecondRunMechanism = null;
		private DevExpress.XtraEditors.TextEdit m_SecondRunTextEdit = null;
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread, so the tick handler can change
		/// controls and close the form directly.
		/// </summary>
		private System.Windows.Forms.Timer m_Timer = null;

		#endregion

		public ChallengeForm(CyberArkEnvSettings settings, CredentialsParameter creds)
		{
			InitializeComponent();
			// The window title is the resource format string with the user name filled in.
			this.Text = string.Format(global::PlugInCyberArk.Properties.Resources.ChallengesTitle, creds.CredentialsProperties.Username);
			EnvSettings = settings;

			// Only the host differs between logon methods; both hosts use the same /Security paths
			// below.
			if (settings.LogonMethod == CyberArkAuthTypes.IdentityProvider)
			{
				m_BaseUrl = $@"https://{settings.TenantId}.my.idaptive.app";
			}
			else
			{
				m_BaseUrl = $@"https://{settings.TenantId}.id.cyberark.cloud";
			}

			m_SecurityBaseUrl = m_BaseUrl + "/Security";
			m_SecurityStartAuth = m_SecurityBaseUrl + "/StartAuthentication";
			m_SecurityAdvancedAuth = m_SecurityBaseUrl + "/AdvanceAuthentication";

			// create timer
			m_Timer = new System.Windows.Forms.Timer();
			m_Timer.Interval = 2000;
			m_Timer.Tick += M_Timer_Tick;

			// The start request runs synchronously during construction, so the form is already
			// populated, or marked Cancel, before it is shown.
			GetChallenges(settings, creds);
		}

		#region private methods

		private void GetChallenges(CyberArkEnvSettings settings, 
			CredentialsParameter creds)
		{
			using (var client = new RestClient())
			{
				var request = new RestRequest(m_SecurityStartAuth, Method.Post);
				request.AddHeader("Content-Type", "application/json");
				request.AddHeader("Accept", "*/*");
				request.AddHeader("TenantId", settings.TenantId);
				request.AddHeader("Version", "1.0");
				// The JSON body is built by string interpolation from the tenant id and the user
				// name, not by a serializer.
				request.AddParameter("application/json", $@"{{""TenantID"":""{settings.TenantId}"", ""Version"":""1.0"", ""User"":""{creds.CredentialsProperties.Username}""}}",  ParameterType.RequestBody);
				RestResponse<IdentityLoginResult> response = client.Execute<IdentityLoginResult>(request);

				// Any status other than 200 is reported through the message log and ends in
				// Cancel.
				if (response.StatusCode == HttpStatusCode.OK)
				{
					// A redirect URL in the result means the user must log in through a SAML
					// provider. That flow is rejected here and the dialog cancels.
					if (!string.IsNullOrEmpty(response.Data.Result.IdpRedirectUrl))
					{
						MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, global::PlugInCyberArk.Properties.Resources.LoginFailed, "SAML redirect link found - currently not supported");
						DialogResult = DialogResult.Cancel;
						return;
					}
					// The row counter is passed by ref so each helper advances it; after
					// AddInfoToPanel it is 2, the first challenge row.
					int row = 0;
					AddInfoToPanel(ref row);

					// keep session token
					m_SessionToken = response.Data.Result.SessionId;

					// get challenges
					m_Challenges = response.Data.Result.Challenges;

					// handle password - if available from database
					if (m_Challenges.Count > 0)
					{
						string pwd = string.Empty;
						// A stored password is decrypted only when the credential does not always
						// prompt. A decryption failure leaves pwd empty, so the password field
						// simply starts blank.
						if (creds.CredentialsProperties.AlwaysPromptForPassword == false)
						{
							try
							{
								pwd = vSecureIT2.GetClearTextPassword(creds.CredentialsProperties.Password);
							}
							catch (Exception)
							{
								// no action here
							}
						}

						foreach (Challenge challenge in m_Challenges)
						{
							AddChallengeToPanel(challenge, ref row, pwd);
						}

						// The buttons go below the last challenge row; row is now 2 + challenge
						// count.
						AddButtonsToPanel(row);
					}
				}
				else
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Error, global::PlugInCyberArk.Properties.Resources.LoginFailed, response.ErrorMessage != null ? response.ErrorMessage : response.StatusDescription);
					DialogResult = DialogResult.Cancel;
					return;
				}
			}
		}

		/// <summary>
		/// Adds exactly one table row per challenge whichever branch runs, which keeps the row =
		/// index + 2 mapping used by the update helpers.
		/// </summary>
		private void AddChallengeToPanel(Challenge challenge, ref int row, string pwd)
		{
			if (ConfigDataAccessor.ActiveLogging)
			{
				MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, "Challenge", $@"Supported Mechanism for challenge: {challenge.Mechanisms.Count}", false);
			}

			// For several mechanisms the user picks one from a read-only combo spanning both
			// columns. Its Tag holds the mechanism list so AnswerChallenges can map SelectedIndex
			// back to a mechanism.
			if (challenge.Mechanisms.Count > 1)
			{
				DevExpress.XtraEditors.ComboBoxEdit cbe = new DevExpress.XtraEditors.ComboBoxEdit();
				tablePanel1.Controls.Add(cbe);

				foreach (Mechanism challengeMech in challenge.Mechanisms)
				{
					if (ConfigDataAccessor.ActiveLogging)
					{
						MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, "Challenge added", $@"Name: {challengeMech.Name} - Prompt: {challengeMech.PromptSelectMech}", false);
					}

					cbe.Properties.Items.Add($@"{challengeMech.Name} - {challengeMech.PromptMechChosen}");
				}

				// The first mechanism is preselected, so a choice always exists when Continue is
				// pressed.
				cbe.SelectedIndex = 0;
				cbe.Tag = challenge.Mechanisms;
				cbe.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
				tablePanel1.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Relative, 26));
				tablePanel1.SetCell(cbe, row, 0);
				tablePanel1.SetColumnSpan(cbe, 2);
				ChallengeControls.Add(cbe);
			}
			else
			{
				// there is only one method to challenge the user 
				Mechanism challengeMech = challenge.Mechanisms[0];

				if (ConfigDataAccessor.ActiveLogging)
				{
					MessagesAccessor.Messages.AddMessage(this, MessageTypes.Information, "Challenge added", $@"Name: {challengeMech.Name} - Prompt: {challengeMech.PromptSelectMech}", false);
				}

				tablePanel1.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Relative, 26));
				// label row
				DevExpress.XtraEditors.LabelControl labelChallenge = new DevExpress.XtraEditors.LabelControl();
				tablePanel1.Controls.Add(labelChallenge);
				labelChallenge.Text = $@"{challengeMech.Name} - {challengeMech.PromptSelectMech}";
				labelChallenge.Width = 250;
				labelChallenge.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
				tablePanel1.SetCell(labelChallenge, row, 0);

				// edit field
				DevExpress.XtraEditors.TextEdit te = new DevExpress.XtraEditors.TextEdit();
				te.Width = 250;
				te.Tag = challengeMech;
				tablePanel1.Controls.Add(te);
				// The password prompt is matched case-insensitively; only that field is masked and
				// prefilled with the stored password.
				if (challengeMech.PromptSelectMech.ToLower().Equals("password"))
				{
					te.Properties.UseSystemPasswordChar = true;
					te.Text = pwd;
				}
				tablePanel1.SetCell(te, row, 1);
				ChallengeControls.Add(te);
			}

			// For example, the second challenge (index 1) is placed in row 3, and row then becomes
			// 4 for the next one.
			row++;
		}

		private void AddInfoToPanel(ref int row)
		{
			#region info row

			tablePanel1.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Absolute, 26));
			DevExpress.XtraEditors.LabelControl infoLabel = new DevExpress.XtraEditors.LabelControl();
			infoLabel.ImageOptions.Alignment = ContentAlignment.MiddleLeft;
			infoLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			infoLabel.ImageOptions.Image = global::PlugInCyberArk.Properties.Resources.cyberarklogosmall;
			infoLabel.Text = global::PlugInCyberArk.Properties.Resources.AuthChallengeInfo;
			infoLabel.Height = 70;
			infoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			infoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			infoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			infoLabel.Appearance.FontStyleDelta = FontStyle.Bold;
			infoLabel.Dock = DockStyle.Fill;
			tablePanel1.Controls.Add(infoLabel);
			tablePanel1.SetCell(infoLabel, row, 0);
			tablePanel1.SetColumnSpan(infoLabel, 2);
			row++;

			#endregion

			#region padding

			// An 8-unit spacer row between the banner and the first challenge; it is counted so
			// that challenges start at row 2.
			tablePanel1.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Relative, 8));
			row++;

			#endregion
		}

		/// <summary>
		/// The row is taken by value, so the increments here do not change the caller's counter.
		/// </summary>
		private void AddButtonsToPanel(int row)
		{
			#region padding + buttons

			tablePanel1.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Relative, 8));
			row++;

			// The button row directly follows the spacer; Continue goes in column 0 and Cancel in
			// column 1.
			tablePanel1.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Relative, 26));

			tablePanel1.Controls.Add(buttonContinue);
			buttonContinue.Text = Resources.ButtonContinue;
			buttonContinue.Click += ButtonContinue_Click;
			tablePanel1.SetCell(buttonContinue, row, 0);

			tablePanel1.Controls.Add(buttonCancel);
			buttonCancel.Text = Resources.ButtonCancel;
			buttonCancel.Click += ButtonCancel_Click;
			tablePanel1.SetCell(buttonCancel, row, 1);

			tablePanel1.Rows.Add(new TablePanelRow(TablePanelEntityStyle.Relative, 8));

			// Esc triggers Cancel and Enter triggers Continue.
			this.CancelButton = buttonCancel;
			this.AcceptButton = buttonContinue;
			#endregion
		}

		#endregion

		#region button events

		private void ButtonContinue_Click(object sender, EventArgs e)
		{
			// Disabled until a response needs more input; UpdateChallengeRow_Oob re-enables it
			// when a PIN field appears.
			buttonContinue.Enabled = false;

			if (SecondChallengeRun)
			{
				// The second round answers the PIN field, passing challenge index 1.
				AnswerChallengeRound2(1);
				return;
			}

			AnswerChallenges();
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		#endregion

		#region update UI

		/// <summary>
		/// Replaces the answered challenge row with a "completed" label spanning both columns. For
		/// index 0 it clears row 2.
		/// </summary>
		private void UpdateChallengeRow_Success(int row)
		{
			// program offset 2 from usual
			row += 2;
			List<Control> controlsToDelete = new List<Control>();

			// Matching controls are collected first and removed afterwards, because removing them
			// while enumerating Controls would change the collection mid-loop.
			foreach (Control objectToChange in tablePanel1.Controls)
			{
				if (tablePanel1.GetRow(objectToChange) == row)
				{
					controlsToDelete.Add(objectToChange);
				}
			}

			foreach (Control controlToDelete in controlsToDelete)
			{
				tablePanel1.Controls.Remove(controlToDelete);
			}

			DevExpress.XtraEditors.LabelControl labelChallenge = new DevExpress.XtraEditors.LabelControl();
			tablePanel1.Controls.Add(labelChallenge);
			labelChallenge.Text = global::PlugInCyberArk.Properties.Resources.ChallengeCompleted;
			labelChallenge.Width = 500;
			labelChallenge.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			tablePanel1.SetCell(labelChallenge, row, 0);
			tablePanel1.SetColumnSpan(labelChallenge, 2);
		}

		/// <summary>
		/// Replaces the challenge row after an out-of-band start. For OTP only a wait label is
		/// shown and the timer does the rest. For other mechanisms a masked PIN field is shown, so
		/// the user can type a code or wait for the poll.
		/// </summary>
		private void UpdateChallengeRow_Oob(int row, Mechanism mechanism)
		{
			// program offset 2 from usual
			row += 2;
			List<Control> controlsToDelete = new List<Control>();

			foreach (Control objectToChange in tablePanel1.Controls)
			{
				if (tablePanel1.GetRow(objectToChange) == row)
				{
					controlsToDelete.Add(objectToChange);
				}
			}

			foreach (Control controlToDelete in controlsToDelete)
			{
				tablePanel1.Controls.Remove(controlToDelete);
			}

			if (mechanism.Name.ToLower().Equals("otp"))
			{
				DevExpress.XtraEditors.LabelControl labelChallenge = new DevExpress.XtraEditors.LabelControl();
				tablePanel1.Controls.Add(labelChallenge);
				labelChallenge.Text = global::PlugInCyberArk.Properties.Resources.ChallengeOTPWait;
				labelChallenge.Width = 500;
				labelChallenge.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
				tablePanel1.SetCell(labelChallenge, row, 0);
			}
			else
			{
				// label row
				DevExpress.XtraEditors.LabelControl labelChallenge = new DevExpress.XtraEditors.LabelControl();
				tablePanel1.Controls.Add(labelChallenge);
				if (mechanism.Name.ToLower().Equals("sms"))
				{
					labelChallenge.Text = global::PlugInCyberArk.Properties.Resources.ChallengeEnterSMSPINOrWait;
				}
				else
				{
					labelChallenge.Text = global::PlugInCyberArk.Properties.Resources.ChallengeEnterPINOrWait;
				}

				labelChallenge.Width = 250;
				labelChallenge.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
				tablePanel1.SetCell(labelChallenge, row, 0);

				// edit field
				DevExpress.XtraEditors.TextEdit te = new DevExpress.XtraEditors.TextEdit();
				tablePanel1.Controls.Add(te);
				te.Properties.UseSystemPasswordChar = true;
				te.Width = 250;
				te.Tag = mechanism;
				// Kept for AnswerChallengeRound2, which reads the mechanism id and the typed PIN
				// from these two fields.
				m_SecondRunMechanism = mechanism;
				m_SecondRunTextEdit = te;
				tablePanel1.SetCell(te, row, 1);
				te.Focus();
				SecondChallengeRun = true;
				buttonContinue.Enabled = true;
			}
		}

		#endregion

		#region challenge logic

		// answer challenges
		private void AnswerChallenges()
		{
			// there can be more than one challenge (e.g. email and password)
			// note - in case of connect id - the security challenge is always the second in the list (challenge 1=login, challenge 2=password)

			using (var client = new RestClient())
			{
				string action = string.Empty;
				Mechanism mech = null;
				int idx = 0;
				// Challenges are sent one at a time, in list order, on the same client within a
				// single click.
				for (int i = 0;i< m_Challenges.Count; i++)
				{
					Challenge challenge = m_Challenges[i];

					// do this with new RestRequest every time to avoid the exception
					var request = new RestRequest(m_SecurityAdvancedAuth, Method.Post);

					if (ChallengeControls[i] is DevExpress.XtraEditors.ComboBoxEdit cb)
					{
						idx = cb.SelectedIndex;
						List<Mechanism> mechs = (List<Mechanism>)cb.Tag;
						// For a combo, a request body is built only when the chosen mechanism's
						// answer type is StartTextOob; that starts the out-of-band step for the
						// selected mechanism.
						if (mechs[idx].AnswerType.Equals("StartTextOob"))
						{
							action = "StartOOB";
							mech = mechs[idx];
							request.AddParameter("application/json", $@"{{""TenantID"":""{EnvSettings.TenantId}"",""MechanismId"":""{mech.MechanismId}"",""Action"":""{action}"",""SessionId"":""{m_SessionToken}""}}", ParameterType.RequestBody);
						}
					}
					else if (ChallengeControls[i] is DevExpress.XtraEditors.TextEdit te)
					{
						mech = (Mechanism)te.Tag;
						// For a text field, StartTextOob starts an out-of-band step; any other
						// answer type sends the typed text as the answer.
						if (mech.AnswerType.Equals("StartTextOob"))
						{
							action = "StartOOB";
							request.AddParameter("application/json", $@"{{""TenantID"":""{EnvSettings.TenantId}"",""MechanismId"":""{mech.MechanismId}"",""Action"":""{action}"",""SessionId"":""{m_SessionToken}""}}", ParameterType.RequestBody);
						}
						else
						{
							action = "Answer";
							request.AddParameter("application/json", $@"{{""TenantID"":""{EnvSettings.TenantId}"",""MechanismId"":""{mech.MechanismId}"",""Answer"":""{te.Text}"",""Action"":""{action}"",""SessionId"":""{m_SessionToken}""}}", ParameterType.RequestBody);
						}
					}

					RestResponse<AdvancedLoginRoot> response = client.Execute<AdvancedLoginRoot>(request);

					// On a 200 response, an Answer marks the row completed. A StartOOB switches
					// the row, records the mechanism for polling and starts the timer. A non-200
					// response leaves the row as it was and the loop continues.
					if (response.StatusCode == HttpStatusCode.OK)
					{
						if (action.Equals("Answer"))
						{
							UpdateChallengeRow_Success(i);
						}
						else if (action.Equals("StartOOB"))
						{
							UpdateChallengeRow_Oob(i, mech);
							m_PollMechanism = mech;
							m_Timer.Start();
						}
					}
				}
			}
		}

		private void AnswerChallengeRound2(int challengeRow)
		{
			// Polling stops first so no tick can close the form while the typed PIN is being
			// checked.
			m_Timer.Stop();
			using (var client = new RestClient())
			{
				Challenge challenge = m_Challenges[challengeRow];

				// do this with new RestRequest every time to avoid the exception
				var request = new RestRequest(m_SecurityAdvancedAuth, Method.Post);

				string action = "Answer";
				request.AddParameter("application/json", $@"{{""TenantID"":""{EnvSettings.TenantId}"",""MechanismId"":""{m_SecondRunMechanism.MechanismId}"",""Answer"":""{m_SecondRunTextEdit.Text}"",""Action"":""{action}"",""SessionId"":""{m_SessionToken}""}}", ParameterType.RequestBody);
				
				RestResponse<AdvancedLoginRoot> response = client.Execute<AdvancedLoginRoot>(request);
				if (response.StatusCode == HttpStatusCode.OK)
				{
					// On LoginSuccess the raw content is read again as AdvancedLoginPollRoot to
					// get the token, which replaces the session id. Any other summary closes the
					// dialog with Cancel.
					if (response.Data.Result.Summary.Equals("LoginSuccess"))
					{
						AdvancedLoginPollRoot root = JsonConvert.DeserializeObject<AdvancedLoginPollRoot>(response.Content);
						m_SessionToken = root.Result.Token;
						m_Timer.Stop();
						DialogResult = DialogResult.OK;
						Close();
					}
					else
					{
						DialogResult = DialogResult.Cancel;
						Close();
					}
				}
			}
		}
		#endregion

		#region events
		/// <summary>
		/// Each tick posts a Poll for m_PollMechanism. A missing response body cancels. OobPending
		/// keeps the timer running. LoginSuccess stores the token and closes with OK. Any other
		/// summary stops polling and cancels.
		/// </summary>
		private void M_Timer_Tick(object sender, EventArgs e)
		{
			using (var client = new RestClient())
			{
				var requestStart = new RestRequest(m_SecurityAdvancedAuth, Method.Post);

				var request = new RestRequest(m_SecurityAdvancedAuth, Method.Post);
				string action = "Poll";

				request.AddParameter("application/json",
					$@"{{""TenantID"":""{EnvSettings.TenantId}"",""MechanismId"":""{m_PollMechanism.MechanismId}"",""Action"":""{action}"",""SessionId"":""{m_SessionToken}""}}",
					ParameterType.RequestBody);

				RestResponse<AdvancedLoginRoot> response = client.Execute<AdvancedLoginRoot>(request);
				if (response.Data == null)
				{
					DialogResult = DialogResult.Cancel;
					m_Timer.Stop();
					Close();
					return;
				}

				if (response.Data.Result.Summary.Equals("OobPending"))
				{
					m_Timer.Start();
					return;
				}
				if (response.Data.Result.Summary.Equals("LoginSuccess"))
				{
					// The same content is parsed a second time with the poll type because the
					// token is read from that shape.
					AdvancedLoginPollRoot root = JsonConvert.DeserializeObject<AdvancedLoginPollRoot>(response.Content);
					m_SessionToken = root.Result.Token;
					m_Timer.Stop();
					DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
					m_Timer.Stop();
					DialogResult = DialogResult.Cancel;
					Close();
				}


			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the table panel and its runtime
			// controls are disposed as child controls by base.Dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tablePanel1 = new DevExpress.Utils.Layout.TablePanel();
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
			this.SuspendLayout();
			// 
			// tablePanel1
			// 
			this.tablePanel1.AutoSize = true;
			this.tablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
			this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel1.Location = new System.Drawing.Point(0, 0);
			this.tablePanel1.Name = "tablePanel1";
			this.tablePanel1.Size = new System.Drawing.Size(653, 227);
			this.tablePanel1.TabIndex = 0;
			this.tablePanel1.UseSkinIndents = true;
			// 
			// ChallengeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(653, 227);
			this.Controls.Add(this.tablePanel1);
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChallengeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ChallengeForm";
			((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Designer container used by Dispose; InitializeComponent creates no components, so it
		/// stays null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Two auto-sized columns set in InitializeComponent; every row and control in it is added
		/// at runtime by the helpers above.
		/// </summary>
		private TablePanel tablePanel1;
	}
}
