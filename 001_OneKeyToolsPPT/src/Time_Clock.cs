using System;
using System.Windows.Forms;

namespace OneKeyTools_PPT
{
    // 时钟窗体：显示当前时间，每秒更新
    public class Time_Clock : Form
    {
        private readonly Label label1 = new Label();
        private readonly Timer timer1 = new Timer();

        public Time_Clock()
        {
            label1.Name = "label1";
            label1.Font = new System.Drawing.Font("微软雅黑", 28F);
            label1.Dock = DockStyle.Fill;
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label1.Text = DateTime.Now.ToString("HH:mm:ss");
            Controls.Add(label1);
            ClientSize = new System.Drawing.Size(220, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Time_Clock";
            Text = "时钟";
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            timer1.Start();
            FormClosed += Time_Clock_FormClosed;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            label1.Text = DateTime.Now.ToString("HH:mm:ss");
        }

        private void Time_Clock_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Dispose();
            Globals.Ribbons.Ribbon1.button25.Enabled = true;
        }
    }
}
