/*
 * Sums the numbers in the selected PowerPoint table. The button handler accepts the selection only
 * when its first shape holds a table of at least 2 rows and 2 columns. It then writes each row's
 * total into that row's last cell, and each column's total of the rows above into the last row.
 * Number turns one cell's trimmed text into a value for both passes. Closing the form enables
 * ribbon button74 again.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    // 表格计算窗体：把所选表格每行的和写入行末单元格，每列的和写入最后一行
    public class Table_Calculation : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;

        private System.Windows.Forms.Button button1;

        public Table_Calculation()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            // Only the first shape of the selection is examined. A text selection is accepted as
            // well as a shape selection.
            if ((sel.Type != PpSelectionType.ppSelectionShapes && sel.Type != PpSelectionType.ppSelectionText) || sel.ShapeRange[1].HasTable != MsoTriState.msoTrue)
            {
                MessageBox.Show("请先选中一个表格");
                return;
            }
            Table table = sel.ShapeRange[1].Table;
            int rows = table.Rows.Count;
            int cols = table.Columns.Count;
            if (rows < 2 || cols < 2)
            {
                MessageBox.Show("表格至少要有2行2列");
                return;
            }
            // Rows run from 1 to rows-1 and columns from 1 to cols-1, so the last row and column
            // are only written, never read here. For example, a 3×3 table with row 1 holding
            // "1","2" and row 2 holding "3","4" gets 3 and 7 in column 3, and then the column pass
            // writes 4, 6 and 10 into row 3.
            for (int r = 1; r < rows; r++)
            {
                double sum = 0;
                for (int c = 1; c < cols; c++)
                    sum += Number(table, r, c);
                table.Cell(r, cols).Shape.TextFrame.TextRange.Text = sum.ToString();
            }
            // The last column is summed too, so the last cell gets the total of the row sums.
            for (int c = 1; c <= cols; c++)
            {
                double sum = 0;
                for (int r = 1; r < rows; r++)
                    sum += Number(table, r, c);
                table.Cell(rows, c).Shape.TextFrame.TextRange.Text = sum.ToString();
            }
        }

        // A cell without a number counts 0.
        private static double Number(Table table, int r, int c)
        {
            double value;
            // Parsing uses the current culture, and blank or non-numeric text gives 0.
            return double.TryParse(table.Cell(r, c).Shape.TextFrame.TextRange.Text.Trim(), out value) ? value : 0;
        }

        private void Table_Calculation_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button74.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 26);
            this.button1.Text = "求和";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Table_Calculation
            // 
            this.ClientSize = new System.Drawing.Size(168, 50);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Table_Calculation";
            this.Text = "表格计算";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Table_Calculation_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
