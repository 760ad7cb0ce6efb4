using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RaldeVex.Tests
{
    public class FirmwareTests
    {
        [Fact]
        public void BuiltInImageIsTakenAndChannelUpdateReportsProgressAndDone()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Track(new EPU452 { PortName = unit.Port });
                using (var fu = new FirmwareUpdate(epu))
                {
                    _ = fu.Handle;
                    var version = Helpers.Find<Label>(fu, "txtCurrentVersion");
                    Assert.True(UnitFixture.WaitFor(() => version.Text == "18 (G)"), version.Text);
                    epu.Close();

                    var updater = new Updater(fu, unit.Port, RaldeVex.Update.Data.FW18, 0x04520001);
                    Assert.True(updater.Go(), updater.TheMessage);
                    Assert.False(updater.IsError);
                    Assert.Equal(100, Helpers.Find<ProgressBar>(fu, "pbMaster").Value);

                    // A channel's update, once the port is open again, ends in the "Update done" box.
                    epu.Open();
                    fu.Show();
                    var boxes = unit.DismissDialogs();
                    Helpers.Find<Button>(fu, "bnU3").PerformClick();
                    var bar = Helpers.Find<ProgressBar>(fu, "pbS3");
                    Assert.True(UnitFixture.WaitFor(() => boxes.Count == 1), "bar " + bar.Value);
                    Assert.Equal(100, bar.Value);
                    Assert.Equal(0, Helpers.Find<ProgressBar>(fu, "pbS2").Value);
                }
            }
        }

        [Fact]
        public void ImageWithoutDataIsRefusedWithTheUnitsMessage()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Track(new EPU452 { PortName = unit.Port });
                using (var fu = new FirmwareUpdate(epu))
                {
                    _ = fu.Handle;
                    epu.Close();
                    byte[] empty = System.Text.Encoding.ASCII.GetBytes(":020000040000FA\r\n:00000001FF\r\n");
                    var updater = new Updater(fu, unit.Port, empty, 0x04520001);
                    Assert.False(updater.Go());
                    Assert.True(updater.IsError);
                    Assert.Contains("Device error: Image holds no data", updater.TheMessage);
                }
            }
        }
    }
}
