using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools_PPT
{
    // 对齐窗体：对齐、分布所选形状，只选中一个形状时相对于幻灯片
    public class Align_Classics : Form
    {
        private readonly Microsoft.Office.Interop.PowerPoint.Application app = Globals.ThisAddIn.Application;
        private static readonly string[] labels = { "左对齐", "水平居中", "右对齐", "顶端对齐", "垂直居中", "底端对齐", "横向分布", "纵向分布" };
        private static readonly MsoAlignCmd[] aligns = { MsoAlignCmd.msoAlignLefts, MsoAlignCmd.msoAlignCenters, MsoAlignCmd.msoAlignRights,
            MsoAlignCmd.msoAlignTops, MsoAlignCmd.msoAlignMiddles, MsoAlignCmd.msoAlignBottoms };

        public Align_Classics()
        {
            // button1..button6 align in the order of labels, button7 and button8 distribute.
            for (int i = 0; i < labels.Length; i++)
            {
                int n = i;
                Button button = new Button();
                button.Name = "button" + (i + 1);
                button.Text = labels[i];
                button.Location = new System.Drawing.Point(12 + i % 2 * 90, 12 + i / 2 * 32);
                button.Size = new System.Drawing.Size(84, 26);
                button.Click += (sender, e) => Arrange(n);
                Controls.Add(button);
            }
            ClientSize = new System.Drawing.Size(198, 144);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "Align_Classics";
            Text = "对齐工具";
            FormClosed += Align_Classics_FormClosed;
        }

        private void Arrange(int n)
        {
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes && sel.Type != PpSelectionType.ppSelectionText)
            {
                MessageBox.Show("请先选中形状");
                return;
            }
            ShapeRange shapes = sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
            // A single shape is aligned to the slide, several shapes to one another.
            MsoTriState toSlide = shapes.Count == 1 ? MsoTriState.msoTrue : MsoTriState.msoFalse;
            if (n < aligns.Length)
                shapes.Align(aligns[n], toSlide);
            else
                shapes.Distribute(n == 6 ? MsoDistributeCmd.msoDistributeHorizontally : MsoDistributeCmd.msoDistributeVertically, toSlide);
        }

        private void Align_Classics_FormClosed(object sender, FormClosedEventArgs e)
        {
            Globals.Ribbons.Ribbon1.button73.Enabled = true;
        }
    }
}
