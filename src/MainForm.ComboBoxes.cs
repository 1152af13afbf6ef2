/*
 * Event handlers on the main form react to combo box selection changes, and to focus leaving
 * editable combo boxes, by rewriting other controls. They fill floppy geometry fields from a
 * preset, arrange the image-file page for an image type, rebuild the explorer folder tree and
 * enable or disable run options. They also keep a paired code page list in step, switch the
 * mounted-drives list view, extend editable suggestion lists and toggle the serial-port panels. No
 * handler returns data: each reads the current selection, check boxes or a few form members and
 * writes control properties. Most branches set every control they touch to an explicit state, so
 * the result follows from the current selection rather than from the layout an earlier call left
 * behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        /// <summary>
        /// Fills the tracks, heads and sectors-per-track fields from a named floppy preset; the
        /// selected text must match a case label exactly, character for character, or the default
        /// branch runs. Only the default branch writes the total size field, computing it from
        /// whatever geometry and sector size the fields hold at that moment.
        /// </summary>
        private void ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any non-empty string in the floppy size label's Tag stops the handler before it
            // changes a field; null or an empty string lets it continue. The Tag must be null or a
            // string, because a direct cast to string throws InvalidCastException for any other
            // type.
            if (!string.IsNullOrEmpty((string)Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Tag))
            {
                return;
            }

            // A null selection matches no case label, so it falls to the default branch like any
            // unlisted text.
            switch (Conversions.ToString(ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem))
            {
                // Each preset's capacity is tracks × heads × sectors × sector size: with 512-byte
                // sectors, 40 × 1 × 8 = 320 sectors = 163,840 bytes = 160 × 1024, matching the 160
                // kB label. The sector size field is not set here, so it must already hold 512 for
                // the labels to agree.
                case "5,25'' Single-sided, Double density, 160 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 1m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40m;
                        break;
                    }

                case "5,25'' Single-sided, Double density, 180 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 1m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40m;
                        break;
                    }

                case "5,25'' Double-sided, Double density, 320 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40m;
                        break;
                    }

                // 40 × 2 × 9 = 720 sectors; at 512 bytes each that is 368,640 bytes, or 360 ×
                // 1024.
                case "5,25'' Double-sided, Double density, 360 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40m;
                        break;
                    }

                case "3,5'' Double-sided, Double density, 720 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80m;
                        break;
                    }

                // 80 × 2 × 15 = 2,400 sectors, 1,228,800 bytes at 512 bytes each, which is 1200 ×
                // 1024.
                case "5,25'' Double-sided, High density, 1200 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 15m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80m;
                        break;
                    }

                // 80 × 2 × 18 = 2,880 sectors, 1,474,560 bytes at 512 bytes each, which is 1440 ×
                // 1024.
                case "3,5'' Double-sided, High density, 1440 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 18m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80m;
                        break;
                    }

                // Doubling the sectors per track to 36 doubles the 1440 kB result: 5,760 sectors,
                // or 2,949,120 bytes.
                case "3,5'' Double-sided, Extended density, 2880 kB":
                    {
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 36m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2m;
                        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80m;
                        break;
                    }

                default:
                    {
                        // For unlisted text the geometry fields keep their values and the size
                        // field is recomputed from them; for example 80 tracks, 2 heads, 18
                        // sectors and 512-byte sectors give 1,474,560. The product is decimal, so
                        // it does not wrap, but it must stay within the size field's Minimum and
                        // Maximum, because NumericUpDown.Value throws ArgumentOutOfRangeException
                        // outside that range.
                        NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value = NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize.Value;
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets the image-file page whenever the image type changes, then arranges it for the
        /// chosen type: which geometry panel shows, whether the drive-letter picker, its label and
        /// the hint label show, and how tall the images list is.
        /// </summary>
        private void ComboBox_DRIVES_IMAGEFILE_ImageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The queued images are cleared and both size labels and the floppy size and cylinder
            // fields are zeroed before the type switch, so nothing from the previous type
            // survives. Setting Value to 0 requires each field's Minimum to be at most 0.
            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Clear();
            Label_DRIVES_IMAGEFILE_HDDImageFileSize.Text = "0 [B]";
            Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Text = "0 [B]";
            NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value = 0m;
            NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value = 0m;
            // Case labels are matched exactly and case-sensitively; any other text, including a
            // null selection, takes the default layout.
            switch (Conversions.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem))
            {
                // For "Boot" the layout is left to
                // ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout; this branch
                // itself changes no visibility or list height beyond the resets above.
                case "Boot":
                    {
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout();
                        break;
                    }

                case "Floppy":
                    {
                        // With the check box ticked, a floppy gets the same multi-row arrangement
                        // as CD-ROM, hint included; unticked, it gets a one-row list with the hint
                        // hidden. Neither geometry panel is shown for a floppy.
                        if (CheckBox_DRIVES_IMAGEFILE_FloppyISOFormat.Checked)
                        {
                            Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                            Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                            // The list height is 184 rounded down to a whole number of rows, each
                            // row counted as ItemHeight plus 3. With ItemHeight 13 the step is 16,
                            // 184 / 16 is 11 by integer division, and the height becomes 176. An
                            // ItemHeight of 182 or more makes the quotient 0 and the height 0.
                            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3) * (184 / (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3));
                            Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = true;
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                            Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        }
                        else
                        {
                            // A single-row list is one item tall plus 4 pixels, e.g. 17 for an
                            // ItemHeight of 13.
                            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                            Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                            Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                            Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                            Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        }

                        break;
                    }

                case "CD-ROM":
                    {
                        Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                        Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                        ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3) * (184 / (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3));
                        Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = true;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        break;
                    }

                // Hard disk is the only type in this switch that shows the CHS geometry panel; it
                // keeps the single-row list and the visible drive-letter picker.
                case "Harddisk":
                    {
                        ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                        Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                        Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = true;
                        break;
                    }

                // "BOOT/PCjr" is the one case that hides the drive-letter picker and its label as
                // well as both panels.
                case "BOOT/PCjr":
                    {
                        ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                        Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                        Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                        Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = false;
                        Label_DRIVES_IMAGEFILE_DriveLetter.Visible = false;
                        break;
                    }

                // Unlisted types get the single-row layout: no panels, no hint, drive letter
                // visible.
                default:
                    {
                        ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                        Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                        Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                        Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds the explorer folder tree from scratch for the chosen entry: the first three
        /// indices map to fixed locations, and any later index uses the item's own text as the
        /// folder path. The root node's Tag holds the path, and EXPLORER_AddAllFolders receives
        /// that node together with the same path.
        /// </summary>
        private void ComboBox_EXPLORER_Drives_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected text is stored in EXPLORER_RememberComboboxItemAfterRefreshing before
            // the tree and file list are cleared.
            EXPLORER_RememberComboboxItemAfterRefreshing = Conversions.ToString(ComboBox_EXPLORER_Drives.SelectedItem);
            TreeView_EXPLORER_FolderList.Nodes.Clear();
            ListView_EXPLORER_FolderFiles.Items.Clear();
            // Branching is by position, not text, so the first three entries of the combo box must
            // stay in this order: the game directory, the desktop and the application directory.
            var index = ComboBox_EXPLORER_Drives.SelectedIndex;
            switch (index)
            {
                case 0:
                    {
                        // If DefaultGameDirectory does not exist, the tree is left empty, with no
                        // root node and no error.
                        if (Directory.Exists(DefaultGameDirectory))
                        {
                            TreeView_EXPLORER_FolderList.Sort();
                            // The root label comes from StringToBeTranslated while Tag keeps the
                            // real path, so code that needs a node's path must read Tag, not Text.
                            var subSubOfExplorerTreeNode = TreeView_EXPLORER_FolderList.Nodes.Add(Conversions.ToString(StringToBeTranslated[21]));
                            subSubOfExplorerTreeNode.Tag = DefaultGameDirectory;
                            EXPLORER_AddAllFolders(subSubOfExplorerTreeNode, DefaultGameDirectory);
                        }

                        break;
                    }

                case 1:
                    {
                        TreeView_EXPLORER_FolderList.Sort();
                        var subSubOfExplorerTreeNode = TreeView_EXPLORER_FolderList.Nodes.Add(Conversions.ToString(StringToBeTranslated[22]));
                        // Environment.GetFolderPath is called twice, once for the Tag and once for
                        // the folder scan; both calls ask for the current user's desktop path.
                        subSubOfExplorerTreeNode.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        EXPLORER_AddAllFolders(subSubOfExplorerTreeNode, Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                        break;
                    }

                case 2:
                    {
                        TreeView_EXPLORER_FolderList.Sort();
                        var subSubOfExplorerTreeNode = TreeView_EXPLORER_FolderList.Nodes.Add(Conversions.ToString(StringToBeTranslated[23]));
                        subSubOfExplorerTreeNode.Tag = ApplicationDirectory;
                        EXPLORER_AddAllFolders(subSubOfExplorerTreeNode, ApplicationDirectory);
                        break;
                    }

                default:
                    {
                        TreeView_EXPLORER_FolderList.Sort();
                        // For entries past the first three, the item's text serves as label, Tag
                        // and scan path alike, so it must be a usable folder path.
                        var subSubOfExplorerTreeNode = TreeView_EXPLORER_FolderList.Nodes.Add(Conversions.ToString(ComboBox_EXPLORER_Drives.SelectedItem));
                        subSubOfExplorerTreeNode.Tag = Conversions.ToString(ComboBox_EXPLORER_Drives.SelectedItem);
                        EXPLORER_AddAllFolders(subSubOfExplorerTreeNode, Conversions.ToString(ComboBox_EXPLORER_Drives.SelectedItem));
                        break;
                    }
            }
        }

        /// <summary>
        /// Index 1 disables the CPU power, mode and end-of-program combo boxes together with
        /// Label242, Label243 and Label244. Any other index, including -1 for no selection, enables
        /// all six again.
        /// </summary>
        private void ComboBox_EXPLORER_ExecutableFilesRunIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = ComboBox_EXPLORER_ExecutableFilesRunIn.SelectedIndex;
            if (index == 1)
            {
                ComboBox_EXPLORER_CPUPower.Enabled = false;
                ComboBox_EXPLORER_Mode.Enabled = false;
                ComboBox_EXPLORER_WhenProgramEnds.Enabled = false;
                Label242.Enabled = false;
                Label243.Enabled = false;
                Label244.Enabled = false;
            }
            else
            {
                ComboBox_EXPLORER_CPUPower.Enabled = true;
                ComboBox_EXPLORER_Mode.Enabled = true;
                ComboBox_EXPLORER_WhenProgramEnds.Enabled = true;
                Label242.Enabled = true;
                Label243.Enabled = true;
                Label244.Enabled = true;
            }
        }

        /// <summary>
        /// Every selection change reloads the template view through Options_LoadTemplatesToWindow,
        /// whichever item was chosen.
        /// </summary>
        private void ComboBox_OPTIONS_Templates_SelectOS_SelectedIndexChanged(object sender, EventArgs e)
        {
            Options_LoadTemplatesToWindow();
        }

        /// <summary>
        /// Keeps the code page list at the same position as the code list. The two lists must hold
        /// matching entries in the same order, and the second must have at least as many items,
        /// since SelectedIndex throws ArgumentOutOfRangeException for an index it does not have. An
        /// index of -1 clears the second list's selection.
        /// </summary>
        private void ComboBox_PROFILE_DOS_codepage_code_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox_PROFILE_DOS_codepage.SelectedIndex = ComboBox_PROFILE_DOS_codepage_code.SelectedIndex;
        }

        private void ComboBox_PROFILE_DOS_codepage_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the chosen layout's Value in the sign label and locks the default code page check
        /// box when that value is "auto". Every item must be a ComboboxItem and an item must be
        /// selected, because the cast and the Value access are not guarded.
        /// </summary>
        private void ComboBox_PROFILE_DOS_keyboardlayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            Label_PROFILE_DOS_keyboardlayout_sign.Text = Conversions.ToString(((ComboboxItem)ComboBox_PROFILE_DOS_keyboardlayout.SelectedItem).Value);
            // The null-coalescing operator turns a null label text into "", and the comparison is
            // an exact, case-sensitive match on "auto".
            if ((Label_PROFILE_DOS_keyboardlayout_sign.Text ?? "") == "auto")
            {
                // Unchecking before disabling leaves the check box cleared and locked. Choosing
                // another layout only re-enables it, so it stays unchecked until the user ticks
                // it.
                CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked = false;
                CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Enabled = false;
                return;
            }

            CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Enabled = true;
        }

        /// <summary>
        /// Indices 0, 1 and 2 select the large icon, details and tile views for the mounted-drives
        /// list. The three view menu items are checked so that exactly one matches the list's view.
        /// Any other index, such as -1, changes nothing.
        /// </summary>
        private void ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex)
            {
                case 0:
                    {
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.View = View.LargeIcon;
                        ToolStripMenuItem_MountedDrivesView_Details.Checked = false;
                        ToolStripMenuItem_MountedDrivesView_LargeIcons.Checked = true;
                        ToolStripMenuItem_MountedDrivesView_Tile.Checked = false;
                        break;
                    }

                case 1:
                    {
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.View = View.Details;
                        ToolStripMenuItem_MountedDrivesView_Details.Checked = true;
                        ToolStripMenuItem_MountedDrivesView_LargeIcons.Checked = false;
                        ToolStripMenuItem_MountedDrivesView_Tile.Checked = false;
                        break;
                    }

                case 2:
                    {
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.View = View.Tile;
                        // SnapToGrid is set only on the way into tile view and is not reset when
                        // another view is chosen later.
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Alignment = ListViewAlignment.SnapToGrid;
                        ToolStripMenuItem_MountedDrivesView_Details.Checked = false;
                        ToolStripMenuItem_MountedDrivesView_LargeIcons.Checked = false;
                        ToolStripMenuItem_MountedDrivesView_Tile.Checked = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// When focus leaves the editable developer box, its typed text is added as a new item
        /// unless it is blank after trimming or FindString already finds a match.
        /// </summary>
        private void ComboBox_PROFILE_PROFILESETUP_Information_Developer1_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Strings.Trim(ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text)))
            {
                // FindString is a case-insensitive prefix search, so text that starts an existing
                // item is not added. With "Blue Team" in the list, typing "blue" finds it and adds
                // nothing, while "Blue Crew" is added.
                if (ComboBox_PROFILE_PROFILESETUP_Information_Developer1.FindString(ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text) < 0)
                {
                    // The untrimmed text is stored, so spaces the user typed around it become part
                    // of the new item.
                    ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Items.Add(ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text);
                }
            }
        }

        /// <summary>
        /// Same rule as the developer box, applied to the genre box: blank text is ignored and a
        /// case-insensitive prefix match with an existing item blocks the add.
        /// </summary>
        private void ComboBox_PROFILE_PROFILESETUP_Information_Genre1_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Strings.Trim(ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text)))
            {
                if (ComboBox_PROFILE_PROFILESETUP_Information_Genre1.FindString(ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text) < 0)
                {
                    ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items.Add(ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text);
                }
            }
        }

        /// <summary>
        /// The language box applies the same blank and prefix tests before adding the typed text.
        /// </summary>
        private void ComboBox_PROFILE_PROFILESETUP_Information_Language1_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Strings.Trim(ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text)))
            {
                if (ComboBox_PROFILE_PROFILESETUP_Information_Language1.FindString(ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text) < 0)
                {
                    ComboBox_PROFILE_PROFILESETUP_Information_Language1.Items.Add(ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text);
                }
            }
        }

        /// <summary>
        /// The location box applies the same blank and prefix tests before adding the typed text.
        /// </summary>
        private void ComboBox_PROFILE_PROFILESETUP_Information_Location1_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Strings.Trim(ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text)))
            {
                if (ComboBox_PROFILE_PROFILESETUP_Information_Location1.FindString(ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text) < 0)
                {
                    ComboBox_PROFILE_PROFILESETUP_Information_Location1.Items.Add(ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text);
                }
            }
        }

        /// <summary>
        /// The publisher box applies the same blank and prefix tests before adding the typed text.
        /// </summary>
        private void ComboBox_PROFILE_PROFILESETUP_Information_Publisher1_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Strings.Trim(ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text)))
            {
                if (ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.FindString(ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text) < 0)
                {
                    ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Items.Add(ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text);
                }
            }
        }

        /// <summary>
        /// The rating box applies the same blank and prefix tests before adding the typed text.
        /// </summary>
        private void ComboBox_PROFILE_PROFILESETUP_Information_Rating1_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Strings.Trim(ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text)))
            {
                if (ComboBox_PROFILE_PROFILESETUP_Information_Rating1.FindString(ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text) < 0)
                {
                    ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Items.Add(ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text);
                }
            }
        }

        /// <summary>
        /// Unlike the other information boxes, this one tests with Items.Contains, which compares
        /// whole items with Equals, so matching is exact and case-sensitive. With "Home" present,
        /// both "home" and "Ho" are still added.
        /// </summary>
        private void ComboBox_PROFILE_PROFILESETUP_Information_WWW1_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Strings.Trim(ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text)))
            {
                if (!ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items.Contains((object)ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text))
                {
                    ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items.Add(ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text);
                }
            }
        }

        /// <summary>
        /// Serial port 1's view is updated only when CheckBox_PROFILE_SERIAL1_serial1_disabled is
        /// checked. In that case port 1's panel becomes the only visible port panel, its IRQ combo
        /// and label are shown, and at most one type-specific sub-panel is made visible.
        /// </summary>
        private void ComboBox_PROFILE_SERIAL1_serial1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL1_serial1_disabled.Checked)
            {
                Panel_PROFILE_SERIAL1_SERIALPORT.Visible = true;
                Panel_PROFILE_SERIAL2_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL3_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL4_SERIALPORT.Visible = false;
                ComboBox_PROFILE_SERIAL1_irq.Visible = true;
                Label_PROFILE_SERIAL1_irq.Visible = true;
                // Convert.ToString turns a null selection into an empty string and ToLower makes
                // the match case-insensitive, so "Modem" and "modem" pick the same panel. "dummy",
                // an empty string and any unlisted type show no sub-panel.
                switch (Convert.ToString(ComboBox_PROFILE_SERIAL1_serial1.SelectedItem).ToLower())
                {
                    case "dummy":
                        {
                            Panel_PROFILE_SERIAL1_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    // Each listed type shows its own sub-panel and explicitly hides the other two,
                    // so switching types never leaves two of them visible.
                    case "directserial":
                        {
                            Panel_PROFILE_SERIAL1_SERIALPORT_directserial.Visible = true;
                            Panel_PROFILE_SERIAL1_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "modem":
                        {
                            Panel_PROFILE_SERIAL1_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_modem.Visible = true;
                            Panel_PROFILE_SERIAL1_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "nullmodem":
                        {
                            Panel_PROFILE_SERIAL1_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_nullmodem.Visible = true;
                            break;
                        }

                    default:
                        {
                            Panel_PROFILE_SERIAL1_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL1_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }
                }
            }
            else
            {
                // With the check box unchecked, only the three sub-panels are hidden; the port
                // panels and the IRQ controls keep whatever visibility they already had.
                Panel_PROFILE_SERIAL1_SERIALPORT_directserial.Visible = false;
                Panel_PROFILE_SERIAL1_SERIALPORT_modem.Visible = false;
                Panel_PROFILE_SERIAL1_SERIALPORT_nullmodem.Visible = false;
            }
        }

        /// <summary>
        /// Works like the port 1 handler, using port 2's controls: its own check box gates the
        /// update, port 2's panel becomes the only visible port panel, and its directserial, modem
        /// and nullmodem sub-panels are switched by the lowercased selection.
        /// </summary>
        private void ComboBox_PROFILE_SERIAL2_serial2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL2_serial2_disabled.Checked)
            {
                Panel_PROFILE_SERIAL1_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL2_SERIALPORT.Visible = true;
                Panel_PROFILE_SERIAL3_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL4_SERIALPORT.Visible = false;
                ComboBox_PROFILE_SERIAL2_irq.Visible = true;
                Label_PROFILE_SERIAL2_irq.Visible = true;
                switch (Convert.ToString(ComboBox_PROFILE_SERIAL2_serial2.SelectedItem).ToLower())
                {
                    case "dummy":
                        {
                            Panel_PROFILE_SERIAL2_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "directserial":
                        {
                            Panel_PROFILE_SERIAL2_SERIALPORT_directserial.Visible = true;
                            Panel_PROFILE_SERIAL2_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "modem":
                        {
                            Panel_PROFILE_SERIAL2_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_modem.Visible = true;
                            Panel_PROFILE_SERIAL2_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "nullmodem":
                        {
                            Panel_PROFILE_SERIAL2_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_nullmodem.Visible = true;
                            break;
                        }

                    default:
                        {
                            Panel_PROFILE_SERIAL2_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL2_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }
                }
            }
            else
            {
                Panel_PROFILE_SERIAL2_SERIALPORT_directserial.Visible = false;
                Panel_PROFILE_SERIAL2_SERIALPORT_modem.Visible = false;
                Panel_PROFILE_SERIAL2_SERIALPORT_nullmodem.Visible = false;
            }
        }

        /// <summary>
        /// Works like the port 1 handler, using port 3's check box, panel, IRQ controls and
        /// sub-panels.
        /// </summary>
        private void ComboBox_PROFILE_SERIAL3_serial3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL3_serial3_disabled.Checked)
            {
                Panel_PROFILE_SERIAL1_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL2_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL3_SERIALPORT.Visible = true;
                Panel_PROFILE_SERIAL4_SERIALPORT.Visible = false;
                ComboBox_PROFILE_SERIAL3_irq.Visible = true;
                Label_PROFILE_SERIAL3_irq.Visible = true;
                switch (Convert.ToString(ComboBox_PROFILE_SERIAL3_serial3.SelectedItem).ToLower())
                {
                    case "dummy":
                        {
                            Panel_PROFILE_SERIAL3_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "directserial":
                        {
                            Panel_PROFILE_SERIAL3_SERIALPORT_directserial.Visible = true;
                            Panel_PROFILE_SERIAL3_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "modem":
                        {
                            Panel_PROFILE_SERIAL3_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_modem.Visible = true;
                            Panel_PROFILE_SERIAL3_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "nullmodem":
                        {
                            Panel_PROFILE_SERIAL3_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_nullmodem.Visible = true;
                            break;
                        }

                    default:
                        {
                            Panel_PROFILE_SERIAL3_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL3_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }
                }
            }
            else
            {
                Panel_PROFILE_SERIAL3_SERIALPORT_directserial.Visible = false;
                Panel_PROFILE_SERIAL3_SERIALPORT_modem.Visible = false;
                Panel_PROFILE_SERIAL3_SERIALPORT_nullmodem.Visible = false;
            }
        }

        /// <summary>
        /// Works like the port 1 handler, using port 4's check box, panel, IRQ controls and
        /// sub-panels, with the same case-insensitive type match.
        /// </summary>
        private void ComboBox_PROFILE_SERIAL4_serial4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL4_serial4_disabled.Checked)
            {
                Panel_PROFILE_SERIAL1_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL2_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL3_SERIALPORT.Visible = false;
                Panel_PROFILE_SERIAL4_SERIALPORT.Visible = true;
                ComboBox_PROFILE_SERIAL4_irq.Visible = true;
                Label_PROFILE_SERIAL4_irq.Visible = true;
                switch (Convert.ToString(ComboBox_PROFILE_SERIAL4_serial4.SelectedItem).ToLower())
                {
                    case "dummy":
                        {
                            Panel_PROFILE_SERIAL4_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "directserial":
                        {
                            Panel_PROFILE_SERIAL4_SERIALPORT_directserial.Visible = true;
                            Panel_PROFILE_SERIAL4_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "modem":
                        {
                            Panel_PROFILE_SERIAL4_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_modem.Visible = true;
                            Panel_PROFILE_SERIAL4_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }

                    case "nullmodem":
                        {
                            Panel_PROFILE_SERIAL4_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_nullmodem.Visible = true;
                            break;
                        }

                    default:
                        {
                            Panel_PROFILE_SERIAL4_SERIALPORT_directserial.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_modem.Visible = false;
                            Panel_PROFILE_SERIAL4_SERIALPORT_nullmodem.Visible = false;
                            break;
                        }
                }
            }
            else
            {
                Panel_PROFILE_SERIAL4_SERIALPORT_directserial.Visible = false;
                Panel_PROFILE_SERIAL4_SERIALPORT_modem.Visible = false;
                Panel_PROFILE_SERIAL4_SERIALPORT_nullmodem.Visible = false;
            }
        }
    }
}
