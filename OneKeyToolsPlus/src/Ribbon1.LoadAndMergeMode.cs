using System;
using System.Collections.Generic;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace OneKeyToolsPlus
{
    public partial class Ribbon1
    {
        // One pane per document window, keyed by the window handle.
        Dictionary<int, CustomTaskPane> TaskPanels = new Dictionary<int, CustomTaskPane>();
        internal CustomTaskPane PPane;
        CustomTaskPane oldPPane;

        /// <summary>
        /// Takes the Application from the add-in, follows its selection and window changes, and
        /// restores the saved connector style and merge mode.
        /// </summary>
        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            app = Globals.ThisAddIn.Application;
            app.WindowSelectionChange += App_WindowSelectionChange;
            app.WindowActivate += App_WindowActivate;

            // Style 1 keeps the designer's label "肘形连接符".
            connectType = Properties.Settings.Default.connectType;
            if (connectType == 2)
            {
                button5.Label = "直线连接符";
            }
            else if (connectType == 3)
            {
                button5.Label = "曲线连接符";
            }

            bullmode = Properties.Settings.Default.bullMode;
            SetBullMode();
        }

        /// <summary>
        /// The merge mode buttons work as one choice: the one clicked becomes bullmode 0–4 and is
        /// saved at once.
        /// </summary>
        private void BullMode_Click(object sender, RibbonControlEventArgs e)
        {
            bullmode = Array.IndexOf(BullModes, sender);
            SetBullMode();
            Properties.Settings.Default.bullMode = bullmode;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The merge mode buttons, in bullmode order.
        /// </summary>
        private RibbonToggleButton[] BullModes => new[] { toggleButton2, toggleButton3, toggleButton4, toggleButton5, toggleButton6 };

        /// <summary>
        /// Checks only the button of the current bullmode.
        /// </summary>
        private void SetBullMode()
        {
            RibbonToggleButton[] modes = BullModes;
            for (int i = 0; i < modes.Length; i++)
            {
                modes[i].Checked = i == bullmode;
            }
        }

        /// <summary>
        /// Runs PowerPoint's merge command on the current selection: 1 union, 2 combine, 3
        /// fragment, 4 intersect, 5 subtract.
        /// </summary>
        private void BullBat(int op)
        {
            string[] commands = { "ShapesUnion", "ShapesCombine", "ShapesFragment", "ShapesIntersect", "ShapesSubtract" };
            app.CommandBars.ExecuteMso(commands[op - 1]);
        }

        private void Button6_Click(object sender, RibbonControlEventArgs e)
        {
            new PicTransparent().Show();
        }
    }
}
