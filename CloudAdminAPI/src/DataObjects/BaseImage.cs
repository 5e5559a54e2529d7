/*
 * Holds one image record for the IBaseImage interface: a Guid key, a DevExpress SvgImage and a
 * name. The properties store and return values directly, and the SvgImage is kept by reference.
 */
using System;
using DevExpress.Utils.Svg;

namespace CloudAdminAPI.DataObjects
{
    public class BaseImage : CloudAdminAPI.Interfaces.IBaseImage
    {

        private Guid m_ImageId;
        private SvgImage m_SvgImage;
        private string m_Name;

        public Guid ImageId
        {
            get { return m_ImageId; }
            set { m_ImageId = value; }
        }

        public SvgImage SvgImage
        {
            get { return m_SvgImage; }
            set { m_SvgImage = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}
