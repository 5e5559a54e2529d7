/*
 * A property page for an external application item: program path, arguments, working folder,
 * whether it starts through the shell, whether and how long to wait for it to exit, and whether to
 * embed its window and within what wait times. The constructor lays out nine rows through
 * PropertiesPageLayout. The setter copies an ExtAppProperties into the editors and the getter
 * writes them back into the same object. The page does not tie the wait fields to their check
 * boxes or check that the minimum embed time stays below the maximum, so every value is stored as
 * entered.
 */
using System.Windows.Forms;
using CloudAdminAPI.Interfaces;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraEditors;

namespace CloudAdminCommon.Controls
{
    /// <summary>
    /// Property page of an external application item (NodeRolePropertyIds.ExtAppProperties):
    /// program, arguments, working folder, how it is started, waited for and embedded.
    /// </summary>
    public class ExtAppPropertiesControl : XtraUserControl, IPropertiesControl
    {
        private ExtAppProperties m_Properties = new ExtAppProperties();
        private readonly TextEdit m_Filename = new TextEdit();
        private readonly TextEdit m_Arguments = new TextEdit();
        private readonly TextEdit m_WorkingDir = new TextEdit();
        private readonly CheckEdit m_StartAsShellProcess = new CheckEdit();
        private readonly CheckEdit m_WaitForExit = new CheckEdit();
        /// <summary>
        /// Upper bound 86400; in the seconds named by the row label, that is one day.
        /// </summary>
        private readonly NumericUpDown m_MaxWaitTimeExit = PropertiesPageLayout.Number(0, 86400);
        private readonly CheckEdit m_TryToIntegrate = new CheckEdit();
        /// <summary>
        /// Both embed waits take the same 0 to 86400 bounds; their unit is not labelled on the
        /// page.
        /// </summary>
        private readonly NumericUpDown m_MinWaitTimeIntegrate = PropertiesPageLayout.Number(0, 86400);
        private readonly NumericUpDown m_MaxWaitTimeIntegrate = PropertiesPageLayout.Number(0, 86400);

        public ExtAppPropertiesControl()
        {
            // The labels describe ExtAppProperties flags; how they are used is decided by the code
            // that starts the program.
            m_StartAsShellProcess.Text = "Start through the shell";
            m_WaitForExit.Text = "Wait until the application ends";
            m_TryToIntegrate.Text = "Embed the application's window in a tab";
            PropertiesPageLayout.Row(this, 0, "Program:", m_Filename);
            PropertiesPageLayout.Row(this, 1, "Arguments:", m_Arguments);
            PropertiesPageLayout.Row(this, 2, "Working folder:", m_WorkingDir);
            PropertiesPageLayout.Row(this, 3, null, m_StartAsShellProcess);
            PropertiesPageLayout.Row(this, 4, null, m_WaitForExit);
            PropertiesPageLayout.Row(this, 5, "Wait at most (s):", m_MaxWaitTimeExit);
            PropertiesPageLayout.Row(this, 6, null, m_TryToIntegrate);
            PropertiesPageLayout.Row(this, 7, "Embed after at least:", m_MinWaitTimeIntegrate);
            PropertiesPageLayout.Row(this, 8, "Embed within at most:", m_MaxWaitTimeIntegrate);
        }

        public object Properties
        {
            get
            {
                // Program, arguments and folder are stored exactly as typed, with no check that
                // the path exists.
                m_Properties.Filename = m_Filename.Text;
                m_Properties.Arguments = m_Arguments.Text;
                m_Properties.WorkingDir = m_WorkingDir.Text;
                m_Properties.StartAsShellProcess = m_StartAsShellProcess.Checked;
                m_Properties.WaitForExit = m_WaitForExit.Checked;
                // The decimal Value turns into int exactly, because the editor holds whole numbers
                // within int range.
                m_Properties.MaxWaitTimeExit = (int)m_MaxWaitTimeExit.Value;
                m_Properties.TryToIntegrate = m_TryToIntegrate.Checked;
                m_Properties.MinWaitTimeIntegrate = (int)m_MinWaitTimeIntegrate.Value;
                m_Properties.MaxWaitTimeIntegrate = (int)m_MaxWaitTimeIntegrate.Value;
                return m_Properties;
            }
            set
            {
                // A null or wrongly typed value gives a default ExtAppProperties, so the getter
                // never returns null.
                m_Properties = value as ExtAppProperties ?? new ExtAppProperties();
                m_Filename.Text = m_Properties.Filename;
                m_Arguments.Text = m_Properties.Arguments;
                m_WorkingDir.Text = m_Properties.WorkingDir;
                m_StartAsShellProcess.Checked = m_Properties.StartAsShellProcess;
                m_WaitForExit.Checked = m_Properties.WaitForExit;
                // A stored wait outside the editor's range makes NumericUpDown throw when Value is
                // set.
                m_MaxWaitTimeExit.Value = m_Properties.MaxWaitTimeExit;
                m_TryToIntegrate.Checked = m_Properties.TryToIntegrate;
                m_MinWaitTimeIntegrate.Value = m_Properties.MinWaitTimeIntegrate;
                m_MaxWaitTimeIntegrate.Value = m_Properties.MaxWaitTimeIntegrate;
            }
        }

        public bool ReadOnly
        {
            set { PropertiesPageLayout.SetReadOnly(this, value); }
        }
    }
}
