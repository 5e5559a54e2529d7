/*
 * Moves binary file contents between a database, the local disk and embedded resources. The
 * database side runs stored procedures through an IDbProvider the caller supplies, then closes its
 * connection. GetFileAndSave chains GetDbProvider.GetProvider with GetFile and writes the FileData
 * bytes of the result to a path. The two Read helpers load bytes from an assembly resource or a
 * file, write an event log entry on failure and return null rather than throwing.
 */
using System;
using System.Data;


namespace UpgradeHelper2012.OldClasses
{
    public class FilesDb
    {
        public static DataSet GetFile(IDbProvider prov, FileTypes fileId)
        {
            prov.SetCommand("vCCGetFile");
            prov.AddParameter("@FileID", DbType.Int32, 4, (int)fileId);
            DataSet ds = prov.ExecuteDataSet();
            prov.CloseConnection();
            return ds;
        }

        public static DataSet GetFile(IDbProvider prov, FileTypes fileId, string filename)
        {
            prov.SetCommand("vCCGetFile");
            prov.AddParameter("@FileID", DbType.Int32, 4, (int)fileId);
            prov.AddParameter("@FileName", DbType.String, 100, filename);
            DataSet ds = prov.ExecuteDataSet();
            prov.CloseConnection();
            return ds;
        }

        /// <summary>
        /// Returns false only if error/exception occurs
        /// </summary>
        /// <param name="fileName">FileName to save file as</param>
        /// <param name="fileId">File ID</param>
        /// <returns>return false only if error/exception occurs</returns>
        public static bool GetFileAndSave(string fileName, int fileId)
        {
            // Stays false when the query returns no rows, so an empty result counts as failure.
            bool success = false;
            try
            {
                DataSet fileset = GetFile(GetDbProvider.GetProvider(), (FileTypes)fileId);
                if (System.IO.File.Exists(fileName))
                {
                    // These are flag tests, so a file with ReadOnly or Archive set among other
                    // attributes is reset to Normal.
                    if ((System.IO.File.GetAttributes(fileName) & (System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Archive)) != 0)
                    {
                        System.IO.File.SetAttributes(fileName, System.IO.FileAttributes.Normal);
                    }
                }
                // Every row opens the same path with FileMode.Create, which truncates it, so with
                // several rows only the last row's bytes remain on disk.
                foreach (DataRow dr in fileset.Tables[0].Rows)
                {
                    System.IO.BinaryWriter bw = new System.IO.BinaryWriter(new System.IO.FileStream(fileName, System.IO.FileMode.Create));
                    byte[] fileData = (byte[])dr["FileData"];
                    bw.Write(fileData, 0, fileData.Length); // Normal file
                    bw.Flush();
                    bw.Close();
                    success = true;
                }
            }
            catch
            {
                // Returns whatever was reached before the exception: true if an earlier row had
                // been fully written, otherwise false.
                return success;
            }
            return success;
        }

        /// <summary>
        /// Reads an embedded resources from an assembly and returns the binary data
        /// </summary>
        /// <param name="assembly">Assembly containing the resources</param>
        /// <param name="embeddedName">Name of the resource to read</param>
        /// <returns>Binaries contained in resource</returns>
        public static byte[] ReadEmbeddedResource(System.Reflection.Assembly assembly, string embeddedName)
        {
            // Any failure leaves buf null. A missing resource name makes GetManifestResourceStream
            // return null, and the BinaryReader constructor then throws, which lands in the catch.
            System.IO.Stream resourceStream = null;
            System.IO.BinaryReader br = null;
            byte[] buf = null;
            try
            {
                resourceStream = assembly.GetManifestResourceStream(embeddedName);
                br = new System.IO.BinaryReader(resourceStream);
                // Length is a long; Convert.ToInt32 throws OverflowException above int.MaxValue,
                // and that is caught like any other error.
                buf = br.ReadBytes(Convert.ToInt32(resourceStream.Length));
            }
            catch (Exception)
            {
                System.Diagnostics.EventLog.WriteEntry("prileno", string.Format("Error reading embedded resource '{0}' from assembly '{1}'",
                  embeddedName, assembly.FullName));
            }
            finally
            {
                if (br != null)
                    br.Close();
                if (resourceStream != null)
                    resourceStream.Close();
            }
            return buf;
        }

        /// <summary>
        /// Reads the whole file into memory. On a missing file, an access error or a length above
        /// int.MaxValue it logs under the "prileno" source and returns null.
        /// </summary>
        public static byte[] ReadFileResource(string fileName)
        {
            System.IO.FileStream fs = null;
            System.IO.BinaryReader br = null;
            byte[] buf = null;
            try
            {
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                br = new System.IO.BinaryReader(fs);
                buf = br.ReadBytes(Convert.ToInt32(fs.Length));
            }
            catch (Exception)
            {
                System.Diagnostics.EventLog.WriteEntry("prileno", string.Format("Error reading file '{0}'", fileName));
            }
            finally
            {
                if (br != null)
                    br.Close();
                if (fs != null)
                    fs.Close();
            }
            return buf;
        }

        /// <summary>
        /// Sends the byte array length as the parameter size, so a null array throws before the
        /// command runs. Nothing is caught here, so provider exceptions reach the caller.
        /// </summary>
        public static void SaveFile(IDbProvider prov, FileTypes fileId, string fileName, byte[] binaryData)
        {
            prov.SetCommand("vCCInsertFile");
            prov.AddParameter("@FileID", DbType.Int32, 4, (int)fileId);
            prov.AddParameter("@FileName", DbType.String, 100, fileName);
            prov.AddParameter("@FileData", DbType.Binary, binaryData.Length, binaryData);
            prov.ExecuteNonQuery();
            prov.CloseConnection();
        }
    }
}
