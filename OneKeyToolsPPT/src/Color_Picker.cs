/*
 * A tool window that shows the fill colour of the first selected shape as RGB and HSL, and
 * recolours every selected shape from a typed command. ShowColor runs when the window opens, when
 * the button is pressed and after each command, so the label follows the first shape after a
 * change. Pressing Enter in the text box hands the command and each shape's current colour to
 * PicBlend.Nrgb, and the result is written back to that shape. Closing the form re-enables the
 * ribbon's button80.
 */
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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;

        public Color_Picker()
        {
            InitializeComponent();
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
            // The colour integer holds red in the low byte, then green, then blue: 65280 gives r
            // 0, g 255, b 0.
            int r = rgb % 256;
            int g = rgb / 256 % 256;
            int b = rgb / 256 / 256 % 256;
            int hsl = pb.Rgb2Hsl(r, g, b);
            // The HSL value from Rgb2Hsl is unpacked the same way, low byte first.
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
            // Stops the Enter key from reaching the text box.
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 36);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 54);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(60, 26);
            this.button1.Text = "取色";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(78, 57);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(126, 21);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // Color_Picker
            // 
            this.ClientSize = new System.Drawing.Size(216, 92);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Color_Picker";
            this.Text = "取色器";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Color_Picker_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
