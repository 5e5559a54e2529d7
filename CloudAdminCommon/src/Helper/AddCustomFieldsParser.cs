using CloudAdminCommon.Access;
using CloudAdminCommon.DataObjects;

namespace CloudAdminCommon.Helper
{
    /// <summary>
    /// Replaces the connection's custom fields in a text: %Custom1% to %Custom3%, and each field
    /// also under its caption from the environment settings (e.g. %Location%).
    /// </summary>
    public class AddCustomFieldsParser
    {
        public string CheckVars(string text, ConnectionParameter connParams)
        {
            if (string.IsNullOrEmpty(text) || connParams == null || connParams.ConnectionProperties == null)
                return text;
            ConnectionCustomFieldsSettings captions = ConfigDataAccessor.CustomFieldsSettings;
            string[] names = { captions.Custom1Text, captions.Custom2Text, captions.Custom3Text };
            string[] values = { connParams.ConnectionProperties.Custom1, connParams.ConnectionProperties.Custom2, connParams.ConnectionProperties.Custom3 };
            for (int i = 0; i < values.Length; i++)
            {
                text = VariableParser.Replace(text, "%Custom" + (i + 1) + "%", values[i] ?? string.Empty);
                if (!string.IsNullOrEmpty(names[i]))
                    text = VariableParser.Replace(text, "%" + names[i] + "%", values[i] ?? string.Empty);
            }
            return text;
        }
    }
}
