/*
 * Provides a settings panel for an RTD channel. It hands the base FunctionPanel only a
 * decimal-places combo and an external-reference checkbox. It gives no range list, range combo or
 * offset, and its report section is a channel header plus the decimal-places setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldeVex.Function
{
    public class RTD : FunctionPanel
    {
        public override bool HasOffset => false;

        /// <summary>
        /// A null range list goes with the null RangeCombo below, so this panel has no range
        /// selection.
        /// </summary>
        protected override string[] DeviceRanges => null;

        protected override ComboBox RangeCombo => null;
        protected override ComboBox DPCombo => cbDP;
        protected override CheckBox ExtRefCheckBox => cbExtRef;

        private IContainer components;
        private ComboBox cbDP;
        private Label label2;
        private CheckBox cbExtRef;

        public RTD(EPU452 epu,int channelNumber)
            : base(epu,channelNumber)
        {
            InitializeComponent();
            // Initialise runs after InitializeComponent, so cbDP and cbExtRef, which the overrides
            // above return, already exist when the base setup reads them.
            Initialise();
        }

        public override void ReportGenerator(MigraDocCore.DocumentObjectModel.Section sec)
        {
            ChannelReportHeader(sec,"RTD");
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
            cbDP = new ComboBox();
            label2 = new Label();
            cbExtRef = new CheckBox();
            SuspendLayout();
            // 
            // cbDP
            // 
            cbDP.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDP.FormattingEnabled = true;
            cbDP.Location = new Point(90, 4);
            cbDP.Margin = new Padding(2);
            cbDP.Name = "cbDP";
            cbDP.Size = new Size(92, 21);
            cbDP.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(3, 7);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(83, 13);
            label2.TabIndex = 2;
            label2.Text = "&Decimal Places:";
            // 
            // cbExtRef
            // 
            cbExtRef.AutoSize = true;
            cbExtRef.Location = new Point(6, 30);
            cbExtRef.Name = "cbExtRef";
            cbExtRef.Size = new Size(117, 17);
            cbExtRef.TabIndex = 32;
            cbExtRef.Text = "E&xternal Reference";
            cbExtRef.UseVisualStyleBackColor = true;
            // 
            // RTD
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cbExtRef);
            Controls.Add(cbDP);
            Controls.Add(label2);
            Margin = new Padding(2);
            Name = "RTD";
            Size = new Size(274, 317);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
