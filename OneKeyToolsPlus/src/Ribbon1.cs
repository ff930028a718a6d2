/*
 * Ribbon handlers for a PowerPoint add-in. Buttons build a grouped, 3D-styled grid of rounded
 * rectangles, turn a selection of shapes into a series of slides, cycle a saved connector style
 * and open two windows. Two application-event handlers keep state between calls. Selection changes
 * record an anchor shape so that a Shift selection extends over a z-order range. Window activation
 * drops that anchor and shows, hides or creates a task pane for the active window, stored in
 * TaskPanels by window handle. The pane's VisibleChanged handler and the toggle button keep each
 * other in step, and the saved PPane setting decides whether a pane opens on activation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace OneKeyToolsPlus
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        Application app;
        int bullmode;
        /// <summary>
        /// Connector style index that Button5_Click cycles through 1, 2 and 3 and saves to
        /// settings.
        /// </summary>
        int connectType;
        /// <summary>
        /// First shape of the selection range when no anchor is held, or the latest shape selected
        /// without Shift; a later Shift selection extends from it across z-order.
        /// </summary>
        Shape anchorShape;
        /// <summary>
        /// Set when the toggle button hides the pane and cleared when it shows it; window
        /// activation reads it to keep a hidden pane hidden.
        /// </summary>
        bool paneHiddenByUser;
        List<int> osl;
        // The windows opened from the ribbon, kept so that a click shows at most one of each.
        ReNew rn;
        AboutOKPlus about;
        private System.ComponentModel.IContainer components;
        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator2;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator3;

        private void Button1_Click(object sender, RibbonControlEventArgs e)
        {
            // This Selection object is read again at the grouping step, after the loop below has
            // changed what is selected.
            Selection sel = app.ActiveWindow.Selection;
            Shape newShape = ((Slide)app.ActiveWindow.View.Slide).Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle,
                0, 0, 160, 90);
            // The first adjustment of a rounded rectangle sets its corner rounding; 0.1 gives
            // small corners.
            newShape.Adjustments[1] = 0.1f;

            if (newShape.Line.Visible == MsoTriState.msoTrue)
            {
                newShape.Line.Visible = MsoTriState.msoFalse;
            }
            // Selecting the template with replace clears any earlier selection, so only the copies
            // added below join it.
            newShape.Select(MsoTriState.msoTrue);
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Cell (i, j) lands at (180 * j, 110 * i) from the template, since the shape
                    // is 160 by 90 with 20-point gaps; Select with msoFalse adds each copy to the
                    // selection.
                    Shape nsh = newShape.Duplicate()[1];
                    nsh.Left = newShape.Left + (newShape.Width + 20) * j;
                    nsh.Top = newShape.Top + (newShape.Height + 20) * i;
                    nsh.Select(MsoTriState.msoFalse);
                }
            }
            // Deleting the template leaves the 25 copies as the selection to group; the copy for
            // cell (0, 0) sits where the template was.
            newShape.Delete();
            Shape selshp = sel.ShapeRange.Group();

            // The grid is 5 * 160 + 4 * 20 = 880 wide and 5 * 90 + 4 * 20 = 530 high, and half of
            // each is taken from the slide's centre to centre the group.
            selshp.Left = app.ActivePresentation.PageSetup.SlideWidth / 2 - selshp.Width / 2;
            selshp.Top = app.ActivePresentation.PageSetup.SlideHeight / 2 - selshp.Height / 2;

            selshp.ThreeD.Visible = MsoTriState.msoTrue;
            selshp.ThreeD.SetPresetCamera(Microsoft.Office.Core.MsoPresetCamera.msoCameraPerspectiveFront);
            selshp.ThreeD.RotationX = 30;
            selshp.ThreeD.RotationY = 320;
            selshp.ThreeD.RotationZ = 330;
            selshp.ThreeD.FieldOfView = 30;
            selshp.ThreeD.PresetMaterial = Microsoft.Office.Core.MsoPresetMaterial.msoMaterialMatte2;
            selshp.ThreeD.Depth = 5;

            //add shadow
            selshp.Shadow.Visible = MsoTriState.msoTrue;
            selshp.Shadow.ForeColor.RGB = 0x000000;
            selshp.Shadow.Blur = 10;
            // An angle of 1.25π (225°) has cos and sin of about -0.707, so both offsets are about
            // -4.24, a shadow 6 points toward the upper left.
            selshp.Shadow.OffsetX = 6 * (float)Math.Cos(3.1415926535897931 * 1.25);
            selshp.Shadow.OffsetY = 6 * (float)Math.Sin(3.1415926535897931 * 1.25);
            selshp.Shadow.Transparency = 0.6F;
            //end add shadow
            selshp.Select(MsoTriState.msoTrue);
        }

        private void Button2_Click(object sender, RibbonControlEventArgs e)
        {
            // A closed form is disposed, so a new one is made; a form that is still open is left
            // as it is.
            if (rn == null || rn.IsDisposed)
            {
                rn = new ReNew();
                rn.Show();
            }
        }
        /// <summary>
        /// Tracks an anchor shape and, when a shape is selected with Shift held, adds every shape
        /// whose z-order position lies between the anchor and that shape, among the group's items
        /// when selecting inside a group, or among the slide's shapes otherwise.
        /// </summary>
        private void App_WindowSelectionChange(Selection Sel)
        {
            if (Sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange lsel = Sel.ShapeRange;
                // Inside a group, the group's selected items are used, so the anchor and the range
                // refer to items of that group.
                if (Sel.HasChildShapeRange)
                {
                    lsel = Sel.ChildShapeRange;
                }
                if (anchorShape == null)
                {
                    anchorShape = lsel[1];
                }
                else
                {
                    try
                    {
                        if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        {
                            Slide currentSlide = (Slide)app.ActiveWindow.View.Slide;

                            // For example, an anchor at z-order 3 and a shape at 7 select the
                            // shapes at 3, 4, 5, 6 and 7; equal positions mean the same shape, and
                            // nothing is added.
                            int smallerZ = Math.Min(lsel[1].ZOrderPosition, anchorShape.ZOrderPosition);
                            int biggerZ = Math.Max(lsel[1].ZOrderPosition, anchorShape.ZOrderPosition);
                            if (smallerZ != biggerZ)
                            {
                                // Select with msoFalse adds to the current selection, first the
                                // anchor and then each shape in the range.
                                anchorShape.Select(MsoTriState.msoFalse);
                                if (Sel.HasChildShapeRange)
                                {
                                    Shape gp = lsel[1].ParentGroup;
                                    for (int i = 1; i <= gp.GroupItems.Count; i++)
                                    {
                                        if (gp.GroupItems[i].ZOrderPosition >= smallerZ && gp.GroupItems[i].ZOrderPosition <= biggerZ)
                                        {
                                            gp.GroupItems[i].Select(MsoTriState.msoFalse);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 1; i <= currentSlide.Shapes.Count; i++)
                                    {
                                        if (currentSlide.Shapes[i].ZOrderPosition >= smallerZ && currentSlide.Shapes[i].ZOrderPosition <= biggerZ)
                                        {
                                            currentSlide.Shapes[i].Select(MsoTriState.msoFalse);
                                        }
                                    }
                                }
                                // After a range is added the anchor is cleared, so the next
                                // selection sets a new one.
                                anchorShape = null;
                            }
                        }
                        else
                        {
                            // A selection made without Shift moves the anchor to it.
                            anchorShape = lsel[1];
                        }
                    }
                    catch
                    {
                        // If any step above throws, the anchor is at least put back in the
                        // selection; an anchor that no longer exists is dropped.
                        try { anchorShape.Select(MsoTriState.msoFalse); }
                        catch { anchorShape = null; }
                    }
                }
            }
            else if (Sel.Type != PpSelectionType.ppSelectionText)
            {
                // With no shape selected (the anchor deleted, or another slide shown), the anchor
                // is dropped, so the next click records a new one.
                anchorShape = null;
            }
        }

        private void Button3_Click(object sender, RibbonControlEventArgs e)
        {
            if (about == null || about.IsDisposed)
            {
                about = new AboutOKPlus();
                about.Show();
            }
        }

        /// <summary>
        /// Shows or hides the active window's task pane; with Ctrl held, the click also flips and
        /// saves the PPane setting, which decides whether a pane opens by itself when a window is
        /// activated.
        /// </summary>
        private void ToggleButton1_Click(object sender, RibbonControlEventArgs e)
        {
            //Ctrl被按下的状态为true，没有被按下的状态为false
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (Properties.Settings.Default.PPane)
                {
                    Properties.Settings.Default.PPane = false;
                }
                else
                {
                    Properties.Settings.Default.PPane = true;
                }
                Properties.Settings.Default.Save();
            }
            // Panes are kept per document window, keyed by the window handle.
            var hwnd = Globals.ThisAddIn.Application.ActiveWindow.HWND;
            if (toggleButton1.Checked)
            {
                // TryGetValue writes into the PPane field, so on a hit PPane becomes this window's
                // pane.
                if (TaskPanels.TryGetValue(hwnd, out PPane))
                {
                    SetPPaneLocation();
                    PPane.Visible = true;
                }
                else
                {
                    PPane = Globals.ThisAddIn.CustomTaskPanes.Add(new PlusPane(), "便捷");
                    SetPPaneLocation();
                    PPane.Visible = true;
                    TaskPanels.Add(hwnd, PPane);
                    PPane.VisibleChanged += new EventHandler(Ppane_VisibleChanged);
                }
                paneHiddenByUser = false;
            }
            else
            {
                // Recorded so that a later activation, finding a stored pane while the button is
                // off, keeps that pane hidden.
                paneHiddenByUser = true;
                PPane.Visible = false;
            }
        }
        /// <summary>
        /// On a window change, drops the anchor and carries the pane state to the new window: once
        /// a pane exists it is shown, created or left as the user set it, and before any pane
        /// exists the saved PPane setting may check the button and create one.
        /// </summary>
        private void App_WindowActivate(Presentation Pres, DocumentWindow Wn)
        {
            var hwnd = Globals.ThisAddIn.Application.ActiveWindow.HWND;
            // A Shift-click anchor from the window left behind is dropped.
            anchorShape = null;
            if (PPane != null)
            {
                if (toggleButton1.Checked)
                {
                    // A failed TryGetValue below sets PPane to null, so the current pane is kept
                    // in oldPPane first.
                    oldPPane = PPane;
                    if (TaskPanels.TryGetValue(hwnd, out PPane))
                    {
                        SetPPaneLocation();
                        PPane.Visible = true;
                    }
                    else
                    {
                        // The previous window's pane is hidden before a pane is made for this
                        // window.
                        if (PPane == null && oldPPane != null)
                        {
                            PPane = oldPPane;
                            PPane.Visible = false;
                            oldPPane = null;
                        }
                        PPane = Globals.ThisAddIn.CustomTaskPanes.Add(new PlusPane(), "便捷");
                        SetPPaneLocation();
                        PPane.VisibleChanged += new EventHandler(Ppane_VisibleChanged);
                        PPane.Visible = true;
                        TaskPanels.Add(hwnd, PPane);
                    }
                }
                else
                {
                    // With the button off, a stored pane follows paneHiddenByUser; if none is
                    // stored, TryGetValue leaves PPane null and the next activation takes the
                    // settings branch.
                    if (TaskPanels.TryGetValue(hwnd, out PPane))
                    {
                        if (paneHiddenByUser)
                        {
                            PPane.Visible = false;
                        }
                        else
                        {
                            PPane.Visible = true;
                        }
                    }
                }
            }
            else if (Properties.Settings.Default.PPane)
            {
                // Activation does not reopen a pane the user hid; the button's current state
                // decides instead.
                if (!paneHiddenByUser)
                {
                    toggleButton1.Checked = true;
                }
                if (toggleButton1.Checked)
                {
                    if (!TaskPanels.TryGetValue(hwnd, out PPane))
                    {
                        PPane = Globals.ThisAddIn.CustomTaskPanes.Add(new PlusPane(), "便捷");
                        SetPPaneLocation();
                        PPane.VisibleChanged += new EventHandler(Ppane_VisibleChanged);
                        PPane.Visible = true;
                        TaskPanels.Add(hwnd, PPane);
                    }
                }
            }
        }

        /// <summary>
        /// Docks the current PPane by the saved PPanelLocation: 0 (left) and 1 (right) take the
        /// saved width, 2 (top) and 3 (bottom) the saved height, and any other value leaves
        /// position and size unchanged. PPane must be set before the call.
        /// </summary>
        private void SetPPaneLocation()
        {
            if (Properties.Settings.Default.PPanelLocation == 0)
            {
                PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionLeft;
                PPane.Width = Properties.Settings.Default.ppWidth;
            }
            else if (Properties.Settings.Default.PPanelLocation == 1)
            {
                PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionRight;
                PPane.Width = Properties.Settings.Default.ppWidth;
            }
            else if (Properties.Settings.Default.PPanelLocation == 2)
            {
                PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionTop;
                PPane.Height = Properties.Settings.Default.ppHeight;
            }
            else if (Properties.Settings.Default.PPanelLocation == 3)
            {
                PPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionBottom;
                PPane.Height = Properties.Settings.Default.ppHeight;
            }
        }
        /// <summary>
        /// Keeps the ribbon button in step with the pane, for example unchecking it when the pane
        /// is closed from its own title bar; it reads the PPane field rather than sender, so it
        /// reports whichever pane PPane refers to at that moment.
        /// </summary>
        void Ppane_VisibleChanged(object sender, EventArgs e)
        {
            Globals.Ribbons.Ribbon1.toggleButton1.Checked = PPane.Visible;
        }

        /// <summary>
        /// Turns a selection of N shapes into N slides. The first is a copy of the current slide as
        /// it is, and each later one copies the slide after shape 1 has swapped position and text
        /// with shape i. All copies go right after the original, which is then deleted.
        /// </summary>
        private void Button4_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes && sel.ShapeRange.Count > 1)
            {
                ShapeRange selshp = sel.ShapeRange;
                Slide currentSlide = (Slide)app.ActiveWindow.View.Slide;
                Slide newSlide = currentSlide.Duplicate()[1];
                newSlide.MoveTo(currentSlide.SlideIndex + 1);
                // Swaps build on each other. With A, B and C at p1, p2 and p3 holding texts a, b
                // and c, step 2 puts B at p1 with a and A at p2 with b, and step 3 puts C at p2
                // with b and A at p3 with c. Each place keeps its text while the shapes move.
                for (int i = 2; i <= selshp.Count; i++)
                {
                    float left = selshp[1].Left;
                    float top = selshp[1].Top;
                    selshp[1].Left = selshp[i].Left;
                    selshp[1].Top = selshp[i].Top;
                    selshp[i].Left = left;
                    selshp[i].Top = top;

                    // For a group, text is swapped item by item with the item at the same index j
                    // in shape 1, for each item of shape i that holds text.
                    if (selshp[i].Type == MsoShapeType.msoGroup)
                    {
                        for (int j = 1; j <= selshp[i].GroupItems.Count; j++)
                        {
                            Shape itmp = selshp[i].GroupItems[j];
                            if (itmp.HasTextFrame == MsoTriState.msoTrue && itmp.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                string ttmp = selshp[1].GroupItems[j].TextFrame2.TextRange.Text;
                                selshp[1].GroupItems[j].TextFrame2.TextRange.Text = selshp[i].GroupItems[j].TextFrame2.TextRange.Text;
                                selshp[i].GroupItems[j].TextFrame2.TextRange.Text = ttmp;
                            }
                        }
                    }
                    else if (selshp[i].HasTextFrame == MsoTriState.msoTrue && selshp[i].TextFrame2.HasText == MsoTriState.msoTrue)
                    {
                        string ttmp = selshp[1].TextFrame2.TextRange.Text;
                        selshp[1].TextFrame2.TextRange.Text = selshp[i].TextFrame2.TextRange.Text;
                        selshp[i].TextFrame2.TextRange.Text = ttmp;
                    }
                    newSlide = currentSlide.Duplicate()[1];
                    // The copy from step i goes to SlideIndex + i, so the copies stay in step
                    // order after the first one at SlideIndex + 1.
                    newSlide.MoveTo(currentSlide.SlideIndex + i);
                }
                // Deleting the original leaves N slides in its place: the first copy plus one for
                // each shape from 2 to N.
                currentSlide.Delete();

            }
            else
            {
                MessageBox.Show("请选中至少2个图形");
            }
        }

        /// <summary>
        /// Moves connectType through 1, 2 and 3 and back to 1. From 3 it becomes 4 and falls to the
        /// reset, and from 0 or any other value it lands on 1. The label names the chosen
        /// connector, and the value is saved.
        /// </summary>
        private void Button5_Click(object sender, RibbonControlEventArgs e)
        {
            connectType++;
            if (connectType == 2)
            {
                button5.Label = "直线连接符";
            }
            else if (connectType == 3)
            {
                button5.Label = "曲线连接符";
            }
            else
            {
                connectType = 1;
                button5.Label = "肘形连接符";
            }
            Properties.Settings.Default.connectType = connectType;
            Properties.Settings.Default.Save();
        }
    }
}
