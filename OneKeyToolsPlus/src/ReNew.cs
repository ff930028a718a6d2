/*
 * Clears chosen visual effects from whole slides in the active PowerPoint window. Seven check
 * boxes choose which effects to clear. The first button works on the shapes themselves: their
 * shadow, reflection, glow, soft edge and 3D. The second button works on text formatting: the same
 * effects, plus bold and italic, and bold and italic in table cells. Both handlers read the live
 * selection through the shared application object and act only when slides are selected. They also
 * visit the items of each group. Each effect is read before it is written, except bold and italic,
 * so shapes that have none of the checked effects are not written to.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace OneKeyToolsPlus
{
    /// <summary>
    /// Nothing is stored between clicks, so each click reads the check boxes and the current
    /// selection again.
    /// </summary>
    public class ReNew : FormPlus
    {
        /// <summary>
        /// The field is set once, when the form is constructed. Both click handlers use it to reach
        /// the active window's selection.
        /// </summary>
        private readonly Application app = Globals.ThisAddIn.Application;

        /// <summary>
        /// The buttons and check boxes are created with this container in InitializeComponent.
        /// Dispose releases the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Runs ButtonDark1_Click, which clears effects on shapes and not on their text.
        /// </summary>
        private ButtonDark buttonDark1;
        /// <summary>
        /// checkBoxPlus1 to 7 map, in order, to shadow, reflection, glow, soft edge, 3D, bold and
        /// italic, as their Text values show.
        /// </summary>
        private CheckBoxPlus checkBoxPlus1;
        private CheckBoxPlus checkBoxPlus2;
        private CheckBoxPlus checkBoxPlus3;
        private CheckBoxPlus checkBoxPlus4;
        /// <summary>
        /// checkBoxPlus5 means 3D. In the shape handler it also applies to charts. In the text
        /// handler it acts on the text frame's 3D.
        /// </summary>
        private CheckBoxPlus checkBoxPlus5;
        /// <summary>
        /// Runs ButtonLight1_Click, which works on text formatting.
        /// </summary>
        private ButtonLight buttonLight1;
        /// <summary>
        /// checkBoxPlus6 and checkBoxPlus7 are read only by ButtonLight1_Click. The shape handler
        /// ignores them.
        /// </summary>
        private CheckBoxPlus checkBoxPlus6;
        private CheckBoxPlus checkBoxPlus7;

        // Constructor for ReNew form
        public ReNew()
        {
            // Builds the controls and hooks up Load and both Click handlers. No PowerPoint object
            // is touched until a button is clicked.
            InitializeComponent();
        }

        // Event handler for buttonDark1 button click
        private void ButtonDark1_Click(object sender, EventArgs e)
        {
            // Both buttons act only when whole slides are selected. A shape or text selection only
            // shows a message.
            Selection sel = app.ActiveWindow.Selection;
            // SlideRange is read only in this branch. For example, three selected slides give
            // three passes of the outer loop below.
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                // Every shape on every selected slide is visited, not just selected shapes.
                foreach (_Slide slide in sel.SlideRange)
                {
                    // Iterate through shapes on each slide
                    foreach (Shape shape in slide.Shapes)
                    {
                        // Check if the shape type is eligible for modification
                        if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform ||
                            shape.Type == MsoShapeType.msoTextBox || shape.Type == MsoShapeType.msoPicture ||
                            shape.Type == MsoShapeType.msoGroup)
                        {
                            // Apply changes based on selected checkboxes
                            if (checkBoxPlus4.Checked && (shape.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone ||
                                shape.SoftEdge.Radius != 0))
                            {
                                // Only the type is written. The radius is not set to zero.
                                shape.SoftEdge.Type = MsoSoftEdgeType.msoSoftEdgeTypeNone;
                            }
                            // Reflection is written only when its type is something other than
                            // none, so a shape with no reflection gets no write.
                            if (checkBoxPlus2.Checked && shape.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                            {
                                shape.Reflection.Type = MsoReflectionType.msoReflectionTypeNone;
                            }
                            // Glow is cleared by setting its radius to zero, not through a type
                            // value.
                            if (checkBoxPlus3.Checked && shape.Glow.Radius != 0)
                            {
                                // After this write the radius reads as 0, so a second click with
                                // the same boxes checked finds nothing to clear.
                                shape.Glow.Radius = 0;
                            }
                            // 3D counts as present only when Visible is exactly msoTrue. Any other
                            // state is left as it is.
                            if (checkBoxPlus5.Checked && shape.ThreeD.Visible == MsoTriState.msoTrue)
                            {
                                shape.ThreeD.Visible = MsoTriState.msoFalse;
                            }
                            // Shadow uses the same Visible test as 3D.
                            if (checkBoxPlus1.Checked && shape.Shadow.Visible == MsoTriState.msoTrue)
                            {
                                shape.Shadow.Visible = MsoTriState.msoFalse;
                            }
                        }
                        // Handle group shapes
                        if (shape.Type == MsoShapeType.msoGroup)
                        {
                            // Only direct members of the group are examined here.
                            foreach (Shape item in shape.GroupItems)
                            {
                                // Apply changes to grouped shapes
                                if (item.Type == MsoShapeType.msoAutoShape || item.Type == MsoShapeType.msoFreeform ||
                                    item.Type == MsoShapeType.msoTextBox || item.Type == MsoShapeType.msoPicture)
                                {
                                    // Application of visual changes to grouped items
                                    if (checkBoxPlus4.Checked && (item.SoftEdge.Type != MsoSoftEdgeType.msoSoftEdgeTypeNone ||
                                        item.SoftEdge.Radius != 0))
                                    {
                                        // The test above is the same as for top-level shapes:
                                        // either a set type or a nonzero radius counts as a soft
                                        // edge being present.
                                        item.SoftEdge.Type = MsoSoftEdgeType.msoSoftEdgeTypeNone;
                                    }
                                    if (checkBoxPlus2.Checked && item.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                                    {
                                        item.Reflection.Type = MsoReflectionType.msoReflectionTypeNone;
                                    }
                                    if (checkBoxPlus3.Checked && item.Glow.Radius != 0)
                                    {
                                        item.Glow.Radius = 0;
                                    }
                                    if (checkBoxPlus5.Checked && item.ThreeD.Visible == MsoTriState.msoTrue)
                                    {
                                        item.ThreeD.Visible = MsoTriState.msoFalse;
                                    }
                                    if (checkBoxPlus1.Checked && item.Shadow.Visible == MsoTriState.msoTrue)
                                    {
                                        item.Shadow.Visible = MsoTriState.msoFalse;
                                    }
                                }
                                // Charts inside groups get only 3D, glow and shadow cleared. Soft
                                // edge and reflection are not touched on them.
                                if (item.Type == MsoShapeType.msoChart)
                                {
                                    // A chart item is not in the type list above, so this block is
                                    // the only place a chart inside a group is changed.
                                    if (checkBoxPlus5.Checked && item.ThreeD.Visible == MsoTriState.msoTrue)
                                    {
                                        item.ThreeD.Visible = MsoTriState.msoFalse;
                                    }
                                    if (checkBoxPlus3.Checked && item.Glow.Radius != 0)
                                    {
                                        item.Glow.Radius = 0;
                                    }
                                    if (checkBoxPlus1.Checked && item.Shadow.Visible == MsoTriState.msoTrue)
                                    {
                                        item.Shadow.Visible = MsoTriState.msoFalse;
                                    }
                                }
                            }
                        }
                        // Handle tables and charts specifically
                        if (shape.Type == MsoShapeType.msoTable)
                        {
                            // Reflection is rewritten only when it has a single real type. Mixed
                            // values are skipped.
                            if (checkBoxPlus2.Checked && shape.Reflection.Type != MsoReflectionType.msoReflectionTypeNone &&
                                shape.Reflection.Type != MsoReflectionType.msoReflectionTypeMixed)
                            {
                                // Tables get only reflection and shadow cleared. Glow, soft edge
                                // and 3D on a table stay as they are, even when those boxes are
                                // checked.
                                shape.Reflection.Type = MsoReflectionType.msoReflectionTypeNone;
                            }
                            if (checkBoxPlus1.Checked && shape.Shadow.Visible == MsoTriState.msoTrue)
                            {
                                shape.Shadow.Visible = MsoTriState.msoFalse;
                            }
                        }
                        // Top-level charts get glow, shadow and 3D cleared, the same set as charts
                        // inside groups.
                        if (shape.Type == MsoShapeType.msoChart)
                        {
                            if (checkBoxPlus3.Checked && shape.Glow.Radius != 0)
                            {
                                shape.Glow.Radius = 0;
                            }
                            if (checkBoxPlus1.Checked && shape.Shadow.Visible == MsoTriState.msoTrue)
                            {
                                shape.Shadow.Visible = MsoTriState.msoFalse;
                            }
                            // msoChart is missing from the first type list, so this block is the
                            // only place a top-level chart is changed.
                            if (checkBoxPlus5.Checked && shape.ThreeD.Visible == MsoTriState.msoTrue)
                            {
                                shape.ThreeD.Visible = MsoTriState.msoFalse;
                            }
                        }
                    }
                }
            }
            else MessageBox.Show("请选中幻灯片");
        }

        // Event handler for buttonLight1 button click
        private void ButtonLight1_Click(object sender, EventArgs e)
        {
            // The selection check and the walk over slides match ButtonDark1_Click. The type list
            // below also includes placeholders, so slide placeholders holding text are cleaned
            // too.
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (_Slide slide in sel.SlideRange)
                {
                    // Iterate through shapes on each slide
                    foreach (Shape shape in slide.Shapes)
                    {
                        // Check if the shape type is eligible for modification
                        if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform ||
                            shape.Type == MsoShapeType.msoTextBox || shape.Type == MsoShapeType.msoPicture ||
                            shape.Type == MsoShapeType.msoGroup || shape.Type == MsoShapeType.msoPlaceholder)
                        {
                            // Apply changes to shapes with text
                            if (shape.HasTextFrame == MsoTriState.msoTrue && shape.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                // On text, soft edge is a single SoftEdgeFormat value on the font.
                                // It is compared with none directly, not through the type and
                                // radius pair used on shapes.
                                if (checkBoxPlus4.Checked && shape.TextFrame2.TextRange.Font.SoftEdgeFormat != MsoSoftEdgeType.msoSoftEdgeTypeNone)
                                {
                                    shape.TextFrame2.TextRange.Font.SoftEdgeFormat = MsoSoftEdgeType.msoSoftEdgeTypeNone;
                                }
                                // Font values are read over the whole TextRange. A mixed value
                                // across runs is not none, so it also leads to the write, which
                                // covers all runs.
                                if (checkBoxPlus2.Checked && shape.TextFrame2.TextRange.Font.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                                {
                                    shape.TextFrame2.TextRange.Font.Reflection.Type = MsoReflectionType.msoReflectionTypeNone;
                                }
                                // Text glow is cleared the same way as shape glow, by setting the
                                // radius to 0.
                                if (checkBoxPlus3.Checked && shape.TextFrame2.TextRange.Font.Glow.Radius != 0)
                                {
                                    shape.TextFrame2.TextRange.Font.Glow.Radius = 0;
                                }
                                // 3D is read from the text frame, not from the font, unlike the
                                // other text effects.
                                if (checkBoxPlus5.Checked && shape.TextFrame2.ThreeD.Visible == MsoTriState.msoTrue)
                                {
                                    shape.TextFrame2.ThreeD.Visible = MsoTriState.msoFalse;
                                }
                                if (checkBoxPlus1.Checked && shape.TextFrame2.TextRange.Font.Shadow.Visible == MsoTriState.msoTrue)
                                {
                                    shape.TextFrame2.TextRange.Font.Shadow.Visible = MsoTriState.msoFalse;
                                }
                                // Bold and italic are forced off without a prior check, so mixed
                                // runs become plain in one write.
                                if (checkBoxPlus6.Checked)
                                {
                                    shape.TextFrame2.TextRange.Font.Bold = MsoTriState.msoFalse;
                                }
                                if (checkBoxPlus7.Checked)
                                {
                                    shape.TextFrame2.TextRange.Font.Italic = MsoTriState.msoFalse;
                                }
                            }
                        }
                        // Handle tables
                        if (shape.HasTable == MsoTriState.msoTrue)
                        {
                            // A table is found through HasTable, not through the type list above.
                            // Here only bold and italic are written, one cell at a time. Glow,
                            // shadow and the other effects on table text are not cleared.
                            int r = shape.Table.Rows.Count;
                            int c = shape.Table.Columns.Count;
                            if (checkBoxPlus6.Checked)
                            {
                                // Rows and cells are indexed from 1, so the loops run from 1 to
                                // the count inclusive. For example, a 2x3 table writes six cells.
                                for (int i = 1; i <= r; i++)
                                {
                                    for (int j = 1; j <= c; j++)
                                    {
                                        // There is no HasText check, so every cell is written,
                                        // empty cells included.
                                        shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.Font.Bold =
                                            MsoTriState.msoFalse;
                                    }
                                }
                            }
                            // Italic walks the whole table again. With both boxes checked, a 2x3
                            // table is walked twice, for twelve writes in all.
                            if (checkBoxPlus7.Checked)
                            {
                                for (int i = 1; i <= r; i++)
                                {
                                    for (int j = 1; j <= c; j++)
                                    {
                                        shape.Table.Rows[i].Cells[j].Shape.TextFrame2.TextRange.Font.Italic =
                                            MsoTriState.msoFalse;
                                    }
                                }
                            }
                        }
                        // Handle group shapes with text
                        if (shape.Type == MsoShapeType.msoGroup)
                        {
                            // Group members with text get the same treatment as top-level shapes,
                            // minus tables.
                            foreach (Shape item in shape.GroupItems)
                            {
                                // Apply changes to grouped shapes
                                if (item.Type == MsoShapeType.msoAutoShape || item.Type == MsoShapeType.msoFreeform ||
                                    item.Type == MsoShapeType.msoTextBox || item.Type == MsoShapeType.msoPicture ||
                                    item.Type == MsoShapeType.msoPlaceholder)
                                {
                                    // Application of visual changes to grouped items
                                    if (item.HasTextFrame == MsoTriState.msoTrue &&
                                        item.TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        // Application of visual changes to individual grouped items
                                        if (checkBoxPlus4.Checked && item.TextFrame2.TextRange.Font.SoftEdgeFormat != MsoSoftEdgeType.msoSoftEdgeTypeNone)
                                        {
                                            item.TextFrame2.TextRange.Font.SoftEdgeFormat = MsoSoftEdgeType.msoSoftEdgeTypeNone;
                                        }
                                        if (checkBoxPlus2.Checked && item.TextFrame2.TextRange.Font.Reflection.Type != MsoReflectionType.msoReflectionTypeNone)
                                        {
                                            item.TextFrame2.TextRange.Font.Reflection.Type = MsoReflectionType.msoReflectionTypeNone;
                                        }
                                        if (checkBoxPlus3.Checked && item.TextFrame2.TextRange.Font.Glow.Radius != 0)
                                        {
                                            item.TextFrame2.TextRange.Font.Glow.Radius = 0;
                                        }
                                        // As at top level, 3D is read and cleared through the
                                        // item's text frame and not through its font.
                                        if (checkBoxPlus5.Checked && item.TextFrame2.ThreeD.Visible == MsoTriState.msoTrue)
                                        {
                                            item.TextFrame2.ThreeD.Visible = MsoTriState.msoFalse;
                                        }
                                        if (checkBoxPlus1.Checked && item.TextFrame2.TextRange.Font.Shadow.Visible == MsoTriState.msoTrue)
                                        {
                                            item.TextFrame2.TextRange.Font.Shadow.Visible = MsoTriState.msoFalse;
                                        }
                                        // Bold and italic are forced off here too, without a check
                                        // first. A table inside a group is never visited, because
                                        // msoTable is not in the type list above and HasTable is
                                        // checked only for top-level shapes.
                                        if (checkBoxPlus6.Checked)
                                        {
                                            item.TextFrame2.TextRange.Font.Bold = MsoTriState.msoFalse;
                                        }
                                        if (checkBoxPlus7.Checked)
                                        {
                                            item.TextFrame2.TextRange.Font.Italic = MsoTriState.msoFalse;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else MessageBox.Show("请选中幻灯片");
        }

        // Load settings and apply themes
        private void ReNew_Load(object sender, EventArgs e)
        {
            // The saved DarkMode setting is applied to the form and its controls each time the
            // window loads.
            DarkModeChange dk = new DarkModeChange();
            dk.DarkThemeForm(this, Properties.Settings.Default.DarkMode);
            dk.DarkTheme(this, Properties.Settings.Default.DarkMode);
        }

        /// <summary>
        /// Releases the container, and with it the controls registered in it, before the base form
        /// does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the managed container is left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates each control with the shared container and sets its layout and text. It then
        /// wires the two Click handlers and Load, and adds the controls to the form. The
        /// SetChildIndex calls at the end set the stacking order of the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonDark1 = new ButtonDark(this.components);
            this.checkBoxPlus1 = new CheckBoxPlus(this.components);
            this.checkBoxPlus2 = new CheckBoxPlus(this.components);
            this.checkBoxPlus3 = new CheckBoxPlus(this.components);
            this.checkBoxPlus4 = new CheckBoxPlus(this.components);
            this.checkBoxPlus5 = new CheckBoxPlus(this.components);
            this.buttonLight1 = new ButtonLight(this.components);
            this.checkBoxPlus6 = new CheckBoxPlus(this.components);
            this.checkBoxPlus7 = new CheckBoxPlus(this.components);
            this.SuspendLayout();
            // 
            // buttonDark1
            // 
            this.buttonDark1.BackColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonDark1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonDark1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDark1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonDark1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.buttonDark1.Location = new System.Drawing.Point(27, 133);
            this.buttonDark1.Name = "buttonDark1";
            this.buttonDark1.Size = new System.Drawing.Size(169, 32);
            this.buttonDark1.TabIndex = 1;
            this.buttonDark1.Text = "规整图形";
            this.buttonDark1.UseVisualStyleBackColor = false;
            this.buttonDark1.Click += new System.EventHandler(this.ButtonDark1_Click);
            // 
            // checkBoxPlus1
            // 
            this.checkBoxPlus1.AutoSize = true;
            this.checkBoxPlus1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus1.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus1.Location = new System.Drawing.Point(27, 49);
            this.checkBoxPlus1.Name = "checkBoxPlus1";
            this.checkBoxPlus1.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus1.TabIndex = 2;
            this.checkBoxPlus1.Text = "阴影";
            this.checkBoxPlus1.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus2
            // 
            this.checkBoxPlus2.AutoSize = true;
            this.checkBoxPlus2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus2.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus2.Location = new System.Drawing.Point(90, 49);
            this.checkBoxPlus2.Name = "checkBoxPlus2";
            this.checkBoxPlus2.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus2.TabIndex = 2;
            this.checkBoxPlus2.Text = "映像";
            this.checkBoxPlus2.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus3
            // 
            this.checkBoxPlus3.AutoSize = true;
            this.checkBoxPlus3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus3.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus3.Location = new System.Drawing.Point(153, 49);
            this.checkBoxPlus3.Name = "checkBoxPlus3";
            this.checkBoxPlus3.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus3.TabIndex = 2;
            this.checkBoxPlus3.Text = "发光";
            this.checkBoxPlus3.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus4
            // 
            this.checkBoxPlus4.AutoSize = true;
            this.checkBoxPlus4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus4.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus4.Location = new System.Drawing.Point(27, 76);
            this.checkBoxPlus4.Name = "checkBoxPlus4";
            this.checkBoxPlus4.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus4.TabIndex = 2;
            this.checkBoxPlus4.Text = "柔边";
            this.checkBoxPlus4.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus5
            // 
            this.checkBoxPlus5.AutoSize = true;
            this.checkBoxPlus5.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus5.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus5.Location = new System.Drawing.Point(90, 76);
            this.checkBoxPlus5.Name = "checkBoxPlus5";
            this.checkBoxPlus5.Size = new System.Drawing.Size(51, 21);
            this.checkBoxPlus5.TabIndex = 2;
            this.checkBoxPlus5.Text = "三维";
            this.checkBoxPlus5.UseVisualStyleBackColor = true;
            // 
            // buttonLight1
            // 
            this.buttonLight1.BackColor = System.Drawing.Color.Transparent;
            this.buttonLight1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLight1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLight1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonLight1.ForeColor = System.Drawing.Color.FromArgb(183, 71, 42);
            this.buttonLight1.Location = new System.Drawing.Point(27, 172);
            this.buttonLight1.Name = "buttonLight1";
            this.buttonLight1.Size = new System.Drawing.Size(169, 32);
            this.buttonLight1.TabIndex = 3;
            this.buttonLight1.Text = "规整文本";
            this.buttonLight1.UseVisualStyleBackColor = true;
            this.buttonLight1.Click += new System.EventHandler(this.ButtonLight1_Click);
            // 
            // checkBoxPlus6
            // 
            this.checkBoxPlus6.AutoSize = true;
            this.checkBoxPlus6.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus6.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus6.Location = new System.Drawing.Point(27, 103);
            this.checkBoxPlus6.Name = "checkBoxPlus6";
            this.checkBoxPlus6.Size = new System.Drawing.Size(83, 21);
            this.checkBoxPlus6.TabIndex = 2;
            this.checkBoxPlus6.Text = "粗体(文本)";
            this.checkBoxPlus6.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlus7
            // 
            this.checkBoxPlus7.AutoSize = true;
            this.checkBoxPlus7.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.checkBoxPlus7.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.checkBoxPlus7.Location = new System.Drawing.Point(116, 103);
            this.checkBoxPlus7.Name = "checkBoxPlus7";
            this.checkBoxPlus7.Size = new System.Drawing.Size(83, 21);
            this.checkBoxPlus7.TabIndex = 2;
            this.checkBoxPlus7.Text = "斜体(文本)";
            this.checkBoxPlus7.UseVisualStyleBackColor = true;
            // 
            // ReNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 227);
            this.Controls.Add(this.buttonLight1);
            this.Controls.Add(this.checkBoxPlus5);
            this.Controls.Add(this.checkBoxPlus7);
            this.Controls.Add(this.checkBoxPlus6);
            this.Controls.Add(this.checkBoxPlus4);
            this.Controls.Add(this.checkBoxPlus3);
            this.Controls.Add(this.checkBoxPlus2);
            this.Controls.Add(this.checkBoxPlus1);
            this.Controls.Add(this.buttonDark1);
            this.Name = "ReNew";
            this.Text = "形文规整";
            this.Load += new System.EventHandler(this.ReNew_Load);
            this.Controls.SetChildIndex(this.buttonDark1, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus1, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus2, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus3, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus4, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus6, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus7, 0);
            this.Controls.SetChildIndex(this.checkBoxPlus5, 0);
            this.Controls.SetChildIndex(this.buttonLight1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
