/*
 * Runs the firmware update form and its Updater against the unit that UnitFixture serves on
 * unit.Port. It checks a full update, a single-channel update, a long image, a stopped image, an
 * image with no data and a unit that never answers. Each test closes the form's own EPU452
 * connection before starting an Updater on the same port.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RaldeVex.Tests
{
    public class FirmwareTests
    {
        [Fact]
        public void FullUpdateSendsTheBuiltInImageThenEveryChannelAndAChannelAlone()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Track(new EPU452 { PortName = unit.Port });
                using (var fu = new FirmwareUpdate(epu))
                {
                    fu.Show();
                    var version = Helpers.Find<Label>(fu, "txtCurrentVersion");
                    Assert.True(UnitFixture.WaitFor(() => version.Text == "18 (G)"), version.Text);

                    // The image goes out on a connection of its own; the channels follow on the
                    // reopened port, and the outcome and "Update done" boxes close the run.
                    var boxes = unit.DismissDialogs();
                    Helpers.Find<Button>(fu, "bnUpdate").PerformClick();
                    Assert.True(UnitFixture.WaitFor(() => boxes.Count == 2, 20), "boxes " + boxes.Count);
                    Assert.Equal(100, Helpers.Find<ProgressBar>(fu, "pbTotal").Value);

                    // A channel's own button updates that channel alone.
                    Helpers.Find<Button>(fu, "bnU3").PerformClick();
                    Assert.True(UnitFixture.WaitFor(() => boxes.Count == 3));
                    // The log lists each command the unit read, so the expected order is the full
                    // run's channels 1 to 4, then channel 3 alone from bnU3.
                    Assert.Equal(new[] { "_updateslave 1", "_updateslave 2", "_updateslave 3", "_updateslave 4", "_updateslave 3" },
                        File.ReadAllLines(unit.Log).Where(l => l.StartsWith("_updateslave")));
                }
            }
        }

        [Fact]
        public void LongImageGoesWholeAndAStopSendsNoCompletion()
        {
            // Two records 16 KiB apart make an image of 33 packets.
            byte[] image = System.Text.Encoding.ASCII.GetBytes(
                ":020000040000FA\r\n:0400000001020304F2\r\n:0440000005060708A2\r\n:00000001FF\r\n");
            // Data runs from address 0 to 0x4003, which is 16388 bytes. With the 12-byte header
            // that makes 16400 bytes: 32 packets of 512 and a 33rd of 16.
            using (var unit = new UnitFixture())
            {
                var epu = unit.Track(new EPU452 { PortName = unit.Port });
                using (var fu = new FirmwareUpdate(epu))
                {
                    // Reading Handle creates the form's window handle without showing the form.
                    _ = fu.Handle;
                    // Frees the port so each Updater can open its own connection to it.
                    epu.Close();
                    // 0x04520001 is the signature the unit checks first. Any other value is
                    // refused with "Wrong signature".
                    var whole = new Updater(fu, unit.Port, image, 0x04520001);
                    Assert.True(whole.Go(), whole.TheMessage);

                    var stopped = new Updater(fu, unit.Port, image, 0x04520001);
                    // The first run finished before this handler was added. This second run sets
                    // Stop at its first progress report, so it ends as "Failed: Stopped" with the
                    // bar short of 100.
                    fu.UpdatePercent += pct => stopped.Stop = true;
                    Assert.False(stopped.Go());
                    Assert.Equal("Failed: Stopped", stopped.TheMessage);
                    Assert.True(Helpers.Find<ProgressBar>(fu, "pbMaster").Value < 100);
                }
            }
        }

        [Fact]
        public void ImageWithoutDataOrASilentUnitEndsTheUpdateAsFailed()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Track(new EPU452 { PortName = unit.Port });
                using (var fu = new FirmwareUpdate(epu))
                {
                    _ = fu.Handle;
                    epu.Close();
                    // The only records here are an extended-address record and the end-of-file
                    // record, so the image is a bare 12-byte header with data length 0. The unit
                    // passes the length check but refuses it with "Image holds no data", and the
                    // Updater reports that after "Device error: ".
                    byte[] empty = System.Text.Encoding.ASCII.GetBytes(":020000040000FA\r\n:00000001FF\r\n");
                    var updater = new Updater(fu, unit.Port, empty, 0x04520001);
                    Assert.False(updater.Go());
                    Assert.True(updater.IsError);
                    Assert.Contains("Device error: Image holds no data", updater.TheMessage);

                    // A unit that takes the start but sends no packet size: the read times out,
                    // and the update ends as failed instead of throwing.
                    string silent = unit.Port + "-silent";
                    // socat links a pseudo-terminal at the silent path. The shell behind it reads
                    // one line (the start command), writes only "^" and then waits 15 s. The unit
                    // would follow "^" with two bytes of packet size, so the Updater's read for
                    // them times out.
                    var socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={silent} \"SYSTEM:read l; printf ^; sleep 15\"") { UseShellExecute = false });
                    try
                    {
                        // The link exists only once socat has set up the pseudo-terminal.
                        Assert.True(UnitFixture.WaitFor(() => File.Exists(silent)));
                        var timedOut = new Updater(fu, silent, System.Text.Encoding.ASCII.GetBytes(":0400000001020304F2\r\n:00000001FF\r\n"), 0x04520001);
                        Assert.False(timedOut.Go());
                        Assert.StartsWith("Failed: Sending", timedOut.TheMessage);
                    }
                    finally
                    {
                        // Without this, the 15 s sleep would outlive the test.
                        socat.Kill();
                    }
                }
            }
        }
    }
}
