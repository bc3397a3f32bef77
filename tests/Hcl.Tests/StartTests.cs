/*
 * Checks start-up: how HclCommandParser turns arguments into a shell command, a source path and
 * the logo and xl flags. It also checks how the app engine idles and clears native memory, what
 * caption it gets, and how status-bar items are stored.
 */
using System.Collections.Generic;
using Hnc.Office.Util;
using Xunit;

namespace Hcl.Tests
{
    public class StartTests
    {
        /// <summary>
        /// No arguments give a new document and a lone path opens it. -Xl with -Embedding embeds
        /// with no logo, while -xl with an unknown switch gives a new document with xl mode off.
        /// </summary>
        [Theory]
        [InlineData(new string[0], CommandParser.ShellCommandType.New, null, true, false)]
        [InlineData(new[] { "Book1.cell" }, CommandParser.ShellCommandType.Open, "Book1.cell", true, false)]
        [InlineData(new[] { "-Xl", "-Embedding" }, CommandParser.ShellCommandType.Embedding, null, false, true)]
        [InlineData(new[] { "-xl", "/unknown" }, CommandParser.ShellCommandType.New, null, true, false)]
        public void CommandLineGivesTheShellCommand(string[] args, CommandParser.ShellCommandType command, string path, bool logo, bool xl)
        {
            HclCommandParser parser = new HclCommandParser();
            parser.ExecuteParsing(args);

            Assert.Equal(command, parser.ShellCommand);
            Assert.Equal(path, parser.SourcePath);
            Assert.Equal(logo, parser.ShowLogo);
            Assert.Equal(xl, parser.IsXlMode);
        }

        [Fact]
        public void AppEngineIdlesAndClearsNativeMemoryOnce()
        {
            HclApp app = HclApp.Instance;
            Assert.True(app.CreateAppEngine());
            app.InitAppEngine(false, 1);
            Assert.True(app.PostInitAppEngine());

            // OnIdle returns true while idle work remains. Passes 0 to 2 continue and pass 3
            // stops, so pass ends at 3 after four idle calls, with one native-memory clear among
            // them.
            int pass = 0;
            while (app.OnIdle(pass))
                pass++;
            Assert.Equal(3, pass);
            Assert.Equal(4, app.AppProxy.IdleCount);
            Assert.Equal(1, app.AppProxy.ClearMemoryCount);

            // A later idle pass does not clear again; only the explicit ClearNativeMemory call
            // adds a second clear.
            app.OnIdle(0);
            Assert.Equal(1, app.AppProxy.ClearMemoryCount);
            app.ClearNativeMemory(false);
            Assert.Equal(2, app.AppProxy.ClearMemoryCount);
            app.ExitAppEngine();
        }

        [Fact]
        public void ANewAppEngineIsCaptionedWithTheApplicationsTitle()
        {
            Assert.True(HclApp.Instance.CreateAppEngine());
            Assert.Equal(HclApp.StringManager.GetString("IDS_AppTitle"), HclApp.Instance.Caption);
        }

        [Fact]
        public void StatusBarItemsAreRememberedForSeededIdsOnly()
        {
            Assert.NotNull(HclApp.Instance);
            HclRecentManager recent = HclApp.RecentManager;
            // Extra is saved too, but loading fills only keys already in the dictionary, so it
            // never appears.
            recent.SaveStatusbarInfos(new Dictionary<string, bool> { { "Zoom", false }, { "Sum", true }, { "Extra", false } });

            Dictionary<string, bool> infos = new Dictionary<string, bool> { { "Zoom", true }, { "Sum", true } };
            recent.LoadStatusbarInfos(infos);

            Assert.False(infos["Zoom"]);
            Assert.True(infos["Sum"]);
            Assert.False(infos.ContainsKey("Extra"));
        }
    }
}
