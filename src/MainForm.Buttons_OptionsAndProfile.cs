/*
 * Handles the buttons of the options and profile pages of the main form. Each click either passes
 * work to a helper elsewhere in the form or uses one of the shared dialogs. For a dialog, the
 * handler picks a start folder from candidates that fall back until one exists, then writes the
 * chosen path into a control, usually made relative to the application or default game directory.
 * The autoexec buttons act on the editor named by the string SelectedAutoexecTextBox. For three
 * editors, each keeps a ring of saved texts that Undo and Redo move through with UndoIndex,
 * bounded by UndoStopPoint and the wrap and filled-up flags.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.CSharp;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using ValviLix.Properties;
using Microsoft.Win32;
using System.Security.Principal;
using System.Media;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		#region PROFILE OPTIONS - MAIN LIST - Buttons

		/// <summary>
		/// Moves the current column row one place up, then renumbers every row. Renumbering runs
		/// even when the top row is current and nothing moves.
		/// </summary>
		private void Button_OPTIONS_MainList_ColumnsVisibilty_ShiftUP_Click(object sender, EventArgs e)
		{
			var index = DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.CurrentRow.Index;
			DataGridViewRow RowToMove = null;

			// Row 0 can't go higher. The row is removed before it is inserted again at index - 1,
			// because a row that already belongs to the grid can't be inserted a second time. For
			// example, a current row at 3 ends at 2.
			if (index > 0)
			{
				RowToMove = DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.CurrentRow;
				DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows.Remove(DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.CurrentRow);
				DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows.Insert(index - 1, RowToMove);
				// Putting the current cell on column 1 of the new position keeps the moved row
				// current, so repeated clicks keep moving the same row upward.
				DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.CurrentCell = DataGridViewl_OPTIONS_MainList_ColumnsVisibilty[1, index - 1];
			}

			// Column 2 holds each row's position. After row 3 moves up, rows 2 and 3 swap their
			// values and the column reads 0, 1, 2, 3 again.
			foreach (DataGridViewRow item in DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows)
			{
				DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows[item.Index].Cells[2].Value = item.Index;
			}
		}

		#endregion PROFILE OPTIONS - MAIN LIST - Buttons

		#region PROFILE OPTIONS - TEXT FILE READER - Buttons

		/// <summary>
		/// Picks a program file (default extension exe) and stores its path in the external-program
		/// text box of the reader options.
		/// </summary>
		private void Button_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles_Click(object sender, EventArgs e)
		{
			// The first candidate start folder is the folder of the path already in the text box,
			// resolved against the application directory when it is relative. Program Files and
			// then the application directory are the fallbacks.
			var MyStartingPoint = GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text));

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
			}

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = ApplicationDirectory;
			}

			// Reset returns every property of the shared open dialog to its default, so nothing
			// left by another handler leaks into this one.
			OpenFileDialog_open.Reset();
			OpenFileDialog_open.Title = StringToBeTranslated[122];
			OpenFileDialog_open.DefaultExt = "exe";
			OpenFileDialog_open.AddExtension = true;
			OpenFileDialog_open.FilterIndex = 1;
			OpenFileDialog_open.InitialDirectory = MyStartingPoint;
			// With RestoreDirectory on, the process's current directory is put back after the
			// dialog closes.
			OpenFileDialog_open.RestoreDirectory = true;
			OpenFileDialog_open.SupportMultiDottedExtensions = true;
			OpenFileDialog_open.Filter = StringToBeTranslated[141];
			OpenFileDialog_open.Multiselect = false;

			if (OpenFileDialog_open.ShowDialog() == DialogResult.OK)
			{
				// The path is stored relative to the application directory or in full, as
				// MakePathRelativeOrFull_To_ApplicationDirectory decides.
				TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text = MakePathRelativeOrFull_To_ApplicationDirectory(OpenFileDialog_open.FileName);
			}
		}

		#endregion PROFILE OPTIONS - TEXT FILE READER - Buttons

		#region PROFILE OPTIONS - TEMPLATE - Buttons

		/// <summary>
		/// The template buttons only forward to RemoveTemplate and RenameTemplate.
		/// </summary>
		private void Button_OPTIONS_Templates_RemoveTemplate_Click(object sender, EventArgs e)
		{
			RemoveTemplate();
		}

		private void Button_OPTIONS_Templates_RenameTemplate_Click(object sender, EventArgs e)
		{
			RenameTemplate();
		}

		#endregion PROFILE OPTIONS - TEMPLATE - Buttons

		#region PROFILE - DOSBOX - AUTOEXEC - Buttons

		private void Button_PROFILE_DOSBOX_AUTOEXEC_Clear_Click(object sender, EventArgs e)
		{
			switch (SelectedAutoexecTextBox)
			{
				case "Dos variables":
					PROFILE_DOSBOX_DOSVARIABLES_Clear();
					break;

				case "Autoexec":
					PROFILE_DOSBOX_AUTOEXEC_Clear();
					break;

				case "At the end":
					PROFILE_DOSBOX_ATTHEEND_Clear();
					break;

				case "Autogenerated":
					break;

				case "Program start":
					break;
			}
		}

		/// <summary>
		/// Loads a chosen text file through TextBox_PROFILE_DOSBOX_AUTOEXEC_ReadAllText. The dialog
		/// starts in the application directory and uses the same filter entry as Save As.
		/// </summary>
		private void Button_PROFILE_DOSBOX_AUTOEXEC_LoadFile_Click(object sender, EventArgs e)
		{
			#region

			OpenFileDialog_open.Reset();
			OpenFileDialog_open.Title = StringToBeTranslated[89];
			OpenFileDialog_open.InitialDirectory = ApplicationDirectory;
			OpenFileDialog_open.DefaultExt = "txt";
			OpenFileDialog_open.AddExtension = true;
			OpenFileDialog_open.Filter = StringToBeTranslated[88];
			OpenFileDialog_open.FilterIndex = 1;
			OpenFileDialog_open.Multiselect = false;
			OpenFileDialog_open.RestoreDirectory = true;
			OpenFileDialog_open.SupportMultiDottedExtensions = true;

			if (OpenFileDialog_open.ShowDialog() == DialogResult.OK)
			{
				TextBox_PROFILE_DOSBOX_AUTOEXEC_ReadAllText(OpenFileDialog_open.FileName);
			}
			#endregion
		}

		/// <summary>
		/// Steps one slot forward in the active editor's ring and shows that slot's text. The three
		/// cases repeat the same steps, each over its own editor's fields.
		/// </summary>
		private void Button_PROFILE_DOSBOX_AUTOEXEC_Redo_Click(object sender, EventArgs e)
		{
			GiveFocusToTextbox();

			switch (SelectedAutoexecTextBox)
			{
				case "Dos variables":

					#region Keep track of a Stop Point

					// At slot 50 with the stop point at 51 or 2, redo is switched off and the
					// index does not wrap. At 50 or more otherwise, the index wraps to 0 and the
					// wrap flag is set, so the advance below normally lands on slot 1.
					if (UndoStopPoint_DosVariables == 51 && UndoIndex_DosVariables == 50)
					{
						RedoButtonIsEnabled(false);
					}
					else if (UndoStopPoint_DosVariables == 2 && UndoIndex_DosVariables == 50)
					{
						RedoButtonIsEnabled(false);
					}
					else if (UndoIndex_DosVariables >= 50)
					{
						UndoIndex_DosVariables = 0;
						UndoIsGreaterThanUndoArray_DosVariables = true;
					}

					#endregion Keep track of a Stop Point

					// When the ring isn't filled up, the index advances whenever the next slot
					// holds text. When it is filled up, the index advances unless the next slot is
					// the stop point, since index + 2 != stop + 1 means index + 1 != stop. With
					// stop 7, index 5 moves to 6, and at 6 redo is disabled. If neither test
					// passes, the current slot is shown again.
					if (!string.IsNullOrEmpty(UndoText_DosVariables[UndoIndex_DosVariables + 1]) && !UndoArrayIsFilledUp_DosVariables)
					{
						UndoIndex_DosVariables = UndoIndex_DosVariables + 1;
					}
					else if (UndoIndex_DosVariables + 2 != UndoStopPoint_DosVariables + 1 && !string.IsNullOrEmpty(UndoText_DosVariables[UndoIndex_DosVariables + 1]))
					{
						UndoIndex_DosVariables = UndoIndex_DosVariables + 1;
					}
					else
					{
						RedoButtonIsEnabled(false);
					}

					// The flag is true only while Text is being replaced, so any code run by that
					// assignment can tell a restored text from typing.
					UndoOrRedoIsUpdatingText_DosVariables = true;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text = UndoText_DosVariables[UndoIndex_DosVariables];

					UndoOrRedoIsUpdatingText_DosVariables = false;

					// The caret goes to the end of the restored text with nothing selected, and
					// the box scrolls to it.
					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.SelectionStart = TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text.Length;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.SelectionLength = 0;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.ScrollToCaret();
					break;

				// Same steps as the Dos variables case, over the Autoexec fields.
				case "Autoexec":

					#region Keep track of a Stop Point

					if (UndoStopPoint_Autoexec == 51 && UndoIndex_Autoexec == 50)
					{
						RedoButtonIsEnabled(false);
					}
					else if (UndoStopPoint_Autoexec == 2 && UndoIndex_Autoexec == 50)
					{
						RedoButtonIsEnabled(false);
					}
					else if (UndoIndex_Autoexec >= 50)
					{
						UndoIndex_Autoexec = 0;
						UndoIsGreaterThanUndoArray_Autoexec = true;
					}

					#endregion Keep track of a Stop Point

					if (!string.IsNullOrEmpty(UndoText_Autoexec[UndoIndex_Autoexec + 1]) && !UndoArrayIsFilledUp_Autoexec)
					{
						UndoIndex_Autoexec = UndoIndex_Autoexec + 1;
					}
					else if (UndoIndex_Autoexec + 2 != UndoStopPoint_Autoexec + 1 && !string.IsNullOrEmpty(UndoText_Autoexec[UndoIndex_Autoexec + 1]))
					{
						UndoIndex_Autoexec = UndoIndex_Autoexec + 1;
					}
					else
					{
						RedoButtonIsEnabled(false);
					}

					UndoOrRedoIsUpdatingText_Autoexec = true;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text = UndoText_Autoexec[UndoIndex_Autoexec];

					UndoOrRedoIsUpdatingText_Autoexec = false;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.SelectionStart = TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text.Length;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.SelectionLength = 0;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.ScrollToCaret();
					break;

				// Same steps as the Dos variables case, over the At the end fields.
				case "At the end":

					#region Keep track of a Stop Point

					if (UndoStopPoint_AtTheEnd == 51 && UndoIndex_AtTheEnd == 50)
					{
						RedoButtonIsEnabled(false);
					}
					else if (UndoStopPoint_AtTheEnd == 2 && UndoIndex_AtTheEnd == 50)
					{
						RedoButtonIsEnabled(false);
					}
					else if (UndoIndex_AtTheEnd >= 50)
					{
						UndoIndex_AtTheEnd = 0;
						UndoIsGreaterThanUndoArray_AtTheEnd = true;
					}

					#endregion Keep track of a Stop Point

					if (!string.IsNullOrEmpty(UndoText_AtTheEnd[UndoIndex_AtTheEnd + 1]) && !UndoArrayIsFilledUp_AtTheEnd)
					{
						UndoIndex_AtTheEnd = UndoIndex_AtTheEnd + 1;
					}
					else if (UndoIndex_AtTheEnd + 2 != UndoStopPoint_AtTheEnd + 1 && !string.IsNullOrEmpty(UndoText_AtTheEnd[UndoIndex_AtTheEnd + 1]))
					{
						UndoIndex_AtTheEnd = UndoIndex_AtTheEnd + 1;
					}
					else
					{
						RedoButtonIsEnabled(false);
					}

					UndoOrRedoIsUpdatingText_AtTheEnd = true;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text = UndoText_AtTheEnd[UndoIndex_AtTheEnd];

					UndoOrRedoIsUpdatingText_AtTheEnd = false;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.SelectionStart = TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text.Length;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.SelectionLength = 0;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.ScrollToCaret();
					break;

				case "Autogenerated":
					break;

				case "Program start":
					break;
			}
		}

		/// <summary>
		/// This function allows you to save the program's TextBox to a file.
		/// </summary>
		private void Button_PROFILE_DOSBOX_AUTOEXEC_SaveAs_Click(object sender, EventArgs e)
		{
			#region Save file

			// This save dialog is never Reset, so any property this method doesn't set keeps
			// whatever value it had before.
			SaveFileDialog_save.Title = StringToBeTranslated[86];
			SaveFileDialog_save.InitialDirectory = ApplicationDirectory;
			SaveFileDialog_save.FileName = StringToBeTranslated[87];
			SaveFileDialog_save.Filter = StringToBeTranslated[88];
			SaveFileDialog_save.FilterIndex = 1;
			// Names typed without an extension get bat while the dialog's AddExtension is on.
			SaveFileDialog_save.DefaultExt = "bat";
			// With CheckPathExists on, the dialog refuses a path whose folder does not exist, which
			// WriteAllText would throw on.
			SaveFileDialog_save.CheckPathExists = true;
			SaveFileDialog_save.SupportMultiDottedExtensions = true;

			if (SaveFileDialog_save.ShowDialog() == DialogResult.OK)
			{
				switch (SelectedAutoexecTextBox)
				{
					case "Dos variables":
						// Encoding.Default writes in the platform's default encoding rather than
						// File.WriteAllText's own UTF-8 default.
						File.WriteAllText(SaveFileDialog_save.FileName, TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text, System.Text.Encoding.Default);
						break;

					case "Autoexec":
						File.WriteAllText(SaveFileDialog_save.FileName, TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text, System.Text.Encoding.Default);
						break;

					case "At the end":
						File.WriteAllText(SaveFileDialog_save.FileName, TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text, System.Text.Encoding.Default);
						break;

					case "Autogenerated":
						File.WriteAllText(SaveFileDialog_save.FileName, TextBox_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated.Text, System.Text.Encoding.Default);
						break;

					case "Program start":
						File.WriteAllText(SaveFileDialog_save.FileName, TextBox_PROFILE_DOSBOX_AUTOEXEC_ProgramStart.Text, System.Text.Encoding.Default);
						break;
				}
			}

			#endregion Save file
		}

		/// <summary>
		/// Steps one slot back in the active editor's ring and shows that slot's text, marking
		/// UndoButtonWasPressed for that editor.
		/// </summary>
		private void Button_PROFILE_DOSBOX_AUTOEXEC_Undo_Click(object sender, EventArgs e)
		{
			GiveFocusToTextbox();

			switch (SelectedAutoexecTextBox)
			{
				case "Dos variables":
					#region So far we haven't reach the end of the array
					// Before any wrap, slot 1 is the floor: an index of 1 or lower is clamped to 1
					// and undo is disabled. While the ring isn't filled up, any higher index just
					// moves back one slot.
					if (UndoIsGreaterThanUndoArray_DosVariables == false)
					{
						if (UndoIndex_DosVariables <= 1)
						{
							#region Do not move the cursor anymore and keep the Undo button disabled
							UndoIndex_DosVariables = 1;
							UndoButtonIsEnabled(false);
							#endregion
						}
						else if (UndoArrayIsFilledUp_DosVariables == false)
						{
							UndoIndex_DosVariables = UndoIndex_DosVariables - 1;
							RedoButtonIsEnabled(true);
						}
						else
						{
							// When the ring is filled up, the step back is refused if it would
							// land on stop point + 1. With stop 7, index 9 stays put while index
							// 10 moves to 9.
							if (UndoIndex_DosVariables - 1 != UndoStopPoint_DosVariables + 1)
							{
								UndoIndex_DosVariables = UndoIndex_DosVariables - 1;
								RedoButtonIsEnabled(true);
							}
							else
							{
								UndoButtonIsEnabled(false);
							}
						}
					}
					#endregion

					#region We have reached the end of the array
					else if (UndoIsGreaterThanUndoArray_DosVariables == true)
					{
						// After a wrap with stop point 51, slot 1 is the floor. Otherwise,
						// stepping back from slot 1 or lower jumps to 51 and clears the wrap flag.
						// The decrement then makes it 50 unless the index equals the stop point.
						// With stop 30, index 1 becomes 51 and then 50, and redo is enabled.
						if (UndoStopPoint_DosVariables == 51 && UndoIndex_DosVariables == 1)
						{
							UndoButtonIsEnabled(false);
						}
						else
						{
							if (UndoIndex_DosVariables <= 1)
							{
								UndoIndex_DosVariables = 51;
								UndoIsGreaterThanUndoArray_DosVariables = false;
							}

							if (UndoIndex_DosVariables - 1 != UndoStopPoint_DosVariables - 1)
							{
								UndoIndex_DosVariables = UndoIndex_DosVariables - 1;
								RedoButtonIsEnabled(true);
							}
							else
							{
								UndoButtonIsEnabled(false);
							}
						}
					}
					#endregion

					// The restored text is written with the flag raised, as in Redo.
					UndoOrRedoIsUpdatingText_DosVariables = true;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text = UndoText_DosVariables[UndoIndex_DosVariables];
					UndoOrRedoIsUpdatingText_DosVariables = false;

					// This is set after every undo click, even when the index did not move.
					UndoButtonWasPressed_DosVariables = true;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.SelectionStart = TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text.Length;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.SelectionLength = 0;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.ScrollToCaret();
					break;

				// Same steps as the Dos variables case, over the Autoexec fields.
				case "Autoexec":
					#region So far we haven't reach the end of the array
					if (UndoIsGreaterThanUndoArray_Autoexec == false)
					{
						if (UndoIndex_Autoexec <= 1)
						{
							UndoIndex_Autoexec = 1;
							UndoButtonIsEnabled(false);
						}
						else if (UndoArrayIsFilledUp_Autoexec == false)
						{
							UndoIndex_Autoexec = UndoIndex_Autoexec - 1;
							RedoButtonIsEnabled(true);
						}
						else
						{
							if (UndoIndex_Autoexec - 1 != UndoStopPoint_Autoexec + 1)
							{
								UndoIndex_Autoexec = UndoIndex_Autoexec - 1;
								RedoButtonIsEnabled(true);
							}
							else
							{
								UndoButtonIsEnabled(false);
							}
						}
					}
					#endregion

					#region We have reached the end of the array
					else if (UndoIsGreaterThanUndoArray_Autoexec == true)
					{
						if (UndoStopPoint_Autoexec == 51 && UndoIndex_Autoexec == 1)
						{
							UndoButtonIsEnabled(false);
						}
						else
						{
							if (UndoIndex_Autoexec <= 1)
							{
								UndoIndex_Autoexec = 51;
								UndoIsGreaterThanUndoArray_Autoexec = false;
							}

							if (UndoIndex_Autoexec - 1 != UndoStopPoint_Autoexec - 1)
							{
								UndoIndex_Autoexec = UndoIndex_Autoexec - 1;
								RedoButtonIsEnabled(true);
							}
							else
							{
								UndoButtonIsEnabled(false);
							}
						}
					}
					#endregion

					UndoOrRedoIsUpdatingText_Autoexec = true;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text = UndoText_Autoexec[UndoIndex_Autoexec];
					UndoOrRedoIsUpdatingText_Autoexec = false;

					UndoButtonWasPressed_Autoexec = true;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.SelectionStart = TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text.Length;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.SelectionLength = 0;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.ScrollToCaret();
					break;

				// Same steps as the Dos variables case, over the At the end fields.
				case "At the end":
					#region So far we haven't reach the end of the array
					if (UndoIsGreaterThanUndoArray_AtTheEnd == false)
					{
						if (UndoIndex_AtTheEnd <= 1)
						{
							UndoIndex_AtTheEnd = 1;
							UndoButtonIsEnabled(false);
						}
						else if (UndoArrayIsFilledUp_AtTheEnd == false)
						{
							UndoIndex_AtTheEnd = UndoIndex_AtTheEnd - 1;
							RedoButtonIsEnabled(true);
						}
						else
						{
							if (UndoIndex_AtTheEnd - 1 != UndoStopPoint_AtTheEnd + 1)
							{
								UndoIndex_AtTheEnd = UndoIndex_AtTheEnd - 1;
								RedoButtonIsEnabled(true);
							}
							else
							{
								UndoButtonIsEnabled(false);
							}
						}
					}
					#endregion

					#region We have reached the end of the array
					else if (UndoIsGreaterThanUndoArray_AtTheEnd == true)
					{
						if (UndoStopPoint_AtTheEnd == 51 && UndoIndex_AtTheEnd == 1)
						{
							UndoButtonIsEnabled(false);
						}
						else
						{
							if (UndoIndex_AtTheEnd <= 1)
							{
								UndoIndex_AtTheEnd = 51;
								UndoIsGreaterThanUndoArray_AtTheEnd = false;
							}

							if (UndoIndex_AtTheEnd - 1 != UndoStopPoint_AtTheEnd - 1)
							{
								UndoIndex_AtTheEnd = UndoIndex_AtTheEnd - 1;
								RedoButtonIsEnabled(true);
							}
							else
							{
								UndoButtonIsEnabled(false);
							}
						}
					}
					#endregion

					UndoOrRedoIsUpdatingText_AtTheEnd = true;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text = UndoText_AtTheEnd[UndoIndex_AtTheEnd];
					UndoOrRedoIsUpdatingText_AtTheEnd = false;

					UndoButtonWasPressed_AtTheEnd = true;

					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.SelectionStart = TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text.Length;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.SelectionLength = 0;
					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.ScrollToCaret();
					break;

				case "Autogenerated":
					break;

				case "Program start":
					break;
			}
		}

		#endregion PROFILE - DOSBOX - AUTOEXEC - Buttons

		#region PROFILE - DOSBOX - UTILITIES - Buttons

		/// <summary>
		/// Picks the captures folder, starting at CapturesDirectory when it exists and otherwise at
		/// the application directory. On OK the full path is stored and ApplyRelativePaths_OPTIONS
		/// runs.
		/// </summary>
		private void Button_PROFILE_DOSBOX_captures_Click(object sender, EventArgs e)
		{
			var MyStartingPoint = CapturesDirectory;

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = ApplicationDirectory;
			}

			FolderBrowserDialog1.Description = StringToBeTranslated[83];
			FolderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;
			FolderBrowserDialog1.ShowNewFolderButton = true;
			FolderBrowserDialog1.SelectedPath = MyStartingPoint;

			if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				TextBox_PROFILE_DOSBOX_captures.Text = FolderBrowserDialog1.SelectedPath;
				ApplyRelativePaths_OPTIONS();
			}

			// Description is cleared because FolderBrowserDialog1 is shared. The other folder
			// buttons set their own description and clear it in the same way.
			FolderBrowserDialog1.Description = string.Empty;
		}

		#endregion PROFILE - DOSBOX - UTILITIES - Buttons

		#region PROFILE - DRIVES - AUTO - Buttons

		private void Button_PROFILE_DRIVES_AddToList_Click(object sender, EventArgs e)
		{
			// The selected tab's Name is passed as the mounting type, so renaming a tab changes
			// what DRIVES_AddToList receives.
			DRIVES_AddToList(TabControl_PROFILE_DRIVES_MountingType.SelectedTab.Name);
		}

		/// <summary>
		/// Forwards to Drives_AutomaticallAddCDROMs. The button below forwards to
		/// WIZARD_AutomaticallyAddDefaultDrives in the same way.
		/// </summary>
		private void Button_PROFILE_DRIVES_CreateCdRom_Click(object sender, EventArgs e)
		{
			Drives_AutomaticallAddCDROMs();
		}

		#endregion PROFILE - DRIVES - AUTO - Buttons

		#region PROFILE - DRIVES - ListOfMountedDrives - Buttons

		private void Button_PROFILE_DRIVES_CreateDefault_Click(object sender, EventArgs e)
		{
			WIZARD_AutomaticallyAddDefaultDrives();
		}

		/// <summary>
		/// Moves the first selected drive one place down. An empty list is left alone, and when the
		/// last item is selected only focus changes, since that item can't go lower.
		/// </summary>
		private void Button_PROFILE_DRIVES_ListOfMountedDrives_DOWN_Click(object sender, EventArgs e)
		{
			if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count == 0)
			{
				return;
			}

			var ListSelectedItems = ListView_PROFILE_DRIVES_ListOfMountedDrives.SelectedItems;

			if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Selected == false)
			{
				// Only one item moves, because the loop breaks after its first pass and never
				// enumerates the changed SelectedItems collection again.
				foreach (ListViewItem SelectedItems in ListSelectedItems)
				{
					// DraggedItem and DraggedItemIndex carry the item and its old index across the
					// remove and insert. An item at 2 is removed and then inserted at 3.
					DraggedItem = ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[SelectedItems.Index];
					DraggedItemIndex = SelectedItems.Index;

					// Remove Item
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.RemoveAt(DraggedItem.Index);
					// insert Item
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Insert(DraggedItemIndex + 1, DraggedItem);

					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[DraggedItemIndex + 1].Selected = true;
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[DraggedItemIndex + 1].Focused = true;

					// Setting ListViewItemSorter makes the ListView sort at once with the new
					// comparer.
					ListView_PROFILE_DRIVES_ListOfMountedDrives.ListViewItemSorter = new ListViewIndexComparer();

					// The drag fields go back to null and -1 once the move is done.
					DraggedItem = null;
					DraggedItemIndex = -1;
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Focus();

					break; // There must be only one item selected
				}
			}
			else
			{
				ListView_PROFILE_DRIVES_ListOfMountedDrives.Focus();
			}
		}

		/// <summary>
		/// Mirrors the Down button. It moves the first selected item up one place, for example from
		/// 2 to 1. It does nothing on an empty list and only refocuses when item 0 is selected.
		/// </summary>
		private void Button_PROFILE_DRIVES_ListOfMountedDrives_UP_Click(object sender, EventArgs e)
		{
			if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count == 0)
			{
				return;
			}

			var ListSelectedItems = ListView_PROFILE_DRIVES_ListOfMountedDrives.SelectedItems;

			if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[0].Selected == false)
			{
				foreach (ListViewItem SelectedItems in ListSelectedItems)
				{
					DraggedItem = ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[SelectedItems.Index];
					DraggedItemIndex = SelectedItems.Index;

					// Remove Item
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.RemoveAt(DraggedItem.Index);
					// insert Item
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Insert(DraggedItemIndex - 1, DraggedItem);

					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[DraggedItemIndex - 1].Selected = true;
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[DraggedItemIndex - 1].Focused = true;

					ListView_PROFILE_DRIVES_ListOfMountedDrives.ListViewItemSorter = new ListViewIndexComparer();

					DraggedItem = null;
					DraggedItemIndex = -1;
					ListView_PROFILE_DRIVES_ListOfMountedDrives.Focus();

					break; // There must be only one item selected
				}
			}
			else
			{
				ListView_PROFILE_DRIVES_ListOfMountedDrives.Focus();
			}
		}

		private void Button_PROFILE_DRIVES_RemoveFromList_Click(object sender, EventArgs e)
		{
			ListView_PROFILE_DRIVES_ListOfMountedDrives_RemoveItemFromList();
		}

		#endregion PROFILE - DRIVES - ListOfMountedDrives - Buttons

		#region PROFILE - GUS - Buttons

		/// <summary>
		/// Always starts at the application directory and stores the choice relative to it or in
		/// full. Unlike the other folder buttons, its description is a fixed English string and no
		/// new folder can be created.
		/// </summary>
		private void Button_PROFILE_GUS_ultradir_Click(object sender, EventArgs e)
		{
			var MyStartingPoint = ApplicationDirectory;

			FolderBrowserDialog1.Description = "Select Gravis Ultrasound directory:";
			FolderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;
			FolderBrowserDialog1.ShowNewFolderButton = false;
			FolderBrowserDialog1.SelectedPath = MyStartingPoint;

			if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				TextBox_PROFILE_GUS_ultradir.Text = MakePathRelativeOrFull_To_ApplicationDirectory(FolderBrowserDialog1.SelectedPath);
			}

			FolderBrowserDialog1.Description = string.Empty;
		}

		#endregion PROFILE - GUS - Buttons

		#region PROFILE - IMAGE - Buttons

		/// <summary>
		/// Forwards to SelectPicture. The remove button below clears both Image and Tag of the
		/// picture box.
		/// </summary>
		private void Button_PROFILE_PROFILESETUP_Misc_Picture_ADD_Click(object sender, EventArgs e)
		{
			SelectPicture();
		}

		private void Button_PROFILE_PROFILESETUP_Misc_Picture_REMOVE_Click(object sender, EventArgs e)
		{
			PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Image = null;
			PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag = null;
		}

		#endregion PROFILE - IMAGE - Buttons

		#region PROFILE - INFORMATION - Buttons

		/// <summary>
		/// Forwards to MobyGamesLaunch.
		/// </summary>
		private void Button_PROFILE_PROFILESETUP_Information_GetInfoFromMobyGames_Click(object sender, EventArgs e)
		{
			MobyGamesLaunch();
		}

		private void Button_PROFILE_PROFILESETUP_Information_GOwww_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text))
			{
				try
				{
					System.Diagnostics.Process.Start(ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text);
				}
				catch
				{
					try
					{
						System.Diagnostics.Process.Start("http://" + ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text);
					}
					catch { }
				}
			}
		}

		#endregion PROFILE - INFORMATION - Buttons

		#region PROFILE - MISC - Buttons

		/// <summary>
		/// Picks the readme file. The start folder falls back from the executable's folder, to the
		/// program directory label, to DefaultGameDirectory, and then to Program Files, using the
		/// first that exists. Relative entries resolve against the default game directory.
		/// </summary>
		private void Button_PROFILE_PROFILESETUP_Misc_ReadMeFile_Click(object sender, EventArgs e)
		{
			var MyStartingPoint = GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text));

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text);
			}

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = DefaultGameDirectory;
			}

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
			}

			OpenFileDialog_open.Reset();
			OpenFileDialog_open.Title = StringToBeTranslated[129];
			OpenFileDialog_open.DefaultExt = "txt";
			OpenFileDialog_open.AddExtension = true;
			OpenFileDialog_open.FilterIndex = 1;
			OpenFileDialog_open.InitialDirectory = MyStartingPoint;
			OpenFileDialog_open.RestoreDirectory = true;
			OpenFileDialog_open.SupportMultiDottedExtensions = true;
			OpenFileDialog_open.Filter = StringToBeTranslated[130];
			OpenFileDialog_open.Multiselect = false;

			if (OpenFileDialog_open.ShowDialog() == DialogResult.OK)
			{
				// The path is stored relative to the default game directory or in full, as
				// MakePathRelativeOrFull_To_DefaultGameDirectory decides.
				TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text = MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
			}
		}

		#endregion PROFILE - MISC - Buttons

		#region PROFILE - ICON - Buttons

		/// <summary>
		/// Forwards to IconOpenFileDialog.
		/// </summary>
		private void Button_PROFILE_PROFILESETUP_PictureAndIcon_Icon_ADD_Click(object sender, EventArgs e)
		{
			IconOpenFileDialog();
		}

		/// <summary>
		/// Removing the icon clears Tag and puts the built-in Profile11_a icon back in both picture
		/// boxes, each getting its own ToBitmap result.
		/// </summary>
		private void Button_PROFILE_PROFILESETUP_PictureAndIcon_Icon_REMOVE_Click(object sender, EventArgs e)
		{
			PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = null;
			PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image = Resources.Profile11_a.ToBitmap();
			PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Icon.Image = Resources.Profile11_a.ToBitmap();
		}

		#endregion PROFILE - ICON - Buttons

		#region PROFILE PROGRAM FILES - Buttons

		/// <summary>
		/// Picks the program directory, trying candidates in a different order from the readme
		/// button. It starts with DefaultGameDirectory, then the directory label, then the
		/// executable's folder, and finally the MyComputer special folder.
		/// </summary>
		private void Button_PROFILE_PROFILESETUP_ProgramFiles_Click(object sender, EventArgs e)
		{
			var MyStartingPoint = DefaultGameDirectory;

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text);
			}

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text));
			}

			if (!Directory.Exists(MyStartingPoint))
			{
				MyStartingPoint = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyComputer);
			}

			FolderBrowserDialog1.Description = StringToBeTranslated[121];
			FolderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Desktop;
			FolderBrowserDialog1.ShowNewFolderButton = false;
			FolderBrowserDialog1.SelectedPath = MyStartingPoint;

			if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
			{
				// The result goes into a label rather than a text box, stored relative to the
				// default game directory or in full.
				Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text = MakePathRelativeOrFull_To_DefaultGameDirectory(FolderBrowserDialog1.SelectedPath);
			}

			FolderBrowserDialog1.Description = string.Empty;
		}

		#endregion PROFILE PROGRAM FILES - Buttons
	}
}
