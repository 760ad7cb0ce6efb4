namespace RaldeVex.Forms {
    partial class Form1 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCh1 = new System.Windows.Forms.TabPage();
            this.tabCh2 = new System.Windows.Forms.TabPage();
            this.tabCh3 = new System.Windows.Forms.TabPage();
            this.tabCh4 = new System.Windows.Forms.TabPage();
            this.tabRear = new System.Windows.Forms.TabPage();
            this.tabWiFi = new System.Windows.Forms.TabPage();
            this.tabMQTT = new System.Windows.Forms.TabPage();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dgvReadings = new System.Windows.Forms.DataGridView();
            this.Channel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Function = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bnClear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbSerial = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.txtName = new System.Windows.Forms.TextBox();
            this.bnNameSet = new System.Windows.Forms.Button();
            this.bnNameCancel = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.cbIntPer = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlIntPer = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadings)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.pnlIntPer.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabCh1);
            this.tabControl1.Controls.Add(this.tabCh2);
            this.tabControl1.Controls.Add(this.tabCh3);
            this.tabControl1.Controls.Add(this.tabCh4);
            this.tabControl1.Controls.Add(this.tabRear);
            this.tabControl1.Controls.Add(this.tabWiFi);
            this.tabControl1.Controls.Add(this.tabMQTT);
            this.tabControl1.Location = new System.Drawing.Point(11, 173);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(326, 347);
            this.tabControl1.TabIndex = 0;
            // 
            // tabCh1
            // 
            this.tabCh1.Location = new System.Drawing.Point(4, 22);
            this.tabCh1.Margin = new System.Windows.Forms.Padding(2);
            this.tabCh1.Name = "tabCh1";
            this.tabCh1.Padding = new System.Windows.Forms.Padding(2);
            this.tabCh1.Size = new System.Drawing.Size(318, 317);
            this.tabCh1.TabIndex = 1;
            this.tabCh1.Text = "1: Loading";
            this.tabCh1.UseVisualStyleBackColor = true;
            // 
            // tabCh2
            // 
            this.tabCh2.Location = new System.Drawing.Point(4, 22);
            this.tabCh2.Margin = new System.Windows.Forms.Padding(2);
            this.tabCh2.Name = "tabCh2";
            this.tabCh2.Padding = new System.Windows.Forms.Padding(2);
            this.tabCh2.Size = new System.Drawing.Size(318, 317);
            this.tabCh2.TabIndex = 2;
            this.tabCh2.Text = "2: Loading";
            this.tabCh2.UseVisualStyleBackColor = true;
            // 
            // tabCh3
            // 
            this.tabCh3.Location = new System.Drawing.Point(4, 22);
            this.tabCh3.Margin = new System.Windows.Forms.Padding(2);
            this.tabCh3.Name = "tabCh3";
            this.tabCh3.Padding = new System.Windows.Forms.Padding(2);
            this.tabCh3.Size = new System.Drawing.Size(318, 317);
            this.tabCh3.TabIndex = 3;
            this.tabCh3.Text = "3: Loading";
            this.tabCh3.UseVisualStyleBackColor = true;
            // 
            // tabCh4
            // 
            this.tabCh4.Location = new System.Drawing.Point(4, 22);
            this.tabCh4.Margin = new System.Windows.Forms.Padding(2);
            this.tabCh4.Name = "tabCh4";
            this.tabCh4.Padding = new System.Windows.Forms.Padding(2);
            this.tabCh4.Size = new System.Drawing.Size(318, 317);
            this.tabCh4.TabIndex = 4;
            this.tabCh4.Text = "4: Loading";
            this.tabCh4.UseVisualStyleBackColor = true;
            // 
            // tabRear
            // 
            this.tabRear.Location = new System.Drawing.Point(4, 22);
            this.tabRear.Name = "tabRear";
            this.tabRear.Size = new System.Drawing.Size(318, 317);
            this.tabRear.TabIndex = 0;
            this.tabRear.Text = "Rear";
            this.tabRear.UseVisualStyleBackColor = true;
            // 
            // tabWiFi
            // 
            this.tabWiFi.Location = new System.Drawing.Point(4, 22);
            this.tabWiFi.Name = "tabWiFi";
            this.tabWiFi.Size = new System.Drawing.Size(318, 317);
            this.tabWiFi.TabIndex = 0;
            this.tabWiFi.Text = "WiFi";
            this.tabWiFi.UseVisualStyleBackColor = true;
            // 
            // tabMQTT
            // 
            this.tabMQTT.Location = new System.Drawing.Point(4, 22);
            this.tabMQTT.Name = "tabMQTT";
            this.tabMQTT.Size = new System.Drawing.Size(318, 317);
            this.tabMQTT.TabIndex = 0;
            this.tabMQTT.Text = "MQTT";
            this.tabMQTT.UseVisualStyleBackColor = true;
            // 
            // chart1
            // 
            this.chart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            chartArea2.Name = "ChartArea2";
            chartArea3.Name = "ChartArea3";
            chartArea4.Name = "ChartArea4";
            chartArea5.AxisX2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea5.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea5.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea5.Name = "ChartArea5";
            this.chart1.BackColor = System.Drawing.Color.Moccasin;
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.ChartAreas.Add(chartArea2);
            this.chart1.ChartAreas.Add(chartArea3);
            this.chart1.ChartAreas.Add(chartArea4);
            this.chart1.ChartAreas.Add(chartArea5);
            this.chart1.Location = new System.Drawing.Point(346, 27);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.LegendText = "Rm 1";
            series1.Name = "Series1";
            series2.ChartArea = "ChartArea2";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Name = "Series2";
            series3.ChartArea = "ChartArea3";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Name = "Series3";
            series4.ChartArea = "ChartArea4";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Name = "Series4";
            series5.ChartArea = "ChartArea5";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Name = "dummy";
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Series.Add(series4);
            this.chart1.Series.Add(series5);
            this.chart1.Size = new System.Drawing.Size(607, 570);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            title1.Name = "Title1";
            title1.Position.Auto = false;
            title1.Position.Height = 5F;
            title1.Position.Width = 94F;
            title1.Position.X = 3F;
            title1.Position.Y = 95F;
            title1.Text = "Time (s)";
            this.chart1.Titles.Add(title1);
            // 
            // dgvReadings
            // 
            this.dgvReadings.AllowUserToAddRows = false;
            this.dgvReadings.AllowUserToDeleteRows = false;
            this.dgvReadings.AllowUserToResizeRows = false;
            this.dgvReadings.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvReadings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvReadings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReadings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Channel,
            this.Function,
            this.Value,
            this.ChUnits});
            this.dgvReadings.Location = new System.Drawing.Point(11, 27);
            this.dgvReadings.MultiSelect = false;
            this.dgvReadings.Name = "dgvReadings";
            this.dgvReadings.RowHeadersVisible = false;
            this.dgvReadings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvReadings.ShowEditingIcon = false;
            this.dgvReadings.Size = new System.Drawing.Size(326, 114);
            this.dgvReadings.TabIndex = 0;
            this.dgvReadings.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellClick);
            this.dgvReadings.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellValueChanged);
            this.dgvReadings.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgv_CurrentCellDirtyStateChanged);
            // 
            // Channel
            // 
            this.Channel.HeaderText = "Channel";
            this.Channel.Name = "Channel";
            this.Channel.ReadOnly = true;
            this.Channel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Channel.Width = 60;
            // 
            // Function
            // 
            this.Function.HeaderText = "Function";
            this.Function.Name = "Function";
            this.Function.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ChUnits
            // 
            this.ChUnits.HeaderText = "Units";
            this.ChUnits.Name = "ChUnits";
            this.ChUnits.ReadOnly = true;
            this.ChUnits.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ChUnits.Width = 75;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(964, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(12, 20);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadConfigurationToolStripMenuItem,
            this.saveConfigurationToolStripMenuItem,
            this.recentFilesToolStripMenuItem,
            this.toolStripSeparator1,
            this.printReportToolStripMenuItem,
            this.resetToDefaultsToolStripMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // loadConfigurationToolStripMenuItem
            // 
            this.loadConfigurationToolStripMenuItem.Name = "loadConfigurationToolStripMenuItem";
            this.loadConfigurationToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.loadConfigurationToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.loadConfigurationToolStripMenuItem.Text = "&Load Configuration";
            this.loadConfigurationToolStripMenuItem.Click += new System.EventHandler(this.loadConfigurationToolStripMenuItem_Click);
            // 
            // saveConfigurationToolStripMenuItem
            // 
            this.saveConfigurationToolStripMenuItem.Name = "saveConfigurationToolStripMenuItem";
            this.saveConfigurationToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveConfigurationToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.saveConfigurationToolStripMenuItem.Text = "&Save Configuration";
            this.saveConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationToolStripMenuItem_Click);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.recentFilesToolStripMenuItem.Text = "&Recent Files";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // printReportToolStripMenuItem
            // 
            this.printReportToolStripMenuItem.Enabled = false;
            this.printReportToolStripMenuItem.Name = "printReportToolStripMenuItem";
            this.printReportToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printReportToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.printReportToolStripMenuItem.Text = "&Print Report";
            this.printReportToolStripMenuItem.Click += new System.EventHandler(this.printReportToolStripMenuItem_Click);
            // 
            // resetToDefaultsToolStripMenuItem
            // 
            this.resetToDefaultsToolStripMenuItem.Name = "resetToDefaultsToolStripMenuItem";
            this.resetToDefaultsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.resetToDefaultsToolStripMenuItem.Text = "Reset to &Defaults";
            this.resetToDefaultsToolStripMenuItem.Click += new System.EventHandler(this.resetToDefaultsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareUpdateToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.helpToolStripMenuItem_DropDownOpening);
            // 
            // firmwareUpdateToolStripMenuItem
            // 
            this.firmwareUpdateToolStripMenuItem.Enabled = false;
            this.firmwareUpdateToolStripMenuItem.Name = "firmwareUpdateToolStripMenuItem";
            this.firmwareUpdateToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.firmwareUpdateToolStripMenuItem.Text = "&Firmware Update";
            this.firmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.firmwareUpdateToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.aboutToolStripMenuItem.Text = "A&bout";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // bnClear
            // 
            this.bnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bnClear.Location = new System.Drawing.Point(265, 574);
            this.bnClear.Name = "bnClear";
            this.bnClear.Size = new System.Drawing.Size(75, 23);
            this.bnClear.TabIndex = 9;
            this.bnClear.Text = "&Clear";
            this.bnClear.UseVisualStyleBackColor = true;
            this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 525);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Serial:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 548);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Name:";
            // 
            // lbSerial
            // 
            this.lbSerial.AutoSize = true;
            this.lbSerial.Location = new System.Drawing.Point(54, 525);
            this.lbSerial.Name = "lbSerial";
            this.lbSerial.Size = new System.Drawing.Size(67, 13);
            this.lbSerial.TabIndex = 0;
            this.lbSerial.Text = "(unassigned)";
            this.lbSerial.UseMnemonic = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "MF Configurator files (*.mfconf)|*.mfconf";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "MF Configurator files (*.mfconf)|*.mfconf";
            // 
            // txtName
            // 
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(57, 545);
            this.txtName.MaxLength = 15;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(118, 20);
            this.txtName.TabIndex = 6;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // bnNameSet
            // 
            this.bnNameSet.Location = new System.Drawing.Point(181, 543);
            this.bnNameSet.Name = "bnNameSet";
            this.bnNameSet.Size = new System.Drawing.Size(75, 23);
            this.bnNameSet.TabIndex = 7;
            this.bnNameSet.Text = "Set";
            this.bnNameSet.UseVisualStyleBackColor = true;
            this.bnNameSet.Visible = false;
            this.bnNameSet.Click += new System.EventHandler(this.bnNameSet_Click);
            // 
            // bnNameCancel
            // 
            this.bnNameCancel.Location = new System.Drawing.Point(265, 543);
            this.bnNameCancel.Name = "bnNameCancel";
            this.bnNameCancel.Size = new System.Drawing.Size(75, 23);
            this.bnNameCancel.TabIndex = 8;
            this.bnNameCancel.Text = "Cancel";
            this.bnNameCancel.UseVisualStyleBackColor = true;
            this.bnNameCancel.Visible = false;
            this.bnNameCancel.Click += new System.EventHandler(this.bnNameCancel_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Averaging:";
            // 
            // cbIntPer
            // 
            this.cbIntPer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIntPer.FormattingEnabled = true;
            this.cbIntPer.Location = new System.Drawing.Point(66, 5);
            this.cbIntPer.Name = "cbIntPer";
            this.cbIntPer.Size = new System.Drawing.Size(51, 21);
            this.cbIntPer.TabIndex = 5;
            this.cbIntPer.SelectedIndexChanged += new System.EventHandler(this.cbIntPer_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(123, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "seconds";
            // 
            // pnlIntPer
            // 
            this.pnlIntPer.Controls.Add(this.cbIntPer);
            this.pnlIntPer.Controls.Add(this.label4);
            this.pnlIntPer.Controls.Add(this.label3);
            this.pnlIntPer.Enabled = false;
            this.pnlIntPer.Location = new System.Drawing.Point(10, 139);
            this.pnlIntPer.Name = "pnlIntPer";
            this.pnlIntPer.Size = new System.Drawing.Size(215, 30);
            this.pnlIntPer.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(964, 607);
            this.Controls.Add(this.pnlIntPer);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.bnNameCancel);
            this.Controls.Add(this.bnNameSet);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbSerial);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnClear);
            this.Controls.Add(this.dgvReadings);
            this.Controls.Add(this.chart1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(700, 645);
            this.Name = "Form1";
            this.Text = "RaldeVex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReadings)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.pnlIntPer.ResumeLayout(false);
            this.pnlIntPer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCh1;
        private System.Windows.Forms.TabPage tabCh2;
        private System.Windows.Forms.TabPage tabCh3;
        private System.Windows.Forms.TabPage tabCh4;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.DataGridView dgvReadings;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem printReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToDefaultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button bnClear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbSerial;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button bnNameSet;
        private System.Windows.Forms.Button bnNameCancel;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Channel;
        private System.Windows.Forms.DataGridViewComboBoxColumn Function;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn ChUnits;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbIntPer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlIntPer;
        private System.Windows.Forms.TabPage tabRear;
        private System.Windows.Forms.TabPage tabWiFi;
        private System.Windows.Forms.TabPage tabMQTT;
    }
}
