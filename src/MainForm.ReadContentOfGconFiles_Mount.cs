/*
 * Rebuilds the profile's drive list from an array of DOSBox-style command lines (mount, imgmount
 * and boot). It first empties the list and resets the drive controls to defaults. Each line is
 * then split into tokens, and its drive token and options are read and copied into the controls of
 * the matching tab. DRIVES_AddToList is then called with that tab's name, and the controls are
 * reset again before the next line. The form's controls carry each line's values into
 * DRIVES_AddToList, so they must be filled before that call and cleared before the next line.
 * AskMeOnErrorOrADecisionIsNeeded is false for the whole run and set to true at the end.
 */
using System;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Microsoft.CSharp;

using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using PageSetupDialog = System.Windows.Forms.PageSetupDialog;
using PrintDialog = System.Windows.Forms.PrintDialog;
using PrintPreviewDialog = System.Windows.Forms.PrintPreviewDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace ValviLix {
	public partial class MainForm : myForm {
		/// <summary>
		/// MountStrings must end with a null or empty entry, because the loop stops at the first
		/// one and never reads past it. MountCount is set to 0 before it is used, so the value
		/// passed in is never read; it then serves as the byte index into MountStrings.
		/// </summary>
		private void ReadContentOfGconFiles_Mount(byte MountCount, string[] MountStrings)
		{
			// Holds the tokens of the current line, with one spare null slot after the last. Later
			// it is reused for the comma pieces of a -size value, so the drive token in slot 1 has
			// to be read before that reuse.
			string[] Strings_MountString = new string[1];
			// One cursor shared by every loop below: the tokenizer, the option scan, the geometry
			// split and the image-path loops. Each loop sets it again before use.
			byte StringMultiPointer = 0;
			int Index_Int32 = 0;
			string mount;
			
			// Held false while the controls are filled line by line and set to true only after the
			// last line.
			AskMeOnErrorOrADecisionIsNeeded = false;
			
			// Each pass selects the first row and then calls the remove handler. The loop ends
			// only when Items.Count reaches zero, so it relies on every call removing a row.
			while (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0)
			{
				ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[0].Selected = true;
				ListView_PROFILE_DRIVES_ListOfMountedDrives_RemoveItemFromList();
			}
			
			// Resets every drive control to its default before any line is read. The same block
			// runs again after each line, so every line starts from these defaults.
			TextBox_DRIVES_HARDDRIVE_DriveLabel.Text = null;
			TextBox_DRIVES_CDROM_DriveLabel.Text = null;
			TextBox_DRIVES_FLOPPY_DriveLabel.Text = null;
			TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = null;
			TextBox_DRIVES_CDROM_MountedFolder.Text = null;
			TextBox_DRIVES_FLOPPY_MountedFolder.Text = null;
			CheckBox_DRIVES_HARDDRIVE_FreeDiskspace.Checked = false;
			CheckBox_DRIVES_FLOPPY_FreeSpace.Checked = false;
			CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked = false;
			ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 0;
			NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value = 100;
			NumericUpDown_DRIVES_FLOPPY_FreeSpace.Value = 100;
			TabControl_PROFILE_DRIVES_MountingType.SelectedTab = TabPage_DRIVES_Harddrive;
			// The layout reset runs while "Boot" is still the selected image type, before the type
			// is moved back to index 0.
			if    (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem) == "Boot")
			{
				ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout();
			}
			
			// Setting SelectedIndex to 0 throws when the combo box has no items, and the empty
			// catch lets the reset go on in that case.
			try
			{
				ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 0;
			}
			catch
			{
			}
			
			MountCount = 0;
			
			// Reads lines until the first null or empty entry; any lines after it are never
			// processed.
			while (!string.IsNullOrEmpty(MountStrings[MountCount]))
			{
				mount = MountStrings[MountCount];
				
				if (!string.IsNullOrEmpty(mount))
				{
					// Every per-line value starts empty, so no option from the previous line
					// carries over.
					Strings_MountString = new string[1];
					string Mount_Type = string.Empty;
					string Mount_Path = string.Empty;
					string Mount_Label = string.Empty;
					string Mount_FreeSize = string.Empty;
					string Mount_Ioctl = string.Empty;
					string Mount_CDDriver_UseCd = string.Empty;
					string Mount_FileSystem_iFtype = string.Empty;
					string Mount_FlpSize = string.Empty;
					string Mount_Floppy_type = string.Empty;
					// Image paths in the order they appear on the line, each written into a spare
					// null slot. ChrPtr2_Byte counts the paths stored so far. A mount line never
					// stores a path here, so this array stays empty for it.
					string[] Array_Mount_PathNames = new string[]{};
					byte ChrPtr2_Byte = 0;
					StringMultiPointer = 0;
					bool bQuoteFound_Boolean = false;
					// A boot command starts in quote mode, so the first token is cut at a quote
					// instead of a space. For boot "a b.img" -l A, the tokens come out as boot, a
					// b.img, -l and A. With no quote in the line, quote mode is not used and the
					// first token is cut at a space like any other.
					if (Strings.Left(Strings.LCase(mount), 4) == "boot" && Strings.InStr(mount, "\"") > 0)
					{
						bQuoteFound_Boolean = true;
					}
					
					// Cuts the line one token at a time until no space is left, and whatever is
					// left goes in as the last token at 126. In space mode, "mount  c C:\games -t
					// dir" gives mount, c, C:\games and -t, and "dir" is added after the loop. The
					// double space yields an empty piece, which the test below skips.
					while (Strings.InStr(mount, " ") > 0)
					{
						if (!bQuoteFound_Boolean)
						{
							if (!(Strings.Left(mount, Strings.InStr(mount, " ") - 1) == string.Empty))
							{
								Strings_MountString[StringMultiPointer] = Strings.Trim(Strings.Left(mount, Strings.InStr(mount, " ") - 1));
								StringMultiPointer++;
								// Growing the array to pointer + 1 keeps exactly one null slot
								// after the newest token, which the next token then fills.
								Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
							}
							mount = Strings.LTrim(Strings.Right(mount, Strings.Len(mount) - Strings.InStr(mount, " ")));
						}
						else
						{
							// In quote mode the cut is at the next quote, so spaces inside a
							// quoted path stay in one token.
							if (!(Strings.Left(mount, Strings.InStr(mount, "\"") - 1) == string.Empty))
							{
								Strings_MountString[StringMultiPointer] = Strings.Trim(Strings.Left(mount, Strings.InStr(mount, "\"") - 1));
								StringMultiPointer++;
								Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
								bQuoteFound_Boolean = false;
							}
							// The text up to and including the quote is dropped, so neither the
							// token nor the rest of the line keeps that quote.
							mount = Strings.LTrim(Strings.Right(mount, Strings.Len(mount) - Strings.InStr(mount, "\"")));
						}
						
						// The mode is chosen afresh after every cut, depending on whether any
						// quote remains. For mount d "C:\My Games" -t cdrom the cuts are: mount at
						// a space; d before the first quote; C:\My Games before the second quote;
						// -t at a space; and cdrom as the remainder.
						if (Strings.InStr(mount, "\"") > 0)
						{
							bQuoteFound_Boolean = true;
						}
						else
						{
							bQuoteFound_Boolean = false;
						}
					}
					
					
					// The remainder after the last space becomes the final token. Any quote left
					// in it is removed, so a closing quote at the end of the line does not stay in
					// a path.
					if (Strings.Trim(mount) != string.Empty)
					{
						Strings_MountString[StringMultiPointer] = Strings.Trim(mount);
						Strings_MountString[StringMultiPointer] = Strings.Replace(Strings_MountString[StringMultiPointer], "\"", null);
					}
					
					
					// Growing the array by two ensures at least one null follows the last token,
					// and the option scan at 183 stops on that null. Index 1 is the drive token
					// for mount and imgmount, and the first image path for boot.
					Array.Resize(ref Strings_MountString, StringMultiPointer + 2);
					StringMultiPointer = 1;
					
					if ((Strings.LCase(Strings_MountString[0]) != "boot"))
					{
						// A drive letter gets a colon, so "c" becomes "c:" and can be matched
						// against the drive-letter lists later. The numbers 0 to 3 are kept as
						// they are.
						switch (Strings_MountString[1])
						{
							case "0":
							case "1":
							case "2":
							case "3":
								break;
							default:
								
								Strings_MountString[1] = Strings_MountString[1] + ":";
								break;
						}
						// First guess at the type from the drive token: 0 and 1 give Floppy, 2 and
						// 3 give Harddisk, and a letter gives Harddrive. A -t option read below
						// replaces this guess.
						switch (Strings_MountString[1])
						{
							case "0":
							case "1":
								Mount_Type = "Floppy";
								break;
							case "2":
							case "3":
								Mount_Type = "Harddisk";
								break;
							default:
								
								if (Strings.IsNumeric(Strings_MountString[1]))
								{
									Mount_Type = "Floppy";
								}
								else
								{
									Mount_Type = "Harddrive";
								}
								break;
						}
					}
					else
					{
						// For boot, the token at index 1 is the first image path, so path
						// collection starts here and the option scan goes on from index 2.
						Array.Resize(ref Array_Mount_PathNames, ChrPtr2_Byte + 2);
						Array_Mount_PathNames[ChrPtr2_Byte] = Strings_MountString[StringMultiPointer];
						ChrPtr2_Byte++;
					}
					
					
					StringMultiPointer = 2;
					
					// Scans options and paths from index 2 up to the first null. An option that
					// takes a value moves the cursor once more, so the value is consumed together
					// with its option.
					while (!string.IsNullOrEmpty(Strings_MountString[StringMultiPointer]))
					{
						switch (Strings.LCase(Strings_MountString[0]))
						{
							case "mount":
								switch (Strings.Left(Strings.LCase(Strings_MountString[StringMultiPointer]), 1))
								{
									case "-":
										switch (Strings.LCase(Strings_MountString[StringMultiPointer]))
										{
											// For mount, dir and any unknown -t value give
											// Harddrive; cdrom and floppy pick their own tabs.
											case "-t":
												StringMultiPointer++;
												switch (Strings.LCase(Strings_MountString[StringMultiPointer]))
												{
													case "dir":
														Mount_Type = "Harddrive";
														break;
													case "cdrom":
														Mount_Type = "CD-ROM";
														break;
													case "floppy":
														Mount_Type = "Floppy";
														break;
													default:
														
														Mount_Type = "Harddrive";
														break;
												}
												break;
											case "-label":
												
												StringMultiPointer++;
												Mount_Label = Strings_MountString[StringMultiPointer];
												break;
											case "-freesize":
												
												StringMultiPointer++;
												Mount_FreeSize = Strings_MountString[StringMultiPointer];
												break;
											case "-usecd":
												
												StringMultiPointer++;
												Mount_CDDriver_UseCd = Strings_MountString[StringMultiPointer];
												break;
											// For these options the option word itself is stored,
											// and the CD-ROM branch at 384 turns it into a CD-ROM
											// type index. A dash option not listed here is skipped
											// on its own, so any value after it is read next as a
											// path.
											case "-aspi":
											case "-ioctl":
											case "-noioctl":
											case "ioctl_dx":
											case "ioctl_dio":
											case "ioctl_mci":
												
												Mount_Ioctl = Strings_MountString[StringMultiPointer];
												break;
										}
										break;
									// Any token not starting with a dash is the mounted folder;
									// when there are several, the last one wins. Quotes are
									// stripped from it.
									default:
										
										Mount_Path = Strings_MountString[StringMultiPointer];
										Mount_Path = Strings.Replace(Mount_Path, "\"", null);
										break;
								}
								break;
							case "imgmount":
								switch (Strings.Left(Strings.LCase(Strings_MountString[StringMultiPointer]), 1))
								{
									case "-":
										switch (Strings.LCase(Strings_MountString[StringMultiPointer]))
										{
											case "-t":
												StringMultiPointer++;
												switch (Strings.LCase(Strings_MountString[StringMultiPointer]))
												{
													case "floppy":
														Mount_Type = "Floppy";
														break;
													case "hdd":
														Mount_Type = "Harddisk";
														break;
													case "iso":
														Mount_Type = "CD-ROM";
														break;
													default:
														
														// An unknown -t value falls back on the drive token:
														// 0 and 1 give Floppy, 2 and 3 give Harddisk, and
														// anything else gives Floppy. After the colon is
														// added at 147, a letter such as "d:" lands in that
														// last case.
														switch (Strings_MountString[1])
														{
															case "0":
															case "1":
																Mount_Type = "Floppy";
																break;
															case "2":
															case "3":
																Mount_Type = "Harddisk";
																break;
															default:
																
																Mount_Type = "Floppy";
																break;
														}
														break;
												}
												break;
											case "-fs":
												
												StringMultiPointer++;
												// Only fat, iso and none are kept as given, in lower
												// case; any other -fs value is stored as fat.
												// Without -fs the value stays empty.
												switch (Strings.LCase(Strings_MountString[StringMultiPointer]))
												{
													case "fat":
													case "iso":
													case "none":
														Mount_FileSystem_iFtype = Strings.LCase(Strings_MountString[StringMultiPointer]);
														break;
													default:
														
														Mount_FileSystem_iFtype = "fat";
														break;
												}
												break;
											case "-size":
												
												StringMultiPointer++;
												// The -size text is kept whole here and split on
												// commas later, in the image branches.
												Mount_FlpSize = Strings_MountString[StringMultiPointer];
												break;
										}
										break;
									default:
										
										// Each plain token is added as another image path in
										// order, without quotes, and one spare null slot is kept
										// after it.
										Array.Resize(ref Array_Mount_PathNames, ChrPtr2_Byte + 2);
										Array_Mount_PathNames[ChrPtr2_Byte] = Strings_MountString[StringMultiPointer];
										Array_Mount_PathNames[ChrPtr2_Byte] = Strings.Replace(Array_Mount_PathNames[ChrPtr2_Byte], "\"", null);
										
										ChrPtr2_Byte++;
										break;
								}
								break;
							case "boot":
								switch (Strings.Left(Strings.LCase(Strings_MountString[StringMultiPointer]), 1))
								{
									case "-":
										// -l is the only dash option read for boot; its value is
										// stored in upper case, and other dash tokens are skipped.
										if    ((Strings.LCase(Strings_MountString[StringMultiPointer]) == "-l"))
										{
											StringMultiPointer++;
											Mount_Floppy_type = Strings.UCase(Strings_MountString[StringMultiPointer]);
										}
										break;
									default:
										
										Array.Resize(ref Array_Mount_PathNames, ChrPtr2_Byte + 2);
										Array_Mount_PathNames[ChrPtr2_Byte] = Strings_MountString[StringMultiPointer];
										Array_Mount_PathNames[ChrPtr2_Byte] = Strings.Replace(Array_Mount_PathNames[ChrPtr2_Byte], "\"", null);
										
										ChrPtr2_Byte++;
										break;
								}
								break;
						}
						StringMultiPointer++;
					}
					
					// Applies the parsed values to the tab matching the command. A first word
					// other than mount, imgmount or boot matches no case here or in the scan
					// above, so such a line adds nothing to the list.
					switch (Strings.LCase(Strings_MountString[0]))
					{
						case "mount":
							// For mount, a drive token of 2 or 3 leaves the type as Harddisk,
							// which none of these cases handle, so that line adds nothing to the
							// list.
							switch (Mount_Type)
							{
								case "Harddrive":
									TextBox_DRIVES_HARDDRIVE_DriveLabel.Text = string.Empty;
									CheckBox_DRIVES_HARDDRIVE_FreeDiskspace.Checked = false;
									NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value = 100;
									TabControl_PROFILE_DRIVES_MountingType.SelectedTab = TabPage_DRIVES_Harddrive;
									TextBox_DRIVES_HARDDRIVE_DriveLabel.Text = Mount_Label;
									TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = Mount_Path;
									// A -freesize value ticks the box and sets the limit. If the
									// value falls outside the control's range, setting Value
									// throws and the limit goes back to 100.
									if    (Mount_FreeSize != string.Empty)
									{
										CheckBox_DRIVES_HARDDRIVE_FreeDiskspace.Checked = true;
										try
										{
											NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value = (decimal)Strings.Val(Mount_FreeSize);
										}
										catch
										{
											NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value = 100;
										}
									}
									// The entry is added only when the drive-letter list has
									// items. With an empty list, this line's values are shown on
									// the tab but never added.
									if    (ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 0)
									{
										try
										{
											
											// FindString returns the first item that starts with
											// the text, ignoring case, or -1 if none does. Setting
											// SelectedIndex to -1 clears the selection without
											// throwing, so a missing letter leaves none selected;
											// the catch picks the last entry only when the
											// assignment throws.
											Index_Int32 = ComboBox_DRIVES_HARDDRIVE_DriveLetter.FindString(Strings.UCase(Strings_MountString[1]));
											ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = Index_Int32;
										}
										catch
										{
											ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count - 1;
										}
										DRIVES_AddToList(TabPage_DRIVES_Harddrive.Name);
									}
									break;
								case "CD-ROM":
									TabControl_PROFILE_DRIVES_MountingType.SelectedTab = TabPage_DRIVES_Cdrom;
									TextBox_DRIVES_CDROM_DriveLabel.Text = Mount_Label;
									TextBox_DRIVES_CDROM_MountedFolder.Text = Mount_Path;
									// Maps the stored option word to a CD-ROM type index: -ioctl
									// gives 1, -aspi gives 5 and -noioctl gives 6. No option at
									// all gives 0.
									switch (Mount_Ioctl)
									{
										case "-ioctl":
											ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 1;
											break;
										case "ioctl_dx":
											ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 2;
											break;
										case "ioctl_dio":
											ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 3;
											break;
										case "ioctl_mci":
											ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 4;
											break;
										case "-aspi":
											ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 5;
											break;
										case "-noioctl":
											ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 6;
											break;
										default:
											ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 0;
											break;
									}
									// With a -usecd value and a non-empty list, the value is taken
									// as the index, so -usecd 1 selects index 1. A non-number, or
									// an index past the end, makes the assignment throw and falls
									// back to 0.
									if    (ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Count > 0 && Mount_CDDriver_UseCd != string.Empty)
									{
										CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked = true;
										try
										{
											ComboBox_DRIVES_CDROM_UseSDLCdromSupport.SelectedIndex = Convert.ToInt32(Mount_CDDriver_UseCd);
										}
										catch
										{
											ComboBox_DRIVES_CDROM_UseSDLCdromSupport.SelectedIndex = 0;
										}
									}
									else
									{
										CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked = false;
										CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Enabled = false;
									}
									if    (ComboBox_DRIVES_CDROM_DriveLetter.Items.Count > 0)
									{
										try
										{
											Index_Int32 = ComboBox_DRIVES_CDROM_DriveLetter.FindString(Strings.UCase(Strings_MountString[1]));
											ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = Index_Int32;
										}
										catch
										{
											ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = ComboBox_DRIVES_CDROM_DriveLetter.Items.Count - 1;
										}
										DRIVES_AddToList(TabPage_DRIVES_Cdrom.Name);
									}
									break;
								case "Floppy":
									
									// Same steps as the Harddrive branch, using the floppy
									// controls.
									TextBox_DRIVES_FLOPPY_DriveLabel.Text = string.Empty;
									CheckBox_DRIVES_FLOPPY_FreeSpace.Checked = false;
									NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value = 100;
									TabControl_PROFILE_DRIVES_MountingType.SelectedTab = TabPage_DRIVES_Floppy;
									TextBox_DRIVES_FLOPPY_DriveLabel.Text = Mount_Label;
									TextBox_DRIVES_FLOPPY_MountedFolder.Text = Mount_Path;
									if    (Mount_FreeSize != string.Empty)
									{
										CheckBox_DRIVES_FLOPPY_FreeSpace.Checked = true;
										try
										{
											NumericUpDown_DRIVES_FLOPPY_FreeSpace.Value = (decimal)Strings.Val(Mount_FreeSize);
										}
										catch
										{
											NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value = 100;
										}
									}
									if    (ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Count > 0)
									{
										try
										{
											Index_Int32 = ComboBox_DRIVES_FLOPPY_DriveLetter.FindString(Strings.UCase(Strings_MountString[1]));
											ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = Index_Int32;
										}
										catch
										{
											ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Count - 1;
										}
										DRIVES_AddToList(TabPage_DRIVES_Floppy.Name);
									}
									break;
							}
							break;
						case "imgmount":
							// The image tab is picked by both the type and the -fs value. An image
							// with no -fs value is FAT, as DOSBox takes it.
							TabControl_PROFILE_DRIVES_MountingType.SelectedTab = TabPage_DRIVES_ImageFile;
							// Floppy images use the Floppy image type unless -fs is none, which
							// makes them bootable images. CD-ROM images take every path. Hard-disk
							// images use the Harddisk type unless -fs is none.
							switch (Mount_Type)
							{
								case "Floppy":
									switch (Mount_FileSystem_iFtype)
									{
										case "":
										case "fat":
										case "iso":
											try
											{
												Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("Floppy");
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
											}
											catch
											{
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 0;
											}
											// With -fs iso, every listed path is added to the
											// image list; otherwise only the first path is used.
											if    (Mount_FileSystem_iFtype == "iso")
											{
												CheckBox_DRIVES_IMAGEFILE_FloppyISOFormat.Checked = true;
												StringMultiPointer = 0;
												while (!string.IsNullOrEmpty(Array_Mount_PathNames[StringMultiPointer]))
												{
													ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[StringMultiPointer]);
													StringMultiPointer++;
												}
											}
											else
											{
												CheckBox_DRIVES_IMAGEFILE_FloppyISOFormat.Checked = false;
												ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[0]);
											}
											if    ((ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count > 0))
											{
												try
												{
													Index_Int32 = ComboBox_DRIVES_IMAGEFILE_DriveLetter.FindString(Strings.UCase(Strings_MountString[1]));
													ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = Index_Int32;
												}
												catch
												{
													ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count - 1;
												}
												DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
											}
											break;
										case "none":
											try
											{
												// With -fs none, the image type is set to Boot, and
												// the drive token picks the entry in the
												// master/slave list.
												Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("Boot");
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
											}
											catch
											{
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 3;
											}
											// The Tag is set to "Fake bootimage" only when it is
											// empty, and it stays set while the index changes and
											// the entry is added. It is cleared at 614 only if it
											// still holds that text, so an existing Tag is left
											// unchanged.
											if    (string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
											{
												ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = "Fake bootimage";
											}
											if    (ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count > 0)
											{
												try
												{
													// The drive token is read as a number here, so "0"
													// selects index 0. A letter token such as "a:" fails
													// to convert and selects 0.
													ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = Convert.ToInt32(Strings_MountString[1]);
												}
												catch
												{
													ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = 0;
												}
												
												ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[0]);
												StringMultiPointer = 0;
												// The token array is now reused for the -size
												// pieces. The drive token was read just above, so it
												// is no longer needed.
												Strings_MountString = new string[1];
												// Splits -size on commas and skips empty pieces, so
												// "512,,2" gives the two pieces 512 and 2. Without
												// -size the array stays a single null and the
												// geometry controls keep their values.
												while (Strings.InStr(Mount_FlpSize, ",") > 0)
												{
													if    ((Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1) != string.Empty))
													{
														Strings_MountString[StringMultiPointer] = Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1);
														StringMultiPointer++;
														Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
													}
													Mount_FlpSize = Strings.LTrim(Strings.Right(Mount_FlpSize, Strings.Len(Mount_FlpSize) - Strings.InStr(Mount_FlpSize, ",")));
												}
												
												if    ((Strings.Trim(Mount_FlpSize) != string.Empty))
												{
													Strings_MountString[StringMultiPointer] = Strings.Trim(Mount_FlpSize);
													StringMultiPointer++;
													Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
												}
												
												
												StringMultiPointer = 0;
												while (!string.IsNullOrEmpty(Strings_MountString[StringMultiPointer]))
												{
													// Piece 0 is skipped. Pieces 1 to 3 set sectors per
													// track, heads and tracks, and any further piece is
													// ignored. For "512,18,2,80" the values are 18, 2
													// and 80. A bad piece sets that control back to 18,
													// 2 or 0.
													switch (StringMultiPointer)
													{
														case 0:
															break;
														case 1:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 18;
															}
															break;
														case 2:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
															}
															break;
														case 3:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 0;
															}
															break;
													}
													StringMultiPointer++;
												}
												DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
											}
											if    (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag) == "Fake bootimage")
											{
												ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = string.Empty;
											}
											break;
									}
									break;
								case "CD-ROM":
									switch (Mount_FileSystem_iFtype)
									{
										default:
											try
											{
												// Every -fs value leads to the same steps for a
												// CD-ROM image: the CD-ROM image type, and all paths
												// in the list.
												Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("CD-ROM");
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
											}
											catch
											{
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 2;
											}
											StringMultiPointer = 0;
											while (!string.IsNullOrEmpty(Array_Mount_PathNames[StringMultiPointer]))
											{
												ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[StringMultiPointer]);
												StringMultiPointer++;
											}
											break;
									}
									
									
									if    ((ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count > 0))
									{
										try
										{
											
											Index_Int32 = ComboBox_DRIVES_IMAGEFILE_DriveLetter.FindString(Strings.UCase(Strings_MountString[1]));
											ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = Index_Int32;
										}
										catch
										{
											ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count - 1;
										}
										DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
									}
									break;
								case "Harddisk":
									switch (Mount_FileSystem_iFtype)
									{
										case "fat":
											try
											{
												Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("Harddisk");
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
											}
											catch
											{
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 1;
											}
											// A hard-disk image uses only its first path. The
											// drive letter is read from token 1 before the -size
											// split reuses the token array.
											ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[0]);
											if    ((ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count > 0))
											{
												try
												{
													Index_Int32 = ComboBox_DRIVES_IMAGEFILE_DriveLetter.FindString(Strings.UCase(Strings_MountString[1]));
													ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = Index_Int32;
												}
												catch
												{
													ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count - 1;
												}
												StringMultiPointer = 0;
												Strings_MountString = new string[1];
												while (Strings.InStr(Mount_FlpSize, ",") > 0)
												{
													if    ((Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1) != string.Empty))
													{
														Strings_MountString[StringMultiPointer] = Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1);
														StringMultiPointer++;
														Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
													}
													Mount_FlpSize = Strings.LTrim(Strings.Right(Mount_FlpSize, Strings.Len(Mount_FlpSize) - Strings.InStr(Mount_FlpSize, ",")));
												}
												if    (Strings.Trim(Mount_FlpSize) != string.Empty)
												{
													Strings_MountString[StringMultiPointer] = Strings.Trim(Mount_FlpSize);
													StringMultiPointer++;
													Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
												}
												StringMultiPointer = 0;
												while (!string.IsNullOrEmpty(Strings_MountString[StringMultiPointer]))
												{
													// For hard disks, pieces 1 to 3 set sectors per
													// head, heads and cylinders. For "512,63,16,142" the
													// values are 63, 16 and 142, and bad pieces fall
													// back to 63, 16 and 0.
													switch (StringMultiPointer)
													{
														case 0:
															break;
														case 1:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value = 63;
															}
															break;
														case 2:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value = 16;
															}
															break;
														case 3:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value = 0;
															}
															break;
													}
													StringMultiPointer++;
												}
												DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
											}
											break;
										case "none":
											try
											{
												Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("Boot");
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
											}
											catch
											{
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 3;
											}
											if    (string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
											{
												ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = "Fake bootimage";
											}
											if    (ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count > 0)
											{
												try
												{
													// Same steps as the floppy case with -fs none,
													// except that a drive token that fails here selects
													// the last master/slave entry instead of the first.
													ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = Convert.ToInt32(Strings_MountString[1]);
												}
												catch
												{
													ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count - 1;
												}
												
												ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[0]);
												StringMultiPointer = 0;
												Strings_MountString = new string[1];
												while (Strings.InStr(Mount_FlpSize, ",") > 0)
												{
													if    ((Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1) != string.Empty))
													{
														Strings_MountString[StringMultiPointer] = Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1);
														StringMultiPointer++;
														Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
													}
													Mount_FlpSize = Strings.LTrim(Strings.Right(Mount_FlpSize, Strings.Len(Mount_FlpSize) - Strings.InStr(Mount_FlpSize, ",")));
												}
												
												if    ((Strings.Trim(Mount_FlpSize) != string.Empty))
												{
													Strings_MountString[StringMultiPointer] = Strings.Trim(Mount_FlpSize);
													StringMultiPointer++;
													Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
												}
												
												
												StringMultiPointer = 0;
												while (!string.IsNullOrEmpty(Strings_MountString[StringMultiPointer]))
												{
													switch (StringMultiPointer)
													{
														case 0:
															break;
														case 1:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value = 63;
															}
															break;
														case 2:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value = 16;
															}
															break;
														case 3:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value = 0;
															}
															break;
													}
													StringMultiPointer++;
												}
												DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
											}
											if    (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag) == "Fake bootimage")
											{
												ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = string.Empty;
											}
											break;
										// This case also covers images with no -fs value, which
										// are handled exactly like fat.
										default:
											try
											{
												Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("Harddisk");
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
											}
											catch
											{
												ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 1;
											}
											ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[0]);
											if    ((ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count > 0))
											{
												try
												{
													Index_Int32 = ComboBox_DRIVES_IMAGEFILE_DriveLetter.FindString(Strings.UCase(Strings_MountString[1]));
													ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = Index_Int32;
												}
												catch
												{
													ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count - 1;
												}
												StringMultiPointer = 0;
												Strings_MountString = new string[1];
												while (Strings.InStr(Mount_FlpSize, ",") > 0)
												{
													if    ((Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1) != string.Empty))
													{
														Strings_MountString[StringMultiPointer] = Strings.Left(Mount_FlpSize, Strings.InStr(Mount_FlpSize, ",") - 1);
														StringMultiPointer++;
														Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
													}
													Mount_FlpSize = Strings.LTrim(Strings.Right(Mount_FlpSize, Strings.Len(Mount_FlpSize) - Strings.InStr(Mount_FlpSize, ",")));
												}
												if    (Strings.Trim(Mount_FlpSize) != string.Empty)
												{
													Strings_MountString[StringMultiPointer] = Strings.Trim(Mount_FlpSize);
													StringMultiPointer++;
													Array.Resize(ref Strings_MountString, StringMultiPointer + 1);
												}
												StringMultiPointer = 0;
												while (!string.IsNullOrEmpty(Strings_MountString[StringMultiPointer]))
												{
													switch (StringMultiPointer)
													{
														case 0:
															break;
														case 1:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value = 63;
															}
															break;
														case 2:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value = 16;
															}
															break;
														case 3:
															try
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value = Convert.ToInt32(Strings_MountString[StringMultiPointer]);
															}
															catch
															{
																NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value = 0;
															}
															break;
													}
													StringMultiPointer++;
												}
												DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
											}
											break;
									}
									break;
							}
							break;
						case "boot":
							TabControl_PROFILE_DRIVES_MountingType.SelectedTab = TabPage_DRIVES_ImageFile;
							// Without -l the type is empty, and this test can only set it to empty
							// again. So every boot line without -l takes the "" case below.
							if    (string.IsNullOrEmpty(Mount_Floppy_type))
							{
								if    (ChrPtr2_Byte >= 2 || Strings.Right(Array_Mount_PathNames[0], 3) != "jrc")
								{
									Mount_Floppy_type = "";
								}
							}
							switch (Mount_Floppy_type)
							{
								case "":
									try
									{
										// A boot line without -l is shown as BOOT/PCjr, and only
										// its first image is added.
										Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("BOOT/PCjr");
										ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
									}
									catch
									{
										ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 4;
									}
									if    (!string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
									{
										ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = string.Empty;
									}
									ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[0]);
									DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
									break;
								default:
									try
									{
										Index_Int32 = ComboBox_DRIVES_IMAGEFILE_ImageType.FindString("Boot");
										ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = Index_Int32;
									}
									catch
									{
										ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 3;
									}
									if    (!string.IsNullOrEmpty(Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag)))
									{
										ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = string.Empty;
									}
									if    (ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count > 0)
									{
										try
										{
											// The -l letter becomes an index through its character
											// code minus 65, so A gives 0 and C gives 2.
											ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = Convert.ToInt32(Mount_Floppy_type[0]) - 65;
										}
										catch
										{
											ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = 0;
										}
										StringMultiPointer = 0;
										// With -l, every image path from the line is added to the
										// list in order.
										while (!string.IsNullOrEmpty(Array_Mount_PathNames[StringMultiPointer]))
										{
											ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Add(Array_Mount_PathNames[StringMultiPointer]);
											StringMultiPointer++;
										}
										DRIVES_AddToList(TabPage_DRIVES_ImageFile.Name);
									}
									break;
							}
							break;
					}
					
					// Puts the controls back to the same defaults as before the loop, so the next
					// line does not inherit this line's values.
					TextBox_DRIVES_HARDDRIVE_DriveLabel.Text = null;
					TextBox_DRIVES_CDROM_DriveLabel.Text = null;
					TextBox_DRIVES_FLOPPY_DriveLabel.Text = null;
					TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = null;
					TextBox_DRIVES_CDROM_MountedFolder.Text = null;
					TextBox_DRIVES_FLOPPY_MountedFolder.Text = null;
					CheckBox_DRIVES_HARDDRIVE_FreeDiskspace.Checked = false;
					CheckBox_DRIVES_FLOPPY_FreeSpace.Checked = false;
					CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked = false;
					ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 0;
					NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Value = 100;
					NumericUpDown_DRIVES_FLOPPY_FreeSpace.Value = 100;
					TabControl_PROFILE_DRIVES_MountingType.SelectedTab = TabPage_DRIVES_Harddrive;
					if    (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem) == "Boot")
					{
						ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout();
					}
					
					try
					{
						ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 0;
					}
					catch
					{
					}
				}
				
				// Moves to the next line; because the index is a byte, at most 256 lines can be
				// read.
				MountCount++;
				// mount is cleared so that no command text stays in it after the loop.
				mount = string.Empty;
			}
			
			
			// Set to true once all lines have been processed, whatever value it held before the
			// call.
			AskMeOnErrorOrADecisionIsNeeded = true;
		}
	}
}
