/*
 * Enumerates four named field-mapping options; no behaviour is attached to them here.
 */
using System.Windows.Forms;

using Newtonsoft.Json;

namespace PlugInBeyond.DataObjects
{
    public enum BeyondFieldMapping
    {
        NameName,
        NameDomain_Name,
        Name_DomainDestination,
        Name_DomainDescription
    }

}
