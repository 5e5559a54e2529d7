using System;
using System.Collections.Generic;

namespace CloudAdminCommon.DataObjects
{
    /// <summary>
    /// Last position of a connection window (NodeRolePropertyIds.BaseSizePosition), per user.
    /// </summary>
    [Serializable]
    public class SizeAndPositionProperties
    {
        public int X { get; set; }
        public int Y { get; set; }
        
        /// <summary>Same position as another SizeAndPositionProperties; false for null or other objects.</summary>
        public override bool Equals(object obj)
        {
            SizeAndPositionProperties other = obj as SizeAndPositionProperties;
            return other != null && other.X == X && other.Y == Y;
        }
        
        public override int GetHashCode()
        {
            return X ^ (Y << 16);
        }
    }
}
