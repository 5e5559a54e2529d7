/*
 * Checks a remote source for a newer release of the running assembly and offers to open a download
 * page. CheckUpdate runs on the calling thread, fetching a version string and a publish date and
 * showing a dialog for every outcome. CheckForUpdate runs in the background when the profile
 * allows it. Its worker calls IsUpdateAvailable, which first compares a numeric update id with the
 * one last stored in the profile, and the completion handler prompts only when a newer version
 * exists. Every request uses a client from GetHttpClientWithProxy, and a confirmed prompt leads to
 * OpenUpdateLink.
 */
using CloudAdminAPI.Access;

using CloudAdminCommon.Access;

using CloudAdminConsole.Properties;

using DevExpress.XtraEditors;

using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;

namespace CloudAdminConsole.Helper
{
  public class UpdateChecker
  {
    /// <summary>
    /// Parent window for every dialog and error message shown here; it is set once by the
    /// constructor.
    /// </summary>
    private IWin32Window m_Owner = null;

    public UpdateChecker(IWin32Window owner)
    {
      m_Owner = owner;
    }

    public void CheckUpdate()
    {
      // The running build is identified by the executing assembly's version, and both check paths
      // compare against it.
      Version my_vers = Assembly.GetExecutingAssembly().GetName().Version;

      string newVers = string.Empty;
      string pubDate = string.Empty;

      try
      {
        using (HttpClient httpClient = GetHttpClientWithProxy())
        {
          // Result blocks until each response arrives. Any network or HTTP failure surfaces as an
          // exception and ends in the warning below before anything is parsed.
          newVers = httpClient.GetStringAsync(Resources.UpdateLatestVersionUrl).Result;
          pubDate = httpClient.GetStringAsync(Resources.UpdateLatestVersionPublishDate).Result;
        }
      }
      catch (Exception)
      {
        XtraMessageBox.Show(m_Owner,
                            Resources.UpdateCheckFailedDetails,
                            Resources.UpdateCheckFailedTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
        return;
      }

      try
      {
        Version newVersion = new Version(newVers);
        DateTime publishDate = DateTime.ParseExact(pubDate, "dd.MM.yyyy", CultureInfo.InvariantCulture);
        int cmp = newVersion.CompareTo(my_vers);
        if (cmp == 0)
        {
          XtraMessageBox.Show(m_Owner,
                              Resources.NoUpdateAvailableDetails,
                              Resources.NoUpdateAvailableTitle,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Information);
        }
        else if (cmp < 0)
        {
          XtraMessageBox.Show(m_Owner,
                              Resources.UpdateUsingNewerVersionDetails,
                              Resources.UpdateUsingNewerVersionTitle,
                              MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);
        }
        else if (cmp > 0)
        {
          // A release published after the license's maintenance end gets a different prompt.
          // Answering Yes opens the link in both cases.
          if (publishDate > ConfigDataAccessor.License.MaintenanceEnd)
          {
            if (XtraMessageBox.Show(m_Owner,
                                    Resources.UpdateAvailableButNoMaintenance,
                                    Resources.UpdateAvailableTitle,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
              OpenUpdateLink();
            }
          }
          else if (XtraMessageBox.Show(m_Owner,
                                       Resources.UpdateAvailableQuestion,
                                       Resources.UpdateAvailableTitle,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            OpenUpdateLink();
          }
        }
      }
      catch (Exception)
      {
        XtraMessageBox.Show(m_Owner,
                            Resources.UpdateCheckFailedDetails,
                            Resources.UpdateCheckFailedTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Fetches the download address as plain text from its own resource URL and opens it in a tab
    /// through the connection manager. Any failure shows the same warning as a failed check.
    /// </summary>
    private void OpenUpdateLink()
    {
      try
      {
        using (HttpClient httpClient = GetHttpClientWithProxy())
        {
          string linkAddress = httpClient.GetStringAsync(Resources.UpdateLinkUrl).Result;
          ConnectionManagerAccessor.ConnectionManager.OpenUrlInTab(linkAddress,
                                                                   Resources.UpdateAvailableTitle);
        }
      }
      catch (Exception)
      {
        XtraMessageBox.Show(m_Owner,
                            Resources.UpdateCheckFailedDetails,
                            Resources.UpdateCheckFailedTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
      }
    }

    private bool IsUpdateAvailable(int lastUpdateId, out int currentUpdateId, out Version serverVersion, out DateTime publishDate)
    {
      serverVersion = null;
      string strCurrentUpdateId = string.Empty;
      // The outputs start as "nothing new", meaning the old id, no version and the latest possible
      // date, so the caller gets defined values when the method returns early.
      currentUpdateId = lastUpdateId;
      publishDate = DateTime.MaxValue;

      using (HttpClient httpClient = GetHttpClientWithProxy())
      {
        strCurrentUpdateId = httpClient.GetStringAsync(Resources.UpdateCheckUrl).Result;

        // A non-numeric reply throws instead of counting as "no update", so the caller's catch
        // reports it. TryParse has already overwritten currentUpdateId by then.
        if (int.TryParse(strCurrentUpdateId, out currentUpdateId))
        {
          if (currentUpdateId > lastUpdateId)
          {
            // A failed download or parse of the version or date returns false here, although
            // currentUpdateId already holds the newer server id. The completion handler stores
            // that id only on true.
            try
            {
              string latestVersion = httpClient.GetStringAsync(Resources.UpdateLatestVersionUrl).Result;
              // we might get a datestamp in the format "dd.MM.yyyy"
              string latestPublishDate = httpClient.GetStringAsync(Resources.UpdateLatestVersionPublishDate).Result;
              Version newVersion = new Version(latestVersion);
              serverVersion = newVersion;
              publishDate = DateTime.ParseExact(latestPublishDate, "dd.MM.yyyy", CultureInfo.InvariantCulture);
              Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;

              int cmp = serverVersion.CompareTo(myVersion);
              if (cmp == 0)
              {
                return false;
              }
              else if (cmp < 0)
              {
                return false;
              }
              else if (cmp > 0)
              {
                return true;
              }
            }
            catch (Exception)
            {
              return false;
            }

            return false;
          }
          else
          {
            return false;
          }
        }
        else
        {
          throw new Exception(@"Bad data returned from Server. Data returned: """ + strCurrentUpdateId + @"""");
        }
      }
    }

    /// <summary>
    /// Builds a new client on each call, and callers dispose it with using. When the profile
    /// enables a proxy, requests go through the profile's proxy URL with the profile user and the
    /// stored password passed through prileno.vSIT2.vSecureIT2.Decrypt.
    /// </summary>
    private HttpClient GetHttpClientWithProxy()
    {
      HttpClient httpClient;
      if (ProfileAccessor.Profile.UseProxy)
      {
        httpClient = new HttpClient(
          new HttpClientHandler { 
            Proxy = new WebProxy(ProfileAccessor.Profile.ProxyUrl) {
            Credentials = new NetworkCredential(ProfileAccessor.Profile.ProxyUser, prileno.vSIT2.vSecureIT2.Decrypt(ProfileAccessor.Profile.ProxyPwd)) }
          });
      }
      else
      {
        httpClient = new HttpClient();
      }
      return httpClient;
    }

    /// <summary>
    /// Starts the background check only when the profile opts in and
    /// ConfigDataAccessor.UpgradeCheckPossible returns true. The worker receives the profile's last
    /// stored update id wrapped in NewsUpdateInfo.
    /// </summary>
    public void CheckForUpdate()
    {
      if (ProfileAccessor.Profile.CheckForUpdates && ConfigDataAccessor.UpgradeCheckPossible())
      {
        using (BackgroundWorker bgw = new BackgroundWorker())
        {
          bgw.DoWork += new DoWorkEventHandler(updateCheckBgw_DoWork);
          bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(updateCheckBgw_RunWorkerCompleted);
          bgw.RunWorkerAsync(new NewsUpdateInfo(ProfileAccessor.Profile.LastNewsUpdateId));
        }
      }
    }

    /// <summary>
    /// DoWork sets e.Result on both its success and failure paths, so the cast has an object. The
    /// check time is stored as tick-count text on every completion. The last update id advances
    /// only when an update was found, so the same server id does not prompt again.
    /// </summary>
    private void updateCheckBgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      NewsUpdateInfo nui = (NewsUpdateInfo)e.Result;
      ProfileAccessor.Profile.LastNewsUpdateDate = DateTime.Now.Ticks.ToString();
      if (nui.UpdateAvailable)
      {
        ProfileAccessor.Profile.LastNewsUpdateId = nui.NewNewsId;
        if (nui.PublishDate > ConfigDataAccessor.License.MaintenanceEnd)
        {
          if (XtraMessageBox.Show(m_Owner,
            Resources.UpdateAvailableButNoMaintenance,
            Resources.UpdateAvailableTitle,
            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {
            OpenUpdateLink();
          }
        }
        else if (XtraMessageBox.Show(m_Owner,
          Resources.UpdateAvailableQuestion,
          Resources.UpdateAvailableTitle,
          MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
          OpenUpdateLink();
        }
      }
    }

    /// <summary>
    /// Runs off the UI thread. An exception from IsUpdateAvailable, such as a network error or a
    /// non-numeric id, is reported only when ConfigDataAccessor.UpgradeCheckShowError is set. It
    /// then becomes a result with no update and the old id kept.
    /// </summary>
    private void updateCheckBgw_DoWork(object sender, DoWorkEventArgs e)
    {
      NewsUpdateInfo nui = (NewsUpdateInfo)e.Argument;
      try
      {
        int NewNewsId;
        Version serverVersion;
        DateTime publishDate;
        bool updateAvailable = this.IsUpdateAvailable(nui.OldNewsId, out NewNewsId,
          out serverVersion, out publishDate);
        nui.UpdateAvailable = updateAvailable;
        nui.NewNewsId = NewNewsId;
        nui.PublishDate = publishDate;
        e.Result = nui;
      }
      catch (Exception exc)
      {
        if (ConfigDataAccessor.UpgradeCheckShowError)
        {
          MessagesAccessor.Messages.AddMessage(m_Owner, MessageTypes.Error,
            Resources.ErrorUpdateCheckFailed, exc);
        }
        nui.UpdateAvailable = false;
        nui.NewNewsId = nui.OldNewsId;
        e.Result = nui;
      }
    }

    /// <summary>
    /// Carries the check between the worker and its completion handler. OldNewsId goes in, and
    /// UpdateAvailable, NewNewsId and PublishDate come out.
    /// </summary>
    public class NewsUpdateInfo
    {
      public NewsUpdateInfo(int oldNewsId)
      {
        this.OldNewsId = oldNewsId;
      }

      public NewsUpdateInfo(Boolean updateAvailable, int newNewsId, int oldNewsId)
      {
        this.UpdateAvailable = updateAvailable;
        this.NewNewsId = newNewsId;
        this.OldNewsId = oldNewsId;
      }

      public bool UpdateAvailable
      {
        get;
        set;
      }
      public int NewNewsId
      {
        get;
        set;
      }

      public int OldNewsId
      {
        get;
        set;
      }

      public Version ServerVersion
      {
        get;
        set;
      }

      /// <summary>
      /// Compared with the license's maintenance end to choose which update prompt is shown.
      /// </summary>
      public DateTime PublishDate
      {
        get;
        set;
      }
    }
  }
}
