/*
 * Provides the shared base for per-channel panels that mirror a device channel's range,
 * decimal-place and external-reference settings in WinForms controls and write them into report
 * sections. Derived panels supply the controls by overriding the virtual properties, then call
 * Initialise to fill the decimal-place list and attach the change handlers. A user change becomes
 * a "set channel N ..." line sent through EPU. ReadInitialState sends "get" lines, and their
 * replies come back through LineReceived. The Updating flag is raised while replies set the
 * controls, so the handlers do not send those changes back as commands.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;

namespace RaldeVex.Function
{
    public class FunctionPanel : UserControl, Report.IReportGenerator
    {
        /// <summary>
        /// Parse styles for user and device text; NS_Uint accepts digits only, with no sign,
        /// whitespace or separators.
        /// </summary>
        protected const NumberStyles NS_Int = NumberStyles.AllowLeadingSign;
        protected const NumberStyles NS_Uint = NumberStyles.None;
        protected const NumberStyles NS_Float = NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent | NumberStyles.AllowLeadingSign;

        protected EPU452 EPU;
        protected int CNum;
        /// <summary>
        /// True while code rather than the user changes a control; every change handler returns
        /// early while it is set.
        /// </summary>
        protected bool Updating;

        /// <summary>
        /// Formats as, for example, "channel 2"; invariant digits keep device commands the same in
        /// every culture.
        /// </summary>
        protected string CH { get { return "channel " + CNum.ToString(DP_Dot); } }

        [Browsable(false)]
        public double LatestRaw { get; set; }

        /// <summary>
        /// Derived panels override these to expose their controls, and null means the channel has
        /// no such setting. Every method checks for null before use except the report helpers.
        /// </summary>
        protected virtual ComboBox RangeCombo { get { return null; } }
        protected virtual ComboBox DPCombo { get { return null; } }
        protected virtual CheckBox ExtRefCheckBox { get { return null; } }

        public virtual void ReportGenerator(Section sec)
        {
        }

        /// <summary>
        /// Device range keywords in the same order as RangeCombo's items, because the selection
        /// index maps directly into this array and back.
        /// </summary>
        protected virtual string[] DeviceRanges { get { return null; } }

        [Browsable(false)]
        public virtual bool HasOffset { get {
                return true;
            } }

        protected CultureInfo DP_Dot = CultureInfo.InvariantCulture;

        private FunctionPanel()
        {
            // The designer needs this...
        }

        protected FunctionPanel(EPU452 epu, int channelNumber)
        {
            EPU = epu;
            CNum = channelNumber;
        }

        /// <summary>
        /// Must run once, after the derived controls exist; a second call would add the
        /// decimal-place items again and attach every handler twice.
        /// </summary>
        protected void Initialise()
        {
            if ((RangeCombo != null) && (DeviceRanges != null))
            {
                RangeCombo.SelectedIndexChanged += RangeSelectedIndexChanged;
            }
            if (DPCombo != null)
            {
                // Index 0 means automatic and index k means k-1 decimal places, a mapping that
                // DPSelectedIndexChanged, LineReceived and ChannelReportDP all rely on.
                DPCombo.Items.AddRange(new object[] { "Auto", "0", "1", "2", "3", "4", "5", "6" });
                DPCombo.SelectedIndexChanged += DPSelectedIndexChanged;
            }
            if (ExtRefCheckBox != null)
            {
                // Shown only when EPU reports Is453, which is also the only case in which
                // ReadInitialState asks for extref.
                ExtRefCheckBox.Visible = EPU.Is453;
                ExtRefCheckBox.CheckedChanged += ExtRefChanged;
            }
        }

        private void ExtRefChanged(object sender, System.EventArgs e)
        {
            if (Updating)
            {
                return;
            }
            EPU.SendLine("set " + CH + " extref " + (ExtRefCheckBox.Checked ? "on" : "off"));
        }

        private void DPSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Updating)
            {
                return;
            }
            // Example: index 3 gives dp 2 and sends "set channel 1 dp 2", while index 0 gives -1
            // and sends "auto".
            int dp = DPCombo.SelectedIndex - 1;
            EPU.SendLine("set " + CH + " dp " + (dp == -1 ? "auto" : dp.ToString(DP_Dot)));
        }

        private void RangeSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Updating)
            {
                return;
            }
            string r = DeviceRanges[RangeCombo.SelectedIndex];
            EPU.SendLine("set " + CH + " range " + r);
        }

        /// <summary>
        /// Only requests the current settings; the controls change later, when the replies arrive
        /// through LineReceived.
        /// </summary>
        public virtual void ReadInitialState()
        {
            if (EPU == null)
            {
                return;
            }
            if (DeviceRanges != null)
            {
                EPU.SendLine("get " + CH + " range");
            }
            // Breaks into the debugger for a channel outside 1 to 4, and the requests are still
            // sent afterwards.
            if ((CNum < 1) || (CNum > 4))
            {
                Debugger.Break();
            }
            EPU.SendLine("get " + CH + " dp");
            if (EPU.Is453)
            {
                EPU.SendLine("get " + CH + " extref");
            }
        }

        private void RangeIn(string s)
        {
            if (DeviceRanges == null || RangeCombo == null)
            {
                return;
            }
            // A reply keyword that is not in DeviceRanges leaves the selection unchanged.
            int i = System.Array.IndexOf(DeviceRanges, s);
            if (i == -1)
            {
                return;
            }
            Updating = true;
            RangeCombo.SelectedIndex = i;
            Updating = false;
        }

        /// <summary>
        /// Handles replies of the form "Channel N key value" for this channel and returns true when
        /// the line was used. The "ExtRef" branch sets the box but still returns false. A reply for
        /// a feature whose control is null is not used.
        /// </summary>
        public virtual bool LineReceived(string[] parts)
        {
            // Needs at least two parts, and four once a key matches. Example: {"Channel", "2",
            // "dp", "3"} on channel 2 selects index 4.
            if (parts[0] != "Channel" || parts[1] != CNum.ToString(DP_Dot))
            {
                return false;
            }

            if (parts[2] == "range")
            {
                RangeIn(parts[3]);
                return true;
            }
            if (parts[2] == "ExtRef" && ExtRefCheckBox != null)
            {
                Updating = true;
                this.ExtRefCheckBox.Checked = parts[3] == "on";
                Updating = false;
            }
            if (parts[2] == "dp" && DPCombo != null)
            {
                ComboBox c = DPCombo;
                Updating = true;
                if (parts[3] == "auto")
                {
                    c.SelectedIndex = 0;
                }
                else
                {
                    int i;
                    if (int.TryParse(parts[3], NS_Uint, DP_Dot, out i))
                    {
                        i = i + 1;
                        // With eight items, only values 0 to 6 are applied; a larger or signed
                        // value leaves the selection as it was, but the line still counts as used.
                        if (i < c.Items.Count)
                        {
                            c.SelectedIndex = i;
                        }
                    }
                }
                Updating = false;
                return true;
            }

            return false;
        }

        public virtual void NewValue(double value, string units, bool valueOK)
        {
        }

        /// <summary>
        /// Marks an empty control in salmon and restores the window colour otherwise, so running
        /// the check again clears an earlier mark.
        /// </summary>
        protected static bool IsEmptyField(Control c)
        {
            if (string.IsNullOrEmpty(c.Text))
            {
                c.BackColor = System.Drawing.Color.Salmon;
                return true;
            }

            c.BackColor = System.Drawing.SystemColors.Window;
            return false;
        }

        public static bool ParseIt(Control tb, out double value)
        {
            return ParseIt(tb, double.MinValue, double.MaxValue, out value);
        }

        /// <summary>
        /// Parses with the user's current culture, not the invariant one used for device text, and
        /// rejects thousands separators and whitespace. Example: "1e3" with max 500 parses to 1000,
        /// fails the range test, turns the box salmon, takes focus and yields 0.
        /// </summary>
        public static bool ParseIt(Control tb, double min, double max, out double value)
        {
            if (!string.IsNullOrEmpty(tb.Text))
            {
                if (double.TryParse(tb.Text, NS_Float, CultureInfo.CurrentCulture, out value))
                {
                    if ((value >= min) && (value <= max))
                    {
                        tb.BackColor = System.Drawing.SystemColors.Window;
                        return true;
                    }
                }
            }

            tb.BackColor = System.Drawing.Color.Salmon;
            tb.Focus();

            value = 0;
            return false;
        }

        /// <summary>
        /// Uses CNum.ToString() in the current culture, unlike CH.
        /// </summary>
        protected void ChannelReportHeader(Section sec, string funcName)
        {
            Paragraph p = sec.AddParagraph();
            FormattedText ft = p.AddFormattedText(TextFormat.Bold);
            ft.Font.Size = 12;
            ft.AddText("Channel " + CNum.ToString() + " - " + funcName);
            p.AddLineBreak();
        }

        /// <summary>
        /// Needs a non-null RangeCombo and reports its displayed text, not the device keyword.
        /// </summary>
        protected void ChannelReportRange(Section sec)
        {
            Paragraph p = sec.AddParagraph();
            p.AddText("Range: ");
            p.AddText(RangeCombo.Text);
            p.AddLineBreak();
        }

        protected void ChannelReportDP(Section sec)
        {
            Paragraph p = sec.AddParagraph();
            p.AddText("Decimal Places: ");
            // Uses the same mapping as the decimal-place list, so index 0 prints "Automatic".
            int dp = DPCombo.SelectedIndex - 1;
            p.AddText(dp == -1 ? "Automatic" : dp.ToString());
            p.AddLineBreak();
        }
    }
}
