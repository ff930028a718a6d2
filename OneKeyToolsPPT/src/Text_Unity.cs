/*
 * Gives text a single font name and/or size across a selection. The button handler first checks
 * the size box. It then chooses the shapes: the selected items inside a group, or else the
 * selected shapes, or every shape on each selected slide. SetFont recurses into groups and changes
 * the whole text range of each shape that has a text frame. An empty box leaves its setting alone.
 * Closing the form enables ribbon button85 again.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    // 文本设置窗体：统一所选形状（或所选幻灯片上全部形状）文本的字体和字号
    public class Text_Unity : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button1;

        public Text_Unity()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // An empty box leaves that setting as it is.
            float size = 0;
            // A size of 0 means the size box was empty. For example, "12.5" gives 12.5, while "-3"
            // or "abc" shows the message before any shape is touched.
            if (textBox2.Text.Trim() != "" && (!float.TryParse(textBox2.Text.Trim(), out size) || size <= 0))
            {
                MessageBox.Show("字号请输入大于0的数字");
                return;
            }
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes || sel.Type == PpSelectionType.ppSelectionText)
            {
                // When items inside a group are selected, only those items change, not the whole
                // group.
                foreach (Shape shape in sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange)
                    SetFont(shape, size);
            }
            else if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (Slide slide in sel.SlideRange)
                    foreach (Shape shape in slide.Shapes)
                        SetFont(shape, size);
            }
            else
            {
                MessageBox.Show("请选中文本框或包含文本框的幻灯片");
            }
        }

        private void SetFont(Shape shape, float size)
        {
            // A group has no text frame of its own, so its members (indexed from 1) are visited
            // instead, including nested groups.
            if (shape.Type == MsoShapeType.msoGroup)
            {
                for (int i = 1; i <= shape.GroupItems.Count; i++)
                    SetFont(shape.GroupItems[i], size);
                return;
            }
            if (shape.HasTextFrame != MsoTriState.msoTrue)
                return;
            // The font of the whole range is set, so mixed fonts or sizes inside one shape become
            // uniform.
            var font = shape.TextFrame2.TextRange.Font;
            // The name box is reread for every shape, and the name is assigned as typed without
            // any check.
            if (textBox1.Text.Trim() != "")
                font.Name = textBox1.Text.Trim();
            if (size > 0)
                font.Size = size;
        }

        private void Text_Unity_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button85.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 20);
            this.label1.Text = "字体";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(56, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(120, 21);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.Text = "字号";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(56, 41);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(120, 21);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(56, 70);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 26);
            this.button1.Text = "应用";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Text_Unity
            // 
            this.ClientSize = new System.Drawing.Size(190, 108);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Text_Unity";
            this.Text = "文本设置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Text_Unity_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
