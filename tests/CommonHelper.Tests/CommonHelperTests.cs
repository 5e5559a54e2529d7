using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using CommonHelper.Helper;
using CommonHelper.License;
using CommonUIHelper.MultiMonitor;
using prileno.vSIT2;
using Xunit;

namespace CommonHelper.Tests
{
    public class SyncFolderSettings
    {
        public string Name;
        public SerializableDictionary<string, int> FolderIds = new SerializableDictionary<string, int>();
    }

    public class SerializerAndSecureTests
    {
        [Fact]
        public void PropertyObjectSurvivesXmlRoundTrip()
        {
            SyncFolderSettings props = new SyncFolderSettings { Name = "a & <b>" };
            props.FolderIds.Add("root", 1);
            props.FolderIds.Add("sub", 2);

            string xml = SerializerFunctions.GetXmlStringForObject(typeof(SyncFolderSettings), props);
            SyncFolderSettings back = (SyncFolderSettings)SerializerFunctions.GetObjectFromXmlString(typeof(SyncFolderSettings), xml);

            Assert.Equal("a & <b>", back.Name);
            Assert.Equal(2, back.FolderIds.Count);
            Assert.Equal(2, back.FolderIds["sub"]);
        }

        [Fact]
        public void StoredPasswordReadsBackOnlyWithItsKey()
        {
            vSecureIT2.InitializeWithPwd("environment-pwd");
            byte[] stored = vSecureIT2.SetClearTextPassword("s3cret");
            Assert.Equal("s3cret", vSecureIT2.GetClearTextPassword(stored));

            vSecureIT2.InitializeWithPwd("other-pwd");
            string other;
            try { other = vSecureIT2.GetClearTextPassword(stored); }
            catch (CryptographicException) { other = null; }
            Assert.NotEqual("s3cret", other);
        }
    }

    public class TimeBombTests
    {
        [Fact]
        public void TimeBombSurvivesEncryption()
        {
            DateTime install = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            DateTime logon = install.AddDays(3);

            string stored = TimeBomb.EncryptAndGetString(new TimeBomb(install.Ticks, logon.Ticks));
            TimeBomb back = TimeBomb.DecryptAndGetClass(stored);

            Assert.Equal(install, back.InstallDate);
            Assert.Equal(logon, back.LastLogonDate);
        }
    }

    public class MonitorLayoutTests
    {
        [Fact]
        public void SingleXvfbScreenIsLaidOutAndNamed()
        {
            Screen screen = Screen.PrimaryScreen;
            Assert.Equal("#", MonitorTools.GetMonitorSetupString());
            Assert.True(MonitorTools.SymetricMonitorSetup());
            Assert.Equal(screen.DeviceName, MonitorTools.GetRealDeviceName(screen));
            Assert.Contains(MonitorTools.GetGraphicCards(), card => card.DeviceName == screen.DeviceName);

            MonitorTools.MonitorSetup setup = MonitorTools.GetMonitorSetup(new Size(200, 100));
            MonitorTools.MyMonitor monitor = setup.GetMonitorFromPoint(new Point(10, 10));
            Assert.Equal(screen.DeviceName, monitor.RealScreen.DeviceName);

            using (MonitorSetupDisplay display = new MonitorSetupDisplay())
            {
                Assert.NotNull(display.Image);
                Assert.Empty(display.SelectedMonitors);
            }
        }
    }
}
