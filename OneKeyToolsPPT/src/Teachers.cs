/*
 * Reads English words on the current slide aloud. The constructor scans every shape with a text
 * frame on the slide of the active window and splits its text on whitespace. It strips surrounding
 * punctuation and lists the words that pass the letter test, in shape order and with duplicates
 * kept. Picking a list item speaks it, and the button speaks every item joined by spaces. Both use
 * one synthesizer, which is disposed when the form closes.
 */
using System;
using System.Linq;
using System.Speech.Synthesis;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    // 语音播放窗体：列出当前页面上以空格分隔的英文单词，选中一个即读出，点击按钮读出全部
    public class Teachers : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        private readonly SpeechSynthesizer speech = new SpeechSynthesizer();
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;

        public Teachers()
        {
            InitializeComponent();
            foreach (Shape shape in app.ActiveWindow.View.Slide.Shapes)
            {
                if (shape.HasTextFrame != MsoTriState.msoTrue)
                    continue;
                foreach (string text in shape.TextFrame.TextRange.Text.Split(new char[] { ' ', '\r', '\n', '\v', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // A word is kept when, without its punctuation, it is only English letters, ' or -.
                    string word = text.Trim(',', '.', '!', '?', ';', ':', '"', '(', ')');
                    // For example, "don't," becomes "don't" and is kept, while "naïve" and "3D"
                    // are dropped because of the accented letter and the digit.
                    if (word != "" && word.All(c => c < 128 && (char.IsLetter(c) || c == '\'' || c == '-')))
                        listBox1.Items.Add(word);
                }
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is cleared, so nothing is spoken then.
            if (listBox1.SelectedItem != null)
                speech.SpeakAsync((string)listBox1.SelectedItem);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (listBox1.Items.Count > 0)
                speech.SpeakAsync(string.Join(" ", listBox1.Items.Cast<string>()));
        }

        private void Teachers_FormClosed(object sender, FormClosedEventArgs e)
        {
            speech.Dispose();
            Globals.Ribbons.Ribbon1.button27.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(12, 12);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(160, 160);
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 178);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(84, 26);
            this.button1.Text = "全部朗读";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Teachers
            // 
            this.ClientSize = new System.Drawing.Size(184, 216);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Teachers";
            this.Text = "语音播放";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Teachers_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
