/*
 * Rearranges the current PowerPoint selection and manages guides, working through the host
 * application object held in app. Each shape handler reads the active window's selection, switches
 * to the child shape range when shapes inside a group are selected, and writes Left and Top one
 * item at a time in range index order, so earlier writes feed later calculations. The distribute
 * handlers space the middle items evenly between fixed first and last items, and the follow
 * handlers chain items edge to edge. The guide handlers add or remove guides in the presentation
 * or in the current slide's layout, depending on Ctrl and Shift. The guide count typed in
 * textBoxPlus4 is read by GuidesHalve on every run and saved to settings when Enter is pressed in
 * that box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

namespace OneKeyToolsPlus
{
    public partial class PlusPane : UserControl
    {
		// Shape型确定间距分布对齐
		private void HdistributeAlign(object sender, EventArgs e)
		{
			// Distributes items horizontally so the gaps between neighbours are equal, keeping the
			// first and last items in range index order fixed and moving only those between. It
			// works on three or more selected shapes, or on the members of one selected group that
			// has at least three.
			Selection sels = this.app.ActiveWindow.Selection;
            // Any selection other than shapes, such as text or slides, stops here with a prompt.
            if (sels.Type != PpSelectionType.ppSelectionShapes)
			{
				MessageBox.Show("请至少选择三个形状");
			}
			else
			{
				ShapeRange shpr = sels.ShapeRange;
                // When shapes inside a group are selected, the child range is used, so only those
                // shapes move and not the whole group.
                if (sels.HasChildShapeRange)
                    shpr = sels.ChildShapeRange;
                else
                    shpr = sels.ShapeRange;
                // One item must be a group whose members are distributed, two items are too few,
                // and three or more are distributed directly.
                int shprc = shpr.Count;
                if (shprc == 1)
                {
                    // The && keeps GroupItems from being read on a shape that is not a group. This
                    // branch repeats the range algorithm further below on GroupItems, with the
                    // first and last member as fixed ends.
                    if (shpr[1].Type == MsoShapeType.msoGroup && shpr[1].GroupItems.Count > 2)
                    {
                        // u sums the widths of the middle members only, items 2 through Count-1.
                        float u = 0;
                        for (int i = 2; i < shpr[1].GroupItems.Count; i++)
                        {
                            u += shpr[1].GroupItems[i].Width;
                        }
                        float E = 0;
                        // The walk direction depends on whether the last member lies to the right
                        // of the first; each side then works outward from the fixed end it starts
                        // at.
                        if (shpr[1].GroupItems[shpr[1].GroupItems.Count].Left >= shpr[1].GroupItems[1].Left)
                        {
                            // If the middle widths fit between the first item's right edge and the
                            // last item's left edge, equal edge-to-edge gaps are used. Otherwise
                            // the items would overlap, so their left edges are spaced evenly
                            // instead.
                            if (u <= shpr[1].GroupItems[shpr[1].GroupItems.Count].Left - shpr[1].GroupItems[1].Left - shpr[1].GroupItems[1].Width)
                            {
                                // Count-1 gaps share the free space. Example with three members:
                                // first Left 0 Width 10, middle Width 20, last Left 100 gives u=20
                                // and E=(100-0-10-20)/2=35. The middle moves to Left 45, and its
                                // right edge at 65 leaves 35 before the last member.
                                E = (shpr[1].GroupItems[shpr[1].GroupItems.Count].Left - shpr[1].GroupItems[1].Left - shpr[1].GroupItems[1].Width - u) / (shpr[1].GroupItems.Count - 1);
                                for (int i = 2; i < shpr[1].GroupItems.Count; i++)
                                {
                                    // Each position uses the Left just written for the previous
                                    // member, so the loop must run forward from item 2.
                                    shpr[1].GroupItems[i].Left = shpr[1].GroupItems[i-1].Left + shpr[1].GroupItems[i-1].Width + E;
                                }
                            }
                            else
                            {
                                // Fallback that spaces left edges evenly: first Left 0, last Left
                                // 100 and three members give E=50, placing the middle at Left 50
                                // whatever its width.
                                E = (shpr[1].GroupItems[shpr[1].GroupItems.Count].Left - shpr[1].GroupItems[1].Left) / (shpr[1].GroupItems.Count - 1);
                                for (int i = 2; i < shpr[1].GroupItems.Count; i++)
                                {
                                    shpr[1].GroupItems[i].Left = shpr[1].GroupItems[i - 1].Left + E;
                                }
                            }
                        }
                        else
                        {
                            // Mirrored case with the last member to the left of the first: the
                            // free space runs from the last item's right edge to the first item's
                            // left edge.
                            if (u <= shpr[1].GroupItems[1].Left - shpr[1].GroupItems[shpr[1].GroupItems.Count].Left - shpr[1].GroupItems[shpr[1].GroupItems.Count].Width)
                            {
                                E = (shpr[1].GroupItems[1].Left - shpr[1].GroupItems[shpr[1].GroupItems.Count].Left - shpr[1].GroupItems[shpr[1].GroupItems.Count].Width - u) / (shpr[1].GroupItems.Count - 1);
                                // Walks backward from Count-1, so each member is placed to the
                                // right of the one after it, which is already in place.
                                for (int i = shpr[1].GroupItems.Count - 1; i > 1; i--)
                                {
                                    shpr[1].GroupItems[i].Left = shpr[1].GroupItems[i+1].Left + shpr[1].GroupItems[i+1].Width + E;
                                }
                            }
                            else
                            {
                                // Spaces the left edges evenly from the last member's Left up to
                                // the first member's Left.
                                E = (shpr[1].GroupItems[1].Left - shpr[1].GroupItems[shpr[1].GroupItems.Count].Left) / (shpr[1].GroupItems.Count - 1);
                                for (int i = shpr[1].GroupItems.Count - 1; i > 1; i--)
                                {
                                    shpr[1].GroupItems[i].Left = shpr[1].GroupItems[i + 1].Left + E;
                                }
                            }
                        }
                    }
                    else if(shpr[1].Type == MsoShapeType.msoGroup && shpr[1].GroupItems.Count < 3)
                    {
                        // Reached only for a group with fewer than three members.
                        MessageBox.Show("组合内至少要有三个形状");
                    }
                    else
                    {
                        // A single shape that is not a group cannot be distributed.
                        MessageBox.Show("请至少选中三个形状，或一个组合内至少要有三个形状");
                    }
                }
                else if(shprc == 2)
                {
                    MessageBox.Show("请选择至少三个形状");
                }
                else //三个及以上
                {
                    // Same algorithm as the group branch, applied to the selected shapes in range
                    // index order; u again covers only items 2 through Count-1.
                    float u = 0;
                    for (int i = 2; i < shpr.Count; i++)
                    {
                        u += shpr[i].Width;
                    }
                    float E = 0;
                    if (shpr[shpr.Count].Left >= shpr[1].Left)
                    {
                        if (u <= shpr[shpr.Count].Left - shpr[1].Left - shpr[1].Width)
                        {
                            // Example: four shapes with first Left 0 Width 20, middle widths 30
                            // and 30, and last Left 200 give u=60 and E=(200-0-20-60)/3=40. The
                            // middle shapes land at Left 60 and 130, leaving a gap of 40 before
                            // the last shape.
                            E = (shpr[shpr.Count].Left - shpr[1].Left - shpr[1].Width - u) / (shpr.Count - 1);
                            for (int i = 2; i < shpr.Count; i++)
                            {
                                shpr[i].Left = shpr[i-1].Left + shpr[i-1].Width + E;
                            }
                        }
                        else
                        {
                            // Used when the middle shapes are wider than the free space, so equal
                            // gaps are impossible; left edges are spaced evenly instead.
                            E = (shpr[shpr.Count].Left - shpr[1].Left) / (shpr.Count - 1);
                            for (int i = 2; i < shpr.Count; i++)
                            {
                                shpr[i].Left = shpr[i - 1].Left + E;
                            }
                        }
                    }
                    else
                    {
                        if (u <= shpr[1].Left - shpr[shpr.Count].Left - shpr[shpr.Count].Width)
                        {
                            E = (shpr[1].Left - shpr[shpr.Count].Left - shpr[shpr.Count].Width - u) / (shpr.Count - 1);
                            for (int i = shpr.Count - 1; i > 1; i--)
                            {
                                // Each shape is placed from the shape after it, which the backward
                                // loop has already set.
                                shpr[i].Left = shpr[i + 1].Left + shpr[i + 1].Width + E;
                            }
                        }
                        else
                        {
                            E = (shpr[1].Left - shpr[shpr.Count].Left) / (shpr.Count - 1);
                            for (int i = shpr.Count - 1; i > 1; i--)
                            {
                                shpr[i].Left = shpr[i + 1].Left + E;
                            }
                        }
                    }
                }
            }
		}

		private void VdistributeAlign(object sender, EventArgs e)
		{
			// Vertical counterpart of HdistributeAlign. It uses the same branches and formulas
			// with Top and Height in place of Left and Width, and keeps the first and last items
			// in range index order fixed.
			Selection sels = this.app.ActiveWindow.Selection;
            if (sels.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请至少选择三个形状");
            }
            else
            {
                ShapeRange shpr = sels.ShapeRange;
                if (sels.HasChildShapeRange)
                    shpr = sels.ChildShapeRange;
                else
                    shpr = sels.ShapeRange;
                int shprc = shpr.Count;
                if (shprc == 1)
                {
                    // Group members are distributed only when there are at least three of them.
                    if (shpr[1].Type == MsoShapeType.msoGroup && shpr[1].GroupItems.Count > 2)
                    {
                        float u = 0;
                        for (int i = 2; i < shpr[1].GroupItems.Count; i++)
                        {
                            u += shpr[1].GroupItems[i].Height;
                        }
                        float E = 0;
                        // The direction depends on whether the last member sits below the first.
                        if (shpr[1].GroupItems[shpr[1].GroupItems.Count].Top >= shpr[1].GroupItems[1].Top)
                        {
                            if (u <= shpr[1].GroupItems[shpr[1].GroupItems.Count].Top - shpr[1].GroupItems[1].Top - shpr[1].GroupItems[1].Height)
                            {
                                // Example: first Top 0 Height 10, middle Height 20, last Top 100
                                // gives E=(100-0-10-20)/2=35, so the middle member's Top becomes
                                // 45.
                                E = (shpr[1].GroupItems[shpr[1].GroupItems.Count].Top - shpr[1].GroupItems[1].Top - shpr[1].GroupItems[1].Height - u) / (shpr[1].GroupItems.Count - 1);
                                for (int i = 2; i < shpr[1].GroupItems.Count; i++)
                                {
                                    shpr[1].GroupItems[i].Top = shpr[1].GroupItems[i - 1].Top + shpr[1].GroupItems[i - 1].Height + E;
                                }
                            }
                            else
                            {
                                // Overlap fallback that spaces the top edges evenly between the
                                // first and last member.
                                E = (shpr[1].GroupItems[shpr[1].GroupItems.Count].Top - shpr[1].GroupItems[1].Top) / (shpr[1].GroupItems.Count - 1);
                                for (int i = 2; i < shpr[1].GroupItems.Count; i++)
                                {
                                    shpr[1].GroupItems[i].Top = shpr[1].GroupItems[i - 1].Top + E;
                                }
                            }
                        }
                        else
                        {
                            if (u <= shpr[1].GroupItems[1].Top - shpr[1].GroupItems[shpr[1].GroupItems.Count].Top - shpr[1].GroupItems[shpr[1].GroupItems.Count].Height)
                            {
                                E = (shpr[1].GroupItems[1].Top - shpr[1].GroupItems[shpr[1].GroupItems.Count].Top - shpr[1].GroupItems[shpr[1].GroupItems.Count].Height - u) / (shpr[1].GroupItems.Count - 1);
                                // Backward walk, so each member is placed below the one after it,
                                // which is already set.
                                for (int i = shpr[1].GroupItems.Count - 1; i > 1; i--)
                                {
                                    shpr[1].GroupItems[i].Top = shpr[1].GroupItems[i + 1].Top + shpr[1].GroupItems[i + 1].Height + E;
                                }
                            }
                            else
                            {
                                E = (shpr[1].GroupItems[1].Top - shpr[1].GroupItems[shpr[1].GroupItems.Count].Top) / (shpr[1].GroupItems.Count - 1);
                                for (int i = shpr[1].GroupItems.Count - 1; i > 1; i--)
                                {
                                    shpr[1].GroupItems[i].Top = shpr[1].GroupItems[i + 1].Top + E;
                                }
                            }
                        }
                    }
                    else if (shpr[1].Type == MsoShapeType.msoGroup && shpr[1].GroupItems.Count == 2)
                    {
                        MessageBox.Show("组合内至少要有三个形状");
                    }
                    else
                    {
                        MessageBox.Show("请至少选中三个形状，或一个组合内至少要有三个形状");
                    }
                }
                else if (shprc == 2)
                {
                    MessageBox.Show("请选择至少三个形状");
                }
                else //三个及以上
                {
                    // Distributes the selected shapes directly; u sums the heights of items 2
                    // through Count-1.
                    float u = 0;
                    for (int i = 2; i < shpr.Count; i++)
                    {
                        u += shpr[i].Height;
                    }
                    float E = 0;
                    if (shpr[shpr.Count].Top >= shpr[1].Top)
                    {
                        if (u <= shpr[shpr.Count].Top - shpr[1].Top - shpr[1].Height)
                        {
                            E = (shpr[shpr.Count].Top - shpr[1].Top - shpr[1].Height - u) / (shpr.Count - 1);
                            for (int i = 2; i < shpr.Count; i++)
                            {
                                shpr[i].Top = shpr[i - 1].Top + shpr[i - 1].Height + E;
                            }
                        }
                        else
                        {
                            // Fallback used when the middle heights exceed the free space between
                            // the first and last shape.
                            E = (shpr[shpr.Count].Top - shpr[1].Top) / (shpr.Count - 1);
                            for (int i = 2; i < shpr.Count; i++)
                            {
                                shpr[i].Top = shpr[i - 1].Top + E;
                            }
                        }
                    }
                    else
                    {
                        if (u <= shpr[1].Top - shpr[shpr.Count].Top - shpr[shpr.Count].Height)
                        {
                            E = (shpr[1].Top - shpr[shpr.Count].Top - shpr[shpr.Count].Height - u) / (shpr.Count - 1);
                            for (int i = shpr.Count - 1; i > 1; i--)
                            {
                                // Each shape is placed below the next shape, which the backward
                                // loop has already positioned.
                                shpr[i].Top = shpr[i + 1].Top + shpr[i + 1].Height + E;
                            }
                        }
                        else
                        {
                            E = (shpr[1].Top - shpr[shpr.Count].Top) / (shpr.Count - 1);
                            for (int i = shpr.Count - 1; i > 1; i--)
                            {
                                shpr[i].Top = shpr[i + 1].Top + E;
                            }
                        }
                    }
                }
            }
        }

		private void CenterMiddleAlign(object sender, EventArgs e)
		{
			// Centres shapes: a single shape is centred on the slide, while several shapes are
			// centred on one another.
			Selection sels = this.app.ActiveWindow.Selection;
			if (sels.Type != PpSelectionType.ppSelectionShapes)
			{
				MessageBox.Show("请选中至少两个图形");
			}
			else
			{
                ShapeRange shpr = sels.ShapeRange;
                // Child shapes inside a group replace the range. No else branch is needed because
                // shpr already holds the top-level range.
                if (sels.HasChildShapeRange)
                    shpr = sels.ChildShapeRange;
                if (shpr.Count == 1)
				{
					float pageWidth = app.ActivePresentation.PageSetup.SlideWidth;
					float pageHeight = app.ActivePresentation.PageSetup.SlideHeight;
					// Top = slide height/2 - shape height/2; for example, slide height 540 and
					// shape height 100 give Top 220.
					shpr[1].Top = pageHeight/2 - shpr[1].Height/2;
					shpr[1].Left = pageWidth/2 - shpr[1].Width/2;
				}
				else
                {
                    // msoFalse aligns the shapes relative to each other rather than to the slide.
                    // They first share a common horizontal centre, then a common vertical middle.
                    shpr.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                    shpr.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
                }
			}
		}

		// 逐个跟随对齐 
		private void HfollowAlign(object sender, EventArgs e)
		{
			// Chains items left to right so each starts where the previous one ends. Ctrl keeps
			// each item's vertical position; otherwise items also take their vertical position
			// from the previous item. It works on selected shapes, on one group's members, or on
			// every shape of each selected slide.
			Selection sels = this.app.ActiveWindow.Selection;
			if (sels.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shpr = sels.ShapeRange;
				if (sels.HasChildShapeRange)
					shpr = sels.ChildShapeRange;

				// A single selected shape is usable only when it is a group; its members are then
				// chained.
				if (shpr.Count == 1)
				{
					if (shpr[1].Type == MsoShapeType.msoGroup)
					{
						// Control.ModifierKeys is read when the handler runs, so holding Ctrl
						// while clicking selects this branch.
						if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
						{
							// The inner pass runs once per member, and each pass sets member n
							// from member n-1 in index order.
							for (int m = 1; m <= shpr[1].GroupItems.Count; m++)
							{
								for (int n = 2; n <= shpr[1].GroupItems.Count; n++)
								{
									shpr[1].GroupItems[n].Left = shpr[1].GroupItems[n - 1].Left + shpr[1].GroupItems[n - 1].Width;
								}
							}
						}
						else
						{
							for (int m = 1; m <= shpr[1].GroupItems.Count; m++)
							{
								for (int n = 2; n <= shpr[1].GroupItems.Count; n++)
								{
									// Without Ctrl, each member is also top-aligned to the
									// previous member.
									shpr[1].GroupItems[n].Top = shpr[1].GroupItems[n - 1].Top;
									shpr[1].GroupItems[n].Left = shpr[1].GroupItems[n - 1].Left + shpr[1].GroupItems[n - 1].Width;
								}
							}
						}
					}
					else
					{
						MessageBox.Show("请至少选择两个形状");
					}
				}
				else
				{
					// With Ctrl, only Left changes, so each shape keeps its own Top.
					if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
					{
						for (int m = 2; m <= shpr.Count; m++)
						{
							shpr[m].Left = shpr[m - 1].Left + shpr[m - 1].Width;
						}
					}
					else
					{
						for (int m = 2; m <= shpr.Count; m++)
						{
							// Example: shape 1 at Left 10 Width 40 puts shape 2 at Left 50; if
							// shape 2 has Width 30, shape 3 goes to Left 80.
							shpr[m].Left = shpr[m - 1].Left + shpr[m - 1].Width;
							shpr[m].Top = shpr[m - 1].Top;
						}
					}
				}
			}
			else if (sels.Type == PpSelectionType.ppSelectionSlides)
			{
				// With slides selected, every shape on each slide is chained in that slide's
				// Shapes index order; slides with fewer than two shapes are skipped.
				if ((Control.ModifierKeys & Keys.Control)== Keys.Control)
				{
					foreach (Slide slide in sels.SlideRange)
					{
						if (slide.Shapes.Count>1)
						{
							for (int i = 2; i <= slide.Shapes.Count; i++)
							{
								slide.Shapes[i].Left = slide.Shapes[i - 1].Left + slide.Shapes[i - 1].Width;
							}
						}
					}
				}
				else
				{
					foreach (Slide slide in sels.SlideRange)
					{
						if (slide.Shapes.Count>1)
						{
							for (int i = 2; i <= slide.Shapes.Count; i++)
							{
								// Unlike the shape branch, shapes on slides are centred vertically
								// on the previous one: previous Top 100 and Height 40 give a
								// centre of 120, so a shape of Height 20 gets Top 110.
								slide.Shapes[i].Top = slide.Shapes[i-1].Top + slide.Shapes[i-1].Height/2 - slide.Shapes[i].Height/2;
								slide.Shapes[i].Left = slide.Shapes[i-1].Left + slide.Shapes[i-1].Width;
							}
						}
					}
				}
			}
			else
			{
				// Other selection types, such as text, only show a prompt.
				MessageBox.Show("请至少选择两个形状或幻灯片");
			}
		}

		private void VfollowAlign(object sender, EventArgs e)
		{
			// Vertical counterpart of HfollowAlign: stacks items top to bottom, each starting at
			// the previous item's bottom edge. Ctrl keeps each item's Left. Otherwise Left is
			// copied from the previous item for shapes and group members, or centred on the
			// previous item for shapes on whole slides.
			Selection sels = this.app.ActiveWindow.Selection;
            if (sels.Type == PpSelectionType.ppSelectionShapes)
            {

                ShapeRange shpr = sels.ShapeRange;
                if (sels.HasChildShapeRange)
                    shpr = sels.ChildShapeRange;

                if (shpr.Count == 1)
                {
                    if (shpr[1].Type == MsoShapeType.msoGroup)
                    {
                        if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                        {
                            // As in the horizontal version, the inner stacking pass is repeated
                            // once per member.
                            for (int m = 1; m <= shpr[1].GroupItems.Count; m++)
                            {
                                for (int n = 2; n <= shpr[1].GroupItems.Count; n++)
                                {
                                    shpr[1].GroupItems[n].Top = shpr[1].GroupItems[n - 1].Top + shpr[1].GroupItems[n - 1].Height;
                                }
                            }
                        }
                        else
                        {
                            for (int m = 1; m <= shpr[1].GroupItems.Count; m++)
                            {
                                for (int n = 2; n <= shpr[1].GroupItems.Count; n++)
                                {
                                    shpr[1].GroupItems[n].Top = shpr[1].GroupItems[n - 1].Top + shpr[1].GroupItems[n - 1].Height;
                                    shpr[1].GroupItems[n].Left = shpr[1].GroupItems[n - 1].Left;
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("请至少选择两个形状");
                    }
                }
                else
                {
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        for (int m = 2; m <= shpr.Count; m++)
                        {
                            // Example: shape 1 at Top 20 Height 50 puts shape 2 at Top 70.
                            shpr[m].Top = shpr[m - 1].Top + shpr[m - 1].Height;
                        }
                    }
                    else
                    {
                        for (int m = 2; m <= shpr.Count; m++)
                        {
                            shpr[m].Top = shpr[m - 1].Top + shpr[m - 1].Height;
                            shpr[m].Left = shpr[m - 1].Left;
                        }
                    }
                }
            }
            else if (sels.Type == PpSelectionType.ppSelectionSlides)
            {
                if ((Control.ModifierKeys & Keys.Control)== Keys.Control)
                {
                    foreach (Slide slide in sels.SlideRange)
                    {
                        if (slide.Shapes.Count>1)
                        {
                            for (int i = 2; i <= slide.Shapes.Count; i++)
                            {
                                // With Ctrl, only Top changes, so each shape on the slide keeps
                                // its own Left.
                                slide.Shapes[i].Top = slide.Shapes[i - 1].Top + slide.Shapes[i - 1].Height;
                            }
                        }
                    }
                }
                else
                {
                    foreach (Slide slide in sels.SlideRange)
                    {
                        if (slide.Shapes.Count>1)
                        {
                            for (int i = 2; i <= slide.Shapes.Count; i++)
                            {
                                slide.Shapes[i].Top = slide.Shapes[i-1].Top + slide.Shapes[i-1].Height;
                                // Horizontal centring: previous Left 100 and Width 80 give a
                                // centre of 140, so a shape of Width 40 gets Left 120.
                                slide.Shapes[i].Left = slide.Shapes[i-1].Left + slide.Shapes[i-1].Width/2 - slide.Shapes[i].Width/2;
                            }
                        }
                    }
                }
            }
			else
			{
				MessageBox.Show("请至少选择两个形状或幻灯片");
			}
		}

		/// <summary>
		/// KeyPress handler for the guide count box: pressing Enter parses the trimmed text and
		/// stores it as the guidesNum setting, so the value persists.
		/// </summary>
		private void SaveGuidesNum(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by Enter; all other keys pass through
            // untouched.
            if (e.KeyChar == Convert.ToChar(13))
            {
                try
                {
                    // int.Parse throws on empty or non-numeric text, and Save can throw when the
                    // settings file cannot be written; both cases end in the same message. Any
                    // integer, including zero or a negative one, is accepted and saved.
                    Properties.Settings.Default.guidesNum = int.Parse(this.textBoxPlus4.Text.Trim());
                    Properties.Settings.Default.Save();
                }
                catch
                {
                    MessageBox.Show("发生错误，可能是数值有误或配置文件无法保存");
                }
                // Marking the key as handled stops the text box from processing the Enter
                // character itself.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Toggles a set of guides that divide the slide into GuidesNum equal parts. Positions that
        /// already have a guide lose it, and the other positions get new guides, so running twice
        /// with the same count removes what the first run added.
        /// </summary>
        private void GuidesHalve(object sender, EventArgs e)
        {
            int GuidesNum;
            // The count is parsed from the text box on every run; the saved setting is not read
            // here.
            try {GuidesNum = int.Parse(this.textBoxPlus4.Text.Trim());}
            catch
            {
                MessageBox.Show("请输入大于1的正整数");
                return;
            }
            // A count of 1 or less would give no divisions, so it is rejected.
            if (GuidesNum > 1)
            {
                if (this.app.DisplayGuides == MsoTriState.msoFalse)
                {
                    this.app.DisplayGuides = MsoTriState.msoTrue;
                }
                // The current slide is read up front because both layout branches need its
                // CustomLayout.
                Slide currentSlide = this.app.ActiveWindow.View.Slide;
                Guides guideLines;
                List<float> guidesPosition = new List<float>();
                // Ctrl+Shift must be tested before Shift alone and Ctrl alone, because either of
                // those tests would also match both keys. Ctrl+Shift gives horizontal guides on
                // the current layout, Shift gives horizontal guides on the presentation, Ctrl
                // gives vertical guides on the layout, and no modifier gives vertical guides on
                // the presentation.
                if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) == (Keys.Control | Keys.Shift))
                {
                    float height = this.app.ActivePresentation.PageSetup.SlideHeight;
                    guideLines = currentSlide.CustomLayout.Guides;
                    guidesPosition.Clear();
                    // N-1 positions split the height into N equal bands; a slide height of 540
                    // with N=3 gives 180 and 360.
                    for (int i = 1; i < GuidesNum; i++)
                    {
                        guidesPosition.Add(height/GuidesNum*i);
                    }

                    if (guideLines.Count>0)
                    {
                        // Guides are walked from the highest index down, so deleting one does not
                        // shift the indexes still to be visited.
                        for (int i = guideLines.Count;i>0;i--)
                        {
                            // Only guides of the matching orientation are compared; the others are
                            // left alone.
                            if (guideLines[i].Orientation==PpGuideOrientation.ppHorizontalGuide)
                            {
                                // A guide within 1 point of a computed division counts as on it,
                                // since the stored guide position is rounded.
                                if (guidesPosition.Exists(p => Math.Abs(guideLines[i].Position - p) < 1))
                                {
                                    // Every computed position near this guide is dropped, so no
                                    // new guide is added where one was just removed.
                                    guidesPosition.RemoveAll(p => Math.Abs(guideLines[i].Position - p) < 1);
                                    guideLines[i].Delete();
                                }
                            }
                        }
                    }
                    // The remaining positions are divisions without a guide yet, and each one gets
                    // a new guide.
                    if (guidesPosition.Count > 0)
                    {
                        for (int i = 0; i < guidesPosition.Count; i++)
                        {
                            guideLines.Add(PpGuideOrientation.ppHorizontalGuide, guidesPosition[i]);
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    float height = this.app.ActivePresentation.PageSetup.SlideHeight;
                    // Same toggle as the branch above, applied to the presentation-wide guides
                    // instead of the layout's.
                    guideLines = this.app.ActivePresentation.Guides;
                    guidesPosition.Clear();
                    for (int i = 1; i < GuidesNum; i++)
                    {
                        guidesPosition.Add(height / GuidesNum * i);
                    }
    
                    if (guideLines.Count>0)
                    {
                        for (int i = guideLines.Count;i>0;i--)
                        {
                            if (guideLines[i].Orientation==PpGuideOrientation.ppHorizontalGuide)
                            {
                                if (guidesPosition.Exists(p => Math.Abs(guideLines[i].Position - p) < 1))
                                {
                                    guidesPosition.RemoveAll(p => Math.Abs(guideLines[i].Position - p) < 1);
                                    guideLines[i].Delete();
                                }
                            }
                        }
                    }
                    if (guidesPosition.Count > 0)
                    {
                        for (int i = 0; i < guidesPosition.Count; i++)
                        {
                            guideLines.Add(PpGuideOrientation.ppHorizontalGuide, guidesPosition[i]);
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    float width = this.app.ActivePresentation.PageSetup.SlideWidth;
                    guideLines = currentSlide.CustomLayout.Guides;
                    guidesPosition.Clear();
                    for (int i = 1; i < GuidesNum; i++)
                    {
                        // Vertical divisions use the slide width: width 960 with N=4 gives 240,
                        // 480 and 720.
                        guidesPosition.Add(width/GuidesNum*i);
                    }

                    if (guideLines.Count>0)
                    {
                        for (int i = guideLines.Count;i>0;i--)
                        {
                            if (guideLines[i].Orientation==PpGuideOrientation.ppVerticalGuide)
                            {
                                if (guidesPosition.Exists(p => Math.Abs(guideLines[i].Position - p) < 1))
                                {
                                    guidesPosition.RemoveAll(p => Math.Abs(guideLines[i].Position - p) < 1);
                                    guideLines[i].Delete();
                                }
                            }
                        }
                    }
                    if (guidesPosition.Count > 0)
                    {
                        for (int i = 0; i < guidesPosition.Count; i++)
                        {
                            guideLines.Add(PpGuideOrientation.ppVerticalGuide, guidesPosition[i]);
                        }
                    }
                }
                else
                {
                    float width = this.app.ActivePresentation.PageSetup.SlideWidth;
                    // Default with no modifier: vertical guides on the presentation.
                    guideLines = this.app.ActivePresentation.Guides;
                    guidesPosition.Clear();
                    for (int i = 1; i < GuidesNum; i++)
                    {
                        guidesPosition.Add(width / GuidesNum * i);
                    }

                    if (guideLines.Count>0)
                    {
                        for (int i = guideLines.Count;i>0;i--)
                        {
                            if (guideLines[i].Orientation==PpGuideOrientation.ppVerticalGuide)
                            {
                                if (guidesPosition.Exists(p => Math.Abs(guideLines[i].Position - p) < 1))
                                {
                                    guidesPosition.RemoveAll(p => Math.Abs(guideLines[i].Position - p) < 1);
                                    guideLines[i].Delete();
                                }
                            }
                        }
                    }
                    if (guidesPosition.Count > 0)
                    {
                        for (int i = 0; i < guidesPosition.Count; i++)
                        {
                            guideLines.Add(PpGuideOrientation.ppVerticalGuide, guidesPosition[i]);
                        }
                    }
                }
            }
            else
            {
                // Reached for parsed values of 1 or less.
                MessageBox.Show("请输入大于1的正整数");
            }
        }

        /// <summary>
        /// With shapes selected, toggles guides along their edges, or along their centres when
        /// Shift is held. With anything else selected, deletes every guide in the chosen
        /// collection. Ctrl picks the current slide's layout guides; otherwise the presentation's
        /// guides are used.
        /// </summary>
        private void DelGuides(object sender, EventArgs e)
        {
            Selection sels = this.app.ActiveWindow.Selection;
            if (this.app.DisplayGuides == MsoTriState.msoFalse)
            {
                this.app.DisplayGuides = MsoTriState.msoTrue;
            }

            Guides guideLines;

            if (sels.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shpr = sels.ShapeRange;
                if (sels.HasChildShapeRange)
                    shpr = sels.ChildShapeRange;
                // Horizontal guide positions (y values) and vertical guide positions (x values)
                // are gathered in separate lists.
                List<float> shprGuidesPosition = new List<float>();
                List<float> shprGuidesPositionVert = new List<float>();

                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    guideLines = this.app.ActiveWindow.View.Slide.CustomLayout.Guides;
                }
                else
                {
                    guideLines = this.app.ActivePresentation.Guides;
                }

                if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    for (int i = 1; i <= shpr.Count; i++)
                    {
                        // With Shift, each shape gives one horizontal guide through its vertical
                        // centre and one vertical guide through its horizontal centre; a shape at
                        // Left 100 Width 50 gives a vertical guide at 125.
                        shprGuidesPosition.Add(shpr[i].Top + shpr[i].Height/2);
                        shprGuidesPositionVert.Add(shpr[i].Left + shpr[i].Width/2);
                    }
                }
                else
                {
                    for (int i = 1; i <= shpr.Count; i++)
                    {
                        // Without Shift, each shape contributes its top and bottom edges and its
                        // left and right edges; the same shape gives vertical guides at 100 and
                        // 150.
                        shprGuidesPosition.Add(shpr[i].Top);
                        shprGuidesPosition.Add(shpr[i].Top+shpr[i].Height);
                        shprGuidesPositionVert.Add(shpr[i].Left);
                        shprGuidesPositionVert.Add(shpr[i].Left+shpr[i].Width);
                    }
                }
                // Distinct removes only exactly equal values, so an edge shared by adjacent shapes
                // yields one guide, while values that differ slightly stay separate here.
                shprGuidesPosition = shprGuidesPosition.Distinct().ToList();
                shprGuidesPositionVert = shprGuidesPositionVert.Distinct().ToList();
                if (guideLines.Count > 0)
                {
                    // Walked backward so deletions do not shift unvisited indexes. Each guide
                    // within 1 point of a collected position is deleted, and that one position is
                    // dropped. The break means a guide consumes at most one position, so any other
                    // nearby position remains and is added below.
                    for (int i = guideLines.Count; i > 0; i--)
                    {
                        if (guideLines[i].Orientation == PpGuideOrientation.ppHorizontalGuide)
                        {
                            for (int j = shprGuidesPosition.Count - 1; j >= 0; j--)
                            {
                                if (Math.Abs(guideLines[i].Position - shprGuidesPosition[j]) < 1)
                                {
                                    shprGuidesPosition.RemoveAt(j);
                                    guideLines[i].Delete();
                                    break;
                                }
                            }
                        }
                        else if (guideLines[i].Orientation == PpGuideOrientation.ppVerticalGuide)
                        {
                            for (int j = shprGuidesPositionVert.Count - 1; j >= 0; j--)
                            {
                                if (Math.Abs(guideLines[i].Position - shprGuidesPositionVert[j]) < 1)
                                {
                                    shprGuidesPositionVert.RemoveAt(j);
                                    guideLines[i].Delete();
                                    break;
                                }
                            }
                        }
                    }
                }
                // Leftover positions had no guide nearby, and each gets a new guide, so a second
                // run on the same selection removes the guides the first run added.
                if (shprGuidesPosition.Count > 0)
                {
                    for (int i = 0; i < shprGuidesPosition.Count; i++)
                    {
                        guideLines.Add(PpGuideOrientation.ppHorizontalGuide, shprGuidesPosition[i]);
                    }
                }
                if (shprGuidesPositionVert.Count > 0)
                {
                    for (int i = 0; i < shprGuidesPositionVert.Count; i++)
                    {
                        guideLines.Add(PpGuideOrientation.ppVerticalGuide, shprGuidesPositionVert[i]);
                    }
                }
            }
            else
            {
                // Any selection that is not shapes, including slides or no selection, clears the
                // chosen collection entirely.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    guideLines = this.app.ActiveWindow.View.Slide.CustomLayout.Guides;
                }
                else
                {
                    guideLines = this.app.ActivePresentation.Guides;
                }
                if (guideLines.Count > 0)
                {
                    // Deleting from the highest index down keeps the remaining indexes valid.
                    for (int i = guideLines.Count; i > 0; i--)
                    {
                        guideLines[i].Delete();
                    }
                }
            }
        }
    }
}
