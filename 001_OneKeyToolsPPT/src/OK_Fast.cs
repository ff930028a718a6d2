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
        private readonly ListBox listBox1 = new ListBox();

        public OK_Fast()
        {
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
            listBox1.Name = "listBox1";
            listBox1.Dock = DockStyle.Fill;
            listBox1.SelectedIndexChanged += listBox1_SelectedIndexChanged;
            Controls.Add(listBox1);
            ClientSize = new System.Drawing.Size(160, 320);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            TopMost = true;
            Name = "OK_Fast";
            Text = "快捷工具";
            FormClosed += OK_Fast_FormClosed;
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = listBox1.SelectedIndex;
            if (i < 0)
                return;
            // The choice is cleared, so the same tool can be chosen again.
            listBox1.SelectedIndex = -1;
            // A disabled button (its window is open) does nothing, as on the ribbon.
            if (buttons[i].Enabled)
                buttons[i].PerformClick();
        }

        private void OK_Fast_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button90.Enabled = true;
        }
    }
}
