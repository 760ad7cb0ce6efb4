namespace RaldeVex {
    partial class FirmwareUpdate {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.bnUpdate = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.pbMaster = new System.Windows.Forms.ProgressBar();
            this.pbS1 = new System.Windows.Forms.ProgressBar();
            this.pbS2 = new System.Windows.Forms.ProgressBar();
            this.pbS3 = new System.Windows.Forms.ProgressBar();
            this.pbS4 = new System.Windows.Forms.ProgressBar();
            this.pbTotal = new System.Windows.Forms.ProgressBar();
            this.txtCurrentVersion = new System.Windows.Forms.Label();
            this.bnU1 = new System.Windows.Forms.Button();
            this.bnU2 = new System.Windows.Forms.Button();
            this.bnU3 = new System.Windows.Forms.Button();
            this.bnU4 = new System.Windows.Forms.Button();
            this.rbBuiltIn = new System.Windows.Forms.RadioButton();
            this.rbLoaded = new System.Windows.Forms.RadioButton();
            this.bnBrowse = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Current version:";
            // 
            // bnUpdate
            // 
            this.bnUpdate.Location = new System.Drawing.Point(12, 79);
            this.bnUpdate.Name = "bnUpdate";
            this.bnUpdate.Size = new System.Drawing.Size(75, 23);
            this.bnUpdate.TabIndex = 0;
            this.bnUpdate.Text = "&Master";
            this.bnUpdate.UseVisualStyleBackColor = true;
            this.bnUpdate.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(499, 298);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "&Close";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // pbMaster
            // 
            this.pbMaster.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbMaster.Location = new System.Drawing.Point(15, 118);
            this.pbMaster.Name = "pbMaster";
            this.pbMaster.Size = new System.Drawing.Size(559, 23);
            this.pbMaster.TabIndex = 10;
            // 
            // pbS1
            // 
            this.pbS1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbS1.Location = new System.Drawing.Point(15, 147);
            this.pbS1.Name = "pbS1";
            this.pbS1.Size = new System.Drawing.Size(559, 23);
            this.pbS1.TabIndex = 11;
            // 
            // pbS2
            // 
            this.pbS2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbS2.Location = new System.Drawing.Point(15, 176);
            this.pbS2.Name = "pbS2";
            this.pbS2.Size = new System.Drawing.Size(559, 23);
            this.pbS2.TabIndex = 12;
            // 
            // pbS3
            // 
            this.pbS3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbS3.Location = new System.Drawing.Point(15, 205);
            this.pbS3.Name = "pbS3";
            this.pbS3.Size = new System.Drawing.Size(559, 23);
            this.pbS3.TabIndex = 13;
            // 
            // pbS4
            // 
            this.pbS4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbS4.Location = new System.Drawing.Point(15, 234);
            this.pbS4.Name = "pbS4";
            this.pbS4.Size = new System.Drawing.Size(559, 23);
            this.pbS4.TabIndex = 14;
            // 
            // pbTotal
            // 
            this.pbTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbTotal.Location = new System.Drawing.Point(15, 263);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new System.Drawing.Size(559, 23);
            this.pbTotal.TabIndex = 15;
            // 
            // txtCurrentVersion
            // 
            this.txtCurrentVersion.AutoSize = true;
            this.txtCurrentVersion.Location = new System.Drawing.Point(99, 9);
            this.txtCurrentVersion.Name = "txtCurrentVersion";
            this.txtCurrentVersion.Size = new System.Drawing.Size(16, 13);
            this.txtCurrentVersion.TabIndex = 8;
            this.txtCurrentVersion.Text = "---";
            // 
            // bnU1
            // 
            this.bnU1.Location = new System.Drawing.Point(93, 79);
            this.bnU1.Name = "bnU1";
            this.bnU1.Size = new System.Drawing.Size(28, 23);
            this.bnU1.TabIndex = 1;
            this.bnU1.Text = "1";
            this.bnU1.UseVisualStyleBackColor = true;
            this.bnU1.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // bnU2
            // 
            this.bnU2.Location = new System.Drawing.Point(127, 79);
            this.bnU2.Name = "bnU2";
            this.bnU2.Size = new System.Drawing.Size(28, 23);
            this.bnU2.TabIndex = 2;
            this.bnU2.Text = "2";
            this.bnU2.UseVisualStyleBackColor = true;
            this.bnU2.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // bnU3
            // 
            this.bnU3.Location = new System.Drawing.Point(161, 79);
            this.bnU3.Name = "bnU3";
            this.bnU3.Size = new System.Drawing.Size(28, 23);
            this.bnU3.TabIndex = 3;
            this.bnU3.Text = "3";
            this.bnU3.UseVisualStyleBackColor = true;
            this.bnU3.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // bnU4
            // 
            this.bnU4.Location = new System.Drawing.Point(195, 79);
            this.bnU4.Name = "bnU4";
            this.bnU4.Size = new System.Drawing.Size(28, 23);
            this.bnU4.TabIndex = 4;
            this.bnU4.Text = "4";
            this.bnU4.UseVisualStyleBackColor = true;
            this.bnU4.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // rbBuiltIn
            // 
            this.rbBuiltIn.AutoSize = true;
            this.rbBuiltIn.Checked = true;
            this.rbBuiltIn.Location = new System.Drawing.Point(15, 28);
            this.rbBuiltIn.Name = "rbBuiltIn";
            this.rbBuiltIn.Size = new System.Drawing.Size(56, 17);
            this.rbBuiltIn.TabIndex = 16;
            this.rbBuiltIn.TabStop = true;
            this.rbBuiltIn.Text = "&Built-in";
            this.rbBuiltIn.UseVisualStyleBackColor = true;
            // 
            // rbLoaded
            // 
            this.rbLoaded.AutoSize = true;
            this.rbLoaded.Enabled = false;
            this.rbLoaded.Location = new System.Drawing.Point(15, 51);
            this.rbLoaded.Name = "rbLoaded";
            this.rbLoaded.Size = new System.Drawing.Size(61, 17);
            this.rbLoaded.TabIndex = 16;
            this.rbLoaded.Text = "&Loaded";
            this.rbLoaded.UseVisualStyleBackColor = true;
            // 
            // bnBrowse
            // 
            this.bnBrowse.Location = new System.Drawing.Point(82, 48);
            this.bnBrowse.Name = "bnBrowse";
            this.bnBrowse.Size = new System.Drawing.Size(75, 23);
            this.bnBrowse.TabIndex = 17;
            this.bnBrowse.Text = "B&rowse...";
            this.bnBrowse.UseVisualStyleBackColor = true;
            this.bnBrowse.Click += new System.EventHandler(this.bnBrowse_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "HEX files (*.hex)|*.hex";
            // 
            // FirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 333);
            this.Controls.Add(this.bnBrowse);
            this.Controls.Add(this.rbLoaded);
            this.Controls.Add(this.rbBuiltIn);
            this.Controls.Add(this.pbTotal);
            this.Controls.Add(this.pbS4);
            this.Controls.Add(this.pbS3);
            this.Controls.Add(this.pbS2);
            this.Controls.Add(this.pbS1);
            this.Controls.Add(this.pbMaster);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.bnU4);
            this.Controls.Add(this.bnU3);
            this.Controls.Add(this.bnU2);
            this.Controls.Add(this.bnU1);
            this.Controls.Add(this.bnUpdate);
            this.Controls.Add(this.txtCurrentVersion);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FirmwareUpdate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpdate_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bnUpdate;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ProgressBar pbMaster;
        private System.Windows.Forms.ProgressBar pbS1;
        private System.Windows.Forms.ProgressBar pbS2;
        private System.Windows.Forms.ProgressBar pbS3;
        private System.Windows.Forms.ProgressBar pbS4;
        private System.Windows.Forms.ProgressBar pbTotal;
        private System.Windows.Forms.Label txtCurrentVersion;
        private System.Windows.Forms.Button bnU1;
        private System.Windows.Forms.Button bnU2;
        private System.Windows.Forms.Button bnU3;
        private System.Windows.Forms.Button bnU4;
        private System.Windows.Forms.RadioButton rbBuiltIn;
        private System.Windows.Forms.RadioButton rbLoaded;
        private System.Windows.Forms.Button bnBrowse;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
