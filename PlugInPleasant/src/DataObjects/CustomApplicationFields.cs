namespace PlugInPleasant.DataObjects
{
  /// <summary>
  /// Benutzerdefinierte Felder.
  /// </summary>
  public class CustomApplicationFields
  {
  }
}
