/*
 * A top-most list of every ribbon button, shown by label, that runs the chosen button's click
 * handler. The constructor fills the buttons list and the list box in the same order, so a list
 * index is also an index into buttons. Closing the form re-enables the ribbon's button90.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Office.Tools.Ribbon;

namespace OneKeyTools_PPT
{
    // 快捷工具窗体：按标签列出功能区的按钮，选中一个即像点击该按钮一样运行
    public class OK_Fast : Form
    {
        private readonly List<RibbonButton> buttons = new List<RibbonButton>();
        private System.Windows.Forms.ListBox listBox1;

        public OK_Fast()
        {
            InitializeComponent();
            foreach (RibbonTab tab in Globals.Ribbons.Ribbon1.Tabs)
                foreach (RibbonGroup group in tab.Groups)
                    foreach (RibbonControl item in group.Items)
                    {
                        RibbonButton button = item as RibbonButton;
                        if (button != null && !(item is RibbonCheckBox))
                        {
                            buttons.Add(button);
                            listBox1.Items.Add(button.Label);
                        }
                    }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = listBox1.SelectedIndex;
            if (i < 0)
                return;
            // The choice is cleared, so the same tool can be chosen again.
            listBox1.SelectedIndex = -1;
            // A disabled button (its window is open) does nothing, as on the ribbon. Otherwise Ribbon1's own
            // handler <Name>_Click runs; a button without one (选项) does nothing.
            if (buttons[i].Enabled)
                typeof(Ribbon1).GetMethod(buttons[i].Name + "_Click")?.Invoke(Globals.Ribbons.Ribbon1, new object[] { buttons[i], null });
        }

        private void OK_Fast_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button90.Enabled = true;
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // OK_Fast
            // 
            this.ClientSize = new System.Drawing.Size(160, 320);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "OK_Fast";
            this.Text = "快捷工具";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OK_Fast_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
