/*
 * A small tool window that aligns or distributes the shapes selected in the active PowerPoint
 * window. All eight buttons share one click handler, which turns the button's name into an index.
 * Arrange applies the command at that index to the current selection: the first six indexes pick
 * an entry of aligns and the last two pick a distribute command. Closing the form turns the
 * ribbon's button73 back on, which its click handler switches off while this window is open.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    // 对齐窗体：对齐、分布所选形状，只选中一个形状时相对于幻灯片
    public class Align_Classics : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        private static readonly MsoAlignCmd[] aligns = { MsoAlignCmd.msoAlignLefts, MsoAlignCmd.msoAlignCenters, MsoAlignCmd.msoAlignRights,
            MsoAlignCmd.msoAlignTops, MsoAlignCmd.msoAlignMiddles, MsoAlignCmd.msoAlignBottoms };

        // button1..button6 align in the order of aligns, button7 and button8 distribute.
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;

        public Align_Classics()
        {
            InitializeComponent();
        }

        // Every button runs Arrange with its index, read from its name (button1 is 0).
        private void button_Click(object sender, EventArgs e)
        {
            // "button" is six characters, so for button7 Substring(6) gives "7" and the index is
            // 6; renaming a button breaks this mapping.
            Arrange(int.Parse(((Control)sender).Name.Substring(6)) - 1);
        }

        private void Arrange(int n)
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes && sel.Type != PpSelectionType.ppSelectionText)
            {
                MessageBox.Show("请先选中形状");
                return;
            }
            // Inside a group only the picked members are used, not the whole group.
            ShapeRange shapes = sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
            // A single shape is aligned to the slide, several shapes to one another.
            MsoTriState toSlide = shapes.Count == 1 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            // Indexes 0 to 5 align; 6 distributes horizontally and 7 vertically.
            if (n < aligns.Length)
                shapes.Align(aligns[n], toSlide);
            else
                shapes.Distribute(n == 6 ? MsoDistributeCmd.msoDistributeHorizontally : MsoDistributeCmd.msoDistributeVertically, toSlide);
        }

        private void Align_Classics_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button73.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 26);
            this.button1.Text = "左对齐";
            this.button1.Click += new System.EventHandler(this.button_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(102, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(84, 26);
            this.button2.Text = "水平居中";
            this.button2.Click += new System.EventHandler(this.button_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(12, 44);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(84, 26);
            this.button3.Text = "右对齐";
            this.button3.Click += new System.EventHandler(this.button_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(102, 44);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(84, 26);
            this.button4.Text = "顶端对齐";
            this.button4.Click += new System.EventHandler(this.button_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(12, 76);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(84, 26);
            this.button5.Text = "垂直居中";
            this.button5.Click += new System.EventHandler(this.button_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(102, 76);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(84, 26);
            this.button6.Text = "底端对齐";
            this.button6.Click += new System.EventHandler(this.button_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(12, 108);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(84, 26);
            this.button7.Text = "横向分布";
            this.button7.Click += new System.EventHandler(this.button_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(102, 108);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(84, 26);
            this.button8.Text = "纵向分布";
            this.button8.Click += new System.EventHandler(this.button_Click);
            // 
            // Align_Classics
            // 
            this.ClientSize = new System.Drawing.Size(198, 144);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.button8);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Align_Classics";
            this.Text = "对齐工具";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Align_Classics_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
