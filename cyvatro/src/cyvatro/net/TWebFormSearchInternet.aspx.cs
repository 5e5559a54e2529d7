/*
 * Shows one logged event row from tblWBHistory and looks up its meaning on three web search
 * services. On first load Page_Load calls GetEvtData, which fills the text boxes from the row
 * whose recid is in Session["RecID"] and cleans the message through CleanMsg and
 * StripGlyphcoFormatting. It then calls Search, which reads the event ID and source back from
 * those text boxes. Search reads proxy settings, fetches each page through GetUri, and turns the
 * HTML into link lists with CleanInternetPage, ParseSearchResults, RemoveDuplicates and GoogleList
 * before writing them into the result divs. ButtonIgnore_Click stores an ignore rule for the event
 * until a date, and ButtonHistory_Click passes the machine name to the history page through
 * session state.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;

namespace cyvatro.net
{
public class TWebFormSearchInternet : System.Web.UI.Page
{
    /// <summary>
    /// Controls bound from the page markup. The text boxes hold the event fields that Search and
    /// ButtonIgnore_Click read back on later steps, and DivMicrosoft, DivInternet and DivGoogle
    /// receive the HTML that Search builds.
    /// </summary>
    protected System.Web.UI.WebControls.Panel Panel1;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.WebControls.Panel Panel3;
    protected System.Web.UI.WebControls.Panel Panel4;
    protected System.Web.UI.WebControls.Panel Panel5;
    protected System.Web.UI.HtmlControls.HtmlForm webformSearchInternet;
    protected System.Web.UI.WebControls.Label LabelTitle;
    protected System.Web.UI.WebControls.Panel PanelTop;
    protected System.Web.UI.WebControls.Label LabelADM;
    protected System.Web.UI.WebControls.TextBox TextBoxSystem;
    protected System.Web.UI.WebControls.TextBox TextBoxTimesLogged;
    protected System.Web.UI.WebControls.Label LabelTimesLogged;
    protected System.Web.UI.WebControls.TextBox TextBoxEventSource;
    protected System.Web.UI.WebControls.TextBox TextBoxEventID;
    protected System.Web.UI.WebControls.Label LabelEvtID;
    protected System.Web.UI.WebControls.Label LabelDescription;
    protected System.Web.UI.WebControls.TextBox TextBoxDescription;
    protected System.Web.UI.WebControls.TextBox TextBoxAdmNote;
    protected System.Web.UI.WebControls.Label LabelSystem;
    protected System.Web.UI.WebControls.Label LabelEvtSource;
    protected System.Web.UI.WebControls.Label LabelInternetInfo;
    protected System.Web.UI.WebControls.Panel PanelInternet;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivMicrosoft;
    protected System.Web.UI.WebControls.Label LabelRelatedInfo;
    protected System.Web.UI.WebControls.Panel PanelRelatedInfo;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivInternet;
    protected System.Web.UI.WebControls.Label LabelGoogle;
    protected System.Web.UI.WebControls.Panel PanelGoogle;
    protected System.Web.UI.HtmlControls.HtmlGenericControl DivGoogle;
    protected System.Web.UI.WebControls.Panel PanelBottom;
    protected System.Web.UI.WebControls.Label LabelIgnore;
    protected System.Web.UI.WebControls.TextBox TextBoxIgnoreUntil;
    protected System.Web.UI.WebControls.Button ButtonHistory;
    protected System.Web.UI.WebControls.Button ButtonIgnore;

    /// <summary>
    /// Opens the connection itself and closes it at the end. It reads only the first row returned,
    /// so recid is expected to pick out a single history row.
    /// </summary>
    private void GetEvtData()
    {
        //This page gets event data for a log row and displays it
        DatabaseContext ec = new DatabaseContext(Application["strconn"].ToString());
        // Parsing with the invariant culture keeps the record ID independent of the server's
        // regional settings. It throws if the session value is missing or is not an integer.
        int RecID = int.Parse(Session["RecID"].ToString(), CultureInfo.InvariantCulture);
        ec.cmdData.CommandText = "Select * from tblWBHistory where recid = @RecID";
        // The ID is bound as a SQL parameter instead of being spliced into the command text.
        ec.cmdData.Parameters.AddWithValue("@RecID", RecID);
        ec.cnWizards.Open();
        SqlDataReader dr;
        dr = ec.cmdData.ExecuteReader();
        dr.Read();
        //Need to parse and clean up the defacto message string
        TextBoxSystem.Text = dr["Machine"].ToString();
        string TxtMsg;
        TxtMsg = dr["EventMessage"].ToString();
        //just do some cleaning here for the searches
        TxtMsg = CleanMsg(TxtMsg);
        TextBoxDescription.Text = TxtMsg;
        TextBoxEventSource.Text = dr["EventSource"].ToString();
        TextBoxEventID.Text = dr["EventID"].ToString();
        TextBoxAdmNote.Text = dr["AdmNote"].ToString();
        TextBoxTimesLogged.Text = dr["TimesLogged"].ToString();
        string MyCN = dr["CN"].ToString();
        //If worstation name not contained in devicename and is AD device then highlight
        if (!MyCN.Contains(Application["Device"].ToString()) && MyCN.Contains("LW|") == true)
        {
            TextBoxSystem.ForeColor = System.Drawing.Color.Red;
            TextBoxSystem.ToolTip = string.Format(@"Active Directory LW account {1} does not contain the workstation name {0}. 
The hitwaitbox event logging service uses the computer name to name the account.<BR />This account should not exist.", Application["Device"].ToString(), MyCN);
        }
        ec.cnWizards.Close();
        LabelTitle.Text = "Search Internet for Meaning";
    }
    /// <summary>
    /// Splits the message into tokens and returns them one per line, each followed by
    /// Environment.NewLine. Null or empty input is returned unchanged. For example, "Error %1
    /// ${abc}x" becomes the tokens "Error" and "${abc}x", then "Error" and "abc", and finally
    /// "Error" + NewLine + "abc" + NewLine.
    /// </summary>
    private string CleanMsg(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            return msg;
        }
        msg = msg.Replace(" ", " ");
        // Turning %1 into /1 makes it one of the split separators below, so the placeholder drops
        // out of the token list.
        msg = msg.Replace(@"%1", @"/1");
        string[] arrMessageStrings = msg.Split(new string[] { " ", @"/1" }, StringSplitOptions.RemoveEmptyEntries);

        List<string> withoutFirstGlyphco = new List<string>();
        foreach (string withGlyphco in arrMessageStrings)
        {
            // For a token that contains "${", only the text between that marker and the next "}"
            // is kept. Anything before or after it in the same token is discarded.
            int startIndex = withGlyphco.IndexOf("${");
            if (startIndex < 0)
            {
                withoutFirstGlyphco.Add(withGlyphco);
                continue;
            }
            startIndex += "${".Length;
            int endIndex = withGlyphco.IndexOf("}", startIndex);
            // With no closing brace the whole token is kept as it is, so an unmatched "${" still
            // reaches StripGlyphcoFormatting.
            if (endIndex < 0)
            {
                withoutFirstGlyphco.Add(withGlyphco);
                continue;
            }
            string result = withGlyphco.Substring(startIndex, endIndex - startIndex);
            withoutFirstGlyphco.Add(result);
        }

        string strRetString = string.Empty;
        foreach (string message in withoutFirstGlyphco)
        {
            string withoutGS = StripGlyphcoFormatting(message);
            // Strings are concatenated in a loop, so the cost grows with the square of the token
            // count. That only matters for very long messages.
            strRetString += withoutGS + Environment.NewLine;
        }

        return strRetString;
    }

    /// <summary>
    /// Repeatedly cuts out each span from "${" through the next ']' after it. Null or empty input
    /// gives an empty string. For example, "a${[x]}b" has the marker at index 1 and ']' at index 5,
    /// so the text becomes "a" + "}b" = "a}b". There is no further marker, so "a}b" is returned.
    /// Every pass shortens the text, so the loop always ends.
    /// </summary>
    public static string StripGlyphcoFormatting(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        while (true)
        {
            //Witout support for nested [ and ] combinations .It windll has ${[dll]} so have to use slightly modified version.
            int startIndex = text.IndexOf("${");  //seems to delimit unformatted text
            // A marker in the last two characters has nothing after it where a ']' could sit, so
            // the text is returned as it is.
            if (startIndex < 0 || startIndex >= text.Length - 2)
            {
                return text;
            }

            // find searching from after ${
            int endIndex = text.IndexOf(']', startIndex + 2);
            // If no ']' follows, the remaining text (including the marker) is returned, and spans
            // already removed stay removed.
            if (endIndex < 0)
            {
                return text;
            }
            text = text.Substring(0, startIndex) + text.Substring(endIndex + 1);
        }
    }


    /// <summary>
    /// Reduces a fetched page to displayable HTML by dropping script blocks and comments. Line
    /// breaks come out as &lt;br&gt; tags.
    /// </summary>
    private string CleanInternetPage(string html)
    {
        string remove;
        remove = html;

        //remove scripts
        remove = Regex.Replace(remove, @"<script.*?</script>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);

        //get rid of newlines
        remove = remove.Replace(@"\n", System.Environment.NewLine);

        //replace line break with new line
        remove = remove.Replace(@"<br>", System.Environment.NewLine);
        
        //get rid of comments
        string strPattern = @"(?:<!--.*?-->)";
        // No Singleline option is given here, so '.' does not match line breaks and a comment that
        // spans lines is left in place.
        remove = Regex.Replace(remove, strPattern, string.Empty);
        
        //trim it and get rid of weird artifacts
        remove = remove.Trim();

        //the newlines got dropped in the regex above so we have to put them back so the knookup webservice works correctly
        remove = remove.Replace(System.Environment.NewLine, @"<br>");

        return remove;
    }

    /// <summary>
    /// Extracts at most five links from the page. It matches each block from &lt;h3 class="r"&gt;
    /// to the next &lt;/div&gt;, takes the href from that block, and wraps the block's text in a
    /// new anchor that opens in a new window. A block without an href gets an empty link target.
    /// The method always returns a list, which is empty when nothing matches.
    /// </summary>
    public static List<string> GoogleList(string file)
    {
        List<string> HTMLSearchResults;
        HTMLSearchResults = new List<string>();
        MatchCollection titleMatches = Regex.Matches(file, @"<h3 class=""r"">(.*?)</div>", RegexOptions.Singleline);
        int iMatchCount = 5;
        int iCounter = 1;
        foreach (Match HTMLSearchResult in titleMatches)
        {
            // iCounter starts at 1 and is tested before it is incremented, so matches 1 through 5
            // are kept and the sixth one breaks the loop.
            if (iCounter > iMatchCount)
            {
                break;
            }
            iCounter = iCounter + 1;

            string TitleLink = HTMLSearchResult.Groups[1].Value;

            string TitleURL = string.Empty;
            Match matchURL = Regex.Match(TitleLink, @"href=""(.+?)""", RegexOptions.Singleline);
            if (matchURL.Success)
            {
                TitleURL = matchURL.Groups[1].Value;
            }

            string replaceString = Regex.Replace(TitleLink, @">(.+?)</a>", ">$1</a>", RegexOptions.Singleline);
            // Only opening <b> tags are removed; closing tags remain in the title.
            string TitleText = replaceString.Replace("<b>", string.Empty);
            
            HTMLSearchResults.Add(string.Format(@"<a href=""{0}"" target=""_blank"">{1}</a>", TitleURL, TitleText));

        }

        return HTMLSearchResults;
    }
    /// <summary>
    /// Runs the three searches in a fixed order: Microsoft, then Google into DivInternet, then
    /// Wikipedia into DivGoogle. Every request goes through the same proxy string. An error marker
    /// in the first two results stops the later searches.
    /// </summary>
    private void Search(string eventID, string eventSource)
    {
        //This is where all the searches take place.
        //Microsoft Search
        DatabaseContext ec = new DatabaseContext(Application["strconn"].ToString());
        //Getting weird errors with interferences between open data readers
        ec.cnWizards.Close();
        // ExecuteReader needs an open connection. CommandBehavior.CloseConnection then closes the
        // connection again when the reader is closed.
        ec.cnWizards.Open();
        //get proxies
        SqlDataReader dr;
        dr = ec.cmdSettings.ExecuteReader(CommandBehavior.CloseConnection);
        dr.Read();
        string CSProxy;    //cisco style proxy
        // Joins host and port into "host:port". For example, host H and port 8080 give "H:8080".
        CSProxy = dr["ProxyCisco"].ToString() + ":" + dr["ProxyPort"].ToString();
        //If either proxy line is blank then don't proxy
        if (CSProxy == ":" || CSProxy == ":80")
        {
            CSProxy = string.Empty;
        }
        //ensure a close that may have been hanging somewhere if needed
        ec.cnWizards.Close();

        // Both search terms are URL-encoded, and "ie" is sent as the user agent.
        string microsoft = GetUri(string.Format("http://search.microsoft.com/results.aspx?mkt=en-us&setlang=en-us&q={0}+{1}&max=0", System.Web.HttpUtility.UrlEncode(eventID), System.Web.HttpUtility.UrlEncode(eventSource)), CSProxy, "ie");

        if (microsoft.Contains(@"<body>"))
        {
            // Everything before the first <body> tag is dropped before cleaning. When that tag is
            // missing, a fixed error text is shown instead.
            microsoft = microsoft.Substring(microsoft.IndexOf(@"<body>"));
            microsoft = CleanInternetPage(microsoft);
        }
        else
        {
            microsoft = @"<b>Microsoft Search Error.</b>  Page did not contain body tags.";
            DivMicrosoft.InnerHtml = microsoft;
        }
        // When a bold Error marker appears, the same text goes to both the Microsoft and wiki divs
        // and the method returns. DivInternet is not touched in that case.
        if (microsoft.Contains(@"<b>Error</b>"))
        {
            //empty string if error in microsoft
            DivMicrosoft.InnerHtml = microsoft;
            DivGoogle.InnerHtml = microsoft;
            return;
        }
        DivMicrosoft.InnerHtml = microsoft;

       //google search
       string inet = GetUri(string.Format("http://www.google.com/search?q=%22{0}%22+{1}&filter=0", eventID, System.Web.HttpUtility.UrlEncode(eventSource)), CSProxy, "ie");
       if (inet.Contains(@"<b>Error</b>"))
       {
           DivInternet.InnerHtml = inet;
           return;
       }

       // Returns null when the resource pattern matches nothing at all. Otherwise it returns the
       // accepted entries, which may be none.
       List<string> googleResults = ParseSearchResults(inet);
       if (googleResults != null)
       {
           // Duplicates are removed before the list is rendered, so a result that is repeated on
           // the page shows up only once.
           googleResults = RemoveDuplicates(googleResults);
           
           DivInternet.InnerHtml = string.Empty;
           StringBuilder builder = new StringBuilder();
           foreach (string searchResult in googleResults)
           {
               //Poor man's implementation
               string entry = searchResult.Replace(ResourceStrings.LookupString(2117541292), string.Empty);
               builder.Append(@"<li>");
               builder.Append(string.Format(@"{0}", entry));
               builder.Append(@"</li>");
               builder.Append(@"<li>");
           }
           DivInternet.InnerHtml += builder.ToString();
       }
       // Both null and empty results replace anything built above with a single "No Results
       // Found." message.
       if (googleResults == null)
       {
           DivInternet.InnerHtml = @"No Results Found.";
       }
       else if (googleResults.Count == 0)
       {
           DivInternet.InnerHtml = @"No Results Found.";
       }



       //wiki search
       string wiki = string.Empty;
       // For the knookup source the cleaned description text is the search term. Other sources
       // search on the source name or the quoted event ID.
       if (eventSource == "knookup")
       {
           wiki = GetUri(string.Format(@"http://en.wikipedia.org/w/index.php?title=Special%3ASearch&search={0}+OR+""{1}""&go=Go", TextBoxDescription.Text, string.Empty), CSProxy, "ie");
       }
       else
       {

           wiki = GetUri(string.Format(@"http://en.wikipedia.org/w/index.php?title=Special%3ASearch&search={0}+OR+""{1}""&go=Go", eventSource, eventID), CSProxy, "ie");
       }
       if (wiki.Contains(@"<body>"))
       {
           // Cutting first to <body> and then to the content-start comment leaves GoogleList only
           // the article area to scan.
           wiki = wiki.Substring(wiki.IndexOf(@"<body>"));
       }
       if (wiki.Contains(@"<!-- start content -->"))
           {
            wiki = wiki.Substring(wiki.IndexOf(@"<!-- start content -->"));
           }
           // Removes line breaks from the page before GoogleList extracts its links.
           wiki = wiki.Replace(Environment.NewLine, String.Empty);
           List<string> wikiList = GoogleList(wiki);
           StringBuilder wikiBuilder = new StringBuilder();

           foreach (string wikiResult in wikiList)
           {
               wikiBuilder.Append(@"<li>");
               wikiBuilder.Append(wikiResult);
               wikiBuilder.Append(@"</li>");
               wikiBuilder.Append(@"<li>");

           }
           // Up to five wiki links are rendered, and an empty list is then replaced with "No
           // Results Found."
           DivGoogle.InnerHtml = wikiBuilder.ToString();
           if (wikiList == null)
           {
               DivGoogle.InnerHtml = @"No Results Found.";
               return;
           }
           if (wikiList.Count == 0)
           {
               DivGoogle.InnerHtml = @"No Results Found.";
           }
    }
    protected void ImageButtonSearchGoogle_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

    }
    protected void ImageButtonSearchMS_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {

    }
    private void GetGlobalValues()
    {
    }
    /// <summary>
    /// Loads data and searches only on the first request. On postbacks from the buttons, the text
    /// boxes keep their values through view state. Exceptions from Search are written to the page
    /// with a resource-string prefix, while exceptions from GetEvtData are not caught here.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
         if (IsPostBack == false)
        {
            GetEvtData();
            try
            {
                Search(TextBoxEventID.Text, TextBoxEventSource.Text);
            }
            catch (System.Exception ex)
            {
                PageWriter.WriteResource(ResourceStrings.LookupString(2117540541) + ex.Message);
            }
         }

    }
    /// <summary>
    /// Returns the response body for a 200 OK reply, "Error: " or "Proxy Error: " plus the
    /// exception message when an exception is thrown, and an empty string for any other status that
    /// does not throw. Proxy must not be null, because it is trimmed before use.
    /// </summary>
    public static string GetUri(string Url, string Proxy, string useragent)
    {
        WebProxy myProxy = null;
        HttpWebRequest httpWebRequest = null;
        HttpWebResponse httpWebResponse = null;

        try
        {
            // A non-blank proxy string has to parse as an absolute Uri. If it does not, the outer
            // catch returns a Proxy Error.
            if (Proxy.Trim().Length > 0)
            {
                myProxy = new WebProxy();
                Uri newUri = new Uri(Proxy);
                myProxy.Address = newUri;
            }

            Uri uriURL = new Uri(Url);
            string Referer = uriURL.Host;

            httpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
            if (myProxy != null)
            {
                httpWebRequest.Proxy = myProxy;
            }

            // With keep-alive off, HTTP/1.0 and a fresh GUID as the connection group, each request
            // uses its own connection instead of a pooled one.
            httpWebRequest.KeepAlive = false;
            httpWebRequest.ProtocolVersion = HttpVersion.Version10;
            httpWebRequest.ConnectionGroupName = Guid.NewGuid().ToString();
            httpWebRequest.UserAgent = useragent;
            httpWebRequest.Accept = "*";
            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;

            httpWebResponse = null;
            StreamReader sr = null;
            try
            {
                // Timeout is in milliseconds, so a site that takes longer than 1.5 seconds
                // produces an Error string rather than a page.
                httpWebRequest.Timeout = 1500;
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    sr = new StreamReader(httpWebResponse.GetResponseStream());
                    return sr.ReadToEnd();
                }
            }
            catch (System.Exception e)
            {
                if (Proxy.Trim().Length == 0)
                {
                    return "Error: " + e.Message;
                }
                else
                {
                    return "Proxy Error: " + e.Message;
                }
            }
            finally
            {
                // Runs on every path out of the inner try, including the early return of the body,
                // so the reader and response are always closed.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }

                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
            }
        }
        catch (System.Exception e)
        {
            string err;
            err = e.Message;
            //Handle server not found - change message out
            if (err.Contains("Name or service not known"))
            {
                err = "Proxy could not be contacted at this time.";
            }

            if (Proxy.Length == 0)
            {
                return "Error: " + e.Message;
            }
            else
            {
                return "Proxy Error: " + e.Message;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Entries are found with a pattern from the resource strings. IgnorePatternWhitespace makes
    /// whitespace inside that pattern insignificant. A match that contains a particular resource
    /// marker is split at commas and each part is handled on its own. Each candidate has text
    /// removed by another resource regex and another resource string. It is kept only if, once the
    /// prefix is removed, what remains parses as an integer in the current culture and the trimmed
    /// value starts with that prefix.
    /// </summary>
    private List<string> ParseSearchResults(string html)
    {
        string pattern = ResourceStrings.LookupString(2117540620);
        MatchCollection matches = Regex.Matches(html, pattern, RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
        if (matches.Count == 0)
        {
            return null;
        }

        List<string> results = new List<string>();
        foreach (Match match in matches)
        {
            string value = match.Value;
            if (value.Contains(ResourceStrings.LookupString(2117561129)))
            {
                string[] parts = value.Split(new char[] { ',' });
                foreach (string part in parts)
                {
                    value = Regex.Replace(part, ResourceStrings.LookupString(2117540079), string.Empty, RegexOptions.Multiline);
                    value = value.Replace(ResourceStrings.LookupString(2117540090), string.Empty);
                    string number = value.Replace(ResourceStrings.LookupString(2117541292), string.Empty);
                    int parsed = -1;
                    if (int.TryParse(number, NumberStyles.Integer, CultureInfo.CurrentCulture, out parsed))
                    {
                        // The stored value keeps its prefix, and Search removes that prefix when
                        // it renders the entry.
                        AddIfPrefixed(results, value.Trim());
                    }
                }
            }
            else
            {
                value = Regex.Replace(value, ResourceStrings.LookupString(2117540079), string.Empty, RegexOptions.Multiline);
                value = value.Replace(ResourceStrings.LookupString(2117540090), string.Empty);
                string number = value.Replace(ResourceStrings.LookupString(2117541292), string.Empty);
                int parsed = -1;
                if (int.TryParse(number, NumberStyles.Integer, CultureInfo.CurrentCulture, out parsed))
                {
                    AddIfPrefixed(results, value.Trim());
                }
            }
        }
        return results;
    }

    private static void AddIfPrefixed(List<string> list, string value)
    {
        if (value.StartsWith(ResourceStrings.LookupString(2117541292)))
        {
            list.Add(value);
        }
    }

    /// <summary>
    /// Keeps the first occurrence of each string in its original order. Comparison is
    /// case-sensitive and ordinal. For example, ["a","B","a","b"] becomes ["a","B","b"].
    /// </summary>
    private static List<string> RemoveDuplicates(List<string> stringList)
    {
        Dictionary<string, int> uniqueStore = new Dictionary<string, int>();
        List<string> finalList = new List<string>();

        foreach (string currValue in stringList)
        {
            if (!uniqueStore.ContainsKey(currValue))
            {
                uniqueStore.Add(currValue, 0);
                finalList.Add(currValue);
            }
        }
        return finalList;
    }

    /// <summary>
    /// GetGlobalValues and base.OnInit run only outside the designer.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        if (!this.DesignMode)
        {
            this.GetGlobalValues();
            base.OnInit(e);
        }
    }
    /// <summary>
    /// Inserts an enabled ignore row keyed by "Source.ID", for example "Disk.7" for source Disk and
    /// ID 7. For the knookup source, compared without case, the key is the description text.
    /// Nothing is written unless the Until date parses.
    /// </summary>
    protected void ButtonIgnore_Click(object sender, EventArgs e)
    {
        
        string constring = Application["strconn"].ToString();
        DatabaseContext oper;
        oper = new DatabaseContext(constring);
        oper.cnIgnoreEvent.CommandText = @"insert into tblWBIgnoreEvents (Descript,until,enabled) values (@descript,@Until,True)";
        string ignoredEventKey = string.Empty;
        //Changed this to account for source override
        if (TextBoxEventSource.Text.ToLower() != "knookup")
        {
            ignoredEventKey = TextBoxEventSource.Text + "." + TextBoxEventID.Text;
        }
        else
        {
            ignoredEventKey = TextBoxDescription.Text;
        }

        oper.cnIgnoreEvent.Parameters.AddWithValue("@descript", ignoredEventKey);
        try
        {
            // DateTime.Parse uses the current culture. On failure the handler shows a format
            // message and returns before any connection is opened.
            oper.cnIgnoreEvent.Parameters.AddWithValue("@Until", DateTime.Parse(TextBoxIgnoreUntil.Text));
        }
        catch
        {
            PageWriter.WriteResource("'Until' need to be in MM/DD/YY format");
            return;
        }

        // The insert runs on the cnWizards connection, and the finally block closes that
        // connection on every path after the open.
        if (oper.cnWizards.State == System.Data.ConnectionState.Closed)
            oper.cnWizards.Open();
        try
        {
            // A result below one row is reported as a failed insert, not as an exception.
            if (oper.cnIgnoreEvent.ExecuteNonQuery() < 1)
            {
                PageWriter.WriteResource(@"Insert operation failed");
                return;
            }
            else
            {
                PageWriter.WriteResource(@"Event Ignored Until " + TextBoxIgnoreUntil.Text);
                return;
            }
        }
        catch (System.Exception ex)
        {
            PageWriter.WriteResource(@"Insert operation failed " + ex.Message);
            return;
        }
        finally
        {
            oper.cnWizards.Close();
        }
    }
    /// <summary>
    /// Passes the machine name and a research flag through session state, then registers a startup
    /// script under the key "landing" that opens TWebFormWBHistory.aspx on the client.
    /// </summary>
    protected void ButtonHistory_Click(object sender, EventArgs e)
    {
        //redirect to web op status with parameters passed or invoke flag
        Session.Add("hostname", TextBoxSystem.Text);
        Session.Add("boolresearch", bool.TrueString);
        if (Request.Browser.Browser.ToString().ToUpper(CultureInfo.InvariantCulture) == "IE")
            ClientScript.RegisterStartupScript(this.GetType(), "landing", @"<script>openclose('TWebFormWBHistory.aspx');</script>");
        else
            ClientScript.RegisterStartupScript(this.GetType(), "landing", @"<script>openclose('TWebFormWBHistory.aspx');</script>");
    }
    protected void ButtonHistory_Command(object sender, System.Web.UI.WebControls.CommandEventArgs e)
    {

    }
}
}
