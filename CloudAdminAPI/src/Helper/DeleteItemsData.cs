using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace CloudAdminAPI.Helper
{
    /// <summary>
    /// Argument of the background worker that deletes items: the ids, the UI culture for the
    /// progress texts and the worker that reports the progress.
    /// </summary>
    public class DeleteItemsData
    {
        public DeleteItemsData(List<Guid> ids, CultureInfo currentCulture, BackgroundWorker bgw)
        {
            Ids = ids;
            CurrentCulture = currentCulture;
            Bgw = bgw;
        }

        public List<Guid> Ids { get; }
        public CultureInfo CurrentCulture { get; }
        public BackgroundWorker Bgw { get; }
    }
}
