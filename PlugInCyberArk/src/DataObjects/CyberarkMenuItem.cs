/*
 * Carries a menu entry's tag object, a list of Guid ids and a connect-as flag. The constructor
 * sets all three, and each stays settable afterwards.
 */
using System;
using System.Collections.Generic;

namespace PlugInCyberArk.DataObjects
{
    public class CyberarkMenuItem
    {
        public object Tag { get; set; }
        public List<Guid> Ids { get; set; }
        public bool ConnectAs { get; set; }

        public CyberarkMenuItem(object tag, List<Guid> ids, bool connectAs)
        {
            this.Tag = tag;
            this.Ids = ids;
            this.ConnectAs = connectAs;
        }
    }
}
