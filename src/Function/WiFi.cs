/*
 * Hosts a settings panel that mirrors a device's WiFi configuration and sends edits back over the
 * device's text command link. ReadInitialState sends "get" commands, and LineReceived parses each
 * reply into the controls and into the OnFlash snapshot. While it writes, InternalChange stays set
 * so the change handlers ignore those writes. A user edit runs ValueChanged or AddrTypeChanged,
 * which rebuild OnUI from the controls with GetUI and compare it with OnFlash to show or hide
 * Apply and Cancel. Apply validates and sends "set" commands followed by "save", then copies OnUI
 * into OnFlash; Cancel asks the device for its values again.
 */
using System;
using System.Windows.Forms;

using System.Net;

using MigraDocCore.DocumentObjectModel;
using System.IO.Ports;

namespace RaldeVex.Function
{
    public class WiFi: FunctionPanel
    {
        /// <summary>
        /// Set around every write that code makes to the controls, so ValueChanged and
        /// AddrTypeChanged return early instead of treating device data as a user edit. Each branch
        /// of LineReceived sets it and clears it again before returning.
        /// </summary>
        private bool InternalChange;

        // SSID
        // Security
        // Password
        // Static
        // IP
        // Mask
        // GW
        // DNS
        // NTP
        // Enabled

        private struct Invariants
        {
            /// <summary>
            /// Holds 0 when no security option is checked, otherwise 2, 3 or 5. GetUI, LineReceived
            /// and bnApply_Click use the same three codes, so all three places must change
            /// together.
            /// </summary>
            internal byte Security;
            internal bool Static;
            internal bool Enabled;
            internal string SSID;
            internal string Password;
            internal string NTP;
            /// <summary>
            /// Null when the text did not parse as an address, including after a DHCP reply. Null
            /// on both sides counts as equal in Different.
            /// </summary>
            internal IPAddress IP;
            internal IPAddress Mask;
            internal IPAddress GW;
            internal IPAddress DNS;
        }

        /// <summary>
        /// The settings as last reported by the device or last sent by Apply. It is the baseline
        /// that decides whether Apply and Cancel are shown.
        /// </summary>
        private Invariants OnFlash;
        /// <summary>
        /// The settings currently shown in the controls. GetUI rebuilds it, and Apply sends it.
        /// </summary>
        private Invariants OnUI;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSSID;
        private System.Windows.Forms.TextBox txtSSID;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.Panel pnlSec;
        private System.Windows.Forms.RadioButton rbSecWPA;
        private System.Windows.Forms.RadioButton rbSecWEP;
        private System.Windows.Forms.RadioButton rbSecMSCHAPV;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Panel pnlAddress;
        private System.Windows.Forms.RadioButton rbDHCP;
        private System.Windows.Forms.RadioButton rbStatic;
        private System.Windows.Forms.Panel pnlStatic;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.Label lblMask;
        private System.Windows.Forms.Label lblGW;
        private System.Windows.Forms.Label lblDNS;
        private IPAddressControlLib.IPAddressControl txtIP;
        private IPAddressControlLib.IPAddressControl txtMask;
        private IPAddressControlLib.IPAddressControl txtGW;
        private IPAddressControlLib.IPAddressControl txtDNS;
        private System.Windows.Forms.Label lblNTP;
        private System.Windows.Forms.TextBox txtNTP;
        private System.Windows.Forms.Label lblEnabled;
        private System.Windows.Forms.Panel pnlEnabled;
        private System.Windows.Forms.RadioButton rbWiFiEnabled;
        private System.Windows.Forms.RadioButton rbWiFiDisabled;
        private System.Windows.Forms.Button bnApply;
        private System.Windows.Forms.Button bnCancel;

        /// <summary>
        /// Rebuilds OnUI from the controls and dims each label whose field is empty or unparsable.
        /// For example, an IP box whose text does not parse gives a null OnUI.IP, and lblIP is
        /// disabled.
        /// </summary>
        internal void GetUI()
        {
            OnUI.SSID = txtSSID.Text;
            OnUI.Password = txtPassword.Text;
            OnUI.NTP = txtNTP.Text;
            // Static and Enabled are reset first and set to true only by the checked radio buttons
            // below, so an unchecked group reads as false.
            OnUI.Static = false;
            OnUI.Enabled = false;

            if(!IPAddress.TryParse(txtIP.Text, out OnUI.IP))
                OnUI.IP = null;
            if(!IPAddress.TryParse(txtMask.Text, out OnUI.Mask))
                OnUI.Mask = null;
            if(!IPAddress.TryParse(txtGW.Text, out OnUI.GW))
                OnUI.GW = null;
            if(!IPAddress.TryParse(txtDNS.Text, out OnUI.DNS))
                OnUI.DNS = null;

            lblSSID.Enabled = txtSSID.Text != "";
            lblPassword.Enabled = txtPassword.Text != "";
            lblNTP.Enabled = txtNTP.Text != "";
            lblIP.Enabled = OnUI.IP != null;
            lblMask.Enabled = OnUI.Mask != null;
            lblGW.Enabled = OnUI.GW != null;
            lblDNS.Enabled = OnUI.DNS != null;

            if(rbSecWPA.Checked)
            {
                OnUI.Security = 2;
                lblSec.Enabled = true;
            }
            else if(rbSecWEP.Checked)
            {
                OnUI.Security = 3;
                lblSec.Enabled = true;
            }
            else if(rbSecMSCHAPV.Checked)
            {
                OnUI.Security = 5;
                lblSec.Enabled = true;
            }
            else
            {
                OnUI.Security = 0;
                lblSec.Enabled = false;
            }

            if(rbStatic.Checked)
                OnUI.Static = true;
            if(rbWiFiEnabled.Checked)
                OnUI.Enabled = true;
        }

        /// <summary>
        /// Compares the two snapshots field by field and returns at the first mismatch. Addresses
        /// go through object.Equals, so two nulls match and two addresses compare by value rather
        /// than by reference.
        /// </summary>
        private Boolean Different(ref Invariants src, ref Invariants dst)
        {
            if(src.SSID != dst.SSID)
                return true;
            if(src.Security != dst.Security)
                return true;
            if(src.Password != dst.Password)
                return true;
            if(src.Static != dst.Static)
                return true;
            if(!Equals(src.IP, dst.IP))
                return true;
            if(!Equals(src.Mask, dst.Mask))
                return true;
            if(!Equals(src.GW, dst.GW))
                return true;
            if(!Equals(src.DNS, dst.DNS))
                return true;
            if(src.NTP != dst.NTP)
                return true;
            if(src.Enabled != dst.Enabled)
                return true;
            return false;
        }

        /// <summary>
        /// The panel has no offset, range, decimal-point or external-reference controls, so these
        /// base-class hooks report false or null.
        /// </summary>
        public override bool HasOffset
        {
            get
            {
                return false;
            }
        }
        protected override string[] DeviceRanges
        {
            get
            {
                return null;
            }
        }
        protected override ComboBox RangeCombo
        {
            get
            {
                return null;
            }
        }
        protected override ComboBox DPCombo
        {
            get
            {
                return null;
            }
        }
        protected override CheckBox ExtRefCheckBox
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Only the WPA option can be chosen by the user. WEP and MSCHAPV stay disabled, but a
        /// device reply can still check them through LineReceived.
        /// </summary>
        public WiFi(EPU452 epu, int channelNumber) : base(epu, channelNumber)
        {
            InitializeComponent();

            Initialise();

            rbSecWEP.Enabled = false;
            rbSecMSCHAPV.Enabled = false;
        }

        /// <summary>
        /// Only queues the requests. The controls and OnFlash change later, as each reply reaches
        /// LineReceived.
        /// </summary>
        public override void ReadInitialState()
        {
            EPU.SendLine("get wifi ssid");
            EPU.SendLine("get wifi security");
            EPU.SendLine("get wifi password");
            EPU.SendLine("get wifi addr");
            EPU.SendLine("get wifi ntp");
            EPU.SendLine("get wifi enabled");
        }

        /// <summary>
        /// Reads the controls rather than OnFlash, so edits that have not been applied appear in
        /// the report. Static addresses appear only in static mode, and NTP only when it is
        /// non-empty.
        /// </summary>
        public override void ReportGenerator(Section sec)
        {
            ChannelReportHeader(sec, "WiFi");

            Paragraph para = sec.AddParagraph();

            para.AddText("SSID: ");
            para.AddText(txtSSID.Text);
            para.AddLineBreak();

            para.AddText("Security: ");
            para.AddText(rbSecWPA.Checked ? "WPA" : rbSecWEP.Checked ? "WEP" : rbSecMSCHAPV.Checked ? "MSCHAPV" : "None");
            para.AddLineBreak();

            para.AddText("Address: ");
            para.AddText(rbDHCP.Checked ? "DHCP" : "Static");
            para.AddLineBreak();
            if(rbStatic.Checked)
            {
                para.AddText("IP: ");
                para.AddText(txtIP.Text);
                para.AddLineBreak();

                para.AddText("Mask: ");
                para.AddText(txtMask.Text);
                para.AddLineBreak();

                para.AddText("Gateway: ");
                para.AddText(txtGW.Text);
                para.AddLineBreak();

                para.AddText("DNS: ");
                para.AddText(txtDNS.Text);
                para.AddLineBreak();
            }

            if(txtNTP.Text != "")
            {
                para.AddText("NTP: ");
                para.AddText(txtNTP.Text);
                para.AddLineBreak();
            }

            para.AddText("Enabled: ");
            para.AddText(rbWiFiEnabled.Checked ? "Yes" : "No");
            para.AddLineBreak();
        }

        /// <summary>
        /// Handles replies whose second part is "WiFi" and whose third part names the setting. The
        /// base class gets the first chance to claim the line. Malformed replies break into an
        /// attached debugger and return false.
        /// </summary>
        public override bool LineReceived(string[] parts)
        {
            if(base.LineReceived(parts))
                return true;
            if(parts.Length < 3 || parts[1] != "WiFi")
                return false;
            // A five-part reply ending in "not" and "set" means the device has no value, which
            // most cases turn into an empty field or an unchecked choice.
            bool IsNotSet = parts.Length == 5 && parts[3] == "not" && parts[4] == "set";
            switch(parts[2])
            {
            case "SSID":
                if(parts.Length != 4 && !IsNotSet)
                {
                    System.Diagnostics.Debugger.Break();
                    return false;
                }
                InternalChange = true;
                txtSSID.Text = IsNotSet ? "" : parts[3];
                OnFlash.SSID = IsNotSet ? "" : parts[3];
                InternalChange = false;
                return true;
            case "Security":
                if(parts.Length != 4 && !IsNotSet)
                {
                    System.Diagnostics.Debugger.Break();
                    return false;
                }
                if(IsNotSet)
                {
                    InternalChange = true;
                    rbSecWPA.Checked = false;
                    rbSecWEP.Checked = false;
                    rbSecMSCHAPV.Checked = false;
                    OnFlash.Security = 0;
                    InternalChange = false;
                }
                else switch(parts[3].ToLower())
                {
                case "wpa":
                    InternalChange = true;
                    rbSecWPA.Checked = true;
                    rbSecWEP.Checked = false;
                    rbSecMSCHAPV.Checked = false;
                    OnFlash.Security = 2;
                    InternalChange = false;
                    break;
                case "wep":
                    InternalChange = true;
                    rbSecWPA.Checked = false;
                    rbSecWEP.Checked = true;
                    rbSecMSCHAPV.Checked = false;
                    OnFlash.Security = 3;
                    InternalChange = false;
                    break;
                case "mschapv":
                    InternalChange = true;
                    rbSecWPA.Checked = false;
                    rbSecWEP.Checked = false;
                    rbSecMSCHAPV.Checked = true;
                    OnFlash.Security = 5;
                    InternalChange = false;
                    break;
                default:
                    System.Diagnostics.Debugger.Break();
                    return false;
                }
                return true;
            case "Password":
                if(parts.Length != 4 && !IsNotSet)
                {
                    System.Diagnostics.Debugger.Break();
                    return false;
                }
                InternalChange = true;
                if(parts.Length == 4)
                {
                    txtPassword.Text = parts[3];
                    OnFlash.Password = parts[3];
                }
                else
                {
                    txtPassword.Text = "";
                    OnFlash.Password = "";
                }
                lblPassword.Enabled = txtPassword.Text != "";
                InternalChange = false;
                return true;
            // A DHCP reply needs no extra parts. It clears the four address fields in both the
            // controls and OnFlash, so a later switch to static starts from empty boxes.
            case "DHCP":
                InternalChange = true;
                rbDHCP.Checked = true;
                OnFlash.Static = false;
                OnFlash.IP = OnFlash.Mask = OnFlash.GW = OnFlash.DNS = null;
                txtIP.Clear();
                txtGW.Clear();
                txtMask.Clear();
                txtDNS.Clear();
                pnlStatic.Enabled = false;
                InternalChange = false;
                return true;
            // A static reply must carry exactly four addresses, in the order IP, mask, gateway,
            // DNS, in parts three to six.
            case "STATIC":
                if(parts.Length != 7)
                {
                    System.Diagnostics.Debugger.Break();
                    return false;
                }
                InternalChange = true;
                rbStatic.Checked = true;
                OnFlash.Static = true;
                txtIP.Text = parts[3];
                txtMask.Text = parts[4];
                txtGW.Text = parts[5];
                txtDNS.Text = parts[6];

                // A part that does not parse is kept in the control as text but stored as null in
                // OnFlash.
                if(!IPAddress.TryParse(txtIP.Text, out OnFlash.IP))
                    OnFlash.IP = null;
                if(!IPAddress.TryParse(txtMask.Text, out OnFlash.Mask))
                    OnFlash.Mask = null;
                if(!IPAddress.TryParse(txtGW.Text, out OnFlash.GW))
                    OnFlash.GW = null;
                if(!IPAddress.TryParse(txtDNS.Text, out OnFlash.DNS))
                    OnFlash.DNS = null;
                pnlStatic.Enabled = true;
                InternalChange = false;
                return true;
            case "NTP":
                if(parts.Length != 4 && !IsNotSet)
                {
                    System.Diagnostics.Debugger.Break();
                    return false;
                }
                InternalChange = true;
                if(parts.Length == 4)
                {
                    txtNTP.Text = parts[3];
                    OnFlash.NTP = parts[3];
                }
                else
                {
                    txtNTP.Text = "";
                    OnFlash.NTP = "";
                }
                lblNTP.Enabled = txtNTP.Text != "";
                InternalChange = false;
                return true;
            case "Enabled":
                if(parts.Length != 4 && !IsNotSet)
                {
                    System.Diagnostics.Debugger.Break();
                    return false;
                }
                InternalChange = true;
                if(IsNotSet)
                {
                    rbWiFiEnabled.Checked = false;
                    rbWiFiDisabled.Checked = true;
                    OnFlash.Enabled = false;
                }
                else
                {
                    // Only the exact lowercase words "yes" and "no" check a button. Any other
                    // value leaves both unchecked and OnFlash.Enabled false.
                    rbWiFiEnabled.Checked = parts[3] == "yes";
                    rbWiFiDisabled.Checked = parts[3] == "no";
                    OnFlash.Enabled = parts[3] == "yes";
                }
                InternalChange = false;
                // Runs after the enabled reply, the last one ReadInitialState requests. It resyncs
                // OnUI and the label states with the values just received.
                GetUI();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows an error and moves focus to the first bad field. In bnApply_Click the || chain
        /// stops there, so one message is shown per click.
        /// </summary>
        private static bool IPOK(Control ip)
        {
            IPAddress addr;

            if(!IPAddress.TryParse(ip.Text, out addr))
            {
                MessageBox.Show("Error: Invalid static address setting", "EPU453 WiFi", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ip.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Addresses are validated only in static mode. In DHCP mode the address boxes are ignored.
        /// </summary>
        private void bnApply_Click(object sender, EventArgs e)
        {
            if(rbStatic.Checked)
            {
                if(!IPOK(txtIP) ||
                    !IPOK(txtMask) ||
                    !IPOK(txtGW) ||
                    !IPOK(txtDNS))
                {
                    return;
                }
            }

            GetUI();
            EPU.SendLine("set wifi ssid " + OnUI.SSID);
            EPU.SendLine("set wifi password " + OnUI.Password);
            // No security command is sent when none is selected, so the device keeps its previous
            // security setting.
            if(OnUI.Security == 2 || OnUI.Security == 3 || OnUI.Security == 5)
                EPU.SendLine("set wifi security" + (OnUI.Security == 2 ? " wpa" : OnUI.Security == 3 ? " wep" : " mschapv"));
            if(OnUI.Static)
            {
                // Reached with all four addresses non-null after the IPOK checks above pass. The
                // null check skips the static command in any other case.
                if(OnUI.IP != null && OnUI.Mask != null && OnUI.GW != null && OnUI.DNS != null)
                    EPU.SendLine("set wifi static " + OnUI.IP.ToString() + " " + OnUI.Mask.ToString() + " " + OnUI.GW.ToString() + " " + OnUI.DNS.ToString());
            }
            else
                EPU.SendLine("set wifi dhcp");
            EPU.SendLine("set wifi ntp " + OnUI.NTP);
            // Disabling sends the command with no argument, while enabling appends " yes".
            EPU.SendLine("set wifi enabled" + (OnUI.Enabled ? " yes" : ""));
            // Sent after every setting so the device keeps the new values; OnFlash is updated to
            // match without waiting for a reply.
            EPU.SendLine("save");
            // Invariants is a struct, so this copies every field and later GetUI calls do not
            // alter OnFlash.
            OnFlash = OnUI;
            bnApply.Visible = false;
            bnCancel.Visible = false;
        }
        private void bnCancel_Click(object sender, EventArgs e)
        {
            // Replies to these requests rewrite the controls under InternalChange, which discards
            // the user's edits. The buttons are hidden at once rather than when the replies
            // arrive.
            ReadInitialState();
            bnApply.Visible = false;
            bnCancel.Visible = false;
        }
        /// <summary>
        /// Shared by every editable control. It shows both buttons only while OnUI differs from
        /// OnFlash, so reverting an edit by hand hides them again.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            if(InternalChange)
                return;

            GetUI();
            Boolean isDifferent = Different(ref OnFlash, ref OnUI);
            bnApply.Visible = isDifferent;
            bnCancel.Visible = isDifferent;
        }

        private void AddrTypeChanged(object sender, EventArgs e)
        {
            // Runs before the InternalChange check, so the static address panel follows the radio
            // button even when a device reply sets it.
            pnlStatic.Enabled = rbStatic.Checked;

            if(InternalChange)
                return;

            GetUI();
            Boolean isDifferent = Different(ref OnFlash, ref OnUI);
            bnApply.Visible = isDifferent;
            bnCancel.Visible = isDifferent;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires every text box and radio button to ValueChanged, except the address-type radios,
        /// which go to AddrTypeChanged. Apply and Cancel start hidden, and the static address panel
        /// starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSSID = new System.Windows.Forms.Label();
            this.txtSSID = new System.Windows.Forms.TextBox();
            this.lblSec = new System.Windows.Forms.Label();
            this.pnlSec = new System.Windows.Forms.Panel();
            this.rbSecWPA = new System.Windows.Forms.RadioButton();
            this.rbSecWEP = new System.Windows.Forms.RadioButton();
            this.rbSecMSCHAPV = new System.Windows.Forms.RadioButton();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.pnlAddress = new System.Windows.Forms.Panel();
            this.rbDHCP = new System.Windows.Forms.RadioButton();
            this.rbStatic = new System.Windows.Forms.RadioButton();
            this.pnlStatic = new System.Windows.Forms.Panel();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblMask = new System.Windows.Forms.Label();
            this.lblGW = new System.Windows.Forms.Label();
            this.lblDNS = new System.Windows.Forms.Label();
            this.txtIP = new IPAddressControlLib.IPAddressControl();
            this.txtMask = new IPAddressControlLib.IPAddressControl();
            this.txtGW = new IPAddressControlLib.IPAddressControl();
            this.txtDNS = new IPAddressControlLib.IPAddressControl();
            this.lblNTP = new System.Windows.Forms.Label();
            this.txtNTP = new System.Windows.Forms.TextBox();
            this.lblEnabled = new System.Windows.Forms.Label();
            this.pnlEnabled = new System.Windows.Forms.Panel();
            this.rbWiFiDisabled = new System.Windows.Forms.RadioButton();
            this.rbWiFiEnabled = new System.Windows.Forms.RadioButton();
            this.bnApply = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.pnlEnabled.SuspendLayout();
            this.pnlSec.SuspendLayout();
            this.pnlAddress.SuspendLayout();
            this.pnlStatic.SuspendLayout();
            this.SuspendLayout();
            //
            // lblSSID
            //
            this.lblSSID.AutoSize = true;
            this.lblSSID.Enabled = false;
            this.lblSSID.Location = new System.Drawing.Point(9, 10);
            this.lblSSID.Name = "lblSSID";
            this.lblSSID.Size = new System.Drawing.Size(32, 13);
            this.lblSSID.TabIndex = 0;
            this.lblSSID.Text = "SSID";
            //
            // txtSSID
            //
            this.txtSSID.Location = new System.Drawing.Point(64, 6);
            this.txtSSID.MaxLength = 32;
            this.txtSSID.Name = "txtSSID";
            this.txtSSID.Size = new System.Drawing.Size(246, 20);
            this.txtSSID.TabIndex = 1;
            this.txtSSID.TextChanged += new System.EventHandler(this.ValueChanged);
            //
            // lblSec
            //
            this.lblSec.AutoSize = true;
            this.lblSec.Enabled = false;
            this.lblSec.Location = new System.Drawing.Point(9, 36);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(45, 13);
            this.lblSec.TabIndex = 0;
            this.lblSec.Text = "Security";
            //
            // pnlSec
            //
            this.pnlSec.Controls.Add(this.rbSecWPA);
            this.pnlSec.Controls.Add(this.rbSecWEP);
            this.pnlSec.Controls.Add(this.rbSecMSCHAPV);
            this.pnlSec.Location = new System.Drawing.Point(60, 32);
            this.pnlSec.Name = "pnlSec";
            this.pnlSec.Size = new System.Drawing.Size(246, 26);
            this.pnlSec.TabIndex = 0;
            //
            // rbSecWPA
            //
            this.rbSecWPA.AutoSize = true;
            this.rbSecWPA.Location = new System.Drawing.Point(6, 3);
            this.rbSecWPA.Name = "rbSecWPA";
            this.rbSecWPA.Size = new System.Drawing.Size(86, 17);
            this.rbSecWPA.TabIndex = 2;
            this.rbSecWPA.TabStop = true;
            this.rbSecWPA.Text = "WPA/WPA2";
            this.rbSecWPA.UseVisualStyleBackColor = true;
            this.rbSecWPA.CheckedChanged += new System.EventHandler(this.ValueChanged);
            //
            // rbSecWEP
            //
            this.rbSecWEP.AutoSize = true;
            this.rbSecWEP.Location = new System.Drawing.Point(106, 3);
            this.rbSecWEP.Name = "rbSecWEP";
            this.rbSecWEP.Size = new System.Drawing.Size(54, 17);
            this.rbSecWEP.TabIndex = 3;
            this.rbSecWEP.TabStop = true;
            this.rbSecWEP.Text = "WEP";
            this.rbSecWEP.UseVisualStyleBackColor = true;
            this.rbSecWEP.CheckedChanged += new System.EventHandler(this.ValueChanged);
            //
            // rbSecMSCHAPV
            //
            this.rbSecMSCHAPV.AutoSize = true;
            this.rbSecMSCHAPV.Location = new System.Drawing.Point(168, 3);
            this.rbSecMSCHAPV.Name = "rbSecMSCHAPV";
            this.rbSecMSCHAPV.Size = new System.Drawing.Size(86, 17);
            this.rbSecMSCHAPV.TabIndex = 4;
            this.rbSecMSCHAPV.TabStop = true;
            this.rbSecMSCHAPV.Text = "MSCHAPV";
            this.rbSecMSCHAPV.UseVisualStyleBackColor = true;
            this.rbSecMSCHAPV.CheckedChanged += new System.EventHandler(this.ValueChanged);
            //
            // lblPassword
            //
            this.lblPassword.AutoSize = true;
            this.lblPassword.Enabled = false;
            this.lblPassword.Location = new System.Drawing.Point(9, 68);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(25, 13);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Password";
            //
            // txtPassword
            //
            this.txtPassword.Location = new System.Drawing.Point(64, 64);
            this.txtPassword.MaxLength = 32;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(246, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.TextChanged += new System.EventHandler(this.ValueChanged);
            //
            // lblAddress
            //
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(9, 94);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 0;
            this.lblAddress.Text = "Address";
            //
            // pnlAddress
            //
            this.pnlAddress.Controls.Add(this.rbStatic);
            this.pnlAddress.Controls.Add(this.rbDHCP);
            this.pnlAddress.Location = new System.Drawing.Point(60, 90);
            this.pnlAddress.Name = "pnlAddress";
            this.pnlAddress.Size = new System.Drawing.Size(70, 50);
            this.pnlAddress.TabIndex = 0;
            //
            // rbDHCP
            //
            this.rbDHCP.AutoSize = true;
            this.rbDHCP.Location = new System.Drawing.Point(8, 5);
            this.rbDHCP.Name = "rbDHCP";
            this.rbDHCP.Size = new System.Drawing.Size(55, 17);
            this.rbDHCP.TabIndex = 6;
            this.rbDHCP.TabStop = true;
            this.rbDHCP.Text = "DHCP";
            this.rbDHCP.UseVisualStyleBackColor = true;
            this.rbDHCP.CheckedChanged += new System.EventHandler(this.AddrTypeChanged);
            //
            // rbStatic
            //
            this.rbStatic.AutoSize = true;
            this.rbStatic.Location = new System.Drawing.Point(8, 28);
            this.rbStatic.Name = "rbStatic";
            this.rbStatic.Size = new System.Drawing.Size(52, 17);
            this.rbStatic.TabIndex = 7;
            this.rbStatic.TabStop = true;
            this.rbStatic.Text = "Static";
            this.rbStatic.UseVisualStyleBackColor = true;
            this.rbStatic.CheckedChanged += new System.EventHandler(this.AddrTypeChanged);
            //
            // pnlStatic
            //
            this.pnlStatic.Controls.Add(this.lblIP);
            this.pnlStatic.Controls.Add(this.lblMask);
            this.pnlStatic.Controls.Add(this.lblGW);
            this.pnlStatic.Controls.Add(this.lblDNS);
            this.pnlStatic.Controls.Add(this.txtIP);
            this.pnlStatic.Controls.Add(this.txtMask);
            this.pnlStatic.Controls.Add(this.txtGW);
            this.pnlStatic.Controls.Add(this.txtDNS);
            this.pnlStatic.Enabled = false;
            this.pnlStatic.Location = new System.Drawing.Point(140, 109);
            this.pnlStatic.Name = "pnlStatic";
            this.pnlStatic.Size = new System.Drawing.Size(164, 115);
            this.pnlStatic.TabIndex = 0;
            //
            // lblIP
            //
            this.lblIP.AutoSize = true;
            this.lblIP.Enabled = false;
            this.lblIP.Location = new System.Drawing.Point(8, 10);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(17, 13);
            this.lblIP.TabIndex = 0;
            this.lblIP.Text = "IP";
            //
            // lblMask
            //
            this.lblMask.AutoSize = true;
            this.lblMask.Enabled = false;
            this.lblMask.Location = new System.Drawing.Point(8, 36);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(33, 13);
            this.lblMask.TabIndex = 0;
            this.lblMask.Text = "Mask";
            //
            // lblGW
            //
            this.lblGW.AutoSize = true;
            this.lblGW.Enabled = false;
            this.lblGW.Location = new System.Drawing.Point(8, 62);
            this.lblGW.Name = "lblGW";
            this.lblGW.Size = new System.Drawing.Size(26, 13);
            this.lblGW.TabIndex = 0;
            this.lblGW.Text = "GW";
            //
            // lblDNS
            //
            this.lblDNS.AutoSize = true;
            this.lblDNS.Enabled = false;
            this.lblDNS.Location = new System.Drawing.Point(8, 88);
            this.lblDNS.Name = "lblDNS";
            this.lblDNS.Size = new System.Drawing.Size(30, 13);
            this.lblDNS.TabIndex = 0;
            this.lblDNS.Text = "DNS";
            //
            // txtIP
            //
            this.txtIP.AllowInternalTab = false;
            this.txtIP.AutoHeight = true;
            this.txtIP.BackColor = System.Drawing.SystemColors.Window;
            this.txtIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtIP.Location = new System.Drawing.Point(50, 7);
            this.txtIP.MinimumSize = new System.Drawing.Size(87, 20);
            this.txtIP.Name = "txtIP";
            this.txtIP.ReadOnly = false;
            this.txtIP.Size = new System.Drawing.Size(87, 20);
            this.txtIP.TabIndex = 8;
            this.txtIP.Text = "...";
            this.txtIP.TextChanged += new System.EventHandler(this.ValueChanged);
            //
            // txtMask
            //
            this.txtMask.AllowInternalTab = false;
            this.txtMask.AutoHeight = true;
            this.txtMask.BackColor = System.Drawing.SystemColors.Window;
            this.txtMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMask.Location = new System.Drawing.Point(50, 33);
            this.txtMask.MinimumSize = new System.Drawing.Size(87, 20);
            this.txtMask.Name = "txtMask";
            this.txtMask.ReadOnly = false;
            this.txtMask.Size = new System.Drawing.Size(87, 20);
            this.txtMask.TabIndex = 9;
            this.txtMask.Text = "...";
            this.txtMask.TextChanged += new System.EventHandler(this.ValueChanged);
            //
            // txtGW
            //
            this.txtGW.AllowInternalTab = false;
            this.txtGW.AutoHeight = true;
            this.txtGW.BackColor = System.Drawing.SystemColors.Window;
            this.txtGW.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtGW.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtGW.Location = new System.Drawing.Point(50, 59);
            this.txtGW.MinimumSize = new System.Drawing.Size(87, 20);
            this.txtGW.Name = "txtGW";
            this.txtGW.ReadOnly = false;
            this.txtGW.Size = new System.Drawing.Size(87, 20);
            this.txtGW.TabIndex = 10;
            this.txtGW.Text = "...";
            this.txtGW.TextChanged += new System.EventHandler(this.ValueChanged);
            //
            // txtDNS
            //
            this.txtDNS.AllowInternalTab = false;
            this.txtDNS.AutoHeight = true;
            this.txtDNS.BackColor = System.Drawing.SystemColors.Window;
            this.txtDNS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtDNS.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDNS.Location = new System.Drawing.Point(50, 85);
            this.txtDNS.MinimumSize = new System.Drawing.Size(87, 20);
            this.txtDNS.Name = "txtDNS";
            this.txtDNS.ReadOnly = false;
            this.txtDNS.Size = new System.Drawing.Size(87, 20);
            this.txtDNS.TabIndex = 11;
            this.txtDNS.Text = "...";
            this.txtDNS.TextChanged += new System.EventHandler(this.ValueChanged);
            //
            // lblNTP
            //
            this.lblNTP.AutoSize = true;
            this.lblNTP.Enabled = false;
            this.lblNTP.Location = new System.Drawing.Point(9, 234);
            this.lblNTP.Name = "lblNTP";
            this.lblNTP.Size = new System.Drawing.Size(43, 13);
            this.lblNTP.TabIndex = 0;
            this.lblNTP.Text = "NTP";
            //
            // txtNTP
            //
            this.txtNTP.Location = new System.Drawing.Point(60, 230);
            this.txtNTP.MaxLength = 32;
            this.txtNTP.Name = "txtNTP";
            this.txtNTP.Size = new System.Drawing.Size(246, 20);
            this.txtNTP.TabIndex = 12;
            this.txtNTP.TextChanged += new System.EventHandler(this.ValueChanged);
            //
            // lblEnabled
            //
            this.lblEnabled.AutoSize = true;
            this.lblEnabled.Location = new System.Drawing.Point(9, 266);
            this.lblEnabled.Name = "lblEnabled";
            this.lblEnabled.Size = new System.Drawing.Size(46, 13);
            this.lblEnabled.TabIndex = 0;
            this.lblEnabled.Text = "Enabled";
            //
            // pnlEnabled
            //
            this.pnlEnabled.Controls.Add(this.rbWiFiDisabled);
            this.pnlEnabled.Controls.Add(this.rbWiFiEnabled);
            this.pnlEnabled.Location = new System.Drawing.Point(55, 260);
            this.pnlEnabled.Name = "pnlEnabled";
            this.pnlEnabled.Size = new System.Drawing.Size(99, 29);
            this.pnlEnabled.TabIndex = 0;
            //
            // rbWiFiEnabled
            //
            this.rbWiFiEnabled.AutoSize = true;
            this.rbWiFiEnabled.Location = new System.Drawing.Point(8, 3);
            this.rbWiFiEnabled.Name = "rbWiFiEnabled";
            this.rbWiFiEnabled.Size = new System.Drawing.Size(43, 17);
            this.rbWiFiEnabled.TabIndex = 13;
            this.rbWiFiEnabled.TabStop = true;
            this.rbWiFiEnabled.Text = "Yes";
            this.rbWiFiEnabled.UseVisualStyleBackColor = true;
            this.rbWiFiEnabled.CheckedChanged += new System.EventHandler(this.ValueChanged);
            //
            // rbWiFiDisabled
            //
            this.rbWiFiDisabled.AutoSize = true;
            this.rbWiFiDisabled.Location = new System.Drawing.Point(57, 3);
            this.rbWiFiDisabled.Name = "rbWiFiDisabled";
            this.rbWiFiDisabled.Size = new System.Drawing.Size(39, 17);
            this.rbWiFiDisabled.TabIndex = 14;
            this.rbWiFiDisabled.TabStop = true;
            this.rbWiFiDisabled.Text = "No";
            this.rbWiFiDisabled.UseVisualStyleBackColor = true;
            this.rbWiFiDisabled.CheckedChanged += new System.EventHandler(this.ValueChanged);
            //
            // bnApply
            //
            this.bnApply.Location = new System.Drawing.Point(151, 290);
            this.bnApply.Name = "bnApply";
            this.bnApply.Size = new System.Drawing.Size(75, 23);
            this.bnApply.TabIndex = 15;
            this.bnApply.Text = "Apply";
            this.bnApply.UseVisualStyleBackColor = true;
            this.bnApply.Visible = false;
            this.bnApply.Click += new System.EventHandler(this.bnApply_Click);
            //
            // bnCancel
            //
            this.bnCancel.Location = new System.Drawing.Point(232, 290);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(75, 23);
            this.bnCancel.TabIndex = 16;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Visible = false;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            //
            // WiFi
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSSID);
            this.Controls.Add(this.txtSSID);
            this.Controls.Add(this.lblSec);
            this.Controls.Add(this.pnlSec);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.pnlAddress);
            this.Controls.Add(this.pnlStatic);
            this.Controls.Add(this.lblNTP);
            this.Controls.Add(this.txtNTP);
            this.Controls.Add(this.lblEnabled);
            this.Controls.Add(this.pnlEnabled);
            this.Controls.Add(this.bnApply);
            this.Controls.Add(this.bnCancel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "WiFi";
            this.Size = new System.Drawing.Size(319, 317);
            this.pnlSec.ResumeLayout(false);
            this.pnlSec.PerformLayout();
            this.pnlAddress.ResumeLayout(false);
            this.pnlAddress.PerformLayout();
            this.pnlStatic.ResumeLayout(false);
            this.pnlStatic.PerformLayout();
            this.pnlEnabled.ResumeLayout(false);
            this.pnlEnabled.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
