/*
 * Saves the selected profile from the form's controls. SaveAll writes the .gcon file and, for
 * non-Windows programs, the main, setup and uninstall .conf files; on a rename it gives the old
 * files a temporary extension, then deletes them on success or restores them on failure. SaveAs
 * writes one .gcon, or with filter index 2 a template without a program file, to a name picked in
 * a save dialog. SaveConf_Mounting turns the DOS version, network, keyboard, mixer, memory and
 * drive settings into the text of an autoexec section, ending with a program-start block from
 * SaveConf_ProgramStart. SaveAll raises TemporaryDoNotLoadGconFile while it works, and clears the
 * DOS32A checkbox around the setup and uninstall writes because SaveConf_Mounting reads that
 * checkbox.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
	public partial class MainForm
	{
		/// <summary>
		/// Returns true only when the .gcon file was written. With SaveGcon false it may still
		/// write the .conf, setup and uninstall files as the other flags say, but it returns false.
		/// An OS of "WINDOWS" or "WIN", in any letter case, stops the save after the .gcon.
		/// </summary>
		private bool SaveAll(string OS, bool SaveGcon = true, bool SaveConf = true, bool SaveSetup = true, bool saveUninstall = true)
		{
			// When no profile is selected or the form is still loading, nothing is written and
			// TemporaryDoNotLoadGconFile keeps its value.
			if (!IsSelectedSomeProfile(true) || FormIsLoading_DisableMSGBox == true) return false;

			// Stays raised for the whole save and is lowered just before the return, so other code
			// that checks it sees a save in progress.
			TemporaryDoNotLoadGconFile = true;

			// While saving, the window can't be maximized or minimized, and the close item of its
			// system menu is greyed out through the Win32 MF_DISABLED flag.
			MaximizeBox = false;
			MinimizeBox = false;
			IntPtr SysMenu = GetSystemMenu(Handle, false);
			const uint MF_DISABLED = 0x2;
			EnableMenuItem(SysMenu, SC_CLOSE, MF_DISABLED);

			// These are the folders for the three .conf kinds under ProfilesDirectory. The
			// SaveGcon-false branch below builds the same paths inline.
			string ConfPath = ProfilesDirectory + "\\" + "conf";
			string SetupPath = ProfilesDirectory + "\\" + "setup_conf";
			string UninstallPath = ProfilesDirectory + "\\" + "uninstall_conf";

			// Kept so the checkbox can be set back after each setup or uninstall write clears it.
			bool WasCheckedDOS32A = CheckBox_PROFILE_MEMORY_DOS32A.Checked;

			string Filename = string.Empty;
			// Gets the selected row's profile name without its extension. If reading it throws,
			// the name stays empty.
			try { Filename = GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()); } catch { }
			// OldFilename keeps the name on disk before any rename. It is used for the backup, the
			// cleanup and the group update.
			string OldFilename = Filename;
			bool ChangeCaptures = false;
			bool IsRenamed = false;
			bool gconSaved = false;
			bool confSaved = false;
			bool setupSaved = false;
			bool uninstallSaved = false;

			// A rename happens only when the .gcon is being saved and the name box differs,
			// case-sensitively, from the current name. The old files first get a temporary
			// extension so they can be restored if the new save fails.
			if ((Filename != TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text) && SaveGcon) {
				ChangeFileExtensionsOfProfileFilesToTemporary(OldFilename + ".gcon", true);
				Filename = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text;

				// If a profile with the wanted name already exists,
				// GetNonExistingFileNameInDirectory supplies a free name and its extension is
				// stripped. The saved name can then differ from the name box.
				if (File.Exists(ProfilesDirectory + "\\" + Filename + ".gcon")) {
					Filename = GetNonExistingFileNameInDirectory(ProfilesDirectory + "\\" + Filename + ".gcon");
					Filename = GetFileNamePathWithoutFileNameExtension(Filename);
				}

				IsRenamed = true;

				// Compared, ignoring case, with the folder name that GetDirectoryNameFromPath
				// takes from the captures path in the form. On a match, the old captures folder is
				// moved to the new name after a successful save.
				if (Strings.LCase(Filename) == Strings.LCase(GetDirectoryNameFromPath(MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text))))
					ChangeCaptures = true;
			}

			// The .gcon is written first, and every .conf write in the next branch depends on its
			// result.
			if (SaveGcon) {
				gconSaved = SaveGconf(ProfilesDirectory, Filename + ".gcon", ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text, OS);
			}

			// The writes are chained. The main .conf needs the .gcon. The setup .conf needs the
			// main .conf and a setup program name. The uninstall .conf needs the setup .conf, an
			// uninstall name and RunInWindows off, so without a setup program no uninstall config
			// is written here.
			if (((Strings.UCase(OS) != "WINDOWS") && (Strings.UCase(OS) != "WIN")) && gconSaved) {
				confSaved = SaveGconf(ProfilesDirectory + "\\" + "conf", Filename + ".conf", ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text, OS);

				if (confSaved && (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text))) {
					// SaveConf_Mounting reads this checkbox to choose the DOS32A start. Clearing
					// it for just this call writes the setup config with a plain start, while the
					// main .conf keeps the user's setting; restoring it right after leaves the
					// form unchanged.
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = false;
					setupSaved = SaveGconf(SetupPath, "setup_" + Filename + ".conf", ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text, OS);
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = WasCheckedDOS32A;
				}

				if ((setupSaved && (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text))) && (!CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked)) {
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = false;
					uninstallSaved = SaveGconf(UninstallPath, "uninstall_" + Filename + ".conf", ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text, OS);
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = WasCheckedDOS32A;
				}
			} else if (SaveGcon == false) {
				if (SaveConf) {
					SaveGconf(ProfilesDirectory + "\\" + "conf", Filename + ".conf", ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text, OS);
				}
				
				if (SaveSetup && (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text))) {
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = false;
					SaveGconf(ProfilesDirectory + "\\" + "setup_conf", "setup_" + Filename + ".conf", ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text, OS);
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = WasCheckedDOS32A;
				}

				if (saveUninstall && (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text)) && (!CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked)) {
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = false;
					SaveGconf(ProfilesDirectory + "\\" + "uninstall_conf", "uninstall_" + Filename + ".conf", ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text, OS);
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = WasCheckedDOS32A;
				}
			}

			// The grid row, captures folder, template menu and groups are updated only after a
			// successful .gcon write.
			if (gconSaved) {
				string strOS = string.Empty;
				// Turns an item such as "DOS 6.22" into "6.22" by dropping the "DOS " prefix. Item 0
				// becomes "default".
				if (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex != 0)
					strOS = Strings.Right((Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem)), (Strings.Len((Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem))) - (Strings.Len("DOS "))));
				else
					strOS = "default";

				string WindowsVersionCompatibility = string.Empty;
				WindowsVersionCompatibility = GetWindowsCompatibilityRegistryString();

				// A failed move is ignored; the grid row still gets the captures path from the
				// form.
				if (ChangeCaptures) {
					try {
						// The old captures folder from column 28 keeps its parent folder and takes
						// the new profile name.
						Directory.Move((GetCapturesDirectoryFrom_MAIN_LIST_Column28()).ToString(), Directory.GetParent(GetCapturesDirectoryFrom_MAIN_LIST_Column28()) + "\\" + (Filename));
					}
					catch { }
				}

				// Copies the saved values into the selected row of the main list, so it matches
				// the files without a reload. Check boxes go in as lower-case "true" or "false".
				Update_DataGridViewCurrentCell_AfterSaving(null, Filename + ".gcon", TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text, OS,
				ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text, ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text, ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text, TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text, Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text,
				Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag), Convert.ToString(PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag), TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text,
				Convert.ToString(NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value), ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text, Strings.LCase(Convert.ToString(CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked)), ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text, ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text, richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text,
				(strOS),
				(WindowsVersionCompatibility),
				Strings.LCase(Convert.ToString(CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked)), Strings.LCase(Convert.ToString(CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked)),
				MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text));

				// The rename worked, so the temporary-extension copies of the old files are
				// deleted, and the template menu and groups move from the old name to the new one.
				if (IsRenamed) {
					RemoveProfileFilesFromDisk(OldFilename + ".gcon", ".temp");
					RemoveNewProfileTemplateMenuItems(OldFilename);
					AddNewProfileTemplateMenuItem(Filename);
					Update_Groups_AfterSavingOrRenaming(OldFilename, Filename);
				}
			} else if (SaveGcon && IsRenamed) {
				RemoveProfileFilesFromDisk(Filename + ".gcon", null);
				ChangeFileExtensionsOfProfileFilesToTemporary(OldFilename + ".gcon", false);
			}

			TemporaryDoNotLoadGconFile = false;

			return gconSaved;
		}

		/// <summary>
		/// Filterindex sets the dialog's starting filter and also picks the save that follows. A
		/// value of 2 writes a template into TemplatesDirectory under the chosen file name; any
		/// other value writes a full profile to the chosen folder. The branch follows the argument,
		/// not a filter picked in the dialog.
		/// </summary>
		private void SaveAs(byte Filterindex = 1)
		{
			SaveFileDialog_save.FileName = GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1());

			string os = GetOSVersionFrom_MAIN_LIST_Column3();
			// Column 3 holds the OS. Only an exact "DOS" gets filter text 70; anything else gets
			// 71.
			if (os == "DOS")
				SaveFileDialog_save.Filter = StringToBeTranslated[70];
			else
				SaveFileDialog_save.Filter = StringToBeTranslated[71];

			SaveFileDialog_save.FilterIndex = Filterindex;

			if (Filterindex == 2)
				SaveFileDialog_save.InitialDirectory = TemplatesDirectory;
			else
				SaveFileDialog_save.InitialDirectory = ApplicationDirectory;

			SaveFileDialog_save.DefaultExt = "gcon";

			// The chosen folder does not have to exist, and names with more than one dot keep
			// their whole extension.
			SaveFileDialog_save.CheckPathExists = false;
			SaveFileDialog_save.SupportMultiDottedExtensions = true;
			SaveFileDialog_save.Title = StringToBeTranslated[72];

			if (SaveFileDialog_save.ShowDialog() == DialogResult.OK) {
				string path = null;
				string filename = null;

				filename = GetFileNameFromPath(SaveFileDialog_save.FileName);
				path = GetPathFromPathWithFileName(SaveFileDialog_save.FileName);

				// For a template, the folder picked in the dialog is ignored and no program file
				// or parameters are passed.
				if (Filterindex == 2)
					SaveGconf(TemplatesDirectory, filename, null, null, GetOSVersionFrom_MAIN_LIST_Column3());
				else
					SaveGconf(path, filename, (ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text), TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text, GetOSVersionFrom_MAIN_LIST_Column3());
			}
		}

		/// <summary>
		/// Builds the autoexec body: the VER, IPXNET, KEYB, MIXER and LOADFIX lines collected in
		/// strIPXNET, the drive mounts, then the user's autoexec text and the program-start block.
		/// </summary>
		private string SaveConf_Mounting(bool IsPreview, string ExeFileWithPath, string ExeParameters = null)
		{
			// Always true, so each comparison with it below comes down to the checkbox being
			// checked.
			bool RadioButtonChecked = true;

			string strIPXNET = null;
			// Item 0 adds no VER line. Otherwise "DOS 6.22" becomes "6.22", and splitting at the
			// first dot gives "VER SET 6 22". If the text has no dot, InStr returns 0 and
			// Strings.Left gets a length of -1 and throws; the catch then leaves the VER line out.
			if (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex != 0) {
				try {
					string strOScomp = Strings.Right((Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem)), (Strings.Len(Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem)) - (Strings.Len("DOS "))));
					strIPXNET = strIPXNET + "VER SET " + Strings.Left(strOScomp, (Strings.InStr(strOScomp, ".") - 1)) + " " + Strings.Right(strOScomp, (Strings.Len(strOScomp) - Strings.InStr(strOScomp, "."))) + Environment.NewLine;
				} catch { }
			}

			// IPX lines need both the IPX box and the connection box. An empty client address is
			// replaced, in the text box itself, by the literal "address". Server mode writes
			// "IPXNET STARTSERVER <port>", client mode "IPXNET CONNECT <address> <port>", in lower
			// case.
			if (CheckBox_PROFILE_IPX_ipx.Checked == true && CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked == true) {
				if (TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text == string.Empty) TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text = "address";
				if (RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked == true) {
					if (RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked == RadioButtonChecked) strIPXNET = strIPXNET + "IPXNET STARTSERVER " + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_NETWORK_EstablishIpxConnection_Port.Value)) + Environment.NewLine;
				} else
					strIPXNET = strIPXNET + "IPXNET CONNECT " + Strings.LCase(TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text) + " " + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_NETWORK_EstablishIpxConnection_Port.Value)) + Environment.NewLine;
			}

			// When this box is checked, a KEYB line is written with the layout from the label and
			// the selected code page.
			if ((CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked == true) && (CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked == RadioButtonChecked))
				strIPXNET = strIPXNET + "KEYB " + Strings.LCase(Label_PROFILE_DOS_keyboardlayout_sign.Text) + " " + Strings.LCase(Convert.ToString(ComboBox_PROFILE_DOS_codepage_code.SelectedItem)) + Environment.NewLine;

			// Channel volumes are written only while this box is checked; the CD audio line after
			// this block does not depend on it.
			if (CheckBox_PROFILE_MIXER_nosound.Checked) {
				// A MIXER line is written only when at least one side is below its track bar
				// maximum. With a maximum of 100, left 80 and right 100 give "MIXER MASTER 80:100
				// /NOSHOW", while 100 and 100 write nothing.
				if (TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value < TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Maximum | TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value < TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Maximum)
					strIPXNET = strIPXNET + "MIXER MASTER " + TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value + ":" + TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value + " /NOSHOW" + Environment.NewLine;

				// Each further channel follows the same rule, but only when its own device box is
				// checked. The SB and FM lines depend on the boxes named sbtype_none and
				// mpu401_none.
				if (CheckBox_PROFILE_SPEAKER_disney.Checked) {
					if (TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value < TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Maximum | TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value < TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Maximum)
						strIPXNET = strIPXNET + "MIXER DISNEY " + TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value + ":" + TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value + " /NOSHOW" + Environment.NewLine;
				}

				if (CheckBox_PROFILE_SPEAKER_pcspeaker.Checked) {
					if (TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value < TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Maximum | TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value < TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Maximum)
						strIPXNET = strIPXNET + "MIXER SPKR " + TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value + ":" + TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value + " /NOSHOW" + Environment.NewLine;
				}

				if (CheckBox_PROFILE_GUS_gus.Checked) {
					if (TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value < TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Maximum | TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value < TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Maximum)
						strIPXNET = strIPXNET + "MIXER GUS " + TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value + ":" + TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value + " /NOSHOW" + Environment.NewLine;
				}

				if (CheckBox_PROFILE_SBLASTER_sbtype_none.Checked) {
					if (TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value < TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Maximum | TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value < TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Maximum)
						strIPXNET = strIPXNET + "MIXER SB " + TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value + ":" + TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value + " /NOSHOW" + Environment.NewLine;
				}

				if (CheckBox_PROFILE_MIDI_mpu401_none.Checked) {
					if (TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value < TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Maximum | TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value < TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Maximum)
						strIPXNET = strIPXNET + "MIXER FM " + TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value + ":" + TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value + " /NOSHOW" + Environment.NewLine;
				}
			}

			// CD audio uses the same below-maximum rule, whatever the sound boxes say.
			if (TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value < TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Maximum | TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value < TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Maximum)
				strIPXNET = strIPXNET + "MIXER CDAUDIO " + TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value + ":" + TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value + " /NOSHOW" + Environment.NewLine;

			// DriveLetterToGo is set by the first mount that holds the program. PathForDOS32A ends
			// up as the drive-switch and cd lines, FileForDOS32A as the program's short file name,
			// and MountExist marks a drive mounted here just for the program.
			string strMounts = null;
			string DriveLetterToGo = null;
			string PathForDOS32A = null;
			string FileForDOS32A = null;
			bool MountExist = false;

			// Every item's Tag, the full mount command, is copied into strMounts whether or not it
			// holds the program. The search for the program's drive ends once a letter is found.
			if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0) {
				byte qqq_i = 0;
				for (qqq_i = 0; qqq_i < ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count; qqq_i++) {
					// Only tags starting with "mount", in any case, are tried, and only while the
					// program path is not empty.
					if ((string.IsNullOrEmpty(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ExeFileWithPath)) == false) && (Strings.Left(Strings.LCase(Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[qqq_i].Tag)), Strings.Len("MOUNT")) == "mount") && (string.IsNullOrEmpty(DriveLetterToGo))) {
						// The program's DOS short path is split into file name and folder, and
						// trailing backslashes are cut from the folder.
						PathForDOS32A = GetDOSShortPath(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ExeFileWithPath));
						FileForDOS32A = GetFileNameFromPath(PathForDOS32A);
						PathForDOS32A = GetPathFromPathWithFileName(PathForDOS32A);
						while (Strings.Right(PathForDOS32A, 1) == "\\")
							PathForDOS32A = Strings.Left(PathForDOS32A, (Strings.Len(PathForDOS32A) - 1));

						string MountDirectory = GetDOSShortPath(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory((ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[qqq_i].SubItems[1]).Text));
						PathForDOS32A = GetDOSShortPath(PathForDOS32A);

						MountDirectory = RemoveBackSlashFromPathEnd(MountDirectory);
						PathForDOS32A = InFolderForm(PathForDOS32A, MountDirectory);
						// Both sides are DOS short paths, the exe's in the mount's own form. A
						// mount of C:\GAMES matches an exe under C:\GAMES\DOOM, and the remaining
						// \DOOM becomes the cd target.
						if (MountDirectory == Strings.Left(PathForDOS32A, Strings.Len(MountDirectory))) {
							// The letter is the character right after "MOUNT " in the upper-cased
							// tag, so a tag "mount d c:\games" gives "D".
							DriveLetterToGo = Strings.Trim(Strings.Mid(Strings.UCase(Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[qqq_i].Tag)), Strings.Len("MOUNT ") + 1, 1));
							// The mount folder is cut off and any leading backslashes removed. A
							// remainder "\DOOM" on drive D then gives the lines "D:", "cd D:\" and
							// "cd DOOM". An empty remainder, meaning the program sits in the mount
							// root, gives only the first two.
							PathForDOS32A = Strings.Right(PathForDOS32A, (Strings.Len(PathForDOS32A) - Strings.Len(MountDirectory)));
							if (!string.IsNullOrEmpty(PathForDOS32A)) {
								try {
									PathForDOS32A = RemoveBackSlashFromPathEnd(PathForDOS32A);
									while (Strings.Left(PathForDOS32A, 1) == "\\")
										PathForDOS32A = Strings.Right(PathForDOS32A, (Strings.Len(PathForDOS32A) - 1));

									PathForDOS32A = DriveLetterToGo + ":" + Environment.NewLine + "cd " + DriveLetterToGo + ":\\" + Environment.NewLine + "cd " + PathForDOS32A;
								} catch { }
							} else {
								PathForDOS32A = DriveLetterToGo + ":" + Environment.NewLine + "cd " + DriveLetterToGo + ":\\" + Environment.NewLine;
							}
						}
					}

					strMounts = strMounts + Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[qqq_i].Tag) + Environment.NewLine;
				}
			}

			// No mount holds the program. If the form lists hard-drive letters, the last one is
			// mounted on the program's folder after an echoed note. Otherwise only messages, a
			// pause and EXIT are written; with no drive letter set, no program-start block
			// follows.
			if (string.IsNullOrEmpty(DriveLetterToGo) && (string.IsNullOrEmpty(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ExeFileWithPath)) == false)) {
				if (ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 0) {
					strMounts = strMounts + Environment.NewLine;
					strMounts = strMounts + (Strings.Replace(StringToBeTranslated[75], "%1", GetFileNameFromPath(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text))) + Environment.NewLine;
					strMounts = strMounts + StringToBeTranslated[76] + Environment.NewLine;
					strMounts = strMounts + "@echo." + Environment.NewLine;
					strMounts = strMounts + Environment.NewLine;
					// MOUNT takes only the first character of the last letter item, while
					// DriveLetterToGo below takes the whole item in upper case.
					strMounts = strMounts + "MOUNT " + Strings.Left(Convert.ToString(ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items[(ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count) - 1]), 1) + " \"" + (GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ExeFileWithPath))) + "\" -t dir" + Environment.NewLine;
					// Tells the DOS32A branch below that the last letter is now taken by this
					// mount.
					MountExist = true;

					DriveLetterToGo = Strings.UCase((string)ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items[(ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count) - 1]);
					FileForDOS32A = GetFileNameFromPath(GetDOSShortPath(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ExeFileWithPath)));
					PathForDOS32A = DriveLetterToGo + string.Empty + Environment.NewLine + "cd " + DriveLetterToGo + "\\" + Environment.NewLine;
				} else {
					strMounts = strMounts + Environment.NewLine;
					strMounts = strMounts + (Strings.Replace(StringToBeTranslated[75], "%1", GetFileNameFromPath(ExeFileWithPath))) + Environment.NewLine;
					strMounts = strMounts + StringToBeTranslated[77] + Environment.NewLine;
					strMounts = strMounts + StringToBeTranslated[78] + Environment.NewLine;
					strMounts = strMounts + "@echo." + Environment.NewLine;
					strMounts = strMounts + "@pause" + Environment.NewLine;
					strMounts = strMounts + "EXIT" + Environment.NewLine;
					strMounts = strMounts + Environment.NewLine;
				}
			}

			// LOADFIX is added to strIPXNET, which comes before strMounts in the result, so the
			// line appears ahead of the mounts even though it is added after them here.
			if (CheckBox_PROFILE_MEMORY_LoadFIX.Checked && (CheckBox_PROFILE_MEMORY_LoadFIX.Checked == RadioButtonChecked))
				if (NumericUpDown_PROFILE_MEMORY_LoadFIX.Value > 0)
					strIPXNET = strIPXNET + "LOADFIX " + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_MEMORY_LoadFIX.Value)) + Environment.NewLine;

			// A program-start block is written only when the program has a drive. The DOS32A start
			// also needs that box enabled and checked and a program that is not a .bat or .cmd
			// file, compared in lower case.
			if ((string.IsNullOrEmpty(DriveLetterToGo) == false) && (string.IsNullOrEmpty(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ExeFileWithPath)) == false)) {
				string FreeDosDrive = null;
				string FreeDosFile = null;
				int qqq2_i = 0;
				if (CheckBox_PROFILE_MEMORY_DOS32A.Enabled && CheckBox_PROFILE_MEMORY_DOS32A.Checked && !(Strings.LCase(GetExtensionFromFilename(ExeFileWithPath)) == ".bat") && !(Strings.LCase(GetExtensionFromFilename(ExeFileWithPath)) == ".cmd")) {
					// Finds the first MOUNT whose folder is a prefix, ignoring case, of the short
					// path of FreeDosDirectory. Its letter becomes FreeDosDrive, and the rest of
					// the path plus "\dos32a.exe" becomes FreeDosFile. When FreeDosDirectory is
					// the mount root, FreeDosFile becomes "X:\dos32a.exe", with X being that
					// letter.
					for (qqq2_i = 0; (qqq2_i <= ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1); qqq2_i++) {
						if (Strings.Left(Strings.LCase((string)ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[qqq2_i].Tag), Strings.Len("MOUNT")) == "mount") {
							string MountDirectory = GetDOSShortPath(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory((ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[qqq2_i].SubItems[1]).Text));
							MountDirectory = RemoveBackSlashFromPathEnd(MountDirectory);

							if (Strings.LCase(MountDirectory) == Strings.LCase(Strings.Left(GetDOSShortPath(FreeDosDirectory), Strings.Len(MountDirectory))) && string.IsNullOrEmpty(FreeDosDrive)) {
								FreeDosDrive = Strings.Trim(Strings.Mid(Strings.UCase((string)ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[qqq2_i].Tag), Strings.Len("MOUNT ") + 1, 1));
								FreeDosFile = Strings.Right(GetDOSShortPath(FreeDosDirectory), (Strings.Len(GetDOSShortPath(FreeDosDirectory)) - Strings.Len(MountDirectory)));
								if (!string.IsNullOrEmpty(FreeDosFile)) {
									try {
										FreeDosFile = (FreeDosFile + "\\" + "dos32a.exe");
									} catch { }
								} else
									FreeDosFile = FreeDosDrive + ":\\dos32a.exe";
							}
						}
					}

					// No mount covers FreeDosDirectory, so a letter must be found for it. Without
					// a program mount the last letter is used; when the last one is taken by that
					// mount, the one before it is used, which needs at least two letters.
					if (string.IsNullOrEmpty(FreeDosDrive)) {
						if (((ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 0) && (!MountExist)) || (((ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 1) & (MountExist)))) {
							string FreeDosDriveSet = null;

							if (!MountExist)
								FreeDosDriveSet = Strings.Left(Convert.ToString(ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items[(ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count) - 1]), 1);
							else
								FreeDosDriveSet = Strings.Left(Convert.ToString(ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items[(ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count) - 2]), 1);

							// FreeDosDirectory is mounted as it stands, not as a short path.
							strMounts = strMounts + "MOUNT " + FreeDosDriveSet + " \"" + FreeDosDirectory + "\" -t dir" + Environment.NewLine;

							// In preview, the user's autoexec text is left out and the
							// program-start text goes to the ProgramStart box instead of the
							// result. Each branch below does the same.
							if (IsPreview == false) {
								strMounts = strMounts + TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text + Environment.NewLine;
							}
							if (IsPreview == false) {
								strMounts += SaveConf_ProgramStart("DOS32A.EXE CREATE A DRIVE", PathForDOS32A, FileForDOS32A, string.Empty, FreeDosDriveSet, ExeParameters);
							} else {
								TextBox_PROFILE_DOSBOX_AUTOEXEC_ProgramStart.Text = SaveConf_ProgramStart("DOS32A.EXE CREATE A DRIVE", PathForDOS32A, FileForDOS32A, string.Empty, FreeDosDriveSet, ExeParameters);
							}
						} else {
							// No letter is free for DOS32A. Messages 79, 77 and 80 are echoed, and
							// the start is built in the CAN NOT START mode with no DOS32A drive.
							strMounts = strMounts + Environment.NewLine;
							strMounts = strMounts + StringToBeTranslated[79] + Environment.NewLine;
							strMounts = strMounts + StringToBeTranslated[77] + Environment.NewLine;
							strMounts = strMounts + StringToBeTranslated[80] + Environment.NewLine;
							strMounts = strMounts + "@echo." + Environment.NewLine;
							strMounts = strMounts + Environment.NewLine;

							if (IsPreview == false) {
								strMounts = strMounts + TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text + Environment.NewLine;
							}
							if (IsPreview == false) {
								strMounts += SaveConf_ProgramStart("DOS32A.EXE CAN NOT START", PathForDOS32A, FileForDOS32A, string.Empty, string.Empty, ExeParameters);
							} else {
								TextBox_PROFILE_DOSBOX_AUTOEXEC_ProgramStart.Text = SaveConf_ProgramStart("DOS32A.EXE CAN NOT START", PathForDOS32A, FileForDOS32A, string.Empty, string.Empty, ExeParameters);
							}
						}
					} else {
						// An existing mount already reaches dos32a.exe, so FreeDosFile and
						// FreeDosDrive are passed on.
						if (IsPreview == false) {
							strMounts = strMounts + TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text + Environment.NewLine;
						}
						if (IsPreview == false) {
							strMounts += SaveConf_ProgramStart("DOS32A.EXE DRIVE WITH PATH TO DOS32A.EXE EXISTS", PathForDOS32A, FileForDOS32A, FreeDosFile, FreeDosDrive, ExeParameters);
						} else {
							TextBox_PROFILE_DOSBOX_AUTOEXEC_ProgramStart.Text = SaveConf_ProgramStart("DOS32A.EXE DRIVE WITH PATH TO DOS32A.EXE EXISTS", PathForDOS32A, FileForDOS32A, FreeDosFile, FreeDosDrive, ExeParameters);
						}
					}
				} else {
					// DOS32A is off or not enabled, or the program is a batch file, so a plain
					// start is built.
					if (IsPreview == false) {
						strMounts = strMounts + TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text + Environment.NewLine;
					}
					if (IsPreview == false) {
						strMounts += SaveConf_ProgramStart("NORMAL START", PathForDOS32A, FileForDOS32A, string.Empty, string.Empty, ExeParameters);
					} else {
						TextBox_PROFILE_DOSBOX_AUTOEXEC_ProgramStart.Text = SaveConf_ProgramStart("NORMAL START", PathForDOS32A, FileForDOS32A, string.Empty, string.Empty, ExeParameters);
					}
				}
			} else {
				// The program has no drive. Only the user's autoexec text is added, and in preview
				// nothing at all.
				if (IsPreview == false) {
					strMounts = strMounts + TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text + Environment.NewLine;
				}
			}

			// Either part may still be null. String concatenation treats null as empty, so when
			// there is nothing to write the result is an empty string.
			return strIPXNET + strMounts;
		}
	}
}
