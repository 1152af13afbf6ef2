/*
 * Path helpers, file scanners and builders for the main form's lists, menus and filter trees.
 * Paths are converted between full form and a form relative to ApplicationDirectory, the Profiles,
 * Groups and Templates directories are scanned for .gcon, .pgrp, .wte and .dte files, and a group
 * file is read line by line into the names of profiles that still exist. Form1_Load sets the title
 * and panel layout; BuildGroups rebuilds the group grid and tabs from GetAllGroups;
 * UpdateFilterItems rebuilds two filter trees from the main list's column names and cell values.
 * Readers of DataGridView_MAIN_LIST rely on fixed column positions: column 1 holds a profile file
 * name, column 2 a display name and column 3 an OS version. Many methods swallow exceptions and
 * fall back to null, an empty list or the UI as it was.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.Security;
using System.IO;
using ValviLix;

namespace ValviLix
{
	public partial class MainForm: myForm
	{
		/// <summary>
		/// Asks the Win32 GetShortPathName call to write the short form of LongPath into a
		/// 256-character buffer, then returns whatever text the buffer holds after the call.
		/// </summary>
		public static string GetDOSShortPath(string LongPath)
		{
			uint lpBufferLength = 256;
			StringBuilder lpShortPath = new StringBuilder((int)lpBufferLength);

			uint ReturnValue = GetShortPathName(LongPath, lpShortPath, lpBufferLength);

			return Convert.ToString(lpShortPath);
		}

		/// <summary>
		/// Picks the direction from the options checkbox: when checked, "D:\App\Games" with
		/// ApplicationDirectory "D:\App" becomes "\Games"; when unchecked, "\Games" becomes
		/// "D:\App\Games".
		/// </summary>
		public string MakePathRelativeOrFull_To_ApplicationDirectory(string Path)
		{
			if (CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked == true)
			{
				return MakePath_Relative_To_ApplicationDirectory(Path);
			}
			else
			{
				return MakePath_Full_FromPathRelativeTo_ApplicationDirectory(Path);
			}
		}

		public void ShowTemplateDialog()
		{
			// Returns at once, before the dialog's list is cleared, when
			// IsSelectedSomeProfile(true) reports no selection.
			if (!IsSelectedSomeProfile(true)) return;

			string FileExt = string.Empty;
			string[] phrase;
			// The OS filter text is upper-cased so that "win", "Win" and "WIN" all choose the same
			// branch below.
			string _FilterOSVersion = Convert.ToString(Dialog_LoadTemplate.dialog_LoadTemplateRef.ComboBox2.SelectedItem).ToUpper();

			Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Clear();

			// Only "WIN" or "WINDOWS" selects Windows templates (*.wte); every other value,
			// including an empty selection, selects *.dte.
			if (_FilterOSVersion == "WIN" || _FilterOSVersion == "WINDOWS")
			{
				FileExt = "*.wte";
			}
			else
			{
				FileExt = "*.dte";
			}

			// ComboBox1 chooses the source: index 0 lists template files on disk, index 1 lists
			// existing profiles from the main list. Any other index leaves the list empty, which
			// disables OK below.
			switch (Dialog_LoadTemplate.dialog_LoadTemplateRef.ComboBox1.SelectedIndex)
			{
				case 0:

					// Only files directly inside TemplatesDirectory are listed; subfolders are not
					// searched.
					phrase = System.IO.Directory.GetFiles(TemplatesDirectory, FileExt, System.IO.SearchOption.TopDirectoryOnly);

					foreach (string match in phrase)
					{
						// Each item shows the bare name ("Base.wte" is shown as "Base"), keeps the
						// full path as its first subitem and the file name with its extension in
						// Tag.
						Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Add(GetFileNamePathWithoutFileNameExtension(GetFileNameFromPath(match)));
						Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items[Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Count-1].SubItems.Add(match);
						Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items[Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Count-1].Tag = GetFileNameFromPath(match);
					}

					break;

				case 1:

					foreach (DataGridViewRow row in DataGridView_MAIN_LIST.Rows)
					{
						// Column 3 of a row is upper-cased before the comparison, so a profile is
						// listed only when its OS version equals the filter text apart from case.
						if (_FilterOSVersion == ((string)row.Cells[3].Value).ToUpper()) //check if it's dos or windows
						{
							Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Add((string)row.Cells[2].Value);
							// The subitem path is built from ProfilesDirectory and the file name
							// in column 1; the shown text comes from column 2.
							Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items[Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Count-1].SubItems.Add(ProfilesDirectory + "\\" + (string)row.Cells[1].Value);
							Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items[Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Count-1].Tag = row.Cells[1].Value;
						}
					}

					break;
			}

			// OK is enabled only when at least one item was listed.
			if (Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items.Count == 0) { Dialog_LoadTemplate.dialog_LoadTemplateRef.OK_Button.Enabled = false; }
			else
			{Dialog_LoadTemplate.dialog_LoadTemplateRef.OK_Button.Enabled = true;}
			// Preselects the first item; on an empty list the index is out of range and the
			// exception is ignored.
			try
			{
				Dialog_LoadTemplate.dialog_LoadTemplateRef.ListView1.Items[0].Selected = true;
			}
			catch
			{ }
		}

		public void Form1_Load(System.Object sender, System.EventArgs e)
		{
			// Stores this form in MainFormRef before any other setup.
			MainFormRef = this;

			if (applicationIsPortable)
			{
				// The title is first a format pattern; below, string.Format fills {0} with the
				// file's major version and {1} with its minor version.
				this.Text = "ValviLix v{0}.{1:0} Portable";
			}
			else
			{
				this.Text = "ValviLix v{0}.{1:0}";
			}

			//INFO: Use assembly to set the form title with the executable file version properties
			System.Reflection.Assembly example = System.Reflection.Assembly.GetExecutingAssembly();
			// The version comes from the file version resource of the executing assembly's file,
			// not from the assembly version.
			FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(example.Location);
			this.Text = string.Format(this.Text, myFileVersionInfo.FileMajorPart, myFileVersionInfo.FileMinorPart, myFileVersionInfo.FileBuildPart);

			ListView_EXPLORER_FolderFiles.Columns.Add("File Name", 150, HorizontalAlignment.Left);
			ListView_EXPLORER_FolderFiles.Columns.Add("File Type", 80, HorizontalAlignment.Left);
			ListView_EXPLORER_FolderFiles.Columns.Add("Date Modified", 150, HorizontalAlignment.Left);

			// Only the first serial port panel and the main list's picture box start visible; the
			// other option panels stay hidden until shown elsewhere.
			Panel_OPTIONS_Themes.Visible = false;
			Panel_OPTIONS_Variables.Visible = false;
			Panel_OPTIONS_Languages.Visible = false;
			Panel_OPTIONS_Information.Visible = false;
			PanelJOYSTICK.Visible = false;
			Panel_OPTIONS_Templates.Visible = false;
			Panel_OPTIONS_AdvancedOptions.Visible = false;
			Panel_OPTIONS_MainList.Visible = false;
			Panel_OPTIONS_ReadmeViewer.Visible = false;
			Panel_PROFILE_SERIAL1_SERIALPORT.Visible = true;
			Panel_PROFILE_SERIAL2_SERIALPORT.Visible = false;
			Panel_PROFILE_SERIAL3_SERIALPORT.Visible = false;
			Panel_PROFILE_SERIAL4_SERIALPORT.Visible = false;
			PictureBox_MAIN_LIST_Left.Visible = true;
			Panel_OPTIONS_ApplicationPaths.Visible = false;

			// Docking these panels to Fill makes whichever one is shown take the whole area of its
			// container.
			Panel_OPTIONS_ApplicationPaths.Dock = DockStyle.Fill;
			Panel_RIGHT_AllGames.Dock = DockStyle.Fill;
			Panel_OPTIONS_Themes.Dock = DockStyle.Fill;
			Panel_OPTIONS_Variables.Dock = DockStyle.Fill;
			Panel_OPTIONS_Languages.Dock = DockStyle.Fill;
			Panel_OPTIONS_Information.Dock = DockStyle.Fill;
			PanelJOYSTICK.Dock = DockStyle.Fill;
			Panel_OPTIONS_Templates.Dock = DockStyle.Fill;
			Panel_OPTIONS_AdvancedOptions.Dock = DockStyle.Fill;
			Panel_OPTIONS_MainList.Dock = DockStyle.Fill;
			Panel_OPTIONS_ReadmeViewer.Dock = DockStyle.Fill;
			Panel_OPTIONS_ApplicationPaths.Dock = DockStyle.Fill;
			Panel_OPTIONS_Variables.Dock = DockStyle.Fill;
			PictureBox_MAIN_LIST_Left.Dock = DockStyle.Fill;

			// The two geometry panels dock to Top, so they stack at the top of their container
			// instead of filling it.
			Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Dock = DockStyle.Top;
			Panel_DRIVES_IMAGEFILE_FloppyGeometry.Dock = DockStyle.Top;
			Panel_PROFILE_SERIAL1_SERIALPORT.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL2_SERIALPORT.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL3_SERIALPORT.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL4_SERIALPORT.Dock = DockStyle.Fill;

			Panel_PROFILE_SERIAL1_SERIALPORT_directserial.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL2_SERIALPORT_directserial.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL3_SERIALPORT_directserial.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL4_SERIALPORT_directserial.Dock = DockStyle.Fill;

			Panel_PROFILE_SERIAL1_SERIALPORT_modem.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL2_SERIALPORT_modem.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL3_SERIALPORT_modem.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL4_SERIALPORT_modem.Dock = DockStyle.Fill;

			Panel_PROFILE_SERIAL1_SERIALPORT_nullmodem.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL2_SERIALPORT_nullmodem.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL3_SERIALPORT_nullmodem.Dock = DockStyle.Fill;
			Panel_PROFILE_SERIAL4_SERIALPORT_nullmodem.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Returns only the file names, such as "Game.gcon", of the .gcon files directly inside
		/// ProfilesDirectory.
		/// </summary>
		public ArrayList GetAllProfiles()
		{
			ArrayList result = new ArrayList();

			string[] phrase;
			string MatchResult = string.Empty;

			// Runs outside the try, so a missing or unreadable ProfilesDirectory throws straight
			// to the caller; the catch below rethrows as well, so no error is hidden here.
			phrase = System.IO.Directory.GetFiles(ProfilesDirectory + "\\", "*.gcon", System.IO.SearchOption.TopDirectoryOnly);

			try
			{
				foreach (string match in phrase)
				{
					MatchResult = GetFileNameFromPath(match);
					result.Add(MatchResult);
				}
			}
			catch(Exception ex)
			{throw ex;}

			return result;
		}

		// returns "DOS" if the column is empty. 
		// return null if no lines is selected,
		public string GetOSVersionFrom_MAIN_LIST_Column3()
		{
			// With no current cell, CurrentCell is null and the resulting exception is caught and
			// turned into null.
			try
			{
				if (DataGridView_MAIN_LIST.CurrentCell.RowIndex > -1)
				{
					// Convert.ToString gives an empty string for a null cell, so an unset column
					// reaches the "DOS" branch; "win" is returned as "WIN".
					string _OSver = Convert.ToString(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[3].Value).ToUpper();
					if (string.IsNullOrEmpty(_OSver))
					{
						return "DOS";
					}
					return _OSver;
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Reads a group file from GroupsDirectory and returns the trimmed lines that name an
		/// existing file in ProfilesDirectory, in file order; duplicate lines are kept.
		/// </summary>
		public ArrayList ParseGroup(string GrouName)
		{
			ArrayList result = new ArrayList();
			string _Line = string.Empty;
			string _lineTrim = string.Empty;
			Encoding encoding = System.Text.Encoding.Default;

			// The encoding test reads the first bytes of the file; UTF-8 is used when they match
			// the sample, otherwise the system default ANSI encoding.
			if (FileIsEncodedInUTF8(GroupsDirectory + "\\" + GrouName) == true)
			{
				encoding = System.Text.Encoding.UTF8;
			}
			else
			{
				encoding = System.Text.Encoding.Default;
			}

			try
			{
				using (System.IO.StreamReader sr = new System.IO.StreamReader(GroupsDirectory + "\\" + GetFileNameFromPath(GrouName), encoding))
				{
					while (sr.EndOfStream == false)
					{
						_Line = sr.ReadLine();
						_lineTrim = Strings.Trim(_Line);
						// Blank lines and names of deleted profiles are skipped by this existence
						// test, so a stale group entry drops out of the result silently.
						if (System.IO.File.Exists(ProfilesDirectory + "\\" + _lineTrim))
						{
							result.Add(_lineTrim);
						}
					}
				}
			}
			catch
			{}
			// A read error is swallowed, so the caller receives the lines gathered so far, or an
			// empty list.
			return result;
		}

		//A full path name with no ending "\" or i.e "C:\"
		internal string MakePath_Full_FromPathRelativeTo_ApplicationDirectory(string RelativePath)
		{
			// Empty or blank input is returned trimmed, as an empty string.
			RelativePath = Strings.Trim(RelativePath);
			if (string.IsNullOrEmpty(RelativePath))
			{
				return RelativePath;
			}

			// Any ":" (a drive letter) or a leading "/" (a Unix root) is taken to mean an absolute
			// path. Without one, the text is appended to ApplicationDirectory, so "Games\"
			// becomes ApplicationDirectory + "\Games".
			if (Strings.InStr(RelativePath, ":") <= 0 && !RelativePath.StartsWith("/"))
			{
				// Makes sure exactly one separator joins the two parts, so "Games" and "\Games"
				// both become ApplicationDirectory + "\Games".
				if (Strings.Left(RelativePath, 1) != "\\") RelativePath = "\\" + RelativePath;
				return RemoveBackSlashFromPathEnd(ApplicationDirectory + RelativePath);
			}
			else
			{
				// An absolute path such as "D:\Games\" is not combined with ApplicationDirectory;
				// it is only passed through RemoveBackSlashFromPathEnd.
				RelativePath = RemoveBackSlashFromPathEnd(RelativePath);
				return RelativePath;
			}
		}

		/// <summary>
		/// Rebuilds the group grid and group tabs, then restores the active group's selection and
		/// bold marking; rows must exist before the selection and fonts are applied.
		/// </summary>
		internal void BuildGroups()
		{
			DataGridView_MAIN_Groups.Rows.Clear();
			// Row 0 is always a fixed translated entry (text 184), placed before the group rows.
			DataGridView_MAIN_Groups.Rows.Add(new object[]{StringToBeTranslated[184]});

			TabControl_GROUPS.TabPages.Clear();

			foreach (string match in GetAllGroups())
			{
				// One tab page and one grid row are made per .pgrp file, in the order GetAllGroups
				// returns them; the row shows the name without extension.
				CreateATabPageGroup(match);
				DataGridView_MAIN_Groups.Rows.Add(new object[]{GetFileNamePathWithoutFileNameExtension(match)});
			}

			try
			{
				// Selects the first row as the default; the catch covers a grid with no rows.
				DataGridView_MAIN_Groups.Rows[0].Cells[0].Selected = true;
			}
			catch
			{}

			// An empty ActiveGroup keeps the default row; otherwise its extension is dropped to
			// match the text shown in the rows.
			switch (ActiveGroup)
			{
				case "":
				break;

				default:

				string activeGrp = GetFileNamePathWithoutFileNameExtension(ActiveGroup);
				// The loop does not stop at the first hit, so if two rows show the same name, the
				// last one becomes current.
				foreach (DataGridViewRow b in DataGridView_MAIN_Groups.Rows)
				{
					if (Convert.ToString(b.Cells[0].Value) == activeGrp)
					{
						DataGridView_MAIN_Groups.CurrentCell = b.Cells[0];
					}
				}

				break;
			}

			try
			{
				// All rows use the main list's font name with the size from the options box; the
				// current row is drawn bold and the rest regular.
				Font LsbFont = new Font(DataGridView_MAIN_LIST.Font.Name, (float)NumericUpDown_OPTIONS_Lists_FontSize.Value, FontStyle.Regular);
				foreach (DataGridViewRow b in DataGridView_MAIN_Groups.Rows)
				{
					// When there is no current row, CurrentRow is null and the exception ends the
					// loop, leaving the remaining rows' fonts unchanged.
					if (b.Cells[0] == DataGridView_MAIN_Groups.CurrentRow.Cells[0])
					{
						b.DefaultCellStyle.Font = new Font(LsbFont, FontStyle.Bold);
					}
					else
					{
						b.DefaultCellStyle.Font = new Font(LsbFont, FontStyle.Regular);
					}
				}
			}
			catch
			{}

			// Menu items are updated last, after the group list and selection are in place.
			ProgramInitialization_EnableOrDisableMenuItems();
		}

		//Returns true when the file begins with the UTF-8 sample bytes
		internal bool FileIsEncodedInUTF8(string TempPathFileName)
		{
			// A missing file counts as not UTF-8.
			if (!System.IO.File.Exists(TempPathFileName))
			{
				return false;
			}

			System.IO.FileStream fsStream = new System.IO.FileStream(TempPathFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

			Byte loopcount = 0;

			try
			{
				// Byte k of the file is compared with byte k of the Sample_UTF8 resource. ReadByte
				// returns -1 past the end of the file, which never equals a byte, so a file
				// shorter than the sample gives false.
				foreach (Byte binContent in ValviLix.Properties.Resources.Sample_UTF8)
				{
					fsStream.Seek(loopcount, System.IO.SeekOrigin.Begin);
					if (binContent != fsStream.ReadByte())
					{
						fsStream.Close();
						return false;
					}
					loopcount++;
				}
			}
			catch
			{
				try
				{
					fsStream.Close();
				}
				catch
				{}
			}
			finally
			{
				fsStream.Close();
			}

			return true;
		}

		/// <summary>
		/// Applies the same byte-by-byte sample test to a stream the caller supplies. A null stream
		/// gives false without touching anything.
		/// </summary>
		internal bool memoryStreamIsEncodedInUTF8(System.IO.Stream FileStream)
		{
			if (FileStream == null)
			{
				return false;
			}

			Byte loopcount = 0;

			try
			{
				foreach (Byte binContent in ValviLix.Properties.Resources.Sample_UTF8)
				{
					// Each byte is read after seeking to an absolute offset, so the stream's
					// position before the call makes no difference; the stream must support
					// seeking.
					FileStream.Seek(loopcount, System.IO.SeekOrigin.Begin);
					if (binContent != FileStream.ReadByte())
					{
						FileStream.Close();
						return false;
					}
					loopcount++;
				}
			}
			catch
			{
				try
				{
					FileStream.Close();
				}
				catch
				{}
			}
			finally
			{
				// The finally block closes the stream on every path past the null check, so the
				// caller cannot read from it after this method returns.
				FileStream.Close();
			}

			return true;
		}

		//Only pgrp files
		internal ArrayList GetAllGroups()
		{
			string[] phrase;
			string MatchResult = string.Empty;
			Encoding encoding = System.Text.Encoding.Default; //Ansi
			ArrayList result = new ArrayList();

			try
			{
				phrase = System.IO.Directory.GetFiles(GroupsDirectory + "\\", "*.pgrp", System.IO.SearchOption.TopDirectoryOnly);
				foreach (string match in phrase)
				{
					MatchResult = GetFileNameFromPath(match);
					result.Add(MatchResult);
				}
			}
			catch
			{}

			return result;
		}

		//Returns "" if no extension
		internal string GetExtensionFromFilename(string TempName)
		{
			try
			{
				// Path.GetExtension keeps the dot, so "game.gcon" gives ".gcon"; a null name gives
				// null, and an exception also gives null.
				return System.IO.Path.GetExtension(TempName);
			}
			catch
			{
				return null;
			}
		}


		//Returns Filename.ext from C:\DirPath\Filename.ext. Use for example GetFileNameFromPath(openFileDialog1.FileName)
		internal string GetFileNameFromPath(string TempPathWithFile)
		{
			// Null and empty input come back unchanged.
			if (string.IsNullOrEmpty(TempPathWithFile))
			{
				return TempPathWithFile;
			}
			// A path that ends in a separator, such as "C:\Dir\", has no file name part and gives
			// an empty string.
			return System.IO.Path.GetFileName(TempPathWithFile);
		}

		//Returns null if no line is selected.
		//Returns it's value only if selected
		internal string GetProfileNameFrom_MAIN_LIST_Column2()
		{
			try
			{
				// Any exception, whether from a null CurrentCell or from a cell value that is not
				// a string, is caught and gives null.
				if (DataGridView_MAIN_LIST.CurrentCell.RowIndex > -1)
				{
					return (string)DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[2].Value;
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Replaces each character in the set \ / : ? * &lt; &gt; " | with "_". Spaces become "_"
		/// only when SpaceAccepted is true, so "A: B?" gives "A__B_" with true and "A_ B_" with
		/// false.
		/// </summary>
		internal string GetValidFileName(string FileNameToCompare, bool SpaceAccepted)
		{
			// Null and empty names are returned unchanged.
			if (string.IsNullOrEmpty(FileNameToCompare))
			{
				return FileNameToCompare;
			}

			if (SpaceAccepted)
			{
				FileNameToCompare = FileNameToCompare.Replace(@" ", "_");
			}

			FileNameToCompare = FileNameToCompare.Replace(@"\", "_");
			FileNameToCompare = FileNameToCompare.Replace(@"/", "_");
			FileNameToCompare = FileNameToCompare.Replace(@":", "_");
			FileNameToCompare = FileNameToCompare.Replace(@"?", "_");
			FileNameToCompare = FileNameToCompare.Replace(@"*", "_");
			FileNameToCompare = FileNameToCompare.Replace(@"<", "_");
			FileNameToCompare = FileNameToCompare.Replace(@">", "_");
			FileNameToCompare = FileNameToCompare.Replace(@"""", "_"); //"
			FileNameToCompare = FileNameToCompare.Replace(@"|", "_");
			return FileNameToCompare;
		}

		//Does not return a path ending with "\", except "\" for the application directory itself
		//Use for "Save directory of this file in profile"
		internal string MakePath_Relative_To_ApplicationDirectory(string LongPath)
		{
			string _Temp = string.Empty;
			LongPath = Strings.Trim(LongPath);

			if (string.IsNullOrEmpty(LongPath))
			{
				//no path so return this!
				return string.Empty;
			}

			if (LongPath == "\\")
			{
				//relative already return as is
				return LongPath;
			}

			// _Temp keeps the input without its trailing separator, and this becomes the result
			// when none of the cases below replaces it.
			_Temp = RemoveBackSlashFromPathEnd(LongPath);
			// Comparisons below use LongPath as changed by InFolderForm against
			// ApplicationDirectory.
			LongPath = InFolderForm(_Temp, ApplicationDirectory);

			//the application directory itself becomes "\"
			if (LongPath.ToLower() == ApplicationDirectory.ToLower())
			{
				return @"\";
			}

			//no drive letter and no Unix root: already relative, make it begin with "\"
			if (LongPath.Contains(":") == false && !LongPath.StartsWith("/"))
			{
				if (LongPath.StartsWith(@"\") == false)
				{
					_Temp = @"\" + LongPath;
				}
				return _Temp;
			}

			/*
			Return as relative if

			FolderHostingPGX = D:\ProgrammX
			FolderToCompare = D:\ProgrammX\Games

			"D:\ProgrammX\Games" return "\Games" as relative path, leading is BackSlash

			Otherwise the full path is returned
			*/

			try
			{
				// The prefix check ignores case. If LongPath is shorter than ApplicationDirectory,
				// Substring throws; the catch leaves _Temp as the full path.
				if (LongPath.Substring(0, ApplicationDirectory.Length).ToLower() == ApplicationDirectory.ToLower())
				{
					if (LongPath.Length - ApplicationDirectory.Length > 0)
					{
						// The start index works out to ApplicationDirectory.Length, so this is the
						// tail after the prefix. It is accepted only if it starts with "\": with
						// ApplicationDirectory "D:\App", "D:\Apps\X" has the tail "s\X" and is
						// returned in full.
						if (LongPath.Substring(LongPath.Length - (LongPath.Length - ApplicationDirectory.Length)).Trim().Substring(0, 1) == @"\")
						{
							_Temp = LongPath.Substring(LongPath.Length - (LongPath.Length - ApplicationDirectory.Length)).Trim();
						}
					}
				}
			}
			catch
			{}

			// The relative or full result is returned without a trailing separator.
			_Temp = RemoveBackSlashFromPathEnd(_Temp);

			return _Temp;
		}

		/// <summary>
		/// Column k of the main list is named with translated string k + 24, for k = 0 to 28.
		/// UpdateFilterItems reads these names as its root node captions, so they should be set
		/// before it runs.
		/// </summary>
		internal void ProgramInitialization_CreateMainList_ColumnNames()
		{
			DataGridView_MAIN_LIST.Columns[0].Name = StringToBeTranslated[24];
			DataGridView_MAIN_LIST.Columns[1].Name = StringToBeTranslated[25];
			DataGridView_MAIN_LIST.Columns[2].Name = StringToBeTranslated[26];
			DataGridView_MAIN_LIST.Columns[3].Name = StringToBeTranslated[27];
			DataGridView_MAIN_LIST.Columns[4].Name = StringToBeTranslated[28];
			DataGridView_MAIN_LIST.Columns[5].Name = StringToBeTranslated[29];
			DataGridView_MAIN_LIST.Columns[6].Name = StringToBeTranslated[30];
			DataGridView_MAIN_LIST.Columns[7].Name = StringToBeTranslated[31];
			DataGridView_MAIN_LIST.Columns[8].Name = StringToBeTranslated[32];
			DataGridView_MAIN_LIST.Columns[9].Name = StringToBeTranslated[33];
			DataGridView_MAIN_LIST.Columns[10].Name = StringToBeTranslated[34];
			DataGridView_MAIN_LIST.Columns[11].Name = StringToBeTranslated[35];
			DataGridView_MAIN_LIST.Columns[12].Name = StringToBeTranslated[36];
			DataGridView_MAIN_LIST.Columns[13].Name = StringToBeTranslated[37];
			DataGridView_MAIN_LIST.Columns[14].Name = StringToBeTranslated[38];
			DataGridView_MAIN_LIST.Columns[15].Name = StringToBeTranslated[39];
			DataGridView_MAIN_LIST.Columns[16].Name = StringToBeTranslated[40];
			DataGridView_MAIN_LIST.Columns[17].Name = StringToBeTranslated[41];
			DataGridView_MAIN_LIST.Columns[18].Name = StringToBeTranslated[42];
			DataGridView_MAIN_LIST.Columns[19].Name = StringToBeTranslated[43];
			DataGridView_MAIN_LIST.Columns[20].Name = StringToBeTranslated[44];
			DataGridView_MAIN_LIST.Columns[21].Name = StringToBeTranslated[45];
			DataGridView_MAIN_LIST.Columns[22].Name = StringToBeTranslated[46];
			DataGridView_MAIN_LIST.Columns[23].Name = StringToBeTranslated[47];
			DataGridView_MAIN_LIST.Columns[24].Name = StringToBeTranslated[48];
			DataGridView_MAIN_LIST.Columns[25].Name = StringToBeTranslated[49];
			DataGridView_MAIN_LIST.Columns[26].Name = StringToBeTranslated[50];
			DataGridView_MAIN_LIST.Columns[27].Name = StringToBeTranslated[51];
			DataGridView_MAIN_LIST.Columns[28].Name = StringToBeTranslated[52];
		}

		/// <summary>
		/// Clears the check mark from all four "when profile is saved" menu choices.
		/// </summary>
		internal void ToolStripMenuItem_WhenProfileIsSaved()
		{
			ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunProgram.Checked = false;
			ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetup.Checked = false;
			ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetupIfPossibleElseRunProgram.Checked = false;
			ToolStripMenuItem_WIZARD_WhenProfileIsSaved_DoNothing.Checked = false;
		}

		/// <summary>
		/// Clears the check mark from all five "when wizard is done go to" menu choices.
		/// </summary>
		internal void ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_UncheckAllSubitems()
		{
			ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_GameList.Checked = false;
			ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Wizard.Checked = false;
			ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Profile.Checked = false;
			ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Gallery.Checked = false;
			ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Browser.Checked = false;
		}

		internal void TreeView_EXPLORER_ScanForAllDrives()
		{
			//This is equal to a refresh of the Combobox Drives, it's clear everything and than list the drives agains:

			ComboBox_EXPLORER_Drives.Items.Clear();

			// Three translated entries always occupy indexes 0 to 2; the drive roots returned by
			// DriveInfo.GetDrives, such as "C:\", follow from index 3.
			ComboBox_EXPLORER_Drives.Items.Add(StringToBeTranslated[21]);
			ComboBox_EXPLORER_Drives.Items.Add(StringToBeTranslated[22]);
			ComboBox_EXPLORER_Drives.Items.Add(StringToBeTranslated[23]);

			DriveInfo[] driveInfos = DriveInfo.GetDrives();

			foreach (DriveInfo driveInfo in driveInfos)
			{
				ComboBox_EXPLORER_Drives.Items.Add(driveInfo.Name);
			}

			try
			{
				// Reselects the remembered entry after the refresh; if it is no longer listed, for
				// example a removed drive, or the lookup throws, index 0 is selected.
				int ItemIsWhere = ComboBox_EXPLORER_Drives.Items.IndexOf(EXPLORER_RememberComboboxItemAfterRefreshing);
				if (ItemIsWhere < 0)
				{
					ComboBox_EXPLORER_Drives.SelectedIndex = 0;
				}
				else
				{
					ComboBox_EXPLORER_Drives.SelectedIndex = ItemIsWhere;
				}
			}
			catch
			{
				ComboBox_EXPLORER_Drives.SelectedIndex = 0;
			}

			// The four Explorer actions for profiles are disabled after every rescan.
			ToolStripMenuItem_EXPLORER_Listview_NewProfile.Enabled = false;
			ToolStripMenuItem_EXPLORER_Listview_Launch.Enabled = false;
			ToolStripMenuItem_EXPLORER_NewProfile.Enabled = false;
			ToolStripMenuItem_EXPLORER_Launch.Enabled = false;
		}

		/// <summary>
		/// Rebuilds TreeView_MainFilter and TreeView_ProfileFilter. Each root's Tag holds a main
		/// list column index and its Name is the key that AddSubTreeNodeIfTreeValueNotExists
		/// matches ("3", "14" to "19", "22").
		/// </summary>
		internal void UpdateFilterItems()
		{
			int i = 0;

			//Temp data variables
			string st_Tag03 = null;
			string st_tag15 = null;
			string st_tag16 = null;
			string st_tag17 = null;
			string st_tag18 = null;
			string st_tag19 = null;
			string st_tag22 = null;
			string st_14 = null;

			// BeginUpdate on both trees stops redrawing while they are cleared and refilled; the
			// EndUpdate calls at the end resume it.
			TreeView_MainFilter.BeginUpdate();
			TreeView_ProfileFilter.BeginUpdate();

			TreeView_MainFilter.Nodes.Clear();
			TreeView_ProfileFilter.Nodes.Clear();

			////////////////////////////////////////////////////////////
			//ALL GAMES MAIN TAB
			////////////////////////////////////////////////////////////
			TreeNode rootNode = new TreeNode(TabPage_All_Games.Text);
			TreeNode newNode = null;
			// The "all games" root is the exception to the key rule: its Tag is 1 while its Name
			// is "0", the fallback selection key below.
			rootNode.Tag = 1;
			rootNode.Name = "0";
			TreeView_MainFilter.Nodes.Add(rootNode);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			////////////////////////////////////////////////////////////
			//ALL GAMES
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//GROUPS TAB
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[20].Name);
			// The groups root takes its caption from column 20 but gets the Name "1", so no
			// column-keyed sub-node lookup matches it.
			rootNode.Tag = 20;
			rootNode.Name = "1";
			TreeView_MainFilter.Nodes.Add(rootNode);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//OS VERSION TAB
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[3].Name);
			rootNode.Tag = 3;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//HIGHLIGHTTEXT
			////////////////////////////////////////////////////////////

			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[14].Name);
			rootNode.Tag = 14;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);

			// This first child, with translated text 66, is added before cloning, so the copy in
			// TreeView_ProfileFilter starts with it as well.
			AddSubTreeNode(rootNode, StringToBeTranslated[66], (int)rootNode.Tag);
			// TreeNode.Clone copies the node with its children as they are now; children added to
			// rootNode afterwards do not appear in the copy by this path.
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			/////HIGHLIGHTTEXT SUBITEMS IS FILLED IN US AND SET THE NAME FOR EASY MATCH

			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//SOUND SYSTEM
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[15].Name);
			rootNode.Tag = 15;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);
			AddSubTreeNode(rootNode, StringToBeTranslated[66], (int)rootNode.Tag);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			/////SOUND SYSTEM ITEMS IS FILLED IN US AND SET THE NAME FOR EASY MATCH
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//EMULATION IS
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[16].Name);
			rootNode.Tag = 16;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);
			AddSubTreeNode(rootNode, StringToBeTranslated[66], (int)rootNode.Tag);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			/////EMULATION IS ITEMS IS FILLED IN US AND SET THE NAME FOR EASY MATCH
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//ADLIB
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[17].Name);
			rootNode.Tag = 17;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);
			AddSubTreeNode(rootNode, StringToBeTranslated[66], (int)rootNode.Tag);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			/////ADLIB ITEMS IS FILLED IN US AND SET THE NAME FOR EASY MATCH
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//SOUND BLASTER
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[18].Name);
			rootNode.Tag = 18;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);
			AddSubTreeNode(rootNode, StringToBeTranslated[66], (int)rootNode.Tag);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			/////SOUND BLASTER ITEMS IS FILLED IN US AND SET THE NAME FOR EASY MATCH
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//COLUMN 19
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[19].Name);
			rootNode.Tag = 19;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);
			AddSubTreeNode(rootNode, StringToBeTranslated[66], (int)rootNode.Tag);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			////////////////////////////////////////////////////////////

			////////////////////////////////////////////////////////////
			//PROFILE IS ACTIVATED WITH KEY
			////////////////////////////////////////////////////////////
			rootNode = new TreeNode(DataGridView_MAIN_LIST.Columns[22].Name);
			rootNode.Tag = 22;
			rootNode.Name = Convert.ToString(rootNode.Tag);
			TreeView_MainFilter.Nodes.Add(rootNode);

			AddSubTreeNode(rootNode, StringToBeTranslated[66], (int)rootNode.Tag);
			newNode = (TreeNode)rootNode.Clone();
			TreeView_ProfileFilter.Nodes.Add(newNode);
			////////////////////////////////////////////////////////////

			for (i = 0; i <= DataGridView_MAIN_LIST.Rows.Count - 1; i++)
			{
				// Each row's values in columns 3, 14 to 19 and 22 are offered to the roots with
				// the matching key; the called method's name says only values not already present
				// are added.
				st_Tag03 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[3].Value);
				AddSubTreeNodeIfTreeValueNotExists("3", st_Tag03);

				st_14 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[14].Value);
				AddSubTreeNodeIfTreeValueNotExists("14", st_14);

				st_tag15 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[15].Value);
				AddSubTreeNodeIfTreeValueNotExists("15", st_tag15);

				st_tag16 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[16].Value);
				AddSubTreeNodeIfTreeValueNotExists("16", st_tag16);

				st_tag17 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[17].Value);
				AddSubTreeNodeIfTreeValueNotExists("17", st_tag17);

				st_tag18 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[18].Value);
				AddSubTreeNodeIfTreeValueNotExists("18", st_tag18);

				st_tag19 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[19].Value);
				AddSubTreeNodeIfTreeValueNotExists("19", st_tag19);

				//ACTIVATED WITH ACTIVATEDWITHKEY
				st_tag22 = Convert.ToString(DataGridView_MAIN_LIST.Rows[i].Cells[22].Value);
				AddSubTreeNodeIfTreeValueNotExists("22", st_tag22);

				st_Tag03 = null;
				st_tag15 = null;
				st_tag16 = null;
				st_tag17 = null;
				st_tag18 = null;
				st_tag19 = null;
				st_tag22 = null;
				st_14 = null;
			}

			// Setting TreeViewNodeSorter makes each tree sort its nodes with NodeSorter, after all
			// values have been added.
			TreeView_MainFilter.TreeViewNodeSorter = new NodeSorter();
			TreeView_ProfileFilter.TreeViewNodeSorter = new NodeSorter();

			TreeNode current = null;
			try
			{
				// The main tree's Tag holds the Name of the root to reselect. If reading it
				// throws, the "all games" root, named "0", is selected instead.
				current = TreeView_MainFilter.Nodes[(string)TreeView_MainFilter.Tag];
				TreeView_MainFilter.SelectedNode = (TreeNode)current;
			}
			catch
			{
				try
				{
					current = TreeView_MainFilter.Nodes[Convert.ToString(0)];
					TreeView_MainFilter.SelectedNode = (TreeNode)current;
				}
				catch
				{}
			}

			////////////////////////////////////////////////////////////
			TreeView_MainFilter.EndUpdate();
			TreeView_ProfileFilter.EndUpdate();
		}
	}
}
