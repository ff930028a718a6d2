using System;
using System.Windows.Forms;

namespace OneKeyTools_PPT
{
    // 倒计时窗体：输入分钟数，开始/停止，显示剩余时间（分:秒），到零时提示
    public class Time_Count : Form
    {
        private readonly TextBox textBox1 = new TextBox();
        private readonly Button button1 = new Button();
        private readonly Label label1 = new Label();
        private readonly Timer timer1 = new Timer();
        private int left;   // 剩余秒数

        public Time_Count()
        {
            Label label2 = new Label();
            label2.Name = "label2";
            label2.Text = "分钟";
            label2.Location = new System.Drawing.Point(12, 15);
            label2.Size = new System.Drawing.Size(40, 20);
            textBox1.Name = "textBox1";
            textBox1.Text = "5";
            textBox1.Location = new System.Drawing.Point(56, 12);
            textBox1.Size = new System.Drawing.Size(60, 21);
            button1.Name = "button1";
            button1.Text = "开始";
            button1.Location = new System.Drawing.Point(124, 10);
            button1.Size = new System.Drawing.Size(70, 26);
            button1.Click += button1_Click;
            label1.Name = "label1";
            label1.Font = new System.Drawing.Font("微软雅黑", 28F);
            label1.Location = new System.Drawing.Point(12, 44);
            label1.Size = new System.Drawing.Size(182, 56);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Text = "00:00";
            Controls.Add(label2);
            Controls.Add(textBox1);
            Controls.Add(button1);
            Controls.Add(label1);
            ClientSize = new System.Drawing.Size(206, 110);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Time_Count";
            Text = "倒计时";
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            FormClosed += Time_Count_FormClosed;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (timer1.Enabled)
            {
                timer1.Stop();
                button1.Text = "开始";
                return;
            }
            // Fractions of a minute are allowed: 0.5 is 30 seconds.
            double minutes;
            if (!double.TryParse(textBox1.Text.Trim(), out minutes) || minutes <= 0)
            {
                MessageBox.Show("请输入分钟数");
                return;
            }
            left = (int)Math.Ceiling(minutes * 60);
            ShowLeft();
            timer1.Start();
            button1.Text = "停止";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            left--;
            ShowLeft();
            if (left <= 0)
            {
                timer1.Stop();
                button1.Text = "开始";
                MessageBox.Show("时间到");
            }
        }

        private void ShowLeft()
        {
            label1.Text = (left / 60).ToString("00") + ":" + (left % 60).ToString("00");
        }

        private void Time_Count_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Dispose();
            Globals.Ribbons.Ribbon1.button26.Enabled = true;
        }
    }
}
