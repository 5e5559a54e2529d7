namespace PlugInPleasant.DataObjects
{
  using System;

  /// <summary>
  /// A credential entry of a Pleasant folder (api/v5/rest/folders/{id}, credential/{id}); the
  /// password is read on its own (credential/{id}/password).
  /// </summary>
  public class Credential
  {
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string Username { get; set; }

    public string Notes { get; set; }
  }
}
