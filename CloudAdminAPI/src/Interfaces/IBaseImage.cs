/*
 * Read-only contract pairing an image Guid with a DevExpress SvgImage and a name.
 */
using System;
using DevExpress.Utils.Svg;

namespace CloudAdminAPI.Interfaces
{
    public interface IBaseImage
    {
        Guid ImageId { get; }
        SvgImage SvgImage { get; }
        string Name { get; }
    }
}
