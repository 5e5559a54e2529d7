/*
 * Tests helper round trips: XML serialization of a settings object that holds a dictionary,
 * password encryption bound to the key it was initialized with, the encrypted time-bomb dates, and
 * the monitor layout picture, in which clicking a screen's middle selects only that screen.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using CommonHelper.Helper;
using CommonHelper.License;
using CommonUIHelper.MultiMonitor;
using prileno.vSIT2;
using Xunit;

namespace CommonHelper.Tests
{
    /// <summary>
    /// Public fields plus SerializableDictionary, so the XML round trip also covers a dictionary.
    /// </summary>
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
            // '&' and '<' must be escaped in the XML and come back unchanged.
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

            // After initializing with a different key, reading the stored bytes must fail: either
            // a CryptographicException, mapped to null, or some other text is accepted.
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

            // DateTime equality compares ticks only, so this passes whatever Kind the decrypted
            // dates carry.
            Assert.Equal(install, back.InstallDate);
            Assert.Equal(logon, back.LastLogonDate);
        }
    }

    public class MonitorLayoutTests
    {
        /// <summary>The layout picture shows every screen, and a click on a screen selects it alone.</summary>
        [Fact]
        public void EveryScreenIsShownAndSelectedByAClick()
        {
            using (MonitorSetupDisplay display = new MonitorSetupDisplay())
            {
                MonitorTools.MonitorSetup setup = MonitorTools.GetMonitorSetup(display.Image.Size);
                // The device names are sorted on both sides, so the test needs one monitor per
                // screen but not a particular order.
                Assert.Equal(Screen.AllScreens.Select(screen => screen.DeviceName).OrderBy(name => name), setup.Monitors.Select(monitor => monitor.RealScreen.DeviceName).OrderBy(name => name));
                // The picture's private click handler is called through reflection with a
                // synthetic left click.
                MethodInfo click = typeof(MonitorSetupDisplay).GetMethod("pbImage_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (MonitorTools.MyMonitor monitor in setup.Monitors)
                {
                    // The middle of the monitor's bounds in picture coordinates; for example, X 10
                    // and Width 100 give 60.
                    Point middle = new Point((int)(monitor.Bounds.X + monitor.Bounds.Width / 2), (int)(monitor.Bounds.Y + monitor.Bounds.Height / 2));
                    click.Invoke(display, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, middle.X, middle.Y, 0) });
                    // Exactly one monitor may be selected after each click, and it must be the one
                    // that was clicked.
                    Assert.Equal(monitor.RealScreen.DeviceName, Assert.Single(display.SelectedMonitors).RealScreen.DeviceName);
                }
            }
        }
    }
}
