/*
 * Recolours the child controls and context menus of a Form or UserControl for one numbered scheme.
 * ThemeChange first copies the chosen scheme's constants into shared working fields.
 * ApplyToControl then reads those fields to recolour each control it recognises by name, and the
 * menu pass does the same for ContextMenuStripPlus instances found by reflecting over the owner's
 * private fields. The hover and leave handlers that ApplyToControl subscribes read the working
 * fields again each time they fire, so all controls themed through one instance follow whichever
 * scheme that instance applied last.
 */
#pragma warning disable 0162, 0429

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;


namespace OneKeyToolsPlus
{
    /// <summary>
    /// Applies one of four schemes to a form's controls and menus: 0 coloured, 1 gray, 2 black, 3
    /// white. Controls are recognised by name substrings and then cast to the matching Plus type. A
    /// control whose name matches a key but whose type differs throws InvalidCastException.
    /// </summary>
    internal class DarkModeChange
    {
        /// <summary>
        /// Each handler works on its sender rather than on these fields, so a field still holding
        /// some other control does not change which control a handler recolours.
        /// </summary>
        Label lb;
        ButtonLight bl;
        TextBoxPlus tb;
        ComboBoxPlus cb;    
        TrackBarPlus tbr;
        CheckBoxPlus cbp;
        RadioButtonPlus rbp;
        ContextMenuStripPlus cmsp;
        /// <summary>
        /// The working palette. ThemeChange writes all twelve for a valid id and DarkThemeForm
        /// writes fmBg; everything else in the class only reads them, including handlers that fire
        /// long after a DarkTheme call has returned.
        /// </summary>
        private Color ctlBg;
        private Color ctlBorder;
        private Color ctlFore;
        private Color ctlHover;
        private Color ctlDown;
        private Color titleNormal;
        private Color titleHot;
        private Color normalLabel;
        private Color boxBorder;
        private Color boxFill;
        private Color boxTextHot;
        private Color fmBg;
        /// <summary>
        /// Fixed scheme constants, grouped by scheme prefix. Some share a value across schemes, for
        /// example coloredDown and whiteDown are both 253,201,181, and the box border is
        /// 171,171,171 in every scheme but black, so editing one constant does not change the
        /// others with the same value.
        /// </summary>
        private readonly Color blackform     = Color.FromArgb(38, 37, 36);
        private readonly Color grayform      = Color.FromArgb(87,87, 87);
        private readonly Color grayNormal    = Color.FromArgb(102,102, 102);
        private readonly Color blackNormal   = Color.FromArgb(38, 38, 38);
        private readonly Color coloredNormal = Color.FromArgb(243, 242, 241);
        private readonly Color whiteNormal   = Color.White;
        private readonly Color grayHover     = Color.FromArgb(72, 72, 72);
        private readonly Color blackHover    = Color.FromArgb(10, 10, 10);
        private readonly Color coloredHover  = Color.FromArgb(252,240,237);
        private readonly Color whiteHover    = Color.FromArgb(252, 228, 220);
        private readonly Color grayDown      = Color.FromArgb(52, 52, 52);
        private readonly Color blackDown     = Color.Black;
        private readonly Color coloredDown   = Color.FromArgb(253,201,181);
        private readonly Color whiteDown     = Color.FromArgb(253, 201, 181);
        private readonly Color grayBorder    = Color.FromArgb(211,221,221);
        private readonly Color blackBorder   = Color.FromArgb(147, 147, 146);
        private readonly Color coloredBorder = Color.FromArgb(183,71,42);
        /// <summary>
        /// whiteBorder is also titleHot in the black and coloured schemes, and coloredBorder is
        /// titleHot in the white scheme, so these two accents appear outside their own schemes.
        /// </summary>
        private readonly Color whiteBorder   = Color.FromArgb(210, 71, 38);
        private readonly Color grayboxFill   = Color.FromArgb(212,212,212);
        private readonly Color blackboxFill  = Color.FromArgb(54,54,54);
        private readonly Color coloredboxFill= Color.White;
        private readonly Color whiteboxFill = Color.White;
        private readonly Color grayboxBorder = Color.FromArgb(171,171,171);
        private readonly Color blackboxBorder = Color.FromArgb(104,104,104);
        private readonly Color coloredboxBorder = Color.FromArgb(171,171,171);
        private readonly Color whiteboxBorder = Color.FromArgb(171,171,171);
        private readonly Color grayboxForeHot = Color.FromArgb(38,38,38);
        private readonly Color blackboxForeHot = Color.FromArgb(240,240,240);
        private readonly Color coloredboxForeHot= Color.FromArgb(68, 68, 68);
        private readonly Color whiteboxForeHot = Color.FromArgb(68, 68, 68);
        private readonly Color darkLabel      = Color.FromArgb(38,38,38);
        private readonly Color lightlabel     = Color.FromArgb(240,240,240);

        /// <summary>
        /// Only the form background changes here; DarkTheme never sets fm.BackColor. Any ThemeId
        /// outside 0 to 3 leaves the form untouched.
        /// </summary>
        public void DarkThemeForm(Form fm,int ThemeId)
        {
            // These backgrounds match what ThemeChange assigns to fmBg, so DarkThemeForm and
            // DarkTheme can be called in either order with the same id and give the same result.
            if (ThemeId == 2)
            {
                fmBg = blackform;                
                fm.BackColor = fmBg;
            }
            else if (ThemeId == 1)
            {
                fmBg = grayform;
                fm.BackColor = fmBg;
            }
            else if (ThemeId == 0)
            {
                fmBg = coloredNormal;
                fm.BackColor = fmBg;
            }
            else if (ThemeId == 3)
            {
                fmBg = whiteNormal;
                fm.BackColor = fmBg;
            }
        }
        /// <summary>
        /// A ThemeId outside 0 to 3 assigns nothing. The fields keep the previous scheme, or
        /// Color.Empty if no scheme has been applied yet.
        /// </summary>
        private void ThemeChange(int ThemeId)
        {
            //先确定当前的色系
            if (ThemeId == 2)
            {
                // Black scheme: labels and box text become light (240,240,240), and hover goes
                // darker still, to 10,10,10 over a 38,38,38 button, rather than lighter.
                fmBg = blackform;
                #region blackcode
                ctlBg = blackNormal;
                // In every scheme the button text takes the border colour.
                ctlFore = blackBorder;
                ctlBorder = blackBorder;
                ctlHover = blackHover;
                ctlDown = blackDown;
                boxBorder = blackboxBorder;
                boxFill = blackboxFill;
                boxTextHot = blackboxForeHot;
                titleNormal = blackboxForeHot;
                titleHot = whiteBorder;
                normalLabel = lightlabel;
                #endregion
            }
            else if (ThemeId == 1)
            {
                // Gray scheme: the pale border 211,221,221 serves at once as button text, button
                // border and resting title colour, and hover turns titles pure white.
                fmBg = grayform;
                ctlBg = grayNormal;
                ctlFore = grayBorder;
                ctlBorder = grayBorder;
                ctlHover = grayHover;
                ctlDown = grayDown;
                boxBorder = grayboxBorder;
                boxFill = grayboxFill;
                boxTextHot = grayboxForeHot;
                titleNormal = grayBorder;
                titleHot = Color.White;
                normalLabel = lightlabel;
            }
            else if (ThemeId == 0)
            {
                // Coloured scheme: the form and the buttons share the same near-white,
                // 243,242,241, so buttons stand out only by their accent border and text.
                fmBg = coloredNormal;
                #region coloredcode
                ctlBg = coloredNormal;
                ctlFore = coloredBorder;
                ctlBorder = coloredBorder;
                ctlHover = coloredHover;
                ctlDown = coloredDown;
                boxBorder = coloredboxBorder;
                boxFill = coloredboxFill;
                boxTextHot = coloredboxForeHot;
                titleNormal = coloredBorder;
                titleHot = whiteBorder;
                normalLabel = darkLabel;
                #endregion
            }
            else if (ThemeId == 3)
            {
                // White scheme: the accents swap with the coloured scheme, so titles rest at
                // whiteBorder and turn coloredBorder on hover.
                fmBg = whiteNormal;
                #region whitecode
                ctlBg = whiteNormal;
                ctlFore = whiteBorder;
                ctlBorder = whiteBorder;
                ctlHover = whiteHover;
                ctlDown = whiteDown;
                boxBorder = whiteboxBorder;
                boxFill = whiteboxFill;
                boxTextHot = whiteboxForeHot;
                titleNormal = whiteBorder;
                titleHot = coloredBorder;
                normalLabel = darkLabel;
                #endregion
            }
        }
        /// <summary>
        /// ThemeChange must run first, because ApplyToControl and the menu block below read the fields it
        /// sets. Only one level of nesting is walked: top-level controls, plus the direct children
        /// of controls whose names contain "panel". The panels themselves keep their colours.
        /// </summary>
        public void DarkTheme(Form fm,int ThemeId)
        {
#pragma warning disable CS0162
            ThemeChange(ThemeId);

            // Example: panel1 holds buttonLight1 and panel2, and groupBox1 sits at top level.
            // buttonLight1 is recoloured but nothing inside panel2 is reached. groupBox1 goes to
            // ApplyToControl itself, matches no key, and so its children are skipped.
            foreach (Control ctl in fm.Controls)
            {
                // String.Contains is ordinal and case-sensitive, so "panel1" matches but "Panel1"
                // does not.
                if (ctl.Name.Contains("panel"))
                {
                    if (ctl.Controls.Count > 0)
                    {
                        foreach (Control ct in ctl.Controls)
                        {
                            ApplyToControl(ct);
                        }
                    }
                }
                else
                {
                    ApplyToControl(ctl);
                }
            }

            //带有菜单 
            FieldInfo[] fieldInfos = fm.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

            if (fieldInfos.Length > 0)
            {

                // GetFields with NonPublic and Instance returns the private fields declared on the
                // runtime type itself, not private fields of its base classes, so a menu held in a
                // base class's private field is not found.
                for (int i = 0; i < fieldInfos.Length; i++)
                {
                    // The test is a substring of the type name, so any private field whose type
                    // name contains MenuStrip passes. Each such field has to hold a non-null
                    // ContextMenuStripPlus, because the cast below and the property writes after
                    // it rely on that.
                    if (fieldInfos[i].FieldType.Name.Contains("MenuStrip"))
                    {
                        cmsp = (ContextMenuStripPlus)fieldInfos[i].GetValue(fm);
                        // Menu text uses the scheme's plain label colour, not a title colour.
                        cmsp.FontColor = normalLabel;
                        cmsp.DropDownBorder = ctlBorder;
                        // The whole menu uses the form background; only the border and separators
                        // take the scheme's accent.
                        cmsp.MainMenuBackColor = fmBg;
                        cmsp.MainMenuStartColor = fmBg;
                        cmsp.MainMenuEndColor = fmBg;
                        cmsp.MarginStartColor = fmBg;
                        cmsp.MarginEndColor = fmBg;
                        cmsp.DropDownItemBackColor = fmBg;
                        cmsp.MenuItemStartColor = fmBg;
                        cmsp.MenuItemEndColor = fmBg;
                        cmsp.SeparatorColor = ctlBorder;
                    }
                }
            }
        }
        /// <summary>
        /// Same walk as DarkTheme, for a UserControl.
        /// </summary>
        public void DarkTheme2(UserControl fm, int ThemeId)
        {
#pragma warning disable CS0162
            ThemeChange(ThemeId);

            foreach (Control ctl in fm.Controls)
            {
                if (ctl.Name.Contains("panel"))
                {
                    if (ctl.Controls.Count > 0)
                    {
                        foreach (Control ct in ctl.Controls)
                        {
                            ApplyToControl(ct);
                        }
                    }
                }
                else
                {
                    ApplyToControl(ctl);
                }
            }

            //带有菜单 

            FieldInfo[] fieldInfos = fm.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

            if (fieldInfos.Length > 0)
            {

                for (int i = 0; i < fieldInfos.Length; i++)
                {
                    if (fieldInfos[i].FieldType.Name.Contains("MenuStrip"))
                    {
                        // Here reflection sees the user control's own private fields, so menus
                        // that belong to the parent form are not themed by this call.
                        cmsp = (ContextMenuStripPlus)fieldInfos[i].GetValue(fm);
                        cmsp.FontColor = normalLabel;
                        cmsp.DropDownBorder = ctlBorder;
                        cmsp.MainMenuBackColor = fmBg;
                        cmsp.MainMenuStartColor = fmBg;
                        cmsp.MainMenuEndColor = fmBg;
                        cmsp.MarginStartColor = fmBg;
                        cmsp.MarginEndColor = fmBg;
                        cmsp.DropDownItemBackColor = fmBg;
                        cmsp.MenuItemStartColor = fmBg;
                        cmsp.MenuItemEndColor = fmBg;
                        cmsp.SeparatorColor = ctlBorder;
                    }
                }
            }
        }

        

        /// <summary>
        /// The first matching branch wins. "labelN" must be tested before "label", because every
        /// "labelN" name also contains "label".
        /// </summary>
        private void ApplyToControl(Control ctl)
        {
            // Keys match anywhere in the name and are case-sensitive, so "okbuttonLight" matches
            // but "ButtonLight1" does not. A control matching no key keeps its colours.
            if (ctl.Name.Contains("buttonLight"))
            {
                bl = (ButtonLight)ctl;
                bl.BackColor = ctlBg;
                bl.ForeColor = ctlFore;
                bl.FlatAppearance.BorderColor = ctlBorder;
                // Hover and press colours go through FlatAppearance, so buttons get them from the
                // control itself and, unlike the controls below, need no handlers here.
                bl.FlatAppearance.MouseOverBackColor = ctlHover;
                bl.FlatAppearance.MouseDownBackColor = ctlDown;
            }
            else if (ctl.Name.Contains("textBox"))
            {
                tb = (TextBoxPlus)ctl;
                // Text boxes and combo boxes share the box palette: fill, box text colour and box
                // border. Neither gets hover handlers.
                tb.BackColor = boxFill;
                tb.ForeColor = boxTextHot;
                tb.BorderColor = boxBorder;
            }
            else if (ctl.Name.Contains("comboBox"))
            {
                cb = (ComboBoxPlus)ctl;
                cb.BackColor = boxFill;
                cb.ForeColor = boxTextHot;
                cb.BdColor = boxBorder;
            }
            else if (ctl.Name.Contains("trackBar"))
            {
                tbr = (TrackBarPlus)ctl;
                // At rest the track fill and the hot thumb both take titleNormal. TkBarHover and
                // TkBarLeave switch the same two properties between titleHot and titleNormal.
                tbr.TickBorderColor = boxBorder;
                tbr.BordFillStartColor = titleNormal;
                tbr.HotBorderThumbColor = titleNormal;
                // A handler added by an earlier switch is taken off first, so each control keeps
                // one subscription however often the scheme changes.
                tbr.MouseHover -= TkBarHover;
                tbr.MouseHover += TkBarHover;
                tbr.MouseLeave -= TkBarLeave;
                tbr.MouseLeave += TkBarLeave;
            }
            else if (ctl.Name.Contains("checkBox"))
            {
                cbp = (CheckBoxPlus)ctl;
                // Check box and radio button text rests at normalLabel and, through the handlers
                // below, turns titleHot on hover. Their box uses the box fill and border colours.
                cbp.ForeColor = normalLabel;
                cbp.BoxFillColor = boxFill;
                cbp.BoxBorderColor = boxBorder;
                cbp.MouseHover -= ChBoxForeHover;
                cbp.MouseHover += ChBoxForeHover;
                cbp.MouseLeave -= ChBoxForeLeave;
                cbp.MouseLeave += ChBoxForeLeave;
            }
            else if (ctl.Name.Contains("radioButton"))
            {
                rbp = (RadioButtonPlus)ctl;
                rbp.ForeColor = normalLabel;
                rbp.RadioBgColor = boxFill;
                rbp.RadioColor = boxBorder;
                rbp.MouseHover -= RdBtnHover;
                rbp.MouseHover += RdBtnHover;
                rbp.MouseLeave -= RdBtnLeave;
                rbp.MouseLeave += RdBtnLeave;
            }
            else if (ctl.Name.Contains("labelN"))
            {
                // labelN labels get normalLabel and no hover or leave handlers, so they keep that
                // colour when the pointer passes over them.
                lb = (Label)ctl;
                lb.ForeColor = normalLabel;                
            }
            else if (ctl.Name.Contains("label"))
            {
                lb = (Label)ctl;                
                // Tag must be null or a string, or the cast throws. Labels tagged "title" stay
                // blackBorder in every scheme, both here and on mouse leave, but still turn
                // titleHot on hover.
                if (lb.Tag != null && (string)lb.Tag == "title")
                {
                    lb.ForeColor = blackBorder;
                }
                else
                {
                    lb.ForeColor = titleNormal;
                }
                lb.MouseHover -= LabelHover;
                lb.MouseHover += LabelHover;
                lb.MouseLeave -= LabelLeave;
                lb.MouseLeave += LabelLeave;
            }


        }
        /// <summary>
        /// These handlers use the colours of the scheme this instance applied last, not the one
        /// current when they were subscribed.
        /// </summary>
        private void LabelHover(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = titleHot;
        }
        /// <summary>
        /// Repeats the tag test from ApplyToControl, so a title label returns to blackBorder rather
        /// than titleNormal when the pointer leaves.
        /// </summary>
        private void LabelLeave(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            if (lb.Tag != null && (string)lb.Tag == "title")
            {
                lb.ForeColor = blackBorder;
            }
            else
            {
                lb.ForeColor = titleNormal;
            }
        }
        private void LabelNHover(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = titleHot;
        }
        private void LabelNLeave(object sender, EventArgs e)
        {
            Label lb = (Label)sender;
            lb.ForeColor = normalLabel;
        }
        private void ChBoxForeHover(object sender, EventArgs e)
        {
            ((CheckBoxPlus)sender).ForeColor = titleHot;
        }
        /// <summary>
        /// Leave restores normalLabel, the same value ApplyToControl set, so the resting colour is
        /// the same before and after a hover.
        /// </summary>
        private void ChBoxForeLeave(object sender, EventArgs e)
        {
            CheckBoxPlus cp = (CheckBoxPlus)sender;
            cp.ForeColor = normalLabel;                      
        }
        private void RdBtnHover(object sender, EventArgs e)
        {
            ((RadioButtonPlus)sender).ForeColor = titleHot;
        }
        private void RdBtnLeave(object sender, EventArgs e)
        {
            RadioButtonPlus rb = (RadioButtonPlus)sender;
            rb.ForeColor = normalLabel;
        }
        private void TkBarHover(object sender, EventArgs e)
        {
            TrackBarPlus tba = (TrackBarPlus)sender;
            tba.BordFillStartColor = titleHot;
            tba.HotBorderThumbColor = titleHot;
        }
        /// <summary>
        /// Leave restores the titleNormal of the scheme current when it fires. If the scheme
        /// changed while the pointer was over the bar, the bar comes back in the new scheme's
        /// colour.
        /// </summary>
        private void TkBarLeave(object sender, EventArgs e)
        {
            TrackBarPlus tba = (TrackBarPlus)sender;
            tba.BordFillStartColor = titleNormal;
            tba.HotBorderThumbColor = titleNormal;           
        }
    }

}
