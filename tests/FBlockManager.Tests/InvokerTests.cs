/*
 * Loads the sample module through FBlockInvoker from its built file, runs it from Initialize to
 * Cleanup, and checks the reports each step sends to a RecordingSink. It also checks that
 * IsConnected follows a connect made on the module's own window as well as one made through the
 * invoker. A third test checks that files without a module give an invoker with IsValid false.
 * ProjectSerializerTests writes a project, reads it back with a second serializer, and checks that
 * a missing or unreadable file returns false with one Error report each.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using fblock.manager;
using Xunit;

namespace fblock.tests
{
    /// <summary>
    /// FBlockInvoker with the sample module loaded from its built file.
    /// </summary>
    public class InvokerTests
    {
        [Fact]
        public void LifecycleRunsTheModuleAndReports()
        {
            RecordingSink sink = new RecordingSink();
            FBlockInvoker fblock = new FBlockInvoker(Paths.SampleModule, sink);
            Assert.True(fblock.IsValid);
            Assert.Equal(Paths.SampleModule, fblock.AssemblyName);

            // Initialize sends exactly two reports, in order: initialization, then the loaded
            // configuration. Name, FBlockID and InstanceID are only read after it.
            Assert.True(fblock.Initialize(sink));
            Assert.Equal(new[] { "Initialization of [FBlock 18193] successful.", "Configuration of [FBlock 18193] loaded." }, sink.Descriptions);
            Assert.Equal("FBlock 18193", fblock.Name);
            Assert.Equal(18193, fblock.FBlockID);
            Assert.Equal(1, fblock.InstanceID);
            Assert.NotNull(fblock.MainForm);

            // Clearing the recorded reports first leaves only the two that Cleanup sends for the
            // comparison below.
            sink.Reports.Clear();
            fblock.Cleanup();
            Assert.Equal(new[] { "Configuration of [FBlock 18193] saved.", "Cleanup of [FBlock 18193] successful." }, sink.Descriptions);
        }

        [Fact]
        public void IsConnectedFollowsAConnectOnTheModulesOwnWindow()
        {
            // A null sink is accepted here, both by the constructor and by Initialize.
            FBlockInvoker fblock = new FBlockInvoker(Paths.SampleModule, null);
            fblock.Initialize(null);
            Button connect = FormControls.Find<Button>(fblock.MainForm, "btnConnect");

            // Each click on the module's connect button toggles the state, so IsConnected goes
            // true, then false, and Connect sets it true again.
            connect.PerformClick();
            Assert.True(fblock.IsConnected);
            connect.PerformClick();
            Assert.False(fblock.IsConnected);
            fblock.Connect();
            Assert.True(fblock.IsConnected);

            fblock.Cleanup();
        }

        [Fact]
        public void FilesThatHoldNoModuleAreNotValid()
        {
            string junk = Path.Combine(Paths.NewFolder(), "junk.dll");
            File.WriteAllText(junk, "no assembly");

            // Three cases: a text file that is no assembly, the library assembly, and the
            // manager's own assembly. None of them holds a module.
            Assert.False(new FBlockInvoker(junk, null).IsValid);
            Assert.False(new FBlockInvoker(typeof(fblock.library.IReportSink).Assembly.Location, null).IsValid);
            Assert.False(new FBlockInvoker(typeof(FBlockInvoker).Assembly.Location, null).IsValid);
        }
    }

    public class ProjectSerializerTests
    {
        [Fact]
        public void ProjectRoundTripKeepsEveryField()
        {
            string file = Path.Combine(Paths.NewFolder(), "p.fblock");
            ProjectSettings settings = new ProjectSettings();
            settings.Saved = new DateTime(2024, 3, 5, 14, 3, 7);
            settings.Author = "author";
            settings.Remark = "remark";
            settings.Division = "division";
            settings.Description = "description";
            // The two entries get opposite flags, so each boolean is checked once as true and once
            // as false. Their locations also differ: 10,20 and 11,21.
            for (int i = 0; i < 2; i++)
            {
                ProjectEntry entry = new ProjectEntry();
                entry.Name = "name" + i;
                entry.Assembly = "/modules/m" + i + ".exe";
                entry.Location = new Point(10 + i, 20 + i);
                entry.ShowUI = i == 0;
                entry.Connected = i == 1;
                entry.Selected = i == 1;
                settings.ProjectEntrys.Add(entry);
            }
            ProjectSerializer writer = new ProjectSerializer(null);
            writer.Settings = settings;
            Assert.True(writer.Serialize(file));

            // A separate serializer reads the file, so the writer and reader share nothing but the
            // file itself.
            ProjectSerializer reader = new ProjectSerializer(null);
            Assert.True(reader.Deserialize(file));

            ProjectSettings read = reader.Settings;
            Assert.Equal(settings.Saved, read.Saved);
            Assert.Equal("author remark division description", string.Join(" ", read.Author, read.Remark, read.Division, read.Description));
            Assert.Equal(2, read.ProjectEntrys.Count);
            for (int i = 0; i < 2; i++)
            {
                ProjectEntry entry = read.ProjectEntrys[i];
                Assert.Equal("name" + i, entry.Name);
                Assert.Equal("/modules/m" + i + ".exe", entry.Assembly);
                Assert.Equal(new Point(10 + i, 20 + i), entry.Location);
                Assert.Equal(i == 0, entry.ShowUI);
                Assert.Equal(i == 1, entry.Connected);
                Assert.Equal(i == 1, entry.Selected);
            }
        }

        [Fact]
        public void MissingOrCorruptFilesFailAndReport()
        {
            string folder = Paths.NewFolder();
            string corrupt = Path.Combine(folder, "corrupt.fblock");
            File.WriteAllText(corrupt, "this is no project");
            RecordingSink sink = new RecordingSink();
            ProjectSerializer serializer = new ProjectSerializer(sink);

            Assert.False(serializer.Deserialize(Path.Combine(folder, "missing.fblock")));
            Assert.False(serializer.Deserialize(corrupt));

            // Each failed Deserialize sends one Error report: two calls give two reports.
            Assert.Equal(new[] { "Error", "Error" }, sink.Reports.ConvertAll(r => r.Kind));
        }
    }
}
