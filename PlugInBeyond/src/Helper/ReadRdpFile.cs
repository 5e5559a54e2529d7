/*
 * Parses the text of an RDP connection file and keeps the username, destination host and port in
 * public string fields. Each line of the form name:type:value is split on colons. Only the
 * username and full address entries are used, and all other lines are skipped.
 */
namespace PlugInBeyond.Helper
{
    public class ReadRdpFile
    {
        public string Username = string.Empty;
        public string Destination = string.Empty;
        public string LoadBalanceInfo = string.Empty;
        public string Port = string.Empty;

        /// <summary>
        /// Lines must be separated by Environment.NewLine, so text using a different line break
        /// stays one line. Fields not found in the content keep their earlier values.
        /// </summary>
        public void ReadFileContent(string rdpContent)
        {
            // Splits the content of the rdpFileContent 
            // into lines
            string[] lines = rdpContent.Split(new[] { System.Environment.NewLine },
                                               System.StringSplitOptions.None);

            // Searches for lines that contain
            // "username"
            foreach (string line in lines)
            {
                if (line.Length > 0 && line.Contains(":"))
                {
                    // The option name is the text before the first colon, lowercased so names
                    // match regardless of case; the value is the text after the last colon.
                    string option = line.Substring(0, line.IndexOf(":")).ToLower();
                    string value = line.Substring(line.LastIndexOf(":") + 1);
                    string[] values = line.Split(':');
                    switch (option)
                    {
                        // Example: "username:s:alice" sets Username to "alice".
                        case "username":
                            Username = value;
                            break;

                        case "full address":
                            // Example: "full address:s:host:3389" splits into four parts, so
                            // Destination becomes "host" and Port "3389"; "full address:s:host"
                            // sets only Destination and leaves Port as it was.
                            Destination = values[2];
                            if (values.Length > 3)
                                Port = value;
                            break;

                        default:
                            break;
                    }
                }
            }
        }
    }
}
