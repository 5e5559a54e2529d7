/*
 * Waits for one incoming HTTP request on a wrapped HttpListener and keeps that request's request
 * and response objects. Callers register URI prefixes with CreateHttpListener. StartHttpListener
 * then starts one asynchronous context receive and blocks on its wait handle, with an optional
 * timeout. ListenerCallback stores the request and response and closes the listener, so each start
 * handles at most one request. A ManualResetEvent is reset while the callback runs and set when it
 * ends, and StopHttpListener waits on it before closing.
 */
using System;
using System.Net;
using System.Threading;

namespace PlugInTopicus.Helper
{
    public class CustomHttpListener
    {
        #region members
        /// <summary>
        /// Used in place of TimeOutSeconds when the timeout is enabled but no positive value was
        /// set.
        /// </summary>
        private const int DefaultTimeOutSeconds = 120;
        private int timeOutSeconds;
        /// <summary>
        /// Created unsignaled; only ListenerCallback sets it, so StopHttpListener blocks until a
        /// callback has finished.
        /// </summary>
        private ManualResetEvent resetEvent;
        #endregion

        #region ctors

        public CustomHttpListener()
        {
            Listener = new HttpListener();
            resetEvent = new ManualResetEvent(false);
        }
        #endregion

        #region Properties

        public HttpListener Listener { get; set; }
        public HttpListenerRequest ListenerRequest { get; set; }
        public HttpListenerResponse ListenerResponse { get; set; }
        public bool IsTimeOutEnabled { get; set; }
        public int TimeOutSeconds
        {
            get
            {
                return timeOutSeconds;
            }

            set
            {
                timeOutSeconds = value;
            }
        }
        public bool ResponseResult { get; set; }
        #endregion

        #region public methods
        public void CreateHttpListener(string[] prefixes)
        {
            try
            {
                if (!HttpListener.IsSupported)
                {
                    throw new Exception("Minimum Windows XP SP2 or Server 2003 is required to use the HttpListener class.");
                }

                // URI prefixes are required
                if (prefixes == null || prefixes.Length == 0)
                {
                    throw new ArgumentException("Invalid Prefixes");
                }

                // add the prefixes to the listener
                foreach (string s in prefixes)
                {
                    Listener.Prefixes.Add(s.EndsWith("/") ? s : s + "/");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void StartHttpListener()
        {
            try
            {
                if (!Listener.IsListening)
                {
                    Listener.Start();
                }

                // The listener itself is passed as async state so the callback can complete the
                // operation on it.
                IAsyncResult result = Listener.BeginGetContext(new AsyncCallback(ListenerCallback), Listener);
                // Applications can call the AsyncWaitHandle property to block the calling thread until the 
                // asynchronous operation is complete, 

                // use a timeout for the listening
                if (IsTimeOutEnabled)
                {
                    // A zero or negative timeout becomes 120 seconds, and that value is written
                    // back to the property.
                    TimeOutSeconds = (TimeOutSeconds > 0) ? TimeOutSeconds : DefaultTimeOutSeconds;

                    // Seconds are turned into milliseconds, e.g. 120 becomes 120000; WaitOne
                    // returns false when this time runs out with no request.
                    ResponseResult = result.AsyncWaitHandle.WaitOne(TimeOutSeconds * 1000, true);
                }
                else
                {
                    // Without a timeout this blocks until a request arrives or the operation
                    // completes otherwise.
                    ResponseResult = result.AsyncWaitHandle.WaitOne();

                }

                if (!ResponseResult)
                {
                    // The listener is closed before the exception is thrown, so no further request
                    // is taken after a timeout.
                    Listener.Close();

                    throw new Exception("Timeout waiting for http request.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void StopHttpListener()
        {
            // Waits until a callback has signalled, so the listener is not closed while the
            // request and response are being captured.
            resetEvent.WaitOne();

            if (Listener.IsListening)
            {
                Listener.Close();
            }
        }
        /// <summary>
        /// Unlike StopHttpListener, this closes at once without waiting for the callback.
        /// </summary>
        public void Close()
        {
            if (Listener.IsListening)
            {
                Listener.Close();
            }
        }
        #endregion

        #region private methods
        void ListenerCallback(IAsyncResult result)
        {
            // make sure all events will be waiting during the response is send back to browser 
            resetEvent.Reset();
            // The state is the listener given to BeginGetContext in StartHttpListener.
            HttpListener? listener = (HttpListener?)result.AsyncState;
            // Call EndGetContext to complete the asynchronous operation.
            if (listener != null && listener.IsListening )
            {
                // EndGetContext returns the received request's context; the listener is then
                // closed, which ends listening after this single request.
                HttpListenerContext context = listener.EndGetContext(result);

                ListenerRequest = context.Request;
                ListenerResponse = context.Response;
                listener.Close();
            }

            // Signals StopHttpListener even when the listener was already closed and nothing was
            // captured.
            resetEvent.Set();
        }
        #endregion
    }
}
