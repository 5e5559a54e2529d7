/*
 * Records how a properties set is used for one item: item, user, properties set and usage type.
 * TransformPSObjects fills all four from an IPropertiesItemUsage; until then the Guids are
 * Guid.Empty and UsageType holds the enum's zero value.
 */
using System;
using CloudAdminAPI.DataObjects;

namespace CloudAdminPSModule.PSDataObjects {
    public class RDPropertiesItemUsage {
        private Guid m_ItemId;
        public Guid ItemId {
            get { return m_ItemId; }
            set { m_ItemId = value; }
        }
        private Guid m_UserId;
        public Guid UserId {
            get { return m_UserId; }
            set { m_UserId = value; }
        }
        private Guid m_PropertiesId;
        public Guid PropertiesId {
            get { return m_PropertiesId; }
            set { m_PropertiesId = value; }
        }
        private PropertiesUsageTypes m_UsageType;
        public PropertiesUsageTypes UsageType {
            get { return m_UsageType; }
            set { m_UsageType = value; }
        }
    }
}
