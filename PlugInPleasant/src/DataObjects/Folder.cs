namespace PlugInPleasant.DataObjects
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Ordner / Container für Eintragsgruppen (CredentialGroup).
  /// </summary>
  public class Folder : ICloneable
  {
    /// <summary>
    /// Guid.Empty marks a folder that could not be read.
    /// </summary>
    public Guid Id = Guid.Empty;
    public Guid ParentId = Guid.Empty;
    public string Name = string.Empty;
    public string Notes = string.Empty;
    public List<Folder> Children;
    public List<Credential> Credentials;
    /// <summary>
    /// Sitzung: Prüft, ob diese Objekte gleich sind.
    /// </summary>
    /// 
    /// <param name="obj">Das zu prüfende Objekt</param>
    /// 
    /// <returns>true = gleich</returns>
    public override bool Equals(object obj)
    {
      // If parameter is null, return false. 
      if (!(obj is Folder))
        return false;
      Folder item = (Folder)obj;

      // Equality uses the Id only, so name and children are ignored.
      return item.Id.Equals(this.Id);
    }

    /// <summary>
    /// Sitzung: Errechnet den Hash-Code. 
    /// </summary>
    /// 
    /// <returns>
    /// Der Hash-Code für den Eintrag.
    /// </returns>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Sitzung: Klont diese Instanz. 
    /// </summary>
    /// 
    /// <returns>
    /// Die Kopie dieses Objekts. 
    /// </returns>
    public object Clone()
    {
      // Copies only the scalar fields. Children and Credentials stay null, and the folder dialog
      // depends on that to fill Children itself.
      return new global::PlugInPleasant.DataObjects.Folder()
      {
        Id = this.Id,
        ParentId = this.ParentId,
        Name = this.Name,
        Notes = this.Notes
      };
    }
  }
}
