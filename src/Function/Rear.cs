/*
 * Mirrors a device's rear panel: eight on/off control bits and four DAC outputs, each DAC shown as
 * a slider and a numeric box. ReadInitialState sends a get request for every control and DAC, and
 * LineReceived parses "rear control" and "rear dac" lines into the controls. User edits flow from
 * the check boxes straight to EPU.SetRearControl. Slider and numeric-box edits are sent later by a
 * timer through EPU.SetRearDAC. The shared InternalChange flag marks writes made by code, so that
 * device replies and slider/box syncing are not echoed back to the device.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RaldeVex.Function
{
    public class Rear : FunctionPanel
    {
        public override bool HasOffset => false;

        protected override string[] DeviceRanges => null;

        protected override ComboBox RangeCombo => null;
        protected override ComboBox DPCombo => null;
        protected override CheckBox ExtRefCheckBox => null;

        /// <summary>
        /// One flag per DAC. A user edit in DACUpDownValChanged sets it, and the timer tick clears
        /// it once that DAC has been sent.
        /// </summary>
        private readonly bool[] DACDirty = new bool[4];
        /// <summary>
        /// True while code, not the user, is setting a control value; the change handlers check it
        /// to avoid re-sending or looping.
        /// </summary>
        private bool InternalChange;

        private readonly TrackBar[] DACTBControls;
        private readonly NumericUpDown[] DACUpDownControls;
        private readonly CheckBox[] RearControlControls;

        private IContainer components;
        private NumericUpDown udD4;
        private NumericUpDown udD3;
        private NumericUpDown udD2;
        private NumericUpDown udD1;
        private TrackBar tbDAC4;
        private TrackBar tbDAC3;
        private TrackBar tbDAC2;
        private TrackBar tbDAC1;
        private CheckBox cbC7;
        private CheckBox cbC6;
        private CheckBox cbC5;
        private CheckBox cbC4;
        private CheckBox cbC3;
        private CheckBox cbC2;
        private CheckBox cbC1;
        private CheckBox cbC0;
        private Label label12;
        private Label label9;
        private Label label7;
        private Label label13;
        private Label label10;
        private Label label21;
        private Label label11;
        private Label label19;
        private Label label8;
        private Label label20;
        private Label label17;
        private Label label18;
        private Label label6;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label5;
        private Timer tmrDACUpdate;

        public Rear(EPU452 epu,int channelNumber)
            : base(epu,channelNumber)
        {
            InitializeComponent();
            Initialise();
            // Built after InitializeComponent, because the controls are created there. Array index
            // 0 is DAC 1 and control bit 0.
            DACTBControls = new TrackBar[]{tbDAC1,tbDAC2,tbDAC3,tbDAC4};
            DACUpDownControls = new NumericUpDown[] { udD1, udD2, udD3, udD4 };
            RearControlControls = new CheckBox[] { cbC0,cbC1, cbC2, cbC3, cbC4, cbC5, cbC6, cbC7 };
        }

        public override void ReportGenerator(MigraDocCore.DocumentObjectModel.Section sec)
        {
            ChannelReportHeader(sec,"Rear Panel");
            var p = sec.AddParagraph();
            for (int i = 0; i < 8; i++)
            {
                p.AddText($"Control {i}: ");
                p.AddText(RearControlControls[i].Checked ? "On" : "Off");
                p.AddLineBreak();
            }
            // DACs are reported as 1 to 4, matching the device numbering; control bits run from 0.
            for (int i = 0; i < 4; i++)
            {
                p.AddText($"DAC {i + 1}: ");
                p.AddText($"{DACUpDownControls[i].Value}");
                p.AddLineBreak();
            }
        }

        public override void ReadInitialState()
        {
            for (int i = 0; i < 8; i++)
                EPU.SendLine($"get rear control {i.ToString(DP_Dot)}");
            for (int i = 0; i < 4; i++)
                EPU.SendLine($"get rear dac {(i + 1).ToString(DP_Dot)}");
        }

        public override bool LineReceived(string[] parts)
        {
            // The base class gets the first chance at every line; only lines it declines are
            // checked for the "rear" form.
            if (base.LineReceived(parts))
                return true;
            if (parts.Length < 2 || parts[1] != "rear")
                return false;

            // Example: a five-part line with parts "rear", "control", "3", "on" checks cbC3. Any
            // fifth part other than "on" unchecks it.
            if (parts.Length == 5 && parts[2] == "control")
            {
                if (int.TryParse(parts[3],out int idx) && idx >= 0 && idx < RearControlControls.Length)
                {
                    InternalChange = true;
                    RearControlControls[idx].Checked = parts[4] == "on";
                    InternalChange = false;
                }
                // The line counts as handled even when the index is out of range or not a number,
                // so it is not passed on.
                return true;
            }

            // The keyword is taken in either case, as "DAC" or as "dac" like the request.
            if (parts.Length == 5 && string.Equals(parts[2], "DAC", StringComparison.OrdinalIgnoreCase))
            {
                // DAC indexes from the device are 1 to 4 and map to array slot idx - 1. The value
                // is parsed with NS_Float and DP_Dot.
                if (int.TryParse(parts[3],out int idx) && idx >= 1
                    && idx <= DACUpDownControls.Length
                    && double.TryParse(parts[4],NS_Float,DP_Dot,out double val))
                {
                    InternalChange = true;
                    DACUpDownControls[idx - 1].Value = (decimal) val;
                    InternalChange = false;
                }
                return true;
            }

            return false;
        }

        private void ControlChanged(object sender,EventArgs e)
        {
            if (InternalChange)
                return;
            // Finds which control bit raised the event from its position in RearControlControls.
            int Index = Array.FindIndex(RearControlControls,x => x == sender);
            if (Index == -1)
                return;
            if (!(sender is CheckBox CB))
            {
                Debugger.Break();
                return;
            }
            EPU.SetRearControl(Index,CB.Checked);
        }

        private void DACSliderChanged(object sender,EventArgs e)
        {
            if (InternalChange)
                return;
            int Index = Array.FindIndex(DACTBControls,x => x == sender);
            if (Index == -1)
                return;
            if (!(sender is TrackBar TB))
            {
                Debugger.Break();
                return;
            }
            // Slider units are thousandths of the box value: a slider at 1250 sets the box to
            // 1.25. This in turn fires DACUpDownValChanged.
            DACUpDownControls[Index].Value = new decimal(TB.Value / 1000.0);
        }

        private void DACUpDownValChanged(object sender,EventArgs e)
        {
            int Index = Array.FindIndex(DACUpDownControls,x => x == sender);
            if (Index == -1)
                return;
            if (!(sender is NumericUpDown UD))
            {
                Debugger.Break();
                return;
            }
            // Scales the box value back to slider units, e.g. 1.25 becomes 1250.
            int Value = (int) (UD.Value * 1000);

            // A value written from a device reply only moves the slider; it is not sent back.
            if (InternalChange) { DACTBControls[Index].Value = Value; return; }

            // Setting the slider under the guard stops DACSliderChanged from writing the box
            // again.
            InternalChange = true;
            DACTBControls[Index].Value = Value;
            InternalChange = false;
            DACDirty[Index] = true;
            // Restarting the 500 ms timer on every edit means a run of quick slider moves yields
            // one send, made after the last move.
            tmrDACUpdate.Stop();
            tmrDACUpdate.Start();
        }

        private void tmrDACUpdate_Tick(object sender,EventArgs e)
        {
            // Stopped first so the tick runs once per burst of edits, not repeatedly.
            tmrDACUpdate.Stop();
            for (int i = 0; i < 4; i++)
            {
                if (DACDirty[i])
                {
                    // Only DACs edited since the last send go to the device, as 1-based numbers
                    // with their current box values.
                    EPU.SetRearDAC(i + 1,(double)DACUpDownControls[i].Value);
                    DACDirty[i] = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container also holds tmrDACUpdate, because the timer was created with
            // it, so disposing the container disposes the timer too.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            udD4 = new NumericUpDown();
            udD3 = new NumericUpDown();
            udD2 = new NumericUpDown();
            udD1 = new NumericUpDown();
            tbDAC4 = new TrackBar();
            tbDAC3 = new TrackBar();
            tbDAC2 = new TrackBar();
            tbDAC1 = new TrackBar();
            cbC7 = new CheckBox();
            cbC6 = new CheckBox();
            cbC5 = new CheckBox();
            cbC4 = new CheckBox();
            cbC3 = new CheckBox();
            cbC2 = new CheckBox();
            cbC1 = new CheckBox();
            cbC0 = new CheckBox();
            label12 = new Label();
            label9 = new Label();
            label7 = new Label();
            label13 = new Label();
            label10 = new Label();
            label21 = new Label();
            label11 = new Label();
            label19 = new Label();
            label8 = new Label();
            label20 = new Label();
            label17 = new Label();
            label18 = new Label();
            label6 = new Label();
            label16 = new Label();
            label15 = new Label();
            label14 = new Label();
            label5 = new Label();
            tmrDACUpdate = new Timer(components);
            ((ISupportInitialize)udD4).BeginInit();
            ((ISupportInitialize)udD3).BeginInit();
            ((ISupportInitialize)udD2).BeginInit();
            ((ISupportInitialize)udD1).BeginInit();
            ((ISupportInitialize)tbDAC4).BeginInit();
            ((ISupportInitialize)tbDAC3).BeginInit();
            ((ISupportInitialize)tbDAC2).BeginInit();
            ((ISupportInitialize)tbDAC1).BeginInit();
            SuspendLayout();
            // 
            // udD4
            // 
            udD4.DecimalPlaces = 2;
            udD4.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            udD4.Location = new Point(214, 209);
            udD4.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            udD4.Name = "udD4";
            udD4.Size = new Size(63, 20);
            udD4.TabIndex = 48;
            udD4.ValueChanged += DACUpDownValChanged;
            // 
            // udD3
            // 
            udD3.DecimalPlaces = 2;
            udD3.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            udD3.Location = new Point(214, 158);
            udD3.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            udD3.Name = "udD3";
            udD3.Size = new Size(63, 20);
            udD3.TabIndex = 46;
            udD3.ValueChanged += DACUpDownValChanged;
            // 
            // udD2
            // 
            udD2.DecimalPlaces = 2;
            udD2.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            udD2.Location = new Point(214, 107);
            udD2.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            udD2.Name = "udD2";
            udD2.Size = new Size(63, 20);
            udD2.TabIndex = 44;
            udD2.ValueChanged += DACUpDownValChanged;
            // 
            // udD1
            // 
            udD1.DecimalPlaces = 2;
            udD1.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            udD1.Location = new Point(214, 56);
            udD1.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            udD1.Name = "udD1";
            udD1.Size = new Size(63, 20);
            udD1.TabIndex = 42;
            udD1.ValueChanged += DACUpDownValChanged;
            // 
            // tbDAC4
            // 
            tbDAC4.BackColor = SystemColors.Window;
            tbDAC4.LargeChange = 10;
            tbDAC4.Location = new Point(47, 198);
            tbDAC4.Maximum = 2500;
            tbDAC4.Name = "tbDAC4";
            tbDAC4.Size = new Size(162, 45);
            tbDAC4.TabIndex = 47;
            tbDAC4.TickFrequency = 250;
            tbDAC4.TickStyle = TickStyle.Both;
            tbDAC4.ValueChanged += DACSliderChanged;
            // 
            // tbDAC3
            // 
            tbDAC3.BackColor = SystemColors.Window;
            tbDAC3.LargeChange = 10;
            tbDAC3.Location = new Point(47, 147);
            tbDAC3.Maximum = 2500;
            tbDAC3.Name = "tbDAC3";
            tbDAC3.Size = new Size(162, 45);
            tbDAC3.TabIndex = 45;
            tbDAC3.TickFrequency = 250;
            tbDAC3.TickStyle = TickStyle.Both;
            tbDAC3.ValueChanged += DACSliderChanged;
            // 
            // tbDAC2
            // 
            tbDAC2.BackColor = SystemColors.Window;
            tbDAC2.LargeChange = 10;
            tbDAC2.Location = new Point(47, 96);
            tbDAC2.Maximum = 2500;
            tbDAC2.Name = "tbDAC2";
            tbDAC2.Size = new Size(162, 45);
            tbDAC2.TabIndex = 43;
            tbDAC2.TickFrequency = 250;
            tbDAC2.TickStyle = TickStyle.Both;
            tbDAC2.ValueChanged += DACSliderChanged;
            // 
            // tbDAC1
            // 
            tbDAC1.BackColor = SystemColors.Window;
            tbDAC1.LargeChange = 10;
            tbDAC1.Location = new Point(47, 45);
            tbDAC1.Maximum = 2500;
            tbDAC1.Name = "tbDAC1";
            tbDAC1.Size = new Size(162, 45);
            tbDAC1.TabIndex = 41;
            tbDAC1.TickFrequency = 250;
            tbDAC1.TickStyle = TickStyle.Both;
            tbDAC1.ValueChanged += DACSliderChanged;
            // 
            // cbC7
            // 
            cbC7.AutoSize = true;
            cbC7.Location = new Point(201, 25);
            cbC7.Name = "cbC7";
            cbC7.Size = new Size(15, 14);
            cbC7.TabIndex = 40;
            cbC7.UseVisualStyleBackColor = true;
            cbC7.CheckedChanged += ControlChanged;
            // 
            // cbC6
            // 
            cbC6.AutoSize = true;
            cbC6.Location = new Point(180, 25);
            cbC6.Name = "cbC6";
            cbC6.Size = new Size(15, 14);
            cbC6.TabIndex = 39;
            cbC6.UseVisualStyleBackColor = true;
            cbC6.CheckedChanged += ControlChanged;
            // 
            // cbC5
            // 
            cbC5.AutoSize = true;
            cbC5.Location = new Point(159, 25);
            cbC5.Name = "cbC5";
            cbC5.Size = new Size(15, 14);
            cbC5.TabIndex = 38;
            cbC5.UseVisualStyleBackColor = true;
            cbC5.CheckedChanged += ControlChanged;
            // 
            // cbC4
            // 
            cbC4.AutoSize = true;
            cbC4.Location = new Point(138, 25);
            cbC4.Name = "cbC4";
            cbC4.Size = new Size(15, 14);
            cbC4.TabIndex = 37;
            cbC4.UseVisualStyleBackColor = true;
            cbC4.CheckedChanged += ControlChanged;
            // 
            // cbC3
            // 
            cbC3.AutoSize = true;
            cbC3.Location = new Point(117, 25);
            cbC3.Name = "cbC3";
            cbC3.Size = new Size(15, 14);
            cbC3.TabIndex = 36;
            cbC3.UseVisualStyleBackColor = true;
            cbC3.CheckedChanged += ControlChanged;
            // 
            // cbC2
            // 
            cbC2.AutoSize = true;
            cbC2.Location = new Point(96, 25);
            cbC2.Name = "cbC2";
            cbC2.Size = new Size(15, 14);
            cbC2.TabIndex = 35;
            cbC2.UseVisualStyleBackColor = true;
            cbC2.CheckedChanged += ControlChanged;
            // 
            // cbC1
            // 
            cbC1.AutoSize = true;
            cbC1.Location = new Point(75, 25);
            cbC1.Name = "cbC1";
            cbC1.Size = new Size(15, 14);
            cbC1.TabIndex = 34;
            cbC1.UseVisualStyleBackColor = true;
            cbC1.CheckedChanged += ControlChanged;
            // 
            // cbC0
            // 
            cbC0.AutoSize = true;
            cbC0.Location = new Point(54, 25);
            cbC0.Name = "cbC0";
            cbC0.Size = new Size(15, 14);
            cbC0.TabIndex = 16;
            cbC0.UseVisualStyleBackColor = true;
            cbC0.CheckedChanged += ControlChanged;
            // 
            // label12
            // 
            label12.Location = new Point(180, 9);
            label12.Name = "label12";
            label12.Size = new Size(15, 13);
            label12.TabIndex = 33;
            label12.Text = "6";
            label12.TextAlign = ContentAlignment.TopCenter;
            // 
            // label9
            // 
            label9.Location = new Point(117, 9);
            label9.Name = "label9";
            label9.Size = new Size(15, 13);
            label9.TabIndex = 22;
            label9.Text = "3";
            label9.TextAlign = ContentAlignment.TopCenter;
            // 
            // label7
            // 
            label7.Location = new Point(75, 9);
            label7.Name = "label7";
            label7.Size = new Size(15, 13);
            label7.TabIndex = 23;
            label7.Text = "1";
            label7.TextAlign = ContentAlignment.TopCenter;
            // 
            // label13
            // 
            label13.Location = new Point(201, 9);
            label13.Name = "label13";
            label13.Size = new Size(15, 13);
            label13.TabIndex = 20;
            label13.Text = "7";
            label13.TextAlign = ContentAlignment.TopCenter;
            // 
            // label10
            // 
            label10.Location = new Point(138, 9);
            label10.Name = "label10";
            label10.Size = new Size(15, 13);
            label10.TabIndex = 17;
            label10.Text = "4";
            label10.TextAlign = ContentAlignment.TopCenter;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(283, 211);
            label21.Name = "label21";
            label21.Size = new Size(14, 13);
            label21.TabIndex = 18;
            label21.Text = "V";
            // 
            // label11
            // 
            label11.Location = new Point(159, 9);
            label11.Name = "label11";
            label11.Size = new Size(15, 13);
            label11.TabIndex = 19;
            label11.Text = "5";
            label11.TextAlign = ContentAlignment.TopCenter;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(283, 160);
            label19.Name = "label19";
            label19.Size = new Size(14, 13);
            label19.TabIndex = 24;
            label19.Text = "V";
            // 
            // label8
            // 
            label8.Location = new Point(96, 9);
            label8.Name = "label8";
            label8.Size = new Size(15, 13);
            label8.TabIndex = 29;
            label8.Text = "2";
            label8.TextAlign = ContentAlignment.TopCenter;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(3, 211);
            label20.Name = "label20";
            label20.Size = new Size(38, 13);
            label20.TabIndex = 30;
            label20.Text = "DAC 4";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(283, 109);
            label17.Name = "label17";
            label17.Size = new Size(14, 13);
            label17.TabIndex = 31;
            label17.Text = "V";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(3, 160);
            label18.Name = "label18";
            label18.Size = new Size(38, 13);
            label18.TabIndex = 28;
            label18.Text = "DAC 3";
            // 
            // label6
            // 
            label6.Location = new Point(54, 9);
            label6.Name = "label6";
            label6.Size = new Size(15, 13);
            label6.TabIndex = 25;
            label6.Text = "0";
            label6.TextAlign = ContentAlignment.TopCenter;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(3, 109);
            label16.Name = "label16";
            label16.Size = new Size(38, 13);
            label16.TabIndex = 26;
            label16.Text = "DAC 2";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(283, 58);
            label15.Name = "label15";
            label15.Size = new Size(14, 13);
            label15.TabIndex = 27;
            label15.Text = "V";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(3, 58);
            label14.Name = "label14";
            label14.Size = new Size(38, 13);
            label14.TabIndex = 21;
            label14.Text = "DAC 1";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(3, 25);
            label5.Name = "label5";
            label5.Size = new Size(40, 13);
            label5.TabIndex = 32;
            label5.Text = "Control";
            // 
            // tmrDACUpdate
            // 
            tmrDACUpdate.Interval = 500;
            tmrDACUpdate.Tick += tmrDACUpdate_Tick;
            // 
            // Rear
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(udD4);
            Controls.Add(udD3);
            Controls.Add(udD2);
            Controls.Add(udD1);
            Controls.Add(tbDAC4);
            Controls.Add(tbDAC3);
            Controls.Add(tbDAC2);
            Controls.Add(tbDAC1);
            Controls.Add(cbC7);
            Controls.Add(cbC6);
            Controls.Add(cbC5);
            Controls.Add(cbC4);
            Controls.Add(cbC3);
            Controls.Add(cbC2);
            Controls.Add(cbC1);
            Controls.Add(cbC0);
            Controls.Add(label12);
            Controls.Add(label9);
            Controls.Add(label7);
            Controls.Add(label13);
            Controls.Add(label10);
            Controls.Add(label21);
            Controls.Add(label11);
            Controls.Add(label19);
            Controls.Add(label8);
            Controls.Add(label20);
            Controls.Add(label17);
            Controls.Add(label18);
            Controls.Add(label6);
            Controls.Add(label16);
            Controls.Add(label15);
            Controls.Add(label14);
            Controls.Add(label5);
            Margin = new Padding(2);
            Name = "Rear";
            Size = new Size(306, 317);
            ((ISupportInitialize)udD4).EndInit();
            ((ISupportInitialize)udD3).EndInit();
            ((ISupportInitialize)udD2).EndInit();
            ((ISupportInitialize)udD1).EndInit();
            ((ISupportInitialize)tbDAC4).EndInit();
            ((ISupportInitialize)tbDAC3).EndInit();
            ((ISupportInitialize)tbDAC2).EndInit();
            ((ISupportInitialize)tbDAC1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
