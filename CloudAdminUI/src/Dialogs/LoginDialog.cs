/*
 * A modal login form that reads the last-used login settings from the user profile and
 * command-line arguments, adapts its rows and controls to the current environment type and chosen
 * login type, and then signs in through UserLogin. The constructor's order matters: the login-type
 * list is filled first, then the saved and command-line values are applied to it, and only then is
 * the layout trimmed and the remaining handlers attached. While the user edits, handlers for the
 * login type, the Integrated checkbox, the user, password and domain fields keep visibility,
 * enablement and the Login button in step. The Login click saves the settings, optionally switches
 * to offline data, checks an environment password, calls UserLogin.Login and may chain a
 * second-factor dialog, and the resulting DialogResult decides whether the form closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CommonUIHelper.KeyValue;
using CloudAdminCommon.Helper;
using CloudAdminCommon.DataObjects;
using System.Collections.Generic;
using CloudAdminCommon.Dialogs;
using CloudAdminAPI.Access;
using System.Drawing;
using CommonHelper.Helper;
using CloudAdminCommon.Access;
using CloudAdminCommon.User;
using CloudAdminCommon.Config;
using CloudAdminAPI.DataObjects;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;

namespace CloudAdminUI.Dialogs
{
	public partial class LoginDialog : XtraForm
	{
		/// <summary>
		/// Trusted domains from UserLogin.GetDomainList; they fill the domain combo and are also
		/// passed whole to UserLogin.Login.
		/// </summary>
		public List<DsDomainTrust> m_DomainList;
		/// <summary>
		/// Starts as the environment's own protection type; for AD_LDS environments the Login click
		/// replaces it with the login type picked in the combo.
		/// </summary>
		private EnvironmentProtectionTypes m_EnvironmentProtection;

		/// <summary>
		/// User and domain that SetIntegratedState puts back when Integrated is unchecked; they are
		/// also overwritten with the Windows user and domain each time Integrated is checked.
		/// </summary>
		private string m_lastLoginDomain = string.Empty;
		private string m_lastLoginUser = string.Empty;
		private bool m_StartOffline;

		/// <summary>
		/// Order is significant: LocalizeControls fills the login-type items that
		/// GetLastLoginSettings then selects, and CustomizeLoginDialog shrinks Size only after the
		/// saved window state is restored.
		/// </summary>
		public LoginDialog(bool showInTaskbar, CmdLineArguments cmdArgs)
		{
			InitializeComponent();
			DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(ProfileAccessor.Profile.SkinName, ProfileAccessor.Profile.SkinPalette);
			ShowInTaskbar = showInTaskbar;

			LocalizeControls();
			GetLastLoginSettings(cmdArgs);
			if (ProfileAccessor.Profile.LoginWindow != null)
			{
				WindowsFormPropertiesHelper.LoadWindowPropertiesOnlyState(this, ProfileAccessor.Profile.LoginWindow);
				WindowsFormPropertiesHelper.CheckForValidScreenWithoutResize(this, ProfileAccessor.Profile.LoginWindow);
			}
			CustomizeLoginDialog();
			HelpButtonClicked += LoginDialog_HelpButtonClicked;
			HelpRequested += LoginDialog_HelpRequested;
			FormClosing += LoginDialog_FormClosing;
			Shown += LoginDialog_Shown;
            // These two handlers are attached only after the combos were filled above, so the
            // initial filling does not run them, unlike the handlers wired in InitializeComponent.
            buttonEditEnvironment.ButtonClick += ButtonEditEnvironment_ButtonClick;
            comboBoxEditDomain.EditValueChanged += ComboBoxEditDomain_EditValueChanged;
        }

        /// <summary>
        /// Only an editor button of kind Delete reacts; it closes the form with Retry, leaving the
        /// caller to decide what Retry means.
        /// </summary>
        private void ButtonEditEnvironment_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                DialogResult = DialogResult.Retry;
                Close();
            }
        }

        #region Properties
        /// <summary>
        /// Setting true checks and locks the offline checkbox; setting false leaves the checkbox as
        /// it was. The Login click skips offline initialization when this is true.
        /// </summary>
        public bool StartOffline
		{
			get
			{
				return m_StartOffline;
			}
			set
			{
				m_StartOffline = value;

				if (m_StartOffline)
				{
					checkBoxConnectOffline.Checked = true;
					checkBoxConnectOffline.Enabled = false;
				}
			}
		}
		#endregion

		#region LoginDialog events
		private void LoginDialog_Shown(object sender, EventArgs e)
		{
			SetInputFocus();
		}

		/// <summary>
		/// Window position and state are saved on every close, whether login succeeded or was
		/// cancelled.
		/// </summary>
		private void LoginDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			ProfileAccessor.Profile.LoginWindow = WindowsFormPropertiesHelper.SaveWindowProperties(this);
		}

		/// <summary>
		/// Passes null arguments, which is why the button handler checks its event args for null.
		/// </summary>
		private void LoginDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			LoginDialog_HelpButtonClicked(null, null);
		}

		private void LoginDialog_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (e != null)
			{
				// Cancelling the event stops WinForms from entering the question-mark help cursor
				// mode, so only the help topic opens.
				e.Cancel = true;
			}

			HelpFileCaller.OpenHelpTopic(HelpTopicIds.LoginDialog);
		}
		#endregion

		#region functions
		/// <summary>
		/// Local environments focus the password; others focus only when Integrated is off,
		/// choosing the user box if it is empty and the password otherwise.
		/// </summary>
		private void SetInputFocus()
		{
			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Local)
			{
				if (textEditPassword.Enabled && textEditPassword.Visible)
				{
					textEditPassword.Focus();
				}
			}
			else
			{
				if (!checkBoxIntegrated.Checked)
				{
					if (textEditUser.Enabled && textEditUser.Text == string.Empty)
					{
						textEditUser.Focus();
					}
					else if (textEditPassword.Enabled && textEditPassword.Visible)
					{
						textEditPassword.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Hides rows the environment does not use and shrinks the form by 26 pixels per counted
		/// row; for example a Local environment counts 5 rows, so the height and minimum height
		/// drop by 130, while a non-local environment without an offline file drops by 26.
		/// </summary>
		private void CustomizeLoginDialog()
		{
			int rowSubstraction = 0;

			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Local)
			{
				labelUsername.Visible = false;
				textEditUser.Visible = false;
				labelLoginMethod.Visible = false;
				comboBoxEditDomain.Visible = false;
				comboBoxEditLoginType.Visible = false;
				labelDomain.Visible = false;
				labelLoginMethod.Visible = false;

				labelPassword.Enabled = true;
				textEditPassword.Enabled = true;

				checkBoxChangePassword.Text = CloudAdminUI.Properties.Resources.Login_ChangePassword;
				checkBoxChangePassword.Visible = true;
				checkBoxChangePassword.Enabled = true;

				checkBoxIntegrated.Visible = false;

				// Row 6 (password) and row 8 (change password) are the only rows of the
				// credentials block left visible here; row 0 keeps the environment box.
				tablePanel1.Rows[1].Visible = false;
				tablePanel1.Rows[2].Visible = false;
				tablePanel1.Rows[3].Visible = false;
				tablePanel1.Rows[4].Visible = false;
				tablePanel1.Rows[5].Visible = false;
				tablePanel1.Rows[7].Visible = false;
				rowSubstraction = 5;

				if (DataAccessor.Offline)
				{
					checkBoxChangePassword.Enabled = false;
				}

				// Runs the password handler directly so the Login button starts disabled while the
				// password is empty.
				textEditPassword_EditValueChanged(null, null);
				textEditPassword.Focus();
			}
			else
			{
				// The "connect to offline" row is shown only if an offline file exists.
				if (!DataAccessor.ExistOfflineFile())
				{
					tablePanel1.Rows[1].Visible = false;
					rowSubstraction += 1;
				}
			}

			MinimumSize = new System.Drawing.Size(MinimumSize.Width, Size.Height - (int)(tablePanel1.Rows[1].Height * rowSubstraction));
			Size = new System.Drawing.Size(Width, Height - (int)(tablePanel1.Rows[2].Height * rowSubstraction));
			m_EnvironmentProtection = EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection;

            // Blocks switching the environment by disabling the first editor button of the
            // environment box.
            if (ConfigDataAccessor.NoEnvironmentSwitch)
            {
                buttonEditEnvironment.Properties.Buttons[0].Enabled = false;
            }
		}

        /// <summary>
        /// Besides captions, this builds the login-type items; each item pairs the numeric
        /// EnvironmentProtectionTypes key with its caption, and the key is what every later handler
        /// reads back.
        /// </summary>
        private void LocalizeControls()
		{
			Text = CloudAdminUI.Properties.Resources.Login_Header;
            panelControl1.ContentImage = CloudAdminResources.Images.img_logon;

            simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;
			simpleButtonLogin.Text = CloudAdminUI.Properties.Resources.ButtonLogin;

			labelDomain.Text = CloudAdminUI.Properties.Resources.Login_Domain;
			labelEnvironment.Text = CloudAdminUI.Properties.Resources.Login_Environment;
			labelUsername.Text = CloudAdminUI.Properties.Resources.Login_Username;
			labelPassword.Text = CloudAdminUI.Properties.Resources.Login_Password;
			checkBoxChangePassword.Text = CloudAdminUI.Properties.Resources.Login_ChangePassword;
			checkBoxIntegrated.Text = CloudAdminUI.Properties.Resources.Login_Integrated;
			checkBoxConnectOffline.Text = CloudAdminUI.Properties.Resources.Login_ConnectOffline;
			labelLoginMethod.Text = CloudAdminUI.Properties.Resources.Login_LoginType;

			// Ampersands mark keyboard mnemonics in the caption, so they are dropped for the
			// accessible name.
			comboBoxEditLoginType.Properties.AccessibleName = CloudAdminUI.Properties.Resources.Login_LoginType.Replace("&", string.Empty);
            comboBoxEditLoginType.Properties.Items.Clear();
			comboBoxEditLoginType.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.WindowsAccount, CloudAdminUI.Properties.Resources.LoginType_WindowsAccount));
			comboBoxEditLoginType.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.UsernamePassword, CloudAdminUI.Properties.Resources.LoginType_UsernamePassword));
			comboBoxEditLoginType.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.EntraID, CloudAdminUI.Properties.Resources.LoginType_AzureAccount));
            // The Smartcard login type is offered only for AD_LDS environments.
            if (EnvironmentAccessor.CurrentEnvironment != null && EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.AD_LDS)
            {
                comboBoxEditLoginType.Properties.Items.Add(new KeyValueIntString((int)EnvironmentProtectionTypes.Smartcard, CloudAdminUI.Properties.Resources.LoginType_Smartcard));
            }
        }


		/// <summary>
		/// Precedence for each value: command-line argument first, then the saved profile, then a
		/// default such as the first list entry.
		/// </summary>
		private void GetLastLoginSettings(CmdLineArguments cmdArgs)
		{
			buttonEditEnvironment.Text = EnvironmentAccessor.CurrentEnvironment.EnvironmentName;

			// get all trusted domains
			m_DomainList = UserLogin.GetDomainList();

			// fill domain combobox
			comboBoxEditDomain.Properties.Items.Clear();
			foreach (DsDomainTrust domain in m_DomainList)
			{
				comboBoxEditDomain.Properties.Items.Add(domain);
			}
			comboBoxEditDomain.Refresh();
			// Selects the first domain before any saved domain is applied, giving a default when
			// nothing else matches.
			comboBoxEditDomain.SelectedIndex = 0;

			// get last selected login type
			KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditLoginType, ProfileAccessor.Profile.LastLoginType);
			// If the saved login type is not among the items (for example Smartcard outside
			// AD_LDS), the first item is used instead.
			if (comboBoxEditLoginType.SelectedItem == null)
			{
			    comboBoxEditLoginType.SelectedIndex = 0;
			}

			// get last selected roaming profile
			checkBoxChangePassword.Checked = ProfileAccessor.Profile.LastRoamingProfile;

            // Set command line parameter
            if (!string.IsNullOrEmpty(cmdArgs.LoginMethod))
            {
                // A non-numeric argument makes Convert throw and is ignored, and a number outside
                // 0 to the EntraID key is skipped, so the profile's choice stays.
                try
                {
                    int loginMethod = Convert.ToInt32(cmdArgs.LoginMethod);
                    if (loginMethod >= 0 && loginMethod <= (int)EnvironmentProtectionTypes.EntraID)
                    {
                        KeyValueComboHelper.SetComboEditIndexKeyString(comboBoxEditLoginType, loginMethod);
                    }
                }
                catch (Exception) { }
            }
            // Read after the command-line override so the branches below follow the type actually
            // shown.
            int loginType = ((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;

            // get last integrated status
            if (cmdArgs.LoginIntegratedSet)
            {
                checkBoxIntegrated.Checked = cmdArgs.LoginIntegrated;
            }
            else
            {
                checkBoxIntegrated.Checked = ProfileAccessor.Profile.LastLoginIntegrated;
            }

            // Called explicitly because assigning Checked its current value raises no
            // CheckedChanged event, yet the dependent fields still need to be set.
            checkBoxIntegrated_CheckedChanged(null, null);

            // last selected user and domain
            if (loginType == (int)EnvironmentProtectionTypes.Smartcard)
			{
				checkBoxIntegrated.Checked = ProfileAccessor.Profile.UseLastSmartcard;
			}
			else
			{
				// Set last used credentials
				if (!checkBoxIntegrated.Checked)
				{
					if (!string.IsNullOrEmpty(cmdArgs.LoginDomain))
					{
						SetDomainValue(cmdArgs.LoginDomain);
					}
					else
					{
						SetDomainValue(ProfileAccessor.Profile.LastLoginDomain);
					}

					if (!string.IsNullOrEmpty(cmdArgs.LoginUsername))
					{
                        textEditUser.Text = cmdArgs.LoginUsername;
					}
					else
					{
                        textEditUser.Text = ProfileAccessor.Profile.LastLoginUsername;
					}

					if (!string.IsNullOrEmpty(cmdArgs.LoginPassword))
					{
                        textEditPassword.Text = cmdArgs.LoginPassword;
					}
				}
			}

			// Forces the per-type layout once; it is async void, so in the EntraID case the cached
			// account name may arrive after the two fields below are captured.
			comboBoxEditLoginType_SelectedIndexChanged(null, null);

			m_lastLoginUser = textEditUser.Text;
			m_lastLoginDomain = comboBoxEditDomain.SelectedText;
		}

		/// <summary>
		/// Compares the DNS names case-sensitively; when none matches, the selection is cleared and
		/// the raw text is kept in the combo, so for example a NetBIOS name typed earlier remains
		/// as free text.
		/// </summary>
		private void SetDomainValue(string domain)
		{
			bool found = false;
			for (int i = 0; i < comboBoxEditDomain.Properties.Items.Count; i++)
			{
				if (((DsDomainTrust)comboBoxEditDomain.Properties.Items[i]).DnsDomainName.Equals(domain))
				{
					comboBoxEditDomain.SelectedIndex = i;
					found = true;
					break;
				}
			}
			if (!found)
			{
				comboBoxEditDomain.SelectedIndex = -1;
				comboBoxEditDomain.Text = domain;
			}
		}


		/// <summary>
		/// Runs at the start of every Login click, so the choices are kept even when the login
		/// fails; any exception while saving is swallowed so it never blocks the login.
		/// </summary>
		private void SaveLastLoginSettings()
		{
			try
			{
				ProfileAccessor.Profile.LastLoginType = ((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;
				// For Smartcard the checkbox value is stored as the smartcard flag and the saved
				// domain is left untouched.
				if (ProfileAccessor.Profile.LastLoginType == (int)EnvironmentProtectionTypes.Smartcard)
				{
					ProfileAccessor.Profile.UseLastSmartcard = checkBoxIntegrated.Checked;
				}
				else
				{
					ProfileAccessor.Profile.LastLoginDomain = comboBoxEditDomain.SelectedText;
				}
				ProfileAccessor.Profile.LastLoginUsername = textEditUser.Text;
				ProfileAccessor.Profile.LastLoginIntegrated = checkBoxIntegrated.Checked;
				ProfileAccessor.Profile.LastRoamingProfile = checkBoxChangePassword.Checked;
				ProfileAccessor.SaveProfile();
			}
			catch (Exception) { }
		}


		/// <summary>
		/// For Smartcard and EntraID the checkbox has another meaning, so this returns early
		/// without touching the credential fields or the Login button.
		/// </summary>
		private void SetIntegratedState(bool setLastUser)
		{
			int loginType = ((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;
			if (loginType == (int)EnvironmentProtectionTypes.Smartcard || loginType == (int)EnvironmentProtectionTypes.EntraID)
			{
				return;
			}

			if (checkBoxIntegrated.Checked)
			{
				textEditUser.Enabled = false;
				textEditUser.Text = Environment.UserName;
				textEditPassword.Enabled = false;
				textEditPassword.Text = string.Empty;
				comboBoxEditDomain.Enabled = false;
				// Index 0 is the fallback when no domain's NetBIOS or DNS name equals the current
				// Windows user's domain.
				comboBoxEditDomain.SelectedIndex = 0;
				int i = 0;
				foreach (DsDomainTrust domain in comboBoxEditDomain.Properties.Items)
				{
					if (domain.NetbiosDomainName.Equals(System.Environment.UserDomainName) || domain.DnsDomainName.Equals(System.Environment.UserDomainName))
					{
						comboBoxEditDomain.SelectedIndex = i;
						break;
					}
					i += 1;
				}

				// Remembering the Windows values here means that unchecking Integrated later
				// restores the Windows user rather than what was typed before.
				m_lastLoginUser = textEditUser.Text;
				m_lastLoginDomain = comboBoxEditDomain.SelectedText;
			}
			else
			{
				textEditUser.Enabled = true;
				textEditPassword.Enabled = true;
				if (comboBoxEditLoginType.SelectedItem != null)
				{
					// Only Windows-account login uses a domain, so only that branch re-enables the
					// combo and restores the remembered domain.
					if (loginType == (int)EnvironmentProtectionTypes.WindowsAccount)
					{
						comboBoxEditDomain.Enabled = true;
						if (setLastUser)
						{
							if (!string.IsNullOrEmpty(m_lastLoginDomain))
							{
								SetDomainValue(m_lastLoginDomain);
							}
							textEditUser.Text = m_lastLoginUser;
						}
					}
					else
					{
						if (setLastUser)
						{
							textEditUser.Text = m_lastLoginUser;
						}
					}
				}
			}
			CustomizeLoginButton();
		}

		#endregion

		#region Events

		private void textEditUser_EditValueChanged(object sender, EventArgs e)
		{
			CustomizeLoginButton();
			if (comboBoxEditLoginType.SelectedItem != null && ((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key == (int)EnvironmentProtectionTypes.WindowsAccount)
			{
				if (textEditUser.Text.IndexOf("@") >= 0 || textEditUser.Text.IndexOf(@"\") >= 0)
				{
					comboBoxEditDomain.Enabled = false;
				}
				else
				{
					comboBoxEditDomain.Enabled = true;
				}
			}
		}

		private void textEditPassword_EditValueChanged(object sender, EventArgs e)
		{
			CustomizeLoginButton();
		}

		/// <summary>
		/// Rules for the Login button: Local needs a password; Integrated is always allowed;
		/// username/password needs both fields; Windows account needs user, password and domain
		/// text; Smartcard and EntraID are always allowed. With no login type selected the button
		/// keeps its state.
		/// </summary>
		private void CustomizeLoginButton()
		{
			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Local)
			{
				simpleButtonLogin.Enabled = !(string.IsNullOrEmpty(textEditPassword.Text));
			}
			else
			{
				if (comboBoxEditLoginType.SelectedItem != null)
				{
					EnvironmentProtectionTypes loginType = (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;
					if (checkBoxIntegrated.Checked)
					{
						simpleButtonLogin.Enabled = true;
					}
					else if (loginType == EnvironmentProtectionTypes.UsernamePassword)
					{
						simpleButtonLogin.Enabled = !(string.IsNullOrEmpty(textEditUser.Text)) &&
							!(string.IsNullOrEmpty(textEditPassword.Text));
					}
					else if (loginType == EnvironmentProtectionTypes.WindowsAccount)
					{
						simpleButtonLogin.Enabled = (
							(checkBoxIntegrated.Checked) ||
							((!string.IsNullOrEmpty(textEditUser.Text)) &&
							(!string.IsNullOrEmpty(textEditPassword.Text) &&
							(!string.IsNullOrEmpty(comboBoxEditDomain.Text)))));
					}
					else if (loginType == EnvironmentProtectionTypes.Smartcard)
					{
						simpleButtonLogin.Enabled = true;
					}
					else if (loginType == EnvironmentProtectionTypes.EntraID)
					{
						simpleButtonLogin.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// SetIntegratedState runs first; in AD_LDS the block below then also sets the labels'
		/// enablement to match the fields.
		/// </summary>
		private void checkBoxIntegrated_CheckedChanged(object sender, EventArgs e)
		{
			SetIntegratedState(true);

			EnvironmentProtectionTypes loginType = (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;
			if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.AD_LDS
				&& loginType != EnvironmentProtectionTypes.Smartcard && loginType != EnvironmentProtectionTypes.EntraID)
			{
				labelPassword.Enabled = !checkBoxIntegrated.Checked;
				textEditPassword.Enabled = !checkBoxIntegrated.Checked;
				labelUsername.Enabled = !checkBoxIntegrated.Checked;
				textEditUser.Enabled = !checkBoxIntegrated.Checked;
				labelDomain.Enabled = !checkBoxIntegrated.Checked;
				comboBoxEditDomain.Enabled = !checkBoxIntegrated.Checked;
			}

            // For EntraID the checkbox means "use cached login account", and the user box showing
            // the cached name is visible only while it is checked.
            if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.AD_LDS
                && loginType == EnvironmentProtectionTypes.EntraID)
            {
                labelUsername.Visible = checkBoxIntegrated.Checked;
                textEditUser.Visible = checkBoxIntegrated.Checked;
            }
		}

		/// <summary>
		/// Each case sets visibility, captions and the change-password row for one login type; row
		/// 4, holding the tenant id, is hidden in every case.
		/// </summary>
		private async void comboBoxEditLoginType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxEditLoginType.SelectedItem != null)
			{
				EnvironmentProtectionTypes loginType = (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;
				switch(loginType)
				{
					case EnvironmentProtectionTypes.WindowsAccount:
						labelDomain.Visible = true;
						comboBoxEditDomain.Visible = true;
						checkBoxChangePassword.Visible = true;
						checkBoxChangePassword.Text = CloudAdminUI.Properties.Resources.Login_UseRoamingProfile;
						labelDomain.Enabled = true;
						labelUsername.Visible = true;
						labelUsername.Text = CloudAdminUI.Properties.Resources.Login_Username;
						textEditUser.Visible = true;
						textEditPassword.Visible = true;
						textEditUser.ReadOnly = false;
						labelPassword.Visible = true;
						labelPassword.Text = CloudAdminUI.Properties.Resources.Login_Password;
						comboBoxEditDomain.Enabled = !checkBoxIntegrated.Enabled;
						checkBoxIntegrated.Visible = true;
						checkBoxIntegrated.Enabled = true;
						checkBoxIntegrated.Text = CloudAdminUI.Properties.Resources.Login_Integrated;
						// With the domain row in use, the change-password checkbox (captioned as
						// the roaming-profile option here) sits in row 8 below it; other types
						// move it up into row 7, the domain's slot.
						tablePanel1.SetRow(checkBoxChangePassword, 8);
						tablePanel1.Rows[4].Visible = false;
						break;
					case EnvironmentProtectionTypes.UsernamePassword:
						labelDomain.Visible = false;
						labelUsername.Visible = true;
						labelUsername.Text = CloudAdminUI.Properties.Resources.Login_Username;
						labelPassword.Visible = true;
						labelPassword.Text = CloudAdminUI.Properties.Resources.Login_Password;
						comboBoxEditDomain.Visible = false;
						textEditUser.Visible = true;
						textEditUser.ReadOnly = false;
						textEditPassword.Visible = true;

						checkBoxChangePassword.Visible = true;
						checkBoxChangePassword.Enabled = true;
						checkBoxChangePassword.Text = CloudAdminUI.Properties.Resources.Login_ChangePassword;
						
						checkBoxIntegrated.Visible = false;
						checkBoxIntegrated.Enabled = false;
						// Username/password login has no integrated mode, so the flag is cleared
						// to keep CustomizeLoginButton from treating it as integrated.
						checkBoxIntegrated.Checked = false;
						if (DataAccessor.Offline)
						{
							checkBoxChangePassword.Enabled = false;
						}
						else
						{
							checkBoxChangePassword.Enabled = true;
						}
						tablePanel1.SetRow(checkBoxChangePassword, 7);
						tablePanel1.Rows[4].Visible = false;
						break;
                    case EnvironmentProtectionTypes.Smartcard:
                        labelDomain.Visible = false;
                        labelUsername.Visible = false;
                        labelPassword.Visible = false;

                        comboBoxEditDomain.Visible = false;
                        textEditUser.Visible = false;
                        textEditPassword.Visible = false;

                        checkBoxChangePassword.Visible = false;
                        checkBoxChangePassword.Enabled = true;

                        checkBoxIntegrated.Visible = true;
                        checkBoxIntegrated.Enabled = true;
						checkBoxIntegrated.Checked = ProfileAccessor.Profile.UseLastSmartcard;
						checkBoxIntegrated.Text = CloudAdminUI.Properties.Resources.Login_UseLastSelectedSmartcard;

						checkBoxChangePassword.Enabled = false;
                        tablePanel1.SetRow(checkBoxChangePassword, 7);
						tablePanel1.Rows[4].Visible = false;
						break;
					case EnvironmentProtectionTypes.EntraID:
                        labelDomain.Visible = false;
                        labelUsername.Visible = true;
                        labelPassword.Visible = false;
                        comboBoxEditDomain.Visible = false;
                        textEditUser.Visible = true;
						textEditUser.Enabled = true;
						// The user box only displays the cached account, so it is read-only and
						// cleared before the lookup.
						textEditUser.ReadOnly = true;
						textEditUser.Text = string.Empty;
						textEditPassword.Visible = false;
						checkBoxChangePassword.Enabled = true;
						checkBoxChangePassword.Visible = false;
						checkBoxIntegrated.Visible = true;
						checkBoxIntegrated.Enabled = true;
						checkBoxIntegrated.Checked = true;
						checkBoxIntegrated.Text = CloudAdminUI.Properties.Resources.Login_UseCachedLoginAccount;
						checkBoxChangePassword.Enabled = false;
						tablePanel1.SetRow(checkBoxChangePassword, 7);
						tablePanel1.Rows[4].Visible = false;

					    // A cached account is looked up only when both the last client id and
					    // tenant id are saved; a failing lookup is swallowed and the box stays
					    // empty.
					    if (!string.IsNullOrEmpty(ProfileAccessor.Profile.LastUsedClientId) &&
							!string.IsNullOrEmpty(ProfileAccessor.Profile.LastUsedTenantId))
					    {
							try
							{
								User cachedUser = await EntraIdHelper.GetCachedAccount(ProfileAccessor.Profile.LastUsedClientId, 
									ProfileAccessor.Profile.LastUsedTenantId, EntraIdScopes.UserProfile);
								if (cachedUser != null)
								{
									string upn = cachedUser.UserPrincipalName;
									textEditUser.Text = upn;
                                }
							}
							catch (Exception)
							{ }
					    }
						break;
				}
			}
			// After the layout change the integrated rules or the user-field rules are re-applied,
			// and the domain rule always runs, so the Login button and domain-dependent options
			// match the new type.
			if (checkBoxIntegrated.Checked)
			{
				checkBoxIntegrated_CheckedChanged(null, null);
			}
			else
			{
				textEditUser_EditValueChanged(null, null);
			}

			comboBoxEditDomain_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Any path that leaves DialogResult at None keeps the modal form open; a non-None result
		/// closes it.
		/// </summary>
		private void simpleButtonLogin_Click(object sender, EventArgs e)
		{
			SaveLastLoginSettings();

			try
            {
                Cursor = Cursors.WaitCursor;
				// Offline data is initialized only when the user chose offline here; with
				// StartOffline set, this step is skipped.
				if (checkBoxConnectOffline.Checked && !StartOffline)
				{
					DataAccessor.Offline = true;
					DataAccessor.InitializeOfflineData();
					DataAccessor.Initialize("");
				}

				if (!checkBoxConnectOffline.Checked)
				{
					DataAccessor.Offline = false;
				}

				if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.AD_LDS)
				{
					m_EnvironmentProtection = (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;
				}

				// Initialize with password if locked profile
				if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Local &&
					EnvironmentAccessor.CurrentEnvironment.EnvironmentProtection == EnvironmentProtectionTypes.EnvironmentPassword)
				{
					if (!DataAccessor.InitializeWithPassword(textEditPassword.Text))
					{
						// On a password read error the method returns quietly without the
						// wrong-password message.
						if (DataAccessor.PwdReadError) return;
						XtraMessageBox.Show(this, CloudAdminUI.Properties.Resources.Login_Failed_WrongPassword, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						DialogResult = DialogResult.None;
						return;
					}
				}
				// Set for the duration of this attempt and cleared again in the finally block.
				DataAccessor.TryFirstLogin = true;

				DsDomainTrust selectedDomain = null;
				// A domain object is passed only when the combo is visible, enabled and has a
				// selection; otherwise null goes in and the combo's text is the only domain
				// information.
				if (comboBoxEditDomain.Visible && comboBoxEditDomain.SelectedItem != null && comboBoxEditDomain.Enabled)
				{
					try
					{
						selectedDomain = (DsDomainTrust)comboBoxEditDomain.SelectedItem;
					}
					catch (Exception) { }
				}
				EnvironmentProtectionTypes authType = (EnvironmentProtectionTypes)((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key;

				DialogResult result = UserLogin.Login(this, m_EnvironmentProtection, textEditUser.Text, textEditPassword.Text,
					checkBoxIntegrated.Checked, authType, comboBoxEditDomain.Text, selectedDomain, m_DomainList, checkBoxChangePassword.Checked);

				// Post-login checks run only when the login was not cancelled and no connection
				// error was flagged; a rejected login message turns the result into Cancel.
				if (result != DialogResult.Cancel && !DataAccessor.ErrorOnOpenConnection)
				{
					if (!UserLogin.CheckLoginMessage())
					{
						DialogResult = DialogResult.Cancel;
						return;
					}
					// A second factor is required when an OK login meets the enforce flag, or when
					// second factor is activated and either the user uses it or the environment is
					// Local.
					if ((((result == DialogResult.OK && ConfigDataAccessor.Enforce2FALogin)  
						|| (ConfigDataAccessor.TfaSettings.Activate2FA && (DataAccessor.User.Use2FA || EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.Local)))))
					{
						if (ConfigDataAccessor.TfaSettings.Method == TfaSettings.MethodType.Pro2FA)
						{
							using (Login2FA login2FA = new Login2FA(DataAccessor.User))
							{
								// The second-factor dialog's result replaces the login result, so
								// cancelling it decides how this form ends.
								result = login2FA.ShowDialog(this);
							}
						}
						else if (ConfigDataAccessor.TfaSettings.Method == TfaSettings.MethodType.Okta)
						{
							OktaSettings okta = ConfigDataAccessor.OktaSettings;
							if (okta.CheckOktaSettingsValid())
							{
								using (OktaLoginDialog oktaDialog = new OktaLoginDialog(okta))
								{
									if (oktaDialog.ShowDialog() != DialogResult.OK)
									{
										MessagesAccessor.Messages.AddMessage(null, MessageTypes.Error, "Okta Authentication failed");
										// None keeps this form open so the user can try again; the
										// failure goes to the message list.
										result = DialogResult.None;
									}
									else
									{
										result = DialogResult.OK;
									}
								}

							}
							else
							{
								MessagesAccessor.Messages.AddMessage(null, MessageTypes.Information, CloudAdminUI.Properties.Resources.LoginOkta_InvalidSettings, CloudAdminUI.Properties.Resources.LoginOkta_InvalidSettingsDetails, true);
								result = DialogResult.None;
							}
						}
					}
				}
				DialogResult = result;
                return;
			}
            catch (Exception ex)
            {
				// Cached data and settings from the failed attempt are discarded before the user
				// retries.
				DataAccessor.ClearCache();
				DataAccessor.ClearGlobalItems();
				ConfigDataAccessor.ResetCachedSettings();
				DialogResult = DialogResult.None;
                // In AD_LDS with an offline file, the user may continue offline: the checkbox is
                // checked and the handler runs again, now taking the offline branch above.
                if (EnvironmentAccessor.CurrentEnvironment.EnvironmentType == EnvironmentTypes.AD_LDS && DataAccessor.ExistOfflineFile())
                {
                    if (XtraMessageBox.Show(this, CloudAdminUI.Properties.Resources.OfflineStart_ContinueOfflineExitDetails, ProgramName.Fullname, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        checkBoxConnectOffline.Checked = true;
                        simpleButtonLogin_Click(null, null);
                    }
                }
                else
                {
					XtraMessageBox.Show(this, ex.Message + Environment.NewLine + ex.StackTrace, ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
            }
            finally
            {
                DataAccessor.TryFirstLogin = false;
				Cursor = Cursors.Default;
			}
		}

        private void ComboBoxEditDomain_EditValueChanged(object sender, EventArgs e)
        {
            CustomizeLoginButton();
        }

        /// <summary>
        /// Only Windows-account login reacts. The change-password checkbox, captioned for roaming
        /// profiles in this mode, stays enabled only for domains whose display name contains "
        /// (local)"; the profile flag can force it checked and locked there, and every other case
        /// clears and disables it.
        /// </summary>
        private void comboBoxEditDomain_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxEditLoginType.SelectedItem == null)
			{
				return;
			}

			if (((KeyValueIntString)comboBoxEditLoginType.SelectedItem).Key != (int)EnvironmentProtectionTypes.WindowsAccount)
			{
				return;
			}
			
			// caption and value are not in sync - because of combo edit issues while binding to combobox it will get the caption first then the value
			DsDomainTrust selectedDomain = comboBoxEditDomain.EditValue as DsDomainTrust;
			if (selectedDomain != null)
			{
				bool isLocalDomain = selectedDomain.DisplayName.Contains(" (local)");
				checkBoxChangePassword.Enabled = isLocalDomain;
				if (ProfileAccessor.Profile.AlwaysUseProfileWithoutDomain && isLocalDomain)
				{
					checkBoxChangePassword.Enabled = false;
					checkBoxChangePassword.Checked = true;
				}
				if (!isLocalDomain)
				{
					checkBoxChangePassword.Enabled = false;
					checkBoxChangePassword.Checked = false;
				}
			}
			else
			{
				checkBoxChangePassword.Enabled = false;
				checkBoxChangePassword.Checked = false;
			}
		}
		#endregion
	}
}
