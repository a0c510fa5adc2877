/*
 * Builds a help folder beside the assembly whose Alias.xml maps the name Abs and id 114 to
 * Content/abs.htm, with Default.htm as the fallback, then checks which page HelpService opens.
 * Each page is a script that appends its own name to a marker file. Opened clears the marker,
 * makes the call, and polls for up to ten seconds until a name appears. Dispose removes the folder
 * and the marker after each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using BelveNex.Utilities.v11;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    /// <summary>
    /// Under Mono, Process.Start runs a document that has a run bit, so each help page here is a
    /// script that records its own name.
    /// </summary>
    public class HelpTests : IDisposable
    {
        readonly string help = Path.Combine(InfoManager.GetExePath(), "Help");
        readonly string marker = Path.GetTempFileName();

        public HelpTests()
        {
            Directory.CreateDirectory(Path.Combine(help, "Data"));
            Directory.CreateDirectory(Path.Combine(help, "Content"));
            File.WriteAllText(Path.Combine(help, "Data", "Alias.xml"),
                "<Alias><Map Name=\"Abs\" Link=\"abs.htm\" ResolvedId=\"114\"/></Alias>");
            Page(Path.Combine(help, "Content", "abs.htm"), "abs");
            Page(Path.Combine(help, "Default.htm"), "default");
        }

        void Page(string path, string name)
        {
            File.WriteAllText(path, $"#!/bin/sh\necho {name} >> '{marker}'\n");
            // WaitForExit makes sure the run bit is set before any test opens the page.
            Process.Start("chmod", $"+x \"{path}\"").WaitForExit();
        }

        string Opened(Action open)
        {
            File.WriteAllText(marker, "");
            open();
            var watch = Stopwatch.StartNew();
            // Polling is needed because the page runs as a separate process. After 10 seconds an
            // empty string comes back and the assertion fails.
            while (File.ReadAllText(marker) == "" && watch.ElapsedMilliseconds < 10000)
                System.Threading.Thread.Sleep(50);
            return File.ReadAllText(marker).Trim();
        }

        public void Dispose()
        {
            Directory.Delete(help, true);
            File.Delete(marker);
        }

        [Fact]
        public void OpenTopicStartsTheMappedArticleOrTheDefaultPage()
        {
            IHelpManager manager = new HelpService();
            // Id 114 is found through ResolvedId, and the HelpTopics constant must lead to the
            // same page. An unmapped id and 0 both fall back to Default.htm.
            Assert.Equal("abs", Opened(() => manager.OpenTopic(114)));
            Assert.Equal("abs", Opened(() => manager.OpenTopic(HelpTopics.SCRIPTEDITOR_Abs_Function)));
            Assert.Equal("default", Opened(() => manager.OpenTopic(99999)));
            Assert.Equal("default", Opened(() => manager.OpenTopic(0)));
            Assert.Equal("Advanced/Using_Expression_Builder.htm", manager.GetExpressionBuilderHelpUrl());
        }
    }
}
