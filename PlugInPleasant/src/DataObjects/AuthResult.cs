namespace PlugInPleasant.DataObjects
{
  /// <summary>
  /// Ergebnis bei der Authentifizierung in Pleasant.
  /// </summary>
  public class AuthResult
  {
    /// <summary>
    /// Names follow the token response fields. expires_in is the lifetime in seconds.
    /// </summary>
    public string access_token { get; set; }
    public string token_type { get; set; }
    public int expires_in { get; set; }
  }
}
