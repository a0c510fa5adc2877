/*
 * Tests FileUtilities in three parts: replacing characters that file names cannot hold, picking
 * the next free numbered file name, and the static read and write wrappers. A write outside the
 * known folders must leave an event log entry naming the path under the Belvenex source, and a
 * write to the user's temp folder must leave none.
 */
using System;
using System.IO;
using BelveNex.Utilities.v11;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    public class FileUtilitiesTests
    {
        [Fact]
        public void PurifyFileNameReplacesInvalidCharacters()
        {
            // Slash and NUL are each replaced by one underscore.
            Assert.Equal("a_b_c.txt", new FileUtilities().PurifyFileName("a/b\0c.txt"));
        }

        [Fact]
        public void NextUniqueFileNameSkipsTakenNumbers()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                string log = Path.Combine(dir, "log.txt");
                var utilities = new FileUtilities();
                // A free name comes back unchanged. Once log.txt, log (1).txt and log (2).txt
                // exist, the result is log (3).txt, with the number in brackets after a space and
                // before the extension.
                Assert.Equal(log, utilities.NextUniqueFileName(log));
                File.WriteAllText(log, "");
                File.WriteAllText(Path.Combine(dir, "log (1).txt"), "");
                File.WriteAllText(Path.Combine(dir, "log (2).txt"), "");
                Assert.Equal(Path.Combine(dir, "log (3).txt"), utilities.NextUniqueFileName(log));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WrappersWorkAndAuditOnlyPathsOutsideTheKnownFolders()
        {
            string inside = Path.Combine(InfoManager.GetUsersTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            string outside = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                FileUtilities.WriteAllText(inside, "in");
                Assert.Equal("in", FileUtilities.ReadAllText(inside));
                FileUtilities.WriteAllText(outside, "out");
                Assert.Equal("out", File.ReadAllText(outside));
                // The entry must contain the full path of the file written.
                Assert.True(EventLogTests.Logged("Belvenex", outside));
                Assert.False(EventLogTests.Logged("Belvenex", inside));
            }
            finally
            {
                File.Delete(inside);
                File.Delete(outside);
            }
        }
    }
}
