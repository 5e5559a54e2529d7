using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CloudAdminAPI.Access;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.Access;
using CloudAdminCommon.Config;
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CommonHelper.Helper;
using CommonHelper.License;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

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

        /// <summary>While set, Open makes each new environment a database environment of the connection string it gives.</summary>
        public static Func<string> NewDatabase { get; set; }

        /// <summary>
        /// The program finds putty.exe, its plug-ins and browser engines in the folder it was started from. A
        /// test (the method's full name) started by the runner from elsewhere runs again in a new process with
        /// the runner beside the program's files, and true is returned with that run's result asserted; in
        /// that run false is returned and the test goes on.
        /// </summary>
        public static bool RunBesideProgram(string method)
        {
            string folder = Path.GetDirectoryName(typeof(MainWindow).Assembly.Location);
            if (Path.GetFullPath(Application.StartupPath).TrimEnd('/') == Path.GetFullPath(folder).TrimEnd('/'))
                return false;
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Path.Combine(folder, "xunit.console.exe") + "\" \"" + typeof(MainWindow).Assembly.Location + "\" -method " + method + " -noshadow -parallel none")
                { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = folder };
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
            {
                System.Threading.Tasks.Task<string> output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(300000))
                {
                    process.Kill();
                    Assert.True(false, method + " did not end");
                }
                Assert.True(process.ExitCode == 0 && output.Result.Contains("Failed: 0"), output.Result);
            }
            return true;
        }

        /// <summary>A database environment is opened when its (encrypted) connection string is given.</summary>
        public static void Open(string name, Action<Desktop> steps, string databaseConnectionString = null)
        {
            databaseConnectionString = databaseConnectionString ?? NewDatabase?.Invoke();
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

        /// <summary>
        /// Open with the plug-ins beside the program's assemblies, as the PowerShell module loads them
        /// (the runner starts in its own folder); the window closes after the steps without asking
        /// about the connections left open.
        /// </summary>
        public static void OpenWithPlugIns(string name, Action<Desktop> steps)
        {
            PlugInAccessor.InitializeForPS();
            Open(name, desktop =>
            {
                ConnectionSettings settings = ConfigDataAccessor.ConnectionSettings;
                settings.AutoDisconnectWhenProgramEnds = true;
                ConfigDataAccessor.ConnectionSettings = settings;
                steps(desktop);
            });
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

        /// <summary>
        /// Stands behind the licence check for a job that reads the licence again in its middle
        /// (the licence stays in force): ConfigDataAccessor keeps the licence object a passed check leaves
        /// in memory, of the product type given, until ConfigDataAccessor.ResetCachedSettings.
        /// </summary>
        public static LicenseClass PassedLicense(ProductType productType)
        {
            LicenseClass license = new LicenseClass(string.Empty, string.Empty, string.Empty, DateTime.Now, string.Empty, productType, int.MaxValue, DateTime.MaxValue, false, new List<string>());
            typeof(ConfigDataAccessor).GetField("m_License", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, license);
            typeof(ConfigDataAccessor).GetField("m_LicenseSource", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ConfigDataAccessor.LicenseText);
            return license;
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
                    .FirstOrDefault(candidate => candidate.Name == method && candidate.GetParameters().Length == args.Length);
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
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(openForm => openForm.Visible && !openForm.IsDisposed);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>Stores a new item under the parent, with one properties page's data when given.</summary>
        public static BaseItem AddItem(Guid parentId, Guid nodeTypeId, string text, Guid propertiesId = default(Guid), object properties = null, string description = "")
        {
            BaseItem item = new BaseItem { ItemId = Guid.NewGuid(), ParentItemId = parentId, NodeTypeId = nodeTypeId, ImageId = NodeTypesAccessor.GetNodeType(nodeTypeId).ImageId, Text = text, Description = description };
            Assert.True(DataAccessor.BaseItemSet(item));
            if (properties != null)
                Assert.True(DataAccessor.PropertiesSet(item, new PropertiesItemData { PropertiesId = propertiesId, XmlData = SerializerFunctions.GetXmlStringForObject(properties.GetType(), properties) }));
            return item;
        }

        /// <summary>Opens the list of the editor, picks the row whose first column has the text and returns the texts of all rows.</summary>
        public static List<string> Pick(DevExpress.XtraEditors.LookUpEdit edit, string text)
        {
            edit.ShowPopup();
            ListView list = edit.GetPopupEditForm().Controls.OfType<ListView>().Single();
            List<string> rows = list.Items.Cast<ListViewItem>().Select(listItem => listItem.Text).ToList();
            list.Items.Cast<ListViewItem>().Single(listItem => listItem.Text == text).Selected = true;
            edit.ClosePopup();
            return rows;
        }

        /// <summary>
        /// Checks the role by its name on an item's Roles page; where the page shows the roles the
        /// item inherits, its usage button switches to the item's own roles first.
        /// </summary>
        public static void PickRole(Control rolesPage, Guid roleId)
        {
            CheckedListBox roles = Field<CheckedListBox>(rolesPage, "m_Roles");
            if (!roles.Enabled)
                Field<DevExpress.XtraEditors.DropDownButton>(rolesPage.FindForm(), "dropDownButtonDefault").PerformClick();
            roles.SetItemChecked(roles.FindStringExact(NodeRolesAccessor.GetNodeRole(roleId).Text), true);
        }

        /// <summary>The nodes and all their child nodes, each before its children.</summary>
        public static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>The controls inside the parent and all their child controls, each before its children.</summary>
        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in AllControls(control))
                    yield return child;
            }
        }

        /// <summary>Clicks the first enabled, visible button with that text inside the parent (none: nothing happens).</summary>
        public static void Click(Control parent, string text)
        {
            AllControls(parent).OfType<IButtonControl>().FirstOrDefault(button => ((Control)button).Text == text && ((Control)button).Enabled && ((Control)button).Visible)?.PerformClick();
        }

        /// <summary>
        /// Answers the next message box that opens with the answer (call it before the step that shows it);
        /// its caption and text are added to shown.
        /// </summary>
        public static void AnswerMessageBox(DialogResult answer, List<string> shown = null)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(openForm => openForm.Modal && openForm.Visible && openForm.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                timer.Dispose();
                shown?.Add(box.Text + ": " + Field<string>(box, "msgbox_text"));
                box.DialogResult = answer;
            };
            timer.Start();
        }

        /// <summary>Selects the item's node alone, its parents expanded; returns the node.</summary>
        public static TreeListNode Select(TreeList tree, Guid itemId)
        {
            TreeListNode node = TreeListHelper.GetNodeById(tree.Nodes, itemId);
            for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                parent.Expanded = true;
            Select(tree, node);
            return node;
        }

        /// <summary>Focuses and selects the node alone.</summary>
        public static void Select(TreeList tree, TreeListNode node)
        {
            tree.ClearSelection();
            tree.FocusedNode = node;
            tree.SelectNode(node);
        }

        /// <summary>
        /// Drags the node (with the selection it belongs to) onto the middle of the target as the mouse
        /// does: the tree's view raises DragOver, then DragDrop.
        /// </summary>
        public static void Drag(TreeList tree, TreeListNode node, TreeListNode target)
        {
            FieldInfo dragNodes = typeof(TreeList).GetField("m_DragNodes", BindingFlags.Instance | BindingFlags.NonPublic);
            dragNodes.SetValue(tree, tree.Selection.Contains(node) ? tree.Selection.ToList() : new List<TreeListNode> { node });
            TreeNode targetView = (TreeNode)typeof(TreeListNode).GetProperty("ViewNode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
            Rectangle bounds = targetView.Bounds;
            Point point = targetView.TreeView.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            DragEventArgs args = new DragEventArgs(new DataObject(typeof(TreeListNode).FullName, node), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
            try
            {
                Call(tree, "View_DragOver", targetView.TreeView, args);
                Call(tree, "View_DragDrop", targetView.TreeView, args);
            }
            finally
            {
                dragNodes.SetValue(tree, null);
            }
        }
    }

    /// <summary>
    /// Answers every message box that opens with the answer (OK unless given; Yes closes one with an OK
    /// button too) while it lives, and keeps their texts.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer m_Timer = new Timer { Interval = 200 };

        public MessageBoxes(DialogResult answer = DialogResult.OK)
        {
            m_Timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(openForm => openForm.Modal && openForm.Visible && openForm.GetType().Name == "MessageBoxForm").ToList())
                {
                    Texts.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                    box.DialogResult = answer;
                }
            };
            m_Timer.Start();
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }
}
