/*
 * Fills a template read as an embedded resource with messages and writes the result to the current
 * HTTP response, either at once or collected per page. QueueForPage keeps one queue per request
 * handler in the shared pageQueues table and hooks that page's Unload event the first time.
 * OnPageUnload then drains the queue into the template, removes the entry and writes the output.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;

internal sealed class PageWriter
{
    /// <summary>
    /// Keyed by the current handler object; inserts and removals lock the table itself.
    /// </summary>
    protected static Hashtable pageQueues = new Hashtable();

    internal static void WriteResource(string message)
    {
        string template = cyvatro.net.unit_aspnetFunctions.GetEmbeddedResource(ResourceStrings.LookupString(2117561891));
        template = template.Replace(ResourceStrings.LookupString(2117561869), message);
        HttpContext.Current.Response.Write(template);
    }

    internal static void QueueForPage(string message, ObsoleteAttribute unused)
    {
        lock (pageQueues)
        {
            if (!pageQueues.Contains(HttpContext.Current.Handler))
            {
                Page page = (Page)HttpContext.Current.Handler;
                if (page != null)
                {
                    Queue queue = new Queue();
                    queue.Enqueue(message);
                    pageQueues.Add(HttpContext.Current.Handler, queue);
                    // Subscribing only when the entry is first added means each page's Unload
                    // handler is attached once.
                    page.Unload += OnPageUnload;
                }
            }
            else
            {
                Queue queue = (Queue)pageQueues[HttpContext.Current.Handler];
                queue.Enqueue(message);
            }
        }
    }

    private static void OnPageUnload(object sender, EventArgs e)
    {
        Queue queue = (Queue)pageQueues[HttpContext.Current.Handler];
        if (queue != null)
        {
            int remaining = queue.Count;
            string output = cyvatro.net.unit_aspnetFunctions.GetEmbeddedResource(ResourceStrings.LookupString(2117561891));
            while (remaining > 0)
            {
                remaining--;
                string message = Convert.ToString(queue.Dequeue());
                // Each message goes in ahead of a fresh copy of the placeholder, so queuing A then
                // B yields A, B, placeholder, in queue order.
                output = output.Replace(ResourceStrings.LookupString(2117561869), message + ResourceStrings.LookupString(2117561869));
            }
            // Removes the one placeholder the loop always leaves behind.
            output = output.Replace(ResourceStrings.LookupString(2117561869), string.Empty);
            lock (pageQueues)
            {
                pageQueues.Remove(HttpContext.Current.Handler);
            }
            HttpContext.Current.Response.Write(output);
        }
    }
}
