/*
 * Form that builds a MigraDoc document in its constructor. It creates a single section, into which
 * the setup generator writes first and each panel generator writes after it, in array order, so
 * each one appends below the previous one. The PDF is rendered only when the user saves. A save
 * error is shown in a message box and the form stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

namespace RaldeVex
{
    /// <summary>
    /// Builds the setup report from the generators, the device setup first and then each channel
    /// or feature panel, and saves it as a PDF file where the user picks.
    /// </summary>
    public class Report : Form
    {
        public interface IReportGenerator
        {
            void ReportGenerator(Section sec);
        }

        /// <summary>
        /// Holds two calibration points as text, each a From value with the To value it maps to,
        /// plus the units for each side. Any null field prints as an empty cell.
        /// </summary>
        public class CalData
        {
            public string From1;
            public string To1;
            public string From2;
            public string To2;
            public string FromUnits;
            public string ToUnits;
        }

        public readonly Document Document = new Document();

        /// <summary>
        /// A two-column table: the units as headings, then the two calibration points.
        /// </summary>
        public static void CalTable(Section sec, CalData cd)
        {
            Table table = sec.AddTable();
            table.Borders.Width = 0.5;
            table.AddColumn(Unit.FromCentimeter(3));
            table.AddColumn(Unit.FromCentimeter(3));
            // Three rows of two cells: the units, then point 1, then point 2. The first row is
            // bold and set as a heading, so MigraDoc repeats it if the table breaks across pages.
            string[,] cells = { { cd.FromUnits, cd.ToUnits }, { cd.From1, cd.To1 }, { cd.From2, cd.To2 } };
            for (int r = 0; r < cells.GetLength(0); r++)
            {
                Row row = table.AddRow();
                row.HeadingFormat = r == 0;
                row.Format.Font.Bold = r == 0;
                row.Cells[0].AddParagraph(cells[r, 0] ?? "");
                row.Cells[1].AddParagraph(cells[r, 1] ?? "");
            }
            // The empty paragraph separates the table from whatever the next generator adds.
            sec.AddParagraph();
        }

        /// <summary>
        /// Null entries, such as the tabs of a unit without a rear panel, are skipped.
        /// </summary>
        public Report(IReportGenerator setup, IReportGenerator[] panels)
        {
            InitializeComponent();
            Section sec = Document.AddSection();
            setup.ReportGenerator(sec);
            foreach (IReportGenerator g in panels)
            {
                g?.ReportGenerator(sec);
            }
        }

        public void Save(string fileName)
        {
            // The true argument makes the renderer use Unicode text. Rendering is redone on every
            // save, so saving twice renders the same document twice.
            var renderer = new PdfDocumentRenderer(true) { Document = Document };
            renderer.RenderDocument();
            renderer.PdfDocument.Save(fileName);
        }

        private void bnSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            try
            {
                Save(saveFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving report: " + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private IContainer components;
        private Label label1;
        private Button bnSave;
        private Button bnClose;
        private SaveFileDialog saveFileDialog1;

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
            bnSave = new Button();
            bnClose = new Button();
            saveFileDialog1 = new SaveFileDialog();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Text = "The report holds the device setup and each channel's settings.";
            //
            // bnSave
            //
            bnSave.Location = new Point(12, 45);
            bnSave.Name = "bnSave";
            bnSave.Size = new Size(100, 23);
            bnSave.TabIndex = 0;
            bnSave.Text = "&Save PDF...";
            bnSave.UseVisualStyleBackColor = true;
            bnSave.Click += bnSave_Click;
            //
            // bnClose
            //
            bnClose.DialogResult = DialogResult.Cancel;
            bnClose.Location = new Point(262, 45);
            bnClose.Name = "bnClose";
            bnClose.Size = new Size(75, 23);
            bnClose.TabIndex = 1;
            bnClose.Text = "&Close";
            bnClose.UseVisualStyleBackColor = true;
            bnClose.Click += bnClose_Click;
            //
            // saveFileDialog1
            //
            saveFileDialog1.DefaultExt = "pdf";
            saveFileDialog1.Filter = "PDF files (*.pdf)|*.pdf|All files (*.*)|*.*";
            //
            // Report
            //
            AcceptButton = bnSave;
            CancelButton = bnClose;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(350, 80);
            Controls.Add(label1);
            Controls.Add(bnSave);
            Controls.Add(bnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Report";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Print Report";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
