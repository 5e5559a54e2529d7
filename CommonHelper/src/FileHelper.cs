/*
 * Reads a whole file into a byte array; on any failure it writes an event log entry naming the
 * file and returns null instead of throwing.
 */
using System;
using System.IO;

namespace CommonHelper
{
	public class FileHelper
	{
		// read out a file
		public static byte[] ReadFileResource(string fileName)
		{
			FileStream fileStream = null;
			BinaryReader binaryReader = null;
			byte[] data = null;

			try
			{
				fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				binaryReader = new BinaryReader(fileStream);
				// Lengths beyond Int32.MaxValue make Convert.ToInt32 throw, which takes the same
				// logged-null path.
				data = binaryReader.ReadBytes(Convert.ToInt32(fileStream.Length));
			}
			catch (Exception)
			{
				System.Diagnostics.EventLog.WriteEntry("Rocket Remote Desktop", String.Format("Error reading file '{0}'", fileName));
			}
			finally
			{
				if (binaryReader != null)
					binaryReader.Close();
				if (fileStream != null)
					fileStream.Close();
			}
			return data;
		}
	}
}
