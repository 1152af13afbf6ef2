using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics.CodeAnalysis;
using System.Security.Principal;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using System.Media;
using Microsoft.Win32;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		/// <summary>
		/// Rewrites only the GamePicture= line of the selected profile file and keeps every other
		/// line in order. If the file cannot be read, the whole profile is saved from the form
		/// instead, with the new picture placed in the picture box tag.
		/// </summary>
		private void PreparationToWriteContentOfGconfFiles_Picture(string PicturePathFileName)
		{
			bool cr = true;
				// Returns without a warning when no profile is selected, because false is passed.
				if (!IsSelectedSomeProfile(false)) {
					return;
				}
				string c = null;
				string e = null;
				ushort g = 0;
				ushort i = 0;
				string[] m = new string[1];
				bool p = false;
				bool r = false;
				// The profile file name comes from column 1 of the current main list row, so the
				// selection decides which file is rewritten.
				string s = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding x = System.Text.Encoding.Default;
				// The file is read back in the encoding it was written in, so non-ASCII text in
				// other fields survives the rewrite. Files that are not UTF-8 use the system ANSI
				// code page.
				bool y = FileIsEncodedInUTF8(s);
				if (y == cr) {
					x = System.Text.Encoding.UTF8;
				} else {
					x = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader @as = new System.IO.StreamReader(s, x)) {
								while (!@as.EndOfStream) {
									// Lines are trimmed, so leading and trailing spaces are lost
									// on every line when the file is written back.
									e = @as.ReadLine().Trim();
									// The key match is case-insensitive and checks only the line's
									// prefix. The old key line is never copied, so a second
									// GamePicture= line is dropped too.
									if (Strings.Left(e.ToLower(), Strings.Len("GamePicture=")) == "gamepicture=") {
										// r becomes true once the new value is written, so only
										// the first GamePicture= line leads to an insertion. Later
										// matches are just discarded.
										if (!r) {
											p = true;
										}
									} else {
										// The new value is not written where the key line was. It
										// is written just before the next non-key line, so it
										// stays in the same position among the other lines.
										if (!p) {
											m[g] = e;
											g++;
											// The array always holds one spare slot at index g, so
											// the next write never runs past its end. g is a
											// ushort, so a file longer than 65535 lines would
											// overflow the counter.
											System.Array.Resize(ref m, g + 1);
											continue;
										} else if (p == cr) {
										} else {
											continue;
										}
										try {
											m[g] = "GamePicture=" + PicturePathFileName;
											g++;
											System.Array.Resize(ref m, g + 1);
										} catch {
											m[g] = "GamePicture=";
											g++;
											System.Array.Resize(ref m, g + 1);
										}
										// The line that ended the pending state still has to be
										// kept. It goes after the inserted value.
										m[g] = e;
										g++;
										System.Array.Resize(ref m, g + 1);
										p = false;
										r = true;
									}
								}
							}
						} catch {
							// Fallback when the file is missing or unreadable: the form is
							// reloaded from the profile and everything is saved, so the field
							// still reaches the disk.
							PreparationToReadFromGconf();
							PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag = PicturePathFileName;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return;
						}
						// Appends the key if it never appeared, or if it was the last line of the
						// file, since then nothing followed it to trigger the insertion.
						if (!r) {
							try {
								m[g] = "GamePicture=" + PicturePathFileName;
								g++;
								System.Array.Resize(ref m, g + 1);
							} catch {
								m[g] = "GamePicture=";
								g++;
								System.Array.Resize(ref m, g + 1);
							}
						}
						// Joins the kept lines with NewLine. The spare slot at index g is left
						// out, so the file ends with exactly one line break.
						i = 0;
						for (; i <= g - 1; i++) {
							c = c + m[i] + System.Environment.NewLine;
						}
				// The list cell, the left picture box and the large-icon image are refreshed only
				// after the file is saved. A failure while loading the image leaves the file
				// already updated.
				if (SaveGcon_Special_WithBackup(s, c, false)) {
							try {
								PicturePathFileName = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(PicturePathFileName);
								DataGridView_MAIN_LIST.CurrentRow.Cells[12].Value = PicturePathFileName;
								PictureBox_MAIN_LIST_Left.Image = (Image)GetPictureFromFile(PicturePathFileName);
								try {
									// Column 0 holds the row's image index in the large image
									// list. Val returns 0 for text that is not numeric, which
									// would replace image 0.
									i = (ushort)Conversion.Val(DataGridView_MAIN_LIST.CurrentRow.Cells[0].Value);
									ImageList_MAIN_List_Large.Images[i] = (Image)GetPictureFromFile(PicturePathFileName);
								} catch {
								}
							} catch {
							}
				}
		}

		/// <summary>
		/// Same line-rewrite scheme as the picture method, but for Publisher=. It returns true when
		/// the value reached the disk, either directly or through the fallback save.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_Publisher(string Publisher)
		{
			bool cq = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string c = null;
				string e = null;
				ushort g = 0;
				ushort i = 0;
				string[] m = new string[1];
				bool p = false;
				bool r = false;
				string s = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding x = System.Text.Encoding.Default;
				bool y = FileIsEncodedInUTF8(s);
				if (y == cq) {
					x = System.Text.Encoding.UTF8;
				} else {
					x = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader @as = new System.IO.StreamReader(s, x)) {
								while (!@as.EndOfStream) {
									e = @as.ReadLine().Trim();
									if (Strings.Left(e.ToLower(), Strings.Len("Publisher=")) == "Publisher=".ToLower()) {
										if (!r) {
											p = true;
										}
									} else {
										if (!p) {
											m[g] = e;
											g++;
											System.Array.Resize(ref m, g + 1);
											continue;
										} else if (p == cq) {
										} else {
											continue;
										}
										try {
											m[g] = "Publisher=" + Publisher;
											g++;
											System.Array.Resize(ref m, g + 1);
										} catch {
											m[g] = "Publisher=";
											g++;
											System.Array.Resize(ref m, g + 1);
										}
										m[g] = e;
										g++;
										System.Array.Resize(ref m, g + 1);
										p = false;
										r = true;
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text = Publisher;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!r) {
							try {
								m[g] = "Publisher=" + Publisher;
								g++;
								System.Array.Resize(ref m, g + 1);
							} catch {
								m[g] = "Publisher=";
								g++;
								System.Array.Resize(ref m, g + 1);
							}
						}
						i = 0;
						for (; i <= g - 1; i++) {
							c = c + m[i] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(s, c, false)) {
							try {
								// Column 19 shows the publisher. The filter lists are rebuilt
								// afterwards so that the new publisher can be selected in them.
								DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[19].Value = Publisher;
							} catch {
							}
							UpdateFilterItems();
							return true;
				}
				return false;
		}

		/// <summary>
		/// Same scheme for Rating=. Both the grid (column 17) and the list view (subitem 4) show
		/// the rating, so both are updated.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_Rating(string ProfileRating)
		{
			bool cq = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string c = null;
				string e = null;
				ushort g = 0;
				ushort i = 0;
				string[] m = new string[1];
				bool p = false;
				bool r = false;
				string s = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding x = System.Text.Encoding.Default;
				bool y = FileIsEncodedInUTF8(s);
				if (y == cq) {
					x = System.Text.Encoding.UTF8;
				} else {
					x = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader @as = new System.IO.StreamReader(s, x)) {
								while (!@as.EndOfStream) {
									e = @as.ReadLine().Trim();
									if (Strings.Left(e.ToLower(), Strings.Len("Rating=")) == "rating=") {
										if (!r) {
											p = true;
										}
									} else {
										if (!p) {
											m[g] = e;
											g++;
											System.Array.Resize(ref m, g + 1);
											continue;
										} else if (p == cq) {
										} else {
											continue;
										}
										try {
											m[g] = "Rating=" + ProfileRating;
											g++;
											System.Array.Resize(ref m, g + 1);
										} catch {
											m[g] = "Rating=";
											g++;
											System.Array.Resize(ref m, g + 1);
										}
										m[g] = e;
										g++;
										System.Array.Resize(ref m, g + 1);
										p = false;
										r = true;
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text = ProfileRating;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!r) {
							try {
								m[g] = "Rating=" + ProfileRating;
								g++;
								System.Array.Resize(ref m, g + 1);
							} catch {
								m[g] = "Rating=";
								g++;
								System.Array.Resize(ref m, g + 1);
							}
						}
						i = 0;
						for (; i <= g - 1; i++) {
							c = c + m[i] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(s, c, false)) {
							try {
								DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[17].Value = ProfileRating;
								FindListViewItem_ByRowLine(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[0].Value).SubItems[4].Text = ProfileRating;
							} catch {
							}
							UpdateFilterItems();
							return true;
				}
				return false;
		}

		/// <summary>
		/// Same scheme for www=. Unlike the other fields, no filter refresh follows the save.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_www(string WWWPath)
		{
			bool cq = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string c = null;
				string e = null;
				ushort g = 0;
				ushort i = 0;
				string[] m = new string[1];
				bool p = false;
				bool r = false;
				string s = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding x = System.Text.Encoding.Default;
				bool y = FileIsEncodedInUTF8(s);
				if (y == cq) {
					x = System.Text.Encoding.UTF8;
				} else {
					x = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader @as = new System.IO.StreamReader(s, x)) {
								while (!@as.EndOfStream) {
									e = @as.ReadLine().Trim();
									if (Strings.Left(e.ToLower(), Strings.Len("www=")) == "www=") {
										if (!r) {
											p = true;
										}
									} else {
										if (!p) {
											m[g] = e;
											g++;
											System.Array.Resize(ref m, g + 1);
											continue;
										} else if (p == cq) {
										} else {
											continue;
										}
										try {
											m[g] = "www=" + WWWPath;
											g++;
											System.Array.Resize(ref m, g + 1);
										} catch {
											m[g] = "www=";
											g++;
											System.Array.Resize(ref m, g + 1);
										}
										m[g] = e;
										g++;
										System.Array.Resize(ref m, g + 1);
										p = false;
										r = true;
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text = WWWPath;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!r) {
							try {
								m[g] = "www=" + WWWPath;
								g++;
								System.Array.Resize(ref m, g + 1);
							} catch {
								m[g] = "www=";
								g++;
								System.Array.Resize(ref m, g + 1);
							}
						}
						i = 0;
						for (; i <= g - 1; i++) {
							c = c + m[i] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(s, c, false)) {
							try {
								DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[21].Value = WWWPath;
							} catch {
							}
							return true;
				}
				return false;
		}

		/// <summary>
		/// Same scheme for Year=. The year is written as text, exactly as passed in.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_Year(string ProfileYear)
		{
			bool cr = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string c = null;
				string e = null;
				ushort g = 0;
				ushort i = 0;
				string[] m = new string[1];
				bool p = false;
				bool r = false;
				string s = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding x = System.Text.Encoding.Default;
				bool y = FileIsEncodedInUTF8(s);
				if (y == cr) {
					x = System.Text.Encoding.UTF8;
				} else {
					x = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader @as = new System.IO.StreamReader(s, x)) {
								while (!@as.EndOfStream) {
									e = @as.ReadLine().Trim();
									if (Strings.Left(e.ToLower(), Strings.Len("Year=")) == "year=") {
										if (!r) {
											p = true;
										}
									} else {
										if (!p) {
											m[g] = e;
											g++;
											System.Array.Resize(ref m, g + 1);
											continue;
										} else if (p == cr) {
										} else {
											continue;
										}
										try {
											m[g] = "Year=" + ProfileYear;
											g++;
											System.Array.Resize(ref m, g + 1);
										} catch {
											m[g] = "Year=";
											g++;
											System.Array.Resize(ref m, g + 1);
										}
										m[g] = e;
										g++;
										System.Array.Resize(ref m, g + 1);
										p = false;
										r = true;
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							try {
								// In the fallback, a year that is not numeric or is out of range
								// makes the control throw. The control then falls back to its
								// minimum rather than aborting the save.
								NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = (decimal)Conversion.Val(ProfileYear);
							} catch {
								NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum;
							}
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!r) {
							try {
								m[g] = "Year=" + ProfileYear;
								g++;
								System.Array.Resize(ref m, g + 1);
							} catch {
								m[g] = "Year=";
								g++;
								System.Array.Resize(ref m, g + 1);
							}
						}
						i = 0;
						for (; i <= g - 1; i++) {
							c = c + m[i] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(s, c, false)) {
							try {
								DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[14].Value = ProfileYear;
								FindListViewItem_ByRowLine(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[0].Value).SubItems[3].Text = ProfileYear;
							} catch {
							}
							UpdateFilterItems();
							return true;
				}
				return false;
		}

		/// <summary>
		/// Rewrites GameName= and, for DOS profiles only, Captures=. When the file name differs,
		/// the profile file is renamed, with a free name found if the target already exists.
		/// Returns false and restores the old files if the save fails.
		/// </summary>
		private bool PreparationToWriteContentOfGconFiles_ProfileName(string NewProfileName)
		{
			bool db = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string c = null;
				string e = null;
				ushort g = 0;
				ushort i = 0;
				string[] m = new string[1];
				bool p = false;
				bool r = false;
				bool s = false;
				bool x = false;
				string y = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				string @as = null;
				string by = null;
				// Loads the captures path from column 28 first, so that "by" holds it relative to
				// the application directory when possible.
				TextBox_PROFILE_DOSBOX_captures.Text = GetCapturesDirectoryFrom_MAIN_LIST_Column28();
				TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = NewProfileName;
				@as = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text;
				by = MakePathRelativeOrFull_To_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text);
				// Non-DOS profiles start with x already true, so no Captures= line is rewritten or
				// appended for them.
				if (GetOSVersionFrom_MAIN_LIST_Column3() != "DOS") {
					x = true;
				}
				System.Text.Encoding cn = System.Text.Encoding.Default;
			bool cr = FileIsEncodedInUTF8(y);
				if (cr == db) {
					cn = System.Text.Encoding.UTF8;
				} else {
					cn = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader cs = new System.IO.StreamReader(y, cn)) {
								while (!cs.EndOfStream) {
									e = cs.ReadLine().Trim();
									if (Strings.Left(e.ToLower(), Strings.Len("GameName=")) == "gamename=") {
										if (!r) {
											p = true;
										}
									} else if (Strings.Left(e.ToLower(), Strings.Len("Captures=")) == "captures=") {
										if (!x) {
											s = true;
										}
									} else if (!p && !s) {
										m[g] = e;
										g++;
										System.Array.Resize(ref m, g + 1);
									} else {
										if (p && p == db) {
											try {
												m[g] = "GameName=" + NewProfileName;
												g++;
												System.Array.Resize(ref m, g + 1);
											} catch {
												m[g] = "GameName=";
												g++;
												System.Array.Resize(ref m, g + 1);
											}
											p = false;
											r = true;
										}
										if (s && s == db) {
											try {
												m[g] = "Captures=" + by;
												g++;
												System.Array.Resize(ref m, g + 1);
											} catch {
												m[g] = "Captures=";
												g++;
												System.Array.Resize(ref m, g + 1);
											}
											s = false;
											x = true;
										}
										m[g] = e;
										g++;
										System.Array.Resize(ref m, g + 1);
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = NewProfileName;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!r) {
							try {
								m[g] = "GameName=" + NewProfileName;
								g++;
								System.Array.Resize(ref m, g + 1);
							} catch {
								m[g] = "GameName=";
								g++;
								System.Array.Resize(ref m, g + 1);
							}
						}
						// A DOS profile file that had no Captures= line, or whose Captures= line
						// was last, gets one appended here.
						if (!x) {
							try {
								m[g] = "Captures=" + by;
								g++;
								System.Array.Resize(ref m, g + 1);
							} catch {
								m[g] = "Captures=";
								g++;
								System.Array.Resize(ref m, g + 1);
							}
						}
						i = 0;
						for (; i <= g - 1; i++) {
							c = c + m[i] + System.Environment.NewLine;
						}
				// Stops the form from reloading the profile file while it is being renamed and
				// saved. Every path below clears this flag again.
				TemporaryDoNotLoadGconFile = true;
				string co = GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1());
				bool cp = false;
				bool cq = false;
						if (co != @as) {
							// The old files are moved to temporary names before the save, so they
							// can be deleted on success or restored on failure.
							ChangeFileExtensionsOfProfileFilesToTemporary(co + ".gcon", true);
							y = ProfilesDirectory + "\\" + @as + ".gcon";
							if (System.IO.File.Exists(y)) {
								// A profile with the target name already exists, so a free name is
								// used. The captures directory and the list then take that
								// adjusted name.
								y = GetNonExistingFileNameInDirectory(y);
								@as = GetFileNamePathWithoutFileNameExtension(y);
							}
							cp = true;
							// The captures folder is renamed along with the file only when its
							// folder name matched the new file name. For example, the new name
							// "doom" and the captures folder "doom" would match.
							if (@as.ToLower() == GetDirectoryNameFromPath(MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text)).ToLower()) {
								cq = true;
							}
						}
				if (SaveGcon_Special_WithBackup(y, c, true)) {
							if (cq) {
								try {
									// The captures folder is moved inside its own parent
									// directory. If the move fails, the folder stays where it was
									// and no error is shown.
									System.IO.Directory.Move(GetCapturesDirectoryFrom_MAIN_LIST_Column28(), System.IO.Directory.GetParent(GetCapturesDirectoryFrom_MAIN_LIST_Column28()) + "\\" + @as);
								} catch {
								}
							}
							DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[2].Value = NewProfileName;
							DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[1].Value = @as + ".gcon";
							DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[28].Value = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text);
							FindListViewItem_ByRowLine(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[0].Value).Text = NewProfileName;
							// Only after a rename are the temporary old files deleted and the
							// template menu and groups renamed.
							if (cp) {
								RemoveProfileFilesFromDisk(co + ".gcon", ".temp");
								RemoveNewProfileTemplateMenuItems(co);
								AddNewProfileTemplateMenuItem(@as);
								Update_Groups_AfterSavingOrRenaming(co, @as);
							}
							TemporaryDoNotLoadGconFile = false;
							PreparationToReadFromGconf();

					string ct = string.Empty;
					if (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex != 0) {
						// Strips the leading "DOS " from the selected compatibility entry. For
						// example, "DOS 6.22" gives "6.22".
						ct = Strings.Right(Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem), Strings.Len(Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem)) - Strings.Len("DOS "));
					} else {
						ct = "default";
					}
					string cu = string.Empty;
					cu = GetWindowsCompatibilityRegistryString();
					Update_DataGridViewCurrentCell_AfterSaving(null, @as + ".gcon", TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text, GetOSVersionFrom_MAIN_LIST_Column3(), ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text, ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text, ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text, Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text, Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag), Convert.ToString(PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag), TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text, Convert.ToString(NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value), ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text, Convert.ToString(CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked).ToLower(), ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text, richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text, ct, cu, Convert.ToString(CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked).ToLower(), Convert.ToString(CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked).ToLower(), MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text));
							return true;
				}
				// When the save fails after a rename, the new file is deleted and the old one gets its extension
				// back. On this path the captures folder has not been moved.
				if (cp) {
					RemoveProfileFilesFromDisk(@as + ".gcon", null);
					ChangeFileExtensionsOfProfileFilesToTemporary(co + ".gcon", false);
				}
				TemporaryDoNotLoadGconFile = false;
				return false;
		}

		/// <summary>
		/// Opens the game folder in Explorer. With no path given, the folder comes from column 10,
		/// or from the folder of the executable in column 4 if column 10 does not exist. Does
		/// nothing if the folder does not exist.
		/// </summary>
		private void PrepareOpenGameFolder(string PathToOpen = null, bool ShowWarningMessage = true)
		{
			// With ShowWarningMessage false, the selection check is skipped entirely.
			if (ShowWarningMessage && !IsSelectedSomeProfile(true)) {
				return;
			}
				string c = null;
				string e = null;
						try {
							if (string.IsNullOrEmpty(PathToOpen)) {
								if (DataGridView_MAIN_LIST.CurrentCell.RowIndex >= 0) {
									c = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Get_MAIN_LIST_CurrentCellValueFromColumn(4, -1));
									e = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Get_MAIN_LIST_CurrentCellValueFromColumn(10, -1));
								}
								if (!System.IO.Directory.Exists(e)) {
									e = GetPathFromPathWithFileName(c);
								}
							} else {
								e = PathToOpen;
							}
							if (!System.IO.Directory.Exists(e)) {
								return;
							}
									System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() {
										FileName = e,
										UseShellExecute = true,
										Verb = "open"
									});
						} catch {
						}
		}

		/// <summary>
		/// Starts the selected profile. On the Groups tab, the same action adds the profile to a
		/// group instead.
		/// </summary>
		private void PrepareProgramFileToRun(bool ButtonSaveAndRunNWasPressed = false)
		{
			if (!IsSelectedSomeProfile(true)) {
				return;
			}
			if (TabControl_MAIN.SelectedTab.Name == TabPage_GROUPS.Name) {
				AddProfileToGroup(null);
				return;
			}
				string c = null;
				string e = null;
				string g = null;
				string i = null;
				string m = GetOSVersionFrom_MAIN_LIST_Column3().ToUpper();
						try {
							g = Get_MAIN_LIST_CurrentCellValueFromColumn(4, -1);
							if (!string.IsNullOrEmpty(GetGconFileNameFrom_MAIN_LIST_Column1())) {
								// Windows profiles run the executable from column 4 with the
								// parameters from column 7. Any other OS value is started through
								// DOSBox.
								if (m == "WINDOWS" || m == "WIN") {
									if (!string.IsNullOrEmpty(g)) {
										e = Get_MAIN_LIST_CurrentCellValueFromColumn(7, -1);
										// Compatibility settings from column 25 are applied only
										// on XP or later, and not after Save and Run, which has
										// already saved them.
										if (isRunningXPOrLater && !ButtonSaveAndRunNWasPressed) {
											ApplyWindowsCompatibility(Get_MAIN_LIST_CurrentCellValueFromColumn(25, -1));
										}
										RunWindowsApplication(g, e, false);
									}
								} else {
									c = ProfilesDirectory + "\\conf\\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";
									// A read-only config file is replaced by a copy in the temp
									// folder. FileInfo throws if the profile name contains invalid
									// characters, and that error is swallowed below.
									if (new System.IO.FileInfo(c).IsReadOnly) {
										c = System.IO.Path.GetTempPath() + "\\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";
									}
									if (!ButtonSaveAndRunNWasPressed) {
										// The config is regenerated when it is missing, or always
										// when the option to save before launching is set. If
										// saving fails, the launch is abandoned.
										if (!System.IO.File.Exists(c) || CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked) {
											try {
												PreparationToReadFromGconf();
												SaveAll(m, false, true, false, false);
											} catch {
												return;
											}
										}
									}
									if (Get_MAIN_LIST_CurrentCellValueFromColumn(26, -1).Trim().ToLower() == "false") {
										// Here e is still null, so the argument is exactly
										// "-noconsole".
										e = e + "-noconsole";
									}
									i = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(Convert.ToString(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[28].Value));
									if (string.IsNullOrEmpty(i)) {
										// When the row has no captures path, the default is a
										// folder named after the profile inside CapturesDirectory.
										i = CapturesDirectory + "\\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1());
									}
									if (!System.IO.Directory.Exists(i)) {
										try {
											System.IO.Directory.CreateDirectory(i);
										} catch {
										}
									}
									if (ShowCloseDosboxShortcutWhenProfileStarts) {
										myForm p = Dialog_CloseDosboxShortcut.dialog_CloseDosboxShortcutRef;
										p.Owner = this;
										centerToParent(this, p);
										p.TopMost = true;
										// The one dialog is shown again and again: its box shows the current setting.
										Dialog_CloseDosboxShortcut.dialog_CloseDosboxShortcutRef.checkBox_DoNotShowThisMessageAgain.Checked = !ShowCloseDosboxShortcutWhenProfileStarts;
										if (p.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
											// The reminder keeps showing until the user ticks "do
											// not show again" and confirms with OK. The menu check
											// mirrors that setting.
											ShowCloseDosboxShortcutWhenProfileStarts = !Dialog_CloseDosboxShortcut.dialog_CloseDosboxShortcutRef.checkBox_DoNotShowThisMessageAgain.Checked;
											ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup.Checked = ShowCloseDosboxShortcutWhenProfileStarts;
										}
									}
									RunDOSBOX(c, e, null);
								}
							}
						} catch {
						}
		}
	}
}
