/*
 * Ribbon button handlers that act on the current PowerPoint selection. They blend the colours of
 * overlapping pictures, spread selected shapes onto the following slides, and set line widths to
 * random, equal or evenly graded values. They also randomise fill, line or text transparency. Each
 * handler reads app.ActiveWindow.Selection, rejects empty or slide-only selections, and switches
 * to ChildShapeRange when shapes inside a group are selected; most also treat a single selected
 * group by working on its GroupItems. The blend handler writes temporary PNG files next to the
 * presentation and deletes them once each result picture has been inserted.
 */
using System.Drawing;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.Collections.Generic;
using System.Linq;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using MsoShapeType = Microsoft.Office.Core.MsoShapeType;

namespace OneKeyTools_PPT
{
	public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
	{
		/// <summary>
		/// Blends every later selected picture into the first one: each is exported to PNG, scaled
		/// to its size in points, and compared pixel by pixel with the first image over the area
		/// where the two overlap. The blended bitmap is inserted in place of that picture, and the
		/// picture is then removed.
		/// </summary>
		public void button195_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			// 获取当前页
			PowerPoint.Slide curslide = app.ActiveWindow.View.Slide;
			// 获取当前路径
			string slidepath = app.ActivePresentation.Path;
			// An unsaved presentation has an empty Path, so no separator is added and the
			// temporary file names are used without any folder.
			if (slidepath.Length > 0) slidepath += System.IO.Path.DirectorySeparatorChar;
			// The || short-circuits, so ShapeRange.Count is only read after the selection is known
			// to be neither empty nor a slide selection.
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides || sel.ShapeRange.Count < 2)
			{
                System.Windows.Forms.MessageBox.Show("至少选择两张图片");
				return;
			}
			else
			{
				PowerPoint.ShapeRange shaperange = sel.ShapeRange;   // ShapeRange提供了当前选择中形状或形状范围集的属性和方法。
				int shapescount = shaperange.Count;
				// bmp1 and shape describe the first picture for the whole loop; every later shape
				// is compared against this one image, not against the previous result.
				Bitmap bmp1 = null;
				PowerPoint.Shape shape = null;
				float x = 0;
				float y = 0;
				for (int i = 1; i <= shapescount; i++)
				{
					if (i == 1)
					{
						// 计算图片1
						shape = shaperange[i];
						// A rotated shape is measured through a PNG copy of itself, re-centred on
						// the original's centre, so the exported image and the
						// Left/Top/Width/Height passed to Overlap describe the same unrotated box.
						if (shape.Rotation != 0)
						{
							x = shape.Left + shape.Width / 2;
							y = shape.Top + shape.Height / 2;
							shape.Copy();
							shape = curslide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
							shape.Left = x - shape.Width / 2;
							shape.Top = y - shape.Height / 2;
						}
						// The export always goes to the same fixed file name, so a run overwrites
						// whatever a previous one left there.
						shape.Export(slidepath + "xshape.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
						bmp1 = new Bitmap(slidepath + "xshape.png");//图1
						// The bitmap is rescaled to the shape's size in points, so pixel offsets
						// from Overlap line up with slide positions.
						bmp1 = ResizeImage(bmp1, shape.Width, shape.Height);  //指定缩放尺寸
					}
					else
					{
						// 计算后续图片
						PowerPoint.Shape shape1 = shaperange[i];
						// The centre is taken before any replacement, so the pasted copy and the
						// final inserted picture both sit on the original shape's centre.
						x = shape1.Left + shape1.Width / 2;
						y = shape1.Top + shape1.Height / 2;
						if (shape1.Rotation != 0)
						{
							shape1.Copy();
							shape1 = curslide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
							shape1.Left = x - shape1.Width / 2;
							shape1.Top = y - shape1.Height / 2;
							shaperange[i].Delete();//删除插入的用于正常计算的图片
						}
						shape1.Export(slidepath + "xshape_1.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
						Bitmap bmp2 = new Bitmap(slidepath + "xshape_1.png");//图2

						bmp2 = ResizeImage(bmp2, shape1.Width, shape1.Height);  //指定缩放尺寸                         
						// Layout of the result: overlap width and height, then the overlap's
						// top-left corner in bmp1, then the same corner in bmp2; result[0] == -1
						// means the two shapes do not overlap.
						int[] result = Overlap(shape, shape1, bmp1, bmp2);  //返回相交面积的宽、高，C，Y的左上角x、y坐标

						if (result[0] == -1)
						{
							// The message appears only for a two-shape selection; with more
							// shapes, a picture that misses the first one is skipped silently and
							// left unchanged.
							if(shapescount<3)
							System.Windows.Forms.MessageBox.Show("两张照片没有重合部分");
							bmp2.Dispose();
							System.IO.File.Delete(slidepath + "xshape_1.png");
						}
						else // 图片有重叠面积，开始计算
						{
							int width = result[0];
							int height = result[1];
							int bmp1start_x = result[2];
							int bmp1start_y = result[3];
							int bmp2start_x = result[4];
							int bmp2start_y = result[5];

							// With PicMix == 1 the output starts as an empty 32-bit ARGB canvas,
							// so only blended overlap pixels are visible. Otherwise bmp2 is edited
							// in place and keeps its original pixels outside the overlap.
							if (Properties.Settings.Default.PicMix == 1)
							{
								Bitmap bmp2out = new Bitmap(bmp2.Width,bmp2.Height);
								// i1 and j run over the overlap rectangle and are added to each
								// image's own start corner; e.g. starts (30,10) in bmp1 and (0,0)
								// in bmp2 make step (5,2) read bmp1 at (35,12) and bmp2 at (5,2).
								for (int i1 = 0; i1 < width; i1++)
								{
									for (int j = 0; j < height; j++)
									{
										Color bmp1color = bmp1.GetPixel(bmp1start_x + i1, bmp1start_y + j);
										Color bmp2color = bmp2.GetPixel(bmp2start_x + i1, bmp2start_y + j);
										// 分离bmp色彩
										int bmp1_alpha = bmp1color.A;
										int bmp1_R = bmp1color.R;
										int bmp1_G = bmp1color.G;
										int bmp1_B = bmp1color.B;

										int bmp2_alpha = bmp2color.A;
										int bmp2_R = bmp2color.R;
										int bmp2_G = bmp2color.G;
										int bmp2_B = bmp2color.B;

										int hsl = pb.Rgb2Hsl(bmp1_R, bmp1_G, bmp1_B);
										int hsl_bmp2 = pb.Rgb2Hsl(bmp2_R, bmp2_G, bmp2_B);

										// The packed int is split into bytes: the third and second
										// bytes come from the second picture, the low byte from
										// the first. For example, 1715004 gives 26, 43 and 60.
										int b_hsl = (hsl_bmp2/256/256)%256;
										int s_hsl = (hsl_bmp2 / 256) % 256;
										int y_hsl = hsl % 256;

										int rgb_back = pb.Hsl2Rgb(y_hsl, s_hsl, b_hsl);
										// The value returned by Hsl2Rgb is read back with red in
										// the low byte, green in the second and blue in the third.
										int bmp_R_back = rgb_back % 256;
										int bmp_G_back = (rgb_back / 256) % 256;
										int bmp_B_back = ((rgb_back / 256) / 256) % 256;

										// Only pixels opaque to some degree in both images are
										// written. The new alpha is the product scaled back to
										// 0–255, e.g. 255 and 128 give 128, and 128 and 128 give
										// 64. Where either image is fully transparent, the output
										// pixel is left untouched.
										if (bmp2_alpha!=0 && bmp1_alpha !=0) 
										{

											bmp2_alpha = (bmp2color.A * bmp1color.A)/255;

											Color bmpNew = Color.FromArgb(bmp2_alpha, bmp_R_back, bmp_G_back, bmp_B_back);
											bmp2out.SetPixel(bmp2start_x + i1, bmp2start_y + j, bmpNew);
										}
									}
								}

								bmp2out.Save(slidepath + "xshape2.png");
								// x - shape1.Width / 2 equals shape1.Left, because the re-centring
								// above used the same centre, so the blend lands exactly over
								// shape1 at its size. The picture is embedded, not linked.
								curslide.Shapes.AddPicture(slidepath + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, x - shape1.Width / 2, y - shape1.Height / 2, shape1.Width, shape1.Height);
								bmp2out.Dispose();
							}
							else 
							{
								for (int i1 = 0; i1 < width; i1++)
								{
									for (int j = 0; j < height; j++)
									{
										Color bmp1color = bmp1.GetPixel(bmp1start_x + i1, bmp1start_y + j);
										Color bmp2color = bmp2.GetPixel(bmp2start_x + i1, bmp2start_y + j);
										// 分离bmp色彩
										int bmp1_alpha = bmp1color.A;
										int bmp1_R = bmp1color.R;
										int bmp1_G = bmp1color.G;
										int bmp1_B = bmp1color.B;

										int bmp2_alpha = bmp2color.A;
										int bmp2_R = bmp2color.R;
										int bmp2_G = bmp2color.G;
										int bmp2_B = bmp2color.B;

										int hsl = pb.Rgb2Hsl(bmp1_R, bmp1_G, bmp1_B);
										int hsl_bmp2 = pb.Rgb2Hsl(bmp2_R, bmp2_G, bmp2_B);

										int b_hsl = (hsl_bmp2 / 256 / 256) % 256;
										int s_hsl = (hsl_bmp2 / 256) % 256;
										int y_hsl = hsl % 256;

										int rgb_back = pb.Hsl2Rgb(y_hsl, s_hsl, b_hsl);
										int bmp_R_back = rgb_back % 256;
										int bmp_G_back = (rgb_back / 256) % 256;
										int bmp_B_back = ((rgb_back / 256) / 256) % 256;

										if (bmp2_alpha != 0 && bmp1_alpha != 0)
										{

											bmp2_alpha = (bmp2color.A * bmp1color.A) / 255;

											Color bmpNew = Color.FromArgb(bmp2_alpha, bmp_R_back, bmp_G_back, bmp_B_back);
											bmp2.SetPixel(bmp2start_x + i1, bmp2start_y + j, bmpNew);
										}
									}
								}

								// The same blending as the PicMix == 1 branch, but written into
								// bmp2 itself, so the saved image is the whole second picture with
								// its overlap area recoloured.
								bmp2.Save(slidepath + "xshape2.png");
								curslide.Shapes.AddPicture(slidepath + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, x - shape1.Width / 2, y - shape1.Height / 2, shape1.Width, shape1.Height);
							}
							bmp2.Dispose();
							System.IO.File.Delete(slidepath + "xshape_1.png");
							System.IO.File.Delete(slidepath + "xshape2.png");
							shape1.Delete();
						}
					}
				}
				bmp1.Dispose();
				System.IO.File.Delete(slidepath + "xshape.png");
				if (shaperange[1].Rotation != 0) shape.Delete();
			}
		}
		/// <summary>
		/// Copies the i-th selected shape onto the i-th slide after the current one, adding slides
		/// with the current slide's layout when the presentation runs out.
		/// </summary>
		public void button196_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			PowerPoint.Slides slds = app.ActivePresentation.Slides;

			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
			{
				System.Windows.Forms.MessageBox.Show("请选中至少一个图形，注意不要选占位符");
				return;
			}

			PowerPoint.ShapeRange shr = sel.ShapeRange;
			if (sel.HasChildShapeRange) //如果选择组合，只复制组合内的
			{
				shr = sel.ChildShapeRange;
			}
			// Index of the slide that holds the selection; every copy is looked up on this slide
			// by name.
			int sldnum = sel.SlideRange.SlideIndex;          //获取当前选中的幻灯片
			int shrnum = shr.Count;

			List<string> sname_new = new List<string>();    //存放svr选中的图形的新名字
			List<string> sname_old = new List<string>();    //存放svr选中的图形的原始名字

			// Names on a slide need not be unique, and Shapes[name] looks shapes up by name. The
			// "_i" suffix gives each selected shape its own lookup key, e.g. two "Rectangle 3"
			// shapes become "Rectangle 3_1" and "Rectangle 3_2".
			for (int i = 1; i <= shr.Count; i++)
			{
				sname_old.Add(shr[i].Name);             //记录 temp shr 原始选中对象的名字
				shr[i].Name = shr[i].Name + "_" + i;    //更换 temp shr 原始选中对象的名字
				sname_new.Add(shr[i].Name);             //记录 temp shr 更新后名字
			}

			//复制shr的第i个形状，分别粘贴到选中页面的后面几页
			for (int i = 1; i <= shrnum; i++)
			{
				// Each Copy replaces the clipboard, so the Paste below must run before the next
				// shape is copied.
				slds[sldnum].Shapes[sname_new[i - 1]].Copy();   //按名字检索需要复制的 temp shr 的第i个形状
				PowerPoint.Slide targetSlide = null;
				// Example: three shapes on slide 5 of 6 go to slide 6, then to new slides 7 and 8
				// created with slide 5's layout.
				if (sldnum + i <= slds.Count)
				{
					targetSlide = slds[sldnum + i];
				}
				else
				{
					PowerPoint.CustomLayout customlayout = slds[sldnum].CustomLayout;        //获取当前页的布局格式
					targetSlide = slds.AddSlide(sldnum + i, customlayout);
				}
				targetSlide.Shapes.Paste();
			}
			//还原selection.shaperange名字
			for (int i = 0; i < sname_old.Count(); i++)
			{
				slds[sldnum].Shapes[sname_new[i]].Name = sname_old[i];
			}
		}
		/// <summary>
		/// Gives every selected line, or every item of one selected group, a random weight between
		/// the smallest and largest weight already present.
		/// </summary>
		public void button197_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			// && binds tighter than ||, so this rejects an empty or slide selection, a single
			// shape that is not a group, and fewer than two shapes when the first is not a group.
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides ||
				sel.ShapeRange.Count == 1 && sel.ShapeRange[1].Type != MsoShapeType.msoGroup ||
				sel.ShapeRange[1].Type != MsoShapeType.msoGroup && sel.ShapeRange.Count < 2)
			{
                System.Windows.Forms.MessageBox.Show("请选择至少2个不同宽度的线条");
				return;
			}
			PowerPoint.ShapeRange shr = sel.ShapeRange;
			if (sel.HasChildShapeRange)
			{
				shr = sel.ChildShapeRange;
			}
			int shr_cnt = shr.Count;
			if (shr_cnt == 1)
			{
				if (shr[1].Type == MsoShapeType.msoGroup)
				{
					//取出最大最小值
					float min = shr[1].GroupItems[1].Line.Weight;
					float max = shr[1].GroupItems[1].Line.Weight;
					for (int i = 2; i <= shr[1].GroupItems.Count; i++)
					{
						float currWidth = shr[1].GroupItems[i].Line.Weight;
						min = System.Math.Min(currWidth, min);
						max = System.Math.Max(currWidth, max);
					}
					// All widths equal would leave no range to draw from, so the user is asked to
					// change one width first.
					if (min == max)
					{
                        System.Windows.Forms.MessageBox.Show("请先改变一个线条的宽度");
						return;
					}
					System.Random r = new System.Random();

					// A zero minimum is raised to 0.5 pt (or to the maximum when that is thinner) so no
					// line comes out with zero width.
					if (min == 0) min = System.Math.Min(0.5f, max);
					for (int i = 1; i <= shr[1].GroupItems.Count; i++)
					{
						// Next excludes its upper bound and works in hundredths of a point. For
						// min 1 and max 3, Next(100, 300) yields 100–299, i.e. 1.00–2.99 pt, so
						// max itself is never chosen; when both bounds are equal, Next returns
						// that value.
						float rndWidth = r.Next((int)(min * 100), (int)(max * 100));
						// A hidden line is switched on so that the new weight is visible.
						if (shr[1].GroupItems[i].Line.Visible == MsoTriState.msoFalse)
						{
							shr[1].GroupItems[i].Line.Visible = MsoTriState.msoTrue;
						}
						shr[1].GroupItems[i].Line.Weight = rndWidth / 100;

					}
				}
			}
			else if (shr_cnt >= 2)
			{
				//取出最大最小值
				float min = shr[1].Line.Weight;
				float max = shr[1].Line.Weight;
				for (int i = 2; i <= shr_cnt; i++)
				{
					float currWidth = shr[i].Line.Weight;
					min = System.Math.Min(currWidth, min);
					max = System.Math.Max(currWidth, max);
				}
				if (min == max)
				{
                    System.Windows.Forms.MessageBox.Show("请先改变一个线条的宽度");
					return;
				}
				System.Random r = new System.Random();

				if (min == 0) min = System.Math.Min(0.5f, max);
				for (int i = 1; i <= shr_cnt; i++)
				{
					float rndWidth = r.Next((int)(min * 100), (int)(max * 100));
					if (shr[i].Line.Visible == MsoTriState.msoFalse)
					{
						shr[i].Line.Visible = MsoTriState.msoTrue;
					}
					shr[i].Line.Weight = rndWidth / 100;

				}
			}
		}
		/// <summary>
		/// Randomises transparency: of the text's characters, of fills, or of lines, within the
		/// range already present in the selection, or across 0–0.99 when every value is the same.
		/// </summary>
		public void button198_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
			{
                System.Windows.Forms.MessageBox.Show("支持的情形有：" + System.Environment.NewLine +
					"1.选中至少3个纯色形状，且第1个形状不能是组合" + System.Environment.NewLine +
					"2.只选中一个组合，且组合内有三个形状" + System.Environment.NewLine +
					"3.选中一个组合内三个以上形状" + System.Environment.NewLine +
					"4.选中文字");
				return;
			}
			// && binds tighter than ||: this is either one selected shape containing text, or a
			// text selection inside a shape.
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes &&
			sel.ShapeRange.Count == 1 &&
			sel.ShapeRange.HasTextFrame == MsoTriState.msoTrue &&
				sel.ShapeRange.TextFrame.HasText == MsoTriState.msoTrue ||
				sel.Type == PowerPoint.PpSelectionType.ppSelectionText
				 )
			{
				PowerPoint.TextFrame2 tf2 = sel.ShapeRange[1].TextFrame2;
				// Characters(-1, -1) spans the whole text, so Count is the number of characters
				// looped over below.
				int char_cnt = tf2.TextRange.get_Characters(-1, -1).Count;     //字符数    
				float min = tf2.TextRange.get_Characters(1, -1).Font.Fill.Transparency;//填充透明度
				float max = tf2.TextRange.get_Characters(1, -1).Font.Fill.Transparency;
				//取出最大最小值
				for (int i = 2; i <= char_cnt; i++)
				{
					float curr_fill = tf2.TextRange.get_Characters(i, -1).Font.Fill.Transparency;
					min = System.Math.Min(curr_fill, min);
					max = System.Math.Max(curr_fill, max);
				}
				//最大最小值相等时的处理
				if (min == max)
				{
					System.Random r = new System.Random();
					for (int i = 1; i <= char_cnt; i++)
					{
						float rnd_fill = r.Next(0, 100);
						tf2.TextRange.get_Characters(i, -1).Font.Fill.Transparency = rnd_fill / 100;
					}
					return;
				}
				//正常情况下的处理
				System.Random r1 = new System.Random();
				for (int i = 1; i <= char_cnt; i++)
				{
					// For example, transparencies 0.2 and 0.6 give Next(20, 60), so each character
					// receives 0.20–0.59.
					float rnd_fill = r1.Next((int)(min * 100), (int)(max * 100));
					tf2.TextRange.get_Characters(i, -1).Font.Fill.Transparency = rnd_fill / 100;
				}
				return;

			}
			//选中形状
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionShapes || //形状
				(sel.ShapeRange[1].Type == MsoShapeType.msoGroup && sel.ShapeRange.Count == 1) || //单个组合
				(sel.ShapeRange[1].Type == MsoShapeType.msoGroup && (  //第一个是组合但选中两个以上形状时
							(sel.ShapeRange[1].Type == MsoShapeType.msoFreeform ||
							sel.ShapeRange[1].Type == MsoShapeType.msoAutoShape ||
							sel.ShapeRange[1].Type == MsoShapeType.msoLine) && sel.ShapeRange.Count >= 3)
				)||
				(sel.ShapeRange[1].Type != MsoShapeType.msoTable) //非表格
				)
			{

				//选中组合情况下的处理
				PowerPoint.ShapeRange shr = sel.ShapeRange;
				if (sel.HasChildShapeRange)
				{
					shr = sel.ChildShapeRange;
				}
				int shr_cnt = shr.Count;

				if (shr_cnt == 1 && shr[1].Type == MsoShapeType.msoGroup)
				{
					shr_cnt = shr[1].GroupItems.Count;
					PowerPoint.Shape sh = shr[1].GroupItems[1];
					float min = 0;
					float max = 0;
					// The first group item decides the property: a filled autoshape or freeform
					// uses fill transparency, while a line or an outline-only shape uses line
					// transparency. If it is neither, min and max stay 0 and nothing is changed.
					if (sh.Type == MsoShapeType.msoAutoShape || sh.Type == MsoShapeType.msoFreeform)
					{
						if (sh.Fill.Visible == MsoTriState.msoTrue)
						{
							min = shr[1].GroupItems[1].Fill.Transparency;//填充透明度
							max = shr[1].GroupItems[1].Fill.Transparency;
							for (int i = 2; i <= shr_cnt; i++)
							{
								float curr_fill = shr[1].GroupItems[i].Fill.Transparency;
								min = System.Math.Min(curr_fill, min);
								max = System.Math.Max(curr_fill, max);
							}

						}
					}
					// This test is not an else, so for a line it replaces any range gathered
					// above; a filled autoshape does not pass it.
					if (sh.Type == MsoShapeType.msoLine || (sh.Fill.Visible == MsoTriState.msoFalse && (sh.Line.Visible == MsoTriState.msoTrue)))
					{
						min = shr[1].GroupItems[1].Line.Transparency;//线条透明度
						max = shr[1].GroupItems[1].Line.Transparency;
						for (int i = 2; i <= shr_cnt; i++)
						{
							float curr_line = shr[1].GroupItems[i].Line.Transparency;
							min = System.Math.Min(curr_line, min);
							max = System.Math.Max(curr_line, max);
						}
					}

					//最大最小值相等时的处理
					if (min == max)
					{
						System.Random r = new System.Random();
						if (sh.Type == MsoShapeType.msoAutoShape || sh.Type == MsoShapeType.msoFreeform)
						{
							if (sh.Fill.Visible == MsoTriState.msoTrue)
							{
								for (int i = 1; i <= shr_cnt; i++)
								{
									float rnd_fill = r.Next(0, 100);
									shr[1].GroupItems[i].Fill.Transparency = rnd_fill / 100;
								}
								return;
							}
						}
						if (sh.Type == MsoShapeType.msoLine || (sh.Fill.Visible == MsoTriState.msoFalse && (sh.Line.Visible == MsoTriState.msoTrue)))
						{
							for (int i = 1; i <= shr_cnt; i++)
							{
								float rnd_fill = r.Next(0, 100);
								shr[1].GroupItems[i].Line.Transparency = rnd_fill / 100;
							}
							return;
						}

					}
					//正常情况下的处理
					else
					{
						System.Random r1 = new System.Random();
						if (sh.Type == MsoShapeType.msoAutoShape || sh.Type == MsoShapeType.msoFreeform)
						{
							if (sh.Fill.Visible == MsoTriState.msoTrue)
							{
								for (int i = 1; i <= shr_cnt; i++)
								{
									float rnd_fill = r1.Next((int)(min * 100), (int)(max * 100));
									shr[1].GroupItems[i].Fill.Transparency = rnd_fill / 100;
								}
								return;
							}
						}
						if (sh.Type == MsoShapeType.msoLine || (sh.Fill.Visible == MsoTriState.msoFalse && (sh.Line.Visible == MsoTriState.msoTrue)))
						{
							for (int i = 1; i <= shr_cnt; i++)
							{
								float rnd_fill = r1.Next((int)(min * 100), (int)(max * 100));
								shr[1].GroupItems[i].Line.Transparency = rnd_fill / 100;
							}
							return;
						}

					}

				}
				//选中形状OR组合OR组合+语句
				else
				{
					// The range is gathered only when the first and last shapes are of the same
					// kind. Otherwise min and max stay 0, the equal-values branch randomises over
					// 0–0.99, and the property is chosen from the first shape alone.
					PowerPoint.Shape sh1 = shr[1];
					PowerPoint.Shape sh2 = shr[shr_cnt];
					float min = 0;
					float max = 0;
					if ((sh1.Type == MsoShapeType.msoAutoShape || sh1.Type == MsoShapeType.msoFreeform) && sh1.Fill.Visible == MsoTriState.msoTrue &&
						(sh2.Type == MsoShapeType.msoAutoShape || sh2.Type == MsoShapeType.msoFreeform) && sh2.Fill.Visible == MsoTriState.msoTrue)
					{
						min = shr[1].Fill.Transparency;//填充透明度
						max = shr[1].Fill.Transparency;
						//取出最大最小值
						for (int i = 2; i <= shr_cnt; i++)
						{
							float curr_fill = shr[i].Fill.Transparency;
							min = System.Math.Min(curr_fill, min);
							max = System.Math.Max(curr_fill, max);
						}

					}
					if ((sh1.Type == MsoShapeType.msoLine) && (sh2.Type == MsoShapeType.msoLine) || ((sh1.Fill.Visible == MsoTriState.msoFalse && (sh1.Line.Visible == MsoTriState.msoTrue)) && (sh2.Fill.Visible == MsoTriState.msoFalse && (sh2.Line.Visible == MsoTriState.msoTrue))))
					{
						min = shr[1].Line.Transparency;//线条透明度
						max = shr[1].Line.Transparency;
														 //取出线条的最大最小值
						for (int i = 2; i <= shr_cnt; i++)
						{
							float curr_line = shr[i].Line.Transparency;
							min = System.Math.Min(curr_line, min);
							max = System.Math.Max(curr_line, max);
						}
					}


					//最大最小值相等时的处理
					if (min == max)
					{
						System.Random r = new System.Random();
						{
							if (sh1.Type == MsoShapeType.msoAutoShape || sh1.Type == MsoShapeType.msoFreeform)
							{
								if (sh1.Fill.Visible == MsoTriState.msoTrue)
								{
									for (int i = 1; i <= shr_cnt; i++)
									{
										float rnd_fill = r.Next(0, 100);
										shr[i].Fill.Transparency = rnd_fill / 100;
									}
									return;
								}
							}
							if (sh1.Type == MsoShapeType.msoLine || (sh1.Fill.Visible == MsoTriState.msoFalse && (sh1.Line.Visible == MsoTriState.msoTrue)))
							{
								for (int i = 1; i <= shr_cnt; i++)
								{
									float rnd_fill = r.Next(0, 100);
									shr[i].Line.Transparency = rnd_fill / 100;
								}
							}
							return;
						}
					}//正常情况下的处理
					else
					{
						// Every shape gets a value from [min, max) in 0.01 steps; the kind of
						// property is again chosen from the first shape only.
						System.Random r1 = new System.Random();
						if (sh1.Type == MsoShapeType.msoAutoShape || sh1.Type == MsoShapeType.msoFreeform)
						{
							if (sh1.Fill.Visible == MsoTriState.msoTrue)
							{
								for (int i = 1; i <= shr_cnt; i++)
								{
									float rnd_fill = r1.Next((int)(min * 100), (int)(max * 100));
									shr[i].Fill.Transparency = rnd_fill / 100;
								}
								return;
							}
						}
						if (sh1.Type == MsoShapeType.msoLine || (sh1.Fill.Visible == MsoTriState.msoFalse && (sh1.Line.Visible == MsoTriState.msoTrue)))
						{
							for (int i = 1; i <= shr_cnt; i++)
							{
								float rnd_fill = r1.Next((int)(min * 100), (int)(max * 100));
								shr[i].Line.Transparency = rnd_fill / 100;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Sets every other shape's line weight, or every other group item's line weight, to that
		/// of the first one in range order.
		/// </summary>
		public void button200_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
			{
                System.Windows.Forms.MessageBox.Show("请选中至少2个形状");
				return;
			}
			PowerPoint.ShapeRange shr = sel.ShapeRange;
			if (sel.HasChildShapeRange)
			{
				shr = sel.ChildShapeRange;
			}
			int shr_cnt = shr.Count;
			if (shr_cnt == 1)
			{
				if (shr[1].Type == MsoShapeType.msoGroup)
				{
					for (int i = 2; i <= shr[1].GroupItems.Count; i++)
					{
						shr[1].GroupItems[i].Line.Weight = shr[1].GroupItems[1].Line.Weight;

					}
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show("请选中一个组合或者两个以上形状");
					return;
				}
			}
			else if (shr_cnt >= 2)
			{
				for (int i = 2; i <= shr_cnt; i++)
				{
					shr[i].Line.Weight = shr[1].Line.Weight;
				}
			}
		}
		/// <summary>
		/// Spreads line weights evenly from the smallest to the largest, rising in range order.
		/// </summary>
		public void button201_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
			{
                System.Windows.Forms.MessageBox.Show("请至少选择2个形状");
				return;
			}
			PowerPoint.ShapeRange shr = sel.ShapeRange;
			if (sel.HasChildShapeRange)
			{
				shr = sel.ChildShapeRange;
			}
			int shr_cnt = shr.Count;
			if (shr_cnt == 1)
			{
				if (shr[1].Type == MsoShapeType.msoGroup)
				{
					float min = shr[1].GroupItems[1].Line.Weight;
					float max = shr[1].GroupItems[1].Line.Weight;
					for (int i = 2; i <= shr[1].GroupItems.Count; i++)
					{
						float currWidth = shr[1].GroupItems[i].Line.Weight;
						min = System.Math.Min(currWidth, min);
						max = System.Math.Max(currWidth, max);
					}
					// With n items the step is (max - min) / (n - 1); e.g. weights 1, 4, 2, 3 give
					// a step of 1 and become 1, 2, 3, 4.
					float diff = (max - min) / (shr[1].GroupItems.Count - 1);
					for (int i = 1; i <= shr[1].GroupItems.Count; i++)
					{
						shr[1].GroupItems[i].Line.Weight = min + (diff) * (i - 1);
					}
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show("请选中一个组合或者两个以上形状");
					return;
				}
			}
			else if (shr_cnt >= 2)
			{
				float min = shr[1].Line.Weight;
				float max = shr[1].Line.Weight;
				for (int i = 2; i <= shr_cnt; i++)
				{
					float currWidth = shr[i].Line.Weight;
					min = System.Math.Min(currWidth, min);
					max = System.Math.Max(currWidth, max);
				}
				// shr_cnt is at least 2 here, so the divisor is at least 1; the first shape gets
				// min and the last gets exactly max.
				float diff = (max - min) / (shr_cnt - 1);
				for (int i = 1; i <= shr_cnt; i++)
				{
					shr[i].Line.Weight = min + (diff) * (i - 1);
				}
			}
		}
		/// <summary>
		/// Mirror of the rising grade: the first shape gets the largest weight and each next one is
		/// a step thinner, e.g. weights 2, 6, 4 become 6, 4, 2.
		/// </summary>
		public void button199_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
		{
			PowerPoint.Selection sel = app.ActiveWindow.Selection;
			if (sel.Type == PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
			{
                System.Windows.Forms.MessageBox.Show("请至少选择2个形状");
				return;
			}
			PowerPoint.ShapeRange shr = sel.ShapeRange;
			if (sel.HasChildShapeRange)
			{
				shr = sel.ChildShapeRange;
			}
			int shr_cnt = shr.Count;
			if (shr_cnt == 1)
			{
				if (shr[1].Type == MsoShapeType.msoGroup)
				{
					float min = shr[1].GroupItems[1].Line.Weight;
					float max = shr[1].GroupItems[1].Line.Weight;
					for (int i = 2; i <= shr[1].GroupItems.Count; i++)
					{
						float currWidth = shr[1].GroupItems[i].Line.Weight;
						min = System.Math.Min(currWidth, min);
						max = System.Math.Max(currWidth, max);
					}
					float diff = (max - min) / (shr[1].GroupItems.Count - 1);
					for (int i = 1; i <= shr[1].GroupItems.Count; i++)
					{
						shr[1].GroupItems[i].Line.Weight = max - (diff) * (i - 1);
					}
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show("请选中一个组合或者两个以上形状");
					return;
				}
			}
			else if (shr_cnt >= 2)
			{
				float min = shr[1].Line.Weight;
				float max = shr[1].Line.Weight;
				for (int i = 2; i <= shr_cnt; i++)
				{
					float currWidth = shr[i].Line.Weight;
					min = System.Math.Min(currWidth, min);
					max = System.Math.Max(currWidth, max);
				}
				float diff = (max - min) / (shr_cnt - 1);
				for (int i = 1; i <= shr_cnt; i++)
				{
					shr[i].Line.Weight = max - (diff) * (i - 1);
				}

			}
		}
	}
}
