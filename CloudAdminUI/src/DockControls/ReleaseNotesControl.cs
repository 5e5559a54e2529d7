/*
 * Lists the release notes embedded in a resource assembly loaded from the application directory,
 * and shows the focused note as HTML styled with one shared stylesheet. The constructor loads the
 * assembly and reads the CSS. LoadAllReleases then scans the resource names, builds
 * ReleaseVersionInfo entries, sorts them with MySorter, binds them to a grid grouped by main
 * release and shows the first note. Each focus change rebuilds a resource name from the row's
 * MainRelease and ReleaseName and passes that note, with the CSS, to the HTML control. The
 * filename, the assembly and cssContent must be set before LoadAllReleases runs, because the scan
 * and the first display both read them.
 */
using CloudAdminCommon.DataObjects;
using CloudAdminCommon.Helper;
using CloudAdminUI.Properties;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;

namespace CloudAdminUI.DockControls
{
  public class ReleaseNotesControl : XtraUserControl
  {
    private Assembly assembly;
    private IContainer components;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnMainRelease;
    private HtmlContentControl htmlContentControl1;
    private string cssContent = string.Empty;
    private string filename = string.Empty;

    /// <summary>
    /// The order of these steps matters: filename filters the resource names and ends every note
    /// path, so it has to be set before LoadAllReleases.
    /// </summary>
    public ReleaseNotesControl()
    {
      InitializeComponent();
      LocalizeControls();
      filename = Resources.ReleaseNotes_Filename;
      // The path is resolved against the application base directory.
      assembly = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudAdminResources.dll"));

      // Load css template
      cssContent = ReadEmbeddedResource(@"CloudAdminResources.ReleaseNotes.ReleaseNotes.css");

      LoadAllReleases();
      HelpRequested += ComputerLogControl_HelpRequested;
      gridView1.FocusedRowChanged += GridView1_FocusedRowChanged;
    }

    private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      // Group rows have negative handles, so only data rows load a note.
      if (e.FocusedRowHandle < 0)
      {
        return;
      }
      DataRow selectedRow = gridView1.GetFocusedDataRow();
      // The grid shows the DisplayText column, but the resource path is built from ReleaseName, so
      // that value is read from the underlying data row.
      string mainRelease = selectedRow["MainRelease"].ToString();
      string release = selectedRow["ReleaseName"].ToString();
      // LoadAllReleases stripped the underscore from MainRelease, so it is put back here. For
      // example, the resource segment "_7" was listed as "7" and becomes "._7." again.
      string filepath = $@"CloudAdminResources.ReleaseNotes._{mainRelease}.{release}.{filename}";
      htmlContentControl1.HtmlTemplate.Set(ReadEmbeddedResource(filepath), cssContent);
    }

    private void ComputerLogControl_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      HelpFileCaller.OpenHelpTopic(HelpTopicIds.SearchDocuments);
    }

    private void LocalizeControls()
    {
    }

    /// <summary>
    /// Reads the whole resource as text. A name that matches no resource gives a null stream, and
    /// the StreamReader constructor then throws ArgumentNullException.
    /// </summary>
    private string ReadEmbeddedResource(string resourceName)
    {
      using (Stream stream = assembly.GetManifestResourceStream(resourceName))
      {
        using (StreamReader reader = new StreamReader(stream))
        {
          return reader.ReadToEnd();
        }
      }
    }

    private void LoadAllReleases()
    {
      List<ReleaseVersionInfo> releaseList = new List<ReleaseVersionInfo>();
      string[] allResourceNames = assembly.GetManifestResourceNames();
      // A note must contain filename in its name and have "ReleaseNotes" as its second dot
      // segment. parts[2] is the main release and parts[3] is the release name.
      foreach (string rn in allResourceNames)
      {
        if (rn.Contains(filename))
        {
          string[] parts = rn.Split('.');  // because of bug in VS2017 that does not allow any _ in namespace name, they will be transformet into .
          if (parts[1].Equals("ReleaseNotes"))
          {
            ReleaseVersionInfo info = new ReleaseVersionInfo();
            // Replace removes every underscore in the segment, not only the leading one.
            info.MainRelease = parts[2].Replace("_", "");
            info.ReleaseName = parts[3];
            releaseList.Add(info);
          }
        }
      }
      // MySorter orders entries only by ReleaseName. The grid's own descending sort on MainRelease
      // sets the order of the groups.
      releaseList.Sort(new MySorter());
      DataTable dtNone = DataTableHelper.ToDataTable(releaseList);
      gridControl1.DataSource = dtNone;
      try
      {
        // -1 is the first group row, so this opens the top main release and focuses handle 0.
        gridView1.ExpandGroupRow(-1);
        gridView1.SelectRow(0);
        gridView1.FocusedRowHandle = 0;
        // Called directly so a note is shown even when no focus change event is raised.
        GridView1_FocusedRowChanged(null, new FocusedRowChangedEventArgs(-1, 0));
      }
      catch
      {
        // we don't want a crash, if anything Useful does not happen here
      }
    }

    /// <summary>
    /// Walks up the parent chain until it reaches a DockPanel or a control with no parent. It
    /// returns null if no DockPanel is found.
    /// </summary>
    private DockPanel MyDockPanel
    {
      get
      {
        System.Windows.Forms.Control parent = this;
        while (parent.Parent != null && !(parent is DockPanel))
        {
          parent = parent.Parent;
        }
        if (parent is DockPanel panel)
        {
          return panel;
        }
        return null;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Code inside designer region

    private void InitializeComponent()
    {
      gridControl1 = new DevExpress.XtraGrid.GridControl();
      gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      gridColumnMainRelease = new DevExpress.XtraGrid.Columns.GridColumn();
      gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
      htmlContentControl1 = new HtmlContentControl();
      ((ISupportInitialize)gridControl1).BeginInit();
      ((ISupportInitialize)gridView1).BeginInit();
      ((ISupportInitialize)htmlContentControl1).BeginInit();
      SuspendLayout();
      // 
      // gridControl1
      // 
      gridControl1.Dock = System.Windows.Forms.DockStyle.Left;
      gridControl1.Location = new System.Drawing.Point(0, 0);
      gridControl1.MainView = gridView1;
      gridControl1.Name = "gridControl1";
      gridControl1.Size = new System.Drawing.Size(262, 504);
      gridControl1.TabIndex = 0;
      gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
      // 
      // gridView1
      // 
      gridView1.Appearance.GroupRow.BackColor = System.Drawing.Color.Transparent;
      gridView1.Appearance.GroupRow.ForeColor = System.Drawing.SystemColors.HotTrack;
      gridView1.Appearance.GroupRow.Options.UseBackColor = true;
      gridView1.Appearance.GroupRow.Options.UseForeColor = true;
      gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.SystemColors.ControlDark;
      gridView1.Appearance.HeaderPanel.FontStyleDelta = System.Drawing.FontStyle.Bold;
      gridView1.Appearance.HeaderPanel.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
      gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
      gridView1.Appearance.HeaderPanel.Options.UseFont = true;
      gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
      gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumnMainRelease, gridColumnName });
      gridView1.GridControl = gridControl1;
      gridView1.GroupCount = 1;
      gridView1.GroupFormat = "[#image]{1} {2}";
      gridView1.Name = "gridView1";
      gridView1.OptionsBehavior.ReadOnly = true;
      gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      gridView1.OptionsView.ShowGroupPanel = false;
      gridView1.OptionsView.ShowIndicator = false;
      gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(gridColumnMainRelease, DevExpress.Data.ColumnSortOrder.Descending) });
      // 
      // gridColumnMainRelease
      // 
      gridColumnMainRelease.Caption = "MainRelease";
      gridColumnMainRelease.FieldName = "MainRelease";
      gridColumnMainRelease.Name = "gridColumnMainRelease";
      gridColumnMainRelease.OptionsColumn.ReadOnly = true;
      gridColumnMainRelease.Visible = true;
      gridColumnMainRelease.VisibleIndex = 1;
      // 
      // gridColumnName
      // 
      gridColumnName.Caption = "Release";
      gridColumnName.FieldName = "DisplayText";
      gridColumnName.Name = "gridColumnName";
      gridColumnName.OptionsColumn.AllowEdit = false;
      gridColumnName.OptionsColumn.ReadOnly = true;
      gridColumnName.Visible = true;
      gridColumnName.VisibleIndex = 0;
      // 
      // htmlContentControl1
      // 
      htmlContentControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      htmlContentControl1.Location = new System.Drawing.Point(262, 0);
      htmlContentControl1.Name = "htmlContentControl1";
      htmlContentControl1.Padding = new System.Windows.Forms.Padding(10);
      htmlContentControl1.Size = new System.Drawing.Size(348, 504);
      htmlContentControl1.TabIndex = 1;
      // 
      // ReleaseNotesControl
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(htmlContentControl1);
      Controls.Add(gridControl1);
      Name = "ReleaseNotesControl";
      Size = new System.Drawing.Size(610, 504);
      ((ISupportInitialize)gridControl1).EndInit();
      ((ISupportInitialize)gridView1).EndInit();
      ((ISupportInitialize)htmlContentControl1).EndInit();
      ResumeLayout(false);
    }

    #endregion
  }

  /// <summary>
  /// LoadAllReleases uses this to order the release list before it is bound to the grid.
  /// </summary>
  internal class MySorter : IComparer<ReleaseVersionInfo>
  {
    /// <summary>
    /// Two patch names compare by number, so "Patch9" comes before "Patch10", which a string
    /// compare would reverse. Anything else, or a non-numeric remainder, falls back to
    /// culture-sensitive string order.
    /// </summary>
    public int Compare(ReleaseVersionInfo x, ReleaseVersionInfo y)
    {
      if (x.ReleaseName.Contains("Patch") && y.ReleaseName.Contains("Patch"))
      {
        string patchx = x.ReleaseName.Replace("Patch", string.Empty);
        string patchy = y.ReleaseName.Replace("Patch", string.Empty);
        try
        {
          // For example, "Patch10" becomes "10" and parses to 10. Replace removes every occurrence
          // of "Patch", so "HotPatch2" leaves "Hot2". That fails to parse, as does a number too
          // large for int, and the exception sends the comparison to the string fallback.
          int px = Convert.ToInt32(patchx);
          int py = Convert.ToInt32(patchy);
          return px.CompareTo(py);
        }
        catch
        {
          // go back to string compare for any weird release name
        }
      }
      return x.ReleaseName.CompareTo(y.ReleaseName);
    }
  }
}
