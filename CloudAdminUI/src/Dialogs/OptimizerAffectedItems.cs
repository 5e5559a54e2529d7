namespace CloudAdminUI.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using CloudAdminAPI.Access;
    using CloudAdminAPI.DataObjects;
    using CloudAdminAPI.Interfaces;

    using CloudAdminCommon.Access;

    /// <summary>
    /// Lists the items a data optimizer step found (and would change), with their type and
    /// description; for property findings also the property page.
    /// </summary>
    public class OptimizerAffectedItems : GridListDialogBase
    {
        private readonly DataTable m_Table = new DataTable();
        private bool m_CategoryShown;

        public OptimizerAffectedItems()
            : base(Properties.Resources.OptimizerAffectedItems_Title, null)
        {
            this.AddColumn("Text", Properties.Resources.AffectedItems_Text, 180);
            this.AddColumn("Type", Properties.Resources.AffectedItems_Type, 100);
            this.AddColumn("Description", Properties.Resources.AffectedItems_Description, 180);
            this.AddColumn("ItemId", Properties.Resources.AffectedItems_ItemId, 240);

            m_Table.Columns.Add("Text", typeof(string));
            m_Table.Columns.Add("Type", typeof(string));
            m_Table.Columns.Add("Description", typeof(string));
            m_Table.Columns.Add("ItemId", typeof(Guid));
            m_Table.Columns.Add("PropertyCategory", typeof(string));
            this.gridControl.DataSource = m_Table;
        }

        /// <summary>
        /// Adds a row per item id (items that no longer exist show only their id).
        /// </summary>
        public void FillList(List<Guid> ids)
        {
            foreach (Guid id in ids)
            {
                this.AddRow(id, string.Empty);
            }
            this.gridControl.DataSource = m_Table;
        }

        /// <summary>
        /// Adds a row per property data: its item and its property page.
        /// </summary>
        public void FillExtendedList(List<PropertiesItemData> extendedIds)
        {
            if (!m_CategoryShown)
            {
                this.AddColumn("PropertyCategory", Properties.Resources.AffectedItems_PropertyCategory, 150);
                m_CategoryShown = true;
            }
            foreach (PropertiesItemData data in extendedIds)
            {
                INodeRoleProperties page = NodeRolePropertiesAccessor.GetNodeTypeProperty(data.PropertiesId);
                this.AddRow(data.ItemId, page != null ? page.Text : data.PropertiesId.ToString());
            }
            this.gridControl.DataSource = m_Table;
        }

        private void AddRow(Guid id, string propertyCategory)
        {
            IBaseItem item = DataAccessor.BaseItemGet(id);
            INodeType type = item != null ? NodeTypesAccessor.GetNodeType(item.NodeTypeId) : null;
            m_Table.Rows.Add(item != null ? item.Text : string.Empty,
                             type != null ? type.Text : string.Empty,
                             item != null ? item.Description : string.Empty,
                             id,
                             propertyCategory);
        }
    }
}
