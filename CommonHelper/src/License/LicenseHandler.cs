/*
 * Converts between LicenseClass objects and license XML. generateLicenseFile builds a LicenseInfo
 * document from a license, verifyLicense checks an RSA signature over a document's LicenseInfo
 * content against its LicenseHash, and readLicense parses LicenseInfo back into a LicenseClass. A
 * separate pair of methods stores and reads an encrypted TimeBomb in a LicenseDate element. Dates
 * are written as dd.MM.yyyy and read back through ConvertStringDate, and most absent optional
 * values map to the Int32.MaxValue and DateTime.MaxValue sentinels. Every member is static.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.Security.Cryptography;
using System.Collections.Generic;

using CommonHelper.Helper;

namespace CommonHelper.License
{
  #region Class LicenseHandler

  /// <summary>
  /// Class LicenseHandler
  /// </summary>
  public class LicenseHandler
  {
    #region variables

    // license public key modulus (placeholder)
    private static readonly byte[] LIC_PUBKEY = new byte[] { 0x00 };

    /// <summary>
    /// The exponent used with LIC_PUBKEY as the modulus when verifyLicense imports the public key.
    /// </summary>
    private static readonly byte[] LIC_EXP = new byte[] { 1, 0, 1 };

    #endregion

    #region constructor

    /// <summary>
    /// Holds no state; callers use the static methods.
    /// </summary>
    public LicenseHandler() { }

    #endregion

    #region public functions

    // generate the licensefile for given license
    public static XmlDocument generateLicenseFile(LicenseClass license)
    {
      Stream schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CommonHelper.License.License.xsd");
      try
      {
        XmlDocument licNode = new XmlDocument();

        // Elements are built by string concatenation in a fixed order, and optional ones are
        // omitted when empty or at their sentinel.
        StringBuilder sb = new StringBuilder(2024);
        sb.Append("<LicenseInfo>");
        // Only Company and Comment pass through XmlHelper.ReplaceSpecialChars; other strings go in
        // as they are. A null string property throws here and is rethrown as ApplicationException.
        if (license.Company.Length != 0)
          sb.Append("<Company>" + XmlHelper.ReplaceSpecialChars(license.Company) + "</Company>");
        if (license.Comment.Length != 0)
          sb.Append("<Comment>" + XmlHelper.ReplaceSpecialChars(license.Comment) + "</Comment>");
        if (license.vCustomerId.Length != 0)
          sb.Append("<vCustomerId>" + license.vCustomerId + "</vCustomerId>");
        if (license.wCustomerId.Length != 0)
          sb.Append("<wCustomerId>" + license.wCustomerId + "</wCustomerId>");
        if (license.Version.Length != 0)
          sb.Append("<Version>" + license.Version + "</Version>");
        // Created is omitted only at DateTime.MinValue, the opposite sentinel from the one used
        // for the expiry and maintenance dates.
        if (license.Created != DateTime.MinValue)
          sb.Append("<CreateDate>" + license.Created.ToString("dd.MM.yyyy") + "</CreateDate>");
        if (license.CreatedBy.Length != 0)
          sb.Append("<CreatedBy>" + license.CreatedBy + "</CreatedBy>");
        // Always written, as the enum member's name; readLicense parses it back
        // case-insensitively.
        sb.Append("<ProductType>" + license.ProdLicType.ToString() + "</ProductType>");
        if (license.ExpireDays != Int32.MaxValue)
          sb.Append("<ExpireDays>" + license.ExpireDays.ToString() + "</ExpireDays>");
        if (license.ExpireDate != DateTime.MaxValue)
          sb.Append("<ExpireDate>" + license.ExpireDate.ToString("dd.MM.yyyy") + "</ExpireDate>");
        if (license.EvalLicense)
          sb.Append("<EvalLicense>true</EvalLicense>");
        if (license.MaintenanceStart != DateTime.MaxValue)
          sb.Append("<vMaintenanceStart>" + license.MaintenanceStart.ToString("dd.MM.yyyy") + "</vMaintenanceStart>");
        if (license.MaintenanceEnd != DateTime.MaxValue)
          sb.Append("<vMaintenanceEnd>" + license.MaintenanceEnd.ToString("dd.MM.yyyy") + "</vMaintenanceEnd>");
        sb.Append("</LicenseInfo>");
        // Parsing the built text fails if an unescaped value contains markup characters, which
        // surfaces as the ApplicationException below. The result has no LicenseHash element, which
        // verifyLicense requires.
        licNode.Load(new StringReader(sb.ToString()));
        return licNode;
      }
      catch (Exception exception)
      {
        throw new ApplicationException("Error generating Licensefile", exception);
      }
      finally
      {
        if (schemaStream != null)
          schemaStream.Close();
      }
    }

    // function to verify the licensefile
    public static bool verifyLicense(Stream xmlFile)
		{
			// Closing the reader also closes the caller's stream.
			StreamReader sr = new StreamReader(xmlFile);
			try
			{
        return verifyLicense(sr.ReadToEnd());
			}
			finally
			{
				sr.Close();
			}
		}

    public static bool verifyLicense(string xmlDoc)
    {
      XmlDocument licenseDoc = new XmlDocument();
      // Malformed XML throws here, before the try, so it is not written to the event log.
      licenseDoc.LoadXml(xmlDoc);

      XmlNode licenseInfoNode = licenseDoc.SelectSingleNode("descendant::LicenseInfo");
      // Each descendant:: query finds the first matching element anywhere; a missing one is null
      // and fails inside the try.
      XmlNode licenseHashNode = licenseDoc.SelectSingleNode("descendant::LicenseHash");

      // UseMachineKeyStore makes the provider use the machine key store rather than the current
      // user's profile.
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters() { Flags = CspProviderFlags.UseMachineKeyStore });
          
      try
      {
        RSAParameters rsaParams = new RSAParameters() { Exponent = LIC_EXP, Modulus = LIC_PUBKEY };
        // Only the public exponent and modulus are imported, which is enough to verify but not to
        // sign.
        rsa.ImportParameters(rsaParams);
        // The signature covers the Encoding.Default bytes of LicenseInfo's inner markup, without
        // the LicenseInfo tags, hashed with SHA-1; LicenseHash holds it as Base64. A mismatch
        // returns false, while invalid Base64 throws.
        return rsa.VerifyData(Encoding.Default.GetBytes(licenseInfoNode.InnerXml), new SHA1CryptoServiceProvider(), Convert.FromBase64String(licenseHashNode.InnerXml));
      }
      catch (Exception exception)
      {
        // Every failure is written to the event log and then rethrown, so callers see an exception
        // rather than false.
        EventLog.WriteEntry("Rocket Remote Desktop", exception.Message + "\r\n" + exception.StackTrace);
        throw exception;
      }
      finally
      {
        // Releases the provider's resources whether verification succeeded or threw.
        rsa.Clear();
      }
			   
    }
    #region --- LicenseBase64 ---

    // read a given XML file to LicenseClass
    public static LicenseClass readLicense(Stream xmlFile)
		{
			// As with verifyLicense, closing the reader closes the caller's stream.
			StreamReader sr = new StreamReader(xmlFile);
			try
			{
        return readLicense(sr.ReadToEnd());
			}
			finally
			{
				sr.Close();
			}			
		}

    public static string SetTimeBombInfoToLicense(string xmlDoc, TimeBomb bomb)
    {
      XmlDocument licenseDoc = new XmlDocument();
      licenseDoc.LoadXml(xmlDoc);

      // Reuses the first LicenseDate found anywhere; otherwise a new one is appended under the
      // root, which must be named License, or the lookup returns null and the append throws.
      XmlNode timeBombInfoNode = licenseDoc.SelectSingleNode("descendant::LicenseDate");

      if(timeBombInfoNode == null)
      {
        timeBombInfoNode = licenseDoc.CreateNode(XmlNodeType.Element, "LicenseDate", String.Empty);
        // A new LicenseDate is a child of the root, outside LicenseInfo, so it does not change the
        // text verifyLicense checks.
        licenseDoc.SelectSingleNode("License").AppendChild(timeBombInfoNode);
      }
      // Setting InnerXml parses the encrypted string as markup and replaces any previous value.
      timeBombInfoNode.InnerXml = TimeBomb.EncryptAndGetString(bomb);
      return licenseDoc.OuterXml;
    }

    public static TimeBomb GetTimeBombInfoFromLicense(string xmlDoc)
    {
      XmlDocument licenseDoc = new XmlDocument();
      licenseDoc.LoadXml(xmlDoc);

      XmlNode timeBombInfoNode = licenseDoc.SelectSingleNode("descendant::LicenseDate");

      // A license without a LicenseDate yields null rather than an exception.
      if(timeBombInfoNode == null)
        return null;

      return TimeBomb.DecryptAndGetClass(timeBombInfoNode.InnerXml);
    } 
    #endregion

    /// <summary>
    /// Parses only LicenseInfo and does not check the signature; call verifyLicense for that.
    /// Version, Company, CreateDate and CreatedBy are required, and a missing one fails with
    /// ApplicationException.
    /// </summary>
    public static LicenseClass readLicense(string xmlDoc)
    {
      Stream schemaStream = null;
      try
      {
        XmlNode tmpLicInfo;
        // Passed empty to the constructor and filled at the end, so the returned license holds the
        // standard plug-in names; no plug-in names are read from the XML.
        List<string> PlugInDllsList = new List<string>();
        String vers = String.Empty;

        // open schema and xmldocument
        schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CommonHelper.License.License.xsd");
        XmlDocument licenseDoc = new XmlDocument();
        licenseDoc.LoadXml(xmlDoc);

        // get the license info node
        tmpLicInfo = licenseDoc.SelectSingleNode("descendant::LicenseInfo");

        // Missing optional elements map to defaults in the constructor call below: an empty
        // Comment, ProductType.Standard, Int32.MaxValue days, a DateTime.MaxValue expiry date and
        // no evaluation flag.
        vers = tmpLicInfo.SelectSingleNode("Version").InnerXml;

        // create the license object
        LicenseClass returnLic = new LicenseClass(XmlHelper.ReplaceSpecialCharsBack(tmpLicInfo.SelectSingleNode("Company").InnerXml),
                                                tmpLicInfo.SelectSingleNode("Comment") == null ? String.Empty : XmlHelper.ReplaceSpecialCharsBack(tmpLicInfo.SelectSingleNode("Comment").InnerXml),
                                                vers,
                                                LicenseHandler.ConvertStringDate(tmpLicInfo.SelectSingleNode("CreateDate").InnerXml),
                                                tmpLicInfo.SelectSingleNode("CreatedBy").InnerXml,
                                                tmpLicInfo.SelectSingleNode("ProductType") == null ? ProductType.Standard : (ProductType)Enum.Parse(typeof(ProductType), tmpLicInfo.SelectSingleNode("ProductType").InnerXml, true),
                                                tmpLicInfo.SelectSingleNode("ExpireDays") == null ? Int32.MaxValue : Convert.ToInt32(tmpLicInfo.SelectSingleNode("ExpireDays").InnerXml),
                                                tmpLicInfo.SelectSingleNode("ExpireDate") == null ? DateTime.MaxValue : LicenseHandler.ConvertStringDate(tmpLicInfo.SelectSingleNode("ExpireDate").InnerXml),
                                                tmpLicInfo.SelectSingleNode("EvalLicense") == null ? false : Convert.ToBoolean(tmpLicInfo.SelectSingleNode("EvalLicense").InnerXml),                                                                                       
                                                PlugInDllsList);

        // Customer ids are taken as raw inner markup, without ReplaceSpecialCharsBack.
        if (tmpLicInfo.SelectSingleNode("vCustomerId") != null)
          returnLic.vCustomerId = tmpLicInfo.SelectSingleNode("vCustomerId").InnerXml;

        if (tmpLicInfo.SelectSingleNode("wCustomerId") != null)
          returnLic.wCustomerId = tmpLicInfo.SelectSingleNode("wCustomerId").InnerXml;

        // The presence of any of these six elements marks the license as not valid for remote
        // desktop; their values are not read.
        if (tmpLicInfo.SelectSingleNode("MaxServers") != null)
          returnLic.IsValidRemoteDesktop = false;

        if (tmpLicInfo.SelectSingleNode("MaxClients") != null)
          returnLic.IsValidRemoteDesktop = false;

        if (tmpLicInfo.SelectSingleNode("MaxObjects") != null)
          returnLic.IsValidRemoteDesktop = false;

        if (tmpLicInfo.SelectSingleNode("CloudShaperUsers") != null)
          returnLic.IsValidRemoteDesktop = false;

        if (tmpLicInfo.SelectSingleNode("CloudCockpitUsers") != null)
          returnLic.IsValidRemoteDesktop = false;

        if (tmpLicInfo.SelectSingleNode("CloudRobotUsers") != null)
          returnLic.IsValidRemoteDesktop = false;

        // Top-level maintenance dates are read first, and each absent one becomes
        // DateTime.MaxValue.
        returnLic.MaintenanceStart = tmpLicInfo.SelectSingleNode("vMaintenanceStart") == null ? DateTime.MaxValue : LicenseHandler.ConvertStringDate(tmpLicInfo.SelectSingleNode("vMaintenanceStart").InnerXml); ;
        returnLic.MaintenanceEnd = tmpLicInfo.SelectSingleNode("vMaintenanceEnd") == null ? DateTime.MaxValue : LicenseHandler.ConvertStringDate(tmpLicInfo.SelectSingleNode("vMaintenanceEnd").InnerXml);

        // A ContractDetails element overrides both dates: one missing inside it becomes
        // DateTime.MaxValue even if a top-level value was read.
        if (tmpLicInfo.SelectSingleNode("ContractDetails") != null)
        {
          XmlNode contractNode = tmpLicInfo.SelectSingleNode("ContractDetails");

          returnLic.MaintenanceStart = contractNode.SelectSingleNode("vMaintenanceStart") == null ? DateTime.MaxValue : LicenseHandler.ConvertStringDate(contractNode.SelectSingleNode("vMaintenanceStart").InnerXml); ;
          returnLic.MaintenanceEnd = contractNode.SelectSingleNode("vMaintenanceEnd") == null ? DateTime.MaxValue : LicenseHandler.ConvertStringDate(contractNode.SelectSingleNode("vMaintenanceEnd").InnerXml); ;
        }

        PlugInDllsList.AddRange(ComponentStructure.StandardPlugInDlls);
        return returnLic;
      }
      catch (Exception exception)
      {
        // Every failure, including missing required elements and bad dates or numbers, is wrapped
        // with the original as the inner exception.
        throw new ApplicationException("Error reading LicenseFile", exception);
      }
      finally
      {
        if (schemaStream != null)
          schemaStream.Close();
      }
    }
    #endregion

    #region privat functions

    //convert a string date dd.MM.yyyy to the end of that day as datetime
    internal static DateTime ConvertStringDate(string dateString)
    {
      // Reads fixed character positions without checking the separators and returns the last
      // millisecond of that day as UTC, so a Created value read back loses its time of day.
      // Strings shorter than ten characters, non-digits or out-of-range day and month values
      // throw.
      return new DateTime(Convert.ToInt32(dateString.Substring(6, 4)),
                          Convert.ToInt32(dateString.Substring(3, 2)),
                          Convert.ToInt32(dateString.Substring(0, 2)),
                          23, 59, 59, 999, DateTimeKind.Utc);
    }

    #endregion
  }
  #endregion
}
