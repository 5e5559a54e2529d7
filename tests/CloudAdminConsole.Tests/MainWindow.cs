using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.Helper;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// Opens the main window behind the licence check: a new file environment is created and
    /// opened as EnvironmentLogin.Login leaves it, then Desktop is created and run as
    /// Program.Main does. The steps run on the window's thread once the environment is loaded.
    /// </summary>
    internal static class MainWindow
    {
        /// <summary>Profile folder of the last Open; Restart keeps it.</summary>
        public static string Folder { get; private set; }

        /// <summary>A database environment is opened when its (encrypted) connection string is given.</summary>
        public static void Open(string name, Action<Desktop> steps, string databaseConnectionString = null)
        {
            Folder = Path.Combine(Path.GetTempPath(), "rrd-" + name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            ProfileAccessor.ProfileFilePath = Path.Combine(Folder, "Profile.xml");
            EnvironmentAccessor.CustomizedConfigurationFile = Path.Combine(Folder, "Environments.xml");
            EnvironmentAccessor.AddEnvironment(databaseConnectionString == null ? new EnvironmentData { EnvironmentName = name, ConnectionString = Path.Combine(Folder, "Environment.rrd") }
                : new EnvironmentData { EnvironmentName = name, EnvironmentType = EnvironmentTypes.Database, ConnectionString = databaseConnectionString });
            ProfileAccessor.Profile.CurrentEnvironment = name;
            // no test reaches the update server; UpdateCheckTests answers through a local proxy
            ProfileAccessor.Profile.CheckForUpdates = false;
            ProfileAccessor.SaveProfile();
            Restart(steps);
        }

        /// <summary>Starts the window again on the environment and profile of the last Open.</summary>
        public static void Restart(Action<Desktop> steps)
        {
            MessagesAccessor.Messages = new MessageHandler();
            PlugInAccessor.Initialize();
            if (!DataAccessor.Initialize(string.Empty) || !DataAccessor.InitializeUser("alice", "DOMAIN", "S-1-5-21-alice", default(EnvironmentProtectionTypes), string.Empty))
                throw new InvalidOperationException("environment not opened");

            // a new process: DesktopAccessor takes only the first window it is given
            typeof(DesktopAccessor).GetField("m_Desktop", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Desktop desktop = new Desktop(new CmdLineArguments());
            Exception failure = null;
            BackgroundWorker init = Field<BackgroundWorker>(desktop, "backgroundWorkerInitEnvironment");
            init.RunWorkerCompleted += (sender, e) => desktop.BeginInvoke((Action)(() =>
            {
                try { steps(desktop); }
                catch (Exception ex) { failure = ex; }
                finally { desktop.Close(); }
            }));
            Application.Run(desktop);
            if (failure != null)
                throw new TargetInvocationException(failure);
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a handler of the window or a control as its event would.</summary>
        public static object Call(object owner, string method, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                    .FirstOrDefault(cp => cp.Name == method && cp.GetParameters().Length == args.Length);
                if (info != null)
                    return info.Invoke(info.IsStatic ? null : owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, method);
        }

        /// <summary>
        /// Answers the next modal window of type T that opens: the action runs on it while it is
        /// shown (set DialogResult or click a button there to close it).
        /// </summary>
        public static void WhenShown<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(cp => cp.Visible && !cp.IsDisposed);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }
    }
}
