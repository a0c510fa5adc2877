/*
 * Tests BelveNexDebugSettings by writing a settings file beside the assembly, constructing the
 * settings object and then deleting the file. The cases cover which XML values switch an option
 * on, the default file names, and that a missing or malformed file leaves every option off. A
 * further case checks that the debug folder follows the static edition flags of InfoManager.
 */
using System.IO;
using BelveNex.Utilities.v11;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    /// <summary>
    /// The settings file is looked for beside the assembly under a backslash path: MONO_IOMAP=all.
    /// </summary>
    public class DebugSettingsTests
    {
        /// <summary>
        /// This file name must match the one the settings class reads. Load deletes the file after
        /// each use, so one test's file can never reach the next.
        /// </summary>
        readonly string file = InfoManager.GetExePath() + "BelveNex_DebugSettings.xml";

        BelveNexDebugSettings Load(string xml)
        {
            // With null xml nothing is written, so the constructor finds no file at all.
            if (xml != null)
                File.WriteAllText(file, xml);
            try
            {
                // The return expression runs the constructor before the finally block deletes the
                // file, so the settings must be read while the object is built.
                return new BelveNexDebugSettings();
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void SectionsAreReadAndMissingOnesStayDisabled()
        {
            var settings = Load("<BelveNexDebugSettings>" +
                "<VariableEngine><Enabled>true</Enabled><ToDebugConsole>TRUE</ToDebugConsole><ToDebugFile>yes</ToDebugFile>" +
                "<DebugFileFileName>ve.log</DebugFileFileName></VariableEngine>" +
                "<TaskService><Enabled>true</Enabled><ToDebugFile>true</ToDebugFile></TaskService></BelveNexDebugSettings>");
            Assert.True(settings.VariableEngine.Enabled);
            Assert.True(settings.VariableEngine.OutputToDebugConsole);
            // Only true, in any letter case, switches an option on: TRUE counts and yes does not.
            Assert.False(settings.VariableEngine.OutputToDebugFile);
            Assert.Equal("ve.log", settings.VariableEngine.OutputDebugFilename);
            Assert.True(settings.TaskService.OutputToDebugFile);
            // A section with file output on but no DebugFileFileName gets the default name under
            // GetDebugFilePath. EventMonitor is missing from the file, so its name stays empty.
            Assert.Equal(settings.GetDebugFilePath() + "TaskServiceDebug.log", settings.TaskService.OutputDebugFilename);
            Assert.False(settings.EventMonitor.Enabled);
            Assert.Equal(string.Empty, settings.EventMonitor.OutputDebugFilename);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("<BelveNexDebugSettings><VariableEngine><Enabled>true")]
        public void AMissingOrBrokenFileLeavesEverythingDisabled(string xml)
        {
            var settings = Load(xml);
            // All six sections must have every switch off.
            foreach (var options in new[] { settings.VariableEngine, settings.TaskService, settings.EventMonitor, settings.TaskExecution, settings.TaskLogon, settings.TaskHost })
                Assert.False(options.Enabled || options.OutputToDebugConsole || options.OutputToDebugFile);
        }

        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        [InlineData(true, false)]
        public void DebugFilePathFollowsTheEdition(bool isBPA, bool serverInstalled)
        {
            try
            {
                // The edition flags are static, so finally puts them back. The assembly runs its
                // tests one at a time, so no other test sees the changed flags.
                InfoManager.IsBPA = isBPA;
                InfoManager.IsBPAServerInstalled = serverInstalled;
                // Worked case: isBPA true with no server installed expects GetAgentPath(), and
                // isBPA false expects the BelveNex folder whatever the server flag is.
                string folder = !isBPA ? InfoManager.GetBelveNexAppDataPath() : serverInstalled ? InfoManager.GetBPAAppDataPath() : InfoManager.GetAgentPath();
                var settings = new BelveNexDebugSettings();
                // The expected path is joined with backslashes on every platform.
                Assert.Equal(folder + "\\Debug\\", settings.GetDebugFilePath());
                Assert.Equal(folder + "\\Debug\\", settings.DefaultDebugFilePath);
            }
            finally
            {
                InfoManager.IsBPA = false;
                InfoManager.IsBPAServerInstalled = false;
            }
        }
    }
}
