/*
 * Checks that DebugManager, ExceptionService, ExceptionManager and StringService write to the
 * Application event log under the expected sources. Each test writes a message containing a fresh
 * GUID and then searches the log for it. The assembly attribute turns off parallel runs, so
 * changes to static state, such as the default event source or the InfoManager flags, are seen by
 * only one test at a time.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using BelveNex.Recorder.Core.Helpers;
using BelveNex.Utilities.v11;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelveNex.Utilities.Tests
{
    public class EventLogTests
    {
        /// <summary>True when the Application log holds an entry of the source whose message contains the text.</summary>
        internal static bool Logged(string source, string text)
        {
            // Under Mono, MONO_EVENTLOG_TYPE selects the event log implementation. Without it the
            // check fails before the log is read.
            Assert.NotNull(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE"));
            using (var log = new EventLog("Application"))
                return log.Entries.Cast<EventLogEntry>().Any(e => e.Source == source && e.Message.Contains(text));
        }

        /// <summary>
        /// A GUID in N format is 32 hex digits, so an entry left from an earlier run cannot satisfy
        /// the check.
        /// </summary>
        static string Unique() => Guid.NewGuid().ToString("N");

        [Fact]
        public void DebugManagerLogWritesTheMessage()
        {
            string text = Unique();
            DebugManager.Log(text);
            Assert.True(Logged("BelveNex Administrator", text));
        }

        [Fact]
        public void ExceptionsAreWrittenUnderTheirSource()
        {
            IExceptionManager manager = new ExceptionService();
            var server = new InvalidOperationException(Unique());
            manager.HandleServerException(server);
            Assert.True(Logged("Belvenex Enterprise 2022", server.Message));

            var handled = new InvalidOperationException(Unique());
            manager.HandleException(handled, false);
            Assert.True(Logged("Belvenex Enterprise 2022", handled.Message));

            var named = new InvalidOperationException(Unique());
            // The overload that takes a source writes under that source, not the default.
            manager.HandleServerException(ExceptionManager.RECORDER_EVENTLOG_SOURCE, named);
            Assert.True(Logged(ExceptionManager.RECORDER_EVENTLOG_SOURCE, named.Message));
        }

        [Fact]
        public void SetEventSourceToAgentSwitchesTheDefaultSource()
        {
            // The default source is a private static field. It is read by reflection so that
            // finally can restore the value SetEventSourceToAgent replaces; otherwise later tests
            // would log under the agent source.
            FieldInfo source = typeof(ExceptionManager).GetField("EVENTLOG_SOURCE", BindingFlags.NonPublic | BindingFlags.Static);
            object before = source.GetValue(null);
            try
            {
                new ExceptionService().SetEventSourceToAgent();
                var ex = new ApplicationException(Unique());
                // After the switch, the static HandleServerException writes under the agent
                // source.
                ExceptionManager.HandleServerException(ex);
                Assert.True(Logged(ExceptionManager.BPATS_EVENTLOG_SOURCE, ex.Message));
            }
            finally
            {
                source.SetValue(null, before);
            }
        }

        [Fact]
        public void GuardedWriteToEventLogWrites()
        {
            string text = Unique();
            new StringService().GuardedWriteToEventLog("BelveNex Tests", text, EventLogEntryType.Warning);
            Assert.True(Logged("BelveNex Tests", text));
        }
    }
}
