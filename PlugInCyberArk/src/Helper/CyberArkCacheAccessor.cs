/*
 * Keeps process-wide static state: one cached account list and four strings, each starting empty.
 */
using System.Collections.Generic;
using PlugInCyberArk.DataObjects;

namespace PlugInCyberArk.Helper
{
	public static class CyberArkCacheAccessor
	{
		private static List<AccountValue> m_Accounts;

		public static List<AccountValue> Accounts
		{
			get { return m_Accounts; }
			// Stores the given list itself, not a copy, then sets each null address to empty in
			// place; a null list is stored and skipped.
			set 
			{ 
				m_Accounts = value; 
				if (Accounts == null)
					return;
				foreach(AccountValue account in Accounts)
				{
					if (account.address == null)
						account.address = string.Empty;
				}
			}
		}

		public static string SessionId = string.Empty;
		public static string Token = string.Empty;
		public static string CustomUserName = string.Empty;
		public static string CustomPassword = string.Empty;
	}
}
