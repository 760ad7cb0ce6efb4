/*
 * Shows a fixed "Channel is switched off." label in place of a channel's settings and is built
 * with no unit (null goes to the base panel). It declines every reply line and adds only a channel
 * header marked "Off" to a report.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldeVex.Function
{
    /// <summary>
    /// Panel for a channel switched off: it never talks to the unit, has nothing to set and no
    /// offset.
    /// </summary>
    public class Off : FunctionPanel
    {
        public override bool HasOffset => false;

        private IContainer components;
        private Label label1;

        public Off(int channelNumber)
            : base(null, channelNumber)
        {
            InitializeComponent();
            Initialise();
        }

        /// <summary>
        /// An Off channel has no settings, so no reply is taken.
        /// </summary>
        public override bool LineReceived(string[] parts)
        {
            return false;
        }

        public override void ReportGenerator(MigraDocCore.DocumentObjectModel.Section sec)
        {
            ChannelReportHeader(sec, "Off");
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components are freed only on an explicit Dispose, not from a
            // finalizer, because other managed objects may already be collected by then.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            label1 = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(3, 7);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(98, 13);
            label1.TabIndex = 0;
            label1.Text = "Channel is switched off.";
            // 
            // Off
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Margin = new Padding(2);
            Name = "Off";
            Size = new Size(274, 317);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
