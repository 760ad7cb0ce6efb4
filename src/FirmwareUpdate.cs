/*
 * Updates the firmware of a device reached through an EPU452 port. An Updater on a worker thread
 * writes the master firmware, then the four channels are updated one after another by text
 * commands sent on the same port. Lines received from the port are split and marshalled to the UI
 * thread: "Update N% done" sets the bar for the channel held in UpdatingChannel, and "EPU452
 * Channel … update done" moves the chain on. StartUpdate closes SP for the Updater, and
 * UpdateMainDoneFunc reopens it. Progress keeps one percentage per bar, and the total bar shows
 * their average.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Globalization;


namespace RaldeVex {
    public partial class FirmwareUpdate : Form {
        private const NumberStyles NS_Int = NumberStyles.AllowLeadingSign;
        private const NumberStyles NS_Uint = NumberStyles.None;
        /// <summary>
        /// Index 0 is the master and indexes 1 to 4 are the channels; Progress and the bars array
        /// in SetProgress use the same indexing.
        /// </summary>
        private const int NBars = 5;

        private EPU452 SP;
        private int[] Progress=new int[NBars];
        public delegate void UpdatePercentDel(int pct);
        public delegate void UpdateMainDoneDel();
        public UpdatePercentDel UpdatePercent;
        public UpdateMainDoneDel UpdateMainDone;

        private Updater TheUpdater;
        private System.Threading.Thread UpdateThread;
        /// <summary>
        /// 0 while the master is updating, 1 to 4 for a channel; progress and done lines from the
        /// device are credited to this channel.
        /// </summary>
        private int UpdatingChannel;
        /// <summary>
        /// Counts channels started in a chained run; 0 means a single channel was clicked, so
        /// UpdateChannelDone stops after that channel.
        /// </summary>
        private int SlaveCount;
        private string LoadedFileName;

        private System.Globalization.CultureInfo DP_Dot = System.Globalization.CultureInfo.InvariantCulture;

        public FirmwareUpdate(EPU452 sp) {
            SP = sp;
            InitializeComponent();
            for (int i = 0; i < Progress.Length; i++) {
                Progress[i] = 0;
            }
            // Handlers are attached before the port is opened and the version requested, so
            // DeviceVersion can fill in the label from the reply.
            SP.LineReceived += new EPU452.LineReceivedEventHandler(LineReceived);
            SP.DeviceVersion+=new EPU452.DeviceVersionEventHandler(DeviceVersion);
            SP.Open();
            SP.GetVersion();
            UpdateMainDone += UpdateMainDoneFunc;
            UpdatePercent += UpdatePercentFunc;
        }

        private void DeviceVersion(int n,string hw,bool is453) {
            BeginInvoke(new MethodInvoker(()=> {
                txtCurrentVersion.Text = n.ToString(DP_Dot) + " ("+hw+")";
            }));
        }

        private void SetProgress(int n,int pct) {
            Progress[n] = pct;
            int sum = 0;
            ProgressBar[] bars = { pbMaster, pbS1, pbS2, pbS3, pbS4 };
            for (int i = 0; i != NBars; i++) {
                bars[i].Value = Progress[i];
                sum += Progress[i];
            }
            // Example: master at 100 and channel 1 at 50 give a sum of 150, so the total bar shows
            // 30.
            pbTotal.Value = (int)(sum / (double)NBars);

        }

        private void UpdatePercentFunc(int pct) {
            SetProgress(0, pct);
        }

        private void LineReceived(string line) {
            // The line is split here, and only the parts are posted to the form's thread, where
            // the bars can be touched.
            string[] split = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            this.BeginInvoke(new MethodInvoker(()=> {
                LineReceived2(split);
            }));
        }

        private void LineReceived2(string[] split) {
            if (split.Length < 3) return;
            if (split[0] == "Update" && split[2] == "done") {
                int p;
                // Update 100% done
                if (int.TryParse(split[1].TrimEnd(new char[] { '%' }), NS_Uint, DP_Dot, out p)) {
                    SetProgress(UpdatingChannel,p);
                }

            } else if (split.Length >=5){
                if (split[0] == "EPU452" && split[1]=="Channel" && split[3] == "update" && split[4]=="done") {
                    //EPU452 Channel 1 update done

                    UpdateChannelDone(UpdatingChannel);
                }
            }

        }

        private void button2_Click(object sender, EventArgs e) {
            Close();
        }

        private void UpdateButton_Click(object sender, EventArgs e) {
            // Reset so that a click on a single channel ends after that channel.
            SlaveCount = 0;
            if (sender == bnUpdate) {
                StartUpdate();
                return;
            }
            Button[] bns = { bnU1, bnU2, bnU3, bnU4 };
            for (int i = 0; i < bns.Length; i++) {
                if (sender == bns[i]) {
                    StartUpdateSlave(i);
                    return;
                }
            }
        }

        private void StartUpdateSlave(int n) {
            UpdatingChannel = n + 1;
            SP.SendLine("_updateslave " + (n + 1).ToString(DP_Dot));

        }

        private void StartUpdate() {
            UpdatingChannel = 0;
            if (SP.IsOpen) {
                SP.Close();
            }
            // The file is read only when rbLoaded is checked, and rbLoaded is enabled only after
            // Browse has set LoadedFileName.
            TheUpdater = new Updater(this, SP.PortName,rbBuiltIn.Checked?RaldeVex.Update.Data.FW18:File.ReadAllBytes(LoadedFileName), 0x04520001);
            UpdateThread = new Thread(UpdateWork);
            UpdateThread.Name = "Firmware Update";
            UpdateThread.Start();
        }


        private void UpdateWork() {
            // This runs on the worker thread, so the message box and the continuation are posted
            // back with BeginInvoke.
            bool ok = TheUpdater.Go();
            BeginInvoke(new MethodInvoker(() => MessageBox.Show(TheUpdater.TheMessage, Text, MessageBoxButtons.OK,
                TheUpdater.IsError ? MessageBoxIcon.Error : MessageBoxIcon.Information)));
            if (ok) {
                BeginInvoke(UpdateMainDone);
            }

        }

        private void UpdateMainDoneFunc() {
            // StartUpdate closed the port for the updater; the channel updates go out on it again.
            if (!SP.IsOpen) SP.Open();
            SlaveCount = 0;
            // Starts channel 1 and leaves SlaveCount at 1, which marks a chained run.
            StartUpdateSlave(SlaveCount++);
        }

        private void UpdateChannelDone(int updatingChannel) {
            SP.SendLine("_reconfigure "+updatingChannel.ToString(DP_Dot));
            // Trace: channel 1 finishing with count 1 starts channel 2 (count 2), and so on until
            // channel 4 starts with count 4; when channel 4 finishes, 4 is not below 4, so the
            // done message shows.
            if (SlaveCount != 0 && SlaveCount < 4) {
                StartUpdateSlave(SlaveCount++);
            } else {
                MessageBox.Show("Update done", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

        }

        private void FirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e) {
            // Detaches from the passed-in port so that it no longer calls into this form after it
            // closes.
            SP.LineReceived -= LineReceived;
            SP.DeviceVersion -= DeviceVersion;
        }

        private void bnBrowse_Click(object sender, EventArgs e) {
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) {
                return;
            }
            LoadedFileName = openFileDialog1.FileName;
            rbLoaded.Enabled = true;

        }
    }
}
