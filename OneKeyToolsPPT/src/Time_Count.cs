/*
 * Counts down from the number of minutes typed in the box and shows minutes:seconds. The button
 * toggles. While the timer runs, a click stops it and the remaining time stays shown, but the next
 * start reads the box again. Otherwise a click validates the box, sets left and starts the timer.
 * Each tick removes a second, redraws through ShowLeft, and at zero stops and shows a message.
 */
using System;
using System.Windows.Forms;

namespace OneKeyTools_PPT
{
    // 倒计时窗体：输入分钟数，开始/停止，显示剩余时间（分:秒），到零时提示
    public class Time_Count : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private int left;   // 剩余秒数

        public Time_Count()
        {
            InitializeComponent();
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
            // Rounding up keeps any positive input at one second or more. For example, 1.25 gives
            // 75, and 0.01 gives 0.6, which becomes 1.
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
                // The timer stops before the modal message box, so ticks cannot keep firing while
                // it is open and drive left below zero.
                timer1.Stop();
                button1.Text = "开始";
                MessageBox.Show("时间到");
            }
        }

        private void ShowLeft()
        {
            // For example, left 75 shows "01:15", and 7500 (125 minutes) shows "125:00".
            label1.Text = (left / 60).ToString("00") + ":" + (left % 60).ToString("00");
        }

        private void Time_Count_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button26.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 20);
            this.label2.Text = "分钟";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(56, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(60, 21);
            this.textBox1.Text = "5";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(124, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 26);
            this.button1.Text = "开始";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 28F);
            this.label1.Location = new System.Drawing.Point(12, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 56);
            this.label1.Text = "00:00";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Time_Count
            // 
            this.ClientSize = new System.Drawing.Size(206, 110);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Time_Count";
            this.Text = "倒计时";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Time_Count_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
