using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ValviLix.Properties;

namespace ValviLix
{
    public partial class MainForm
    {
        #region Paths
        /// <summary>
        /// Strips every trailing "\": "C:\Games\" gives "C:\Games" and "C:\" gives "C:".
        /// </summary>
        private string RemoveBackSlashFromPathEnd(string Path)
        {
            while (Strings.Right(Path, 1) == "\\")
                Path = Strings.Left(Path, Strings.Len(Path) - 1);
            return Path;
        }

        /// <summary>
        /// A path inside the folder (or the folder itself) in the folder's own form, with "\" after
        /// it: the program joins its folders with "\" while Mono's dialogs and Path give "/", and
        /// the relative-path and mount tests look for the folder followed by "\". Any other path
        /// comes back as it is.
        /// </summary>
        private string InFolderForm(string Path, string Folder)
        {
            if (!(Path + "\\").Replace('/', '\\').StartsWith(Folder.Replace('/', '\\') + "\\", StringComparison.OrdinalIgnoreCase))
                return Path;
            return RemoveBackSlashFromPathEnd(Folder + Path.Substring(Folder.Length).Replace('/', '\\'));
        }
        #endregion Paths

        #region Options: default.ini and Information.ini editors
        // The right-hand box edits the value of the selected left-hand row; the save reads the
        // rows back (SaveDefault_ini, PreparationToSaveInformation_Ini).
        private void TextBox_OPTIONS_Variables_VariablesRIGHT_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ListView_OPTIONS_Variables_VariablesLEFT.SelectedItems[0].SubItems[2].Text = TextBox_OPTIONS_Variables_VariablesRIGHT.Text;
            }
            catch { }
        }

        private void TextBox_OPTIONS_Information_InformationRIGHT_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ListView_OPTIONS_Information_InformationLEFT.SelectedItems[0].SubItems[2].Text = TextBox_OPTIONS_Information_InformationRIGHT.Text;
            }
            catch { }
        }
        #endregion Options: default.ini and Information.ini editors

        #region Main list: capture slideshow
        /// <summary>
        /// Shows the next capture of the selected profile (PreparationToReadCapturesDirectory
        /// filled Picture); after the last one it starts again at the first.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                PictureNumber = PictureNumber % Picture.Length;
                if (!string.IsNullOrEmpty(Picture[PictureNumber]))
                    PictureBox_MAIN_LIST_Left.Image = DrawBitmapInPreviewPanel(GetPictureFromFile(Picture[PictureNumber]));
                PictureNumber += 1;
            }
            catch { }
        }
        #endregion Main list: capture slideshow

        #region Comment boxes
        /// <summary>
        /// The comment box the user works in (the list's, the profile's or the custom DOSBox
        /// parameters) is the one the comment menus act on.
        /// </summary>
        private void TextBox_Comment_Enter(object sender, EventArgs e)
        {
            SelectedCommentTextBox = ((Control)sender).Name;
        }

        private void TextBox_Comment_PROFILE_TextChanged(object sender, EventArgs e)
        {
            // Changes are recorded only while the profile comment box is the active one.
            if (SelectedCommentTextBox != richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name)
            {
                return;
            }

            richTextBox richtextbox = richTextBox_PROFILE_PROFILESETUP_Information_Comment;
            Array.Resize(ref Textbox_Comment_PROFILE_Undo, Textbox_Comment_PROFILE_Undo.Length + 1);
            Textbox_Comment_PROFILE_Undo.SetValue(richtextbox.Text, Textbox_Comment_PROFILE_Undo.Length - 1);
            Textbox_Comment_PROFILE_Redo = new string[0];
            CommentRedoButtonIsEnabled(Textbox_Comment_PROFILE_CanRedo);
            CommentUndoButtonIsEnabled(Textbox_Comment_PROFILE_CanUndo);
        }
        #endregion Comment boxes

        #region Profile: autoexec editor
        /// <summary>
        /// Sets focus on the text box before changing the enabled state of the Redo button.
        /// </summary>
        private void RedoButtonIsEnabled(bool ButtonRedoIsEnabled)
        {
            GiveFocusToTextbox();
            Button_PROFILE_DOSBOX_AUTOEXEC_Redo.Enabled = ButtonRedoIsEnabled;
        }

        /// <summary>
        /// Inserts a text file at the caret of the selected editable autoexec box, keeping the
        /// text on both sides.
        /// </summary>
        private void TextBox_PROFILE_DOSBOX_AUTOEXEC_ReadAllText(string TextPathPlusFileName)
        {
            TextBox textbox;
            switch (SelectedAutoexecTextBox)
            {
                case "Dos variables":
                    textbox = TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables;
                    break;
                case "Autoexec":
                    textbox = TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec;
                    break;
                case "At the end":
                    textbox = TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd;
                    break;
                default:
                    return;
            }

            // Non-UTF-8 files are read with the system ANSI code page.
            Encoding encoding = FileIsEncodedInUTF8(TextPathPlusFileName) ? Encoding.UTF8 : Encoding.Default;
            int selectionStart = textbox.SelectionStart;
            textbox.Text = textbox.Text.Substring(0, selectionStart) + File.ReadAllText(TextPathPlusFileName, encoding) + textbox.Text.Substring(selectionStart);
        }

        /// <summary>
        /// Undoes the Enlarge_* methods: every panel is shown again unless its Tag marks it as
        /// closed by the user (true), and each Enlarge button is back to "Maximize".
        /// </summary>
        private void RestorePanels()
        {
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel1Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel1.Tag, true);
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel2Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel2.Tag, true);
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel1Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel1.Tag, true);
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel2Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel2.Tag, true);
            // Panel2 of the AutoexecBat split stays collapsed: it is not one of the editor panels.
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel1Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel1.Tag, true);
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel1Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel1.Tag, true);
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel2Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel2.Tag, true);
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel1Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel1.Tag, true);
            SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel2Collapsed = Equals(SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel2.Tag, true);

            foreach (ToolStripButton button in new[] { ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge, ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge, ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge, ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge, ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge })
            {
                button.Tag = null;
                button.ToolTipText = StringToBeTranslated[90];
                button.Image = ImageList_WindowIcons.Images[3];
            }
        }
        #endregion Profile: autoexec editor

        #region Profile: drives
        /// <summary>
        /// Removes the drives one at a time through the single-item remover, so each drive letter
        /// goes back to its letter list. No question is asked meanwhile.
        /// </summary>
        private void RemoveAllItemsFromDOSBoxDriveList()
        {
            AskMeOnErrorOrADecisionIsNeeded = false;
            while (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0)
            {
                ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[0].Selected = true;
                ListView_PROFILE_DRIVES_ListOfMountedDrives_RemoveItemFromList();
            }
            AskMeOnErrorOrADecisionIsNeeded = true;
        }

        private void RemoveAllDrivesAndAddDefaults()
        {
            RemoveAllItemsFromDOSBoxDriveList();
            WIZARD_AutomaticallyAddDefaultDrives();
        }
        #endregion Profile: drives

        #region Profile: program files memory
        // The program-file fields of the profile being edited are kept while a template is read
        // (PreparationToReadFromTemplate), so the template cannot overwrite them. Applying a
        // cleared memory empties them and gives the default icon (a new profile from a template).
        private void Remember_PROFILE_ProgramFiles()
        {
            Remember_PROFILE_ProgramFiles_ProfileNAME = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text;
            Remember_PROFILE_ProgramFiles_ProgramDirectory = Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text;
            Remember_PROFILE_ProgramFiles_ProgramExeFileNAME = ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text;
            Remember_PROFILE_ProgramFiles_ProgramExeFileParameters = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text;
            Remember_PROFILE_ProgramFiles_ProgramSETUPFileName = ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text;
            Remember_PROFILE_ProgramFiles_ProgramSETUPFileParameters = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text;
            Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileName = ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text;
            Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileParameters = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text;
            Remember_PROFILE_ProgramFiles_ProgramUNINSTALL_RunInWindows = CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked;
            Remember_PROFILE_ProgramFiles_ReadMeFile = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text;
            Remember_PROFILE_ProgramFiles_ProfileICON = PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image;
            Remember_PROFILE_ProgramFiles_ProfileICONTag = PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag;
        }

        private void Remember_PROFILE_ProgramFiles_APPLY_REMEMBERED()
        {
            TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = Remember_PROFILE_ProgramFiles_ProfileNAME;
            Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text = Remember_PROFILE_ProgramFiles_ProgramDirectory;
            ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = Remember_PROFILE_ProgramFiles_ProgramExeFileNAME;
            TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text = Remember_PROFILE_ProgramFiles_ProgramExeFileParameters;
            ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text = Remember_PROFILE_ProgramFiles_ProgramSETUPFileName;
            TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text = Remember_PROFILE_ProgramFiles_ProgramSETUPFileParameters;
            ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text = Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileName;
            TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text = Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileParameters;
            CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked = Remember_PROFILE_ProgramFiles_ProgramUNINSTALL_RunInWindows;
            TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text = Remember_PROFILE_ProgramFiles_ReadMeFile;
            PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = Remember_PROFILE_ProgramFiles_ProfileICONTag;
            PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image = Remember_PROFILE_ProgramFiles_ProfileICON ?? Resources.Profile11_a.ToBitmap();
            PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Icon.Image = PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image;
        }

        private void Remember_PROFILE_ProgramFiles_CLEAR_MEMORY()
        {
            Remember_PROFILE_ProgramFiles_ProfileNAME = null;
            Remember_PROFILE_ProgramFiles_ProgramDirectory = null;
            Remember_PROFILE_ProgramFiles_ProgramExeFileNAME = null;
            Remember_PROFILE_ProgramFiles_ProgramExeFileParameters = null;
            Remember_PROFILE_ProgramFiles_ProgramSETUPFileName = null;
            Remember_PROFILE_ProgramFiles_ProgramSETUPFileParameters = null;
            Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileName = null;
            Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileParameters = null;
            Remember_PROFILE_ProgramFiles_ProgramUNINSTALL_RunInWindows = false;
            Remember_PROFILE_ProgramFiles_ReadMeFile = null;
            Remember_PROFILE_ProgramFiles_ProfileICON = null;
            Remember_PROFILE_ProgramFiles_ProfileICONTag = null;
        }
        #endregion Profile: program files memory
    }
}
