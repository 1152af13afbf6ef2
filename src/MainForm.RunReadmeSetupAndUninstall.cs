using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Diagnostics;

namespace ValviLix
{
    public partial class MainForm
    {
		/// <summary>
		/// Opens the selected profile's readme with the viewer chosen in the options. A null or
		/// empty argument falls back to the path in column 13 of the current row. The current
		/// directory is switched to the readme's folder so that the file can be started by its bare
		/// name, and it is restored at the end because every failure in between is swallowed.
		/// </summary>
		private void PrepareReadmeFileToRun(string ReadMePathFileName = null)
		{
			string ReadmePathName = null;

			if (IsSelectedSomeProfile(true) == false) {
				return;
			}

			try {
				switch (ReadMePathFileName) {
					case "":
					case null:
						ReadmePathName = Get_MAIN_LIST_CurrentCellValueFromColumn(13, -1);
						try {
							// Failure to change the directory is ignored, and the readme is then
							// looked up relative to whatever directory is current.
							Directory.SetCurrentDirectory(GetPathFromPathWithFileName(ReadmePathName));
						} catch {
						}
						break;
					default:
						try {
							Directory.SetCurrentDirectory(GetPathFromPathWithFileName(ReadMePathFileName));
						} catch {
						}

						ReadmePathName = ReadMePathFileName;
						break;
				}

				// The single & evaluates both sides, so the GCON lookup always runs.
				if ((!string.IsNullOrEmpty(GetGconFileNameFrom_MAIN_LIST_Column1()) & !string.IsNullOrEmpty(ReadmePathName) == true)) {
					// 0 means no viewer option is set, and nothing opens. If several radio buttons
					// report Checked, the later check wins.
					byte OPTIONS_ReadmeViewer__WhichProgramToOpenWith = 0;
					// 0 ("don't show anything") is kept whenever the fallback checkbox is off, so
					// an unassociated file then opens nothing.
					byte OPTIONS_ReadmeViewer__WhichProgramToOpenWith__AssociatedProgramWithFileType_NOAssociatedProgramExists = 0;

					if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType.Checked) {
						OPTIONS_ReadmeViewer__WhichProgramToOpenWith = 1;
					}

					if (this.RadioButton_OPTIONS_ReadmeViewer_UseNotepad.Checked) {
						OPTIONS_ReadmeViewer__WhichProgramToOpenWith = 2;
					}

					if (this.RadioButton_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Checked) {
						OPTIONS_ReadmeViewer__WhichProgramToOpenWith = 3;
					}

					if (this.CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Checked) {
						if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENASATEXTFILE.Checked) {
							OPTIONS_ReadmeViewer__WhichProgramToOpenWith__AssociatedProgramWithFileType_NOAssociatedProgramExists = 1;
						}
						if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENWITHNOTEPAD.Checked) {
							OPTIONS_ReadmeViewer__WhichProgramToOpenWith__AssociatedProgramWithFileType_NOAssociatedProgramExists = 2;
						}
						if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENWITHCUSTOMPROGRAM.Checked) {
							OPTIONS_ReadmeViewer__WhichProgramToOpenWith__AssociatedProgramWithFileType_NOAssociatedProgramExists = 3;
						}
					}


					ProcessStartInfo ProcessStartInfo_NotepadInfo = new ProcessStartInfo();
					ProcessStartInfo_NotepadInfo.CreateNoWindow = false;
					// With UseShellExecute false, FileName must name an executable rather than a
					// document. Every branch below reuses this one instance and overwrites
					// FileName and Arguments before starting it.
					ProcessStartInfo_NotepadInfo.UseShellExecute = false;
					ProcessStartInfo_NotepadInfo.FileName = "";
					ProcessStartInfo_NotepadInfo.WindowStyle = ProcessWindowStyle.Normal;
					ProcessStartInfo_NotepadInfo.Arguments = "";

					switch (OPTIONS_ReadmeViewer__WhichProgramToOpenWith) {
						//Open with the associated program of the file type
						case 1:
							try {
								// A result containing "Error:" is taken to mean that no program is
								// associated with the file type. Process.Start(string) goes
								// through the shell, so the association opens the file even though
								// UseShellExecute is false on the shared start info.
								if (FindExecutable(GetFileNameFromPath(ReadmePathName)).Contains("Error:") == false) {
									Process Process_OpenViaAssociatedProgram = null;
									Process_OpenViaAssociatedProgram = Process.Start(GetFileNameFromPath(ReadmePathName));
								} else {
									switch (OPTIONS_ReadmeViewer__WhichProgramToOpenWith__AssociatedProgramWithFileType_NOAssociatedProgramExists) {
										case 0://Don't show anything
											break;
										case 1://Open as a text file
											try {
												//%1 is a placeholder
												string in_ = ((string)Registry.GetValue("HKEY_CLASSES_ROOT\\txtfile\\shell\\open\\command", null, null)).Replace("\"", null);
												if (in_.Contains(" %1")) {
													in_ = in_.Replace(" %1", null);
													ProcessStartInfo_NotepadInfo.FileName = in_;
													ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
													Process.Start(ProcessStartInfo_NotepadInfo);
												} else {
													ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
													ProcessStartInfo_NotepadInfo.FileName = in_;
													Process.Start(ProcessStartInfo_NotepadInfo);
												}
											} catch {//Just in case
												try {
													ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
													ProcessStartInfo_NotepadInfo.FileName = "notepad.exe";
													Process.Start(ProcessStartInfo_NotepadInfo);
												} catch {
												}
											}
											break;
										case 2://Open with "notepad.exe"
											try {
												ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
												ProcessStartInfo_NotepadInfo.FileName = "notepad.exe";
												Process.Start(ProcessStartInfo_NotepadInfo);
											} catch {
											}
											break;
										case 3://Open with custom program
											try {
												ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
												ProcessStartInfo_NotepadInfo.FileName = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text);
												Process.Start(ProcessStartInfo_NotepadInfo);
											}
											// Just in case.
											catch {
												try {
													ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
													ProcessStartInfo_NotepadInfo.FileName = "notepad.exe";
													Process.Start(ProcessStartInfo_NotepadInfo);
												} catch {
												}
											}
											break;
									}
								}
							} catch {
							}
							break;

						//Open with "notepad.exe"
						case 2:
							try {
								ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
								ProcessStartInfo_NotepadInfo.FileName = "notepad.exe";
								Process.Start(ProcessStartInfo_NotepadInfo);
							} catch {
							}
							break;

						//Custom program
						case 3:
							try {
								ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
								ProcessStartInfo_NotepadInfo.FileName = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text);
								Process.Start(ProcessStartInfo_NotepadInfo);
							}
							// Just in case.
							catch {
								try {
									ProcessStartInfo_NotepadInfo.Arguments = "\"" + GetFileNameFromPath(ReadmePathName) + "\"";
									ProcessStartInfo_NotepadInfo.FileName = "notepad.exe";
									Process.Start(ProcessStartInfo_NotepadInfo);
								} catch {
								}
							}
							break;
					}
				}
			} catch {
			}

			// This sits outside the try, so the directory is reset on every path that gets past
			// the profile check.
			Directory.SetCurrentDirectory(ApplicationDirectory);
		}

		/// <summary>
		/// Runs the profile's setup program. Windows profiles start it directly, and any other OS
		/// value runs it in DOSBox with a setup conf. When ButtonSaveAndRunNWasPressed is true, the
		/// caller has already saved, so compatibility settings and the conf rewrite are skipped.
		/// </summary>
		private void PrepareSetupFileToRun(bool ButtonSaveAndRunNWasPressed = false)
		{
			if (IsSelectedSomeProfile(true) == false) {
				return;
			}

			string SETUP_CONF_PROFILE_PATH_NAME = null;
			string SETUP_SETUPARGUMENTS = null;
			string GAME_GCON_CURRENT_CELL = null;

			// Comparisons below rely on this upper-case form: only "WINDOWS" or "WIN" count as
			// Windows.
			string GetOSRelatedVersionFromColum3  = GetOSVersionFrom_MAIN_LIST_Column3().ToUpper();

			try {
				//The 5h index is the setup cell
				GAME_GCON_CURRENT_CELL = Get_MAIN_LIST_CurrentCellValueFromColumn(5).ToString();

				if ((!string.IsNullOrEmpty(GetGconFileNameFrom_MAIN_LIST_Column1()) & !string.IsNullOrEmpty(GAME_GCON_CURRENT_CELL) == true)) {
					//WIN,WINDOWS
					if (GetOSRelatedVersionFromColum3 == "WINDOWS" | GetOSRelatedVersionFromColum3 == "WIN") {
						SETUP_SETUPARGUMENTS = Get_MAIN_LIST_CurrentCellValueFromColumn(8).ToString();
						// Compatibility is applied only on XP or later and only when not launched
						// by Save&Run.
						if (isRunningXPOrLater == true & ButtonSaveAndRunNWasPressed == false) {
							ApplyWindowsCompatibility(Get_MAIN_LIST_CurrentCellValueFromColumn(25).ToString());
						}
						RunWindowsApplication(GAME_GCON_CURRENT_CELL, SETUP_SETUPARGUMENTS, false);
					}
					//DOS and OTHER
					else {
						SETUP_CONF_PROFILE_PATH_NAME = ProfilesDirectory + "\\setup_conf\\setup_" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";
						//Conf file is read-only, use temp directory as an alternative
						if (new FileInfo(SETUP_CONF_PROFILE_PATH_NAME).IsReadOnly == true) {
							SETUP_CONF_PROFILE_PATH_NAME = Path.GetTempPath() + "\\setup_" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";
						}

						if (ButtonSaveAndRunNWasPressed == false) {
							// The conf is regenerated when it does not exist yet, or on every
							// launch if the option to save before launching is set.
							if ((!File.Exists(SETUP_CONF_PROFILE_PATH_NAME) | CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked == true)) {
								//When hitting Save&Run, it must not call PreparationToReadFromGconf()
								try {
									PreparationToReadFromGconf();
									SaveAll(GetOSRelatedVersionFromColum3, false, false, true);
								} catch {
									// If reading or saving the profile fails, nothing is launched.
									return;
								}
							}
						}

						//Give the SETUP_SETUPARGUMENTS to command line arguments to the DOS program
						//The 26h index is the showconsolecell cell
						if (Get_MAIN_LIST_CurrentCellValueFromColumn(26).ToString().Trim().ToLower() == "false") {
							// "-noconsole" is appended with no separator, so it follows the setup
							// arguments directly. It is added only when column 26 reads exactly
							// "false", ignoring case and surrounding spaces.
							SETUP_SETUPARGUMENTS = SETUP_SETUPARGUMENTS + "-noconsole";
						}

						RunDOSBOX(SETUP_CONF_PROFILE_PATH_NAME, SETUP_SETUPARGUMENTS);
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Same flow as setup, but driven by columns 6 and 9, and it always applies compatibility
		/// and regenerates the conf when needed. There is no Save&amp;Run path.
		/// </summary>
		private void PrepareUninstallFileToRun()
		{
			if (IsSelectedSomeProfile(true) == false) {
				return;
			}

			string UNINSTALL_CONF_PROFILE_PATH_NAME = null;
			string UNINSTALL_UNINSTALLARGUMENTS = null;
			string GAME_GCON_CURRENT_CELL = null;

			string GetOSRelatedVersionFromColum3  = GetOSVersionFrom_MAIN_LIST_Column3().ToUpper();

			try {
				//The 6h index is the uninstall cell
				GAME_GCON_CURRENT_CELL = Get_MAIN_LIST_CurrentCellValueFromColumn(6).ToString();

				if ((!string.IsNullOrEmpty(GetGconFileNameFrom_MAIN_LIST_Column1()) & !string.IsNullOrEmpty(GAME_GCON_CURRENT_CELL) == true)) {
					//WIN,WINDOWS
					if (GetOSRelatedVersionFromColum3 == "WINDOWS" | GetOSRelatedVersionFromColum3 == "WIN") {
						UNINSTALL_UNINSTALLARGUMENTS = Get_MAIN_LIST_CurrentCellValueFromColumn(9).ToString();
						if (isRunningXPOrLater == true) {
							ApplyWindowsCompatibility(Get_MAIN_LIST_CurrentCellValueFromColumn(25).ToString());
						}
						RunWindowsApplication(GAME_GCON_CURRENT_CELL, UNINSTALL_UNINSTALLARGUMENTS, false);
					}
					//DOS and OTHER
					else {
						//Column 27 = Uninstall executable was detected
						string The6thColumn_UninstallExecutableFound = Get_MAIN_LIST_CurrentCellValueFromColumn(27).ToString().ToLower();
						// A DOS profile whose uninstall executable was detected (column 27 "true")
						// is run as a Windows program instead of through DOSBox.
						if (The6thColumn_UninstallExecutableFound == "true") {
							UNINSTALL_UNINSTALLARGUMENTS = Get_MAIN_LIST_CurrentCellValueFromColumn(9).ToString();
							if (isRunningXPOrLater == true) {
								ApplyWindowsCompatibility(Get_MAIN_LIST_CurrentCellValueFromColumn(25).ToString());
							}
							RunWindowsApplication(GAME_GCON_CURRENT_CELL, UNINSTALL_UNINSTALLARGUMENTS, false);
						} else {

							UNINSTALL_CONF_PROFILE_PATH_NAME = ProfilesDirectory + "\\uninstall_conf\\uninstall_" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";

							//Conf file is read-only, use temp directory as an alternative
							if (new FileInfo(UNINSTALL_CONF_PROFILE_PATH_NAME).IsReadOnly == true) {
								UNINSTALL_CONF_PROFILE_PATH_NAME = Path.GetTempPath() + "\\uninstall_" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf";
							}

							if ((!File.Exists(UNINSTALL_CONF_PROFILE_PATH_NAME) | CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked == true)) {
								try {
									PreparationToReadFromGconf();
									// The extra flag position differs from the setup call;
									// SaveAll's parameters decide which conf is written.
									SaveAll(GetOSRelatedVersionFromColum3, false, false, false, true);
								} catch {
									return;
								}
							}

							//Give the UNINSTALL_UNINSTALLARGUMENTS to command line arguments to the DOS program
							//The 26h index is the showconsolecell cell
							if (Get_MAIN_LIST_CurrentCellValueFromColumn(26).ToString().Trim().ToLower() == "false") {
								UNINSTALL_UNINSTALLARGUMENTS = UNINSTALL_UNINSTALLARGUMENTS + "-noconsole";
							}

							RunDOSBOX(UNINSTALL_CONF_PROFILE_PATH_NAME, UNINSTALL_UNINSTALLARGUMENTS);
						}
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Clearing first matters: the text-changed handler touches the undo state, so the state is
		/// reset only after the box is empty. The box then starts with no undo history.
		/// </summary>
		private void PROFILE_DOSBOX_ATTHEEND_Clear()
		{
			//Clear the text box and then do all code below, because there is a function that is cleared after text changes.
			TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Clear();

			//It's no changes. If user clears box, no need to allow him to remobe modification from here, instead of going back to
			//"Edit->Undo".
			UndoIsGreaterThanUndoArray_AtTheEnd = false;
			UndoOrRedoIsUpdatingText_AtTheEnd = false;
			UndoArrayIsFilledUp_AtTheEnd = false;
			UndoButtonWasPressed_AtTheEnd = false;
			// Index 1 and stop point 2 are the reset values that the undo code starts from. The
			// same values are used for all three boxes.
			UndoIndex_AtTheEnd = 1;
			UndoStopPoint_AtTheEnd = 2;
			//It fixes the bug by clearing the text boxes, when Singleline=false.
			UndoText_AtTheEnd = null;
			//The last index is adding one, because Redo System gets the next index.
			int iUndoTextMaxIndexValue_AtTheEnd = 54;
			// Holds 54 entries, one more than the usable undo steps, because Redo reads the next
			// index.
			UndoText_AtTheEnd = new string[iUndoTextMaxIndexValue_AtTheEnd];

			//Disable Undo/Redo buttons
			UndoButtonIsEnabled(false);
			RedoButtonIsEnabled(false);
		}

		/// <summary>
		/// Same reset as the AtTheEnd box, applied to the autoexec box and its own undo fields.
		/// </summary>
		private void PROFILE_DOSBOX_AUTOEXEC_Clear()
		{
			//Clear the text box and then do all code below, because there is a function that is cleared after text changes.
			TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Clear();

			//It's no changes. If user clears box, no need to allow him to remobe modification from here, instead of going back to
			//"Edit->Undo".
			UndoIsGreaterThanUndoArray_Autoexec = false;
			UndoOrRedoIsUpdatingText_Autoexec = false;
			UndoArrayIsFilledUp_Autoexec = false;
			UndoButtonWasPressed_Autoexec = false;
			UndoIndex_Autoexec = 1;
			UndoStopPoint_Autoexec = 2;
			//It fixes the bug by clearing the text boxes, when Singleline=false.
			UndoText_Autoexec = null;
			//The last index is adding one, because Redo System gets the next index.
			int iUndoTextMaxIndexValue_Autoexec = 54;
			UndoText_Autoexec = new string[iUndoTextMaxIndexValue_Autoexec];

			//Disable Undo/Redo buttons
			UndoButtonIsEnabled(false);
			RedoButtonIsEnabled(false);
		}

		private void PROFILE_DOSBOX_AUTOEXEC_Form1_Load(object sender, EventArgs e)
		{
			// The autoexec buttons and undo/redo start disabled until there is content to act on.
			Button_PROFILE_DOSBOX_AUTOEXEC_SaveAs.Enabled = false;
			Button_PROFILE_DOSBOX_AUTOEXEC_Clear.Enabled = false;
			Button_PROFILE_DOSBOX_AUTOEXEC_LoadFile.Enabled = false;
			UndoButtonIsEnabled(false);
			RedoButtonIsEnabled(false);
		}

		/// <summary>
		/// Same reset as the AtTheEnd box, applied to the DOS variables box and its own undo
		/// fields.
		/// </summary>
		private void PROFILE_DOSBOX_DOSVARIABLES_Clear()
		{
			//Clear the text box and then do all code below, because there is a function that is cleared after text changes.
			TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Clear();

			//It's no changes. If user clears box at profile window, no need to allow him to remobe modification from here, instead of going back to
			//"Edit->Undo".
			UndoIsGreaterThanUndoArray_DosVariables = false;
			UndoOrRedoIsUpdatingText_DosVariables = false;
			UndoArrayIsFilledUp_DosVariables = false;
			UndoButtonWasPressed_DosVariables = false;
			UndoIndex_DosVariables = 1;
			UndoStopPoint_DosVariables = 2;
			//It fixes the bug by clearing the text boxes, when Singleline=false.
			UndoText_DosVariables = null;
			//The last index is adding one, because Redo System gets the next index.
			int iUndoTextMaxIndexValue_DosVariables = 54;
			UndoText_DosVariables = new string[iUndoTextMaxIndexValue_DosVariables];

			//Disable Undo/Redo buttons
			UndoButtonIsEnabled(false);
			RedoButtonIsEnabled(false);
		}

		//After you've added and sort the main list columns, use: DataGridViewColumn.DisplayIndex Property
		//Do not forget that the first index is 0 (for example 0,1,2 = 3 columns).
		private void ProgramInitialization_CreateMainList()
		{
			//Generating the columns
			DataGridView_MAIN_LIST.ColumnCount = 40;
			// The grid has 40 columns in total; data is addressed by column index elsewhere, so
			// indexes must not shift.
			DataGridView_MAIN_LIST.ColumnHeadersVisible = true;
			//Hide the extra columns
			for (int i = 30; i <= DataGridView_MAIN_LIST.ColumnCount - 1; i++) {
				// Columns 30–39 are always hidden; the individual lines below hide selected
				// columns under 30.
				DataGridView_MAIN_LIST.Columns[i].Visible = false;
			}

			//And hide the ones we want.
			//GCON
			DataGridView_MAIN_LIST.Columns[0].Visible = false;
			//Profile Title
			DataGridView_MAIN_LIST.Columns[1].Visible = false;
			//DOS bat file content
			DataGridView_MAIN_LIST.Columns[4].Visible = false;
			//Normal setup
			DataGridView_MAIN_LIST.Columns[5].Visible = false;
			//Uninstall
			DataGridView_MAIN_LIST.Columns[6].Visible = false;
			//External game command after exit program
			//Undo array length
			DataGridView_MAIN_LIST.Columns[7].Visible = false;
			//setup arguments
			DataGridView_MAIN_LIST.Columns[8].Visible = false;
			//uninstall arguments
			DataGridView_MAIN_LIST.Columns[9].Visible = false;
			//Gconf/DOSBox?
			DataGridView_MAIN_LIST.Columns[11].Visible = false;
			//DOSBox
			DataGridView_MAIN_LIST.Columns[12].Visible = false;
			//Row color
			DataGridView_MAIN_LIST.Columns[13].Visible = false;
			//Text color
			DataGridView_MAIN_LIST.Columns[23].Visible = false;
			//Use high priotrity?
			DataGridView_MAIN_LIST.Columns[24].Visible = false;
			//Windows Compatibility, max visibile: 24
			DataGridView_MAIN_LIST.Columns[25].Visible = false;
			//Hide console
			DataGridView_MAIN_LIST.Columns[26].Visible = false;
			//Uninstall executable exists
			DataGridView_MAIN_LIST.Columns[27].Visible = false;
			//It's version and NOT the path
			DataGridView_MAIN_LIST.Columns[28].Visible = false;


			//YOU load names to the array.
			ProgramInitialization_CreateMainList_ColumnNames();

			//Sort it
			DataGridView_MAIN_LIST.Columns[0].DisplayIndex = 0;
			// Each display index equals the column index, so on-screen order matches the data
			// order for columns 0–28.
			DataGridView_MAIN_LIST.Columns[1].DisplayIndex = 1;
			DataGridView_MAIN_LIST.Columns[2].DisplayIndex = 2;
			DataGridView_MAIN_LIST.Columns[3].DisplayIndex = 3;
			DataGridView_MAIN_LIST.Columns[4].DisplayIndex = 4;
			DataGridView_MAIN_LIST.Columns[5].DisplayIndex = 5;
			DataGridView_MAIN_LIST.Columns[6].DisplayIndex = 6;
			DataGridView_MAIN_LIST.Columns[7].DisplayIndex = 7;
			DataGridView_MAIN_LIST.Columns[8].DisplayIndex = 8;
			DataGridView_MAIN_LIST.Columns[9].DisplayIndex = 9;
			DataGridView_MAIN_LIST.Columns[10].DisplayIndex = 10;
			DataGridView_MAIN_LIST.Columns[11].DisplayIndex = 11;
			DataGridView_MAIN_LIST.Columns[12].DisplayIndex = 12;
			DataGridView_MAIN_LIST.Columns[13].DisplayIndex = 13;
			DataGridView_MAIN_LIST.Columns[14].DisplayIndex = 14;
			DataGridView_MAIN_LIST.Columns[15].DisplayIndex = 15;
			DataGridView_MAIN_LIST.Columns[16].DisplayIndex = 16;
			DataGridView_MAIN_LIST.Columns[17].DisplayIndex = 17;
			DataGridView_MAIN_LIST.Columns[18].DisplayIndex = 18;
			DataGridView_MAIN_LIST.Columns[19].DisplayIndex = 19;
			DataGridView_MAIN_LIST.Columns[20].DisplayIndex = 20;
			DataGridView_MAIN_LIST.Columns[21].DisplayIndex = 21;
			DataGridView_MAIN_LIST.Columns[22].DisplayIndex = 22;
			DataGridView_MAIN_LIST.Columns[23].DisplayIndex = 23;
			DataGridView_MAIN_LIST.Columns[24].DisplayIndex = 24;
			DataGridView_MAIN_LIST.Columns[25].DisplayIndex = 25;
			DataGridView_MAIN_LIST.Columns[26].DisplayIndex = 26;
			DataGridView_MAIN_LIST.Columns[27].DisplayIndex = 27;
			DataGridView_MAIN_LIST.Columns[28].DisplayIndex = 28;
			DataGridView_MAIN_LIST.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Full-row single selection keeps the idea of "the current row" unambiguous for the
			// cell lookups used by the launch methods.
			DataGridView_MAIN_LIST.MultiSelect = false;
			DataGridView_MAIN_LIST.BackgroundColor = DataGridView_MAIN_LIST.DefaultCellStyle.BackColor;
			DataGridView_MAIN_LIST.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			DataGridView_MAIN_LIST.AutoResizeColumnHeadersHeight();
			DataGridView_MAIN_LIST.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);

			//Increasing the column header height
			DataGridView_MAIN_LIST.ColumnHeadersHeight = DataGridView_MAIN_LIST.ColumnHeadersHeight + 16;

			//It was the light gray color by default
			DataGridView_MAIN_LIST.GridColor = Color.LightGray;
		}
    }
}
