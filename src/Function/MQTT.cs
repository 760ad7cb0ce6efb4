/*
 * Shows and edits a device's MQTT settings and the sampling interval, keeping two copies of every
 * editable value: OnFlash holds what the device last reported or was last sent, and OnUI holds
 * what the controls currently show. ReadInitialState sends "get" commands, and LineReceived parses
 * each reply into both the controls and OnFlash, raising InternalChange so that the edit handlers
 * ignore those writes. A user edit runs GetUI to rebuild OnUI, then Different compares OnUI with
 * OnFlash to show or hide Apply and Cancel. Apply sends every value as a "set" command followed by
 * "save" and copies OnUI into OnFlash. Cancel asks the device for its values again.
 */
using MigraDocCore.DocumentObjectModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace RaldeVex.Function {
    /// <summary>
    /// Settings panel for one device channel, built on FunctionPanel, that talks to the device
    /// through EPU.SendLine and receives replies through LineReceived.
    /// </summary>
    public class MQTT : FunctionPanel {

        private struct Invariants {   // All values that can be set by the user MUST be in the Invariants structure
            internal bool Ssl;
            internal bool Enabled;
            internal uint Port;
            internal uint Qos;
            internal uint Timeout;
            internal uint Interval;
            internal string Server;
            internal string Username;
            internal string Password;
            internal string RootTopic;
        }

        /// <summary>
        /// True while code, not the user, writes to the controls; each edit handler returns at once
        /// when it is set.
        /// </summary>
        private bool        InternalChange;
        /// <summary>
        /// Values as last reported by the device or as last sent by Apply; this is the baseline
        /// that decides whether Apply and Cancel are shown.
        /// </summary>
        private Invariants  OnFlash;
        /// <summary>
        /// Values read from the controls by GetUI; only GetUI writes them and only bnApply_Click
        /// sends them.
        /// </summary>
        private Invariants  OnUI;

        /// <summary>
        /// Reads every control into OnUI, colours a number box salmon when its text will not parse,
        /// and greys the label of each empty field.
        /// </summary>
        internal void GetUI() {
            // User input is parsed with the current culture; device replies in LineReceived are
            // parsed with DP_Dot instead.
            System.Globalization.CultureInfo Culture = System.Globalization.CultureInfo.CurrentCulture;

            OnUI.Server           = txtBroker.Text;
            OnUI.Username         = txtUsername.Text;
            OnUI.Password         = txtPassword.Text;
            OnUI.RootTopic        = txtRootTopic.Text;

            OnUI.Port     = 0;
            OnUI.Qos      = 0;
            OnUI.Ssl      = false;
            OnUI.Enabled  = false;
            
            if (txtPort.Text == "") {
                txtPort.BackColor = System.Drawing.SystemColors.Window;
                // UInt32.MaxValue marks "not set". bnApply_Click sends an empty value for it.
                OnUI.Port = UInt32.MaxValue;
                             
            } else if (UInt32.TryParse(txtPort.Text, NS_Uint, Culture, out OnUI.Port)) {
                txtPort.BackColor = System.Drawing.SystemColors.Window;
                
            } else {
                // Port must be 0..2^32-1 - highlight error and set to impossible value
                txtPort.BackColor = System.Drawing.Color.Salmon;
                OnUI.Port = UInt32.MaxValue;
            }

            // cbQOS is a drop-down list of "0", "1" and "2", so a failed parse falls back to QoS
            // 0.
            if (!UInt32.TryParse(cbQOS.Text, NS_Uint, Culture, out OnUI.Qos)) {
                OnUI.Qos = 0;
            }
            
            if (txtTimeout.Text == "") {
                txtTimeout.BackColor = System.Drawing.SystemColors.Window;
                OnUI.Timeout = UInt32.MaxValue;
                             
            } else if (UInt32.TryParse(txtTimeout.Text, NS_Uint, Culture, out OnUI.Timeout)) {
                txtTimeout.BackColor = System.Drawing.SystemColors.Window;
                
            } else {
                // Timeout must be 0..2^32-1 - highlight error and set to impossible value
                txtTimeout.BackColor = System.Drawing.Color.Salmon;
                OnUI.Timeout = UInt32.MaxValue;
            }
           
            // The interval is typed in seconds but stored in milliseconds.
            if (txtInterval.Text == "") {
                txtInterval.BackColor = System.Drawing.SystemColors.Window;
                OnUI.Interval = UInt32.MaxValue;
                             
            } else {
                double TempInterval;
                if (Double.TryParse(txtInterval.Text, NS_Float, Culture, out TempInterval)) {
                    txtInterval.BackColor = System.Drawing.SystemColors.Window;
                    // Keeps one decimal place of seconds and drops the rest: "2.57" gives 25.7,
                    // truncated to 25, times 100 gives 2500 ms.
                    OnUI.Interval = (uint)(Math.Truncate(TempInterval * 10) * 100);
                
                } else {
                    // Highlight error and set to impossible value
                    txtInterval.BackColor = System.Drawing.Color.Salmon;
                    OnUI.Interval = UInt32.MaxValue;
                }
            }
            
            // A label is enabled only while its field holds text, so a greyed label marks a
            // setting left unset.
            lblBroker.Enabled           = txtBroker.Text != "";
            lblUsername.Enabled         = txtUsername.Text != "";
            lblPassword.Enabled         = txtPassword.Text != "";
            lblRootTopic.Enabled        = txtRootTopic.Text != "";
            lblPort.Enabled             = txtPort.Text != "";
            lblTimeout.Enabled          = txtTimeout.Text != "";
            lblInterval.Enabled         = txtInterval.Text != "";

            // When neither radio button is checked, SSL counts as off.
            if (rbSSLEnabled.Checked) {  // group - choose one of the two options
                OnUI.Ssl = true;
                
            } else { // rbSSLDisabled.Checked
                OnUI.Ssl = false;
            }
                        
            if (rbMQTTEnabled.Checked) {  // group - choose one of the two options
                OnUI.Enabled = true;
                
            } else { // rbMQTTDisabled.Checked
                OnUI.Enabled = false;
            }
        }
        
        /// <summary>
        /// Compares the two value sets field by field and returns true at the first difference;
        /// strings compare by content, so equal text in separate strings counts as no change.
        /// </summary>
        private bool Different (ref Invariants src, ref Invariants dst) {
            if (src.Server != dst.Server) {
                return true;
            }
            if (src.Port != dst.Port) {
                return true;
            }
            if (src.Ssl != dst.Ssl) {
                return true;
            }
            if (src.Qos != dst.Qos) {
                return true;
            }
            if (src.Timeout != dst.Timeout) {
                return true;
            }
            if (src.Username != dst.Username) {
                return true;
            }
            if (src.Password != dst.Password) {
                return true;
            }
            if (src.RootTopic != dst.RootTopic) {
                return true;
            }
            if (src.Interval != dst.Interval) {
                return true;
            }
            if (src.Enabled != dst.Enabled) {
                return true;
                }
            return false;
        }


        /// <summary>
        /// This panel has no offset setting.
        /// </summary>
        public override bool HasOffset {
            get {
                return false;
            }
        }

        /// <summary>
        /// This panel has no range, decimal-point or external-reference controls, so each of these
        /// overrides returns null.
        /// </summary>
        protected override string[] DeviceRanges {
            get {
                return null;
            }
        }

        protected override ComboBox RangeCombo {
            get {
                return null;
            }
        }

        protected override ComboBox DPCombo {
            get {
                return null;
            }
        }

        protected override CheckBox ExtRefCheckBox {
            get {
                return null;
            }
        }

        public MQTT(EPU452 epu, int channelNumber)
            : base(epu, channelNumber)
        {
            // The controls are created here, before Initialise runs.
            InitializeComponent();
            Initialise();
        }
        
        /// <summary>
        /// Only sends requests; the values arrive later as separate replies handled by
        /// LineReceived. The sampling interval uses "get interval" without the mqtt prefix.
        /// </summary>
        public override void ReadInitialState() {
            EPU.SendLine("get mqtt server");
            EPU.SendLine("get mqtt port");
            EPU.SendLine("get mqtt ssl");
            EPU.SendLine("get mqtt qos");
            EPU.SendLine("get mqtt timeout");
            EPU.SendLine("get mqtt username");
            EPU.SendLine("get mqtt password");
            EPU.SendLine("get mqtt roottopic");
            
            EPU.SendLine("get interval");
            EPU.SendLine("get mqtt enabled");
        }

        /// <summary>
        /// Handles one reply split into words: the second word names the group ("MQTT", or
        /// "Sampling" for the interval), the third names the setting, and the fourth holds its
        /// value. Returns true when the line was consumed, and the base class gets the first chance
        /// at every line.
        /// </summary>
        public override bool LineReceived(string[] parts) {
            if (base.LineReceived(parts)) {
                return true;
            }
            if (parts.Length < 3 || (parts[1] != "MQTT" && parts[1] != "Sampling")) {   // "Sampling" Interval is also handled here
                return false;
            }

            // A reply of exactly five words ending in "not set" means the device has no value;
            // text fields are then cleared and numbers take the UInt32.MaxValue marker.
            bool notSet = (parts.Length == 5 && parts[3] == "not" && parts[4] == "set");

            switch (parts[2]) {
                case "Server":
                    // Any other word count is malformed: it breaks into an attached debugger and
                    // leaves the line unconsumed.
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    // Writing to a control raises TextChanged, so InternalChange stays set around
                    // the write to keep the handlers from treating it as a user edit.
                    InternalChange = true;
                    txtBroker.Text = notSet ? "" : parts[3];
                    OnFlash.Server = notSet ? "" : parts[3];
                    InternalChange = false;
                    return true;
                
                case "Port":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    if (notSet) {
                        txtPort.Text = "";
                        OnFlash.Port = UInt32.MaxValue;
                    } else {
                        txtPort.Text = parts[3];
                        // A value that will not parse as an unsigned number is shown as empty and
                        // stored as not set.
                        if (!UInt32.TryParse(parts[3], NS_Uint, DP_Dot, out OnFlash.Port)) {
                            txtPort.Text    = "";
                            OnFlash.Port = UInt32.MaxValue;
                        }
                    }
                    // Any port other than 0, including the not-set marker, enables the SSL
                    // controls, which start disabled.
                    if (OnFlash.Port != 0) {
                      lblSSL.Enabled = true;
                      pnlSSL.Enabled = true;
                    }
                    InternalChange = false;
                    return true;
                
                case "SSL":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    
                    // Any value other than "yes" is treated as SSL off.
                    if (notSet || parts[3] != "yes") {
                        rbSSLEnabled.Checked  = false;
                        rbSSLDisabled.Checked = true;
                        OnFlash.Ssl  = false;
                    } else {
                        rbSSLEnabled.Checked  = true;
                        rbSSLDisabled.Checked = false;
                        OnFlash.Ssl  = true;
                    }
                    InternalChange = false;
                    return true;
                
                case "QOS":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    OnFlash.Qos = 0;
                    // Any value other than "1" or "2", including not set, is shown and stored as
                    // QoS 0.
                    if (notSet || (parts[3] != "1" && parts[3] != "2")) {
                        cbQOS.Text = "0";
                    } else {
                        cbQOS.Text = parts[3];
                        if (parts[3] == "1") {
                            OnFlash.Qos = 1;
                        } else if (parts[3] == "2") {
                            OnFlash.Qos = 2;
                        }
                    }
                    // QOSChanged ignores this change, so the timeout field is shown or hidden here.
                    lblTimeout.Visible = OnFlash.Qos != 0;
                    txtTimeout.Visible = OnFlash.Qos != 0;
                    InternalChange = false;
                    return true;
                
                case "Timeout":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    if (notSet) {
                        txtTimeout.Text = "";
                        OnFlash.Timeout = UInt32.MaxValue;
                    } else {
                        txtTimeout.Text = parts[3];
                        if (!UInt32.TryParse(parts[3], NS_Uint, DP_Dot, out OnFlash.Timeout)) {
                            txtTimeout.Text  = "";
                            OnFlash.Timeout  = UInt32.MaxValue;
                        }
                    }
                    InternalChange = false;
                    return true;
                
                case "Username":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    txtUsername.Text = notSet ? "" : parts[3];
                    OnFlash.Username = notSet ? "" : parts[3];
                    InternalChange = false;
                    return true;
                
                case "Password":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    txtPassword.Text = notSet ? "" : parts[3];
                    OnFlash.Password = notSet ? "" : parts[3];
                    InternalChange = false;
                    return true;
                                
                case "RootTopic":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    txtRootTopic.Text = notSet ? "" : parts[3];
                    OnFlash.RootTopic = notSet ? "" : parts[3];
                    InternalChange = false;
                    return true;
                
                case "Interval":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    if (notSet) {
                        txtInterval.Text = "";
                        OnFlash.Interval = UInt32.MaxValue;

                    } else if (!UInt32.TryParse(parts[3], NS_Float, DP_Dot, out OnFlash.Interval)) {
                        txtInterval.Text = "";
                        OnFlash.Interval = UInt32.MaxValue;

                    } else {
                        // Shown in seconds with one decimal place: 2500 becomes "2.5", which GetUI
                        // turns back into 2500.
                        txtInterval.Text = ((Convert.ToSingle(OnFlash.Interval) / 1000)).ToString("F1");
                    }

                    InternalChange = false;
                    return true;
                
                case "Enabled":
                    if (parts.Length != 4 && !notSet) {
                        Debugger.Break();
                        return false;
                    }
                    InternalChange = true;
                    if (notSet) {
                        rbMQTTEnabled.Checked  = false;
                        rbMQTTDisabled.Checked = true;
                        OnFlash.Enabled    = false;
                    } else {
                        // A value that is neither "yes" nor "no" leaves both buttons unchecked,
                        // and OnFlash.Enabled false.
                        rbMQTTEnabled.Checked  = parts[3] == "yes";
                        rbMQTTDisabled.Checked = parts[3] == "no";

                        OnFlash.Enabled    = parts[3] == "yes";
                    }
                    InternalChange = false;
                    // Enabled is the last setting ReadInitialState asks for; GetUI here refreshes
                    // OnUI and the label states from the controls just filled.
                    GetUI();
                    return true;

                default:
                    return false;
            }
        }
       
        /// <summary>
        /// Writes the panel's current control text, not OnFlash, into the report section as one
        /// paragraph.
        /// </summary>
        public override void ReportGenerator(Section sec) {
            ChannelReportHeader(sec, "MQTT");

            Paragraph Para;

            Para = sec.AddParagraph();

            Para.AddText("Broker: ");
            Para.AddText(txtBroker.Text);
            Para.AddLineBreak();

            Para.AddText("Port: ");
            Para.AddText(txtPort.Text);
            
            // The timeout is only mentioned when SSL is selected; an empty timeout box reads as no
            // timeouts.
            if (rbSSLEnabled.Checked) {
                if (txtTimeout.Text == "") {
                    Para.AddText(" with SSL and no timeouts on acknowledgments");
                } else {
                    Para.AddText(" with SSL and " + txtTimeout.Text + " ms timeouts on acknowledgments");
                }
            }
            Para.AddLineBreak();
            
            // The password line is printed only when a username is present.
            if (txtUsername.Text != "") {
                Para.AddText("Username: ");
                Para.AddText(txtUsername.Text);
                Para.AddLineBreak();
                if (txtPassword.Text != "") {
                    Para.AddText("Password: ");
                    Para.AddText(txtPassword.Text);
                    Para.AddLineBreak();
                }
            }
                       
            Para.AddText("Root Topic: ");
            Para.AddText(txtRootTopic.Text);
            Para.AddLineBreak();

            if (txtInterval.Text != "") {
                Para.AddText("Interval: ");
                Para.AddText(txtInterval.Text);
                Para.AddText(" seconds");
                
            }
            Para.AddLineBreak();

            Para.AddText("Enabled: ");
            Para.AddText(rbMQTTEnabled.Checked ? "Yes" : "No");
            Para.AddLineBreak();
        }

        /// <summary>
        /// Shared handler for the text boxes and radio buttons: rebuilds OnUI and shows Apply and
        /// Cancel only while it differs from OnFlash.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e) {
            if (InternalChange) {
                return;
            }

            GetUI();
            Boolean Changed = Different(ref OnFlash, ref OnUI);
            bnApply.Visible  = Changed;
            bnCancel.Visible = Changed;
        }

        /// <summary>
        /// Sends every setting, changed or not, in the same order that ReadInitialState reads them.
        /// </summary>
        private void bnApply_Click(object sender, EventArgs e) {
            GetUI();

            // GetUI marks an invalid number salmon and stores it as the not-set marker, which
            // would erase the device setting, so nothing is sent.
            System.Drawing.Color Bad = System.Drawing.Color.Salmon;
            if (txtPort.BackColor == Bad || txtTimeout.BackColor == Bad || txtInterval.BackColor == Bad) {
                MessageBox.Show("Error: Invalid port, timeout or interval", "EPU453 MQTT",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            EPU.SendLine("set mqtt server "     + OnUI.Server);
            // The not-set marker is sent as an empty value, e.g. "set mqtt port " with nothing
            // after it.
            EPU.SendLine("set mqtt port "       + ( OnUI.Port       == UInt32.MaxValue ? "" : OnUI.Port.ToString(DP_Dot) ));
            // SSL off is sent as an empty value rather than "no"; the Enabled command does the
            // same.
            EPU.SendLine("set mqtt ssl "        + (OnUI.Ssl ? "yes" : ""));
            // QoS 0 is sent as an empty value.
            EPU.SendLine("set mqtt qos "        + ( OnUI.Qos        == 2 ? "2" : (OnUI.Qos == 1 ? "1" : "") ));
            EPU.SendLine("set mqtt timeout "    + ( OnUI.Timeout    == UInt32.MaxValue ? "" : OnUI.Timeout.ToString(DP_Dot) ));
            EPU.SendLine("set mqtt username "   + OnUI.Username);
            EPU.SendLine("set mqtt password "   + OnUI.Password);
            EPU.SendLine("set mqtt roottopic "  + OnUI.RootTopic);
            EPU.SendLine("set interval "        + ( OnUI.Interval   == UInt32.MaxValue ? "" : OnUI.Interval.ToString(DP_Dot) ));
            EPU.SendLine("set mqtt enabled "    + (OnUI.Enabled ? "yes" : ""));
            
            // Asks the device to store the values just sent.
            EPU.SendLine("save");

            // Invariants is a struct, so this copies the values; later edits to OnUI do not change
            // OnFlash.
            OnFlash = OnUI;
            bnApply.Visible = false;
            bnCancel.Visible = false;
        }

        /// <summary>
        /// Hides the buttons at once and asks the device for its values again; the replies
        /// overwrite the controls and OnFlash through LineReceived.
        /// </summary>
        private void bnCancel_Click(object sender, EventArgs e) {
             ReadInitialState();
             bnApply.Visible = false;
             bnCancel.Visible = false;
        }

        /// <summary>
        /// Same steps as ValueChanged: rebuild OnUI and show or hide Apply and Cancel.
        /// </summary>
        private void SSLEnableChanged(object sender, EventArgs e) {
            if (InternalChange) {
                return;
            }

            GetUI();
            Boolean Changed = Different(ref OnFlash, ref OnUI);
            bnApply.Visible  = Changed;
            bnCancel.Visible = Changed;
        }

        /// <summary>
        /// Same steps as ValueChanged, for the other SSL radio button.
        /// </summary>
        private void SSLDisableChanged(object sender, EventArgs e) {
            if (InternalChange) {
                return;
            }

            GetUI();
            Boolean Changed = Different(ref OnFlash, ref OnUI);
            bnApply.Visible  = Changed;
            bnCancel.Visible = Changed;
        }

        /// <summary>
        /// Runs on both TextChanged and SelectedIndexChanged, so one selection can run it twice;
        /// the steps give the same result each time.
        /// </summary>
        private void QOSChanged(object sender, EventArgs e) {
            if (InternalChange) {
                return;
            }

            if (cbQOS.Text != "0" && cbQOS.Text != "1" && cbQOS.Text != "2") {
                MessageBox.Show("Error: Quality Of Service must be 0, 1 or 2", "EPU453 MQTT",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                cbQOS.Focus();
                return;
            }
            // The timeout box is shown only for QoS 1 or 2.
            Boolean Acknowledged = (cbQOS.Text != "0");
            lblTimeout.Visible = Acknowledged;
            txtTimeout.Visible = Acknowledged;
            
            GetUI();
            Boolean Changed = Different(ref OnFlash, ref OnUI);
            bnApply.Visible  = Changed;
            bnCancel.Visible = Changed;
        }

        /// <summary>
        /// Works like ValueChanged but keeps InternalChange set while it runs, so no other edit
        /// handler acts during the update.
        /// </summary>
        private void IntervalTextChanged(object sender, EventArgs e) {
            if (InternalChange) {
                return;
            }

            InternalChange = true;
            GetUI();
            Boolean Changed = Different(ref OnFlash, ref OnUI);
            bnApply.Visible  = Changed;
            bnCancel.Visible = Changed;
            InternalChange = false;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds components that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label      lblBroker;
        private System.Windows.Forms.TextBox    txtBroker;

        private System.Windows.Forms.Label      lblPort;
        private System.Windows.Forms.TextBox    txtPort;
        
        private System.Windows.Forms.Label      lblSSL;
        /// <summary>
        /// Holds the SSL Yes and No buttons as one radio group; disabled until a port reply
        /// arrives.
        /// </summary>
        private System.Windows.Forms.Panel      pnlSSL;
        private System.Windows.Forms.RadioButton rbSSLEnabled;
        private System.Windows.Forms.RadioButton rbSSLDisabled;
        
        private System.Windows.Forms.Label      lblTimeout;
        private System.Windows.Forms.TextBox    txtTimeout;
        
        private System.Windows.Forms.Label      lblQOS;
        private System.Windows.Forms.ComboBox   cbQOS;
        
        private System.Windows.Forms.Label      lblUsername;
        private System.Windows.Forms.TextBox    txtUsername;
        
        private System.Windows.Forms.Label      lblPassword;
        private System.Windows.Forms.TextBox    txtPassword;
        
        private System.Windows.Forms.Label      lblRootTopic;
        private System.Windows.Forms.TextBox    txtRootTopic;
        
        private System.Windows.Forms.Label      lblInterval;
        private System.Windows.Forms.TextBox    txtInterval;
        private System.Windows.Forms.Label      lblSeconds;
       
        private System.Windows.Forms.Label      lblEnable;
        /// <summary>
        /// Holds the MQTT Enabled Yes and No buttons as one radio group.
        /// </summary>
        private System.Windows.Forms.Panel      pnlEnable;
        private System.Windows.Forms.RadioButton rbMQTTDisabled;
        private System.Windows.Forms.RadioButton rbMQTTEnabled;

        /// <summary>
        /// Apply and Cancel stay hidden until the controls differ from OnFlash.
        /// </summary>
        private System.Windows.Forms.Button     bnApply;
        private System.Windows.Forms.Button     bnCancel;

        /// <summary>
        /// Disposes the component container when disposing, then lets the base class release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires their events: the text boxes and radio buttons
        /// go to ValueChanged, cbQOS to QOSChanged, txtInterval to IntervalTextChanged, and the two
        /// buttons to their click handlers. The timeout field, Apply and Cancel start hidden, the
        /// SSL panel starts disabled, and most field labels start greyed.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            
            this.pnlEnable              = new System.Windows.Forms.Panel();
            this.rbMQTTDisabled         = new System.Windows.Forms.RadioButton();
            this.rbMQTTEnabled          = new System.Windows.Forms.RadioButton();
            this.lblEnable              = new System.Windows.Forms.Label();
            this.txtInterval            = new System.Windows.Forms.TextBox();
            this.txtPort                = new System.Windows.Forms.TextBox();
            this.lblPort                = new System.Windows.Forms.Label();
            this.lblSSL                 = new System.Windows.Forms.Label();
            this.pnlSSL                 = new System.Windows.Forms.Panel();
            this.rbSSLEnabled           = new System.Windows.Forms.RadioButton();
            this.rbSSLDisabled          = new System.Windows.Forms.RadioButton();
            this.lblQOS                 = new System.Windows.Forms.Label();
            this.cbQOS                  = new System.Windows.Forms.ComboBox();
            this.txtRootTopic           = new System.Windows.Forms.TextBox();
            this.lblSeconds             = new System.Windows.Forms.Label();
            this.lblInterval            = new System.Windows.Forms.Label();
            this.lblRootTopic           = new System.Windows.Forms.Label();
            this.txtPassword            = new System.Windows.Forms.TextBox();
            this.lblPassword            = new System.Windows.Forms.Label();
            this.lblTimeout             = new System.Windows.Forms.Label();
            this.txtTimeout             = new System.Windows.Forms.TextBox();
            this.txtUsername            = new System.Windows.Forms.TextBox();
            this.lblUsername            = new System.Windows.Forms.Label();
            this.txtBroker              = new System.Windows.Forms.TextBox();
            this.lblBroker              = new System.Windows.Forms.Label();
            this.bnCancel               = new System.Windows.Forms.Button();
            this.bnApply                = new System.Windows.Forms.Button();

            this.pnlEnable.SuspendLayout();
            this.SuspendLayout();

            // lblBroker
            this.lblBroker.AutoSize = true;
            this.lblBroker.Enabled  = false;
            this.lblBroker.Location = new System.Drawing.Point(11, 11);
            this.lblBroker.Name     = "lblBroker";
            this.lblBroker.Size     = new System.Drawing.Size(38, 13);
            this.lblBroker.TabIndex = 0;
            this.lblBroker.Text     = "Broker";
            
            // txtBroker
            this.txtBroker.Location = new System.Drawing.Point(71, 8);
            this.txtBroker.Name     = "txtBroker";
            this.txtBroker.Size     = new System.Drawing.Size(240, 20);
            this.txtBroker.TabIndex = 1;
            this.txtBroker.TextChanged += new System.EventHandler(this.ValueChanged);
            
            // lblPort
            this.lblPort.AutoSize   = true;
            this.lblPort.Enabled    = false;
            this.lblPort.Location   = new System.Drawing.Point(11, 37);
            this.lblPort.Name       = "lblPort";
            this.lblPort.Size       = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex   = 0;
            this.lblPort.Text       = "Port";
            
            // txtPort
            this.txtPort.Location   = new System.Drawing.Point(71, 34);
            this.txtPort.Name       = "txtPort";
            this.txtPort.Size       = new System.Drawing.Size(54, 20);
            this.txtPort.TabIndex   = 2;
            this.txtPort.TextChanged += new System.EventHandler(this.ValueChanged);
            
            // lblSSL
            this.lblSSL.AutoSize    = true;
            this.pnlSSL.Enabled     = false;
            this.lblSSL.Location    = new System.Drawing.Point(155, 37);
            this.lblSSL.Name        = "lblSSL";
            this.lblSSL.Size        = new System.Drawing.Size(47, 13);
            this.lblSSL.TabIndex    = 0;
            this.lblSSL.Text        = "SSL";
            
            // pnlSSL
            this.pnlSSL.Controls.Add(this.rbSSLEnabled);
            this.pnlSSL.Controls.Add(this.rbSSLDisabled);
            this.pnlSSL.Enabled     = false;
            this.pnlSSL.Location    = new System.Drawing.Point(186, 31);
            this.pnlSSL.Name        = "pnlSSL.";
            this.pnlSSL.Size        = new System.Drawing.Size(98, 22);
            this.pnlSSL.TabIndex    = 0;
            
            // rbSSLEnabled
            this.rbSSLEnabled.AutoSize  = true;
            this.rbSSLEnabled.Location  = new System.Drawing.Point(8, 3);
            this.rbSSLEnabled.Name      = "rbSSLEnabled";
            this.rbSSLEnabled.Size      = new System.Drawing.Size(43, 17);
            this.rbSSLEnabled.TabIndex  = 3;
            this.rbSSLEnabled.TabStop   = true;
            this.rbSSLEnabled.Text      = "Yes";
            this.rbSSLEnabled.UseVisualStyleBackColor = true;
            this.rbSSLEnabled.CheckedChanged += new System.EventHandler(ValueChanged);
            
            // rbSSLDisabled
            this.rbSSLDisabled.AutoSize = true;
            this.rbSSLDisabled.Location     = new System.Drawing.Point(57, 3);
            this.rbSSLDisabled.Name         = "rbSSLDisabled";
            this.rbSSLDisabled.Size         = new System.Drawing.Size(39, 17);
            this.rbSSLDisabled.TabIndex     = 4;
            this.rbSSLDisabled.TabStop      = true;
            this.rbSSLDisabled.Text         = "No";
            this.rbSSLDisabled.UseVisualStyleBackColor = true;
            this.rbSSLDisabled.CheckedChanged += new System.EventHandler(ValueChanged);

            // lblQOS
            this.lblQOS.AutoSize    = true;
            this.lblQOS.Location    = new System.Drawing.Point(11, 63);
            this.lblQOS.Name        = "lblQOS";
            this.lblQOS.Size        = new System.Drawing.Size(47, 13);
            this.lblQOS.TabIndex    = 0;
            this.lblQOS.Text        = "QOS";
            
            // cbQOS
            this.cbQOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQOS.FormattingEnabled = true;
            this.cbQOS.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
            this.cbQOS.Location     = new System.Drawing.Point(71, 60);
            this.cbQOS.Name         = "cbQOS";
            this.cbQOS.Size         = new System.Drawing.Size(32, 21);
            this.cbQOS.TabIndex     = 5;
            this.cbQOS.Text         = "0";
            this.cbQOS.TextChanged      += new System.EventHandler(this.QOSChanged);
            this.cbQOS.SelectedIndexChanged += new System.EventHandler(this.QOSChanged);
            
            // lblTimeout
            this.lblTimeout.AutoSize    = true;
            this.lblTimeout.Enabled     = false;
            this.lblTimeout.Location    = new System.Drawing.Point(136, 63);
            this.lblTimeout.Name        = "lblTimeout";
            this.lblTimeout.Size        = new System.Drawing.Size(26, 13);
            this.lblTimeout.TabIndex    = 0;
            this.lblTimeout.Text        = "Timeout";
            this.lblTimeout.Visible     = false;
            
            // txtTimeout
            this.txtTimeout.Location    = new System.Drawing.Point(194, 60);
            this.txtTimeout.Name        = "txtTimeout";
            this.txtTimeout.Size        = new System.Drawing.Size(54, 20);
            this.txtTimeout.TabIndex    = 6;
            this.txtTimeout.TextChanged += new System.EventHandler(this.ValueChanged);
            this.txtTimeout.Visible     = false;
            
            // lblUsername
            this.lblUsername.AutoSize   = true;
            this.lblUsername.Enabled    = false;
            this.lblUsername.Location   = new System.Drawing.Point(11, 89);
            this.lblUsername.Name       = "lblUsername";
            this.lblUsername.Size       = new System.Drawing.Size(55, 13);
            this.lblUsername.TabIndex   = 0;
            this.lblUsername.Text       = "Username";
            
            // txtUsername
            this.txtUsername.Location   = new System.Drawing.Point(71, 86);
            this.txtUsername.Name       = "txtUsername";
            this.txtUsername.Size       = new System.Drawing.Size(240, 20);
            this.txtUsername.TabIndex   = 7;
            this.txtUsername.TextChanged += new System.EventHandler(this.ValueChanged);
            
            // lblPassword
            this.lblPassword.AutoSize   = true;
            this.lblPassword.Enabled    = false;
            this.lblPassword.Location   = new System.Drawing.Point(11, 115);
            this.lblPassword.Name       = "lblPassword";
            this.lblPassword.Size       = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex   = 0;
            this.lblPassword.Text       = "Password";
            
            // txtPassword
            this.txtPassword.Location   = new System.Drawing.Point(71, 112);
            this.txtPassword.Name       = "txtPassword";
            this.txtPassword.Size       = new System.Drawing.Size(240, 20);
            this.txtPassword.TabIndex   = 8;
            this.txtPassword.TextChanged += new System.EventHandler(this.ValueChanged);
            
            // lblRootTopic
            this.lblRootTopic.AutoSize  = true;
            this.lblRootTopic.Enabled   = false;
            this.lblRootTopic.Location  = new System.Drawing.Point(11, 141);
            this.lblRootTopic.Name      = "lblRootTopic";
            this.lblRootTopic.Size      = new System.Drawing.Size(60, 13);
            this.lblRootTopic.TabIndex  = 0;
            this.lblRootTopic.Text      = "Root Topic";
            
            // txtRootTopic
            this.txtRootTopic.Location  = new System.Drawing.Point(71, 138);
            this.txtRootTopic.Name      = "txtRootTopic";
            this.txtRootTopic.Size      = new System.Drawing.Size(240, 20);
            this.txtRootTopic.TabIndex  = 9;
            this.txtRootTopic.TextChanged += new System.EventHandler(this.ValueChanged);
            
            // lblInterval
            this.lblInterval.AutoSize   = true;
            this.lblInterval.Enabled    = false;
            this.lblInterval.Location   = new System.Drawing.Point(11, 167);
            this.lblInterval.Name       = "lblInterval";
            this.lblInterval.Size       = new System.Drawing.Size(42, 13);
            this.lblInterval.TabIndex   = 0;
            this.lblInterval.Text       = "Interval";
            
            // txtInterval
            this.txtInterval.Location   = new System.Drawing.Point(71, 164);
            this.txtInterval.Name       = "txtInterval";
            this.txtInterval.Size       = new System.Drawing.Size(62, 20);
            this.txtInterval.TabIndex   = 10;
            this.txtInterval.Text       = "";
            this.txtInterval.TextChanged += new System.EventHandler(this.IntervalTextChanged);

            // lblSeconds
            this.lblSeconds.AutoSize    = true;
            this.lblSeconds.Location    = new System.Drawing.Point(139, 167);
            this.lblSeconds.Name        = "lblSeconds";
            this.lblSeconds.Size        = new System.Drawing.Size(47, 13);
            this.lblSeconds.TabIndex    = 0;
            this.lblSeconds.Text        = "seconds";

            // lblEnable
            this.lblEnable.AutoSize     = true;
            this.lblEnable.Location     = new System.Drawing.Point(11, 193);
            this.lblEnable.Name         = "lblEnable";
            this.lblEnable.Size         = new System.Drawing.Size(46, 13);
            this.lblEnable.TabIndex     = 0;
            this.lblEnable.Text         = "Enabled";

            // pnlEnable
            this.pnlEnable.Controls.Add(this.rbMQTTDisabled);
            this.pnlEnable.Controls.Add(this.rbMQTTEnabled);
            this.pnlEnable.Location     = new System.Drawing.Point(63, 188);
            this.pnlEnable.Name         = "pnlEnable";
            this.pnlEnable.Size         = new System.Drawing.Size(116, 22);
            this.pnlEnable.TabIndex     = 0;

            // rbMQTTDisabled
            this.rbMQTTDisabled.AutoSize    = true;
            this.rbMQTTDisabled.Location    = new System.Drawing.Point(57, 3);
            this.rbMQTTDisabled.Name        = "rbMQTTDisabled";
            this.rbMQTTDisabled.Size        = new System.Drawing.Size(39, 17);
            this.rbMQTTDisabled.TabIndex    = 11;
            this.rbMQTTDisabled.TabStop     = true;
            this.rbMQTTDisabled.Text        = "No";
            this.rbMQTTDisabled.UseVisualStyleBackColor = true;
            this.rbMQTTDisabled.CheckedChanged += new System.EventHandler(ValueChanged);
            
            // rbMQTTEnabled
            this.rbMQTTEnabled.AutoSize     = true;
            this.rbMQTTEnabled.Location     = new System.Drawing.Point(8, 3);
            this.rbMQTTEnabled.Name         = "rbMQTTEnabled";
            this.rbMQTTEnabled.Size         = new System.Drawing.Size(43, 17);
            this.rbMQTTEnabled.TabIndex     = 12;
            this.rbMQTTEnabled.TabStop      = true;
            this.rbMQTTEnabled.Text         = "Yes";
            this.rbMQTTEnabled.UseVisualStyleBackColor = true;
            this.rbMQTTEnabled.CheckedChanged += new System.EventHandler(ValueChanged);
           
            // bnApply
            this.bnApply.Location   = new System.Drawing.Point(151, 214);
            this.bnApply.Name       = "bnApply";
            this.bnApply.Size       = new System.Drawing.Size(75, 23);
            this.bnApply.TabIndex   = 13;
            this.bnApply.Text       = "Apply";
            this.bnApply.UseVisualStyleBackColor = true;
            this.bnApply.Visible    = false;
            this.bnApply.Click     += new System.EventHandler(this.bnApply_Click);

            // bnCancel
            this.bnCancel.Location  = new System.Drawing.Point(232, 214);
            this.bnCancel.Name      = "bnCancel";
            this.bnCancel.Size      = new System.Drawing.Size(75, 23);
            this.bnCancel.TabIndex  = 14;
            this.bnCancel.Text      = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Visible   = false;
            this.bnCancel.Click    += new System.EventHandler(this.bnCancel_Click);
           
            // MQTT
            this.AutoScaleDimensions    = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode          = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblBroker);
            this.Controls.Add(this.txtBroker);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblSSL);
            this.Controls.Add(this.pnlSSL);
            this.Controls.Add(this.lblTimeout);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.lblQOS);
            this.Controls.Add(this.cbQOS);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblRootTopic);
            this.Controls.Add(this.txtRootTopic);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.lblEnable);
            this.Controls.Add(this.pnlEnable);
            this.Controls.Add(this.bnApply);
            this.Controls.Add(this.bnCancel);
            this.Margin                 = new System.Windows.Forms.Padding(2);
            this.Name                   = "MQTT";
            this.Size                   = new System.Drawing.Size(319, 317);
            
            this.pnlEnable.ResumeLayout(false);
            this.pnlEnable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
