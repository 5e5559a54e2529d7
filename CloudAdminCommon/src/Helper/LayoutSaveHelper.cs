/*
 * Turns column settings into a small XML text, one Column element per column under a Layout root,
 * and keeps it in a list of LayoutControlData entries keyed by the control's enum name. Save and
 * Read work on that list. The restore methods parse the text and copy visibility, width and
 * position back onto columns matched by field name. Unreadable text is logged and ignored, so a
 * damaged entry leaves the control's current layout in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Stores the column layout (visibility, order, width) and the filter of trees and grids in
    /// the user settings (ConfigDataAccessor.LayoutControlSettings), one entry per control.
    /// </summary>
    public static class LayoutSaveHelper
    {
        /// <summary>The controls whose layout is stored.</summary>
        public enum LayoutControlIds
        {
            /// <summary>
            /// Entries are found by the member's ToString, so renaming a member leaves its stored
            /// layout unread.
            /// </summary>
            NavigationControl,
            LayoutsViewsControl,
            Find,
            SecurityGroups
        }

        /// <summary>Set before a restart that must not store the layouts open now (after a reset).</summary>
        public static bool DoNotSave { get; set; }

        public static void SaveTreeListLayout(TreeList treeList, LayoutControlIds controlId)
        {
            Save(controlId, GetTreeListLayout(treeList));
        }

        public static void RestoreTreeListLayout(TreeList treeList, LayoutControlIds controlId)
        {
            RestoreTreeListLayout(treeList, Read(controlId));
        }

        /// <summary>The layout of the tree as an XML text.</summary>
        public static string GetTreeListLayout(TreeList treeList)
        {
            // The Filter attribute is stored as empty for a null filter; each column adds
            // FieldName, Visible, VisibleIndex and Width.
            XElement root = new XElement("Layout", new XAttribute("Filter", treeList.ActiveFilterString ?? string.Empty));
            foreach (TreeListColumn column in treeList.Columns)
            {
                root.Add(ColumnElement(column.FieldName, column.Visible, column.VisibleIndex, column.Width));
            }
            return root.ToString();
        }

        /// <summary>Applies a layout made by GetTreeListLayout; an empty or unreadable text changes nothing.</summary>
        public static void RestoreTreeListLayout(TreeList treeList, string layoutXml)
        {
            XElement root = Parse(layoutXml);
            if (root == null)
                return;
            foreach (XElement element in root.Elements("Column"))
            {
                // Columns the tree no longer has are skipped, and columns missing from the text
                // keep their current settings. Each entry needs all of its attributes; a missing
                // one makes the cast throw.
                TreeListColumn column = treeList.Columns[(string)element.Attribute("FieldName")];
                if (column == null)
                    continue;
                column.Visible = (bool)element.Attribute("Visible");
                column.Width = (int)element.Attribute("Width");
                // Visibility is set before the index, and the index is set only for visible
                // columns, so hidden columns keep their own index.
                if (column.Visible)
                    column.VisibleIndex = (int)element.Attribute("VisibleIndex");
            }
            // The filter is applied after the columns.
            treeList.ActiveFilterString = (string)root.Attribute("Filter") ?? string.Empty;
        }

        public static void SaveGridLayout(GridView gridView, LayoutControlIds controlId)
        {
            // Unlike the tree layout, no filter is stored for grids.
            XElement root = new XElement("Layout");
            foreach (GridColumn column in gridView.Columns)
            {
                root.Add(ColumnElement(column.FieldName, column.Visible, column.VisibleIndex, column.Width));
            }
            Save(controlId, root.ToString());
        }

        public static void RestoreGridLayout(GridView gridView, LayoutControlIds controlId)
        {
            XElement root = Parse(Read(controlId));
            if (root == null)
                return;
            foreach (XElement element in root.Elements("Column"))
            {
                string fieldName = (string)element.Attribute("FieldName");
                // Every grid column with the field name gets the entry. Unlike the tree restore,
                // VisibleIndex is set even for hidden columns.
                foreach (GridColumn column in gridView.Columns)
                {
                    if (column.FieldName != fieldName)
                        continue;
                    column.Visible = (bool)element.Attribute("Visible");
                    column.VisibleIndex = (int)element.Attribute("VisibleIndex");
                    column.Width = (int)element.Attribute("Width");
                }
            }
        }

        private static XElement ColumnElement(string fieldName, bool visible, int visibleIndex, int width)
        {
            return new XElement("Column",
                new XAttribute("FieldName", fieldName ?? string.Empty),
                new XAttribute("Visible", visible),
                new XAttribute("VisibleIndex", visibleIndex),
                new XAttribute("Width", width));
        }

        private static XElement Parse(string layoutXml)
        {
            // Null or empty text returns null without logging; only text that fails to parse is
            // logged.
            if (string.IsNullOrEmpty(layoutXml))
                return null;
            try
            {
                return XElement.Parse(layoutXml);
            }
            catch (Exception ex)
            {
                TraceHelper.LogTraceEntry("Layout could not be read: " + ex.Message);
                return null;
            }
        }

        private static string Read(LayoutControlIds controlId)
        {
            // Takes the first entry with the control's name, or null when there is none.
            LayoutControlData data = ConfigDataAccessor.LayoutControlSettings.Find(cp => cp.ControlId == controlId.ToString());
            return data != null ? data.LayoutXml : null;
        }

        private static void Save(LayoutControlIds controlId, string layoutXml)
        {
            // With DoNotSave set, nothing is written, while reading still works.
            if (DoNotSave)
                return;
            List<LayoutControlData> settings = ConfigDataAccessor.LayoutControlSettings;
            // Removing every entry for the control before adding keeps exactly one entry per
            // control. The whole list is then written back through the setter.
            settings.RemoveAll(cp => cp.ControlId == controlId.ToString());
            settings.Add(new LayoutControlData { ControlId = controlId.ToString(), LayoutXml = layoutXml });
            ConfigDataAccessor.LayoutControlSettings = settings;
        }
    }
}
