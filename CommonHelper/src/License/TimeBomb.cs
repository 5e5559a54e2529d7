using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

using prileno.vSIT2;
using CommonHelper.Helper;

namespace CommonHelper.License
{
  /// <summary>
  /// Class with all information needed for TimeBombed Keys
  /// </summary>
  [Serializable]
  public class TimeBomb
  {
    #region data

    // defined as fields in array to ecpand the 
    // initialization data (placeholders)
    [NonSerialized]
    static Byte[] m_a = new Byte[]{
       0x00
    };

    [NonSerialized]
    static Byte[] m_b = new Byte[]{
      0x00
    };
    #endregion

    #region privat fields
    // fields where stored all dates
    private long m_installDate;
    /// <summary>
    /// Both dates are stored as DateTime ticks and are read back as UTC.
    /// </summary>
    private long m_lastLogon;

    #endregion

    #region public properties

    public long BombInstallDate
    {
      get 
      {
        return m_installDate;
      }
      set
      {
        m_installDate = value;
      }
    }

    public long BombLastLogon
    {
      get
      {
        return m_lastLogon;
      }
      set
      {
        m_lastLogon = value;
      }
    }

    #region Constructor

    /// <summary>
    /// A parameterless constructor is needed by the XML deserialisation in DecryptAndGetClass.
    /// </summary>
    public TimeBomb()
    { }

    public TimeBomb(long installDate, long lastLogon)
    {
      m_installDate = installDate;
      m_lastLogon = lastLogon;
    }

    #endregion

    public DateTime LastLogonDate 
    {
      get
      {
        // The ticks must lie within the DateTime range, or this constructor throws.
        return new DateTime(m_lastLogon, DateTimeKind.Utc);
      }
    }

    public void SetLastLogonDate(long ticks)
    {
      m_lastLogon = ticks;
    }

    public DateTime InstallDate
    {
      get
      {
        return new DateTime(m_installDate, DateTimeKind.Utc);
      }
    }

    #endregion

    #region public functions

    /// <summary>
    /// Decrypts TimeBomb and gives back TimeBombInfo class
    /// </summary>
    /// <param name="dbStream">stream to TimeBomb</param>
    /// <returns>TimeBomb Class</returns>
    public static TimeBomb DecryptAndGetClass(string dbStream)
    {
      // Reverses EncryptAndGetString: decrypt first, then deserialise the XML.
      String str = vSecureIT2.Decrypt(dbStream);

      return (TimeBomb)SerializerFunctions.GetObjectFromXmlString(typeof(TimeBomb), str);
    }

    /// <summary>
    /// Encrypts the TimebombInfoClass and gives back the encrypt string for database
    /// </summary>
    /// <param name="bombObj">TimeBomb class where all TimeInfos are stored</param>
    /// <returns>encrypt string</returns>
    public static String EncryptAndGetString(TimeBomb bombObj)
    {
      return vSecureIT2.Encrypt(SerializerFunctions.GetXmlStringForObject(typeof(TimeBomb), bombObj));
    }
    #endregion
  }
}
