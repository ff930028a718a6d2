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
        private readonly TextBox textBox1 = new TextBox();
        private readonly TextBox textBox2 = new TextBox();

        public Text_Unity()
        {
            Label label1 = new Label();
            label1.Name = "label1";
            label1.Text = "字体";
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Size = new System.Drawing.Size(40, 20);
            textBox1.Name = "textBox1";
            textBox1.Location = new System.Drawing.Point(56, 12);
            textBox1.Size = new System.Drawing.Size(120, 21);
            Label label2 = new Label();
            label2.Name = "label2";
            label2.Text = "字号";
            label2.Location = new System.Drawing.Point(12, 44);
            label2.Size = new System.Drawing.Size(40, 20);
            textBox2.Name = "textBox2";
            textBox2.Location = new System.Drawing.Point(56, 41);
            textBox2.Size = new System.Drawing.Size(120, 21);
            Button button1 = new Button();
            button1.Name = "button1";
            button1.Text = "应用";
            button1.Location = new System.Drawing.Point(56, 70);
            button1.Size = new System.Drawing.Size(84, 26);
            button1.Click += button1_Click;
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(label2);
            Controls.Add(textBox2);
            Controls.Add(button1);
            ClientSize = new System.Drawing.Size(190, 108);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Text_Unity";
            Text = "文本设置";
            FormClosed += Text_Unity_FormClosed;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // An empty box leaves that setting as it is.
            float size = 0;
            if (textBox2.Text.Trim() != "" && (!float.TryParse(textBox2.Text.Trim(), out size) || size <= 0))
            {
                MessageBox.Show("字号请输入大于0的数字");
                return;
            }
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes || sel.Type == PpSelectionType.ppSelectionText)
            {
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
            if (shape.Type == MsoShapeType.msoGroup)
            {
                for (int i = 1; i <= shape.GroupItems.Count; i++)
                    SetFont(shape.GroupItems[i], size);
                return;
            }
            if (shape.HasTextFrame != MsoTriState.msoTrue)
                return;
            var font = shape.TextFrame2.TextRange.Font;
            if (textBox1.Text.Trim() != "")
                font.Name = textBox1.Text.Trim();
            if (size > 0)
                font.Size = size;
        }

        private void Text_Unity_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button85.Enabled = true;
        }
    }
}
