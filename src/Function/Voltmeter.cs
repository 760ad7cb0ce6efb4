/*
 * Settings panel for a voltmeter channel that exposes its range, decimal-places and
 * external-reference controls to FunctionPanel. The constructor builds the controls, calls
 * Initialise, and only then fills and selects the range combo. The report lists the header, then
 * the range, then the decimal places.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;

namespace RaldeVex.Function
{
    /// <summary>
    /// Panel with range, decimal places and external reference. The offset stays the base
    /// class's.
    /// </summary>
    public class Voltmeter : FunctionPanel
    {
        private IContainer components;
        private ComboBox cbRange;
        private Label label2;
        private ComboBox cbDP;
        private Label label1;
        private CheckBox cbExtRef;
        /// <summary>
        /// These are listed in the same order as the range items added in the constructor, 2000
        /// beside 2 V and 200 beside 200 mV, so the two lists must be kept in step.
        /// </summary>
        private readonly string[] TheDeviceRanges = { "2000", "200" };

        protected override string[] DeviceRanges => TheDeviceRanges;
        protected override ComboBox RangeCombo => cbRange;
        protected override ComboBox DPCombo => cbDP;
        protected override CheckBox ExtRefCheckBox => cbExtRef;

        public Voltmeter(EPU452 epu, int channelNumber)
            : base(epu, channelNumber)
        {
            InitializeComponent();
            Initialise();
            // Filling the combo and setting SelectedIndex raise its change events, and Updating is
            // held true for that span and cleared afterwards.
            Updating = true;
            cbRange.Items.Add("2 V");
            cbRange.Items.Add("200 mV");
            cbRange.SelectedIndex = 0;
            Updating = false;
        }

        public override void ReportGenerator(Section sec)
        {
            ChannelReportHeader(sec, "Voltmeter");
            ChannelReportRange(sec);
            ChannelReportDP(sec);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            cbRange = new ComboBox();
            label2 = new Label();
            cbDP = new ComboBox();
            label1 = new Label();
            cbExtRef = new CheckBox();
            SuspendLayout();
            //
            // cbRange
            //
            cbRange.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRange.FormattingEnabled = true;
            cbRange.Location = new Point(90, 4);
            cbRange.Margin = new Padding(2);
            cbRange.Name = "cbRange";
            cbRange.Size = new Size(92, 21);
            cbRange.TabIndex = 28;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(3, 7);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(42, 13);
            label2.TabIndex = 27;
            label2.Text = "&Range:";
            //
            // cbDP
            //
            cbDP.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDP.FormattingEnabled = true;
            cbDP.Location = new Point(90, 29);
            cbDP.Margin = new Padding(2);
            cbDP.Name = "cbDP";
            cbDP.Size = new Size(92, 21);
            cbDP.TabIndex = 30;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(3, 32);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(83, 13);
            label1.TabIndex = 29;
            label1.Text = "&Decimal Places:";
            //
            // cbExtRef
            //
            cbExtRef.AutoSize = true;
            cbExtRef.Location = new Point(6, 55);
            cbExtRef.Name = "cbExtRef";
            cbExtRef.Size = new Size(117, 17);
            cbExtRef.TabIndex = 31;
            cbExtRef.Text = "E&xternal Reference";
            cbExtRef.UseVisualStyleBackColor = true;
            //
            // Voltmeter
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cbExtRef);
            Controls.Add(cbDP);
            Controls.Add(label1);
            Controls.Add(cbRange);
            Controls.Add(label2);
            Margin = new Padding(2);
            Name = "Voltmeter";
            Size = new Size(274, 317);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
