/*
 * Rewrites single key=value lines in the selected profile's .gcon file and refreshes the main
 * list, and also opens a game folder or launches the selected profile. Each writer reads the file
 * line by line with the detected encoding. It drops the lines of its key, puts the new line in
 * place of the first one, or appends it when none is found, and saves through
 * SaveGcon_Special_WithBackup. On success it updates the grid row, and for some keys a list view
 * item. If reading fails, a writer instead reloads the form from the profile, puts the value into
 * the matching form field and calls SaveAll. The profile-name writer also renames the file and may
 * move the captures folder, while the launcher either runs a Windows program or starts DOSBox with
 * the profile's conf file.
 */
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
		/// Sets GamePicture= in the selected profile's file to PicturePathFileName and does nothing
		/// when no profile is selected. After a successful save, the same path is made full and
		/// shown in grid cell 12, the left picture box and the large image list; any failure in
		/// that refresh is ignored.
		/// </summary>
		private void PreparationToWriteContentOfGconfFiles_Picture(string PicturePathFileName)
		{
			bool trueValue = true;
				if (!IsSelectedSomeProfile(false)) {
					return;
				}
				string newContent = null;
				string line = null;
				ushort lineCount = 0;
				ushort lineIndex = 0;
				string[] keptLines = new string[1];
				bool valuePending = false;
				bool valueWritten = false;
				string profileFile = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding encoding = System.Text.Encoding.Default;
				// The file is read as UTF-8 when FileIsEncodedInUTF8 reports it, otherwise with
				// the system default code page; a wrong choice would garble non-ASCII characters
				// in every kept line.
				bool isUtf8 = FileIsEncodedInUTF8(profileFile);
				if (isUtf8 == trueValue) {
					encoding = System.Text.Encoding.UTF8;
				} else {
					encoding = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader reader = new System.IO.StreamReader(profileFile, encoding)) {
								while (!reader.EndOfStream) {
									// Every line is trimmed, so leading and trailing whitespace is
									// lost in the rewritten file. The key test is a
									// case-insensitive prefix match: "gamepicture=old.png"
									// matches, while "GamePicture =x" does not, because its first
									// 12 lower-case characters are "gamepicture ".
									line = reader.ReadLine().Trim();
									// A matching line is never copied into keptLines; it only
									// marks the new value as pending.
									if (Strings.Left(line.ToLower(), Strings.Len("GamePicture=")) == "gamepicture=") {
										// valueWritten becomes true once the new value is written, so only
										// the first GamePicture= line leads to an insertion. Later
										// matches are just discarded.
										if (!valueWritten) {
											valuePending = true;
										}
									} else {
										// A pending value is flushed at the next non-key line,
										// with the new key line placed first. Example: "Name=A",
										// "GamePicture=old", "Year=1990" become "Name=A",
										// "GamePicture=new", "Year=1990", so the key keeps its
										// position.
										if (!valuePending) {
											keptLines[lineCount] = line;
											lineCount++;
											// The array always holds one spare slot at index lineCount, so
											// the next write never runs past its end. lineCount is a
											// ushort, so a file longer than 65535 lines would
											// overflow the counter.
											System.Array.Resize(ref keptLines, lineCount + 1);
											continue;
										} else if (valuePending == trueValue) {
										} else {
											continue;
										}
										try {
											keptLines[lineCount] = "GamePicture=" + PicturePathFileName;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										} catch {
											keptLines[lineCount] = "GamePicture=";
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										}
										// The line that triggered the flush follows the new value,
										// and the state moves to written, so any later key lines
										// are only dropped.
										keptLines[lineCount] = line;
										lineCount++;
										System.Array.Resize(ref keptLines, lineCount + 1);
										valuePending = false;
										valueWritten = true;
									}
								}
							}
						} catch {
							// When the file cannot be opened or read, nothing is written here. The
							// form is reloaded from the profile, the picture path is stored in the
							// picture box Tag, and SaveAll writes the whole profile instead.
							PreparationToReadFromGconf();
							PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag = PicturePathFileName;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return;
						}
						// Reached when the file had no GamePicture= line, or when that line was
						// the last one so no later line flushed it; in both cases the new value
						// goes at the end.
						if (!valueWritten) {
							try {
								keptLines[lineCount] = "GamePicture=" + PicturePathFileName;
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							} catch {
								keptLines[lineCount] = "GamePicture=";
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							}
						}
						// Joins the kept lines with NewLine. The spare slot at index lineCount is left
						// out, so the file ends with exactly one line break.
						lineIndex = 0;
						for (; lineIndex <= lineCount - 1; lineIndex++) {
							newContent = newContent + keptLines[lineIndex] + System.Environment.NewLine;
						}
				// The return value of SaveGcon_Special_WithBackup decides whether the display is
				// refreshed; when it is false, the grid and images keep their old values.
				if (SaveGcon_Special_WithBackup(profileFile, newContent, false)) {
							try {
								// The parameter is reused: from here on it holds the full path,
								// which is what the grid cell and the image loading receive.
								PicturePathFileName = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(PicturePathFileName);
								DataGridView_MAIN_LIST.CurrentRow.Cells[12].Value = PicturePathFileName;
								PictureBox_MAIN_LIST_Left.Image = (Image)GetPictureFromFile(PicturePathFileName);
								try {
									// lineIndex is reused as the image-list index taken from cell
									// 0. Conversion.Val reads the leading number of the cell text,
									// so "7" gives index 7; an index outside the list throws, and
									// the empty catch ignores it.
									lineIndex = (ushort)Conversion.Val(DataGridView_MAIN_LIST.CurrentRow.Cells[0].Value);
									ImageList_MAIN_List_Large.Images[lineIndex] = (Image)GetPictureFromFile(PicturePathFileName);
								} catch {
								}
							} catch {
							}
				}
		}

		/// <summary>
		/// Writes the Publisher= key with the same scan as the picture writer. Returns false when
		/// no profile is selected or the save fails. Returns true after a successful save or after
		/// the SaveAll fallback. On success it sets grid cell 19 and calls UpdateFilterItems.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_Publisher(string Publisher)
		{
			bool trueValue = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string newContent = null;
				string line = null;
				ushort lineCount = 0;
				ushort lineIndex = 0;
				string[] keptLines = new string[1];
				bool valuePending = false;
				bool valueWritten = false;
				string profileFile = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding encoding = System.Text.Encoding.Default;
				bool isUtf8 = FileIsEncodedInUTF8(profileFile);
				if (isUtf8 == trueValue) {
					encoding = System.Text.Encoding.UTF8;
				} else {
					encoding = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader reader = new System.IO.StreamReader(profileFile, encoding)) {
								while (!reader.EndOfStream) {
									line = reader.ReadLine().Trim();
									// Here the lower-case key is computed with ToLower at run
									// time, but the test is still the same case-insensitive prefix
									// match.
									if (Strings.Left(line.ToLower(), Strings.Len("Publisher=")) == "Publisher=".ToLower()) {
										if (!valueWritten) {
											valuePending = true;
										}
									} else {
										if (!valuePending) {
											keptLines[lineCount] = line;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
											continue;
										} else if (valuePending == trueValue) {
										} else {
											continue;
										}
										try {
											keptLines[lineCount] = "Publisher=" + Publisher;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										} catch {
											keptLines[lineCount] = "Publisher=";
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										}
										keptLines[lineCount] = line;
										lineCount++;
										System.Array.Resize(ref keptLines, lineCount + 1);
										valuePending = false;
										valueWritten = true;
									}
								}
							}
						} catch {
							// A read failure falls back to putting the publisher into its combo
							// box and saving the whole form with SaveAll, which the caller still
							// sees as success.
							PreparationToReadFromGconf();
							ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text = Publisher;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!valueWritten) {
							try {
								keptLines[lineCount] = "Publisher=" + Publisher;
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							} catch {
								keptLines[lineCount] = "Publisher=";
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							}
						}
						lineIndex = 0;
						for (; lineIndex <= lineCount - 1; lineIndex++) {
							newContent = newContent + keptLines[lineIndex] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(profileFile, newContent, false)) {
							try {
								// A failure in the grid update is swallowed, but UpdateFilterItems
								// still runs and the method still reports success, because the
								// file was saved.
								DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[19].Value = Publisher;
							} catch {
							}
							UpdateFilterItems();
							return true;
				}
				return false;
		}

		/// <summary>
		/// Writes the Rating= key with the same scan. On success it sets grid cell 17 and subitem 4
		/// of the list view item found through the row's cell 0 value, then refreshes the filter
		/// items.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_Rating(string ProfileRating)
		{
			bool trueValue = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string newContent = null;
				string line = null;
				ushort lineCount = 0;
				ushort lineIndex = 0;
				string[] keptLines = new string[1];
				bool valuePending = false;
				bool valueWritten = false;
				string profileFile = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding encoding = System.Text.Encoding.Default;
				bool isUtf8 = FileIsEncodedInUTF8(profileFile);
				if (isUtf8 == trueValue) {
					encoding = System.Text.Encoding.UTF8;
				} else {
					encoding = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader reader = new System.IO.StreamReader(profileFile, encoding)) {
								while (!reader.EndOfStream) {
									line = reader.ReadLine().Trim();
									if (Strings.Left(line.ToLower(), Strings.Len("Rating=")) == "rating=") {
										if (!valueWritten) {
											valuePending = true;
										}
									} else {
										if (!valuePending) {
											keptLines[lineCount] = line;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
											continue;
										} else if (valuePending == trueValue) {
										} else {
											continue;
										}
										try {
											keptLines[lineCount] = "Rating=" + ProfileRating;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										} catch {
											keptLines[lineCount] = "Rating=";
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										}
										keptLines[lineCount] = line;
										lineCount++;
										System.Array.Resize(ref keptLines, lineCount + 1);
										valuePending = false;
										valueWritten = true;
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text = ProfileRating;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!valueWritten) {
							try {
								keptLines[lineCount] = "Rating=" + ProfileRating;
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							} catch {
								keptLines[lineCount] = "Rating=";
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							}
						}
						lineIndex = 0;
						for (; lineIndex <= lineCount - 1; lineIndex++) {
							newContent = newContent + keptLines[lineIndex] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(profileFile, newContent, false)) {
							try {
								DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[17].Value = ProfileRating;
								// Any exception here, including one from the list view lookup, is
								// swallowed after cell 17 has already been set, so the grid and
								// the list view can then differ.
								FindListViewItem_ByRowLine(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[0].Value).SubItems[4].Text = ProfileRating;
							} catch {
							}
							UpdateFilterItems();
							return true;
				}
				return false;
		}

		/// <summary>
		/// Writes the www= key the same way. On success it only sets grid cell 21; unlike the
		/// publisher, rating and year writers, it does not call UpdateFilterItems.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_www(string WWWPath)
		{
			bool trueValue = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string newContent = null;
				string line = null;
				ushort lineCount = 0;
				ushort lineIndex = 0;
				string[] keptLines = new string[1];
				bool valuePending = false;
				bool valueWritten = false;
				string profileFile = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding encoding = System.Text.Encoding.Default;
				bool isUtf8 = FileIsEncodedInUTF8(profileFile);
				if (isUtf8 == trueValue) {
					encoding = System.Text.Encoding.UTF8;
				} else {
					encoding = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader reader = new System.IO.StreamReader(profileFile, encoding)) {
								while (!reader.EndOfStream) {
									line = reader.ReadLine().Trim();
									if (Strings.Left(line.ToLower(), Strings.Len("www=")) == "www=") {
										if (!valueWritten) {
											valuePending = true;
										}
									} else {
										if (!valuePending) {
											keptLines[lineCount] = line;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
											continue;
										} else if (valuePending == trueValue) {
										} else {
											continue;
										}
										try {
											keptLines[lineCount] = "www=" + WWWPath;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										} catch {
											keptLines[lineCount] = "www=";
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										}
										keptLines[lineCount] = line;
										lineCount++;
										System.Array.Resize(ref keptLines, lineCount + 1);
										valuePending = false;
										valueWritten = true;
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text = WWWPath;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!valueWritten) {
							try {
								keptLines[lineCount] = "www=" + WWWPath;
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							} catch {
								keptLines[lineCount] = "www=";
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							}
						}
						lineIndex = 0;
						for (; lineIndex <= lineCount - 1; lineIndex++) {
							newContent = newContent + keptLines[lineIndex] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(profileFile, newContent, false)) {
							try {
								DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[21].Value = WWWPath;
							} catch {
							}
							return true;
				}
				return false;
		}

		/// <summary>
		/// Writes the Year= key the same way, storing ProfileYear in the file exactly as given. On
		/// success it also goes to grid cell 14 and subitem 3 of the list view item, and the filter
		/// items are refreshed.
		/// </summary>
		private bool PreparationToWriteContentOfGconfFiles_Year(string ProfileYear)
		{
			bool trueValue = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string newContent = null;
				string line = null;
				ushort lineCount = 0;
				ushort lineIndex = 0;
				string[] keptLines = new string[1];
				bool valuePending = false;
				bool valueWritten = false;
				string profileFile = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				System.Text.Encoding encoding = System.Text.Encoding.Default;
				bool isUtf8 = FileIsEncodedInUTF8(profileFile);
				if (isUtf8 == trueValue) {
					encoding = System.Text.Encoding.UTF8;
				} else {
					encoding = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader reader = new System.IO.StreamReader(profileFile, encoding)) {
								while (!reader.EndOfStream) {
									line = reader.ReadLine().Trim();
									if (Strings.Left(line.ToLower(), Strings.Len("Year=")) == "year=") {
										if (!valueWritten) {
											valuePending = true;
										}
									} else {
										if (!valuePending) {
											keptLines[lineCount] = line;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
											continue;
										} else if (valuePending == trueValue) {
										} else {
											continue;
										}
										try {
											keptLines[lineCount] = "Year=" + ProfileYear;
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										} catch {
											keptLines[lineCount] = "Year=";
											lineCount++;
											System.Array.Resize(ref keptLines, lineCount + 1);
										}
										keptLines[lineCount] = line;
										lineCount++;
										System.Array.Resize(ref keptLines, lineCount + 1);
										valuePending = false;
										valueWritten = true;
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							try {
								// Setting Value outside the control's Minimum..Maximum range
								// throws, so the catch falls back to Minimum. Conversion.Val reads
								// the leading number: "1995" gives 1995, and "abc" gives 0, which
								// the control rejects if Minimum is above 0.
								NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = (decimal)Conversion.Val(ProfileYear);
							} catch {
								NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum;
							}
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						if (!valueWritten) {
							try {
								keptLines[lineCount] = "Year=" + ProfileYear;
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							} catch {
								keptLines[lineCount] = "Year=";
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							}
						}
						lineIndex = 0;
						for (; lineIndex <= lineCount - 1; lineIndex++) {
							newContent = newContent + keptLines[lineIndex] + System.Environment.NewLine;
						}
				if (SaveGcon_Special_WithBackup(profileFile, newContent, false)) {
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
		/// Writes GameName= and, for DOS profiles, Captures= in one pass, then saves under the name
		/// from the file-name box, renaming the profile when that name differs from the current
		/// one. Returns false when no profile is selected or the save fails. Returns true after a
		/// successful save, or after the SaveAll fallback when reading fails.
		/// </summary>
		private bool PreparationToWriteContentOfGconFiles_ProfileName(string NewProfileName)
		{
			bool trueValue = true;
				if (!IsSelectedSomeProfile(false)) {
					return false;
				}
				string newContent = null;
				string line = null;
				ushort lineCount = 0;
				ushort lineIndex = 0;
				string[] keptLines = new string[1];
				bool namePending = false;
				bool nameWritten = false;
				bool capturesPending = false;
				bool capturesWritten = false;
				string profileFile = ProfilesDirectory + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1();
				string newFileName = null;
				string capturesPath = null;
				// Loads the captures path from column 28 first, so that capturesPath holds it relative to
				// the application directory when possible.
				TextBox_PROFILE_DOSBOX_captures.Text = GetCapturesDirectoryFrom_MAIN_LIST_Column28();
				// The name box is set before the file-name box is read, and it keeps the new name
				// even if the save later fails.
				TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = NewProfileName;
				newFileName = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text;
				capturesPath = MakePathRelativeOrFull_To_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text);
				// Non-DOS profiles start with capturesWritten already true, so no Captures= line is rewritten or
				// appended for them.
				if (GetOSVersionFrom_MAIN_LIST_Column3() != "DOS") {
					// Because capturesPending can then never be set, an existing Captures= line in
					// such a profile is dropped rather than kept.
					capturesWritten = true;
				}
				System.Text.Encoding encoding = System.Text.Encoding.Default;
			bool isUtf8 = FileIsEncodedInUTF8(profileFile);
				if (isUtf8 == trueValue) {
					encoding = System.Text.Encoding.UTF8;
				} else {
					encoding = System.Text.Encoding.Default;
				}
						try {
							using (System.IO.StreamReader reader = new System.IO.StreamReader(profileFile, encoding)) {
								while (!reader.EndOfStream) {
									line = reader.ReadLine().Trim();
									// GameName= and Captures= lines are never copied. Each one
									// only marks its key as pending until the next other line, and
									// once a key is written, further lines of that key are
									// dropped.
									if (Strings.Left(line.ToLower(), Strings.Len("GameName=")) == "gamename=") {
										if (!nameWritten) {
											namePending = true;
										}
									} else if (Strings.Left(line.ToLower(), Strings.Len("Captures=")) == "captures=") {
										if (!capturesWritten) {
											capturesPending = true;
										}
									} else if (!namePending && !capturesPending) {
										keptLines[lineCount] = line;
										lineCount++;
										System.Array.Resize(ref keptLines, lineCount + 1);
									} else {
										// Both pending keys are flushed before the current line,
										// GameName first. Example: "Captures=old", "GameName=A",
										// "Exe=x" become "GameName=New", "Captures=rel", "Exe=x",
										// so the two keys can swap order.
										if (namePending && namePending == trueValue) {
											try {
												keptLines[lineCount] = "GameName=" + NewProfileName;
												lineCount++;
												System.Array.Resize(ref keptLines, lineCount + 1);
											} catch {
												keptLines[lineCount] = "GameName=";
												lineCount++;
												System.Array.Resize(ref keptLines, lineCount + 1);
											}
											namePending = false;
											nameWritten = true;
										}
										if (capturesPending && capturesPending == trueValue) {
											try {
												keptLines[lineCount] = "Captures=" + capturesPath;
												lineCount++;
												System.Array.Resize(ref keptLines, lineCount + 1);
											} catch {
												keptLines[lineCount] = "Captures=";
												lineCount++;
												System.Array.Resize(ref keptLines, lineCount + 1);
											}
											capturesPending = false;
											capturesWritten = true;
										}
										keptLines[lineCount] = line;
										lineCount++;
										System.Array.Resize(ref keptLines, lineCount + 1);
									}
								}
							}
						} catch {
							PreparationToReadFromGconf();
							TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = NewProfileName;
							SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
							return true;
						}
						// Keys that are still pending or missing when the file ends are appended
						// here, GameName before Captures.
						if (!nameWritten) {
							try {
								keptLines[lineCount] = "GameName=" + NewProfileName;
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							} catch {
								keptLines[lineCount] = "GameName=";
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							}
						}
						if (!capturesWritten) {
							try {
								keptLines[lineCount] = "Captures=" + capturesPath;
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							} catch {
								keptLines[lineCount] = "Captures=";
								lineCount++;
								System.Array.Resize(ref keptLines, lineCount + 1);
							}
						}
						lineIndex = 0;
						for (; lineIndex <= lineCount - 1; lineIndex++) {
							newContent = newContent + keptLines[lineIndex] + System.Environment.NewLine;
						}
				// The flag stays true across the rename, the save and the grid updates, and it is
				// cleared on both the success exit and the failure exit below; the read-failure
				// exit above returns before it is set.
				TemporaryDoNotLoadGconFile = true;
				// oldFileName comes from grid column 1 before that cell is overwritten below. The
				// comparison with newFileName is case-sensitive, so changing only the letter case
				// counts as a rename.
				string oldFileName = GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1());
				bool isRenamed = false;
				bool changeCaptures = false;
						if (oldFileName != newFileName) {
							// The old profile files are set aside with a temporary extension
							// before the new name is used. They can then be restored if the save
							// fails, or removed after it succeeds.
							ChangeFileExtensionsOfProfileFilesToTemporary(oldFileName + ".gcon", true);
							profileFile = ProfilesDirectory + "\\" + newFileName + ".gcon";
							if (System.IO.File.Exists(profileFile)) {
								// If the target name is taken, GetNonExistingFileNameInDirectory
								// supplies another one and newFileName follows it. The grid, menu
								// and groups then use the name that was actually saved.
								profileFile = GetNonExistingFileNameInDirectory(profileFile);
								newFileName = GetFileNamePathWithoutFileNameExtension(profileFile);
							}
							isRenamed = true;
							// The captures folder is marked for moving only when the new file name
							// matches, ignoring case, the name GetDirectoryNameFromPath returns
							// for the full captures path.
							if (newFileName.ToLower() == GetDirectoryNameFromPath(MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text)).ToLower()) {
								changeCaptures = true;
							}
						}
				if (SaveGcon_Special_WithBackup(profileFile, newContent, true)) {
							if (changeCaptures) {
								try {
									// The folder moves to a sibling named newFileName under the
									// same parent. A failure is ignored, and the save still counts
									// as success.
									System.IO.Directory.Move(GetCapturesDirectoryFrom_MAIN_LIST_Column28(), System.IO.Directory.GetParent(GetCapturesDirectoryFrom_MAIN_LIST_Column28()) + "\\" + newFileName);
								} catch {
								}
							}
							// Cells 2, 1 and 28 and the list view text are updated from the values
							// just saved, with the file name given its .gcon extension.
							DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[2].Value = NewProfileName;
							DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[1].Value = newFileName + ".gcon";
							DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[28].Value = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text);
							FindListViewItem_ByRowLine(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[0].Value).Text = NewProfileName;
							if (isRenamed) {
								// After a rename, the set-aside old files are deleted, and the
								// template menu and groups switch from the old name to the new
								// one.
								RemoveProfileFilesFromDisk(oldFileName + ".gcon", ".temp");
								RemoveNewProfileTemplateMenuItems(oldFileName);
								AddNewProfileTemplateMenuItem(newFileName);
								Update_Groups_AfterSavingOrRenaming(oldFileName, newFileName);
							}
							TemporaryDoNotLoadGconFile = false;
							// With the flag cleared, the form is reloaded from the saved file
							// before its fields are copied into the grid row below.
							PreparationToReadFromGconf();

					string dosCompatibility = string.Empty;
					if (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex != 0) {
						// The DOS compatibility text drops the first Len("DOS ") characters of the
						// selected item. So "DOS 6.22", with 8 characters, keeps the right 4,
						// "6.22"; index 0 maps to "default".
						dosCompatibility = Strings.Right(Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem), Strings.Len(Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem)) - Strings.Len("DOS "));
					} else {
						dosCompatibility = "default";
					}
					string winCompatibility = string.Empty;
					winCompatibility = GetWindowsCompatibilityRegistryString();
					// Passes the reloaded form fields to
					// Update_DataGridViewCurrentCell_AfterSaving. Booleans are sent as lower-case
					// "true" or "false", and the captures path as a full path.
					Update_DataGridViewCurrentCell_AfterSaving(null, newFileName + ".gcon", TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text, GetOSVersionFrom_MAIN_LIST_Column3(), ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text, ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text, ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text, Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text, Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag), Convert.ToString(PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag), TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text, Convert.ToString(NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value), ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text, Convert.ToString(CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked).ToLower(), ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text, richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text, dosCompatibility, winCompatibility, Convert.ToString(CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked).ToLower(), Convert.ToString(CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked).ToLower(), MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text));
							return true;
				}
				// When the save fails after a rename, the new file is deleted and the old one gets its extension
				// back. On this path the captures folder has not been moved.
				if (isRenamed) {
					RemoveProfileFilesFromDisk(newFileName + ".gcon", null);
					ChangeFileExtensionsOfProfileFilesToTemporary(oldFileName + ".gcon", false);
				}
				TemporaryDoNotLoadGconFile = false;
				return false;
		}

		/// <summary>
		/// Opens a folder in the shell. With no PathToOpen it uses grid column 10 made full against
		/// the default game directory, or the folder of the column 4 program when column 10 is not
		/// an existing directory. With ShowWarningMessage false, the selected-profile check is
		/// skipped entirely.
		/// </summary>
		private void PrepareOpenGameFolder(string PathToOpen = null, bool ShowWarningMessage = true)
		{
			if (ShowWarningMessage && !IsSelectedSomeProfile(true)) {
				return;
			}
				string exeFile = null;
				string folder = null;
						try {
							if (string.IsNullOrEmpty(PathToOpen)) {
								if (DataGridView_MAIN_LIST.CurrentCell.RowIndex >= 0) {
									exeFile = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Get_MAIN_LIST_CurrentCellValueFromColumn(4, -1));
									folder = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Get_MAIN_LIST_CurrentCellValueFromColumn(10, -1));
								}
								if (!System.IO.Directory.Exists(folder)) {
									folder = GetPathFromPathWithFileName(exeFile);
								}
							} else {
								folder = PathToOpen;
							}
							// Nothing is opened when the chosen folder does not exist.
							// Directory.Exists returns false for null or empty, so a missing value
							// also ends here.
							if (!System.IO.Directory.Exists(folder)) {
								return;
							}
									// UseShellExecute with the open verb hands the folder to the
									// shell's default handler. Any exception, including one from a
									// missing current cell, is swallowed.
									System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() {
										FileName = folder,
										UseShellExecute = true,
										Verb = "open"
									});
						} catch {
						}
		}

		/// <summary>
		/// Launches the selected profile, or on the groups tab adds it to a group instead. Windows
		/// profiles run their program directly; any other OS value runs DOSBox with the profile's
		/// conf file. When ButtonSaveAndRunNWasPressed is true, both the compatibility step and the
		/// save before launch are skipped. Every exception inside the launch is swallowed.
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
				string confFile = null;
				string parameters = null;
				string exeFile = null;
				string capturesFolder = null;
				// The OS is upper-cased, so "Windows", "win" and "WIN" all take the Windows
				// branch.
				string os = GetOSVersionFrom_MAIN_LIST_Column3().ToUpper();
						try {
							exeFile = Get_MAIN_LIST_CurrentCellValueFromColumn(4, -1);
							// Nothing is launched when grid column 1 holds no profile file name,
							// and a Windows profile with an empty column 4 is also skipped.
							if (!string.IsNullOrEmpty(GetGconFileNameFrom_MAIN_LIST_Column1())) {
								if (os == "WINDOWS" || os == "WIN") {
									if (!string.IsNullOrEmpty(exeFile)) {
										parameters = Get_MAIN_LIST_CurrentCellValueFromColumn(7, -1);
										// The compatibility string from column 25 is applied only
										// on XP or later.
										if (isRunningXPOrLater && !ButtonSaveAndRunNWasPressed) {
											ApplyWindowsCompatibility(Get_MAIN_LIST_CurrentCellValueFromColumn(25, -1));
										}
										RunWindowsApplication(exeFile, parameters, false);
									}
								} else {
									confFile = ProfilesDirectory + "\\conf\\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";
									// When the conf file is read-only, a path in the temp folder
									// with the same base name is used instead, and DOSBox is
									// started with that path.
									if (new System.IO.FileInfo(confFile).IsReadOnly) {
										confFile = System.IO.Path.GetTempPath() + "\\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";
									}
									if (!ButtonSaveAndRunNWasPressed) {
										// The profile is saved before launch when its conf file is
										// missing or the save-before-launching option is on; a
										// failed save aborts the launch.
										if (!System.IO.File.Exists(confFile) || CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked) {
											try {
												PreparationToReadFromGconf();
												SaveAll(os, false, true, false, false);
											} catch {
												return;
											}
										}
									}
									if (Get_MAIN_LIST_CurrentCellValueFromColumn(26, -1).Trim().ToLower() == "false") {
										// Here parameters is still null, so the argument is exactly
										// "-noconsole".
										parameters = parameters + "-noconsole";
									}
									// Column 28 gives the captures folder. When it is empty, a
									// folder named after the profile file under CapturesDirectory
									// is used: "Doom.gcon" gives CapturesDirectory\Doom. A failure
									// to create it is ignored, and DOSBox still starts.
									capturesFolder = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(Convert.ToString(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[28].Value));
									if (string.IsNullOrEmpty(capturesFolder)) {
										capturesFolder = CapturesDirectory + "\\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1());
									}
									if (!System.IO.Directory.Exists(capturesFolder)) {
										try {
											System.IO.Directory.CreateDirectory(capturesFolder);
										} catch {
										}
									}
									// The shortcut dialog is shown only while the flag is true, so
									// its do-not-show box always starts unchecked. OK with the box
									// ticked turns off both the flag and the matching menu item;
									// any other result keeps them.
									if (ShowCloseDosboxShortcutWhenProfileStarts) {
										myForm shortcutDialog = Dialog_CloseDosboxShortcut.dialog_CloseDosboxShortcutRef;
										shortcutDialog.Owner = this;
										centerToParent(this, shortcutDialog);
										shortcutDialog.TopMost = true;
										// The one dialog is shown again and again: its box shows the current setting.
										Dialog_CloseDosboxShortcut.dialog_CloseDosboxShortcutRef.checkBox_DoNotShowThisMessageAgain.Checked = !ShowCloseDosboxShortcutWhenProfileStarts;
										if (shortcutDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
											ShowCloseDosboxShortcutWhenProfileStarts = !Dialog_CloseDosboxShortcut.dialog_CloseDosboxShortcutRef.checkBox_DoNotShowThisMessageAgain.Checked;
											ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup.Checked = ShowCloseDosboxShortcutWhenProfileStarts;
										}
									}
									RunDOSBOX(confFile, parameters, null);
								}
							}
						} catch {
						}
		}
	}
}
