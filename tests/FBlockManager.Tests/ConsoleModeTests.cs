/*
 * Runs the built manager as a separate mono process inside a fresh temporary folder and checks its
 * console output and the files it writes. It also tests the command line parser on its own. The
 * constructor fills each ConsoleModeTests instance's folder before any Run, so the process never
 * sees another test's files. Project reads a project file back from that same folder through
 * ProjectSerializer.
 */
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using fblock.manager;
using Xunit;

namespace fblock.tests
{
    /// <summary>
    /// The built manager run as a process, as its users run it.
    /// </summary>
    public class ConsoleModeTests
    {
        private readonly string folder = Paths.NewFolder();

        public ConsoleModeTests()
        {
            // Only the .exe, .dll and .config files of the build output are copied. The sample
            // module goes into a modules subfolder, the folder that /folder names below.
            foreach (string file in Directory.GetFiles(Paths.ManagerFolder))
            {
                if (file.EndsWith(".exe") || file.EndsWith(".dll") || file.EndsWith(".config"))
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            Directory.CreateDirectory(Path.Combine(folder, "modules"));
            File.Copy(Paths.SampleModule, Path.Combine(folder, "modules", "FBlockSample.exe"));
        }

        private string Run(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "FBlockManager.exe " + arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                // Standard output is read to its end before waiting, since a process that fills
                // the redirected pipe would block and never exit. The wait then allows up to 60000
                // ms, and the run must end with exit code 0.
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        private ProjectSettings Project(string name)
        {
            ProjectSerializer serializer = new ProjectSerializer(null);
            Assert.True(serializer.Deserialize(Path.Combine(folder, name)));
            return serializer.Settings;
        }

        [Fact]
        public void InitializeWritesTheProjectAndTheSettings()
        {
            // A settings file with MainSplitDistance 321 exists beforehand, so the test can check
            // that initializing adds LastProject while keeping the value already stored.
            File.WriteAllText(Path.Combine(folder, "FBlockManager.cfg"), "<ApplicationSettings><MainSplitDistance>321</MainSplitDistance></ApplicationSettings>");
            string output = Run("/initialize /folder modules /project t.fblock /connect /hide");

            Assert.Contains("Entry [FBlock 18193 (0x4711)] added to the project.", output);
            ProjectEntry entry = Assert.Single(Project("t.fblock").ProjectEntrys);
            Assert.Equal("FBlock 18193 (0x4711)", entry.Name);
            Assert.Equal(Path.Combine(folder, "modules", "FBlockSample.exe"), entry.Assembly);
            // /connect and /hide turn into Connected true and ShowUI false on the stored entry.
            Assert.True(entry.Connected);
            Assert.False(entry.ShowUI);
            XElement settings = XElement.Load(Path.Combine(folder, "FBlockManager.cfg"));
            Assert.Equal("t.fblock", settings.Element("LastProject").Value);
            Assert.Equal("321", settings.Element("MainSplitDistance").Value);
        }

        [Fact]
        public void ADllThatIsNoModuleIsSkipped()
        {
            // Neither a text file named .dll nor the library assembly holds a module, so the only
            // entry is the sample's.
            File.WriteAllText(Path.Combine(folder, "modules", "junk.dll"), "no assembly");
            File.Copy(typeof(fblock.library.IReportSink).Assembly.Location, Path.Combine(folder, "modules", "fblock.library.dll"));

            Run("/initialize /folder modules /project t.fblock");

            Assert.Equal("FBlock 18193 (0x4711)", Assert.Single(Project("t.fblock").ProjectEntrys).Name);
        }
    }

    public class CommandLineParserTests
    {
        [Fact]
        public void OptionsTakeTheirValuesAndUnknownOnesStayInTheInput()
        {
            // Option names match regardless of case. /unknown is no option, so it and the plain
            // argument after it are kept in InputString, joined by a space.
            CommandLineParser parser = new CommandLineParser(new[] { "/FOLDER", "mods", "/Hide", "/unknown", "x.fblock" });

            Assert.Equal("mods", parser.Folder);
            Assert.True(parser.Hide);
            Assert.False(parser.Connect);
            Assert.Equal("/unknown x.fblock", parser.InputString);
        }

        [Fact]
        public void APlainArgumentIsTheProjectFile()
        {
            CommandLineParser parser = new CommandLineParser(new[] { "demo.fblock", "/logfile", "m.log", "/overwrite" });

            // A plain argument becomes InputFile as a full path against the current folder, and
            // Project keeps its default when /project is not given.
            Assert.Equal(Path.GetFullPath("demo.fblock"), parser.InputFile);
            Assert.True(parser.IsLogging);
            Assert.Equal(Path.GetFullPath("m.log"), parser.Logfile);
            Assert.True(parser.Overwrite);
            Assert.Equal("rbs_default.fblock", parser.Project);
            // /logfile with no value after it leaves logging off.
            Assert.False(new CommandLineParser(new[] { "/logfile" }).IsLogging);
        }
    }
}
