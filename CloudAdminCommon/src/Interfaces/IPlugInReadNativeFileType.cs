using System;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>
    /// A plug-in that reads connection files of another program (e.g. ".rdp").
    /// </summary>
    public interface IPlugInReadNativeFileType
    {
        bool SupportFileType(string fileType);

        /// <summary>Reads the file and stores the connection below parentId.</summary>
        bool ReadNativeConnectionFile(string filename, string fileType, Guid parentId, ref string errors, object options);

        /// <summary>Reads the file into a connection parameter without storing it.</summary>
        ConnectionParameter GetConnectionParameterFromFile(string filename, ref string errors);
    }
}
