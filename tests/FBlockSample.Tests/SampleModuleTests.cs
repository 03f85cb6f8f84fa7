/*
 * Uses the sample module's MyFBlockImpl directly, as a host would. The constructor takes its form
 * through IFBlockAccessor, and each test then works that form's controls and checks the events and
 * reports the block raises. xUnit makes a new instance per test, so each test gets its own block
 * and form, and Dispose frees the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using fblock.library;
using fblock.manager;
using Xunit;

namespace fblock.tests
{
    /// <summary>
    /// The sample module through its own classes, as a host uses them.
    /// </summary>
    public class SampleModuleTests : IDisposable
    {
        private readonly MyFBlockImpl block = new MyFBlockImpl();
        private readonly Form form;

        public SampleModuleTests()
        {
            form = ((IFBlockAccessor)block).GetForm();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        [Fact]
        public void ConnectAndDisconnectRaiseOneEventForEachRealChange()
        {
            List<string> events = new List<string>();
            // Both handlers also check that the sender is the block itself.
            block.Connected += (sender, args) => { Assert.Same(block, sender); events.Add("connected"); };
            block.Disconnected += (sender, args) => { Assert.Same(block, sender); events.Add("disconnected"); };
            NumericUpDown spinner = FormControls.Find<NumericUpDown>(form, "numInstanceID");

            // A second connect while connected, and a second disconnect while disconnected, both
            // return true yet raise no event. The three events come from two real changes and the
            // button click.
            Assert.True(block.RunConnect());
            Assert.True(block.RunConnect());
            // The instance ID spinner is disabled only while connected.
            Assert.False(spinner.Enabled);
            Assert.True(block.RunDisconnect());
            Assert.True(block.RunDisconnect());
            Assert.True(spinner.Enabled);
            FormControls.Find<Button>(form, "btnConnect").PerformClick();

            Assert.Equal(new[] { "connected", "disconnected", "connected" }, events);
        }

        [Fact]
        public void ChangingTheInstanceIDRaisesItsNewValue()
        {
            int reported = 0;
            block.InstanceIDChanged += (sender, args) => { Assert.Same(block, sender); reported = args.InstanceID; };

            // Setting the spinner's value alone raises InstanceIDChanged with 3, and GetInstanceID
            // then returns the same value.
            FormControls.Find<NumericUpDown>(form, "numInstanceID").Value = 3;

            Assert.Equal(3, reported);
            Assert.Equal(3, block.GetInstanceID());
        }

        [Fact]
        public void ApplySendsTheChosenKindWithTextsAndException()
        {
            Button apply = FormControls.Find<Button>(form, "btnReportApply");
            apply.PerformClick(); // no sink: nothing is sent, nothing fails

            RecordingSink sink = new RecordingSink();
            block.ReportSink = sink;
            FormControls.Find<TextBox>(form, "txtReportDescription").Text = "text";
            FormControls.Find<TextBox>(form, "txtReportSource").Text = "source";
            FormControls.Find<TextBox>(form, "txtReportCategory").Text = "category";
            // Index 4 of the additional combo box makes each report carry a FormatException, as
            // checked below.
            FormControls.Find<ComboBox>(form, "cmbReportAdditional").SelectedIndex = 4;

            string[] kinds = { "Message", "Warning", "Error", "Debug" };
            // There is one apply per kind, so the reports arrive in the order of the kinds array.
            foreach (string kind in kinds)
            {
                FormControls.Find<RadioButton>(form, "radReportType" + kind).Checked = true;
                apply.PerformClick();
            }

            Assert.Equal(kinds, sink.Reports.ConvertAll(r => r.Kind));
            foreach (RecordingSink.Report report in sink.Reports)
            {
                Assert.Equal("text", report.Description);
                Assert.Equal("source", report.Source);
                Assert.Equal("category", report.Category);
                Assert.IsType<FormatException>(report.Additional);
            }
        }

        [Fact]
        public void ShowUIHidesAndShowsTheForm()
        {
            List<ShowUIChangedEventArgs.ShowState> states = new List<ShowUIChangedEventArgs.ShowState>();
            block.ShowUIChanged += (sender, args) => { Assert.Same(block, sender); states.Add(args.StateUI); };
            // The form is visible right after GetForm, before ShowUI is touched.
            Assert.True(form.Visible);

            block.ShowUI = false;
            Assert.False(form.Visible);
            block.ShowUI = true;
            Assert.True(form.Visible);

            // Each change raises one event: Hidden for false, Normal for true.
            Assert.Equal(new[] { ShowUIChangedEventArgs.ShowState.Hidden, ShowUIChangedEventArgs.ShowState.Normal }, states.ToArray());
        }
    }
}
