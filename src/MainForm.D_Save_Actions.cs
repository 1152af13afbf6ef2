/*
 * Turns the profile-setup, group and information screens into text and writes that text to disk.
 * SaveGcon_WINDOWS_ProfileSetup only builds a [profile] text block from the form's controls.
 * SaveGcon_Special_WithBackup writes a given text into the profiles directory, first renaming any
 * existing copy to a .temp file and deleting that copy once the write succeeds. SaveGroup and
 * SaveInformation_ini gather list-view contents and pass them to Saver_ForTextFiles, then refresh
 * what the form shows. The "save in UTF8" radio button controls the encoding in every save here,
 * and the writer temporarily changes the process working directory.
 */
using System;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {


        // SAVE Profile in Profiles directory
        private bool SaveGcon_Special_WithBackup(string GConPathFileName, string DataToBeWritten, bool DoNotBackupSavedFile = false)
        {
            // Status is overwritten on both the success and the failure path below, so the initial
            // value never reaches the return.
            var Status              = true;
            string GConExtension    = default;
            string ProfileTempFile  = null;
            var FileEncoding        = System.Text.Encoding.Default;
            // Check
            GConExtension = Strings.LCase(GetExtensionFromFilename(GConPathFileName));
            // Only these three lower-cased extensions follow the UTF8 option; every other
            // extension is written in the system default encoding.
            if (GConExtension == ".dte" | GConExtension == ".wte" | GConExtension == ".gcon" )
            {
                if (RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked == true)
                {
                    FileEncoding = System.Text.Encoding.UTF8;
                }
                else
                {
                    FileEncoding = System.Text.Encoding.Default;
                }
            }
            else
            {
                FileEncoding = System.Text.Encoding.Default;
            }
            if (DoNotBackupSavedFile == false)
            {
                // The backup name is built from the full path before the next statement reduces it
                // to a bare file name.
                ProfileTempFile = GetFileNamePathWithoutFileNameExtension(GConPathFileName) + ".temp";
            }
            // From here on, file names are relative, so the file always lands in ProfilesDirectory
            // whatever folder the caller's path pointed to.
            GConPathFileName = GetFileNameFromPath(GConPathFileName);
            // Work
            Directory.SetCurrentDirectory(ProfilesDirectory);
            // If there is no existing file to rename, or the rename fails, the error is swallowed
            // and the write still goes ahead.
            try
            {
                if (DoNotBackupSavedFile == false)
                {
                    File.Move(GConPathFileName, ProfileTempFile);
                }
            }
            catch // the file was not yet in existence
            {
            }
            try
            {
                // A failure here skips the temp-file deletion, so the previous contents remain in
                // the .temp file.
                File.WriteAllText(GConPathFileName, DataToBeWritten, FileEncoding);
                try
                {
                    if (DoNotBackupSavedFile == false)
                    {
                        // The backup is removed only after a successful write, and a failed delete
                        // does not turn the save into a failure.
                        File.Delete(ProfileTempFile);
                    }
                }
                catch
                {
                }
                // The working directory is put back on both paths so later relative file access
                // resolves against ApplicationDirectory again.
                Directory.SetCurrentDirectory(ApplicationDirectory);
                Status = true;
            }
            catch
            {
                // A failed write is reported only through the false return value; no exception
                // leaves this method.
                Directory.SetCurrentDirectory(ApplicationDirectory);
                Status = false;
            }
            // Return Data
            return Status;
        }

        /// <summary>
        /// Returns the profile text without writing it. A ".wte" or ".dte" argument marks a
        /// template save: GameName becomes NewProfile and the path, executable, setup, uninstall,
        /// parameter and readme values are left empty, while the other fields still come from the
        /// form.
        /// </summary>
        private string SaveGcon_WINDOWS_ProfileSetup(string TempFileNameExtension = null)
        {
            string DataToBeWritten = null;
            bool TemporaryProfileSetupSave = false;
            if (TempFileNameExtension == ".wte" | TempFileNameExtension == ".dte") 
            {
                TemporaryProfileSetupSave = true;
            }
            // DataToBeWritten starts as null, and concatenating with null yields just the header
            // text.
            DataToBeWritten = DataToBeWritten + "[profile]" + Environment.NewLine;
            // An empty OS column means a DOS profile; otherwise the column value is written
            // upper-cased.
            if (string.IsNullOrEmpty(GetOSVersionFrom_MAIN_LIST_Column3()))
            {
                DataToBeWritten = DataToBeWritten + "OS=DOS" + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "OS=" + Strings.UCase(GetOSVersionFrom_MAIN_LIST_Column3()) + Environment.NewLine;
            }
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GameName=" + TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GameName=NewProfile" + Environment.NewLine;
            }
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GamePath=" + Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GamePath=" + Environment.NewLine;
            }
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GameExe=" + ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GameExe=" + Environment.NewLine;
            }
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GameSetup=" + ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GameSetup=" + Environment.NewLine;
            }
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GameUninstall=" + ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GameUninstall=" + Environment.NewLine;
            }
            // Checked converts to "True" or "False" and is lower-cased to "true" or "false"; this
            // field is written even in template mode.
            DataToBeWritten = DataToBeWritten + "GameUninstall_RunInWindows=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked)) + Environment.NewLine;
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GameParameters=" + TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GameParameters=" + Environment.NewLine;
            }
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GameSetupParameters=" + TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GameSetupParameters=" + Environment.NewLine;
            }
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "GameUninstallParameters=" + TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "GameUninstallParameters=" + Environment.NewLine;
            }
            // The image paths are read from the picture boxes' Tag values. The icon path is made
            // relative to the default game directory and the picture path to the application
            // directory.
            DataToBeWritten = DataToBeWritten + "GameIcon=" + MakePathRelativeOrFull_To_DefaultGameDirectory(Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag)) + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "GamePicture=" + MakePathRelativeOrFull_To_ApplicationDirectory(Convert.ToString(PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag)) + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "GameLanguage=" + ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "GameLocation=" + ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "Genre=" + ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "Developer=" + ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "Publisher=" + ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "Year=" + NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "Rating=" + ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text + Environment.NewLine;
            DataToBeWritten = DataToBeWritten + "WWW=" + ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text + Environment.NewLine;
            string[] Comment_Lines = null;
            int CommentLoop = 0;
            Comment_Lines = richTextBox_PROFILE_PROFILESETUP_Information_Comment.Lines;
            // Each line of the comment box becomes its own Comment= entry, so three lines give
            // three entries. An empty box gives an empty Lines array with upper bound -1, and no
            // Comment entries are written.
            for (CommentLoop = 0; CommentLoop <= Comment_Lines.GetUpperBound(0); CommentLoop++)
            {
                DataToBeWritten = DataToBeWritten + "Comment=" + Comment_Lines[CommentLoop] + Environment.NewLine;
            }
            DataToBeWritten = DataToBeWritten + "Favorite=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked)) + Environment.NewLine;
            if (TemporaryProfileSetupSave == false)
            {
                DataToBeWritten = DataToBeWritten + "ReadMeFile=" + TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "ReadMeFile=" + Environment.NewLine;            
            }
            // Index 0 stands for the default choice. Any other item has its first four characters,
            // the length of "DOS ", cut off: "DOS 5.0" has length 7, and Right(7 - 4) leaves
            // "5.0".
            if (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex != 0)
            {
                DataToBeWritten = DataToBeWritten + "DosCompatibility=" + Strings.Right(Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem), Strings.Len(Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem)) - Strings.Len("DOS ")) + Environment.NewLine;
            }
            else
            {
                DataToBeWritten = DataToBeWritten + "DosCompatibility=default" + Environment.NewLine;
            }
            // The value comes entirely from GetWindowsCompatibilityRegistryString, and the line is
            // ended only after it is appended.
            DataToBeWritten = DataToBeWritten + "WinCompatibility=";
            DataToBeWritten = DataToBeWritten + GetWindowsCompatibilityRegistryString();
            DataToBeWritten = DataToBeWritten + Environment.NewLine;
            return DataToBeWritten;
        }

        //  SAVE Group List
        private void SaveGroup(string GroupName)
        {
            ListView CurrentGroupListView = default;
            TabControl MainTabControlGroups = TabControl_GROUPS;
            string LinesTextToSaveInFile = "";
            // GroupName carries a file extension, but tab captions are compared against the name
            // with the extension removed.
            string GroupNameWithoutExtension = GetFileNamePathWithoutFileNameExtension(GroupName);
            // If no tab caption matches, LinesTextToSaveInFile stays empty and the group file is
            // still written, with no entries.
            foreach (TabPage MainTabControlGroupsPage in MainTabControlGroups.TabPages)
            {
                if (MainTabControlGroupsPage.Text == GroupNameWithoutExtension)
                {
                    CurrentGroupListView = (ListView)(MainTabControlGroupsPage.Controls["ListView_Group"]);
                    foreach (ListViewItem CurrentGroupListViewItem in CurrentGroupListView.Items)
                    {
                        // Only each item's main text is saved, one per line; sub-items are not
                        // written.
                        LinesTextToSaveInFile = LinesTextToSaveInFile + CurrentGroupListViewItem.Text + System.Environment.NewLine;
                    }
                    // Only the first tab with a matching caption is used.
                    break;
                }
            }
            // Groups use the same UTF8 option that governs profile files.
            Saver_ForTextFiles(GroupsDirectory + "\\" + GroupName, LinesTextToSaveInFile, RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked);
            // The main list is rebuilt only when the saved group is the active one, so its view
            // reflects the new contents.
            if (GetFileNamePathWithoutFileNameExtension(ActiveGroup) == GroupNameWithoutExtension)
            {
                MainListItems();
            }
        }

        // SAVE Information.ini
        private bool SaveInformation_ini()
        {
            string LinesTextToSaveInFile = string.Empty;
            string InformationTypeFileName = string.Empty;
            ListView InformationListView = null;
            InformationTypeFileName = "Information.ini";
            InformationListView = ListView_OPTIONS_Information_InformationLEFT;
            foreach (ListViewItem InformationListViewItem in InformationListView.Items)
            {
                // Each item becomes a bracketed section line followed by one line made of
                // SubItems[1] plus SubItems[2] with its line breaks turned into commas. For
                // example, text "Genre", "Items=" and "A" and "B" on two lines give "[Genre]" and
                // then "Items=A,B". Every item therefore needs at least three sub-items.
                LinesTextToSaveInFile = LinesTextToSaveInFile + "[" + InformationListViewItem.Text + "]" + System.Environment.NewLine + InformationListViewItem.SubItems[1].Text + Strings.Replace(InformationListViewItem.SubItems[2].Text, System.Environment.NewLine, ",") + System.Environment.NewLine;
            }
            // The list and the text box are reloaded only when the write reports success.
            if (Saver_ForTextFiles(ApplicationDirectory + "\\" + InformationTypeFileName, LinesTextToSaveInFile, RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked))
            {
                // The handler is detached before the text box is cleared, so clearing it does not
                // raise TextChanged.
                TextBox_OPTIONS_Information_InformationRIGHT.TextChanged -= TextBox_OPTIONS_Information_InformationRIGHT_TextChanged;
                InformationListView.Items.Clear();
                TextBox_OPTIONS_Information_InformationRIGHT.Clear();
                // The list is rebuilt from the file just written, so it shows the saved contents
                // rather than the edited ones.
                ProgramInitialization_LoadInformation_Ini();
                ProgramInitialization_Information_ini();
                return true;
            }
            // On failure the list and text box keep their unsaved edits.
            return false;
        }
        
    }
}
