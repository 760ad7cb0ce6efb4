using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldeVex.Forms;
using RaldeVex.Function;
using Xunit;

namespace RaldeVex.Tests
{
    /// <summary>The program's jobs against the unit stand-in on a pseudo-terminal.</summary>
    public class UnitTests
    {
        /// <summary>
        /// A wrong field name makes GetField return null, and GetValue then throws, so a renamed
        /// field fails the test at once rather than reading nothing.
        /// </summary>
        static object Private(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>Shows the main window and connects it as its port dialog's OK does.</summary>
        static Form1 Connect(UnitFixture unit)
        {
            var form = new Form1();
            // A delegate built for the same instance and method compares equal to the one the form
            // attached, so -= detaches Form1_Shown and showing the form runs none of it.
            form.Shown -= (System.EventHandler)System.Delegate.CreateDelegate(typeof(System.EventHandler), form, "Form1_Shown");
            form.Show();
            // Registers the form's private port so the fixture closes it at disposal, and points
            // it at the pseudo-terminal before the initial read is invoked.
            unit.Track((EPU452)Private(form, "Serial")).PortName = unit.Port;
            typeof(Form1).GetMethod("ReadInitialStateFromDevice", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            return form;
        }

        /// <summary>Hands each line to the panel, as the main window does.</summary>
        static void Wire(EPU452 epu, FunctionPanel panel) =>
            epu.LineReceived += line => panel.LineReceived(line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));

        [Fact]
        public void ConnectShowsUnitReadingsAndFollowsAFunctionChange()
        {
            using (var unit = new UnitFixture())
            using (var form = Connect(unit))
            {
                var grid = Helpers.Find<DataGridView>(form, "dgvReadings");
                var tabs = Helpers.Find<TabControl>(form, "tabControl1");
                var print = (ToolStripMenuItem)Private(form, "printReportToolStripMenuItem");
                // Allows 20 seconds rather than the default 10 for the print item to enable and
                // row 3's value to arrive as a string.
                Assert.True(UnitFixture.WaitFor(() => print.Enabled && grid.Rows[3].Cells["Value"].Value as string != null, 20));
                Assert.Contains(unit.Port + " - A4530172", form.Text);
                Assert.Equal("1: pH&ISE", tabs.TabPages[0].Text);
                Assert.Contains(tabs.TabPages.Cast<TabPage>(), t => t.Text == "MQTT");
                Assert.Equal("mV", grid.Rows[1].Cells["ChUnits"].Value);
                Assert.Equal("°C", grid.Rows[2].Cells["ChUnits"].Value);
                // The connect's function replies keep the offsets stored on the unit.
                Assert.DoesNotContain(System.IO.File.ReadAllLines(unit.Log), l => l.EndsWith(" offset off"));

                // Grid rows count from 0, so row 1 is channel 2 and its tab is at index 1, titled
                // "2: RTD".
                grid.Rows[1].Cells[1].Value = "RTD";
                Assert.True(UnitFixture.WaitFor(() => tabs.TabPages[1].Text == "2: RTD"));
                Assert.IsType<RTD>(tabs.TabPages[1].Controls[0]);
                // The user's change to a function with an offset sets that offset off.
                grid.Rows[2].Cells[1].Value = "Voltmeter";
                // Row 2 is channel 3, which is why the logged line names channel 3.
                Assert.True(UnitFixture.WaitFor(() => System.IO.File.ReadAllLines(unit.Log).Contains("set channel 3 offset off")));

                // "pH-ISE" is taken as pH&ISE: a new pH panel replaces the old one.
                var ph = tabs.TabPages[0].Controls[0];
                // FunctionChanged takes channels counted from 1, so channel 1 here is tab index 0.
                typeof(Form1).GetMethod("FunctionChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { 1, "pH-ISE" });
                // Comparing references shows the panel was rebuilt even though the function stays
                // pH&ISE.
                Assert.True(UnitFixture.WaitFor(() => tabs.TabPages[0].Controls[0] != ph && tabs.TabPages[0].Controls[0] is PH));
                Assert.Equal("1: pH&ISE", tabs.TabPages[0].Text);
            }
        }

        [Fact]
        public void AveragingAndNameReachTheUnitAndExitHandsBackThePrompt()
        {
            using (var unit = new UnitFixture())
            {
                using (var form = Connect(unit))
                {
                    var averaging = Helpers.Find<ComboBox>(form, "cbIntPer");
                    var name = Helpers.Find<TextBox>(form, "txtName");
                    var set = Helpers.Find<Button>(form, "bnNameSet");
                    var cancel = Helpers.Find<Button>(form, "bnNameCancel");
                    // Index 4 is the value at connect; choosing 9 lets the reconnect below tell a
                    // stored value from the starting one.
                    Assert.True(UnitFixture.WaitFor(() => averaging.SelectedIndex == 4 && name.Enabled));
                    averaging.SelectedIndex = 9;

                    name.Text = "Lab 7";
                    Assert.True(set.Visible && cancel.Visible);
                    set.PerformClick();
                    // The wait needs both the new name in the title and the Set button hidden
                    // again.
                    Assert.True(UnitFixture.WaitFor(() => form.Text.EndsWith(" - Lab 7") && !set.Visible));
                    name.Text = "Lab 8";
                    // Cancel drops the unsent edit, bringing back the last name set and hiding
                    // both buttons.
                    cancel.PerformClick();
                    Assert.True(UnitFixture.WaitFor(() => name.Text == "Lab 7" && !set.Visible && !cancel.Visible));

                    ((ToolStripMenuItem)Private(form, "exitToolStripMenuItem")).PerformClick();
                    // Exit disposes the form before returning, and the unit's last received line
                    // must then be "prompt on".
                    Assert.True(form.IsDisposed);
                    Assert.True(UnitFixture.WaitFor(() => System.IO.File.ReadAllLines(unit.Log).Last() == "prompt on"));
                }
                using (var again = Connect(unit))
                {
                    var averaging = Helpers.Find<ComboBox>(again, "cbIntPer");
                    Assert.True(UnitFixture.WaitFor(() => again.Text.EndsWith(" - Lab 7") && averaging.SelectedIndex == 9));
                }
            }
        }

        [Fact]
        public void ClearEmptiesTheChartAndAboutShowsTheUnit()
        {
            using (var unit = new UnitFixture())
            using (var form = Connect(unit))
            {
                var chart = (System.Windows.Forms.DataVisualization.Charting.Chart)Private(form, "chart1");
                // Waits for a real point in the first series, so Clear has something to empty.
                Assert.True(UnitFixture.WaitFor(() => chart.Series[0].Points.Any(p => !p.IsEmpty), 20));
                Helpers.Find<Button>(form, "bnClear").PerformClick();
                // Each point left in the first four series must be empty; Assert.All also passes
                // when a series holds no points at all.
                Assert.All(chart.Series.Take(4).SelectMany(s => s.Points), p => Assert.True(p.IsEmpty));

                // The returned list fills as About windows are closed, and Single below requires
                // exactly one to have been seen.
                var dialogs = unit.DismissDialogs(nameof(About));
                ((ToolStripMenuItem)Private(form, "aboutToolStripMenuItem")).PerformClick();
                Assert.Equal("Model: EPU453|Firmware: 18 G|Serial: A4530172|Name: (not set)",
                    Helpers.Find<Label>(dialogs.Single(), "lbUnit").Text.Replace(System.Environment.NewLine, "|"));
            }
        }

        [Fact]
        public void Epu452HasNoRearWiFiOrMqttTabs()
        {
            using (var unit = new UnitFixture("EPU452 12 F"))
            using (var form = Connect(unit))
            {
                var tabs = Helpers.Find<TabControl>(form, "tabControl1");
                Assert.True(UnitFixture.WaitFor(() => tabs.TabPages[3].Text == "4: Conductivity"));
                Assert.Equal(4, tabs.TabPages.Count);
            }
        }

        [Fact]
        public void PanelSettingsReachTheUnitAndReadBack()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Open();
                epu.Is453 = true;
                var first = new Voltmeter(epu, 2);
                Helpers.Find<ComboBox>(first, "cbRange").SelectedIndex = 1;
                Helpers.Find<ComboBox>(first, "cbDP").SelectedIndex = 3;
                Helpers.Find<CheckBox>(first, "cbExtRef").Checked = true;
                // QueueEmpty shows that each setting line has gone out before a new panel reads
                // the values back.
                Assert.True(UnitFixture.WaitFor(() => epu.QueueEmpty));

                // A new panel on channel 2 is wired and asked for its state, so what it shows must
                // come from the unit's replies.
                var again = new Voltmeter(epu, 2);
                Wire(epu, again);
                again.ReadInitialState();
                // Range index 1 reads back as "200 mV", and decimal places index 3 reads back as
                // "2".
                Assert.True(UnitFixture.WaitFor(() => Helpers.Find<CheckBox>(again, "cbExtRef").Checked
                    && Helpers.Find<ComboBox>(again, "cbRange").Text == "200 mV" && Helpers.Find<ComboBox>(again, "cbDP").Text == "2"));
            }
        }

        [Fact]
        public void PhCalibrationAppliesTwoPointsAndReadsBackSlopeOffsetResponse()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Open();
                var ph = new PH(epu, 1);
                Wire(epu, ph);
                Helpers.Find<TextBox>(ph, "txtUserUnits").Text = "pH";
                Helpers.Find<TextBox>(ph, "txtTemperature").Text = "25";
                Helpers.Find<TextBox>(ph, "txtpH1").Text = "7";
                Helpers.Find<TextBox>(ph, "txtmV2").Text = "236.64";
                Helpers.Find<TextBox>(ph, "txtpH2").Text = "4";
                // The arrow button copies the latest raw mV into the first box and applies.
                ph.LatestRaw = 59.16;
                Helpers.Find<Button>(ph, "bnGet1").PerformClick();
                Assert.Equal("59.16", Helpers.Find<TextBox>(ph, "txtmV1").Text);
                var response = Helpers.Find<Label>(ph, "txtResponse");
                // The points 59.16 mV at pH 7 and 236.64 mV at pH 4 give a slope of (59.16 -
                // 236.64) / (7 - 4) = -59.16 mV per pH, which is 100% of the Nernst slope at 25
                // °C.
                Assert.True(UnitFixture.WaitFor(() => response.Text.StartsWith("100.0%")), response.Text);
                Assert.Equal("-59.16", Helpers.Find<Label>(ph, "txtSlope").Text);
                // The offset solves 59.16 = -59.16 × 7 + offset, which gives 473.28, the mV value
                // at pH 0.
                Assert.Equal("473.28", Helpers.Find<Label>(ph, "txtOffset").Text);
            }
        }

        [Fact]
        public void SavedConfigurationLoadsBackAndResetRestoresDefaults()
        {
            using (var unit = new UnitFixture("EPU452 18 G"))
            {
                var epu = unit.Open();
                List<string> saved = null;
                string name = null, function = null;
                int reconfigured = 0;
                // Each handler keeps what its event hands over, and the counter separates the
                // reset's Reconfigured from the reload's.
                epu.ConfigDone += lines => saved = lines;
                epu.DeviceName += n => name = n;
                epu.FunctionChanged += (c, f) => function = f;
                epu.Reconfigured += () => reconfigured++;
                epu.SetName("Bench 3");
                epu.SendLine("set channel 4 function dO2");
                epu.FetchConfig();
                Assert.True(UnitFixture.WaitFor(() => saved != null));
                // The saved lines open with START CONFIG and include the channel 4 function set
                // just before the fetch.
                Assert.Equal("START CONFIG", saved.First());
                Assert.Contains("set channel 4 function dO2", saved);

                epu.FactoryReset();
                Assert.True(UnitFixture.WaitFor(() => reconfigured == 1));
                epu.GetName();
                // After the factory reset the name reads back as an empty string, so the reload
                // below has something to restore.
                Assert.True(UnitFixture.WaitFor(() => name == ""));

                // Sending the saved lines back must raise Reconfigured a second time and restore
                // both the name and channel 4's dO2 function.
                epu.SendConfig(saved.ToArray());
                Assert.True(UnitFixture.WaitFor(() => reconfigured == 2));
                epu.GetName();
                epu.SendLine("get channel 4 function");
                Assert.True(UnitFixture.WaitFor(() => name == "Bench 3" && function == "dO2"));
            }
        }

        [Fact]
        public void RearControlsAndDacsReachTheUnitAndReadBack()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Open();
                var rear = new Rear(epu, -1);
                Helpers.Find<CheckBox>(rear, "cbC5").Checked = true;
                // The number box moves its slider; the DAC goes out once the 500 ms timer ticks.
                Helpers.Find<NumericUpDown>(rear, "udD2").Value = 1.25m;
                // 1.25 in the number box becomes 1250 on the slider, a factor of 1000.
                Assert.Equal(1250, Helpers.Find<TrackBar>(rear, "tbDAC2").Value);
                // A condition that is never true makes WaitFor pump events for the full 0.7
                // seconds, which passes the 500 ms tick.
                UnitFixture.WaitFor(() => false, 0.7);
                Assert.True(UnitFixture.WaitFor(() => epu.QueueEmpty));

                var again = new Rear(epu, -1);
                Wire(epu, again);
                again.ReadInitialState();
                Assert.True(UnitFixture.WaitFor(() => Helpers.Find<NumericUpDown>(again, "udD2").Value == 1.25m));
                Assert.True(Helpers.Find<CheckBox>(again, "cbC5").Checked);
                // cbC4 was never touched, so it must read back unchecked while cbC5 reads back
                // checked.
                Assert.False(Helpers.Find<CheckBox>(again, "cbC4").Checked);

                // A reply naming the DAC in lower case is taken too, with '.' in any locale.
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                // de-DE writes decimals with ',', so this culture tests whether the reply's 2.00
                // is parsed independently of it; finally restores the thread's culture for later
                // tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try { again.LineReceived(Helpers.Parts("EPU452 rear dac 3 2.00")); }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
                Assert.Equal(2.00m, Helpers.Find<NumericUpDown>(again, "udD3").Value);
            }
        }

        [Fact]
        public void WiFiAndMqttApplyReadBackCancelAndRefuseBadValues()
        {
            using (var unit = new UnitFixture())
            {
                var epu = unit.Open();
                // From here on, every message box is closed and collected, and the count marks
                // each refused value.
                var boxes = unit.DismissDialogs();
                var wifi = new WiFi(epu, -1);
                Wire(epu, wifi);
                Helpers.Find<RadioButton>(wifi, "rbStatic").Checked = true;
                Helpers.Find<Control>(wifi, "txtIP").Text = "10.0.0.5";
                // 300 lies outside 0 to 255, so Apply must be refused with a box titled "EPU453
                // WiFi".
                Helpers.Find<Control>(wifi, "txtMask").Text = "255.255.300.0";
                Helpers.Find<Control>(wifi, "txtGW").Text = "10.0.0.1";
                Helpers.Find<Control>(wifi, "txtDNS").Text = "10.0.0.1";
                Helpers.Find<Button>(wifi, "bnApply").PerformClick();
                Assert.True(UnitFixture.WaitFor(() => boxes.Count == 1));
                Assert.Equal("EPU453 WiFi", boxes[0].Text);

                Helpers.Find<Control>(wifi, "txtMask").Text = "255.255.255.0";
                // The valid mask is applied, then the IP is blanked and cancelled; the unit's
                // stored values must come back and Apply must hide.
                Helpers.Find<Button>(wifi, "bnApply").PerformClick();
                Helpers.Find<Control>(wifi, "txtIP").Text = "";
                Helpers.Find<Button>(wifi, "bnCancel").PerformClick();
                Assert.True(UnitFixture.WaitFor(() => Helpers.Find<Control>(wifi, "txtIP").Text == "10.0.0.5"));
                Assert.Equal("255.255.255.0", Helpers.Find<Control>(wifi, "txtMask").Text);
                Assert.False(Helpers.Find<Button>(wifi, "bnApply").Visible);

                var mqtt = new MQTT(epu, -1);
                Wire(epu, mqtt);
                var qos = Helpers.Find<ComboBox>(mqtt, "cbQOS");
                // The list offers only 0, 1 and 2; a QoS that is none of them, here no choice, is refused.
                qos.SelectedIndex = -1;
                // The refusal is the second box, titled "EPU453 MQTT".
                Assert.True(UnitFixture.WaitFor(() => boxes.Count == 2));
                Assert.Equal("EPU453 MQTT", boxes[1].Text);
                // Yes, then Cancel: the unit's enabled is not set, so No comes back.
                var enabled = Helpers.Find<RadioButton>(mqtt, "rbMQTTEnabled");
                var disabled = Helpers.Find<RadioButton>(mqtt, "rbMQTTDisabled");
                enabled.Checked = true;
                Helpers.Find<Button>(mqtt, "bnCancel").PerformClick();
                Assert.True(UnitFixture.WaitFor(() => disabled.Checked && !enabled.Checked));

                Helpers.Find<TextBox>(mqtt, "txtBroker").Text = "broker.example";
                // Broker, QoS 2 and enabled are applied; the opposite edits after them are
                // cancelled, so each must return to its applied value.
                qos.SelectedIndex = 2;
                enabled.Checked = true;
                Helpers.Find<Button>(mqtt, "bnApply").PerformClick();
                Helpers.Find<TextBox>(mqtt, "txtBroker").Text = "other";
                qos.SelectedIndex = 0;
                disabled.Checked = true;
                Helpers.Find<Button>(mqtt, "bnCancel").PerformClick();
                Assert.True(UnitFixture.WaitFor(() => Helpers.Find<TextBox>(mqtt, "txtBroker").Text == "broker.example"));
                Assert.True(UnitFixture.WaitFor(() => enabled.Checked));
                Assert.Equal("2", qos.Text);
                // The unit's QoS 2 shows the acknowledgment timeout again.
                Assert.True(Helpers.Find<TextBox>(mqtt, "txtTimeout").Visible);
                Assert.False(Helpers.Find<Button>(mqtt, "bnApply").Visible);

                // An invalid port is refused, so the unit keeps its port.
                var port = Helpers.Find<TextBox>(mqtt, "txtPort");
                // "80x" is not a number, so Apply is refused with the third box, and Cancel brings
                // back the unit's port, 1883.
                port.Text = "80x";
                Helpers.Find<Button>(mqtt, "bnApply").PerformClick();
                Assert.True(UnitFixture.WaitFor(() => boxes.Count == 3));
                Helpers.Find<Button>(mqtt, "bnCancel").PerformClick();
                Assert.True(UnitFixture.WaitFor(() => port.Text == "1883"));
            }
        }

        [Fact]
        public void RepliesWithoutHandlersAreDroppedAndUnknownCommandComesBackAsError()
        {
            using (var unit = new UnitFixture("EPU452 18 G"))
            {
                var epu = unit.Open();
                string error = null;
                epu.Error += e => error = e;
                // Readings, raw values, averaging and a function reply reach no handler here.
                foreach (string q in new[] { "r", "raw", "get averaging", "get channel 1 function" })
                    epu.SendLine(q);
                // The error stays null until the first Error event. Because the earlier replies
                // come first, StartsWith fails if any of them raised it.
                epu.SendLine("set channel 1 dp 9");
                Assert.True(UnitFixture.WaitFor(() => error != null));
                Assert.StartsWith("ERROR 2 ", error);
            }
        }
    }
}
