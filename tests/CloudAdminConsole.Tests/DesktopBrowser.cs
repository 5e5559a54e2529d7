using System;
using System.Diagnostics;
using System.IO;

namespace CloudAdminConsole.Tests
{
    /// <summary>
    /// The desktop's URL opener (xdg-open) standing in for the browser: it opens the page it is given
    /// (through the process's proxy, whose certificates it trusts as the machine does) and follows
    /// its redirects and a form the page posts, e.g. a sign-in page's answer to the program's listener.
    /// </summary>
    internal static class DesktopBrowser
    {
        public static void Run(Action steps)
        {
            string bin = Path.Combine(Path.GetTempPath(), "rrd-browser-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "browser.py"), string.Join("\n",
                "import html.parser, ssl, sys, urllib.parse, urllib.request",
                "class Form(html.parser.HTMLParser):",
                "    action, fields = None, {}",
                "    def handle_starttag(self, tag, attrs):",
                "        attrs = dict(attrs)",
                "        if tag == 'form' and attrs.get('method', '').lower() == 'post': self.action = attrs.get('action')",
                "        if tag == 'input' and attrs.get('name'): self.fields[attrs['name']] = attrs.get('value') or ''",
                "context = ssl._create_unverified_context()",
                "page = urllib.request.urlopen(sys.argv[1], context=context)",
                "form = Form()",
                "form.feed(page.read().decode('utf-8', 'replace'))",
                "# a page that posts a form (without scripts: its submit button is clicked)",
                "if form.action: urllib.request.urlopen(urllib.parse.urljoin(page.geturl(), form.action), urllib.parse.urlencode(form.fields).encode(), context=context).read()",
                string.Empty));
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nexec python3 \"" + Path.Combine(bin, "browser.py") + "\" \"$1\"\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try { steps(); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
        }
    }
}
