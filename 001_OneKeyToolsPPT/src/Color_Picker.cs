using System;
using System.Windows.Forms;

using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    // 取色器窗体：显示第一个所选形状的填充色（RGB 与 HSL）；
    // 在文本框中输入命令（如 "h 10"、"l -20"、"rgb 30"）后按回车，按 PicBlend.Nrgb 的结果改变所选形状的填充色
    public class Color_Picker : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        private readonly PicBlend pb = new PicBlend();
        private readonly Label label1 = new Label();
        private readonly TextBox textBox1 = new TextBox();

        public Color_Picker()
        {
            label1.Name = "label1";
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Size = new System.Drawing.Size(192, 36);
            Button button1 = new Button();
            button1.Name = "button1";
            button1.Text = "取色";
            button1.Location = new System.Drawing.Point(12, 54);
            button1.Size = new System.Drawing.Size(60, 26);
            button1.Click += button1_Click;
            textBox1.Name = "textBox1";
            textBox1.Location = new System.Drawing.Point(78, 57);
            textBox1.Size = new System.Drawing.Size(126, 21);
            textBox1.KeyDown += textBox1_KeyDown;
            Controls.Add(label1);
            Controls.Add(button1);
            Controls.Add(textBox1);
            ClientSize = new System.Drawing.Size(216, 92);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Color_Picker";
            Text = "取色器";
            FormClosed += Color_Picker_FormClosed;
            ShowColor();
        }

        // The selected shapes, or the shapes picked inside a group; null when no shape is selected.
        private ShapeRange Shapes()
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes && sel.Type != PpSelectionType.ppSelectionText)
                return null;
            return sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
        }

        private void ShowColor()
        {
            ShapeRange shapes = Shapes();
            if (shapes == null)
            {
                label1.Text = "请选中形状";
                return;
            }
            int rgb = shapes[1].Fill.ForeColor.RGB;
            int r = rgb % 256;
            int g = rgb / 256 % 256;
            int b = rgb / 256 / 256 % 256;
            int hsl = pb.Rgb2Hsl(r, g, b);
            label1.Text = "RGB: " + r + "," + g + "," + b + Environment.NewLine
                + "HSL: " + hsl % 256 + "," + hsl / 256 % 256 + "," + hsl / 256 / 256 % 256;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ShowColor();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.SuppressKeyPress = true;
            ShapeRange shapes = Shapes();
            if (shapes == null)
            {
                MessageBox.Show("请先选中形状");
                return;
            }
            try
            {
                // Each shape's own colour is changed by the command.
                foreach (Shape shape in shapes)
                    shape.Fill.ForeColor.RGB = pb.Nrgb(textBox1.Text, shape.Fill.ForeColor.RGB);
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is OverflowException)
            {
                MessageBox.Show("请输入如 h 10、l -20、rgb 30 的命令");
                return;
            }
            ShowColor();
        }

        private void Color_Picker_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button80.Enabled = true;
        }
    }
}
