/*
 * Collects RdpError entries in the order they are added and raises ErrorAdded after each append.
 * Every AddError overload ends in AddError(RdpError), and FirstError and LastError read the two
 * ends of the list, returning null while it is empty.
 */
using System;
using System.Collections.Generic;

namespace PlugInRDP.RDPControl
{
	public class ErrorLog
	{
		public delegate void RdpErrorAddedEventHandler(object sender, RdpErrorAddedEventArgs e);
		
		private List<RdpError> m_errors = null;
		private DateTime m_dateCreated = DateTime.MinValue;

		public ErrorLog()
		{
			// DateCreated records local time from DateTime.Now.
			m_dateCreated = DateTime.Now;
			m_errors = new List<RdpError>();
		}
		
		public event RdpErrorAddedEventHandler ErrorAdded;
		
		/// <summary>
		/// Raised synchronously after the append, so handlers already find the new error in Errors
		/// and as LastError.
		/// </summary>
		private void OnErrorAdded(RdpError error)
		{
			if (this.ErrorAdded != null)
			{
				this.ErrorAdded(this, new RdpErrorAddedEventArgs(error));
			}
		}

		public List<RdpError> Errors
		{
			// Replacing the list redirects later AddError calls, FirstError and LastError to the
			// new list.
			set { m_errors = value; }
			get { return m_errors; }
		}

		public DateTime DateCreated
		{
			get { return m_dateCreated; }
		}

		public void AddError(RdpError error)
		{
			this.m_errors.Add(error);
			OnErrorAdded(error);
		}

		public void AddError(string description)
		{
			AddError(description, null);
		}

		public void AddError(Exception exception)
		{
			AddError(string.Empty, exception);
		}

		public void AddError(string description, Exception exception)
		{
			RdpError err = new RdpError(description, exception);
			AddError(err);
		}

		public RdpError LastError
		{
			get
			{
				if (m_errors.Count > 0)
				{
					// With three errors this returns index 2.
					return m_errors[this.m_errors.Count-1];
				}

				return null;
			}
		}

		public RdpError FirstError
		{
			get
			{
				if (m_errors.Count > 0)
				{
					return m_errors[0];
				}

				return null;
			}
		}
	}

	public class RdpErrorAddedEventArgs
	{
		private RdpError m_error = null;

		public RdpErrorAddedEventArgs(RdpError error)
		{
			this.m_error = error;
		}

		public RdpError Error
		{
			set { m_error = value; }
			get { return m_error; }
		}
	}

	public class RdpError
	{
		private string m_description = null;
		private Exception m_exception = null;
		private DateTime m_date = DateTime.MinValue;

		public RdpError() : this(string.Empty, null){}
		
		public RdpError(string description) : this(description, null){}

		public RdpError(Exception exception) : this(string.Empty, exception){}

		/// <summary>
		/// The timestamp is taken when the error object is built, not when it is added to a log.
		/// </summary>
		public RdpError(string description, Exception exception)
		{
			m_description = description;
			m_exception = exception;
			m_date = DateTime.Now;
		}

		public string Description
		{
			set { m_description = value; }
			get { return m_description; }
		}

		public Exception Exception
		{
			set { m_exception = value; }
			get { return m_exception; }
		}

		public DateTime Date
		{
			set { m_date = value; }
			get { return m_date; }
		}
	}
}
