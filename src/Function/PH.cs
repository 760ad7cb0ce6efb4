/*
 * Runs a WinForms panel that calibrates a pH/ISE electrode on one channel of an EPU452 device over
 * a text command protocol. Loading the panel sends "cal <CH> get", and LineReceived parses the CAL
 * reply lines into the point boxes, slope, offset, n, temperature and response. ApplyAll sends the
 * edited calibration back, then asks for it again with UpdateEverything false, so that only the
 * derived values are refreshed. The UpdateEverything flag links each request to the handling of
 * its replies. ReportGenerator copies the same field texts into a MigraDoc section.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using MigraDocCore.DocumentObjectModel;
using Font = System.Drawing.Font;
using System.Windows.Forms;

namespace RaldeVex.Function
{
    public class PH : FunctionPanel
    {
        /// <summary>
        /// Listed in the same order as the cbRange items added in the constructor, "2 V" then "200
        /// mV".
        /// </summary>
        private readonly string[] TheDeviceRanges = { "2000", "200" };

        /// <summary>
        /// When true, replies overwrite the user-editable fields (points, units, n, temperature).
        /// When false, only slope, offset and response change. Set by GetCalFromDevice and cleared
        /// when the Electrode line arrives.
        /// </summary>
        private bool UpdateEverything;

        public override bool HasOffset { get { return false; } }
        protected override string[] DeviceRanges => TheDeviceRanges;
        protected override ComboBox RangeCombo => cbRange;
        protected override ComboBox DPCombo => cbDP;
        protected override CheckBox ExtRefCheckBox => cbExtRef;
        public PH(EPU452 epu, int channelNumber)
            : base(epu, channelNumber)
        {
            // Initialise runs before the defaults below, so n and the range list are set on a
            // fully built panel.
            InitializeComponent();
            Initialise();
            // cbN is a DropDownList, so setting Text selects the matching "+1" item.
            cbN.Text = "+1";
            // Updating brackets the range list fill, the same way LineReceived brackets its
            // clearing of the point boxes.
            Updating = true;
            cbRange.Items.Add("2 V");
            cbRange.Items.Add("200 mV");
            cbRange.SelectedIndex = 0;
            Updating = false;
        }
        public override void ReadInitialState()
        {
            base.ReadInitialState();
            // The first read passes true so every field is filled from the device.
            GetCalFromDevice(true);
        }
        private void GetCalFromDevice(bool updateEverything)
        {
            UpdateEverything = updateEverything;
            EPU.SendLine("cal " + CH + " get");
        }

        /// <summary>
        /// Ignores the value and uses only the units, to retitle the second point column and the
        /// slope label.
        /// </summary>
        public override void NewValue(double value, string units, bool valueOK)
        {
            txtToUnits.Text = units;
            txtSlopeLabel.Text = "Slope (mV/" + units + ")";
        }

        public override bool LineReceived(string[] parts)
        {
            // Lines the base class consumes are not looked at here; the rest must start "CAL
            // Channel <CNum>".
            if (base.LineReceived(parts)) return true;
            if (parts.Length < 4) return false;
            if (parts[0] != "CAL") return false;
            if (parts[1] != "Channel") return false;
            if (parts[2] != CNum.ToString(DP_Dot)) return false;

            // A six-word reply ending "calibration points" during a full read blanks all four
            // point boxes.
            if (parts.Length == 6 && UpdateEverything && parts[4] == "calibration" && parts[5] == "points")
            {
                Updating = true;
                txtmV1.Text = txtmV2.Text = txtpH1.Text = txtpH2.Text = "";
                Updating = false;
                return true;
            }

            switch (parts[3])
            {
                case "Point":
                    if (UpdateEverything)
                    {
                        // The point voltage arrives in volts and is shown in mV, e.g. 0.05916
                        // becomes "59.16". Any point tag other than "1," fills the second row.
                        if (parts[4] == "1,") txtmV1.Text = double.TryParse(parts[5], NS_Float, DP_Dot, out double mVp1) ? (mVp1 * 1000).ToString("F2") : "?";
                        else txtmV2.Text = double.TryParse(parts[5], NS_Float, DP_Dot, out double mVp2) ? (mVp2 * 1000).ToString("F2") : "?";

                        TextBox pptr = parts[4] == "1," ? txtpH1 : txtpH2;
                        // The pH is read from word 8 and the unit from word 9 of the same Point
                        // line.
                        pptr.Text = double.TryParse(parts[8], NS_Float, DP_Dot, out double pH) ? pH.ToString("F2") : "?";
                        txtUserUnits.Text = parts[9];
                    }
                    return true;
                case "n":
                    // Slope and offset are scaled by 1000 into mV, e.g. a slope of 0.05916 shows
                    // "59.16" mV per unit.
                    txtSlope.Text = double.TryParse(parts[12], NS_Float, DP_Dot, out double n) ? (n * 1000).ToString("F2") : "?";
                    txtOffset.Text = double.TryParse(parts[16], NS_Float, DP_Dot, out double offset) ? (offset * 1000).ToString("F2") : "?";
                    if (UpdateEverything)
                    {
                        // The trailing comma is stripped, so "+1," selects the "+1" item.
                        cbN.Text = parts[5].TrimEnd(',');
                        txtTemperature.Text = double.TryParse(parts[21], NS_Float, DP_Dot, out double tempC) ? tempC.ToString("F1") : "?";
                    }
                    return true;
                case "Electrode":
                    // The '%' is removed for parsing and added back with the suffix, e.g. "98.73%"
                    // shows "98.7% of Nernstian".
                    txtResponse.Text = double.TryParse(parts[6].TrimEnd('%'), NS_Float, DP_Dot, out double f) ? f.ToString("F1") : "?";
                    txtResponse.Text += "%" + " of Nernstian";
                    // Ends the current read, so later replies no longer overwrite the
                    // user-editable fields.
                    UpdateEverything = false;
                    return true;
            }
            return false;
        }

        private void ApplyAll()
        {
            // These are the fields checked for emptiness; cbN is left out.
            Control[] AllTbs =
            {
                txtUserUnits, txtTemperature,
                txtmV1, txtpH1, txtmV2, txtpH2,
            };

            bool EverythingEmpty = true;
            foreach (Control tb in AllTbs) if (!string.IsNullOrEmpty(tb.Text)) EverythingEmpty = false;

            // With every field blank, the device calibration and its units are cleared and nothing
            // else is sent.
            if (EverythingEmpty)
            {
                foreach (Control tb in AllTbs) tb.BackColor = SystemColors.Window;
                EPU.SendLine("cal " + CH + " remove all");
                EPU.SendLine("set " + CH + " units");
                return;
            }

            // Nothing is sent if IsEmptyField flags the units or the temperature.
            if (IsEmptyField(txtUserUnits)) return;
            if (IsEmptyField(txtTemperature)) return;

            // Points are removed before the new ones are set. A later parse failure returns after
            // this, so the device is left without points.
            EPU.SendLine("cal " + CH + " remove all quiet");
            EPU.SendLine("set " + CH + " units " + txtUserUnits.Text);

            bool TempFilled = !string.IsNullOrEmpty(txtTemperature.Text);
            bool NFilled = !string.IsNullOrEmpty(cbN.Text);
            // These defaults apply only when the matching field is blank.
            double temp = 25, n = 1;
            if (TempFilled) if (!ParseIt(txtTemperature, out temp)) return;
            if (NFilled) if (!ParseIt(cbN, out n)) return;

            EPU.SendLine($"cal {CH} start {temp.ToString(DP_Dot)} {n.ToString(DP_Dot)} 0.414085 quiet");

            bool mV1Filled = !string.IsNullOrEmpty(txtmV1.Text);
            bool pH1Filled = !string.IsNullOrEmpty(txtpH1.Text);
            bool mV2Filled = !string.IsNullOrEmpty(txtmV2.Text);
            bool pH2Filled = !string.IsNullOrEmpty(txtpH2.Text);

            double mV1 = 0, mV2 = 0, pH1 = 0, pH2 = 0;
            if (mV1Filled) if (!ParseIt(txtmV1, out mV1)) return;
            if (pH1Filled) if (!ParseIt(txtpH1, out pH1)) return;
            if (mV2Filled) if (!ParseIt(txtmV2, out mV2)) return;
            if (pH2Filled) if (!ParseIt(txtpH2, out pH2)) return;

            // The mV entries are converted to volts for the device, e.g. 59.16 becomes 0.05916.
            mV1 /= 1000; mV2 /= 1000;

            // if only the second pair is filled, send it as the first point
            if (!mV1Filled && !pH1Filled && mV2Filled && pH2Filled)
            {
                mV1 = mV2;
                pH1 = pH2;
                mV1Filled = pH1Filled = true;
                mV2Filled = pH2Filled = false;
            }

            // A pair is sent only when both of its boxes are filled; a half-filled pair is
            // skipped. The command gives pH before volts.
            if (mV1Filled && pH1Filled) EPU.SendLine("cal " + CH + " set 1 " + pH1.ToString(DP_Dot) + " " + mV1.ToString(DP_Dot) + " quiet");
            if (mV2Filled && pH2Filled) EPU.SendLine("cal " + CH + " set 2 " + pH2.ToString(DP_Dot) + " " + mV2.ToString(DP_Dot) + " quiet");

            // Re-reads with false so the user's entries stay while slope, offset and response
            // update.
            GetCalFromDevice(false);
        }

        private void bnGet1_Click(object sender, EventArgs e)
        {
            // An infinite reading is skipped, so no value is copied and nothing is applied.
            if (double.IsInfinity(LatestRaw)) return;
            // Copies the latest raw reading into the first mV box and applies the whole
            // calibration at once.
            txtmV1.Text = LatestRaw.ToString();
            ApplyAll();
        }

        private void bnGet2_Click(object sender, EventArgs e)
        {
            if (double.IsInfinity(LatestRaw)) return;
            txtmV2.Text = LatestRaw.ToString();
            ApplyAll();
        }

        private void bnApply_Click(object sender, EventArgs e)
        {
            ApplyAll();
        }

        /// <summary>
        /// Built entirely from the current control texts, so the report matches whatever the panel
        /// shows.
        /// </summary>
        public override void ReportGenerator(Section sec)
        {
            ChannelReportHeader(sec, "pH/ISE");
            ChannelReportRange(sec);
            ChannelReportDP(sec);
            Paragraph p = sec.AddParagraph();
            p.AddText("Unit: ");
            p.AddText(txtUserUnits.Text);
            p.AddLineBreak();

            p = sec.AddParagraph();
            p.AddText("n: ");
            p.AddText(cbN.Text); 
            p.AddLineBreak();

            p = sec.AddParagraph();
            p.AddText("Temperature: ");
            p.AddText(txtTemperature.Text); p.AddText(" °C");
            p.AddLineBreak();
            p.AddLineBreak();

            Report.CalTable(sec, new Report.CalData { From1 = txtmV1.Text, To1 = txtpH1.Text, From2 = txtmV2.Text, To2 = txtpH2.Text, FromUnits = "mV", ToUnits = txtUserUnits.Text });
            
            p = sec.AddParagraph();
            p.AddText("Slope: ");
            p.AddText(txtSlope.Text);
            p.AddText(" mV/" + txtUserUnits.Text);
            p.AddLineBreak();
            p.AddText("Offset: ");
            p.AddText(txtOffset.Text);
            p.AddText(" mV");
            p.AddLineBreak();
            p.AddText("Response: ");
            p.AddText(txtResponse.Text);
            p.AddLineBreak();
        }
        private void txtUserUnits_TextChanged(object sender, EventArgs e)
        {
            Checkers.Text(txtUserUnits, errorProvider1, true);
        }

        private void txtTemperature_TextChanged(object sender, EventArgs e)
        {
            Checkers.Number(sender as TextBox, errorProvider2, false);
        }

        /// <summary>
        /// A row is validated only when either of its boxes has text. A fully empty row clears its
        /// errors, and a half-filled row flags the blank box.
        /// </summary>
        private void CheckText(object sender, EventArgs e)
        {
            if (txtmV1.Text != "" || txtpH1.Text != "")
            {
                Checkers.Number(txtmV1, errorProvider3, false);
                Checkers.Number(txtpH1, errorProvider4, false);
            }
            else
            {
                errorProvider3.Clear();
                errorProvider4.Clear();
            }
            if (txtmV2.Text != "" || txtpH2.Text != "")
            {
                Checkers.Number(txtmV2, errorProvider5, false);
                Checkers.Number(txtpH2, errorProvider6, false);
            }
            else
            {
                errorProvider5.Clear();
                errorProvider6.Clear();
            }
        }

        private IContainer components;
        private Button bnGet1;
        private Button bnGet2;
        private Label label1;
        private Label label2;
        private Label txtToUnits;
        private TextBox txtmV1;
        private TextBox txtmV2;
        private TextBox txtpH1;
        private TextBox txtpH2;
        private Label label4;
        private TextBox txtUserUnits;
        private Label label5;
        private Label txtSlope;
        private Label txtSlopeLabel;
        private Label label8;
        private Label txtOffset;
        private Label label10;
        private Label txtResponse;
        private TextBox txtTemperature;
        private Label label12;
        private ComboBox cbN;
        private ComboBox cbDP;
        private Label label3;
        private ComboBox cbRange;
        private Label label6;
        private Label label7;
        private Label label9;
        private Button bnApply;
        private ErrorProvider errorProvider1;
        private ErrorProvider errorProvider2;
        private ErrorProvider errorProvider3;
        private ErrorProvider errorProvider4;
        private ErrorProvider errorProvider5;
        private ErrorProvider errorProvider6;
        private CheckBox cbExtRef;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires the Get, Apply and validation handlers. It
        /// also fills cbN with the charges +3 to -3.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            bnGet1 = new Button();
            bnGet2 = new Button();
            label1 = new Label();
            label2 = new Label();
            txtToUnits = new Label();
            txtmV1 = new TextBox();
            txtmV2 = new TextBox();
            txtpH1 = new TextBox();
            txtpH2 = new TextBox();
            label4 = new Label();
            txtUserUnits = new TextBox();
            label5 = new Label();
            txtSlope = new Label();
            txtSlopeLabel = new Label();
            label8 = new Label();
            txtOffset = new Label();
            label10 = new Label();
            txtResponse = new Label();
            txtTemperature = new TextBox();
            label12 = new Label();
            cbN = new ComboBox();
            cbDP = new ComboBox();
            label3 = new Label();
            cbRange = new ComboBox();
            label6 = new Label();
            label7 = new Label();
            label9 = new Label();
            bnApply = new Button();
            errorProvider1 = new ErrorProvider(components);
            errorProvider2 = new ErrorProvider(components);
            errorProvider3 = new ErrorProvider(components);
            errorProvider4 = new ErrorProvider(components);
            errorProvider5 = new ErrorProvider(components);
            errorProvider6 = new ErrorProvider(components);
            cbExtRef = new CheckBox();
            ((ISupportInitialize)errorProvider1).BeginInit();
            ((ISupportInitialize)errorProvider2).BeginInit();
            ((ISupportInitialize)errorProvider3).BeginInit();
            ((ISupportInitialize)errorProvider4).BeginInit();
            ((ISupportInitialize)errorProvider5).BeginInit();
            ((ISupportInitialize)errorProvider6).BeginInit();
            SuspendLayout();

            bnGet1.Image = Properties.Resources.arrow;
            bnGet1.Location = new Point(32, 158);
            bnGet1.Margin = new Padding(2);
            bnGet1.Name = "bnGet1";
            bnGet1.Size = new Size(31, 20);
            bnGet1.TabIndex = 13;
            bnGet1.UseVisualStyleBackColor = true;
            bnGet1.Click += bnGet1_Click;

            bnGet2.Image = Properties.Resources.arrow;
            bnGet2.Location = new Point(32, 186);
            bnGet2.Margin = new Padding(2);
            bnGet2.Name = "bnGet2";
            bnGet2.Size = new Size(31, 20);
            bnGet2.TabIndex = 16;
            bnGet2.UseVisualStyleBackColor = true;
            bnGet2.Click += bnGet2_Click;

            label1.AutoSize = true;
            label1.Location = new Point(27, 137);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(42, 13);
            label1.TabIndex = 10;
            label1.Text = "Sample";

            label2.AutoSize = true;
            label2.Location = new Point(88, 137);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(22, 13);
            label2.TabIndex = 11;
            label2.Text = "mV";

            txtToUnits.AutoSize = true;
            txtToUnits.Location = new Point(157, 138);
            txtToUnits.Margin = new Padding(2, 0, 2, 0);
            txtToUnits.Name = "txtToUnits";
            txtToUnits.Size = new Size(21, 13);
            txtToUnits.TabIndex = 12;
            txtToUnits.Text = "pH";

            txtmV1.Location = new Point(90, 158);
            txtmV1.Margin = new Padding(2);
            txtmV1.Name = "txtmV1";
            txtmV1.Size = new Size(49, 20);
            txtmV1.TabIndex = 14;
            txtmV1.TextChanged += CheckText;

            txtmV2.Location = new Point(90, 186);
            txtmV2.Margin = new Padding(2);
            txtmV2.Name = "txtmV2";
            txtmV2.Size = new Size(49, 20);
            txtmV2.TabIndex = 17;
            txtmV2.TextChanged += CheckText;

            txtpH1.Location = new Point(159, 159);
            txtpH1.Margin = new Padding(2);
            txtpH1.Name = "txtpH1";
            txtpH1.Size = new Size(49, 20);
            txtpH1.TabIndex = 15;
            txtpH1.TextChanged += CheckText;

            txtpH2.Location = new Point(159, 187);
            txtpH2.Margin = new Padding(2);
            txtpH2.Name = "txtpH2";
            txtpH2.Size = new Size(49, 20);
            txtpH2.TabIndex = 18;
            txtpH2.TextChanged += CheckText;

            label4.AutoSize = true;
            label4.Location = new Point(3, 32);
            label4.Margin = new Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new Size(26, 13);
            label4.TabIndex = 2;
            label4.Text = "&Unit";

            txtUserUnits.Location = new Point(90, 29);
            txtUserUnits.Margin = new Padding(2);
            txtUserUnits.Name = "txtUserUnits";
            txtUserUnits.Size = new Size(62, 20);
            txtUserUnits.TabIndex = 3;
            txtUserUnits.TextChanged += txtUserUnits_TextChanged;

            label5.AutoSize = true;
            label5.Location = new Point(3, 84);
            label5.Margin = new Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new Size(13, 13);
            label5.TabIndex = 6;
            label5.Text = "n";

            txtSlope.AutoSize = true;
            txtSlope.Location = new Point(91, 244);
            txtSlope.Margin = new Padding(2, 0, 2, 0);
            txtSlope.Name = "txtSlope";
            txtSlope.Size = new Size(34, 13);
            txtSlope.TabIndex = 20;
            txtSlope.Text = "n.nnn";

            txtSlopeLabel.AutoSize = true;
            txtSlopeLabel.Location = new Point(4, 244);
            txtSlopeLabel.Margin = new Padding(2, 0, 2, 0);
            txtSlopeLabel.Name = "txtSlopeLabel";
            txtSlopeLabel.Size = new Size(77, 13);
            txtSlopeLabel.TabIndex = 19;
            txtSlopeLabel.Text = "Slope (mV/pH)";

            label8.AutoSize = true;
            label8.Location = new Point(4, 262);
            label8.Margin = new Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new Size(59, 13);
            label8.TabIndex = 21;
            label8.Text = "Offset (mV)";

            txtOffset.AutoSize = true;
            txtOffset.Location = new Point(91, 262);
            txtOffset.Margin = new Padding(2, 0, 2, 0);
            txtOffset.Name = "txtOffset";
            txtOffset.Size = new Size(34, 13);
            txtOffset.TabIndex = 22;
            txtOffset.Text = "n.nnn";

            label10.AutoSize = true;
            label10.Location = new Point(4, 280);
            label10.Margin = new Padding(2, 0, 2, 0);
            label10.Name = "label10";
            label10.Size = new Size(55, 13);
            label10.TabIndex = 23;
            label10.Text = "Response";

            txtResponse.AutoSize = true;
            txtResponse.Location = new Point(91, 280);
            txtResponse.Margin = new Padding(2, 0, 2, 0);
            txtResponse.Name = "txtResponse";
            txtResponse.Size = new Size(84, 13);
            txtResponse.TabIndex = 24;
            txtResponse.Text = "nn.n% Nernstian";

            txtTemperature.Location = new Point(90, 107);
            txtTemperature.Margin = new Padding(2);
            txtTemperature.Name = "txtTemperature";
            txtTemperature.Size = new Size(62, 20);
            txtTemperature.TabIndex = 9;
            txtTemperature.TextChanged += txtTemperature_TextChanged;

            label12.AutoSize = true;
            label12.Location = new Point(3, 110);
            label12.Margin = new Padding(2, 0, 2, 0);
            label12.Name = "label12";
            label12.Size = new Size(87, 13);
            label12.TabIndex = 8;
            label12.Text = "Temperature (°C)";

            cbN.DropDownStyle = ComboBoxStyle.DropDownList;
            cbN.FormattingEnabled = true;
            cbN.Items.AddRange(new object[] { "+3", "+2", "+1", "-1", "-2", "-3" });
            cbN.Location = new Point(90, 81);
            cbN.Name = "cbN";
            cbN.Size = new Size(62, 21);
            cbN.TabIndex = 7;

            cbDP.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDP.FormattingEnabled = true;
            cbDP.Location = new Point(90, 54);
            cbDP.Margin = new Padding(2);
            cbDP.Name = "cbDP";
            cbDP.Size = new Size(92, 21);
            cbDP.TabIndex = 5;

            label3.AutoSize = true;
            label3.Location = new Point(4, 57);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new Size(83, 13);
            label3.TabIndex = 4;
            label3.Text = "&Decimal Places:";

            cbRange.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRange.FormattingEnabled = true;
            cbRange.Location = new Point(90, 4);
            cbRange.Margin = new Padding(2);
            cbRange.Name = "cbRange";
            cbRange.Size = new Size(92, 21);
            cbRange.TabIndex = 1;

            label6.AutoSize = true;
            label6.Location = new Point(3, 7);
            label6.Margin = new Padding(2, 0, 2, 0);
            label6.Name = "label6";
            label6.Size = new Size(42, 13);
            label6.TabIndex = 0;
            label6.Text = "&Range:";

            label7.AutoSize = true;
            label7.Font = new Font("Arial Narrow", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(143, 162);
            label7.Margin = new Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new Size(12, 15);
            label7.TabIndex = 25;
            label7.Text = "≡";

            label9.AutoSize = true;
            label9.Font = new Font("Arial Narrow", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label9.Location = new Point(143, 190);
            label9.Margin = new Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new Size(12, 15);
            label9.TabIndex = 26;
            label9.Text = "≡";

            bnApply.Location = new Point(90, 211);
            bnApply.Name = "bnApply";
            bnApply.Size = new Size(75, 23);
            bnApply.TabIndex = 27;
            bnApply.Text = "&Apply";
            bnApply.UseVisualStyleBackColor = true;
            bnApply.Click += bnApply_Click;

            errorProvider1.ContainerControl = this;
            errorProvider2.ContainerControl = this;
            errorProvider3.ContainerControl = this;
            errorProvider4.ContainerControl = this;
            errorProvider5.ContainerControl = this;
            errorProvider6.ContainerControl = this;

            cbExtRef.AutoSize = true;
            cbExtRef.Location = new Point(7, 302);
            cbExtRef.Name = "cbExtRef";
            cbExtRef.Size = new Size(117, 17);
            cbExtRef.TabIndex = 32;
            cbExtRef.Text = "E&xternal Reference";
            cbExtRef.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cbExtRef);
            Controls.Add(bnApply);
            Controls.Add(label9);
            Controls.Add(label7);
            Controls.Add(cbRange);
            Controls.Add(label6);
            Controls.Add(cbDP);
            Controls.Add(label3);
            Controls.Add(cbN);
            Controls.Add(label5);
            Controls.Add(txtResponse);
            Controls.Add(txtOffset);
            Controls.Add(label10);
            Controls.Add(label8);
            Controls.Add(txtSlope);
            Controls.Add(bnGet1);
            Controls.Add(txtSlopeLabel);
            Controls.Add(bnGet2);
            Controls.Add(label12);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(label4);
            Controls.Add(txtToUnits);
            Controls.Add(txtpH2);
            Controls.Add(txtmV1);
            Controls.Add(txtTemperature);
            Controls.Add(txtmV2);
            Controls.Add(txtpH1);
            Controls.Add(txtUserUnits);
            Margin = new Padding(2);
            Name = "pH";
            Size = new Size(274, 317);
            ((ISupportInitialize)errorProvider1).EndInit();
            ((ISupportInitialize)errorProvider2).EndInit();
            ((ISupportInitialize)errorProvider3).EndInit();
            ((ISupportInitialize)errorProvider4).EndInit();
            ((ISupportInitialize)errorProvider5).EndInit();
            ((ISupportInitialize)errorProvider6).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
