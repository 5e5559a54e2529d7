/*
 * Plug-in hook returning the IBaseImage objects it supplies.
 */
using System.Collections.Generic;

namespace CloudAdminAPI.Interfaces
{
    public interface IPlugInImages
    {
        List<IBaseImage> GetPlugInImages();
    }
}
