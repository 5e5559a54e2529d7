using System;
using System.Collections.Generic;
using CloudAdminAPI.Interfaces;
using Microsoft.Win32;

namespace PlugInSSHTelnet.DataObjects
{
  /// <summary>
  /// Equality uses name, path, the Private flag and user id but not Data, so items with different
  /// bytes can still compare equal.
  /// </summary>
  [Serializable]
  public class KeyFileItem
  {
      bool m_Private = false;
      byte[] m_Data = null;

      public string KeyFileName
      {
          get { return m_KeyFileName; }
          set { m_KeyFileName = value; }
      }
    
      public string KeyFilePath
      {
          get { return m_KeyFilePath; }
          set { m_KeyFilePath = value; }
      }

      public bool Private
      {
          get { return m_Private; }
          set { m_Private = value; }
      }

      public Guid UserId
      {
          get { return m_UserId; }
          set { m_UserId = value; }
      }

      public byte[] Data
      {
          get { return m_Data; }
          set { m_Data = value; }
      }

      public override bool Equals(Object obj)
      {
          //Check for null and compare run-time types.
          if (obj == null || !(obj is KeyFileItem))
          {
              return false;
          }
          else
          {
              KeyFileItem kdi = (KeyFileItem)obj;
              return (this.KeyFileName.Equals(kdi.KeyFileName) && this.KeyFilePath.Equals(kdi.KeyFilePath) && this.Private.Equals(kdi.Private) && this.UserId.Equals(kdi.UserId));
          }
      }

      public override int GetHashCode()
      {
          return base.GetHashCode();
      }

      /// <summary>
      /// With these defaults a new item has no null name or path, and its user id starts as
      /// Guid.Empty.
      /// </summary>
      private string m_KeyFileName = String.Empty;
      private string m_KeyFilePath = String.Empty;
      private Guid m_UserId = Guid.Empty;
  }

  /// <summary>
  /// Both equality and ordering look only at Name; Items play no part.
  /// </summary>
  public class PuttySession : IComparable
  {
    public string Name = String.Empty;
    public List<PuttySessionItem> Items = new List<PuttySessionItem>();

    public override bool Equals(Object obj)
    {
      //Check for null and compare run-time types.
      if (obj == null || !(obj is PuttySession))
      {
        return false;
      }
      else
      {
        PuttySession ps = (PuttySession)obj;
        return (this.Name.Equals(ps.Name));
      }
    }

    public int CompareTo(object obj)
    {
      // Anything that is not a PuttySession, null included, sorts after this one.
      if (!(obj is PuttySession))
      {
        return -1;
      }

      PuttySession puttySession = obj as PuttySession;

      // This is a culture-aware comparison: "alpha" sorts before "Beta" here, where an ordinal
      // comparison would put "Beta" first.
      return (this.Name.CompareTo(puttySession.Name));
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }

  /// <summary>
  /// One named setting of a session; Kind keeps the registry value type beside the untyped Value
  /// and starts as None.
  /// </summary>
  public class PuttySessionItem
  {
    public string Name = String.Empty;
    public RegistryValueKind Kind = RegistryValueKind.None;
    public object Value;
  }

  public class SSHConnectionProperties : ICloneable, CloudAdminAPI.Interfaces.IMultiEditCustomizeProperties
  {
      /// <summary>
      /// Gets or sets the port.
      /// </summary>
      /// <value>The port.</value>
      public string Port = "22";

      /// <summary>
      /// Gets or sets the compression.
      /// </summary>
      /// <value>The compression.</value>
      public bool Compression;

      /// <summary>
      /// Gets or sets the PuTTY session.
      /// </summary>
      /// <value>The PuTTY session.</value>
      public string PuTTYSession = "Default Settings";

      /// <summary>
      /// Gets or sets the logfile.
      /// </summary>
      /// <value>The logfile.</value>
      public string Logfile = String.Empty;

      /// <summary>
      /// Kind of Log
      /// </summary>
      public enum SSHLogMode
      {
          SessionLog,
          SSHLog,
          SSHRawLog
      }

      /// <summary>
      /// Log mode
      /// </summary>
      public SSHLogMode LogMode = SSHLogMode.SessionLog;

      /// <summary>
      /// Remote command
      /// </summary>
      public string RemoteCommand = String.Empty;

      /// <summary>
      /// Using PseudoTerminal
      /// </summary>
      public bool PseudoTerminal;

      /// <summary>
      /// Implements the Equals function of the base type
      /// </summary>
      /// <param name="obj"></param>
      /// <returns></returns>
      public override bool Equals(Object obj)
      {
          // Check for null and compare run-time types.
          if (obj == null || !(obj is SSHConnectionProperties))
          {
              return false;
          }
          else
          {
              SSHConnectionProperties sshObj = (SSHConnectionProperties)obj;
              // All seven fields take part; a new field left out of this list would let two
              // differing objects compare equal.
              return (
                  this.Port.Equals(sshObj.Port) &&
                  this.Compression.Equals(sshObj.Compression) &&
                  this.PuTTYSession.Equals(sshObj.PuTTYSession) &&
                  this.Logfile.Equals(sshObj.Logfile) &&
                  this.RemoteCommand.Equals(sshObj.RemoteCommand) &&
                  this.LogMode.Equals(sshObj.LogMode) &&
                  this.PseudoTerminal.Equals(sshObj.PseudoTerminal));
          }
      }

      /// <summary>
      /// Implements the GetHashCode function of the base type
      /// </summary>
      /// <returns></returns>
      public override int GetHashCode()
      {
          return base.GetHashCode();
      }

      /// <summary>
      /// Clones this instance.
      /// </summary>
      /// <returns></returns>
      public Object Clone()
      {
          // The fields are only strings, bools and an enum, so the shallow copy shares nothing
          // mutable.
          return this.MemberwiseClone();
      }

      /// <summary>
      /// Implements the IMultiEditCustomizeProperties interface function
      /// </summary>
      /// <param name="customizedProperties"></param>
      /// <param name="multiEditTags"></param>
      public void CustomizeWithMultiEditTags(Object customizedProperties, List<string> multiEditTags)
      {
          // Only the fields whose tag is listed are copied, and other source types are ignored.
          // Example: tags {"SshPort"} with a source port "2222" change Port alone.
          if (customizedProperties is SSHConnectionProperties)
          {
              SSHConnectionProperties sshData = (SSHConnectionProperties)customizedProperties;

              if (multiEditTags.Contains("SshPort"))
                  this.Port = sshData.Port;
              if (multiEditTags.Contains("SshCompression"))
                  this.Compression = sshData.Compression;
              if (multiEditTags.Contains("SshSession"))
                  this.PuTTYSession = sshData.PuTTYSession;
              if (multiEditTags.Contains("SshLogfile"))
                  this.Logfile = sshData.Logfile;
              if (multiEditTags.Contains("SshLogMode"))
                  this.LogMode = sshData.LogMode;
              if (multiEditTags.Contains("SshRemoteCommand"))
                  this.RemoteCommand = sshData.RemoteCommand;
              if (multiEditTags.Contains("SshPseudoTerminal"))
                  this.PseudoTerminal = sshData.PseudoTerminal;
          }
      }
   }

  public class TelnetConnectionProperties : ICloneable, CloudAdminAPI.Interfaces.IMultiEditCustomizeProperties
  {
      /// <summary>
      /// Gets or sets the port.
      /// </summary>
      /// <value>The port.</value>
      public string Port = "23";

      /// <summary>
      /// Gets or sets the PuTTY session.
      /// </summary>
      /// <value>The PuTTY session.</value>
      public string PuTTYSession = "Default Settings";

      /// <summary>
      /// Implements the Equals function of the base type
      /// </summary>
      /// <param name="obj"></param>
      /// <returns></returns>
      public override bool Equals(Object obj)
      {
          // Check for null and compare run-time types.
          if (obj == null || !(obj is TelnetConnectionProperties))
          {
              return false;
          }
          else
          {
              TelnetConnectionProperties tnetObj = (TelnetConnectionProperties)obj;
              // Only the port and the session name decide equality.
              return (this.Port.Equals(tnetObj.Port) && this.PuTTYSession.Equals(tnetObj.PuTTYSession));
          }
      }

      /// <summary>
      /// Implements the GetHashCode function of the base type
      /// </summary>
      /// <returns></returns>
      public override int GetHashCode()
      {
          return base.GetHashCode();
      }

      /// <summary>
      /// Clones this instance.
      /// </summary>
      /// <returns></returns>
      public Object Clone()
      {
          return this.MemberwiseClone();
      }

      public void CustomizeWithMultiEditTags(Object customizedProperties, List<string> multiEditTags)
      {
          // The tags here are TelnetPort and TelnetSession; other listed tags and other source
          // types change nothing.
          if (customizedProperties is TelnetConnectionProperties)
          {
              TelnetConnectionProperties telnetData = (TelnetConnectionProperties)customizedProperties;

              if (multiEditTags.Contains("TelnetPort"))
                  this.Port = telnetData.Port;
              if (multiEditTags.Contains("TelnetSession"))
                  this.PuTTYSession = telnetData.PuTTYSession;
          }
      }
    }
}
