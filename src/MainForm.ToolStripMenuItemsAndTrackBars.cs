/*
 * Event handlers for the main form's menus, its tooltip and its track bars. Most menu handlers
 * only pass the click on to other form methods, which run the program, setup, readme or
 * uninstaller, pick an icon or picture, save a template or load the built-in one. The wizard
 * submenus keep one checked child and show that child's text in upper case after the parent's base
 * caption, which is held in the parent's Tag. The tooltip is drawn and sized by the form itself,
 * with different handling for each control. Each LEFT mixer bar saves its last value in Tag, so
 * that a scroll can move the matching RIGHT bar by the same step, clamped to the LEFT bar's range.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        /// <summary>
        /// Renames the profile selected in the main list. PreparationToReadFromGconf runs before
        /// the current name is read through GetProfileNameFrom_MAIN_LIST_Column2 into the text box
        /// of the dialog instance held in Dialog_Rename.dialog_RenameRef. The new name is written
        /// only when the dialog closes with OK, so Cancel writes nothing.
        /// </summary>
        private void ToolStripMenuItem_RenameProfile_Click(object sender, EventArgs e)
        {
            PreparationToReadFromGconf();
            Dialog_Rename.dialog_RenameRef.TextBox1.Text = GetProfileNameFrom_MAIN_LIST_Column2();
            if (Dialog_Rename.dialog_RenameRef.ShowDialog() == DialogResult.OK)
            {
                // The text is passed on as typed. An empty name, or one that has not changed, is
                // not filtered out here.
                PreparationToWriteContentOfGconFiles_ProfileName(Dialog_Rename.dialog_RenameRef.TextBox1.Text);
            }
        }
        private void ToolStripMenuItem_RunGame_Click(object sender, EventArgs e)
        {
            // Passes false to PrepareProgramFileToRun. The setup handler below passes false to its
            // own preparation method in the same way.
            this.PrepareProgramFileToRun(false);
        }
        private void ToolStripMenuItem_RunSetup_Click(object sender, EventArgs e)
        {
            this.PrepareSetupFileToRun(false);
        }
        private void ToolStripMenuItem_SaveSettingsAsNewTemplate_Click(object sender, EventArgs e)
        {
            this.SaveAs(2);
        }
        private void ToolStripMenuItem_SelectIcon_Click(object sender, EventArgs e)
        {
            this.IconOpenFileDialog();
        }
        private void ToolStripMenuItem_SelectPicture_Click(object sender, EventArgs e)
        {
            this.SelectPicture();
        }
        private void ToolStripMenuItem_ShowReadMeFile_Click(object sender, EventArgs e)
        {
            // Passes null to PrepareReadmeFileToRun instead of a file name.
            this.PrepareReadmeFileToRun(null);
        }
        private void ToolStripMenuItem_Templates_Options_Click(object sender, EventArgs e)
        {
            // The settings tab is selected first, and then the tree node with the key
            // Node_OPTIONS_Templates. If no node has that key, the string indexer returns null and
            // the tree is left with no selected node.
            TabControl_MAIN.SelectTab(TabPage_SETTINGS);
            TreeView_OPTIONS_OptionCategories.SelectedNode = TreeView_OPTIONS_OptionCategories.Nodes["Node_OPTIONS_Templates"];
        }
        /// <summary>
        /// Loads the embedded WindowsDefault resource as a template. PreparationToReadFromTemplate
        /// is given a file name, so the bytes are first written to a file of that fixed name in the
        /// temp folder. The call then passes only the bare file name and two true flags.
        /// </summary>
        private void ToolStripMenuItem_Templates_WindowsDefault_Click(object sender, EventArgs e)
        {
            // Any exception, whether from writing the temp file or from reading the template, is
            // caught and dropped without a message.
            try
            {
                // File.WriteAllBytes creates or truncates the file, so each click replaces the old
                // copy with the current resource bytes.
                File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultWindowsTemplate.wte", ValviLix.Properties.Resources.WindowsDefault);
                this.PreparationToReadFromTemplate("_ValviLix_DefaultWindowsTemplate.wte", true, true);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Switches the mounted-drives list to tile view. The drop-down items are unchecked before
        /// the combo box is set to index 2, the index this handler pairs with View.Tile.
        /// </summary>
        private void ToolStripMenuItem_Tile_Click(object sender, EventArgs e)
        {
            ListView_PROFILE_DRIVES_ListOfMountedDrives.View = View.Tile;
            this.ToolStripMenuItem_MountedDrivesView_UncheckAllDropDownItems();
            ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex = 2;
        }
        private void ToolStripMenuItem_Uninstall_Click(object sender, EventArgs e)
        {
            this.PrepareUninstallFileToRun();
        }
        private void ToolStripMenuItem_WIZARD_WhenProfileIsSaved_DoNothing_Click(object sender, EventArgs e)
        {
            // The shared ToolStripMenuItem_WhenProfileIsSaved step runs before this item is
            // checked, so the check is set last. The other three WhenProfileIsSaved handlers
            // follow the same order.
            this.ToolStripMenuItem_WhenProfileIsSaved();
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved_DoNothing.Checked = true;
            // The parent caption is rebuilt from its Tag, which holds the base text, and not from
            // its current Text, so repeated choices do not stack suffixes. For example, a Tag of
            // "After save:" and a child text of "Run program" give "After save: RUN PROGRAM". The
            // cast throws if Tag holds something other than a string.
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text = (string)ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenProfileIsSaved_DoNothing.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunProgram_Click(object sender, EventArgs e)
        {
            // Same order as the do-nothing choice: the shared step runs, this item is checked, and
            // its upper-cased text is appended to the Tag caption.
            this.ToolStripMenuItem_WhenProfileIsSaved();
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunProgram.Checked = true;
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text = (string)ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunProgram.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetupIfPossibleElseRunProgram_Click(object sender, EventArgs e)
        {
            // Only the item that is checked and whose text is shown differs from the other
            // WhenProfileIsSaved handlers.
            this.ToolStripMenuItem_WhenProfileIsSaved();
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetupIfPossibleElseRunProgram.Checked = true;
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text = (string)ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetupIfPossibleElseRunProgram.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetup_Click(object sender, EventArgs e)
        {
            // Run-setup choice, handled the same way: the shared step runs first, then this item
            // is checked and its text is shown.
            this.ToolStripMenuItem_WhenProfileIsSaved();
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetup.Checked = true;
            ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text = (string)ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetup.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Browser_Click(object sender, EventArgs e)
        {
            // The uncheck helper runs before Checked is set, so the helper cannot clear this
            // item's check.
            this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_UncheckAllSubitems();
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Browser.Checked = true;
            // The caption is built as in the profile-saved menu: the base text from the parent's
            // Tag, one space, then this child's text in upper case.
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text = (string)ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Browser.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Gallery_Click(object sender, EventArgs e)
        {
            // Gallery choice: uncheck the others, check this item, and show its upper-cased text.
            this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_UncheckAllSubitems();
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Gallery.Checked = true;
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text = (string)ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Gallery.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_GameList_Click(object sender, EventArgs e)
        {
            // Game-list choice, using the same three steps as the other go-to handlers.
            this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_UncheckAllSubitems();
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_GameList.Checked = true;
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text = (string)ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_GameList.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Profile_Click(object sender, EventArgs e)
        {
            // Profile choice. Only the item that is checked and shown differs from its sibling
            // handlers.
            this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_UncheckAllSubitems();
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Profile.Checked = true;
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text = (string)ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Profile.Text);
        }
        private void ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Wizard_Click(object sender, EventArgs e)
        {
            // Wizard choice. The parent Tag must be a string here as well, or the cast throws.
            this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_UncheckAllSubitems();
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Wizard.Checked = true;
            ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text = (string)ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag + " " + Strings.UCase(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Wizard.Text);
        }
        /// <summary>
        /// Draws the shared tooltip, with a different style chosen by the control it belongs to.
        /// For any control other than the three tested here, nothing is drawn. Each branch that
        /// paints returns, so the later tests are skipped.
        /// </summary>
        private void toolTip1_Draw(object sender, DrawToolTipEventArgs e)
        {
            // Filter-tree tooltip: the standard background, a raised frame drawn by hand, and text
            // centred both ways.
            if (ReferenceEquals(e.AssociatedControl, TreeView_MainFilter))
            {
                e.DrawBackground();
                // Draws the light top and left edges. Width - 1 and Height - 1 are the last pixel
                // column and row inside Bounds. For a 100 by 20 tooltip, the line runs from (0,19)
                // to (0,0) to (99,0).
                e.Graphics.DrawLines(SystemPens.ControlLightLight, new Point[]
                {
                    new Point(0, e.Bounds.Height - 1),
                    new Point(0, 0),
                    new Point(e.Bounds.Width - 1, 0)
                });
                // Draws the dark bottom and right edges. This line shares both end corners with
                // the light line, which makes the frame look raised.
                e.Graphics.DrawLines(SystemPens.ControlDarkDark, new Point[]
                {
                    new Point(0, e.Bounds.Height - 1),
                    new Point(e.Bounds.Width - 1, e.Bounds.Height - 1),
                    new Point(e.Bounds.Width - 1, 0)
                });
                TextFormatFlags textFormatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoFullWidthCharacterBreak | TextFormatFlags.VerticalCenter;
                e.DrawText(textFormatFlags);
                return;
            }

            // List-picture tooltip: filled with the active caption colour and drawn with
            // Graphics.DrawString instead of e.DrawText.
            if (ReferenceEquals(e.AssociatedControl, PictureBox_MAIN_LIST_Left))
            {
                e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, e.Bounds);
                e.DrawBorder();
                // StringFormat and Font are both disposable, so each is released in its own
                // finally block, even if DrawString throws.
                StringFormat stringFormat = new StringFormat();
                try
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    // With HotkeyPrefix.None, an ampersand is drawn as a literal character and
                    // does not underline the next one. NoWrap stops lines from wrapping inside the
                    // bounds.
                    stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap;
                    // A new 9-point Tahoma font is created on each paint and disposed as soon as
                    // the text is drawn.
                    Font f = new Font("Tahoma", 9f);
                    try
                    {
                        e.Graphics.DrawString(e.ToolTipText, f, SystemBrushes.ActiveCaptionText, e.Bounds, stringFormat);
                    }
                    finally
                    {
                        f.Dispose();
                    }
                }
                finally
                {
                    stringFormat.Dispose();
                }
                return;
            }

            // Grid tooltip: drawn only with the stock background, border and text helpers.
            if (ReferenceEquals(e.AssociatedControl, DataGridView_MAIN_LIST))
            {
                e.DrawBackground();
                e.DrawBorder();
                e.DrawText();
            }
        }
        /// <summary>
        /// Sets the size of the list-picture tooltip before it appears. The tooltip text is
        /// measured with a 9-point font built from the name "Serge ui", and the font is disposed
        /// afterward. Other controls keep the size the ToolTip works out. No margin is added for
        /// the border that toolTip1_Draw paints.
        /// </summary>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            if (ReferenceEquals(e.AssociatedControl, PictureBox_MAIN_LIST_Left))
            {
                Font font = new Font("Serge ui", 9f);
                try
                {
                    e.ToolTipSize = TextRenderer.MeasureText(ToolTip1.GetToolTip(e.AssociatedControl), font);
                }
                finally
                {
                    font.Dispose();
                }
            }
        }
        /// <summary>
        /// Shows the translated name of the active priority. Positions 0 to 4 map in order to
        /// StringToBeTranslated[56] to [60]. Any other value leaves the label unchanged.
        /// </summary>
        private void TrackBar_PROFILE_SDL_priority_active_Scroll(object sender, EventArgs e)
        {
            switch (TrackBar_PROFILE_SDL_priority_active.Value)
            {
                case 0:
                Label_PROFILE_SDL_priority_active.Text = StringToBeTranslated[56];
                return;
                case 1:
                Label_PROFILE_SDL_priority_active.Text = StringToBeTranslated[57];
                return;
                case 2:
                Label_PROFILE_SDL_priority_active.Text = StringToBeTranslated[58];
                return;
                case 3:
                Label_PROFILE_SDL_priority_active.Text = StringToBeTranslated[59];
                return;
                case 4:
                Label_PROFILE_SDL_priority_active.Text = StringToBeTranslated[60];
                return;
            }
        }
        /// <summary>
        /// Uses the active-priority labels shifted up by one place. Position 0 shows
        /// StringToBeTranslated[61], and positions 1 to 5 reuse [56] to [60]. For example,
        /// minimized position 3 shows [58], the same text as active position 2. Values outside 0 to
        /// 5 change nothing.
        /// </summary>
        private void TrackBar_PROFILE_SDL_priority_minimized_Scroll(object sender, EventArgs e)
        {
            switch (TrackBar_PROFILE_SDL_priority_minimized.Value)
            {
                case 0:
                Label_PROFILE_SDL_priority_minimized.Text = StringToBeTranslated[61];
                return;
                case 1:
                Label_PROFILE_SDL_priority_minimized.Text = StringToBeTranslated[56];
                return;
                case 2:
                Label_PROFILE_SDL_priority_minimized.Text = StringToBeTranslated[57];
                return;
                case 3:
                Label_PROFILE_SDL_priority_minimized.Text = StringToBeTranslated[58];
                return;
                case 4:
                Label_PROFILE_SDL_priority_minimized.Text = StringToBeTranslated[59];
                return;
                case 5:
                Label_PROFILE_SDL_priority_minimized.Text = StringToBeTranslated[60];
                return;
            }
        }
        private void TrackBar_PROFILE_SDL_sensitivity_Scroll(object sender, EventArgs e)
        {
            // The label is text [55] followed directly by the position. A value of 75 appends "75"
            // with no separator added here.
            Label_PROFILE_SDL_sensitivity.Text = StringToBeTranslated[55] + TrackBar_PROFILE_SDL_sensitivity.Value;
        }
        /// <summary>
        /// A right-click on the LEFT CD audio bar copies its value to the RIGHT bar, which evens
        /// out the pair. Other buttons are ignored. Setting Value from code raises the RIGHT bar's
        /// ValueChanged event but not its Scroll event.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT_MouseRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value;
            }
        }
        /// <summary>
        /// Moves the RIGHT bar by the same step the user just moved the LEFT bar, which keeps the
        /// pair's balance. The step is the current LEFT value minus the value that the ValueChanged
        /// handler saved in Tag. So this handler depends on Scroll reading Tag before ValueChanged
        /// replaces it. The result is clamped to the LEFT bar's Minimum and Maximum. This keeps
        /// RIGHT.Value valid only while both bars share one range, because an out-of-range Value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT_Scroll(object sender, EventArgs e)
        {
            // Example with a 0 to 100 range: Tag 40, LEFT now 50 and RIGHT 95 give 95 + 50 - 40 =
            // 105. That is above 100, so RIGHT is set to 100. Convert.ToByte throws
            // OverflowException if Tag is negative or above 255.
            if (TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value - Convert.ToByte(TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Tag) < TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Minimum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Minimum;
            }
            else if (TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value - Convert.ToByte(TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Tag) > TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Maximum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Maximum;
            }
            else
            {
                // In range, RIGHT gains the step. For example, RIGHT 30 with LEFT moved from 40 to
                // 50 becomes 40. A move down gives a negative step and lowers RIGHT.
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value += TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value - Convert.ToByte(TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Tag);
            }
        }
        private void TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT_ValueChanged(object sender, EventArgs e)
        {
            // Saves the new position in Tag as a boxed int for the next Scroll. This also runs
            // when Value is set from code, so the next user step is measured from that value.
            TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Tag = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value;
        }
        /// <summary>
        /// Disney sound source pair: a right-click copies the LEFT value to RIGHT. Other buttons do
        /// nothing.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT_MouseRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value;
            }
        }
        /// <summary>
        /// Same balance step and clamping as the CD audio pair, except that Tag passes through
        /// Strings.Val before Convert.ToByte. The converted value must still fit in a byte.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT_Scroll(object sender, EventArgs e)
        {
            if (TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Tag)) < TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Minimum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Minimum;
            }
            else if (TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Tag)) > TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Maximum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Maximum;
            }
            else
            {
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value += TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Tag));
            }
        }
        private void TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT_ValueChanged(object sender, EventArgs e)
        {
            // Keeps Tag equal to the current position so that the next Scroll can compute its
            // step.
            TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Tag = TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value;
        }
        /// <summary>
        /// Gravis Ultrasound pair: only the right button copies LEFT to RIGHT.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT_MouseRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value;
            }
        }
        /// <summary>
        /// Shifts RIGHT by LEFT's change since Tag was last saved. If RIGHT would fall below
        /// LEFT.Minimum or rise above LEFT.Maximum, it is set to that limit instead.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT_Scroll(object sender, EventArgs e)
        {
            if (TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Tag)) < TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Minimum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Minimum;
            }
            else if (TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Tag)) > TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Maximum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Maximum;
            }
            else
            {
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value += TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Tag));
            }
        }
        private void TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT_ValueChanged(object sender, EventArgs e)
        {
            // Records the value that the next Gravis Ultrasound scroll treats as the previous
            // position.
            TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Tag = TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value;
        }
        /// <summary>
        /// Master pair: a right-click sets RIGHT equal to LEFT.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT_MouseRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value;
            }
        }
        /// <summary>
        /// Master balance follows the same rule. For example, in a 0 to 100 range, Tag 60, LEFT 20
        /// and RIGHT 10 give 10 + 20 - 60 = -30, so RIGHT is clamped to 0.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT_Scroll(object sender, EventArgs e)
        {
            if (TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Tag)) < TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Minimum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Minimum;
            }
            else if (TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Tag)) > TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Maximum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Maximum;
            }
            else
            {
                TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value += TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Tag));
            }
        }
        private void TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT_ValueChanged(object sender, EventArgs e)
        {
            // Tag tracks the master LEFT value for the Scroll handler above.
            TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Tag = TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value;
        }
        /// <summary>
        /// MPU-401 pair: a right-click copies LEFT to RIGHT. Left and middle clicks are ignored.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT_MouseRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value;
            }
        }
        /// <summary>
        /// Moves RIGHT by the same step as LEFT, clamped to LEFT's limits. The step is read from
        /// Tag through Strings.Val and Convert.ToByte.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT_Scroll(object sender, EventArgs e)
        {
            if (TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Tag)) < TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Minimum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Minimum;
            }
            else if (TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Tag)) > TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Maximum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Maximum;
            }
            else
            {
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value += TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Tag));
            }
        }
        private void TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT_ValueChanged(object sender, EventArgs e)
        {
            // Stores the MPU-401 LEFT position for the step calculation in the next Scroll.
            TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Tag = TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value;
        }
        /// <summary>
        /// PC speaker pair: a right-click sets both bars to the LEFT value.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT_MouseRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value;
            }
        }
        /// <summary>
        /// The PC speaker balance step is computed and clamped the same way as for the other LEFT
        /// bars.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT_Scroll(object sender, EventArgs e)
        {
            if (TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Tag)) < TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Minimum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Minimum;
            }
            else if (TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Tag)) > TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Maximum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Maximum;
            }
            else
            {
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value += TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Tag));
            }
        }
        private void TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT_ValueChanged(object sender, EventArgs e)
        {
            // Tag keeps the PC speaker LEFT position for the following Scroll.
            TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Tag = TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value;
        }
        /// <summary>
        /// Sound Blaster pair: a right-click copies LEFT to RIGHT.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT_MouseRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value;
            }
        }
        /// <summary>
        /// Sound Blaster balance: RIGHT moves by LEFT's new value minus the Tag value and is
        /// clamped to LEFT's Minimum and Maximum.
        /// </summary>
        private void TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT_Scroll(object sender, EventArgs e)
        {
            if (TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Tag)) < TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Minimum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Minimum;
            }
            else if (TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value + TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Tag)) > TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Maximum)
            {
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Maximum;
            }
            else
            {
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value += TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value - Convert.ToByte(Strings.Val(TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Tag));
            }
        }
        private void TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT_ValueChanged(object sender, EventArgs e)
        {
            // Stores the Sound Blaster LEFT position, which the next Scroll uses as its starting
            // point.
            TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Tag = TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value;
        }
    }
}
