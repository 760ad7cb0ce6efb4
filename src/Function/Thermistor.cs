/*
 * Builds the settings panel for a thermistor channel of an EPU452, with a two-entry range list, a
 * decimal-places list and an external-reference checkbox. It hands those controls to the
 * FunctionPanel base through overridden properties, and it writes the channel's settings into a
 * MigraDoc report section.
 */
namespace RaldeVex.Function
{
    using MigraDocCore.DocumentObjectModel;
    using MigraDocCore.DocumentObjectModel.Tables;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class Thermistor : FunctionPanel
    {
        private IContainer components;
        private ComboBox cbRange;
        private Label label2;
        private ComboBox cbDP;
        private Label label1;
        private CheckBox cbExtRef;
        /// <summary>
        /// Kept in the same order as the "125 °C" and "75 °C" items that the constructor adds to
        /// cbRange.
        /// </summary>
        private readonly string[] TheDeviceRanges = { "125", "75" };

        public override bool HasOffset => false;

        protected override string[] DeviceRanges => TheDeviceRanges;

        protected override ComboBox RangeCombo => cbRange;

        protected override ComboBox DPCombo => cbDP;

        protected override CheckBox ExtRefCheckBox => cbExtRef;

        public Thermistor(EPU452 epu, int channelNumber)
            : base(epu, channelNumber)
        {
            // Creates the controls that RangeCombo, DPCombo and ExtRefCheckBox return, since those
            // fields are null until this runs.
            InitializeComponent();
            Initialise();

            Updating = true;
            cbRange.Items.Add("125 °C");
            cbRange.Items.Add("75 °C");
            Updating = false;
        }

        public override void ReportGenerator(Section sec)
        {
            // Writes the "Thermistor" header first, then the range and decimal-place entries.
            ChannelReportHeader(sec, "Thermistor");
            ChannelReportRange(sec);
            ChannelReportDP(sec);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on managed disposal, while the base runs on
            // both paths.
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
            cbRange.Location = new System.Drawing.Point(90, 4);
            cbRange.Margin = new Padding(2);
            cbRange.Name = "cbRange";
            cbRange.Size = new System.Drawing.Size(92, 21);
            cbRange.TabIndex = 28;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 7);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(42, 13);
            label2.TabIndex = 27;
            label2.Text = "&Range:";
            //
            // cbDP
            //
            cbDP.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDP.FormattingEnabled = true;
            cbDP.Location = new System.Drawing.Point(90, 29);
            cbDP.Margin = new Padding(2);
            cbDP.Name = "cbDP";
            cbDP.Size = new System.Drawing.Size(92, 21);
            cbDP.TabIndex = 30;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 32);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(83, 13);
            label1.TabIndex = 29;
            label1.Text = "&Decimal Places:";
            //
            // cbExtRef
            //
            cbExtRef.AutoSize = true;
            cbExtRef.Location = new System.Drawing.Point(6, 55);
            cbExtRef.Name = "cbExtRef";
            cbExtRef.Size = new System.Drawing.Size(117, 17);
            cbExtRef.TabIndex = 31;
            cbExtRef.Text = "E&xternal Reference";
            cbExtRef.UseVisualStyleBackColor = true;
            //
            // Thermistor
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cbExtRef);
            Controls.Add(cbDP);
            Controls.Add(label1);
            Controls.Add(cbRange);
            Controls.Add(label2);
            Margin = new Padding(2);
            Name = "Thermistor";
            Size = new System.Drawing.Size(274, 317);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
