/*
 * Adds missing CD-ROM entries to a profile's drive list, keeps drive-letter choices in range,
 * toggles single autoexec panes to fill their area, fills a folder tree and icon lists, exports
 * the main grid and tidies up on closing. Everything acts on controls and fields of the shared
 * MainForm, so control Tags, the AskMeOnErrorOrADecisionIsNeeded flag and tempConfFiles are state
 * shared with the rest of the class. Each Enlarge method uses its button's Tag as an on/off flag
 * and leaves the way back to RestorePanels. Deletions go through IsFileLocked and
 * DeleteFileOrFolderToRecycleBin, and the gallery drops only items whose deletion reports true.
 */
namespace ValviLix {
    using System;
    using System.IO;

    public partial class MainForm : myForm {
        /// <summary>
        /// Compares every entry of the CD-ROM combo box with the profile's mount lines and adds a
        /// CD-ROM drive for each entry not yet mounted. It works in two passes. The first pass
        /// fills UsedArray with one flag per combo item. The second pass feeds each unflagged
        /// letter through TextBox_DRIVES_CDROM_MountedFolder into DRIVES_AddToList. Because all
        /// matching is finished before anything is added, new list entries cannot affect which
        /// letters count as used. The method returns at once when the combo box is empty.
        /// </summary>
        private void Drives_AutomaticallAddCDROMs() {
            if (ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Count == 0) return;
            // Cleared for the whole run, so every DRIVES_AddToList call below sees it as false.
            // The end of the method sets it to true, not back to whatever value it held before.
            AskMeOnErrorOrADecisionIsNeeded = false;
            byte i = 0;
            byte j = 0;

            string FolderToMount = null;
            string DriveLetterThatIsMounted = null;

            // One flag per combo item, because Count - 1 + 1 is simply Count. Each flag starts
            // false and is set in the first pass.
            var UsedArray = new bool[ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Count - 1 + 1];
            for (j = 0; j <= ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Count - 1; j++) {
                UsedArray[j] = false;
                if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0) {
                    for (i = 0; i <= ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1; i++) {
                        // Only list items whose Tag starts with MOUNT, in any letter case, are
                        // treated as mount lines. Every other item is passed over.
                        if (Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Tag).Left(5).ToUpper() == "MOUNT") {
                            FolderToMount = (string) ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Tag;
                            // Drops the leading part of the mount line through Mid(9), then
                            // removes every double quote. What remains is the text that the drive
                            // letter is matched against.
                            FolderToMount = Convert.ToString(FolderToMount.Mid(9));
                            FolderToMount = FolderToMount.Replace("\"", null);
                            DriveLetterThatIsMounted = ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items[j].ToString();
                            // Keeps the part of the combo item that TrimAtLeft leaves, given the
                            // position of its first colon, and trims the spaces. The second pass
                            // repeats this exact derivation, so both passes compare the same
                            // letter text.
                            DriveLetterThatIsMounted = DriveLetterThatIsMounted.TrimAtLeft(DriveLetterThatIsMounted.InStr(":")).Trim();
                            // Matches when the mount text starts with the letter followed by a
                            // space, ignoring case, and has neither a "-t dir" nor a "-t floppy"
                            // option. For example, letter "D" with mount text "d E:\ -t cdrom"
                            // compares "d " with "d " and marks the item used. "D C:\games -t dir"
                            // is rejected for its directory option. The break stops at the first
                            // match for this combo item.
                            if (FolderToMount.Left(DriveLetterThatIsMounted.Length + 1).ToLower() == DriveLetterThatIsMounted.ToLower() + " " && !FolderToMount.ToLower().Contains("-t dir") && !FolderToMount.ToLower().Contains("-t floppy")) {
                                UsedArray[j] = true;
                                break;
                            }
                        }
                    }
                }
            }

            // Second pass: each combo item with no matching mount line is written into the
            // mounted-folder box. It is then added as a drive under the CD-ROM tab's name.
            for (j = 0; j <= ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Count - 1; j++) {
                if (UsedArray[j] == false) {
                    DriveLetterThatIsMounted = ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items[j].ToString();
                    DriveLetterThatIsMounted = DriveLetterThatIsMounted.TrimAtLeft(DriveLetterThatIsMounted.InStr(":")).Trim();
                    TextBox_DRIVES_CDROM_MountedFolder.Text = DriveLetterThatIsMounted;
                    DRIVES_AddToList(TabPage_DRIVES_Cdrom.Name);
                }
            }

            AskMeOnErrorOrADecisionIsNeeded = true;
        }

        /// <summary>
        /// Re-selects each drive-letter combo box from the index stored in its Tag, or the last
        /// item when that index is past the end. For example, Tag 5 with four items selects index
        /// 3, while Tag 2 selects index 2. An empty box is left alone. Each box sits in its own
        /// try, so a failure in one leaves its selection unchanged and the remaining boxes are
        /// still handled. A Tag that is null or not a boxed int makes the cast throw, which is one
        /// such failure.
        /// </summary>
        private void Drives_UpdateDriveLetters() {
            // Select the last index for available drive letters
            try {
                if (ComboBox_DRIVES_CDROM_DriveLetter.Items.Count > 0) {
                    if ((int)ComboBox_DRIVES_CDROM_DriveLetter.Tag <= ComboBox_DRIVES_CDROM_DriveLetter.Items.Count - 1) {
                        ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = (int) ComboBox_DRIVES_CDROM_DriveLetter.Tag;
                    }
                    else {
                        ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = ComboBox_DRIVES_CDROM_DriveLetter.Items.Count - 1;
                    }
                }
            }
            catch {
            }
            // Same rule for the floppy letter list. The image-file and hard-drive blocks below
            // repeat it unchanged.
            try {
                if (ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Count > 0) {
                    if ((int)ComboBox_DRIVES_FLOPPY_DriveLetter.Tag <= ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Count - 1) {
                        ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = (int) ComboBox_DRIVES_FLOPPY_DriveLetter.Tag;
                    }
                    else {
                        ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Count - 1;
                    }
                }
            }
            catch {
            }
            try {
                if (ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count > 0) {
                    if ((int)ComboBox_DRIVES_IMAGEFILE_DriveLetter.Tag <= ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count - 1) {
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = (int) ComboBox_DRIVES_IMAGEFILE_DriveLetter.Tag;
                    }
                    else {
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count - 1;
                    }
                }
            }
            catch {
            }
            try {
                if (ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 0) {
                    if ((int)ComboBox_DRIVES_HARDDRIVE_DriveLetter.Tag <= ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count - 1) {
                        ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = (int) ComboBox_DRIVES_HARDDRIVE_DriveLetter.Tag;
                    }
                    else {
                        ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count - 1;
                    }
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Toggles the at-the-end pane between filling the autoexec area and the normal layout,
        /// using the button's Tag as the state. A null or empty Tag means normal and anything else
        /// means enlarged. Convert.ToString turns a null Tag into an empty string, so both case
        /// labels lead to the same branch.
        /// </summary>
        private void Enlarge_ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge() {
            switch (Convert.ToString(ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge.Tag)) {
                case "":
                case null: {
                        // A non-empty Tag marks the enlarged state, so the next click takes the
                        // default branch.
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge.Tag = StringToBeTranslated[91];
                        // A SplitContainer never keeps both of its panels collapsed. Setting the
                        // second flag to true while the first is already true re-expands the
                        // first, so a true/true pair leaves Panel1 shown and Panel2 hidden. The
                        // order within each pair therefore matters. Here Main and
                        // ProgramStart_AtTheEnd each end with only Panel2 open, which leaves just
                        // the at-the-end pane.
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel2Collapsed = false;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel2Collapsed = false;
                        // The tooltip and icon change together with the state. This method does
                        // not put them back itself; the default branch leaves that to
                        // RestorePanels.
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge.ToolTipText = StringToBeTranslated[92];
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge.Image = ImageList_WindowIcons.Images["IconNormal_Gray128.png"];
                        break;
                    }

                default: {
                        // Clearing the Tag returns the button to the normal state. RestorePanels
                        // then undoes the collapsed layout.
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge.Tag = null;
                        RestorePanels();
                        break;
                    }
            }
        }

        /// <summary>
        /// Same toggle for the AutoexecBat pane. By the true/true rule, Main ends showing Panel1,
        /// DOSVariables_AutogeneratedLines_AutoexecBat shows Panel2, and AutoexecBat shows Panel1.
        /// That is the chain of panels leading down to this pane.
        /// </summary>
        private void Enlarge_ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge() {
            switch (Convert.ToString(ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge.Tag)) {
                case "":
                case null: {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge.Tag = StringToBeTranslated[91];
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel2Collapsed = false;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel1Collapsed = false;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel2Collapsed = true;
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge.ToolTipText = StringToBeTranslated[9];
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge.Image = ImageList_WindowIcons.Images["IconNormal_Gray128.png"];
                        break;
                    }

                default: {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge.Tag = null;
                        RestorePanels();
                        break;
                    }
            }
        }

        private void Enlarge_ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge()        {
            switch (Convert.ToString(ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge.Tag)) {
                case "":
                case null: {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge.Tag = StringToBeTranslated[91];
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel2Collapsed = false;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel2Collapsed = true;
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge.ToolTipText = StringToBeTranslated[92];
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge.Image = ImageList_WindowIcons.Images["IconNormal_Gray128.png"];
                        break;
                    }

                default:  {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge.Tag = null;
                        RestorePanels();
                        break;
                    }
            }
        }

        /// <summary>
        /// Same toggle for the DOS variables pane. DOSVariables_AutogeneratedLines shows only
        /// Panel1, and both of its parent containers end on Panel1 through their true/true pairs.
        /// </summary>
        private void Enlarge_ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge() {
            switch (Convert.ToString(ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge.Tag)) {
                case "":
                case null: {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge.Tag = StringToBeTranslated[91];
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel1Collapsed = false;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel2Collapsed = true;
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge.ToolTipText = StringToBeTranslated[92];
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge.Image = ImageList_WindowIcons.Images["IconNormal_Gray128.png"];
                        break;
                    }

                default: {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge.Tag = null;
                        RestorePanels();
                        break;
                    }
            }
        }

        /// <summary>
        /// Same toggle for the program-start pane, which leaves ProgramStart_AtTheEnd on Panel1 and
        /// Main on Panel2. Unlike the other four toggles, this one casts the Tag with (string). The
        /// Tag must therefore be a string or null, because any other object throws
        /// InvalidCastException here.
        /// </summary>
        private void Enlarge_ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge() {
            switch ((string) ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge.Tag) {
                case "":
                case null: {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge.Tag = StringToBeTranslated[91];
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__DOSVariables_AutogeneratedLines_AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__AutoexecBat.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel1Collapsed = false;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC__ProgramStart_AtTheEnd.Panel2Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel1Collapsed = true;
                        SplitContainer_PROFILE_DOSBOX_AUTOEXEC_Main.Panel2Collapsed = false;
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge.ToolTipText = StringToBeTranslated[92];
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge.Image = ImageList_WindowIcons.Images["IconNormal_Gray128.png"];
                        break;
                    }

                default: {
                        ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge.Tag = null;
                        RestorePanels();
                        break;
                    }
            }
        }

        private void ExitProgramToolStripMenuItem_Click(object sender, EventArgs e) {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Adds one child node under TNode for each direct subfolder of FolderPath. Each node is
        /// labelled with the folder's last path part and tagged with its full path. Every new node
        /// gets one placeholder child holding a translated string, so the tree shows it as
        /// expandable before its own subfolders are read. If GetDirectories throws, for instance on
        /// a missing or denied folder, the message is shown in a box and no node is added for that
        /// folder.
        /// </summary>
        private void EXPLORER_AddAllFolders(System.Windows.Forms.TreeNode TNode, string FolderPath) {
            try {
                foreach (string aFolder in Directory.GetDirectories(FolderPath)) {
                    System.Windows.Forms.TreeNode myTreeNode = TNode.Nodes.Add(GetFileNameFromPath(aFolder));
                    myTreeNode.Tag = aFolder;
                    myTreeNode.Nodes.Add(StringToBeTranslated[168]);
                }
            } catch (Exception ex) {
                new ShowMessage().Show(ex.Message, "Message Box", enumMessageButton.OK, enumMessageIcon.Information);
            }
        }

        /// <summary>
        /// Extracts the icon associated with the file and adds it to both explorer image lists,
        /// using the file path as the key. Either list can then look the image up by the same path.
        /// Nothing is caught here, so an exception from the extraction reaches the caller.
        /// </summary>
        private void EXPLORER_AddImages(string strFileName) {
            var ExtractedIcon = System.Drawing.Icon.ExtractAssociatedIcon(strFileName);
            ImageList_EXPLORER_1.Images.Add(strFileName, ExtractedIcon);
            ImageList_EXPLORER_2.Images.Add(strFileName, ExtractedIcon);
        }

        /// <summary>
        /// Asks for a target file and writes the visible part of DataGridView_MAIN_LIST in the
        /// format picked in the dialog. Filter index 2 gives semicolon-separated lines, index 3 an
        /// HTML table, and any other index one "column: value" line per cell. Nothing is written
        /// when the dialog is not confirmed with OK.
        /// </summary>
        private void ExportList() {
            string OutputText = string.Empty;

            SaveFileDialog_save.FileName = StringToBeTranslated[162];
            SaveFileDialog_save.Filter = StringToBeTranslated[163];
            // Preselects index 3, the HTML branch below. FilterIndex is 1-based, so these numbers
            // must stay in step with the order of entries in the translated filter string.
            SaveFileDialog_save.FilterIndex = 3;
            SaveFileDialog_save.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            SaveFileDialog_save.DefaultExt = "txt";
            // With CheckPathExists off, the dialog does not insist that the typed folder already
            // exists.
            SaveFileDialog_save.CheckPathExists = false;
            SaveFileDialog_save.SupportMultiDottedExtensions = true;
            SaveFileDialog_save.Title = StringToBeTranslated[164];

            if (SaveFileDialog_save.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                string FilePath = null;
                string FileName = null;
                // The chosen name is split into folder and file name here. The three save calls
                // join the two parts again with a backslash.
                FileName = GetFileNameFromPath(SaveFileDialog_save.FileName);
                FilePath = GetPathFromPathWithFileName(SaveFileDialog_save.FileName);
                
                switch (SaveFileDialog_save.FilterIndex) {
                    // The header line lists each visible column with a non-empty Name, each
                    // followed by a semicolon, so columns Name and Year give "Name;Year;". Data
                    // lines apply the same column filter to every cell, which keeps values in step
                    // with the header, and hidden rows are skipped.
                    case 2: {
                            foreach (System.Windows.Forms.DataGridViewColumn item in DataGridView_MAIN_LIST.Columns) {
                                if (item.Visible && !string.IsNullOrEmpty(item.Name)) {
                                    OutputText = OutputText + Convert.ToString(item.Name) + ";";
                                }
                            }
                            OutputText += Environment.NewLine;

                            foreach (System.Windows.Forms.DataGridViewRow item_Row in DataGridView_MAIN_LIST.Rows) {
                                if (item_Row.Visible) {
                                    foreach (System.Windows.Forms.DataGridViewCell item_Cell in item_Row.Cells) {
                                        if (item_Cell.Visible && !string.IsNullOrEmpty(DataGridView_MAIN_LIST.Columns[item_Cell.ColumnIndex].Name)) {
                                            OutputText = OutputText + Convert.ToString(item_Cell.Value) + ";";
                                        }
                                    }
                                    OutputText += Environment.NewLine;
                                }
                            }

                            // The third argument comes from the advanced option that decides UTF-8
                            // saving for profiles.
                            Saver_ForTextFiles(FilePath + "\\" + FileName, OutputText, RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked);
                            break;
                        }

                    //*** save as *.html file
                    case 3: {
                            int NumberOfColumns = 0;

                            // The generator tag carries the file version of the running assembly.
                            // The {1:00} format pads the minor part to two digits, so file version
                            // 1.5.3 is written as v1.05.3.
                            string ValviLixVersion = "ValviLix v{0}.{1:00}.{2}";
                            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                            System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
                            ValviLixVersion = string.Format(ValviLixVersion, fvi.FileMajorPart, fvi.FileMinorPart, fvi.FileBuildPart);

                            OutputText = OutputText + "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">" + Environment.NewLine;
                            OutputText = OutputText + "<HTML>" + Environment.NewLine;
                            OutputText = OutputText + "  <HEAD>" + Environment.NewLine;
                            OutputText = OutputText + "    <META HTTP-EQUIV=\"CONTENT-TYPE\" CONTENT=\"text/html; charset=utf-8\">" + Environment.NewLine;
                            OutputText = OutputText + "    <TITLE>" + StringToBeTranslated[165] + "</TITLE>" + Environment.NewLine;
                            OutputText = OutputText + "    <META NAME=\"GENERATOR\" CONTENT=\"" + ValviLixVersion + "\">" + Environment.NewLine;
                            OutputText = OutputText + "  <STYLE>" + Environment.NewLine;
                            OutputText = OutputText + "  <!--" + Environment.NewLine;
                            OutputText = OutputText + "    P { color: #ffffff }" + Environment.NewLine;
                            OutputText = OutputText + "    TD P { color: #000000 }" + Environment.NewLine;
                            OutputText = OutputText + "    A:visited { color: #800000 }" + Environment.NewLine;
                            OutputText = OutputText + "  -->" + Environment.NewLine;
                            OutputText = OutputText + "  </STYLE>" + Environment.NewLine;
                            OutputText = OutputText + "  </HEAD>" + Environment.NewLine;
                            OutputText = OutputText + "  <BODY TEXT=\"#ffffff\" BGCOLOR=\"#000000\" DIR=\"LTR\">" + Environment.NewLine;
                            OutputText = OutputText + "    <P ALIGN=CENTER><EM><FONT SIZE=4 STYLE=\"font-size: 20pt\">" + StringToBeTranslated[166] + "</FONT></EM></P>" + Environment.NewLine;
                            OutputText = OutputText + "    <TABLE WIDTH=100% BORDER=1 BORDERCOLOR=\"#ffffff\" CELLPADDING=2 CELLSPACING=0 FRAME=HSIDES RULES=ROWS>" + Environment.NewLine;

                            // Writes one COL element for each exported column and counts them.
                            // NumberOfColumns then sizes every cell and caps how many cells a row
                            // may hold.
                            foreach (System.Windows.Forms.DataGridViewColumn item in DataGridView_MAIN_LIST.Columns) {
                                if (item.Visible && !string.IsNullOrEmpty(item.Name)) {
                                    OutputText = OutputText + "      <COL WIDTH=64*>" + Environment.NewLine;
                                    NumberOfColumns = NumberOfColumns + 1;
                                }
                            }
                            OutputText = OutputText + "      <THEAD>" + Environment.NewLine;
                            OutputText = OutputText + "        <TR BGCOLOR=\"#0000a0\">" + Environment.NewLine;

                            foreach (System.Windows.Forms.DataGridViewColumn item in DataGridView_MAIN_LIST.Columns) {
                                if (item.Visible && !string.IsNullOrEmpty(item.Name)) {
                                    // Each cell gets an equal share of 100 percent, rounded by
                                    // Convert.ToInt32 to the nearest whole number with ties to
                                    // even. Three columns give 33, and eight columns give 12.5 and
                                    // thus 12. This line only runs once at least one column has
                                    // been counted, so NumberOfColumns is never zero here.
                                    OutputText = OutputText + "          <TD WIDTH=" + Convert.ToInt32(100 / (double)NumberOfColumns) + "%>" + Environment.NewLine;
                                    OutputText = OutputText + "            <P ALIGN=CENTER STYLE=\"color: #ffff00\"><FONT COLOR=\"#ffff00\" FACE=\"Verdana, Arial\" SIZE=2><B>" + item.Name + "</B></FONT></P>" + Environment.NewLine;
                                    OutputText = OutputText + "          </TD>" + Environment.NewLine;
                                }
                            }
                            OutputText = OutputText + "        </TR>" + Environment.NewLine;
                            OutputText = OutputText + "      </THEAD>" + Environment.NewLine;
                            OutputText = OutputText + "      <TBODY>" + Environment.NewLine;

                            int CurrentWidth_Columns = 0;
                            // Every grid row opens a table row, but cells are written only for
                            // visible rows. CurrentWidth_Columns restarts at 1 for each row, so no
                            // row gets more cells than the header counted. The body does not check
                            // column names; it takes the first visible cells of the row up to that
                            // count.
                            foreach (System.Windows.Forms.DataGridViewRow item_Row in DataGridView_MAIN_LIST.Rows) {
                                OutputText = OutputText + "        <TR BGCOLOR=\"#e6e6e6\">" + Environment.NewLine;
                                CurrentWidth_Columns = 1;
                                if (item_Row.Visible) {
                                    foreach (System.Windows.Forms.DataGridViewCell item_Cell in item_Row.Cells) {
                                        if (item_Cell.Visible && CurrentWidth_Columns <= NumberOfColumns) {
                                            OutputText = OutputText + "          <TD WIDTH=" + Convert.ToInt32(100 / (double)NumberOfColumns) + "%>" + Environment.NewLine;
                                            CurrentWidth_Columns++;
                                            if (item_Cell.Value != null) {
                                                if (Convert.ToString(item_Cell.Value).Contains("www.") || Convert.ToString(item_Cell.Value).Contains("http://")) {
                                                    OutputText = OutputText + "            <P ALIGN=CENTER STYLE=\"color: #0000a0\"><A HREF=\"" + Convert.ToString(item_Cell.Value) + "\" TARGET=\"_blank\"><FONT FACE=\"Verdana, Arial\" SIZE=2>" + Convert.ToString(item_Cell.Value) + "</FONT></A></P>" + Environment.NewLine;
                                                }
                                                else {
                                                    OutputText = OutputText + "            <P ALIGN=CENTER><FONT FACE=\"Verdana, Arial\" SIZE=2>" + Convert.ToString(item_Cell.Value) + "</FONT></P>" + Environment.NewLine;
                                                }
                                            }
                                            OutputText = OutputText + "          </TD>" + Environment.NewLine;
                                        }
                                    }
                                }
                                OutputText = OutputText + "        </TR>" + Environment.NewLine;
                            }

                            OutputText = OutputText + "      </TBODY>" + Environment.NewLine;
                            OutputText = OutputText + "    </TABLE>" + Environment.NewLine;
                            OutputText = OutputText + "  </BODY>" + Environment.NewLine;
                            OutputText = OutputText + "</HTML>" + Environment.NewLine;

                            // The third argument is fixed to true here, in line with the utf-8
                            // charset declared in the page head. The other two formats take it
                            // from the options instead.
                            Saver_ForTextFiles(FilePath + "\\" + FileName, OutputText, true);
                            break;
                        }

                    default:  {
                            // Plain-text layout: each visible cell of a named column becomes
                            // "Name: value" on its own line, and an empty line follows each
                            // visible row. For example, a row with Name "Alpha" and Size "12"
                            // gives "Name: Alpha", then "Size: 12", then a blank line.
                            foreach (System.Windows.Forms.DataGridViewRow item_Row in DataGridView_MAIN_LIST.Rows) {
                                if (item_Row.Visible) {
                                    foreach (System.Windows.Forms.DataGridViewCell item_Cell in item_Row.Cells) {
                                        if (item_Cell.Visible && !string.IsNullOrEmpty(DataGridView_MAIN_LIST.Columns[item_Cell.ColumnIndex].Name)) {
                                            OutputText = OutputText + DataGridView_MAIN_LIST.Columns[item_Cell.ColumnIndex].Name + ": " + Convert.ToString(item_Cell.Value) + Environment.NewLine;
                                        }
                                    }
                                    OutputText += Environment.NewLine;
                                }
                            }

                            Saver_ForTextFiles(FilePath + "\\" + FileName, OutputText, RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Sets FormIsClosing before SaveValviLix_ini runs. It then removes the temporary .conf
        /// files listed in tempConfFiles and puts back the two highlight colours held in the
        /// startUpSystemColor fields.
        /// </summary>
        private void Form1_Closing(object sender, EventArgs e) {
            FormIsClosing = true;
            SaveValviLix_ini();

            //**** Delete all unnecessary *.conf files in Temp Directory From ValviLix ****
            // Only the copies this program wrote there: other programs keep their own .conf files in the same folder.
            var filesInFolder = tempConfFiles;
            // The try encloses the whole loop, so the first file that cannot be deleted ends the
            // loop and any later entries stay on disk. File.Delete does not throw for a file that
            // is already gone, so entries that no longer exist do not end the loop.
            try {
                foreach (var fileInFolder in filesInFolder) {
                    File.Delete(fileInFolder);
                }
            } catch {
            }

            //**** Restore System Colors ****
            SetSysColors(1, new[] { COLOR_HIGHLIGHT }, new[] { startUpSystemColor_COLOR_HIGHLIGHT });
            // Each call passes a count of 1 with one-element arrays, so it sets a single system
            // colour. System colours apply to every window in the session, not only this one.
            SetSysColors(1, new[] { COLOR_HIGHLIGHTTEXT }, new[] { startUpSystemColor_COLOR_HIGHLIGHTTEXT });
        }

        /// <summary>
        /// Reports a file as locked when it cannot be opened for reading without any sharing. Any
        /// IOException counts as locked. Other exceptions, such as UnauthorizedAccessException, are
        /// not caught and reach the caller. The stream is closed straight away in finally, so the
        /// check holds no handle once it returns.
        /// </summary>
        protected static bool IsFileLocked(FileInfo file) {
            FileStream stream = null;

            try {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            } catch (IOException) {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            } finally {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// For a file, this loops until the file is free or the user decides. An unlocked file is
        /// moved to the Recycle Bin and true is returned. For a locked file, a message with the
        /// path offers Abort, Retry and Ignore. Abort returns false and Retry checks again. Ignore
        /// returns true even though the file stays in place, so callers handle it like a success.
        /// Any other dialog result ends the loop with false. For a folder,
        /// DeleteFileToRecycleBin.Send is used and any exception becomes false.
        /// </summary>
        public static bool DeleteFileOrFolderToRecycleBin(string filePath, bool isDirectory = false) {
            if (isDirectory == false) {
                System.Windows.Forms.DialogResult DecisionResult;

                do {
                    if (IsFileLocked(new FileInfo(filePath)) == false) {
                        DeleteFileToRecycleBin.MoveToRecycleBin(filePath);
                        return true;
                    } else {
                        DecisionResult = new ShowMessage().Show(StringToBeTranslated[152] + filePath, "", enumMessageButton.AbortRetryIgnore, enumMessageIcon.Information);
                        if (DecisionResult == System.Windows.Forms.DialogResult.Abort) {
                            return false;
                        } else if (DecisionResult == System.Windows.Forms.DialogResult.Ignore) {
                            return true;
                        }
                    }
                } while (DecisionResult == System.Windows.Forms.DialogResult.Retry);
                return false;
            } else {
                try {    //*** DeleteFolderIntoRecycleBin Or Not
                    DeleteFileToRecycleBin.Send(filePath);
                    return true;
                } catch {
                    return false;
                }
            }
        }

        /// <summary>
        /// Turns on drag and drop for the mounted-drives list only when isRunningXPOrLater is set.
        /// The handlers are attached with +=, so running this more than once would attach them
        /// again and fire each handler once per attachment.
        /// </summary>
        private void Form1_Load_Initialize_ListView_PROFILE_DRIVES_ListOfMountedDrives(object sender, EventArgs e) {
            if (isRunningXPOrLater) {
                ListView_PROFILE_DRIVES_ListOfMountedDrives.AllowDrop = true;
                ListView_PROFILE_DRIVES_ListOfMountedDrives.ItemDrag += ListView_PROFILE_DRIVES_ListOfMountedDrives_ItemDrag;
                ListView_PROFILE_DRIVES_ListOfMountedDrives.DragEnter += ListView_PROFILE_DRIVES_ListOfMountedDrives_DragEnter;
                ListView_PROFILE_DRIVES_ListOfMountedDrives.DragOver += ListView_PROFILE_DRIVES_ListOfMountedDrives_DragOver;
                ListView_PROFILE_DRIVES_ListOfMountedDrives.DragLeave += ListView_PROFILE_DRIVES_ListOfMountedDrives_DragLeave;
                ListView_PROFILE_DRIVES_ListOfMountedDrives.DragDrop += ListView_PROFILE_DRIVES_ListOfMountedDrives_DragDrop;
            }
        }

        /// <summary>
        /// Picks the gallery list that belongs to the selected tab, compared by tab Name. It then
        /// passes each selected item's Tag, as a path, to DeleteFileOrFolderToRecycleBin. An item
        /// is removed from the list only when that call returns true, which includes the user
        /// choosing Ignore. Items the user aborts stay in the list.
        /// </summary>
        private void GALLERY_DeleteItem() {
            listView currentListViewSender = null;

            if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Pictures.Name) {
                currentListViewSender = ListView_GALLERY_Pictures;
            } else if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Sounds.Name) {
                currentListViewSender = ListView_GALLERY_Sounds;
            } else if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Videos.Name) {
                currentListViewSender = ListView_GALLERY_Videos;
            }

            foreach (System.Windows.Forms.ListViewItem RemoveItem in currentListViewSender.SelectedItems) {
                if (DeleteFileOrFolderToRecycleBin(Convert.ToString(RemoveItem.Tag))) {
                    currentListViewSender.Items.Remove(RemoveItem);
                }
            }
        }
    }
}
