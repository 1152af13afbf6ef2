/*
 * Handles the buttons that pick a profile's program, setup and uninstall executables, the button
 * that picks an SDL mapper file, and the Back, Cancel and Next steps of the add-profile wizard.
 * Each executable picker first works out a start folder from what the current tab already holds,
 * falling back through several candidates, then reuses the shared OpenFileDialog_open after
 * resetting it. The chosen path goes through MakePathRelativeOrFull_To_DefaultGameDirectory, or
 * the ApplicationDirectory variant for the mapper, before it is stored. It is written to the
 * profile tab controls and, when the wizard tab is showing, to the matching wizard text boxes. The
 * Next handler grows the wizard's tab control one page at a time and fills the template lists for
 * the chosen OS.
 */
using System;
using System.Drawing;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Lets the user pick the main program executable and copies the result into the profile
        /// and wizard controls, the program directory label and, while no icon is recorded yet, the
        /// profile icon.
        /// </summary>
        private void Button_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME_Click(object sender,
            EventArgs e)
        {
            // On the profile tab the start folder is tried in this order: the folder of the
            // current program path, the stored program directory, DefaultGameDirectory, then
            // Program Files. On the wizard tab the second candidate is the folder of the setup
            // path instead. If neither tab is selected the value stays DefaultGameDirectory and
            // goes through the same existence checks.
            var startLookingForGameFilesInThisDirectory = DefaultGameDirectory;
            if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name)
            {
                startLookingForGameFilesInThisDirectory =
                    GetPathFromPathWithFileName(
                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME
                            .Text));
                if (!System.IO.Directory.Exists(startLookingForGameFilesInThisDirectory))
                {
                    // The label is passed straight to the full-path helper without stripping a
                    // file name, because the OK branch below stores only a directory in it.
                    startLookingForGameFilesInThisDirectory = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory
                            (Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text);
                }
            }
            else if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
            {
                startLookingForGameFilesInThisDirectory =
                    GetPathFromPathWithFileName(
                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName
                            .Text));
                if (!System.IO.Directory.Exists(startLookingForGameFilesInThisDirectory))
                {
                    startLookingForGameFilesInThisDirectory =
                        GetPathFromPathWithFileName(
                            MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName
                                .Text));
                }
            }

            // There are two separate existence checks because DefaultGameDirectory itself may be
            // missing. In that case Program Files becomes the start folder and is used without a
            // further check.
            if (!System.IO.Directory.Exists((string) startLookingForGameFilesInThisDirectory))
            {
                startLookingForGameFilesInThisDirectory = DefaultGameDirectory;
            }
            if (!System.IO.Directory.Exists((string) startLookingForGameFilesInThisDirectory))
            {
                startLookingForGameFilesInThisDirectory =
                    Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }

            // The dialog is shared with the other pickers here, so Reset clears whatever the
            // previous use left, such as the map filter set by the SDL mapper button, before every
            // setting is applied again. RestoreDirectory makes the dialog put the process working
            // directory back after it closes. The title and filter are taken from the translated
            // string table by index.
            OpenFileDialog_open.Reset();
            OpenFileDialog_open.Title = StringToBeTranslated[122];
            OpenFileDialog_open.DefaultExt = "exe";
            OpenFileDialog_open.AddExtension = true;
            OpenFileDialog_open.FilterIndex = 1;
            OpenFileDialog_open.RestoreDirectory = true;
            OpenFileDialog_open.InitialDirectory = startLookingForGameFilesInThisDirectory;
            OpenFileDialog_open.SupportMultiDottedExtensions = true;
            OpenFileDialog_open.Filter = StringToBeTranslated[123];
            OpenFileDialog_open.Multiselect = false;
            if (OpenFileDialog_open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The profile combo box is updated whichever tab started the pick, so the profile
                // setup holds the same path as the wizard.
                ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text =
                    MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);

                if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
                {
                    TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text =
                        MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
                    // The profile name comes from applying GetFileNameFromPath to the directory
                    // part of the chosen full path, so it is taken from the folder rather than
                    // from the executable's own name.
                    TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text =
                        GetFileNameFromPath(GetPathFromPathWithFileName(((string)OpenFileDialog_open.FileName)));
                }
                else
                {
                    // Outside the wizard the wizard program field is emptied, so that field holds
                    // a path only when the pick was made while the wizard tab was shown.
                    TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text = null;
                }

                // Unlike the setup and uninstall pickers, this one always overwrites the program
                // directory. It uses the folder of the relative-or-full form of the chosen path.
                Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text = GetPathFromPathWithFileName
                        (MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName)
                        );
                // An icon is loaded only while the picture box Tag is empty. Tag records which
                // file the icon came from, so the first executable successfully picked among the
                // three supplies it and later picks leave it alone.
                if (string.IsNullOrEmpty(Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag
                        )))
                {
                    try
                    {
                        // Tag is set after the image. If reading the icon or converting it throws,
                        // the catch leaves Tag empty and the next executable pick tries again.
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image =
                            GetIconFromFile(OpenFileDialog_open.FileName).ToBitmap();
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag =
                            (object) MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same flow as the program picker, applied to the setup executable. It differs
        /// in its wizard fallback folder and in filling the directory label only when that label is
        /// empty.
        /// </summary>
        private void Button_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName_Click(object sender,
            EventArgs e)
        {
            // The variable stays null if neither tab is selected. Directory.Exists returns false
            // for null, so the checks below then move on to DefaultGameDirectory.
            string lookForGameFilesInThisDirectory = null;

            if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name)
            {
                lookForGameFilesInThisDirectory =
                    GetPathFromPathWithFileName(
                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName
                            .Text));
                if (!System.IO.Directory.Exists(lookForGameFilesInThisDirectory))
                {
                    lookForGameFilesInThisDirectory = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory
                            (Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text);
                }
            }
            else if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
            {
                lookForGameFilesInThisDirectory =
                    GetPathFromPathWithFileName(
                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName
                            .Text));
                if (!System.IO.Directory.Exists(lookForGameFilesInThisDirectory))
                {
                    // On the wizard tab the fallback is the folder of the program path typed in
                    // step 1.
                    lookForGameFilesInThisDirectory =
                        GetPathFromPathWithFileName(
                            MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName
                                .Text));
                }
            }

            if (!System.IO.Directory.Exists((string) lookForGameFilesInThisDirectory))
            {
                lookForGameFilesInThisDirectory = DefaultGameDirectory;
            }
            if (!System.IO.Directory.Exists((string) lookForGameFilesInThisDirectory))
            {
                lookForGameFilesInThisDirectory =
                    Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }

            OpenFileDialog_open.Reset();
            OpenFileDialog_open.Title = StringToBeTranslated[122];
            OpenFileDialog_open.DefaultExt = "exe";
            OpenFileDialog_open.AddExtension = true;
            OpenFileDialog_open.FilterIndex = 1;
            OpenFileDialog_open.InitialDirectory = lookForGameFilesInThisDirectory;
            OpenFileDialog_open.RestoreDirectory = true;
            OpenFileDialog_open.SupportMultiDottedExtensions = true;
            OpenFileDialog_open.Filter = StringToBeTranslated[123];
            OpenFileDialog_open.Multiselect = false;
            if (OpenFileDialog_open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The profile setup combo is updated from either tab, matching the program picker.
                ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text =
                    MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);

                // The wizard setup field is filled only when the pick was made from the wizard and
                // is cleared otherwise, as with the program field.
                if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
                {
                    TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName.Text =
                        MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
                }
                else
                {
                    TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName.Text = null;
                }

                // The program directory is filled only when it is empty, so a directory already
                // set from the main executable is kept. If the setup file is picked first, it
                // still gives the profile a directory.
                if (string.IsNullOrEmpty(Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text))
                {
                    Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text =
                        GetPathFromPathWithFileName(
                            MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName));
                }

                // This is the same first-file-wins icon rule as the program picker, so a setup
                // file picked before the program can supply the profile icon.
                if (string.IsNullOrEmpty(Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag
                        )))
                {
                    try
                    {
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image =
                            GetIconFromFile(OpenFileDialog_open.FileName).ToBitmap();
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag =
                            (object) MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Handles the uninstall executable and mirrors the setup picker step by step, using the
        /// uninstall combo box and the uninstall wizard text box.
        /// </summary>
        private void Button_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName_Click(object sender,
            EventArgs e)
        {
            string lookForGameFilesInThisDirectory = null;

            if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name)
            {
                lookForGameFilesInThisDirectory =
                    GetPathFromPathWithFileName(
                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName
                            .Text));
                if (!System.IO.Directory.Exists(lookForGameFilesInThisDirectory))
                {
                    lookForGameFilesInThisDirectory = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory
                            (Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text);
                }
            }
            else if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
            {
                lookForGameFilesInThisDirectory =
                    GetPathFromPathWithFileName(
                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName
                            .Text));
                if (!System.IO.Directory.Exists(lookForGameFilesInThisDirectory))
                {
                    // On the wizard tab the fallback is again the folder of the program path.
                    lookForGameFilesInThisDirectory =
                        GetPathFromPathWithFileName(
                            MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName
                                .Text));
                }
            }

            if (!System.IO.Directory.Exists((string) lookForGameFilesInThisDirectory))
            {
                lookForGameFilesInThisDirectory = DefaultGameDirectory;
            }
            if (!System.IO.Directory.Exists((string) lookForGameFilesInThisDirectory))
            {
                lookForGameFilesInThisDirectory =
                    Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }

            OpenFileDialog_open.Reset();
            OpenFileDialog_open.Title = StringToBeTranslated[122];
            OpenFileDialog_open.DefaultExt = "exe";
            OpenFileDialog_open.AddExtension = true;
            OpenFileDialog_open.FilterIndex = 1;
            OpenFileDialog_open.InitialDirectory = lookForGameFilesInThisDirectory;
            OpenFileDialog_open.RestoreDirectory = true;
            OpenFileDialog_open.SupportMultiDottedExtensions = true;
            OpenFileDialog_open.Filter = StringToBeTranslated[123];
            OpenFileDialog_open.Multiselect = false;
            if (OpenFileDialog_open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text =
                    MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);

                if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
                {
                    TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName.Text =
                        MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
                }
                else
                {
                    TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName.Text = null;
                }

                // The directory label is filled only when empty, the same rule as the setup
                // picker.
                if (string.IsNullOrEmpty(Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text))
                {
                    Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text =
                        GetPathFromPathWithFileName(
                            MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName));
                }

                if (string.IsNullOrEmpty(Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag
                        )))
                {
                    try
                    {
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image =
                            GetIconFromFile(OpenFileDialog_open.FileName).ToBitmap();
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag =
                            (object) MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Picks an SDL mapper file. Unlike the executable pickers, it always starts in
        /// ApplicationDirectory and stores the path relative to that directory rather than the game
        /// directory.
        /// </summary>
        private void Button_PROFILE_SDL_mapperfile_Click(object sender, EventArgs e)
        {
            OpenFileDialog_open.Reset();
            OpenFileDialog_open.Title = StringToBeTranslated[81];
            OpenFileDialog_open.DefaultExt = "map";
            OpenFileDialog_open.AddExtension = true;
            OpenFileDialog_open.Filter = StringToBeTranslated[82];
            OpenFileDialog_open.FilterIndex = 1;
            OpenFileDialog_open.InitialDirectory = ApplicationDirectory;
            OpenFileDialog_open.Multiselect = false;
            OpenFileDialog_open.RestoreDirectory = true;
            OpenFileDialog_open.SupportMultiDottedExtensions = true;
            if (OpenFileDialog_open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                TextBox_PROFILE_SDL_mapperfile.Text =
                    MakePathRelativeOrFull_To_ApplicationDirectory(OpenFileDialog_open.FileName);
            }
        }
        /// <summary>
        /// Moves one wizard page back. At index 0 it does nothing, so the index never goes below 0.
        /// Pages that Next added stay in the tab control, so a later Next on a page that is not the
        /// last just steps forward.
        /// </summary>
        private void Button_WIZARD_Back_Click(object sender, EventArgs e)
        {
            if (TabControl_WIZARD_AddNewProfile.SelectedIndex > 0)
            {
                TabControl_WIZARD_AddNewProfile.SelectedIndex -= 1;
            }
        }
        /// <summary>
        /// Leaves the whole reset to Wizard_AddANewProfile_ResetWizard and changes no state here
        /// directly.
        /// </summary>
        private void Button_WIZARD_Cancel_Click(object sender, System.EventArgs e)
        {
            Wizard_AddANewProfile_ResetWizard();
        }
        /// <summary>
        /// Advances the wizard. Pages are added only when Next is pressed on the last page, so
        /// TabCount tells which step is being left. On earlier pages Next only moves the selection
        /// forward and restores the remembered template choice.
        /// </summary>
        private void Button_WIZARD_Next_Click(object sender, System.EventArgs e)
        {
            // The non-short-circuit & terms group before &&, so the prompt appears only when all
            // three executable fields are empty, the first page is selected and it is the only
            // page. For example, with all three fields empty, index 0 and one page, the message is
            // shown and answering No returns here. If any field has text, the && chain stops
            // before the prompt and the wizard proceeds. Answering Yes also proceeds.
            if (string.IsNullOrEmpty(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text) & 
                string.IsNullOrEmpty(TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName.Text) & 
                string.IsNullOrEmpty(TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName.Text) &
                TabControl_WIZARD_AddNewProfile.SelectedIndex == 0 &&
                TabControl_WIZARD_AddNewProfile.TabCount == 1 &&
                (new ShowMessage()).Show(StringToBeTranslated[142], "ValviLix", enumMessageButton.YesNo, enumMessageIcon.Information) ==
                System.Windows.Forms.DialogResult.No) { return; }

            // From here on the OS choice is locked; this handler never enables the combo again.
            ComboBox_WIZARD_AddNewProfileStep1_SelectOS.Enabled = false;

            // Convert.ToString returns an empty string for a null selection, so with nothing
            // chosen no case matches and only the combo disabling above takes effect. ToUpper lets
            // "Dos" or "dos" match too.
            switch (Convert.ToString(ComboBox_WIZARD_AddNewProfileStep1_SelectOS.SelectedItem).ToUpper())
            {
                case "DOS":
                    {
                        // The predefined DOS templates are the .dte files in the top level of
                        // TemplatesDirectory, each listed without its folder or extension. The
                        // list is cleared and rebuilt on every Next, and clearing also drops its
                        // selection.
                        var Templates = System.IO.Directory.GetFiles(TemplatesDirectory, "*.dte", System.IO.SearchOption.TopDirectoryOnly);
                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Items.Clear();
                        foreach (string InefficentWorkaround in Templates)
                        {
                            ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Items.Add(GetFileNamePathWithoutFileNameExtension(GetFileNameFromPath(InefficentWorkaround)));
                        }

                        // This is true only when the last page is selected, for example TabCount 2
                        // and SelectedIndex 1. In that case the next page has to be added before
                        // it can be shown.
                        if (TabControl_WIZARD_AddNewProfile.TabCount == TabControl_WIZARD_AddNewProfile.SelectedIndex + 1)
                        {
                            switch (TabControl_WIZARD_AddNewProfile.TabCount)
                            {
                                // Leaving the single first page enables Back and Save and hides
                                // the Windows combos. Each template option whose list is empty is
                                // disabled, and Quick config is checked in its place.
                                case 1:
                                    Button_WIZARD_Back.Enabled = true;
                                    Button_WIZARD_Save.Enabled = true;

                                    ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Visible = false;
                                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Visible = false;

                                    // When templates exist, the first one is selected and index 0
                                    // is remembered. That index is reapplied after each later
                                    // rebuild of the list.
                                    if (ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedIndex =
                                            0;
                                        TempRememberComboBoxIndexDOS = 0;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Enabled = false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Enabled = false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked = false;
                                        RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked = true;
                                    }
                                    // The combo is enabled only when its radio button is still
                                    // checked and its list has entries. The else branch disables
                                    // it when the radio is off, even if the list has entries.
                                    if (RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked & ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Enabled = true;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Enabled = false;
                                    }
                                    // This existing-profile list is not filled in this method, so
                                    // its current items decide whether the option is offered.
                                    if (ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.
                                            SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Enabled =
                                            false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Enabled =
                                            false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Checked =
                                            false;
                                        RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked = true;
                                    }
                                    if (RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Checked & ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Enabled = true;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Enabled = false;
                                    }

                                    // WIZARD_loadTemplate(true) runs after the radio buttons and
                                    // selections are settled, so it sees the final choice of
                                    // template source.
                                    WIZARD_loadTemplate(true);

                                    // Contains keeps the page from being added twice after the
                                    // user went Back and returned. The catch ignores a failed add,
                                    // and the next line selects the page either way.
                                    if (!TabControl_WIZARD_AddNewProfile.TabPages.Contains(TabPage_WIZARD_AddNewProgramStep2)) try { TabControl_WIZARD_AddNewProfile.TabPages.Add(TabPage_WIZARD_AddNewProgramStep2); } catch { }
                                    TabControl_WIZARD_AddNewProfile.SelectedTab = TabPage_WIZARD_AddNewProgramStep2;
                                    break;
                                // With two pages present, the program information page is added as
                                // the third. The template list was just rebuilt and lost its
                                // selection, so the remembered index is reapplied with
                                // WizardIsRestoringLayout set to true around the assignment.
                                case 2:
                                    if (!TabControl_WIZARD_AddNewProfile.TabPages.Contains(TabPage_PROFILEINFO_ProgramInformations)) try { TabControl_WIZARD_AddNewProfile.TabPages.Add(TabPage_PROFILEINFO_ProgramInformations); } catch { }
                                    TabControl_WIZARD_AddNewProfile.SelectedTab = TabPage_PROFILEINFO_ProgramInformations;
                                    // If the remembered index is out of range for the rebuilt
                                    // list, setting SelectedIndex throws, and the catch leaves the
                                    // selection as it was.
                                    try { WizardIsRestoringLayout = true; ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedIndex = TempRememberComboBoxIndexDOS; WizardIsRestoringLayout = false; } catch { }
                                    break;
                                // With three pages present, the drives page is added as the fourth
                                // and last page this branch adds.
                                case 3:
                                    if (!TabControl_WIZARD_AddNewProfile.TabPages.Contains(TabPage_Drives)) try { TabControl_WIZARD_AddNewProfile.TabPages.Add(TabPage_Drives); } catch { }
                                    TabControl_WIZARD_AddNewProfile.SelectedTab = TabPage_Drives;
                                    try { WizardIsRestoringLayout = true; ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedIndex = TempRememberComboBoxIndexDOS; WizardIsRestoringLayout = false; } catch { }
                                    break;
                                // With four or more pages, the index is simply advanced and the
                                // remembered selection restored.
                                default:
                                    TabControl_WIZARD_AddNewProfile.SelectedIndex += 1;
                                    try { WizardIsRestoringLayout = true; ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedIndex = TempRememberComboBoxIndexDOS; WizardIsRestoringLayout = false; } catch { }
                                    break;
                            }
                        }
                        else
                        {
                            // Not on the last page, so the next page already exists. Only the
                            // index moves, and the rebuilt list gets its remembered index back.
                            TabControl_WIZARD_AddNewProfile.SelectedIndex += 1;
                            try { WizardIsRestoringLayout = true; ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedIndex = TempRememberComboBoxIndexDOS; WizardIsRestoringLayout = false; } catch { }
                        }
                        break;
                    }

                // The Windows branch mirrors the DOS one, using the .wte files and the Windows
                // combo boxes and hiding the DOS combos instead.
                case "WINDOWS":
                    {
                        var Templates = System.IO.Directory.GetFiles(TemplatesDirectory, "*.wte", System.IO.SearchOption.TopDirectoryOnly);
                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Items.Clear();
                        foreach (string InefficentWorkaround in Templates)
                        {
                            ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Items.Add(GetFileNamePathWithoutFileNameExtension(GetFileNameFromPath(InefficentWorkaround)));
                        }

                        // The same last-page test as DOS decides whether a page has to be added.
                        if (TabControl_WIZARD_AddNewProfile.TabCount == TabControl_WIZARD_AddNewProfile.SelectedIndex + 1)
                        {
                            switch (TabControl_WIZARD_AddNewProfile.TabCount)
                            {
                                case 1:
                                    Button_WIZARD_Back.Enabled = true;
                                    Button_WIZARD_Save.Enabled = true;

                                    ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Visible = false;
                                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Visible = false;

                                    // An empty Windows template list disables the predefined
                                    // option and forces Quick config, just as in the DOS branch.
                                    if (ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedIndex = 0;
                                        TempRememberComboBoxIndexWINDOWS = 0;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.
                                            Enabled = false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Enabled = false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked = false;
                                        RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked = true;
                                    }
                                    if (RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked & ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Enabled =
                                            true;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.
                                            Enabled = false;
                                    }
                                    if (ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.
                                            SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.
                                            Enabled = false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Enabled =
                                            false;
                                        RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Checked =
                                            false;
                                        RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked = true;
                                    }
                                    if (RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Checked & ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Items.Count > 0)
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS
                                            .Enabled = true;
                                    }
                                    else
                                    {
                                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS
                                            .Enabled = false;
                                    }

                                    WIZARD_loadTemplate(true);

                                    if (!TabControl_WIZARD_AddNewProfile.TabPages.Contains(TabPage_WIZARD_AddNewProgramStep2)) try { TabControl_WIZARD_AddNewProfile.TabPages.Add(TabPage_WIZARD_AddNewProgramStep2); } catch { }
                                    TabControl_WIZARD_AddNewProfile.SelectedTab = TabPage_WIZARD_AddNewProgramStep2;

                                    break;
                                // Windows adds only one more page, program information, as its
                                // third. Back is disabled on it while Save stays enabled.
                                case 2:
                                    Button_WIZARD_Back.Enabled = false;
                                    Button_WIZARD_Save.Enabled = true;
                                    if (!TabControl_WIZARD_AddNewProfile.TabPages.Contains(TabPage_PROFILEINFO_ProgramInformations)) try { TabControl_WIZARD_AddNewProfile.TabPages.Add(TabPage_PROFILEINFO_ProgramInformations); } catch { }
                                    TabControl_WIZARD_AddNewProfile.SelectedTab = TabPage_PROFILEINFO_ProgramInformations;
                                    try { WizardIsRestoringLayout = true; ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedIndex = TempRememberComboBoxIndexWINDOWS; WizardIsRestoringLayout = false; } catch { }
                                    break;
                                // Here the remembered index is restored before the page index
                                // advances, the reverse of the DOS default branch. Both updates
                                // still happen on every pass.
                                default:
                                    try { WizardIsRestoringLayout = true; ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedIndex = TempRememberComboBoxIndexWINDOWS; WizardIsRestoringLayout = false; } catch { }

                                    TabControl_WIZARD_AddNewProfile.SelectedIndex += 1;
                                    break;
                            }
                        }
                        else
                        {
                            // On a page that is not the last, the Windows selection is restored
                            // and the existing next page is selected.
                            try { WizardIsRestoringLayout = true; ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedIndex = TempRememberComboBoxIndexWINDOWS; WizardIsRestoringLayout = false; } catch { }
                            TabControl_WIZARD_AddNewProfile.SelectedIndex += 1;
                        }
                        break;
                    }
            }
        }
    }
}
