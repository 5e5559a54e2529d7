/*
 * Copies a list of IBaseItem into a new List<BaseItem> by casting each element in order.
 */
using System.Collections.Generic;
using CloudAdminAPI.DataObjects;
using CloudAdminAPI.Interfaces;

namespace CloudAdminDataAccess
{
    public class ExportHelper
    {
        public static List<BaseItem> ConvertIBaseItemList(List<IBaseItem> items)
        {
            List<BaseItem> results = new List<BaseItem>();
            foreach(IBaseItem item in items)
            {
                // Any element that is not a BaseItem throws InvalidCastException, while null
                // elements are added as null.
                results.Add((BaseItem)item);
            }
            return results;
        }
    }
}
