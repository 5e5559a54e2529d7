/*
 * Declares encryption-level and color-depth options; leading underscores make names that begin
 * with digits valid identifiers.
 */
using CloudAdminAPI.Interfaces;

namespace PlugInICA.DataObjects {

    public enum ICAEncryptionTypes {
        Basic,
        _128BitLogon,
        _40Bit,
        _56Bit,
        _128Bit
    }

    public enum ICAColorDepthTypes {
        _16,
        _256,
        _16Bit,
        _24Bit,
        _32Bit
    }
}
