using System;
using System.Collections;
using System.Collections.Generic;

namespace UpgradeHelper2012.OldClasses
{
    /// <summary>
    /// One row of the 2012 change log: which item was changed, by whom, where and when.
    /// </summary>
    public class ChangeLogItem
    {
        public int Id;
        public string DataItemName = string.Empty;
        public string Username = string.Empty;
        public string Workstation = string.Empty;
        public DateTime InsertDate;
    }

    /// <summary>
    /// Reads the logs of the 2012 database through its stored procedures; a filter narrows them
    /// by user name, an empty one reads all.
    /// </summary>
    public class LogsDb
    {
        public static List<ErrorLogItem> GetAllErrorLogs(string connectionString, string userFilter)
        {
            List<ErrorLogItem> result = new List<ErrorLogItem>();
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            try
            {
                p.SetCommand("vConsoleSelectAllErrorLogs");
                p.AddParameter("@Username", System.Data.DbType.String, 255, userFilter);
                p.ExecuteReader();
                while (p.ReadNextRow())
                {
                    ErrorLogItem item = new ErrorLogItem();
                    item.ErrorId = p.GetInt32FromReader("ErrorId");
                    item.ErrorTypeId = p.GetInt32FromReader("ErrorTypeId");
                    item.ErrorCategory = p.GetStringFromReader("ErrorCategory");
                    item.Title = p.GetStringFromReader("Title");
                    item.Details = p.GetStringFromReader("Details");
                    item.ExceptionMessage = p.GetStringFromReader("ExceptionMessage");
                    item.ExceptionStack = p.GetStringFromReader("ExceptionStack");
                    item.ExceptionType = p.GetStringFromReader("ExceptionType");
                    item.UserName = p.GetStringFromReader("UserName");
                    item.Computer = p.GetStringFromReader("Computer");
                    item.InsertDate = p.GetDateTimeFromReader("InsertDate");
                    result.Add(item);
                }
            }
            finally
            {
                p.CloseConnection();
            }
            return result;
        }

        public static List<ChangeLogItem> GetAllChangeLogs(string connectionString, string userFilter)
        {
            List<ChangeLogItem> result = new List<ChangeLogItem>();
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            try
            {
                p.SetCommand("vConsoleSelectAllChangeLogs");
                p.AddParameter("@Username", System.Data.DbType.String, 255, userFilter);
                p.ExecuteReader();
                while (p.ReadNextRow())
                {
                    ChangeLogItem item = new ChangeLogItem();
                    item.Id = p.GetInt32FromReader("Id");
                    item.DataItemName = p.GetStringFromReader("DataItemName");
                    item.Username = p.GetStringFromReader("Username");
                    item.Workstation = p.GetStringFromReader("Workstation");
                    item.InsertDate = p.GetDateTimeFromReader("InsertDate");
                    result.Add(item);
                }
            }
            finally
            {
                p.CloseConnection();
            }
            return result;
        }

        public static List<SecurityLogItem> GetAllSecurityLogs(string connectionString, string userFilter)
        {
            List<SecurityLogItem> result = new List<SecurityLogItem>();
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            try
            {
                p.SetCommand("vConsoleSelectAllSecurityLogs");
                p.AddParameter("@Username", System.Data.DbType.String, 255, userFilter);
                p.ExecuteReader();
                while (p.ReadNextRow())
                {
                    SecurityLogItem item = new SecurityLogItem();
                    item.Id = p.GetInt32FromReader("Id");
                    item.Successfull = p.GetInt32FromReader("Successfull") == 1;
                    item.Username = p.GetStringFromReader("Username");
                    item.ActionType = p.GetInt32FromReader("ActionType");
                    item.InsertDate = p.GetDateTimeFromReader("InsertDate");
                    item.Computername = p.GetStringFromReader("Computername");
                    result.Add(item);
                }
            }
            finally
            {
                p.CloseConnection();
            }
            return result;
        }
    }

    /// <summary>
    /// The 2012 database's configuration: one row per preference, name and value.
    /// </summary>
    public class ConfigDb
    {
        public static Hashtable LoadConfigurationValues(string connectionString)
        {
            Hashtable result = new Hashtable();
            IDbProvider p = GetDbProvider.GetProvider(connectionString);
            try
            {
                p.SetCommand("vCCGetConfiguration");
                p.ExecuteReader();
                while (p.ReadNextRow())
                    result[p.GetStringFromReader("ConfigName")] = p.GetStringFromReader("ConfigValue");
            }
            finally
            {
                p.CloseConnection();
            }
            return result;
        }
    }
}
