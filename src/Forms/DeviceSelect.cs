/*
 * Lists the system's serial port names in sorted order and preselects the first one. The caller
 * reads NeedToShowDialog to decide whether to show the form at all, then reads COMPort for the
 * result. When auto-selection applies, the sole port is returned without the combo being read.
 * Otherwise the trimmed combo text is returned, which may be a typed name that is not in the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace RaldeVex.Forms
{
    /// <summary>
    /// Picks the serial port of the unit. The combo lists the ports the system reports and also
    /// takes a typed port name.
    /// </summary>
    public class DeviceSelect : Form
    {
        private readonly string[] Ports;

        /// <summary>
        /// False only when automatic selection is allowed and exactly one port exists; that port
        /// is then taken without asking.
        /// </summary>
        public bool NeedToShowDialog => !(AutoSelect && Ports.Length == 1);

        public string COMPort => NeedToShowDialog ? cbPort.Text.Trim() : Ports[0];

        private readonly bool AutoSelect;

        /// <summary>
        /// The second argument is kept for its callers and has no effect.
        /// </summary>
        public DeviceSelect(bool autoSelect, bool showAll)
        {
            AutoSelect = autoSelect;
            Ports = SerialPort.GetPortNames();
            // Ports are sorted as strings, not by number, so COM1, COM3 and COM10 end up in the
            // order COM1, COM10, COM3.
            Array.Sort(Ports);
            InitializeComponent();
            cbPort.Items.AddRange(Ports);
            if (Ports.Length > 0)
            {
                // Setting the selection changes the combo text and so enables OK through
                // cbPort_TextChanged. With no ports nothing is selected, and OK stays disabled
                // until a name is typed.
                cbPort.SelectedIndex = 0;
            }
        }

        private void cbPort_TextChanged(object sender, EventArgs e)
        {
            bnOK.Enabled = !string.IsNullOrWhiteSpace(cbPort.Text);
        }

        private IContainer components;
        private Label label1;
        private ComboBox cbPort;
        private Button bnOK;
        private Button bnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            label1 = new Label();
            cbPort = new ComboBox();
            bnOK = new Button();
            bnCancel = new Button();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(63, 13);
            label1.TabIndex = 0;
            label1.Text = "Serial &port:";
            //
            // cbPort
            //
            cbPort.FormattingEnabled = true;
            cbPort.Location = new Point(90, 12);
            cbPort.Name = "cbPort";
            cbPort.Size = new Size(160, 21);
            cbPort.TabIndex = 1;
            cbPort.TextChanged += cbPort_TextChanged;
            //
            // bnOK
            //
            bnOK.DialogResult = DialogResult.OK;
            bnOK.Enabled = false;
            bnOK.Location = new Point(94, 48);
            bnOK.Name = "bnOK";
            bnOK.Size = new Size(75, 23);
            bnOK.TabIndex = 2;
            bnOK.Text = "OK";
            bnOK.UseVisualStyleBackColor = true;
            //
            // bnCancel
            //
            bnCancel.DialogResult = DialogResult.Cancel;
            bnCancel.Location = new Point(175, 48);
            bnCancel.Name = "bnCancel";
            bnCancel.Size = new Size(75, 23);
            bnCancel.TabIndex = 3;
            bnCancel.Text = "Cancel";
            bnCancel.UseVisualStyleBackColor = true;
            //
            // DeviceSelect
            //
            AcceptButton = bnOK;
            CancelButton = bnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(264, 83);
            Controls.Add(label1);
            Controls.Add(cbPort);
            Controls.Add(bnOK);
            Controls.Add(bnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeviceSelect";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Device";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
