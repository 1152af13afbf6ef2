/*
 * Turns the inputs of one drive tab into a mount command and appends it as a row of
 * ListView_PROFILE_DRIVES_ListOfMountedDrives. Each row's Tag and tooltip carry the command text,
 * and its sub-items hold the path, type, label and options shown to the user. Folder tabs emit
 * MOUNT; the image tab emits IMGMOUNT or BOOT, depending on the chosen image type and on what
 * earlier boot entries left in the Master_Slave combo's Tag. After a drive-letter entry is added,
 * each letter combo's index is parked in its Tag, that letter is removed from all four combos, and
 * Drives_UpdateDriveLetters is called. AskMeOnErrorOrADecisionIsNeeded steers both validation and
 * messages: when it is false, folder checks are skipped and failed cases end silently.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm: myForm
    {
        /// <summary>
        /// SelectedTabName is compared with the Name of each drive tab page in turn, so a name
        /// matching none of them leaves the form unchanged. The empty-combo guards below return
        /// from the whole method, not just from the current tab block.
        /// </summary>
        private void DRIVES_AddToList(string SelectedTabName)
        {
            // Add a new drive mounting command to the list.
            if (SelectedTabName == TabPage_DRIVES_Harddrive.Name)
            {
                // Do nothing if there is no drive letter (such as if there are no harddisks menas there are no drive letters left)!
                if (ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count == 0)
                {
                    // Earlier adds remove letters from this combo, so once every letter is taken
                    // this message appears whatever AskMeOnErrorOrADecisionIsNeeded says.
                    new ShowMessage().Show(StringToBeTranslated[104], StringToBeTranslated[105], enumMessageButton.OK, enumMessageIcon.Information);
                    return;
                }
                // The folder is accepted in three ways. The first is when the text, resolved
                // against the default game directory, exists while relative paths are enabled and
                // the text is not empty. The second is when validation is off, in which case even
                // an empty or missing folder is added. The third is when the text as typed is an
                // existing directory. For example, "games\doom" with the relative-path option
                // checked passes the first test if the resolved folder exists.
                if ((Directory.Exists(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text)) && CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked && TextBox_DRIVES_HARDDRIVE_MountedFolder.Text != string.Empty) || !AskMeOnErrorOrADecisionIsNeeded || Directory.Exists(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text))
                {
                    string FreeSpaceInfo = string.Empty;
                    string LabelInfo = string.Empty;
                    if (CheckBox_DRIVES_HARDDRIVE_FreeDiskspace.Checked)
                    {
                        // NumericUpDown.Value is a decimal, so a value of 250 becomes "-freesize
                        // 250". With the box unchecked the option stays empty and no size is
                        // written.
                        FreeSpaceInfo = string.Concat("-freesize ", NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value);
                    }
                    if (!string.IsNullOrEmpty(TextBox_DRIVES_HARDDRIVE_DriveLabel.Text))
                    {
                        LabelInfo = ("-label " + TextBox_DRIVES_HARDDRIVE_DriveLabel.Text);
                    }
                    // The row text is the selected letter entry. The sub-items then follow in
                    // column order: path, type text, label, options. The other tabs fill the same
                    // columns.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Add((string)ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedItem);
                    // The column shows the path in the form
                    // MakePathRelativeOrFull_To_DefaultGameDirectory returns, while the Tag below
                    // is built from MakePath_Full_FromPathRelativeTo_DefaultGameDirectory, so the
                    // shown path and the command path may differ.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].SubItems.AddRange(new string[] { MakePathRelativeOrFull_To_DefaultGameDirectory(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text), StringToBeTranslated[106], TextBox_DRIVES_HARDDRIVE_DriveLabel.Text, FreeSpaceInfo });
                    // Left(1) of the selected letter entry becomes the drive argument, and the
                    // folder is quoted so spaces inside it survive. With letter C, folder
                    // D:\Games, label GAMES and free space 100, the Tag reads MOUNT C "D:\Games"
                    // -t dir -label GAMES -freesize 100. Empty options leave extra spaces in the
                    // text.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag = ("MOUNT " + Convert.ToString(ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedItem).Left(1) + " " + "\"" + MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text) + "\" -t dir " + LabelInfo + " " + FreeSpaceInfo);
                    // The tooltip is a copy of the Tag text, so hovering a row shows the exact
                    // command that was built.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ToolTipText = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ImageIndex = 0;

                    // Clearing the folder and label readies the tab for the next entry. The
                    // free-space checkbox and value are left as they are.
                    TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = null;
                    TextBox_DRIVES_HARDDRIVE_DriveLabel.Text = null;

                    // Update the used Drive Letters.
                    ComboBox_DRIVES_CDROM_DriveLetter.Tag = (int)(ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex);
                    ComboBox_DRIVES_FLOPPY_DriveLetter.Tag = (int)ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.Tag = (int)ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.Tag = (int)ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex;

                    // The indices are parked in each combo's Tag before any removal, because
                    // removing an item shifts the indices of the items after it. The letter is
                    // removed from the other three combos by its string and from its own combo
                    // last, since each earlier removal reads the own combo's SelectedItem, which
                    // changes once the item is gone. A combo that lacks the letter is left
                    // unchanged by Remove.
                    ComboBox_DRIVES_CDROM_DriveLetter.Items.Remove(ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Remove(ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Remove(ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Remove(ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedItem);

                    // This call comes only after all four combos have lost the letter and their
                    // Tags hold the old indices.
                    Drives_UpdateDriveLetters();
                }
                else if (AskMeOnErrorOrADecisionIsNeeded)
                {
                    // A folder that was typed but failed the checks gets one message pair; an
                    // empty folder gets another.
                    if (!string.IsNullOrEmpty(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text))
                    {
                        new ShowMessage().Show(StringToBeTranslated[107], StringToBeTranslated[108], enumMessageButton.OK, enumMessageIcon.Information);
                    }
                    else
                    {
                        new ShowMessage().Show(StringToBeTranslated[109], StringToBeTranslated[110], enumMessageButton.OK, enumMessageIcon.Information);
                    }
                }
            }
            if (SelectedTabName == TabPage_DRIVES_Cdrom.Name)
            {
                // Do nothing if there is no drive letter (such as if there are no cdroms menas there are no drive letters left)!
                if (ComboBox_DRIVES_CDROM_DriveLetter.Items.Count == 0)
                {
                    // This is the same guard as on the hard-drive tab, applied to the CD-ROM
                    // letter combo and again shown without regard to validation.
                    new ShowMessage().Show(StringToBeTranslated[104], StringToBeTranslated[105], enumMessageButton.OK, enumMessageIcon.Information);
                    return;
                }
                // This is the same three-way acceptance test as on the hard-drive tab, applied to
                // the CD-ROM folder text.
                if ((Directory.Exists(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_DRIVES_CDROM_MountedFolder.Text)) && (CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked) && (TextBox_DRIVES_CDROM_MountedFolder.Text != string.Empty)) || (!(AskMeOnErrorOrADecisionIsNeeded)) || (Directory.Exists(TextBox_DRIVES_CDROM_MountedFolder.Text)))
                {
                    string CdirverTypeInfo = string.Empty;
                    string SdlCdromCommandInfo = string.Empty;
                    string LabelInfo = string.Empty;
                    // Label
                    if (!string.IsNullOrEmpty(TextBox_DRIVES_CDROM_DriveLabel.Text))
                    {
                        LabelInfo = "-label " + TextBox_DRIVES_CDROM_DriveLabel.Text;
                    }
                    // CdroverType
                    switch (ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex)
                    {
                        // The switch maps the CD-ROM type index to a driver flag. Index 0 gives
                        // none and 1 to 6 give the listed flags. Any other index, such as -1 when
                        // nothing is selected, leaves the option empty.
                        case 0:
                            CdirverTypeInfo = string.Empty;
                            break;
                        case 1:
                            CdirverTypeInfo = "-ioctl";
                            break;
                        case 2:
                            CdirverTypeInfo = "-ioctl_dx";
                            break;
                        case 3:
                            CdirverTypeInfo = "-ioctl_dio";
                            break;
                        case 4:
                            CdirverTypeInfo = "-ioctl_mci";
                            break;
                        case 5:
                            CdirverTypeInfo = "-aspi";
                            break;
                        case 6:
                            CdirverTypeInfo = "-noioctl";
                            break;
                    }
                    // SDL CD-ROM Support
                    if (CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked)
                    {
                        // "-usecd" gets a separating space only when a driver flag precedes it.
                        // For example, type index 1 with an SDL entry whose Left(1) is 0 yields
                        // "-ioctl -usecd 0", while type index 0 yields "-usecd 0".
                        if (CdirverTypeInfo == string.Empty)
                        {
                            CdirverTypeInfo = CdirverTypeInfo + "-usecd " + Convert.ToString(ComboBox_DRIVES_CDROM_UseSDLCdromSupport.SelectedItem).Left(1);
                        }
                        else
                        {
                            CdirverTypeInfo = CdirverTypeInfo + " -usecd " + Convert.ToString(ComboBox_DRIVES_CDROM_UseSDLCdromSupport.SelectedItem).Left(1);
                        }
                    }
                    // The row layout matches the hard-drive tab, with the driver and SDL options
                    // in the last column instead of a free-space option.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Add((string)ComboBox_DRIVES_CDROM_DriveLetter.SelectedItem);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].SubItems.AddRange(new string[] { MakePathRelativeOrFull_To_DefaultGameDirectory(TextBox_DRIVES_CDROM_MountedFolder.Text), StringToBeTranslated[111], TextBox_DRIVES_CDROM_DriveLabel.Text, CdirverTypeInfo });
                    // For example, letter D, folder C:\cd, no label and type index 2 give MOUNT D
                    // "C:\cd" -t cdrom  -ioctl_dx. The doubled space comes from the empty label
                    // part.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag = ("MOUNT " + Convert.ToString(ComboBox_DRIVES_CDROM_DriveLetter.SelectedItem).Left(1) + " \"" + MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_DRIVES_CDROM_MountedFolder.Text) + "\" -t cdrom " + LabelInfo + " " + CdirverTypeInfo);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ToolTipText = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ImageIndex = 0;

                    // The CD-ROM type and SDL selections stay as they are for the next entry; only
                    // the folder and label are cleared.
                    TextBox_DRIVES_CDROM_MountedFolder.Text = string.Empty;
                    TextBox_DRIVES_CDROM_DriveLabel.Text = string.Empty;

                    // Update the used Drive Letters.
                    ComboBox_DRIVES_CDROM_DriveLetter.Tag = (int)ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_FLOPPY_DriveLetter.Tag = (int)ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.Tag = (int)ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.Tag = (int)ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex;

                    // As on the hard-drive tab, the indices are parked first. The CD-ROM combo
                    // loses its own entry last, because its SelectedItem supplies the string
                    // removed from the other three combos.
                    ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Remove(ComboBox_DRIVES_CDROM_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Remove(ComboBox_DRIVES_CDROM_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Remove(ComboBox_DRIVES_CDROM_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_CDROM_DriveLetter.Items.Remove(ComboBox_DRIVES_CDROM_DriveLetter.SelectedItem);

                    Drives_UpdateDriveLetters();
                }
                else if (AskMeOnErrorOrADecisionIsNeeded)
                {
                    // The message choice matches the hard-drive tab: non-empty folder text gets
                    // one pair, empty text the other.
                    if (!string.IsNullOrEmpty(TextBox_DRIVES_CDROM_MountedFolder.Text))
                    {
                        new ShowMessage().Show(StringToBeTranslated[107], StringToBeTranslated[108], enumMessageButton.OK, enumMessageIcon.Information);
                    }
                    else
                    {
                        new ShowMessage().Show(StringToBeTranslated[109], StringToBeTranslated[110], enumMessageButton.OK, enumMessageIcon.Information);
                    }
                }
            }
            if (SelectedTabName == TabPage_DRIVES_Floppy.Name)
            {
                // Do nothing if there is no drive letter (such as if there are no floppies menas there are no drive letters left)!
                if (ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Count == 0)
                {
                    // This is the same guard again, applied to the floppy letter combo.
                    new ShowMessage().Show(StringToBeTranslated[104], StringToBeTranslated[105], enumMessageButton.OK, enumMessageIcon.Information);
                    return;
                }
                // This is the same acceptance test as on the other folder tabs, applied to the
                // floppy folder text.
                if ((Directory.Exists(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_DRIVES_FLOPPY_MountedFolder.Text)) && CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked && TextBox_DRIVES_FLOPPY_MountedFolder.Text != string.Empty) || (!AskMeOnErrorOrADecisionIsNeeded) || Directory.Exists(TextBox_DRIVES_FLOPPY_MountedFolder.Text))
                {
                    string FreeSpaceInfo = string.Empty;
                    string LabelInfo = string.Empty;
                    if (CheckBox_DRIVES_FLOPPY_FreeSpace.Checked)
                    {
                        // For example, a free-space value of 1440 gives "-freesize 1440". Leaving
                        // the box unchecked leaves the option empty.
                        FreeSpaceInfo = string.Concat("-freesize ", NumericUpDown_DRIVES_FLOPPY_FreeSpace.Value);
                    }
                    if (!string.IsNullOrEmpty(TextBox_DRIVES_FLOPPY_DriveLabel.Text))
                    {
                        LabelInfo = ("-label " + TextBox_DRIVES_FLOPPY_DriveLabel.Text);
                    }
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Add((string)ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedItem);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].SubItems.AddRange(new string[] { MakePathRelativeOrFull_To_DefaultGameDirectory(TextBox_DRIVES_FLOPPY_MountedFolder.Text), StringToBeTranslated[112], TextBox_DRIVES_FLOPPY_DriveLabel.Text, FreeSpaceInfo });
                    // This command differs from the hard-drive one only in "-t floppy". For
                    // example, letter A with folder C:\fd and no options gives MOUNT A "C:\fd" -t
                    // floppy followed by trailing spaces.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag = ("MOUNT " + Convert.ToString(ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedItem).Left(1) + " \"" + MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_DRIVES_FLOPPY_MountedFolder.Text) + "\" -t floppy " + LabelInfo + " " + FreeSpaceInfo);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ToolTipText = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ImageIndex = 0;

                    TextBox_DRIVES_FLOPPY_MountedFolder.Text = string.Empty;
                    TextBox_DRIVES_FLOPPY_DriveLabel.Text = string.Empty;

                    // Update the used Drive Letters.
                    ComboBox_DRIVES_CDROM_DriveLetter.Tag = (int)ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_FLOPPY_DriveLetter.Tag = (int)ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.Tag = (int)ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex;
                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.Tag = (int)ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex;

                    // The floppy combo loses its own entry last, after its SelectedItem has
                    // supplied the string removed from the CD-ROM, image and hard-drive combos.
                    ComboBox_DRIVES_CDROM_DriveLetter.Items.Remove(ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Remove(ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Remove(ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedItem.ToString());
                    ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Remove(ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedItem);

                    Drives_UpdateDriveLetters();
                }
                else if (AskMeOnErrorOrADecisionIsNeeded)
                {
                    // A WinForms TextBox.Text is never null, so this comparison picks the same
                    // message as the IsNullOrEmpty checks on the other tabs.
                    if (TextBox_DRIVES_FLOPPY_MountedFolder.Text != string.Empty)
                    {
                        new ShowMessage().Show(StringToBeTranslated[107], StringToBeTranslated[108], enumMessageButton.OK, enumMessageIcon.Information);
                    }
                    else
                    {
                        new ShowMessage().Show(StringToBeTranslated[109], StringToBeTranslated[110], enumMessageButton.OK, enumMessageIcon.Information);
                    }

                }
            }
            if (SelectedTabName == TabPage_DRIVES_ImageFile.Name)
            {
                // Do nothing if there is no drive letter (such as if there are no imagees means there are no drive letters left)!
                if ((ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count == 0) && (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem) != "Boot"))
                {
                    // Non-boot image types need a free drive letter. A Boot image is instead
                    // placed in a slot from the Master_Slave combo, so an empty letter list does
                    // not stop it.
                    new ShowMessage().Show(StringToBeTranslated[104], StringToBeTranslated[105], enumMessageButton.OK, enumMessageIcon.Information);
                    return;
                }

                // Do nothing if it is a boot image and no more DriveLetterSlotForBootImage is left.
                if ((ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count == 0) && ((string)ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem == "Boot"))
                {
                    // A Boot image needs a remaining slot instead of a letter. Each boot add
                    // removes its slot from that combo, so this fires once all slots are used.
                    new ShowMessage().Show(StringToBeTranslated[113], StringToBeTranslated[105], enumMessageButton.OK, enumMessageIcon.Information);
                    return;
                }

                // This if has no braces. The if/else that follows is its whole body, and the final
                // else further down belongs to this test, so that else runs only when no image is
                // listed to mount.
                if (ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Count > 0)

                    // For a boot image
                    if (((string)ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem == "Boot") && (ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count > 0))
                    {
                        // Every Boot selection reaches this branch, since the guard above has
                        // already returned when no slot remains. All other image types, BOOT/PCjr
                        // included, take the else branch. The Master_Slave Tag records the first
                        // boot entry. A PCjr entry stores "BOOT/PCjr" there, so with validation on
                        // no Boot image can follow it.
                        if (((string)ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag == "BOOT/PCjr") && AskMeOnErrorOrADecisionIsNeeded)
                         {
                            new ShowMessage().Show(StringToBeTranslated[114], StringToBeTranslated[115], enumMessageButton.OK, enumMessageIcon.Information);
                            return;
                        }

                        string HardwareInfo = string.Empty;
                        string DriveNo = string.Empty;
                        // An empty Tag means no boot entry exists yet. This first one is then
                        // written as a BOOT command whose "-l" option names the drive to start
                        // from. Once the Tag is set, later boot images are written as IMGMOUNT by
                        // drive number with an explicit geometry instead.
                        if (string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
                        {
                            switch (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedItem))
                            {
                                // Slot names map to "-l" options here. A slot name matching none
                                // of the cases leaves the option empty.
                                case "Floppy A":
                                    HardwareInfo = "-l A";
                                    break;
                                case "Floppy B":
                                    HardwareInfo = "-l A";
                                    break;
                                case "Master":
                                    HardwareInfo = "-l C";
                                    break;
                                case "Slave":
                                    HardwareInfo = "-l D";
                                    break;
                                default:
                                    HardwareInfo = string.Empty;
                                    break;
                            }
                        }
                        else
                        {
                            // Drive numbers follow the slot: Floppy A 0, Floppy B 1, Master 2,
                            // Slave 3. Floppy slots take their "-size" values from the floppy
                            // geometry boxes, and disk slots take theirs from the hard-disk boxes.
                            // For example, 512, 63, 16 and 142 in the disk boxes give "-fs none
                            // -size 512,63,16,142".
                            switch (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedItem))
                            {
                                case "Floppy A":
                                    DriveNo = "0";
                                    HardwareInfo = "-fs none -size " + NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value;
                                    break;
                                case "Floppy B":
                                    DriveNo = "1";
                                    HardwareInfo = "-fs none -size " + NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value;
                                    break;
                                case "Master":
                                    DriveNo = "2";
                                    HardwareInfo = "-fs none -size " + NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value;
                                    break;
                                case "Slave":
                                    DriveNo = "3";
                                    HardwareInfo = "-fs none -size " + NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value;
                                    break;
                            }
                        }

                        string ImagesInfoShowInGui = string.Empty;
                        // With several images, the path column shows a translated text instead of
                        // a path. With exactly one, it shows that path; there is at least one
                        // because of the outer count check.
                        if (ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Count > 1)
                        {
                            ImagesInfoShowInGui = StringToBeTranslated[116];
                        }
                        else
                        {
                            ImagesInfoShowInGui = MakePathRelativeOrFull_To_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0]));
                        }

                        // Boot rows take the slot name as their text and the tab's caption as the
                        // type column, with an empty label and the boot options last.
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Add((string)ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedItem);
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].SubItems.AddRange(new string[] { ImagesInfoShowInGui, TabControl_PROFILE_DRIVES_MountingType.SelectedTab.Text, string.Empty, HardwareInfo});
                        // The row is redrawn in a bold copy of its current font, which sets boot
                        // rows apart from drive-letter rows.
                        Font Fnt = ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Font;
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Font = new Font(Fnt, FontStyle.Bold);
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ImageIndex = 0;
                        // Each listed image is appended in list order as a quoted full path. For
                        // example, a.img and b.img added as the first Master entry give BOOT, then
                        // both quoted full paths, then "-l C".
                        byte x = 0;

                        // This Tag test must run before the Tag is written further down, because
                        // writing it is what sends later boot adds to the IMGMOUNT branch.
                        if (string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
                        {
                            string MountImageCommand = "BOOT";
                            x = 0;
                            while (x < ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Count)
                            {
                                MountImageCommand = MountImageCommand + " \"" + MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[x])) + "\"";
                                x = ((byte)(x + 1));
                            }
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag = (MountImageCommand + " " + HardwareInfo);
                        }
                        else
                        {
                            // For example, a later Slave image disk.img with disk geometry 512,
                            // 63, 16, 142 gives IMGMOUNT 3 followed by the quoted full path of
                            // disk.img and "-fs none -size 512,63,16,142".
                            string MountImageCommand = "IMGMOUNT " + DriveNo;
                            x = 0;
                            while (x < ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Count)
                            {
                                MountImageCommand = MountImageCommand + " \"" + MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[x])) + "\"";
                                x = ((byte)(x + 1));
                            }
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag = (MountImageCommand+" "+ HardwareInfo);
                        }
                        // Both boot command forms are copied into the tooltip, as on the other
                        // tabs.
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ToolTipText = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag);

                        // On the first boot add, the chosen slot is stored in the Tag. The form
                        // then shows the floppy geometry panel after a floppy slot, or the
                        // hard-disk panel after Master or Slave. It also hides the hint and
                        // shrinks the image list to one item height plus four pixels.
                        if (string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
                        {
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = ((object)(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedItem));
                            switch (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedItem))
                            {
                                case "Floppy A":
                                    Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = true;
                                    ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                                    break;
                                case "Floppy B":
                                    Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = true;
                                    ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                                    break;
                                case "Master":
                                    Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = true;
                                    ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                                    break;
                                case "Slave":
                                    Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                                    Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = true;
                                    ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                                    break;
                            }
                        }

                        // Update the used Drive Letters.
                        byte SelectedIndex = (byte)ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex;
                        // The slot is removed so it cannot be used twice, and the same position is
                        // then selected again, using the index saved before removal. For example,
                        // with Floppy A, Floppy B, Master and Slave listed and Slave chosen, index
                        // 3 no longer exists. Setting it throws, and the catch selects the last
                        // item, Master. Choosing Floppy A instead leaves Floppy B at index 0.
                        ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Remove(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedItem);
                        {
                            if (ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count > 0)
                            {
                                try
                                {
                                    ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = (int)SelectedIndex;
                                }
                                catch
                                {
                                    ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count - 1;
                                }
                            }
                        }

                        // Clearing the list means the next add starts with no images, instead of
                        // mounting the same ones again.
                        ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Clear();
                    }
                    else // If the Image is not a boot image
                    {
                        // With validation on, once any boot entry exists (the Tag is non-empty),
                        // no non-boot image may be added. With validation off, this check is
                        // skipped.
                        if (AskMeOnErrorOrADecisionIsNeeded && !string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
                        {
                            new ShowMessage().Show(StringToBeTranslated[117], StringToBeTranslated[115], enumMessageButton.OK, enumMessageIcon.Information);
                            return;
                        }
                    
                        // A PCjr boot uses only the first listed image and takes no drive letter
                        // or slot. That is why this branch removes no letter and does not call
                        // Drives_UpdateDriveLetters.
                        if ((string)ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem == "BOOT/PCjr")
                        {
                            // For PCjr boot which only supports one bootimage
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Add((string)ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem);
                            // Unlike the other rows, the path column holds the list entry as
                            // stored, not passed through
                            // MakePathRelativeOrFull_To_DefaultGameDirectory.
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].SubItems.AddRange(new string[] { Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0]), TabControl_PROFILE_DRIVES_MountingType.SelectedTab.Text, string.Empty, string.Empty });
                            Font Fnt = ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Font;
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Font = new Font(Fnt, FontStyle.Bold);
                            // The empty string adds nothing, so the Tag reads BOOT followed
                            // directly by the quoted full path of the first image, for example
                            // BOOT "C:\img\jr.img".
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag = ("BOOT " + "" + "\"" + MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0])) + "\"");
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ImageIndex = 0;
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ToolTipText = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag);
                            // Storing "BOOT/PCjr" in the slot Tag is what the checks on later boot
                            // and non-boot adds test against.
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = ((object)(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem));
                            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Clear();
                        }
                        else
                        {
                            // Floppy images mount as FAT unless the ISO box is checked. CD-ROM
                            // images mount as ISO, and hard-disk images as FAT with the disk
                            // geometry. Any other type leaves the option null, which string
                            // concatenation treats as empty.
                            string MountingTypeInfo = null;
                            switch ((string)ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem)
                            {
                                case "Floppy":
                                    if (CheckBox_DRIVES_IMAGEFILE_FloppyISOFormat.Checked == true)
                                    {
                                        MountingTypeInfo = "-t floppy -fs iso";
                                    }
                                    else
                                    {
                                        MountingTypeInfo = "-t floppy -fs fat";
                                    }
                                    break;
                                case "CD-ROM":
                                    MountingTypeInfo = "-t iso -fs iso";
                                    break;
                                case "Harddisk":
                                    // For example, geometry boxes holding 512, 63, 16 and 142 give
                                    // "-t hdd -fs fat -size 512,63,16,142".
                                    MountingTypeInfo = "-t hdd -fs fat -size " + NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value + "," + NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value;
                                    break;
                            }


                            // Add items.
                            //(for none-boot images, the DriveLetter is used for mointings instead of DriveLetter_Master_Slave)
                            string ImagesInfoShowInGui = string.Empty;
                            // Unlike the boot branch, the multi-image text here is a fixed English
                            // string rather than a translated one.
                            if (ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Count > 1)
                            {
                                ImagesInfoShowInGui = "Multiple Images";
                            }
                            else
                            {
                                ImagesInfoShowInGui = MakePathRelativeOrFull_To_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0]));
                            }

                            // Non-boot images are mounted under a letter from the image letter
                            // combo, so the row text is that letter rather than a slot name.
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Add((string)ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedItem);
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].SubItems.AddRange(new string[] { ImagesInfoShowInGui, TabControl_PROFILE_DRIVES_MountingType.SelectedTab.Text, string.Empty,MountingTypeInfo});
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ImageIndex = 0;
                            byte x = 0;
                            
                            x = 0;
                            // For example, letter E with images d1.iso and d2.iso as CD-ROM gives
                            // IMGMOUNT E, then both quoted full paths, then "-t iso -fs iso".
                            string MountImageCommand = "IMGMOUNT " + Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedItem).Left(1);
                            x = 0;
                            while (x < ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Count)
                            {
                                MountImageCommand = MountImageCommand + " \"" + MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[x]))+"\"";
                                x = ((byte)(x + 1));
                            }
                            MountImageCommand = MountImageCommand + " " + MountingTypeInfo;
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag = MountImageCommand;
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].ToolTipText = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Tag);

                            // Update the used Drive Letters.
                            ComboBox_DRIVES_CDROM_DriveLetter.Tag = (int)(ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex);
                            // As on the folder tabs, the indices are parked before removal. The
                            // image combo loses its own letter last, since its SelectedItem
                            // supplies the string removed from the other three combos.
                            ComboBox_DRIVES_FLOPPY_DriveLetter.Tag = (int)ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex;
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter.Tag = (int)ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex;
                            ComboBox_DRIVES_HARDDRIVE_DriveLetter.Tag = (int)ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex;

                            ComboBox_DRIVES_CDROM_DriveLetter.Items.Remove(ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedItem.ToString());
                            ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Remove(ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedItem.ToString());
                            ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Remove(ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedItem.ToString());
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Remove(ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedItem);

                            Drives_UpdateDriveLetters();
                            // The image list is cleared only after the letter bookkeeping, so the
                            // next entry starts empty.
                            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Clear();
                        }
                    }
                else
                {
                    // With validation off, an add with no listed images changes nothing and shows
                    // nothing.
                    if (AskMeOnErrorOrADecisionIsNeeded)
                    {
                        new ShowMessage().Show(StringToBeTranslated[118], StringToBeTranslated[119], enumMessageButton.OK, enumMessageIcon.Information);
                    }
                }
            }
        }
    }
}
