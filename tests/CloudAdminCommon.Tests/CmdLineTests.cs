/*
 * Checks how CmdLineArguments.ReadArguments reads a command line. The first test builds one switch
 * for every public property by reflection, with a value that fits the property's type, and then
 * reads each property back. The second test covers an action switch that is kept whole, a SyncId
 * switch that holds several ids, and a bare file path. The third test checks that an unknown or
 * malformed switch makes ReadArguments return false and is written to standard error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CloudAdminCommon.Helper;
using Xunit;

namespace CloudAdminCommon.Tests
{
    public class CmdLineTests
    {
        [Fact]
        public void EverySwitchFillsItsMember()
        {
            Guid id = Guid.NewGuid();
            List<string> args = new List<string>();
            List<PropertyInfo> filled = new List<PropertyInfo>();
            foreach (PropertyInfo prop in typeof(CmdLineArguments).GetProperties())
            {
                // These three properties are not filled by a switch of their own name: the second
                // test shows ActionCommand holding the whole action switch and SyncMultipleIds
                // filled from -SyncId, and LoginIntegratedSet is checked only after reading.
                if (prop.Name == "ActionCommand" || prop.Name == "LoginIntegratedSet" || prop.Name == "SyncMultipleIds")
                    continue;
                Type type = prop.PropertyType;
                // A property named ProfileFile, for example, gets "-ProfileFile:vProfileFile", so
                // each string property gets a value of its own. A property of any type not listed
                // here throws, and that makes the test fail until a case is added.
                if (type == typeof(bool)) args.Add("-" + prop.Name);
                else if (type == typeof(string)) args.Add("-" + prop.Name + ":v" + prop.Name);
                else if (type == typeof(Guid) || type == typeof(List<Guid>)) args.Add("-" + prop.Name + ":" + id);
                else if (type == typeof(DateTime)) args.Add("-" + prop.Name + ":2024-02-03");
                else throw new InvalidOperationException(prop.Name);
                filled.Add(prop);
            }

            CmdLineArguments cmd = new CmdLineArguments();
            Assert.True(cmd.ReadArguments(args.ToArray()));

            foreach (PropertyInfo prop in filled)
            {
                object value = prop.GetValue(cmd);
                if (prop.PropertyType == typeof(bool)) Assert.True((bool)value, prop.Name);
                else if (prop.PropertyType == typeof(string)) Assert.Equal("v" + prop.Name, value);
                else if (prop.PropertyType == typeof(Guid)) Assert.Equal(id, value);
                else if (prop.PropertyType == typeof(List<Guid>)) Assert.Equal(new List<Guid> { id }, value);
                else Assert.Equal(new DateTime(2024, 2, 3), value);
            }
            // No switch is generated for LoginIntegratedSet, yet it is expected to be true, so one
            // of the switches that were read must set it.
            Assert.True(cmd.LoginIntegratedSet);
        }

        [Fact]
        public void ActionsAreKeptWholeAndSeveralSyncIdsAreListed()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            CmdLineArguments cmd = new CmdLineArguments();
            // The id list is split at ';'. SyncId is expected to get the first id and
            // SyncMultipleIds both ids, and the argument without a leading '-' is expected in
            // OpenRdpFile.
            Assert.True(cmd.ReadArguments(new[] { "-Connect:Server01", "-SyncId:" + a + ";" + b, "C:\\files\\server.rdp" }));

            Assert.Equal("-Connect:Server01", cmd.ActionCommand);
            Assert.Equal(a, cmd.SyncId);
            Assert.Equal(new List<Guid> { a, b }, cmd.SyncMultipleIds);
            Assert.Equal("C:\\files\\server.rdp", cmd.OpenRdpFile);
        }

        [Fact]
        public void UnknownOrInvalidSwitchIsReportedAndEndsTheStart()
        {
            // Standard error is redirected so that the report can be read, and the finally block
            // restores it even when an assert fails.
            TextWriter error = Console.Error;
            StringWriter output = new StringWriter();
            Console.SetError(output);
            try
            {
                Assert.False(new CmdLineArguments().ReadArguments(new[] { "-RunSilent", "-NoSuchSwitch" }));
                Assert.False(new CmdLineArguments().ReadArguments(new[] { "-RunSilent", "-SyncId:not-a-guid" }));
                // A switch that needs a value but has none also fails, although its text in the
                // report is not checked.
                Assert.False(new CmdLineArguments().ReadArguments(new[] { "-RunSilent", "-ProfileFile" }));
            }
            finally
            {
                Console.SetError(error);
            }
            Assert.Contains("-NoSuchSwitch", output.ToString());
            Assert.Contains("-SyncId:not-a-guid", output.ToString());
        }
    }
}
