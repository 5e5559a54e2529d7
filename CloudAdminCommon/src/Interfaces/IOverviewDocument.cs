/*
 * Declares how the overview is updated: thumbnails are refreshed or removed per connection
 * document, size, toolbar position and back color can change, and ThumbnailSelected reports a
 * chosen thumbnail.
 */
using System.Drawing;
using CloudAdminAPI.DataObjects;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Interfaces
{
    /// <summary>The overview document that shows a thumbnail of every open connection.</summary>
    public interface IOverviewDocument
    {
        void SetBackColor(Color color);
        void RefreshThumbnail(IConnectionDocument connDoc);
        void RemoveThumbnail(IConnectionDocument connDoc);
        void ChangeThumbnailSize(ThumbnailSize thumbnailSize);
        void ChangeToolbarPosition(ToolbarPosition toolbarPosition);
        ThumbnailSelectedDelegate ThumbnailSelected { get; set; }
    }
}
