/*
 * Tests the channel panels of RaldeVex.Function on an EPU452 with no port set. Commands a panel
 * wants to send are read back from SendQueue. Replies go in through LineReceived as lines split
 * into words, the way the unit answers. LineReceived returns true for a line the panel takes and
 * false for one meant for another channel or panel.
 */
using System.Linq;
using System.Windows.Forms;
using RaldeVex.Function;
using Xunit;

namespace RaldeVex.Tests
{
    public class PanelTests
    {
        [Fact]
        public void VoltmeterTakesRangeDpAndExtRefRepliesAndSendsChanges()
        {
            var epu = new EPU452 { Is453 = true };
            var v = new Voltmeter(epu, 2);
            var range = Helpers.Find<ComboBox>(v, "cbRange");
            var dp = Helpers.Find<ComboBox>(v, "cbDP");
            var extRef = Helpers.Find<CheckBox>(v, "cbExtRef");

            v.ReadInitialState();
            // Each of the three queued gets matches a setting the panel shows, all for its own
            // channel, 2.
            Assert.Equal(new[] { "get channel 2 range", "get channel 2 dp", "get channel 2 extref" }, epu.SendQueue.ToArray());
            epu.SendQueue.Clear();

            // Replies fill the controls without echoing a command back.
            Assert.True(v.LineReceived(Helpers.Parts("Channel 2 range 200")));
            Assert.Equal("200 mV", range.Text);
            Assert.True(v.LineReceived(Helpers.Parts("Channel 2 dp 3")));
            Assert.Equal("3", dp.Text);
            v.LineReceived(Helpers.Parts("Channel 2 ExtRef on"));
            Assert.True(extRef.Checked);
            // Filling the controls from replies queued nothing, so only user changes produce set
            // commands.
            Assert.Empty(epu.SendQueue);

            // The user's changes go out as set commands.
            range.SelectedIndex = 0;
            dp.SelectedIndex = 0;
            extRef.Checked = false;
            // Index 0 of the range list is "2 V", sent as 2000, and index 0 of the dp list is
            // auto. The three commands queue in the order of the changes.
            Assert.Equal(new[] { "set channel 2 range 2000", "set channel 2 dp auto", "set channel 2 extref off" }, epu.SendQueue.ToArray());
        }

        [Fact]
        public void RepliesForAnotherChannelOrOutOfRangeAreNotTaken()
        {
            var epu = new EPU452();
            var c = new Conductivity(epu, 1);
            var dp = Helpers.Find<ComboBox>(c, "cbDP");
            Assert.False(c.LineReceived(Helpers.Parts("Channel 2 dp 3")));
            // A line for another channel leaves the dp list with no choice at all.
            Assert.Equal(-1, dp.SelectedIndex);
            c.LineReceived(Helpers.Parts("Channel 1 dp 2"));
            // Seven places is beyond the list, and an unknown range is ignored: the choice stays.
            c.LineReceived(Helpers.Parts("Channel 1 dp 7"));
            Assert.Equal("2", dp.Text);
            var v = new Voltmeter(epu, 1);
            v.LineReceived(Helpers.Parts("Channel 1 range 5"));
            Assert.Equal("2 V", Helpers.Find<ComboBox>(v, "cbRange").Text);
            // Neither the Conductivity nor the Voltmeter panel on this shared EPU452 queued
            // anything while taking or ignoring replies.
            Assert.Empty(epu.SendQueue);
        }

        [Fact]
        public void OffPanelNeitherAsksNorTakesAnythingAndHasNoOffset()
        {
            // Off is built from a channel number alone, with no EPU452 to queue commands on.
            var off = new Off(1);
            off.ReadInitialState();
            Assert.False(off.LineReceived(Helpers.Parts("Channel 1 dp 3")));
            Assert.False(off.LineReceived(Helpers.Parts("Channel 1 ExtRef on")));
            Assert.False(off.HasOffset);
            Assert.True(new Voltmeter(new EPU452(), 1).HasOffset);
            Assert.True(new Amperometric(new EPU452(), 1, Amperometric.Func.dO2).HasOffset);
        }

        [Fact]
        public void AmperometricReportsItsFunctionAndDecimalPlaces()
        {
            var a = new Amperometric(new EPU452(), 4, Amperometric.Func.Biosensor);
            a.LineReceived(Helpers.Parts("Channel 4 dp auto"));
            var doc = new MigraDocCore.DocumentObjectModel.Document();
            a.ReportGenerator(doc.AddSection());
            // The report is written into a MigraDocCore section and checked as DDL text. The "dp
            // auto" reply appears there as "Decimal Places: Automatic".
            string ddl = MigraDocCore.DocumentObjectModel.IO.DdlWriter.WriteToString(doc);
            Assert.Contains("Channel 4 - Biosensor", ddl);
            Assert.Contains("Decimal Places: Automatic", ddl);
        }
    }
}
