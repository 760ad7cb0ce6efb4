/*
 * Dialog whose constructor lays out the controls first and then fills the two labels from the
 * program's name and version and from the EPU452's stored values. The OK button is both the accept
 * and the cancel button, so Enter and Escape close it the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldeVex.Forms
{
    /// <summary>
    /// Shows the program's name and version and the connected unit's model, firmware, serial
    /// number and name as the EPU452 stored them from its replies.
    /// </summary>
    public class About : Form
    {
        public About(EPU452 epu)
        {
            InitializeComponent();
            lbProgram.Text = Program.AppName + " " + Program.VerString();
            // An empty serial number or name shows a placeholder, while the firmware number and
            // revision are joined as they stand, with no such check.
            lbUnit.Text =
                "Model: " + (epu.Is453 ? "EPU453" : "EPU452") + Environment.NewLine +
                "Firmware: " + epu.HWVerNum + " " + epu.HWRev + Environment.NewLine +
                "Serial: " + (string.IsNullOrEmpty(epu.HWSerNum) ? "(unassigned)" : epu.HWSerNum) + Environment.NewLine +
                "Name: " + (string.IsNullOrEmpty(epu.HWName) ? "(not set)" : epu.HWName);
        }

        private IContainer components;
        private Label lbProgram;
        private Label lbUnit;
        private Button bnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            lbProgram = new Label();
            lbUnit = new Label();
            bnOK = new Button();
            SuspendLayout();
            //
            // lbProgram
            //
            lbProgram.AutoSize = true;
            lbProgram.Font = new Font(Font, FontStyle.Bold);
            lbProgram.Location = new Point(12, 12);
            lbProgram.Name = "lbProgram";
            lbProgram.TabIndex = 0;
            //
            // lbUnit
            //
            lbUnit.AutoSize = true;
            lbUnit.Location = new Point(12, 40);
            lbUnit.Name = "lbUnit";
            lbUnit.TabIndex = 1;
            //
            // bnOK
            //
            bnOK.DialogResult = DialogResult.OK;
            bnOK.Location = new Point(177, 110);
            bnOK.Name = "bnOK";
            bnOK.Size = new Size(75, 23);
            bnOK.TabIndex = 2;
            bnOK.Text = "OK";
            bnOK.UseVisualStyleBackColor = true;
            //
            // About
            //
            AcceptButton = bnOK;
            CancelButton = bnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(264, 145);
            Controls.Add(lbProgram);
            Controls.Add(lbUnit);
            Controls.Add(bnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "About";
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
