/*
 * Shows the signed-in account and lets the user switch the login to a domain, internal, smartcard
 * or Entra ID account, then applies the switch and restarts the application. The constructor fills
 * the domain list and the current-user fields, and the tab pane stays disabled until the change
 * toggle is pressed. On each page, a CustomizeControls method recomputes whether OK is enabled,
 * and edit events and page switches call it. The smartcard and Entra ID pages keep their selection
 * in m_SelectedCert and m_SelectedEntraIdUser, which the OK handler reads later. The OK handler
 * runs after ChangeLoginPwdBefore, builds an identity and principal where the chosen login type
 * needs one, registers the login with ChangeLoginUser and restarts the application.
 */
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Dialogs.BrowseAD;
using CloudAdminCommon.Helper;
using CloudAdminUI.Properties;
using CommonHelper.Helper;
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using prileno.vSIT2;
using CloudAdminCommon.User;

namespace CloudAdminUI.Dialogs
{
   /// <summary>
   /// Dialog that shows the signed-in account and switches the login to a domain, internal,
   /// smartcard or Entra ID account. A successful switch stores the new login and restarts the
   /// application.
   /// </summary>
   public class DialogAccountSettings : XtraForm
   {
      /// <summary>
      /// Certificate chosen with the smartcard button. It enables OK on that page and is passed to
      /// StartAuthentication when OK is pressed; cancelling the picker sets it back to null.
      /// </summary>
      X509Certificate2 m_SelectedCert = null;
      /// <summary>
      /// Graph user found by the cached-account lookup or by the sign-in button. It is only ever
      /// assigned non-null values, so once set, OK stays enabled on the Entra ID page; the OK
      /// branch reads its UserPrincipalName and Id.
      /// </summary>
      Microsoft.Graph.Models.User m_SelectedEntraIdUser = null;

      /// <summary>
      /// Designer component container, disposed in Dispose when it is not null.
      /// </summary>
      private System.ComponentModel.IContainer components;

      private SimpleButton simpleButtonCancel;
      private SimpleButton simpleButtonOK;
      private TextEdit textEditInternalUserConfirmPassword;
      private LabelControl labelControlCurrentUser;
      private LabelControl labelControlCurrentUserType;
      private LabelControl labelControlCurrentUserName;
      private TextEdit textEditCurrentUserType;
      private TextEdit textEditCurrentUserName;
      private CheckButton checkButtonChangeSettings;
      private LabelControl labelControlNewUser;
      private SimpleButton simpleButtonSelectSmartcard;
      private TabNavigationPage tabNavigationPageDomainAccount;
      private TabNavigationPage tabNavigationPageInternalUser;
      private TabNavigationPage tabNavigationPageSmartcard;
      private TabNavigationPage tabNavigationPageEntraID;
      private TabPane tabPane1;
      private TextEdit textEditInternalUserPassword;
      private LabelControl labelControlInternalConfirmPassword;
      private LabelControl labelControlInternalPassword;
      private LabelControl labelControlInternalUsername;
      private CheckEdit checkEditDomainIntegrated;
      private SimpleButton simpleButtonSelectEntraID;
      private TextEdit textEditInternalUsername;
      private LabelControl labelControl1;
      private ButtonEdit buttonEditDomainUsername;
      private ComboBoxEdit comboBoxEditDomainDomain;
      private TextEdit textEditDomainPassword;
      private LabelControl labelControlDomainDomain;
      private LabelControl labelControlDomainPassword;
      private LabelControl labelControlDomainUsername;
      private TextEdit textEditEntraIDUsername;
      private LabelControl labelControlEntraIDUsername;

      /// <summary>
      /// Read once when the dialog is built, so configuration changes made while it is open are not
      /// seen here.
      /// </summary>
      private CloudAdminCommon.DataObjects.EntraIdSettings entraSettings = ConfigDataAccessor.EntraIdSettings;

      /// <summary>
      /// The order matters: InitializeComponent must create the controls before the resources, the
      /// domain list and the event hookups below touch them.
      /// </summary>
      public DialogAccountSettings()
      {
         this.InitializeComponent();
         this.HelpButtonClicked += new CancelEventHandler(this.DialogChangeLoginUser_HelpButtonClicked);
         this.HelpRequested += new HelpEventHandler(this.DialogChangeLoginUser_HelpRequested);
         // Replaces the designer captions with localized texts and sets the form icon.
         LoadResources();
         // Fills the trust list before the CustomizeControls calls below, because the Integrated
         // branch resets the combo box to index 0.
         FillDomainComboBox();
         // The account type comes from DataAccessor.User, while the full name comes from the
         // vCCUser identity, so the two fields are read from separate sources.
         textEditCurrentUserType.Text = CloudAdminCommon.Access.DataAccessor.User.TypeLocalized;
         textEditCurrentUserName.Text = CloudAdminAPI.User.vCCUser.GetUserIdentity().FullName;
         // Attached in code rather than by the designer, before the initial state is computed
         // below.
         tabPane1.SelectedPageChanged += new SelectedPageChangedEventHandler(TabPane1_SelectedPageChanged);
         buttonEditDomainUsername.ButtonClick += new ButtonPressedEventHandler(ButtonEditDomainUsername_ButtonClick);
         // Called directly with nulls so the tab pane starts in the same enabled state as the
         // unchecked toggle button; the designer sets no initial state for it.
         this.checkButtonChangeSettings_CheckedChanged(null, null);
         // Both calls write simpleButtonOK.Enabled, so the second one decides the initial state of
         // OK.
         CustomizeControlsDomainAccount();
         // All internal fields are empty at startup, so this call leaves OK disabled, even though
         // the Domain page is the one selected first.
         CustomizeControlsInternalAccount();
      }
      /// <summary>
      /// Only the ellipsis button opens the directory browser; other editor buttons are ignored.
      /// </summary>
      private void ButtonEditDomainUsername_ButtonClick(object sender, ButtonPressedEventArgs e)
      {
         if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
         {
            // The wait cursor is shown while the user and group browser is built and shown.
            Cursor = Cursors.WaitCursor;

            ADBrowseType adBrowseType;
            SecurityObjectDisplayType secObjectType;

            adBrowseType = ADBrowseType.User;
            secObjectType = SecurityObjectDisplayType.LargeIcons;
            // Browses user objects in the large-icon view.
            DialogUserAndGroup dlg = new DialogUserAndGroup(adBrowseType, true, secObjectType);

            try
            {
               // Nothing changes when the browser is cancelled or returns no selected item.
               if (dlg.ShowDialog() == DialogResult.OK)
               {
                  SecurityListViewItem item = dlg.ListViewSelectedItem;

                  if (item != null)
                  {
                     // Setting the text raises EditValueChanged, which re-evaluates OK through
                     // CustomizeControlsDomainAccount.
                     buttonEditDomainUsername.Text = item.Name;
                     // The suffix is stripped so the domain text can match a trust entry in the
                     // combo box.
                     comboBoxEditDomainDomain.Text = item.Domain.Replace(".domain.local", String.Empty);
                  }
               }
            }
            finally
            {
               // dlg is always assigned above; the null check only guards the dispose.
               if (dlg != null)
                  dlg.Dispose();
            }

            // The cursor is reset outside the finally block, so it stays a wait cursor if
            // ShowDialog throws.
            Cursor = Cursors.Default;
         }
      }
      /// <summary>
      /// Each page enables OK by its own rules whenever the user switches to it.
      /// </summary>
      private void TabPane1_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
      {
         // Pages are compared by reference against the four designer fields; any other page leaves
         // OK unchanged.
         if (e.Page == tabNavigationPageDomainAccount)
         {
            CustomizeControlsDomainAccount();
         }
         else if (e.Page == tabNavigationPageInternalUser)
         {
            CustomizeControlsInternalAccount();
         }
         else if (e.Page == tabNavigationPageSmartcard)
         {
            CustomizeControlsSmartcard();
         }
         else if (e.Page == tabNavigationPageEntraID)
         {
            // The call is async and returns before its cache lookup ends, so OK is updated only
            // when the lookup finishes.
            CustomizeControlsEntraID();
         }
      }
      /// <summary>
      /// Fills the combo box with the DsDomainTrust objects themselves, so that SelectedItem and
      /// Properties.Items can later be read back as trusts with their DNS and NetBIOS names.
      /// </summary>
      private void FillDomainComboBox()
      {
         List<DsDomainTrust> domainTrusts = CloudAdminCommon.User.UserLogin.GetDomainList();

         // Cleared first, so the list holds only the entries of this fill.
         comboBoxEditDomainDomain.Properties.Items.Clear();
         foreach (DsDomainTrust domainTrust in domainTrusts)
         {
            comboBoxEditDomainDomain.Properties.Items.Add(domainTrust);
         }

         comboBoxEditDomainDomain.Refresh();

         // Preselects the first trust; this is also the entry restored when Integrated is checked.
         comboBoxEditDomainDomain.SelectedIndex = 0;
      }

      /// <summary>
      /// F1 and the title-bar help button both open the same help topic.
      /// </summary>
      private void DialogChangeLoginUser_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
         // Passes null so the handler does not try to set Cancel.
         DialogChangeLoginUser_HelpButtonClicked(null, null);
      }
      private void DialogChangeLoginUser_HelpButtonClicked(object sender, CancelEventArgs e)
      {
         CloudAdminCommon.Helper.HelpFileCaller.OpenHelpTopic(CloudAdminCommon.Helper.HelpTopicIds.DialogAccountSettings);

         // Cancelling the help-button event stops the form from entering the context-help cursor
         // mode.
         if (e != null)
            e.Cancel = true;
      }

      /// <summary>
      /// Sets the icon and all localized captions; the texts set in InitializeComponent are only
      /// defaults until this runs.
      /// </summary>
      private void LoadResources()
      {
         IconOptions.SvgImage = CloudAdminResources.SvgImages.AccountSettings;

         Text = Resources.DialogAccountSettings_Title;

         simpleButtonOK.Text = CloudAdminResources.Resources.ButtonOK;
         simpleButtonCancel.Text = CloudAdminResources.Resources.ButtonCancel;

         labelControlCurrentUser.Text = Resources.AccountSettings_CurrentUser;
         labelControlNewUser.Text = Resources.AccountSettings_NewUser;
         labelControlCurrentUserName.Text = Resources.AccountSettings_UserName;
         labelControlCurrentUserType.Text = Resources.AccountSettings_UserType;

         checkButtonChangeSettings.Text = Resources.AccountSettings_Change;

         // Domain-Account
         checkEditDomainIntegrated.Text = Resources.Login_Integrated;
         labelControlDomainUsername.Text = Resources.Login_Username;
         labelControlDomainPassword.Text = Resources.Login_Password;
         labelControlDomainDomain.Text = Resources.Login_Domain;

         // Internal Account
         labelControlInternalUsername.Text = Resources.Login_Username;
         labelControlInternalPassword.Text = Resources.Login_Password;
         // The confirm label reuses the database wizard's confirm-password text and replaces the
         // designer caption.
         labelControlInternalConfirmPassword.Text = Resources.DatabaseWizard_ConfirmPassword;

         simpleButtonSelectSmartcard.Text = Resources.AccountSettings_SelectSmartcard;

         // Select EntraID
         simpleButtonSelectEntraID.Text = Resources.AccountSettings_SelectEntraID;
         // Starts empty and is filled only once an Entra ID account has been found.
         textEditEntraIDUsername.Text = string.Empty;
         labelControlEntraIDUsername.Text = Resources.AccountSettings_EntraIDAccount;
      }
      /// <summary>
      /// Integrated login needs no input, so the fields are cleared and locked and OK is always
      /// allowed.
      /// </summary>
      private void CustomizeControlsDomainAccount()
      {
         if (checkEditDomainIntegrated.Checked)
         {
            buttonEditDomainUsername.Enabled = false;
            // Clearing the texts can raise their EditValueChanged handlers, which call this method
            // again; with Integrated still checked, that pass takes the same branch and finds
            // nothing left to change, so the calls end.
            buttonEditDomainUsername.Text = string.Empty;
            textEditDomainPassword.Enabled = false;
            textEditDomainPassword.Text = string.Empty;
            comboBoxEditDomainDomain.Enabled = false;
            comboBoxEditDomainDomain.SelectedIndex = 0;
            simpleButtonOK.Enabled = true;
         }
         else
         {
            // Editing is enabled again, but text cleared while Integrated was checked is not
            // restored.
            buttonEditDomainUsername.Enabled = true;
            textEditDomainPassword.Enabled = true;
            comboBoxEditDomainDomain.Enabled = true;

            // The domain counts as given if text was typed or an item was picked from the list.
            simpleButtonOK.Enabled = ! string.IsNullOrEmpty(buttonEditDomainUsername.Text) && ! string.IsNullOrEmpty(textEditDomainPassword.Text) && (! string.IsNullOrEmpty(comboBoxEditDomainDomain.SelectedText) || comboBoxEditDomainDomain.SelectedItem != null);
         }
      }
      /// <summary>
      /// OK needs a user name and two non-empty passwords that match exactly, with case counting,
      /// so "Secret1" and "secret1" keep OK disabled while "Secret1" twice enables it.
      /// </summary>
      private void CustomizeControlsInternalAccount()
      {
         simpleButtonOK.Enabled = !string.IsNullOrEmpty(textEditInternalUsername.Text) && !string.IsNullOrEmpty(textEditInternalUserPassword.Text) && !string.IsNullOrEmpty(textEditInternalUserConfirmPassword.Text) && string.Equals(textEditInternalUserPassword.Text, textEditInternalUserConfirmPassword.Text, StringComparison.Ordinal);
      }
      /// <summary>
      /// Only the presence of a selection is checked here; the card itself is authenticated when OK
      /// is pressed.
      /// </summary>
      private void CustomizeControlsSmartcard()
      {
         simpleButtonOK.Enabled = (m_SelectedCert != null);
      }
      /// <summary>
      /// Fills in an account that is already cached, without prompting. Lookup errors are swallowed
      /// on purpose, so an earlier selection stays and still decides whether OK is enabled.
      /// </summary>
      private async void CustomizeControlsEntraID()
      {
         try
         {
            // Asks the token cache silently for an account, using the client and tenant ids from
            // the settings read when the dialog was built.
            var account = await EntraIdHelper.GetCachedAccount(entraSettings.AppSettings.ClientId, entraSettings.AppSettings.TenantId, EntraIdScopes.LogInUser);
            if (account != null)
            {
               var sUsername = account.UserPrincipalName;
               this.m_SelectedEntraIdUser = account;
               // Shows the cached account's principal name, the same field the sign-in button
               // fills.
               this.textEditEntraIDUsername.Text = sUsername;
            }
         }
         catch
         {
         }

         // Runs after the lookup, whether it found an account, found none or threw.
         this.simpleButtonOK.Enabled = (m_SelectedEntraIdUser != null);
      }

      private void buttonOK_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.OK;

         Close();
      }
      /// <summary>
      /// Only the pane's enabled state follows the toggle; the fields inside keep their contents
      /// when it is switched off.
      /// </summary>
      private void checkButtonChangeSettings_CheckedChanged(object sender, EventArgs e)
      {
         // Enable / Disable TabPane1

         tabPane1.Enabled = this.checkButtonChangeSettings.Checked;
      }
      
      /// <summary>
      /// Applies the login switch. The selected page picks one of four branches; a branch that
      /// registers a login either restarts the application on a non-success result or falls through
      /// to the shared success steps at the end.
      /// </summary>
      private void simpleButtonOK_Click(object sender, EventArgs e)
      {
         // Switching the login restarts the application, so the user must confirm first.
         if (DevExpress.XtraEditors.XtraMessageBox.Show(this, Resources.LoginMethod_ChangeMode, "Example Admin Console 2025 (ARM64)", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
         {
            // The domain, Entra ID and smartcard branches fill these two and pass them to
            // ChangeLoginUser; the internal branch leaves both null.
            vCCIdentity ident = null;
            vCCPrincipal princ = null;

            try
            {
               // Paired with ChangeLoginPwdAfter; if this step refuses, nothing is changed.
               if (!CloudAdminCommon.Access.DataAccessor.ChangeLoginPwdBefore())
                  return;

               // The selected page, not any field content, decides which login type is applied.
               if (tabPane1.SelectedPage == tabNavigationPageDomainAccount)
               {
                  if (checkEditDomainIntegrated.Checked)
                  {
                     // The integrated identity is built from a single flag, with no user name,
                     // domain or password taken from the form.
                     ident = new vCCIdentity(true);

                     // Initialized after the identity is created and before the principal, keeping
                     // the same order as the other branches.
                     vSecureIT2.Initialize();

                     princ = new CloudAdminCommon.User.vCCPrincipal(ident);
                  }
                  else
                  {
                     // Created inside the trusted path and released in its finally block.
                     ImpersonateUser imp = null;

                     // Stays null unless a DsDomainTrust item is selected in an enabled combo box;
                     // null selects the remote SID lookup path further down.
                     DsDomainTrust trust = null;

                     // A disabled combo box is treated as no domain, so the untrusted path below
                     // is used.
                     if (comboBoxEditDomainDomain.SelectedItem != null && comboBoxEditDomainDomain.Enabled && comboBoxEditDomainDomain.SelectedItem is DsDomainTrust)
                        trust = (DsDomainTrust)comboBoxEditDomainDomain.SelectedItem;

                     // The trusted path logs on as the user and builds the identity inside that
                     // user's context.
                     if (trust != null)
                     {
                        try
                        {
                           try
                           {
                              string sDom;
                              string sUsr;

                              // A bare name, such as "jdoe", gets the domain from the chosen
                              // trust. A name that contains "@" or "\" carries its own domain.
                              if (buttonEditDomainUsername.Text.IndexOf("@") < 0 && buttonEditDomainUsername.Text.IndexOf("\\") < 0)
                              {
                                 // The "(local)" entry stands for this machine: the account is
                                 // impersonated without a domain and recorded under the machine
                                 // name.
                                 if (trust.DnsDomainName.EndsWith("(local)"))
                                 {
                                    sDom = Environment.MachineName;

                                    imp = new ImpersonateUser(buttonEditDomainUsername.Text, textEditDomainPassword.Text);
                                 }
                                 else
                                 {
                                    sDom = trust.DnsDomainName;

                                    imp = new ImpersonateUser(buttonEditDomainUsername.Text + "@" + trust.DnsDomainName, textEditDomainPassword.Text);
                                 }

                                 // For a bare name, the identity keeps the name exactly as typed.
                                 sUsr = buttonEditDomainUsername.Text;
                              }
                              else
                              {
                                 bool bLocalDomain;

                                 // Splits the qualified name; bLocalDomain receives the helper's
                                 // verdict on whether the domain part is local.
                                 sDom = HelperUser.GetDomainWithoutUser(buttonEditDomainUsername.Text, out bLocalDomain);
                                 sUsr = buttonEditDomainUsername.Text;

                                 if (!bLocalDomain)
                                 {
                                    foreach (DsDomainTrust t in comboBoxEditDomainDomain.Properties.Items)
                                    {
                                       if (string.Compare(t.NetbiosDomainName, sDom, true) == 0)
                                       {
                                          sDom = t.DnsDomainName;

                                          sUsr = HelperUser.GetUserWithoutDomain(sUsr) + "@" + sDom;

                                          break;
                                       }
                                    }
                                 }
                                 else
                                 {
                                    // A local domain ending in "domain.local" is treated as this
                                    // machine, so only the bare user name is used.
                                    if (sDom.ToLower().EndsWith("domain.local"))
                                    {
                                       sDom = Environment.MachineName;

                                       sUsr = HelperUser.GetUserWithoutDomain(sUsr);
                                    }
                                 }

                                 imp = new ImpersonateUser(sUsr, textEditDomainPassword.Text);

                                 // Impersonation needs the qualified name, but the identity stores
                                 // the user without its domain.
                                 sUsr = HelperUser.GetUserWithoutDomain(sUsr);
                              }

                              // Identity and vSecureIT2 initialization run while impersonating the
                              // new user. Undo comes only after both, so they see that user's
                              // context.
                              imp.Impersonate();

                              // Kerberos identity built from the split user and domain; the typed
                              // password is handed to it as well.
                              ident = new vCCIdentity(vCCAuthType.Kerberos, true, sUsr, sDom, textEditDomainPassword.Text);

                              princ = new vCCPrincipal(ident);

                              vSecureIT2.Initialize();

                              imp.Undo();

                              // Set after Undo, so the thread's principal is the new user even
                              // though impersonation has ended.
                              Thread.CurrentPrincipal = princ;
                           }
                           catch (Exception e1)
                           {
                              CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, String.Empty, e1);
                              // Impersonation may already have changed state at this point, so the
                              // application restarts instead of leaving the dialog open.
                              CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
                              return;
                           }
                        }
                        finally
                        {
                           // Runs even on the early return above, so the impersonation handle is
                           // always released.
                           if (imp != null)
                              imp.Dispose();
                        }
                     }
                     else
                     {
                        // No listed trust: the SID is resolved remotely with the typed credentials
                        // instead of by impersonation. On failure the dialog simply stays open.
                        try
                        {
                           // The untrusted path takes the user name and domain text straight from
                           // the editors.
                           string sUsr = buttonEditDomainUsername.Text;
                           string strDom = comboBoxEditDomainDomain.Text;
                           bool bIsLocal;

                           // Domain and user are split only when the name is qualified; otherwise
                           // the combo box text is the domain.
                           if (sUsr.IndexOf("@") > -1 || sUsr.IndexOf("\\") > -1)
                           {
                              strDom = HelperUser.GetDomainWithoutUser(sUsr, out bIsLocal);

                              sUsr = HelperUser.GetUserWithoutDomain(sUsr);
                           }

                           // Looks up the SID and the group memberships remotely with the typed
                           // credentials.
                           byte[] sidBytes = DirectoryHelper.GetSIDForUser(strDom, sUsr, textEditDomainPassword.Text, out IdentityReferenceCollection userGroups, false);

                           ident = new vCCIdentity(vCCAuthType.Kerberos, true, sUsr, strDom, textEditDomainPassword.Text);

                           // This principal carries the string SID and the returned groups, while
                           // the trusted path builds its principal from the identity alone.
                           princ = new vCCPrincipal(ident, Win32API.ConvertByteToStringSid(sidBytes), userGroups);

                           CloudAdminCommon.User.UserLogin.LastSid = Win32API.ConvertByteToStringSid(sidBytes);
                           // The raw SID bytes go to vSecureIT2, while LastSid holds the string
                           // form of the same SID.
                           prileno.vSIT2.vSecureIT2.InitializeUntrustedUser(sidBytes);

                           Thread.CurrentPrincipal = princ;
                        }
                        catch (Exception e2)
                        {
                           // Returns without restarting, so the user can correct the input and
                           // press OK again.
                           CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, String.Empty, e2);
                           return;
                        }
                     }
                  }

                  // Shared by both domain variants; ident and princ are set in every path that
                  // reaches this line.
                  ChangeLoginUserResult changeResult = CloudAdminCommon.Access.DataAccessor.ChangeLoginUser(ident.FullName, princ, false, false);

                  // Both outcomes restart the application and skip the profile save and
                  // ChangeLoginPwdAfter below.
                  if (changeResult == ChangeLoginUserResult.AlreadyExists)
                  {
                     // The account is already registered: the user is told, and the application
                     // restarts.
                     XtraMessageBox.Show(this, Resources.UserUpdate_AlreadyExists, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();

                     return;
                  }
                  else if (changeResult == ChangeLoginUserResult.Failed)
                  {
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
                     return;
                  }

                  // Binds the stored user id to the identity's full name before the settings are
                  // written.
                  DataAccessor.SetUserIdByName(ident.FullName);
                  // The settings are read into a local, changed and assigned back, because the
                  // change is made on the value the getter returned.
                  var internalSettings = ConfigDataAccessor.InternalSettings;
                  // Domain logins keep no stored password configuration; only the internal login
                  // fills UPConfig.
                  internalSettings.UPConfig = String.Empty;
                  ConfigDataAccessor.InternalSettings = internalSettings;
               }
               else if (tabPane1.SelectedPage == tabNavigationPageInternalUser)
               {
                  // The internal login has no principal; true marks it as an internal account.
                  ChangeLoginUserResult changeResult = CloudAdminCommon.Access.DataAccessor.ChangeLoginUser(textEditInternalUsername.Text, null, true, false);

                  if (changeResult == ChangeLoginUserResult.AlreadyExists)
                  {
                     XtraMessageBox.Show(this, Resources.UserUpdate_AlreadyExists, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();

                     return;
                  }
                  else if (changeResult == ChangeLoginUserResult.Failed)
                  {
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
                     return;
                  }

                  // Set UserId
                  DataAccessor.SetUserIdByName(textEditInternalUsername.Text);
                  // Must run before SetClearTextPassword below, which is called for the user
                  // initialized here.
                  vSecureIT2.InitializeWithUserPwd(textEditInternalUsername.Text, textEditInternalUserPassword.Text);

                  var internalSettings = ConfigDataAccessor.InternalSettings;
                  // The value that SetClearTextPassword returns for this user is stored
                  // Base64-encoded in UPConfig, which the other login types set to empty.
                  internalSettings.UPConfig = System.Convert.ToBase64String(vSecureIT2.SetClearTextPassword(textEditInternalUsername.Text));
                  ConfigDataAccessor.InternalSettings = internalSettings;

                  // Clears the domain, so the profile describes a plain user name and password
                  // login.
                  ProfileAccessor.Profile.LastLoginDomain = string.Empty;
                  // Remembers the internal account as the last login so it is preselected next
                  // time.
                  ProfileAccessor.Profile.LastLoginType = (int)CloudAdminAPI.DataObjects.EnvironmentProtectionTypes.UsernamePassword;
                  ProfileAccessor.Profile.LastLoginUsername = textEditInternalUsername.Text;
                  ProfileAccessor.Profile.LastLoginIntegrated = false;
               }
               else if (tabPane1.SelectedPage == tabNavigationPageEntraID)
               {
                  // OK on this page is only enabled once an Entra ID user has been set by one of
                  // the two lookups.
                  string input = m_SelectedEntraIdUser.UserPrincipalName;
                  // Domain and user parts are both derived from the user principal name by the two
                  // helpers.
                  string dom = DomainUserHelper.GetDomainFromDomainUsername(input);
                  string user = DomainUserHelper.GetUsernameFromDomainUsername(input);

                  // Generate SID
                  List<string> groups = new List<string>();
                  // There is no Windows SID here, so the UTF-8 bytes of the Graph object Id take
                  // its place. The same Id also serves as the string SID and the only group.
                  var userSid = System.Text.Encoding.UTF8.GetBytes(m_SelectedEntraIdUser.Id);

                  groups.Add(m_SelectedEntraIdUser.Id);
                  // The Graph Id is also recorded as LastSid, the same field the SID-based domain
                  // and smartcard paths fill with a string SID.
                  UserLogin.LastSid = m_SelectedEntraIdUser.Id;

                  // No password is kept for cloud accounts.
                  ident = new vCCIdentity(vCCAuthType.Kerberos, true, user, dom, String.Empty);
                  princ = new vCCPrincipal(ident, m_SelectedEntraIdUser.Id, groups);

                  // Initialized and set as the thread principal before ChangeLoginUser runs, in
                  // the same order as the other SID-based paths.
                  vSecureIT2.InitializeUntrustedUser(userSid);

                  Thread.CurrentPrincipal = princ;

                  
                  // The last argument marks this as a cloud directory login.
                  ChangeLoginUserResult changeResult = CloudAdminCommon.Access.DataAccessor.ChangeLoginUser(ident.FullName, princ, false, true);

                  if (changeResult == ChangeLoginUserResult.AlreadyExists)
                  {
                     XtraMessageBox.Show(this, Resources.UserUpdate_AlreadyExists, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();

                     return;
                  }
                  else if (changeResult == ChangeLoginUserResult.Failed)
                  {
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
                     return;
                  }

                  // Same closing steps as the domain branch: the user id is set by full name and
                  // UPConfig is emptied.
                  DataAccessor.SetUserIdByName(ident.FullName);
                  var internalSettings = ConfigDataAccessor.InternalSettings;
                  internalSettings.UPConfig = String.Empty;
                  ConfigDataAccessor.InternalSettings = internalSettings;
               }
               else if (tabPane1.SelectedPage == tabNavigationPageSmartcard)
               {
                  // bDomOK marks a match among the machine's trusts and bCfgOK a match among the
                  // configured domains; the two flags choose the SID lookup below.
                  bool bDomOK = false;
                  bool bCfgOK = false;

                  // Configured domain whose stored account and password are used for the untrusted
                  // lookup.
                  DomainInfo locTrust = null;
                  string sSmcUser = string.Empty;                 

                  SmartcardHelper sch = new SmartcardHelper();
                  // A null certificate means authentication did not complete; the dialog stays
                  // open and nothing changes.
                  X509Certificate2 cert = sch.StartAuthentication(this, false, m_SelectedCert);
                  if (cert == null)
                     return;

                  List<string> altNames = sch.GetSubjectAlternativeNames(cert);

                  // Only the first subject alternative name is used as the login. With none, the
                  // name stays empty and the domain checks below fail.
                  if (altNames.Count > 0)
                     sSmcUser = altNames[0];

                  // The domain part is the value compared against both lists below; the user part
                  // is used for the identity.
                  string sSmcDom = DomainUserHelper.GetDomainFromDomainUsername(sSmcUser);
                  string sSmcUsr = DomainUserHelper.GetUsernameFromDomainUsername(sSmcUser);

                  // Domains trusted by this machine come first (compared ignoring case).
                  // Configured domains with stored credentials are only searched if no trust
                  // matches.
                  foreach (DsDomainTrust t in comboBoxEditDomainDomain.Properties.Items)
                  {
                     if (t.DnsDomainName.ToLower().Equals(sSmcDom.ToLower()))
                     {
                        bDomOK = true;
                        break;
                     }
                  }
                  
                  if (!bDomOK)
                  {
                     // A null or empty configured list skips this search.
                     List<DomainInfo> dom =  ConfigDataAccessor.DomainSettings.Domains;
                     if (dom != null && dom.Count > 0)
                     {
                        foreach (DomainInfo t in dom)
                        {
                           if (t.Domain.ToLower().Equals(sSmcDom.ToLower()))
                           {
                              bCfgOK = true;
                              locTrust = t;
                              break;
                           }
                        }
                     }
                  }

                  // Neither list knows the domain, so an error naming the domain and user is
                  // reported and the dialog stays open.
                  if (!bDomOK && !bCfgOK)
                  {
                     CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, "Domain of Smartcard - User not found.", String.Format("Domain: {0}, User: {1}", sSmcDom, sSmcUsr), true);
                     return;
                  }

                  // Generate SID
                  IdentityReferenceCollection userGroups = null;
                  List<string> groups = new List<string>();
                  byte[] userSid = null;
                  if (bDomOK)
                     userSid = DirectoryHelper.GetSIDForUser_Trusted(sSmcDom, sSmcUser, out userGroups);
                  else
                     userSid = DirectoryHelper.GetSIDForUser_Untrusted(locTrust.Domain, locTrust.Username, vSecureIT2.Decrypt(locTrust.Password), sSmcUser, out userGroups);

                  // No SID was returned, so an error is reported and the dialog stays open.
                  if (userSid == null)
                  {
                     CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, "Smartcard user couldn't be verified in trusted / configured domains.", String.Empty, true);
                     return;
                  }

                  CloudAdminCommon.User.UserLogin.LastSid = Win32API.ConvertByteToStringSid(userSid);
                  // The group list built here is not passed on; the principal receives the
                  // collection userGroups itself.
                  if (userGroups != null)
                  {
                     foreach (IdentityReference i in userGroups)
                     {
                        groups.Add(i.ToString());
                     }
                  }
             
                  // The password comes from the domain page's text box, which may be empty or hold
                  // unrelated input.
                  ident = new vCCIdentity(vCCAuthType.Kerberos, true, sSmcUsr, sSmcDom, textEditDomainPassword.Text);
                  // The principal gets the string SID and the raw group collection from the
                  // lookup.
                  princ = new vCCPrincipal(ident, Win32API.ConvertByteToStringSid(userSid), userGroups);

                  CloudAdminCommon.User.UserLogin.LastSid = Win32API.ConvertByteToStringSid(userSid);
                  prileno.vSIT2.vSecureIT2.InitializeUntrustedUser(userSid);

                  // Becomes the thread principal before ChangeLoginUser registers it, as in the
                  // other SID-based paths.
                  Thread.CurrentPrincipal = princ;

                  ChangeLoginUserResult changeResult = CloudAdminCommon.Access.DataAccessor.ChangeLoginUser(ident.FullName, princ, false, false);

                  if (changeResult == ChangeLoginUserResult.AlreadyExists)
                  {
                     XtraMessageBox.Show(this, Resources.UserUpdate_AlreadyExists, CloudAdminAPI.Access.ProgramName.Fullname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();

                     return;
                  }
                  else if (changeResult == ChangeLoginUserResult.Failed)
                  {
                     CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
                     return;
                  }

                  DataAccessor.SetUserIdByName(ident.FullName);
                  var internalSettings = ConfigDataAccessor.InternalSettings;
                  internalSettings.UPConfig = String.Empty;
                  ConfigDataAccessor.InternalSettings = internalSettings;
               }               

               // Called only on the success paths, closing the step started by
               // ChangeLoginPwdBefore.
               CloudAdminCommon.Access.DataAccessor.ChangeLoginPwdAfter();

               // Saves the profile, including the last-login fields that the internal branch set.
               ProfileAccessor.SaveProfile();

               // Set before the restart so the offline file is not written over on the way out.
               CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.DoNotSaveOfflineFile = true;

               // The form reports OK just as the restart begins.
               DialogResult = DialogResult.OK;
               CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
            }
            catch (Exception ex)
            {
               // Any exception after confirmation is reported with the change-mode texts, and the
               // application restarts, since part of the switch may already have been applied.
               CloudAdminAPI.Access.MessagesAccessor.Messages.AddMessage(this, CloudAdminAPI.Access.MessageTypes.Error, Resources.LoginMethod_ChangeTitle, Resources.LoginMethod_ChangeMode_Error, ex);
               CloudAdminAPI.Access.DesktopAccessor.DesktopInterface.RestartApp();
            }
         }
      }
      /// <summary>
      /// Interactive Entra ID sign-in. Any exception, including a failed Graph call, is swallowed,
      /// which leaves the earlier selection and the OK state as they were.
      /// </summary>
      private async void simpleButtonSelectEntraID_Click(object sender, EventArgs e)
      {
         try
         {
            // A null client means sign-in did not complete; the current selection is left as it
            // is.
            var graphClient = await EntraIdHelper.GetGraphClient(this.entraSettings.AppSettings, EntraIdScopes.LogInUser, false, false);
            if (graphClient == null)
            {
               return;
            }

            // Fetches the signed-in user's profile through the Graph /me endpoint.
            var user = await graphClient.Me.GetAsync();
            if (user != null)
            {
               var sUsername = user.UserPrincipalName;
               this.m_SelectedEntraIdUser = user;
               this.textEditEntraIDUsername.Text = sUsername;

               // Re-checks the cached account and updates OK. A user returned from the cache then
               // replaces the one just fetched.
               this.CustomizeControlsEntraID();
            }
         }
         catch (Exception)
         {
         }
      }
      /// <summary>
      /// Lets the user pick a certificate and shows its name; the card is only authenticated when
      /// OK is pressed.
      /// </summary>
      private void simpleButtonSelectSmartcard_Click(object sender, EventArgs e)
      {
         SmartcardHelper sch = new SmartcardHelper();
         // Cancelling the picker clears the earlier selection, so OK is disabled again.
         X509Certificate2 cert = sch.GetClientCertificate(this, false);

         if (cert != null)
         {
            m_SelectedCert = cert;
            // The label starts hidden and, once shown, stays visible with its last text, even if a
            // later pick is cancelled.
            labelControl1.Visible = true;

            List<string> altNames = sch.GetSubjectAlternativeNames(cert);

            // Prefer the alternative name, since that is the value used as the login name on OK.
            if (altNames.Count > 0)
               labelControl1.Text = altNames[0] + " - " + cert.Subject;
            else
               labelControl1.Text = cert.Subject + " - " + cert.FriendlyName;
         }
         else
         {
            m_SelectedCert = null;
         }

         CustomizeControlsSmartcard();
      }
      /// <summary>
      /// Each change to an editor on the domain page re-evaluates OK.
      /// </summary>
      private void checkEditDomainIntegrated_CheckedChanged(object sender, EventArgs e)
      {
         CustomizeControlsDomainAccount();
      }
      private void buttonEditDomainUsername_EditValueChanged(object sender, EventArgs e)
      {
         CustomizeControlsDomainAccount();
      }
      private void textEditDomainPassword_EditValueChanged(object sender, EventArgs e)
      {
         CustomizeControlsDomainAccount();
      }
      private void comboBoxEditDomainDomain_SelectedIndexChanged(object sender, EventArgs e)
      {
         CustomizeControlsDomainAccount();
      }

      /// <summary>
      /// Each change to an editor on the internal page re-evaluates OK.
      /// </summary>
      private void buttonEditInternalUserUsername_EditValueChanged(object sender, EventArgs e)
      {
         CustomizeControlsInternalAccount();
      }
      private void textEditInternalUserPassword_EditValueChanged(object sender, EventArgs e)
      {
         CustomizeControlsInternalAccount();
      }
      private void textEditConfirmPassword_EditValueChanged(object sender, EventArgs e)
      {
         CustomizeControlsInternalAccount();
      }

      private void tabPane1_Click(object sender, EventArgs e)
      {

      }

      /// <summary>
      /// Releases designer components before the base form disposes its controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && this.components != null)
         {
            this.components.Dispose();
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates and lays out the controls and wires their edit, click and check events. OK has
      /// DialogResult None and is the accept button, so Enter runs simpleButtonOK_Click without
      /// closing the form. Cancel closes the form with DialogResult.Cancel. The captions set here
      /// are replaced by LoadResources.
      /// </summary>
      private void InitializeComponent()
      {
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.textEditInternalUserConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlCurrentUser = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCurrentUserType = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCurrentUserName = new DevExpress.XtraEditors.LabelControl();
            this.textEditCurrentUserType = new DevExpress.XtraEditors.TextEdit();
            this.textEditCurrentUserName = new DevExpress.XtraEditors.TextEdit();
            this.checkButtonChangeSettings = new DevExpress.XtraEditors.CheckButton();
            this.labelControlNewUser = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonSelectSmartcard = new DevExpress.XtraEditors.SimpleButton();
            this.tabPane1 = new DevExpress.XtraBars.Navigation.TabPane();
            this.tabNavigationPageDomainAccount = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.buttonEditDomainUsername = new DevExpress.XtraEditors.ButtonEdit();
            this.comboBoxEditDomainDomain = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditDomainPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlDomainDomain = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDomainPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDomainUsername = new DevExpress.XtraEditors.LabelControl();
            this.checkEditDomainIntegrated = new DevExpress.XtraEditors.CheckEdit();
            this.tabNavigationPageInternalUser = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.textEditInternalUsername = new DevExpress.XtraEditors.TextEdit();
            this.textEditInternalUserPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlInternalConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelControlInternalPassword = new DevExpress.XtraEditors.LabelControl();
            this.labelControlInternalUsername = new DevExpress.XtraEditors.LabelControl();
            this.tabNavigationPageSmartcard = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tabNavigationPageEntraID = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.simpleButtonSelectEntraID = new DevExpress.XtraEditors.SimpleButton();
            this.textEditEntraIDUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelControlEntraIDUsername = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalUserConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrentUserType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrentUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).BeginInit();
            this.tabPane1.SuspendLayout();
            this.tabNavigationPageDomainAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDomainUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDomainDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomainPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDomainIntegrated.Properties)).BeginInit();
            this.tabNavigationPageInternalUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalUserPassword.Properties)).BeginInit();
            this.tabNavigationPageSmartcard.SuspendLayout();
            this.tabNavigationPageEntraID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEntraIDUsername.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(371, 323);
            this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 17;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.simpleButtonOK.Location = new System.Drawing.Point(292, 323);
            this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(2);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 16;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // textEditInternalUserConfirmPassword
            // 
            this.textEditInternalUserConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditInternalUserConfirmPassword.Location = new System.Drawing.Point(123, 88);
            this.textEditInternalUserConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textEditInternalUserConfirmPassword.Name = "textEditInternalUserConfirmPassword";
            this.textEditInternalUserConfirmPassword.Properties.UseSystemPasswordChar = true;
            this.textEditInternalUserConfirmPassword.Size = new System.Drawing.Size(308, 20);
            this.textEditInternalUserConfirmPassword.TabIndex = 5;
            this.textEditInternalUserConfirmPassword.EditValueChanged += new System.EventHandler(this.textEditConfirmPassword_EditValueChanged);
            // 
            // labelControlCurrentUser
            // 
            this.labelControlCurrentUser.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.labelControlCurrentUser.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlCurrentUser.Appearance.Options.UseFont = true;
            this.labelControlCurrentUser.Appearance.Options.UseForeColor = true;
            this.labelControlCurrentUser.Location = new System.Drawing.Point(12, 12);
            this.labelControlCurrentUser.Name = "labelControlCurrentUser";
            this.labelControlCurrentUser.Size = new System.Drawing.Size(75, 13);
            this.labelControlCurrentUser.TabIndex = 0;
            this.labelControlCurrentUser.Text = "Current User:";
            // 
            // labelControlCurrentUserType
            // 
            this.labelControlCurrentUserType.Location = new System.Drawing.Point(29, 62);
            this.labelControlCurrentUserType.Name = "labelControlCurrentUserType";
            this.labelControlCurrentUserType.Size = new System.Drawing.Size(28, 13);
            this.labelControlCurrentUserType.TabIndex = 3;
            this.labelControlCurrentUserType.Text = "Type:";
            // 
            // labelControlCurrentUserName
            // 
            this.labelControlCurrentUserName.Location = new System.Drawing.Point(29, 38);
            this.labelControlCurrentUserName.Name = "labelControlCurrentUserName";
            this.labelControlCurrentUserName.Size = new System.Drawing.Size(31, 13);
            this.labelControlCurrentUserName.TabIndex = 1;
            this.labelControlCurrentUserName.Text = "Name:";
            // 
            // textEditCurrentUserType
            // 
            this.textEditCurrentUserType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditCurrentUserType.Location = new System.Drawing.Point(132, 59);
            this.textEditCurrentUserType.Margin = new System.Windows.Forms.Padding(2);
            this.textEditCurrentUserType.Name = "textEditCurrentUserType";
            this.textEditCurrentUserType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.textEditCurrentUserType.Properties.Appearance.Options.UseFont = true;
            this.textEditCurrentUserType.Properties.ReadOnly = true;
            this.textEditCurrentUserType.Size = new System.Drawing.Size(314, 20);
            this.textEditCurrentUserType.TabIndex = 4;
            // 
            // textEditCurrentUserName
            // 
            this.textEditCurrentUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditCurrentUserName.Location = new System.Drawing.Point(132, 35);
            this.textEditCurrentUserName.Margin = new System.Windows.Forms.Padding(2);
            this.textEditCurrentUserName.Name = "textEditCurrentUserName";
            this.textEditCurrentUserName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.textEditCurrentUserName.Properties.Appearance.Options.UseFont = true;
            this.textEditCurrentUserName.Properties.ReadOnly = true;
            this.textEditCurrentUserName.Size = new System.Drawing.Size(314, 20);
            this.textEditCurrentUserName.TabIndex = 2;
            // 
            // checkButtonChangeSettings
            // 
            this.checkButtonChangeSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkButtonChangeSettings.Location = new System.Drawing.Point(11, 94);
            this.checkButtonChangeSettings.Name = "checkButtonChangeSettings";
            this.checkButtonChangeSettings.Size = new System.Drawing.Size(435, 23);
            this.checkButtonChangeSettings.TabIndex = 5;
            this.checkButtonChangeSettings.Text = "Change current user settings";
            this.checkButtonChangeSettings.CheckedChanged += new System.EventHandler(this.checkButtonChangeSettings_CheckedChanged);
            // 
            // labelControlNewUser
            // 
            this.labelControlNewUser.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.labelControlNewUser.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelControlNewUser.Appearance.Options.UseFont = true;
            this.labelControlNewUser.Appearance.Options.UseForeColor = true;
            this.labelControlNewUser.Location = new System.Drawing.Point(12, 133);
            this.labelControlNewUser.Name = "labelControlNewUser";
            this.labelControlNewUser.Size = new System.Drawing.Size(55, 13);
            this.labelControlNewUser.TabIndex = 6;
            this.labelControlNewUser.Text = "New User:";
            // 
            // simpleButtonSelectSmartcard
            // 
            this.simpleButtonSelectSmartcard.Location = new System.Drawing.Point(3, 15);
            this.simpleButtonSelectSmartcard.Name = "simpleButtonSelectSmartcard";
            this.simpleButtonSelectSmartcard.Size = new System.Drawing.Size(114, 23);
            this.simpleButtonSelectSmartcard.TabIndex = 18;
            this.simpleButtonSelectSmartcard.Text = "Select Smartcard";
            this.simpleButtonSelectSmartcard.Click += new System.EventHandler(this.simpleButtonSelectSmartcard_Click);
            // 
            // tabPane1
            // 
            this.tabPane1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPane1.AppearanceButton.Pressed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabPane1.AppearanceButton.Pressed.Options.UseFont = true;
            this.tabPane1.Controls.Add(this.tabNavigationPageDomainAccount);
            this.tabPane1.Controls.Add(this.tabNavigationPageInternalUser);
            this.tabPane1.Controls.Add(this.tabNavigationPageSmartcard);
            this.tabPane1.Controls.Add(this.tabNavigationPageEntraID);
            this.tabPane1.Location = new System.Drawing.Point(11, 162);
            this.tabPane1.Name = "tabPane1";
            this.tabPane1.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.tabNavigationPageDomainAccount,
            this.tabNavigationPageInternalUser,
            this.tabNavigationPageSmartcard,
            this.tabNavigationPageEntraID});
            this.tabPane1.RegularSize = new System.Drawing.Size(434, 150);
            this.tabPane1.SelectedPage = this.tabNavigationPageDomainAccount;
            this.tabPane1.Size = new System.Drawing.Size(434, 150);
            this.tabPane1.TabIndex = 7;
            this.tabPane1.Text = "tabPaneNewUser";
            this.tabPane1.Click += new System.EventHandler(this.tabPane1_Click);
            // 
            // tabNavigationPageDomainAccount
            // 
            this.tabNavigationPageDomainAccount.Caption = "Domain-Account";
            this.tabNavigationPageDomainAccount.Controls.Add(this.buttonEditDomainUsername);
            this.tabNavigationPageDomainAccount.Controls.Add(this.comboBoxEditDomainDomain);
            this.tabNavigationPageDomainAccount.Controls.Add(this.textEditDomainPassword);
            this.tabNavigationPageDomainAccount.Controls.Add(this.labelControlDomainDomain);
            this.tabNavigationPageDomainAccount.Controls.Add(this.labelControlDomainPassword);
            this.tabNavigationPageDomainAccount.Controls.Add(this.labelControlDomainUsername);
            this.tabNavigationPageDomainAccount.Controls.Add(this.checkEditDomainIntegrated);
            this.tabNavigationPageDomainAccount.Name = "tabNavigationPageDomainAccount";
            this.tabNavigationPageDomainAccount.Size = new System.Drawing.Size(434, 117);
            // 
            // buttonEditDomainUsername
            // 
            this.buttonEditDomainUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditDomainUsername.Location = new System.Drawing.Point(123, 37);
            this.buttonEditDomainUsername.Name = "buttonEditDomainUsername";
            this.buttonEditDomainUsername.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditDomainUsername.Size = new System.Drawing.Size(308, 20);
            this.buttonEditDomainUsername.TabIndex = 2;
            this.buttonEditDomainUsername.EditValueChanged += new System.EventHandler(this.buttonEditDomainUsername_EditValueChanged);
            // 
            // comboBoxEditDomainDomain
            // 
            this.comboBoxEditDomainDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEditDomainDomain.Location = new System.Drawing.Point(123, 88);
            this.comboBoxEditDomainDomain.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxEditDomainDomain.Name = "comboBoxEditDomainDomain";
            this.comboBoxEditDomainDomain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.comboBoxEditDomainDomain.Size = new System.Drawing.Size(308, 20);
            this.comboBoxEditDomainDomain.TabIndex = 6;
            this.comboBoxEditDomainDomain.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditDomainDomain_SelectedIndexChanged);
            // 
            // textEditDomainPassword
            // 
            this.textEditDomainPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditDomainPassword.Location = new System.Drawing.Point(123, 63);
            this.textEditDomainPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textEditDomainPassword.Name = "textEditDomainPassword";
            this.textEditDomainPassword.Properties.UseSystemPasswordChar = true;
            this.textEditDomainPassword.Size = new System.Drawing.Size(308, 20);
            this.textEditDomainPassword.TabIndex = 4;
            this.textEditDomainPassword.EditValueChanged += new System.EventHandler(this.textEditDomainPassword_EditValueChanged);
            // 
            // labelControlDomainDomain
            // 
            this.labelControlDomainDomain.Location = new System.Drawing.Point(2, 91);
            this.labelControlDomainDomain.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlDomainDomain.Name = "labelControlDomainDomain";
            this.labelControlDomainDomain.Size = new System.Drawing.Size(35, 13);
            this.labelControlDomainDomain.TabIndex = 5;
            this.labelControlDomainDomain.Text = "Domain";
            // 
            // labelControlDomainPassword
            // 
            this.labelControlDomainPassword.Location = new System.Drawing.Point(3, 66);
            this.labelControlDomainPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlDomainPassword.Name = "labelControlDomainPassword";
            this.labelControlDomainPassword.Size = new System.Drawing.Size(46, 13);
            this.labelControlDomainPassword.TabIndex = 3;
            this.labelControlDomainPassword.Text = "Password";
            // 
            // labelControlDomainUsername
            // 
            this.labelControlDomainUsername.Location = new System.Drawing.Point(3, 40);
            this.labelControlDomainUsername.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlDomainUsername.Name = "labelControlDomainUsername";
            this.labelControlDomainUsername.Size = new System.Drawing.Size(48, 13);
            this.labelControlDomainUsername.TabIndex = 1;
            this.labelControlDomainUsername.Text = "Username";
            // 
            // checkEditDomainIntegrated
            // 
            this.checkEditDomainIntegrated.Location = new System.Drawing.Point(2, 13);
            this.checkEditDomainIntegrated.Margin = new System.Windows.Forms.Padding(2);
            this.checkEditDomainIntegrated.Name = "checkEditDomainIntegrated";
            this.checkEditDomainIntegrated.Properties.Caption = "Integrated";
            this.checkEditDomainIntegrated.Size = new System.Drawing.Size(75, 20);
            this.checkEditDomainIntegrated.TabIndex = 0;
            this.checkEditDomainIntegrated.CheckedChanged += new System.EventHandler(this.checkEditDomainIntegrated_CheckedChanged);
            // 
            // tabNavigationPageInternalUser
            // 
            this.tabNavigationPageInternalUser.Caption = "Internal User";
            this.tabNavigationPageInternalUser.Controls.Add(this.textEditInternalUsername);
            this.tabNavigationPageInternalUser.Controls.Add(this.textEditInternalUserPassword);
            this.tabNavigationPageInternalUser.Controls.Add(this.labelControlInternalConfirmPassword);
            this.tabNavigationPageInternalUser.Controls.Add(this.labelControlInternalPassword);
            this.tabNavigationPageInternalUser.Controls.Add(this.labelControlInternalUsername);
            this.tabNavigationPageInternalUser.Controls.Add(this.textEditInternalUserConfirmPassword);
            this.tabNavigationPageInternalUser.Name = "tabNavigationPageInternalUser";
            this.tabNavigationPageInternalUser.Size = new System.Drawing.Size(434, 117);
            // 
            // textEditInternalUsername
            // 
            this.textEditInternalUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditInternalUsername.Location = new System.Drawing.Point(123, 37);
            this.textEditInternalUsername.Name = "textEditInternalUsername";
            this.textEditInternalUsername.Size = new System.Drawing.Size(308, 20);
            this.textEditInternalUsername.TabIndex = 1;
            this.textEditInternalUsername.EditValueChanged += new System.EventHandler(this.buttonEditInternalUserUsername_EditValueChanged);
            // 
            // textEditInternalUserPassword
            // 
            this.textEditInternalUserPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditInternalUserPassword.Location = new System.Drawing.Point(123, 63);
            this.textEditInternalUserPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textEditInternalUserPassword.Name = "textEditInternalUserPassword";
            this.textEditInternalUserPassword.Properties.UseSystemPasswordChar = true;
            this.textEditInternalUserPassword.Size = new System.Drawing.Size(308, 20);
            this.textEditInternalUserPassword.TabIndex = 3;
            this.textEditInternalUserPassword.EditValueChanged += new System.EventHandler(this.textEditInternalUserPassword_EditValueChanged);
            // 
            // labelControlInternalConfirmPassword
            // 
            this.labelControlInternalConfirmPassword.Location = new System.Drawing.Point(2, 91);
            this.labelControlInternalConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlInternalConfirmPassword.Name = "labelControlInternalConfirmPassword";
            this.labelControlInternalConfirmPassword.Size = new System.Drawing.Size(35, 13);
            this.labelControlInternalConfirmPassword.TabIndex = 4;
            this.labelControlInternalConfirmPassword.Text = "Domain";
            // 
            // labelControlInternalPassword
            // 
            this.labelControlInternalPassword.Location = new System.Drawing.Point(3, 66);
            this.labelControlInternalPassword.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlInternalPassword.Name = "labelControlInternalPassword";
            this.labelControlInternalPassword.Size = new System.Drawing.Size(46, 13);
            this.labelControlInternalPassword.TabIndex = 2;
            this.labelControlInternalPassword.Text = "Password";
            // 
            // labelControlInternalUsername
            // 
            this.labelControlInternalUsername.Location = new System.Drawing.Point(3, 40);
            this.labelControlInternalUsername.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlInternalUsername.Name = "labelControlInternalUsername";
            this.labelControlInternalUsername.Size = new System.Drawing.Size(48, 13);
            this.labelControlInternalUsername.TabIndex = 0;
            this.labelControlInternalUsername.Text = "Username";
            // 
            // tabNavigationPageSmartcard
            // 
            this.tabNavigationPageSmartcard.Caption = "Smartcard";
            this.tabNavigationPageSmartcard.Controls.Add(this.labelControl1);
            this.tabNavigationPageSmartcard.Controls.Add(this.simpleButtonSelectSmartcard);
            this.tabNavigationPageSmartcard.Name = "tabNavigationPageSmartcard";
            this.tabNavigationPageSmartcard.Size = new System.Drawing.Size(434, 117);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(3, 44);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 13);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Cert Name";
            this.labelControl1.Visible = false;
            // 
            // tabNavigationPageEntraID
            // 
            this.tabNavigationPageEntraID.Caption = "Azure EntraID";
            this.tabNavigationPageEntraID.Controls.Add(this.textEditEntraIDUsername);
            this.tabNavigationPageEntraID.Controls.Add(this.labelControlEntraIDUsername);
            this.tabNavigationPageEntraID.Controls.Add(this.simpleButtonSelectEntraID);
            this.tabNavigationPageEntraID.Name = "tabNavigationPageEntraID";
            this.tabNavigationPageEntraID.Size = new System.Drawing.Size(434, 117);
            // 
            // simpleButtonSelectEntraID
            // 
            this.simpleButtonSelectEntraID.Location = new System.Drawing.Point(121, 37);
            this.simpleButtonSelectEntraID.Name = "simpleButtonSelectEntraID";
            this.simpleButtonSelectEntraID.Size = new System.Drawing.Size(308, 23);
            this.simpleButtonSelectEntraID.TabIndex = 0;
            this.simpleButtonSelectEntraID.Text = "Select EntraID";
            this.simpleButtonSelectEntraID.Click += new System.EventHandler(this.simpleButtonSelectEntraID_Click);
            // 
            // textEditEntraIDUsername
            // 
            this.textEditEntraIDUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditEntraIDUsername.Location = new System.Drawing.Point(121, 11);
            this.textEditEntraIDUsername.Name = "textEditEntraIDUsername";
            this.textEditEntraIDUsername.Properties.ReadOnly = true;
            this.textEditEntraIDUsername.Size = new System.Drawing.Size(308, 20);
            this.textEditEntraIDUsername.TabIndex = 4;
            // 
            // labelControlEntraIDUsername
            // 
            this.labelControlEntraIDUsername.Location = new System.Drawing.Point(3, 14);
            this.labelControlEntraIDUsername.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlEntraIDUsername.Name = "labelControlEntraIDUsername";
            this.labelControlEntraIDUsername.Size = new System.Drawing.Size(48, 13);
            this.labelControlEntraIDUsername.TabIndex = 3;
            this.labelControlEntraIDUsername.Text = "Username";
            // 
            // DialogAccountSettings
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(460, 360);
            this.Controls.Add(this.tabPane1);
            this.Controls.Add(this.labelControlNewUser);
            this.Controls.Add(this.checkButtonChangeSettings);
            this.Controls.Add(this.textEditCurrentUserName);
            this.Controls.Add(this.textEditCurrentUserType);
            this.Controls.Add(this.labelControlCurrentUserName);
            this.Controls.Add(this.labelControlCurrentUserType);
            this.Controls.Add(this.labelControlCurrentUser);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogAccountSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Account Settings";
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalUserConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrentUserType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrentUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabPane1)).EndInit();
            this.tabPane1.ResumeLayout(false);
            this.tabNavigationPageDomainAccount.ResumeLayout(false);
            this.tabNavigationPageDomainAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDomainUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDomainDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDomainPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDomainIntegrated.Properties)).EndInit();
            this.tabNavigationPageInternalUser.ResumeLayout(false);
            this.tabNavigationPageInternalUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInternalUserPassword.Properties)).EndInit();
            this.tabNavigationPageSmartcard.ResumeLayout(false);
            this.tabNavigationPageSmartcard.PerformLayout();
            this.tabNavigationPageEntraID.ResumeLayout(false);
            this.tabNavigationPageEntraID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEntraIDUsername.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

      }
   }
}
