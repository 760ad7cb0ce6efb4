/*
 * Builds a report from a pH panel holding a two-point calibration and checks its MigraDoc DDL text
 * for section order and table content. It then saves the report and checks the PDF header. The
 * panels share an EPU452 that is never opened, so no unit is involved.
 */
using System.IO;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel.IO;
using RaldeVex.Forms;
using RaldeVex.Function;
using Xunit;

namespace RaldeVex.Tests
{
    public class ReportTests
    {
        [Fact]
        public void ReportOpensWithDeviceSetupThenPanelsWithCalibrationTable()
        {
            using (var form = new Form1())
            {
                var epu = new EPU452();
                var ph = new PH(epu, 1);
                Helpers.Find<TextBox>(ph, "txtUserUnits").Text = "pH";
                Helpers.Find<TextBox>(ph, "txtmV1").Text = "59.16";
                Helpers.Find<TextBox>(ph, "txtpH1").Text = "7.00";
                Helpers.Find<TextBox>(ph, "txtmV2").Text = "236.64";
                Helpers.Find<TextBox>(ph, "txtpH2").Text = "4.00";

                // Slots 1 and 3 are null, so the channel headings checked below come only from the
                // pH panel on channel 1 and the Off panel on channel 3.
                var report = new Report(form, new FunctionPanel[] { ph, null, new Off(3), null, new WiFi(epu, -1) });
                string ddl = DdlWriter.WriteToString(report.Document);

                // IndexOf gives -1 when a heading is absent, so the chain of checks needs all
                // three present and in order.
                int setup = ddl.IndexOf("Device Setup");
                int ch1 = ddl.IndexOf("Channel 1 - pH/ISE");
                int ch3 = ddl.IndexOf("Channel 3 - Off");
                Assert.True(setup >= 0 && setup < ch1 && ch1 < ch3, ddl);
                Assert.Contains("Device Name: ", ddl);
                Assert.Contains("(not set)", ddl);
                // WiFi with no security chosen reports none.
                Assert.Contains("Security: None", ddl);
                // The calibration table: the units as headings, then the two points.
                int table = ddl.IndexOf("\\table");
                Assert.True(table > ch1 && table < ch3, ddl);
                // The slice runs from the table to the channel 3 heading, so only the pH table is
                // searched.
                string tableText = ddl.Substring(table, ch3 - table);
                Assert.True(tableText.IndexOf("mV") < tableText.IndexOf("59.16"));
                Assert.True(tableText.IndexOf("59.16") < tableText.IndexOf("236.64"));
                Assert.Contains("4.00", tableText);

                // GetTempFileName creates an empty file that Save overwrites; every PDF begins
                // with the bytes %PDF-.
                string pdf = Path.GetTempFileName();
                report.Save(pdf);
                byte[] head = new byte[5];
                using (var f = File.OpenRead(pdf)) f.Read(head, 0, 5);
                Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(head));
                File.Delete(pdf);
            }
        }
    }
}
