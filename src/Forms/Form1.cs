/*
 * Main window that drives one measuring device through an EPU452 object. Startup opens the chosen
 * port and sends version, name, serial and channel-function queries. The device's replies come
 * back as events, and their handlers pass control updates through BeginInvoke. A function reply
 * replaces that channel's FunctionPanel in its tab. Readings fill the grid, the panels and a
 * rolling chart, and the Rear, WiFi and MQTT tabs are shown only for 453 hardware. Configurations
 * are saved from the device's config dump and loaded by sending a file's lines back to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MigraDocCore.DocumentObjectModel;
using Color = System.Drawing.Color;
using RaldeVex.Function;

namespace RaldeVex.Forms {
    public partial class Form1 : Form, Report.IReportGenerator {

        private const NumberStyles NS_Int   = NumberStyles.AllowLeadingSign;
        private const NumberStyles NS_Uint  = NumberStyles.None;
        /// <summary>
        /// Device values are parsed with this style under DP_Dot, so a reply such as "-1.5e-3"
        /// reads the same whatever the user's locale.
        /// </summary>
        private const NumberStyles NS_Float = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent;

        private const string kNameNotSet   = "(not set)";
        private const string kSerialNotSet = "(unassigned)";
        /// <summary>
        /// kMaxLen is the number of points each series keeps; 301 points fill channel axes running
        /// 1..301, and the bottom area's axis runs -300..0 to label the same span.
        /// </summary>
        private const int    kMaxLen       = 301;
        private const int    kXTickInt     = 60;

        private readonly CultureInfo DP_Dot = CultureInfo.InvariantCulture;

        /// <summary>
        /// Form text as set by the designer, kept as the prefix of every window title and as the
        /// caption of message boxes.
        /// </summary>
        private readonly string OriginalTitle = null;
        /// <summary>
        /// Last Y-axis title per channel; NewReadings clears a channel's history whenever its title
        /// string changes.
        /// </summary>
        private readonly string[] LastTitle = new string[4];

        /// <summary>
        /// Function name per channel after the version name mapping in FunctionChanged; null until
        /// that channel's first reply, and the report skips null entries.
        /// </summary>
        private readonly string[] ChannelFunction = new string[4];

        private string HWSerial = "";
        private string HWName = "";
        /// <summary>
        /// -1 until DeviceVersion runs, so the "&lt; 9" checks treat an unknown version like
        /// first-generation hardware.
        /// </summary>
        private int HWVerNum = -1;
        private string HWVerLetter = "";
        /// <summary>
        /// The two lists are index-aligned; a name found in either gives the index into
        /// FunctionListLong, whose entries are also the grid combobox items.
        /// </summary>
        private readonly string[] FunctionListShort = { "Off", "Volt", "pH&ISE", "Cond", "RTD", "Therm", "dO2", "Bio" };
        private readonly string[] FunctionListLong = { "Off", "Voltmeter", "pH&ISE", "Conductivity", "RTD", "Thermistor", "dO2", "Biosensor" };

        private readonly TabPage[] Tab = null;
        /// <summary>
        /// Slots 0..3 hold the channel panels and 4..6 the Rear, WiFi and MQTT panels, or null
        /// while those tabs are hidden; LineReceived offers lines in this slot order.
        /// </summary>
        private readonly FunctionPanel[] Panel = new FunctionPanel[7];
        private readonly FunctionPanel RearPanel;
        private readonly FunctionPanel WiFiPanel;
        private readonly FunctionPanel MQTTPanel;

        private readonly EPU452 Serial = null;
        private readonly RecentFiles RecentFiles = null;
        /// <summary>
        /// True while code writes the grid's Function cells, so dgv_CellValueChanged does not echo
        /// the change back to the device.
        /// </summary>
        private bool Configuring = true;
        /// <summary>
        /// Set while AveragingPeriod selects the device's value, so cbIntPer_SelectedIndexChanged
        /// does not send it back.
        /// </summary>
        private bool Updating = false;

        /// <summary>
        /// Function replies counted since the last ReadInitialStateFromDevice: the fourth starts
        /// polling, and any later one is a user change.
        /// </summary>
        private int HaveFunctionCount = 0;
        private bool FirmwareUpdating = false;
        /// <summary>
        /// Set once the initial queries are sent; the first reading after that enables Print
        /// Report.
        /// </summary>
        private bool WaitingFirstResult = false;

        public Form1() {
            InitializeComponent();

            OriginalTitle = Text;
            Serial = new EPU452();

            Configuring = true;
            RecentFiles = new RecentFiles();
            // The three extra panels are built once and live for the form's lifetime; ShowHide453
            // only moves their tabs and Panel slots.
            RearPanel = new Rear(Serial, -1);
            WiFiPanel = new WiFi(Serial, -1);
            MQTTPanel = new MQTT(Serial, -1);
            SetTab(tabRear, RearPanel);
            SetTab(tabWiFi, WiFiPanel);
            SetTab(tabMQTT, MQTTPanel);
            Panel[4] = RearPanel;
            Panel[5] = WiFiPanel;
            Panel[6] = MQTTPanel;
            // Removes the Rear, WiFi and MQTT tabs, and their panels, until DeviceVersion reports
            // 453 hardware.
            EnableDisable453(false);

            Tab = new TabPage[] { tabCh1, tabCh2, tabCh3, tabCh4 };
            
            // One row per channel, so row index equals channel number minus one throughout.
            dgvReadings.Rows.Add(4);

            // Selected cells keep the normal colours, so clicking a cell does not leave it
            // highlighted.
            dgvReadings.DefaultCellStyle.SelectionBackColor =
                dgvReadings.DefaultCellStyle.BackColor;
            dgvReadings.DefaultCellStyle.SelectionForeColor =
                dgvReadings.DefaultCellStyle.ForeColor;

            for (int i = 0; i < 4; i++) {
                dgvReadings.Rows[i].Cells[0].Value = (i + 1).ToString();
            }

            // Entries 0.1 to 1.0 in 0.1 steps: index n stands for (n + 1) / 10 seconds, which
            // AveragingPeriod and cbIntPer_SelectedIndexChanged both rely on.
            for (int i = 1; i <= 10; i++) {
                cbIntPer.Items.Add((i / 10.0).ToString("F1"));
            }

            // Lays out the five chart areas and fills every series with empty points before any
            // reading arrives.
            SetupCharts();

            Serial.FunctionChanged += new EPU452.ChannelFunctionChangedEventHandler(FunctionChanged);
            Serial.NewValues += new EPU452.NewValuesAvailableEventHandler(NewReadings);
            Serial.NewRaw += new EPU452.NewValuesAvailableEventHandler(NewRaw);
            Serial.Error += new EPU452.DeviceErrorEventHandler(DeviceError);
            Serial.LineReceived += new EPU452.LineReceivedEventHandler(LineReceived);
            Serial.DeviceVersion += new EPU452.DeviceVersionEventHandler(DeviceVersion);
            Serial.DeviceSerial += new EPU452.DeviceSerialEventHandler(DeviceSerial);
            Serial.DeviceName += new EPU452.DeviceNameEventHandler(DeviceName);
            Serial.ConfigDone += new EPU452.ConfigDoneEventHandler(ConfigDone);
            Serial.Reconfigured += new EPU452.ReconfiguredEventHandler(Reconfigured);
            Serial.AveragingPeriod += new EPU452.AveragingPeriodHandler(AveragingPeriod);

            // Adding items raises no cell change, but Configuring stays true until the grid is
            // fully set up.
            foreach (String fl in FunctionListLong) {
                Function.Items.Add(fl);
            }
            Configuring = false;

            FillRecentFiles();
        }

        /// <summary>
        /// Rebuilds the submenu as "&amp;1 name", "&amp;2 name", ... with the FileInfo in Tag; the
        /// menu is disabled when the list is empty.
        /// </summary>
        private void FillRecentFiles() {
            recentFilesToolStripMenuItem.DropDownItems.Clear();
            int i = 1;
            foreach (string file in RecentFiles.List) {
                var fi = new FileInfo(file);
                ToolStripItem mi = new ToolStripMenuItem("&" + (i++).ToString() + " " + fi.Name) { Tag = fi };
                mi.Click += OpenRecentFile;
                recentFilesToolStripMenuItem.DropDownItems.Add(mi);
            }
            recentFilesToolStripMenuItem.Enabled =
                (recentFilesToolStripMenuItem.DropDownItems.Count > 0);
        }

        private void OpenRecentFile(object sender, EventArgs e) {
            var item = sender as ToolStripItem;
            if (sender == null) return;
            var file = item.Tag as FileInfo;
            if (file == null) return;
            // Loading is confirmed first because it sends the whole file to the device.
            if (MessageBox.Show("Load configuration from " + file.Name + "?",
                OriginalTitle, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK) {
                return;
            }
            OpenFile(file.FullName);
            // Charts are cleared after the configuration is sent, since old history no longer
            // matches the new setup.
            for (int i = 0; i < 4; i++) EmptyChannel(i);
        }

        /// <summary>
        /// Builds e.g. "Title ver - COM3 - serial - name", skipping any empty part; the text is set
        /// through BeginInvoke because device handlers call this.
        /// </summary>
        private void SetTitle() {
            var title = new StringBuilder();
            title.Append(OriginalTitle); title.Append(" ");
            title.Append(Program.VerString());
            if (!string.IsNullOrEmpty(Serial.PortName)) {
                title.Append(" - "); title.Append(Serial.PortName);
            }
            if (!string.IsNullOrEmpty(HWSerial)) {
                title.Append(" - "); title.Append(HWSerial);
            }
            if (!string.IsNullOrEmpty(HWName)) {
                title.Append(" - "); title.Append(HWName);
            }
            BeginInvoke((MethodInvoker)(() => {
                Text = title.ToString();
            }));
        }

        private void DeviceName(string name) {
            HWName = name;
            BeginInvoke((MethodInvoker)(() => {
                // An empty device name is shown as the placeholder text, which
                // NameSetCancelControls treats as empty when comparing.
                txtName.Text = (String.IsNullOrEmpty(name) ? kNameNotSet : name);
                txtName.Enabled = true;
                NameSetCancelControls();
            }));
            SetTitle();
        }

        private void DeviceSerial(string serial) {
            HWSerial = serial;
            BeginInvoke((MethodInvoker)(() => {
                lbSerial.Text = serial;
            }));
            SetTitle();
        }

        /// <summary>
        /// Maps seconds to a list index: 0.5 s gives (int)(5.0) - 1 = 4, the "0.5" entry.
        /// </summary>
        private void AveragingPeriod(double seconds) {
            BeginInvoke((MethodInvoker)(() => {
                pnlIntPer.Enabled = true;
                int n = (int)(seconds * 10) - 1;
                if ((n >= 0) && (n < cbIntPer.Items.Count)) {
                    Updating = true;
                    cbIntPer.SelectedIndex = n;
                    Updating = false;
                } else {
                    cbIntPer.SelectedIndex = 0;
                }
            }));
        }

        private void DeviceVersion(int hwNum, string hwCode, bool is453) {
            HWVerNum = hwNum;
            HWVerLetter = hwCode;
            // Only hardware version 12 and later is asked for its averaging period; otherwise the
            // averaging panel stays disabled.
            if (HWVerNum >= 12) {
                Serial.GetAveragingPeriod();
            }
            EnableDisable453(is453);
            if (is453) {
                RearPanel.ReadInitialState();
                // On 453 hardware the network panels read their state only for letters G and
                // later; earlier letters still show their tabs.
                if (HWVerLetter[0] >= 'G') {
                    WiFiPanel.ReadInitialState();
                    MQTTPanel.ReadInitialState();
                } else {
                    Console.WriteLine("Delete networking tabs\r\n");
                }
            }
        }

        /// <summary>
        /// Runs ShowHide453 directly when already on the control's thread, as during construction,
        /// and marshals it otherwise.
        /// </summary>
        private void EnableDisable453(bool is453) {
            if (tabControl1.InvokeRequired) {
                BeginInvoke((MethodInvoker)(() => {
                    ShowHide453(is453);
                }));
            } else {
                ShowHide453(is453);
            }
        }

        private void ShowHide453(bool is453) {
            if (is453) {
                // The Rear tab stands for all three, so repeated calls neither add the pages twice
                // nor remove them twice; added pages go after the channel tabs.
                if (tabControl1.TabPages.Contains(tabRear) == false) {
                    tabControl1.TabPages.Add(tabRear);
                    tabControl1.TabPages.Add(tabWiFi);
                    tabControl1.TabPages.Add(tabMQTT);
                    Panel[4] = RearPanel;
                    Panel[5] = WiFiPanel;
                    Panel[6] = MQTTPanel;
                }
            } else {
                if (tabControl1.TabPages.Contains(tabRear)) {
                    tabControl1.TabPages.Remove(tabRear);
                    tabControl1.TabPages.Remove(tabWiFi);
                    tabControl1.TabPages.Remove(tabMQTT);
                    Panel[4] = null;
                    Panel[5] = null;
                    Panel[6] = null;
                }
            }
        }

        /// <summary>
        /// The first pass lets DeviceSelect pick a port without asking; if opening fails, later
        /// passes set autoSelect false so the dialog is shown. Cancelling it closes the form.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e) {
            // connect to any device that's available
            bool autoSelect = true;
            while (true) {
                var ds = new DeviceSelect(autoSelect, false);
                if (ds.NeedToShowDialog) {
                    if (ds.ShowDialog() != DialogResult.OK) {
                        Close();
                        return;
                    }
                }
                Serial.PortName = ds.COMPort;
                if (ReadInitialStateFromDevice()) break;
                autoSelect = false;
            };
        }

        private void FunctionChanged(int cnum, string func) {

            // re: channel number -- 1 .. 4, 5 is the junction temperature channel

            int tn = cnum - 1; // index into tabs arrays, etc.

            FunctionPanel nextPanel = null;

            // Accepts both the older and newer reply spellings; any name not listed gets an Off
            // panel.
            switch (func) {
            case "Off":
                nextPanel = new Off(cnum);
                break;
            case "Volt":
            case "mV":
                nextPanel = new Voltmeter(Serial, cnum);
                break;
            case "pH":
            case "pH-ISE":
            case "pH&ISE":
                nextPanel = new PH(Serial, cnum);
                break;
            case "Cond":
            case "Conductivity":
                nextPanel = new Conductivity(Serial, cnum);
                break;
            case "dO2":
                nextPanel = new Amperometric(Serial, cnum, Amperometric.Func.dO2);
                break;
            case "Bio":
            case "Biosensor":
                nextPanel = new Amperometric(Serial, cnum, Amperometric.Func.Biosensor);
                break;
            case "RTD":
                nextPanel = new RTD(Serial, cnum);
                break;
            case "Thermistor":
            case "Therm":
                nextPanel = new Thermistor(Serial, cnum);
                break;
            default:
                nextPanel = new Off(cnum);
                break;
            }

            if (HWVerNum < 9) {
                // First-generation hardware doesn't have the updated names
                if (func == "mV")
                    func = "Voltmeter";
                else if (func == "pH")
                    func = "pH&ISE";
            }

            // "pH-ISE" is in neither list at any version, so it takes the listed name too.
            if (func == "pH-ISE")
                func = "pH&ISE";

            // "Volt" is index 1 in the short list, so the tab shows "Voltmeter"; "Conductivity" is
            // not a short name and is found at index 3 in the long list.
            int fnum = Array.IndexOf(FunctionListShort, func);
            if (fnum == -1) fnum = Array.IndexOf(FunctionListLong, func);

            ChannelFunction[tn] = func;
            // Inside the UI block, Configuring masks the cell write, EndEdit closes any open
            // combobox edit so the new value sticks, and SetTab disposes the old panel before the
            // new one reads its state.
            BeginInvoke((MethodInvoker)(() => {
                Configuring = true;
                Tab[tn].Text = cnum.ToString() + ": " + FunctionListLong[fnum];
                Panel[tn] = nextPanel;
                dgvReadings.EndEdit();
                dgvReadings.Rows[tn].Cells[1].Value = FunctionListLong[fnum];
                SetTab(Tab[tn], nextPanel);
                Configuring = false;
                nextPanel.ReadInitialState();
            }));
            // Counted on the calling thread so the following offset check sees the updated count.
            HaveFunctionCount++;
            // Polling starts once all four channels have reported, so the first readings have a
            // panel in each channel slot.
            if (!timer1.Enabled && (HaveFunctionCount == 4)) {
                BeginInvoke((MethodInvoker)(() => { timer1.Start(); }));
            }

            // A function change sets that channel's offset to off on the device. The first four
            // replies answer the queries of ReadInitialStateFromDevice and change nothing, so the
            // offsets stored on the device, or just loaded, are kept.
            if (nextPanel.HasOffset && HaveFunctionCount > 4)
            {
                // default offset to OFF
                Serial.SendLine("set channel " + cnum.ToString(DP_Dot) + " offset off");
            }
        }

        /// <summary>
        /// Stores each active channel's raw value on its panel: "+Over" and "-Over" become
        /// infinities and anything unparseable becomes 0.0. Off channels and empty slots are left
        /// alone.
        /// </summary>
        private void NewRaw(string[] value, string[] unit) {
            for (int i=0; i<4; i++) {
                if (value[i] != "Off") {
                    var p = Panel[i];
                    if (p != null) {
                        string val = value[i];
                        if (val == "+Over") {
                            p.LatestRaw = double.PositiveInfinity;
                        } else if (val == "-Over") {
                            p.LatestRaw = double.NegativeInfinity;
                        } else {
                            double n;
                            p.LatestRaw =
                                double.TryParse(val, NS_Float, DP_Dot, out n) ? n : 0.0;
                        }
                    }
                }
            }
        }

        private void NewReadings(string[] value, string[] unit) {
            if (WaitingFirstResult) {
                WaitingFirstResult = false;
                // Enables Print Report after the first reading following
                // ReadInitialStateFromDevice, by which time the queries sent before it have been
                // answered.
                BeginInvoke((MethodInvoker)(StateRetrievalComplete));
            }
            BeginInvoke((MethodInvoker)(() => {
                for (int i = 0; i < 4; i++) {
                    bool off = (value[i] == "Off");
                    // For a channel with function "Cond" and unit "mS" this gives a newline then
                    // "Cond - mS"; an Off channel gets a newline then "Off".
                    string title = Environment.NewLine + (off ? "Off" : (ChannelFunction[i]) + " - " + unit[i]);
                    if (LastTitle[i] != title) {
                        EmptyChannel(i);
                        LastTitle[i] = title;
                        chart1.ChartAreas[i].AxisY.Title = title;
                    }
                    double rv = 0.0d;
                    bool chart = false;
                    bool good = false;
                    // Off leaves rv 0 and good false; overflow gives infinity, shown in the grid
                    // but charted as a gap; a number is shown and charted; anything else gives NaN
                    // with good false.
                    if (!off) {
                        if (value[i] == "+Over") {
                            rv = double.PositiveInfinity;
                            good = true;
                        } else if (value[i] == "-Over") {
                            rv = double.NegativeInfinity;
                            good = true;
                        } else if (double.TryParse(value[i], NS_Float, DP_Dot, out rv)) {
                            chart = true;
                            good = true;
                        } else {
                            rv = double.NaN;
                            good = false;
                        }
                    }
                    if (Panel[i] != null)
                        Panel[i].NewValue(rv, unit[i], good);

                    // The device always uses '.', so "1.25" is shown as "1,25" where the user's
                    // culture uses a comma.
                    string fv = value[i].Replace(".",
                        CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                    dgvReadings.Rows[i].Cells["Value"].Value = good ? fv : "-";
                    dgvReadings.Rows[i].Cells["ChUnits"].Value = good ? unit[i] : "-";

                    if (chart) {
                        chart1.Series[i].Points.Add(new double[] { rv });
                    } else {
                        // A gap keeps this series the same length as the others, so its points
                        // stay aligned in time.
                        chart1.Series[i].Points.Add(new DataPoint { IsEmpty = true });
                    }
                    ChartLengthAndScale(chart1.Series[i]);
                }
                // The bottom area's series also gets one empty point per reading, so its count
                // moves in step with the channel series.
                chart1.Series[4].Points.Add(new DataPoint { IsEmpty = true });
                ChartLengthAndScale(chart1.Series[4]);

                // Re-enables the grid and averaging box that a user change locked, once the device
                // is sending readings again.
                ControlLockout(false);
            }));
        }

        /// <summary>
        /// Drops the oldest points beyond kMaxLen, then lets the axis scale itself from the data; a
        /// flat range such as all 5.0 is widened to 5..6 so the axis never has zero height.
        /// </summary>
        private void ChartLengthAndScale(Series ser) {
            while (ser.Points.Count > kMaxLen) {
                ser.Points.RemoveAt(0);
            }
            var area = chart1.ChartAreas[ser.ChartArea];
            var ay = area.AxisY;
            ay.Maximum = Double.NaN;
            ay.Minimum = Double.NaN;
            area.RecalculateAxesScale();
            if (Math.Abs(ay.Minimum - ay.Maximum) < 0.00001)
                ay.Maximum = ay.Minimum + 1.0;
        }

        /// <summary>
        /// Replaces whatever the page held, disposing it. A null control leaves the page empty.
        /// </summary>
        static private void SetTab(TabPage page, Control what) {
            // Runs backwards because disposing a child control also removes it from Controls,
            // shifting later indices.
            for (int i = page.Controls.Count - 1; i >= 0; i--) page.Controls[i].Dispose();
            page.Controls.Clear();
            if (what == null) return;
            page.Controls.Add(what);
            what.Dock = DockStyle.Fill;
        }

        private void LineReceived(string line) {
            if (FirmwareUpdating) return;
            // Lines are split on spaces with empties dropped; the first panel whose LineReceived
            // returns true takes the line and the rest are skipped.
            string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return;
            BeginInvoke((MethodInvoker)(() => {
                foreach (var p in Panel) {
                    if (p != null)
                        if (p.LineReceived(parts)) break;
                }
            }));
        }

        /// <summary>
        /// Stacks four channel areas of 22.5% at Y = 0, 22.5, 45 and 67.5, then a 10% area at 90
        /// that only carries the X labels.
        /// </summary>
        private void SetupCharts() {
            float totpercent = 0;
            for (int i = 0; i < 5; i++) {
                bool four = (i == 4);
                bool three = (i == 3);
                float percent = (float)(four ? 10.0 : 22.5);
                chart1.ChartAreas[i].Position = new ElementPosition(0, totpercent, 98, four ? 10 : percent);
                totpercent += percent;
                chart1.ChartAreas[i].AxisY.LabelAutoFitStyle = LabelAutoFitStyles.None;
                chart1.ChartAreas[i].AxisX.Minimum = four ? -300 : 1;
                chart1.ChartAreas[i].AxisX.Maximum = four ? 0 : kMaxLen;

                chart1.ChartAreas[i].AxisX.MajorGrid.LineColor = Color.LightGray;
                chart1.ChartAreas[i].AxisY.MajorGrid.LineColor = Color.LightGray;

                chart1.ChartAreas[i].AxisX.MajorGrid.Interval = kXTickInt;
                chart1.ChartAreas[i].AxisX.Interval = kXTickInt;
                chart1.ChartAreas[i].AxisX.LabelStyle.Interval = kXTickInt;
                chart1.ChartAreas[i].AxisX.MajorTickMark.Interval = kXTickInt;
                chart1.ChartAreas[i].AxisX.MajorGrid.Interval = kXTickInt;
                if (!four) {
                    chart1.ChartAreas[i].AxisX.LabelStyle.Enabled = false;
                    // Channel areas align their plot position to the bottom area, so all five X
                    // axes line up vertically.
                    chart1.ChartAreas[i].AlignmentStyle = AreaAlignmentStyles.PlotPosition | AreaAlignmentStyles.AxesView;
                    chart1.ChartAreas[i].AlignWithChartArea = chart1.ChartAreas[4].Name;

                    // Only the lowest channel area, index 3, shows X tick marks.
                    chart1.ChartAreas[i].AxisX.MajorTickMark.Enabled = three;
                    chart1.ChartAreas[i].AxisX.MajorGrid.Enabled = false;
                    chart1.ChartAreas[i].AxisY.MajorGrid.Enabled = false;
                } else {
                    chart1.ChartAreas[i].AxisX.MajorTickMark.Enabled = false;
                    foreach (var s in chart1.Series) {
                        if (s.ChartArea == chart1.ChartAreas[i].Name) {
                            // The bottom area's series is drawn transparent, so that area shows
                            // only its axis labels and the "Time (s)" title.
                            s.Color = Color.Transparent;
                        }
                    }
                    chart1.ChartAreas[i].AxisX.LineWidth = 0;
                    chart1.ChartAreas[i].InnerPlotPosition = new ElementPosition(10, 0, 88, 0);
                    chart1.ChartAreas[i].AxisX.LabelStyle.Enabled = true;
                }
                EmptyChannel(i);
            }
        }

        /// <summary>
        /// Fills the series with kMaxLen empty points, so new readings appear at the right end and
        /// the visible history always has the same length.
        /// </summary>
        private void EmptyChannel(int i) {
            chart1.Series[i].Points.Clear();
            for (int j = 0; j < kMaxLen; j++) {
                chart1.Series[i].Points.Add(new DataPoint { IsEmpty = true });
            }
        }

        private void SerialClose() {
            // The timer stops first, so no poll is sent after the port closes.
            timer1.Stop();
            if (Serial.IsOpen) {
                Serial.Close();
            }
        }

        /// <summary>
        /// Returns false without a port name, or after showing a message box when Open throws.
        /// </summary>
        private bool SerialOpen() {
            if (Serial.IsOpen) SerialClose();
            if (string.IsNullOrEmpty(Serial.PortName)) return false;
            try {
                Serial.Open();
            } catch (Exception ex) {
                MessageBox.Show("Error opening serial port " + Serial.PortName + ".\r\n\r\n" + ex.Message,
                    OriginalTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true once the queries are sent; the answers arrive later as device events.
        /// Resetting HaveFunctionCount makes the next four function replies count as initial rather
        /// than user changes.
        /// </summary>
        private bool ReadInitialStateFromDevice() {
            BeginInvoke((MethodInvoker)(() => { printReportToolStripMenuItem.Enabled = false; }));
            if (!SerialOpen()) return false;
            HaveFunctionCount = 0;

            Serial.ClearCommandLine();
            // Sent before the queries that the reply handlers need to parse.
            Serial.SendLine("prompt off");
            Serial.GetVersion();
            Serial.GetName();
            Serial.GetSerial();

            Serial.SendLine("get channel 1 function");
            Serial.SendLine("get channel 2 function");
            Serial.SendLine("get channel 3 function");
            Serial.SendLine("get channel 4 function");

            WaitingFirstResult = true;

            return true;
        }

        private void StateRetrievalComplete() {
            printReportToolStripMenuItem.Enabled = true;
        }

        private void DeviceError(String text) {
            MessageBox.Show(text, OriginalTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void timer1_Tick(object sender, EventArgs e) {
            // Polls only while the send queue is empty, so requests do not pile up when the device
            // answers slowly.
            if (Serial.QueueEmpty) {
                Serial.SendLine("blink");
                Serial.SendLine("r");
                Serial.SendLine("raw");
            }
        }

        /// <summary>
        /// Only user edits of the Function column reach the device; the cell holds long names, so
        /// for versions below 9 the two older names are sent instead.
        /// </summary>
        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex != 1) return; // ignore everything but the function combobox
            if (e.RowIndex < 0) return;
            if (Configuring) return;
 
            int ch = e.RowIndex;
            string f = dgvReadings.Rows[ch].Cells["Function"].Value as string;
   
            if (HWVerNum < 9) {
                // First-generation hardware doesn't have the updated names
                if (f == "Voltmeter")
                    f = "mV";
                else if (f == "pH&ISE")
                    f = "pH";
            }

            // Grid and averaging box stay locked until NewReadings unlocks them after the next
            // reading.
            ControlLockout(true);
            Serial.SendLine("set channel " + (ch + 1).ToString() + " function " + f);
        }

        private void dgv_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            // Commits the combobox choice at once, so CellValueChanged fires without the user
            // leaving the cell.
            if (dgvReadings.IsCurrentCellDirty)
                dgvReadings.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e) {
            // Opens the Function dropdown on the first click instead of needing a second click to
            // edit.
            if ((e.ColumnIndex != Function.Index) || (e.RowIndex < 0)) return;
            var cell = (DataGridViewComboBoxCell)dgvReadings[e.ColumnIndex, e.RowIndex];
            dgvReadings.CurrentCell = cell;
            dgvReadings.BeginEdit(true);
            var dgcb = dgvReadings.EditingControl as DataGridViewComboBoxEditingControl;
            if (dgcb != null)
                dgcb.DroppedDown = true;
        }

        private void loadConfigurationToolStripMenuItem_Click(object sender, EventArgs e) {
            dgvReadings.EndEdit(); openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            OpenFile(openFileDialog1.FileName);
            for (int i = 0; i < 4; i++) EmptyChannel(i);
        }

        private void saveConfigurationToolStripMenuItem_Click(object sender, EventArgs e) {
            dgvReadings.EndEdit(); saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            // Only starts the fetch; ConfigDone later writes the lines to
            // saveFileDialog1.FileName.
            Serial.FetchConfig();
        }

        private void printReportToolStripMenuItem_Click(object sender, EventArgs e) {
            // The form itself is passed as a report generator along with all seven panel slots,
            // nulls included.
            var Rep = new Report(this, Panel);
            Rep.ShowDialog();
        }

        private void resetToDefaultsToolStripMenuItem_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Reset hardware to factory default settings?",
                OriginalTitle, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Warning) != DialogResult.OK) {
                return;
            }
            Serial.FactoryReset();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            SerialClose(); Close();
        }

        private void firmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e) {
            // Lines received during the update are ignored; afterwards the port is reopened and
            // the full state read again.
            SerialClose(); FirmwareUpdating = true;
            new FirmwareUpdate(Serial).ShowDialog();
            FirmwareUpdating = false;
            ReadInitialStateFromDevice();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            var about = new About(Serial);
            about.ShowDialog();
        }

        /// <summary>
        /// A device reconfiguration re-reads the full state, so tabs and panels follow the new
        /// setup.
        /// </summary>
        private void Reconfigured() {
            ReadInitialStateFromDevice();
        }

        private void ConfigDone(List<string> configLines) {
            try {
                // Writes three '#' header lines, e.g. "# Device serial: (unassigned)" when no
                // serial is known, followed by the device's config lines unchanged.
                using (TextWriter tw = File.CreateText(saveFileDialog1.FileName)) {
                    var now = DateTime.Now;
                    tw.WriteLine("# Configuration saved: " + now.ToString("yyyy-MM-dd HH:mm:ss zzz"));
                    string serial = (!string.IsNullOrEmpty(HWSerial) ? HWSerial : kSerialNotSet);
                    string name = (!string.IsNullOrEmpty(HWName) ? HWName : kNameNotSet);
                    tw.WriteLine("# Device serial: " + serial);
                    tw.WriteLine("# Device name: " + name);
                    foreach (var cl in configLines) {
                        tw.WriteLine(cl);
                    }
                    tw.Close();
                }
                // The file joins the recent list only after writing succeeds; the menu rebuild is
                // marshalled to the UI thread.
                RecentFiles.Add(saveFileDialog1.FileName);
                BeginInvoke((MethodInvoker)(() => FillRecentFiles()));
            } catch (Exception ex) {
                MessageBox.Show("Error saving configuration file: " + ex.Message,
                OriginalTitle, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        private void bnClear_Click(object sender, EventArgs e) {
            for (int i = 0; i < 4; i++) EmptyChannel(i);
        }

        private void OpenFile(string fileName) {
            try {
                // Every line is sent as read, header lines included; the recent list is updated
                // only if reading and sending did not throw.
                string[] configLines = File.ReadAllLines(fileName);
                Serial.SendConfig(configLines);
                RecentFiles.Add(fileName);
                FillRecentFiles();
            } catch (Exception ex) {
                MessageBox.Show("Error opening configuration file: " + ex.Message,
                OriginalTitle, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e) {
            NameSetCancelControls();
            // Shows or clears the error mark for an empty name on every keystroke.
            Checkers.Text(txtName, errorProvider1, emptyOK: false);
        }

        private void NameSetCancelControls() {
            // With HWName "" and the box showing "(not set)", dirty is false, so Set and Cancel
            // stay hidden.
            bool dirty = ((txtName.Text == kNameNotSet ? "" : txtName.Text) != HWName);
            bnNameSet.Visible = dirty;
            bnNameSet.Enabled = Checkers.Text(txtName, errorProvider1, emptyOK: false);
            bnNameCancel.Visible = dirty;
        }

        private void bnNameSet_Click(object sender, EventArgs e) {
            // Reading the name back runs DeviceName, which rewrites the box and so hides the
            // buttons once it matches.
            Serial.SetName(txtName.Text);
            Serial.GetName();
        }

        private void bnNameCancel_Click(object sender, EventArgs e) {
            // Cancel simply reloads the device's name, overwriting the edited text.
            Serial.GetName();
        }

        /// <summary>
        /// Adds a bold "Device Setup" heading with serial and name, then one line per channel whose
        /// function has been reported.
        /// </summary>
        public void ReportGenerator(Section sec) {
            Paragraph para = sec.AddParagraph();
            FormattedText ft = para.AddFormattedText(TextFormat.Bold);
            ft.Font.Size = 12;
            ft.AddText("Device Setup");
            para.AddLineBreak();
            para.AddText("Serial number: " + HWSerial);
            para.AddLineBreak();
            para.AddText("Device Name: ");
            para.AddText(string.IsNullOrEmpty(HWName) ? kNameNotSet : HWName);
            para.AddLineBreak();

            para = sec.AddParagraph();
            for (int i = 0; i < 4; i++) {
                if ( ChannelFunction[i] != null )
                {
                    para.AddText("Channel " + (i + 1).ToString() + ": ");
                para.AddText(ChannelFunction[i]);
                para.AddLineBreak();
                }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            e.Cancel = false;
        }

        private void helpToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            // Firmware Update is enabled only if Shift is held when the Help menu opens.
            firmwareUpdateToolStripMenuItem.Enabled = (ModifierKeys == Keys.Shift);
        }

        private void cbIntPer_SelectedIndexChanged(object sender, EventArgs e) {
            if (Updating) return;
            ControlLockout(true);
            // Index 4 sends 0.5 s; controls stay locked until the next reading arrives.
            double v = (cbIntPer.SelectedIndex + 1) / 10.0;
            Serial.SetAveraging(v);
        }

        private void ControlLockout(bool disable) {
            dgvReadings.Enabled = !disable;
            cbIntPer.Enabled = !disable;
        }
    }
}
