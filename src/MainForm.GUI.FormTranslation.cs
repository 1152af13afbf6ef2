/*
 * Two MainForm helpers. One sets the enabled or visible state of menus, toolbar buttons and the
 * comment box to match the main tab that is selected. On the profile tabs that state also follows
 * the current row of DataGridView_MAIN_LIST, whether a profile is selected, its OS value and which
 * columns of that row are filled. The other creates the application's working folders under
 * ApplicationDirectory and fills the CD-ROM drive combo box. It also sets default combo box
 * selections and rebuilds the twelve-row game info grid, taking its row headers and some items
 * from StringToBeTranslated, which must already be filled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ValviLix
{
	///////////////////////////////////////////////////
	//
	//		MainForm
	//
	public partial class MainForm : myForm
	{
		// ///////////////////////////////////////////
		// //
		// //	method
		// //

		#region Other Methods

		private void ProgramInitialization_EnableOrDisableMenuItems()
		{
			// Read once here and reused by every branch below. The Groups branch can clear this
			// local copy when there are no group tabs.
			var IsSelectedSomeProfileFlag = IsSelectedSomeProfile(false);
			// Only the exact value "WINDOWS" takes the Windows paths below. Any other value,
			// including null or empty, is handled like a DOS profile.
			var OSVersion = GetOSVersionFrom_MAIN_LIST_Column3(); // "WINDOWS" or "DOS"

			// All Games, Profile and Gallery share the profile-driven controls. Explorer and
			// Groups each have their own branch, and any other tab leaves every control as it was.
			if ((TabControl_MAIN.SelectedTab.Name == TabPage_All_Games.Name) ||
			    (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name) ||
			    (TabControl_MAIN.SelectedTab.Name == TabPage_GALLERY.Name))
			{
				// Both navigation buttons start disabled and are enabled again only when there is
				// a row to move to in that direction.
				button_MAIN_Next.Enabled = false;
				button_MAIN_Previous.Enabled = false;

				if ((DataGridView_MAIN_LIST.RowCount > 0) &&
				    (DataGridView_MAIN_LIST.CurrentRow != null))
				{
					// With 5 rows, index 0 enables Next only, index 4 enables Previous only and
					// index 2 enables both. A single row (index 0) enables neither, because 0 < 0
					// and 0 > 0 are both false.
					if ((DataGridView_MAIN_LIST.CurrentRow.Index >= 0) &&
					    (DataGridView_MAIN_LIST.CurrentRow.Index < (DataGridView_MAIN_LIST.RowCount - 1)))
					{
						button_MAIN_Next.Enabled = true;
					}
					if ((DataGridView_MAIN_LIST.CurrentRow.Index <= (DataGridView_MAIN_LIST.RowCount - 1)) &&
					    (DataGridView_MAIN_LIST.CurrentRow.Index > 0))
					{
						button_MAIN_Previous.Enabled = true;
					}
				}

				// With a profile selected, the edit, save, run, template and shortcut actions are
				// enabled together and the comment box becomes usable.
				if (IsSelectedSomeProfileFlag)
				{
					ToolStripMenuItem_RemoveProfile.Enabled = true;
					ToolStripMenuItem_RenameProfile.Enabled = true;
					ToolStripMenuItem_MAIN_LIST_EditItem.Enabled = true;
					ToolStripButton_PROFILE_Save.Enabled = true;
					ToolStripButton_PROFILE_SaveAndRun.Enabled = true;
					ToolStripButton_PROFILE_RunSetup.Enabled = true;
					ToolStripButton_PROFILE_SaveAs.Enabled = true;
					ToolStripMenuItem_PROFILE_Templates.Enabled = true;
					ToolStripMenuItem_PROFILE_Templates.Enabled = true;
					ToolStripButton_PROFILE_ViewDosBoxConfFile.Enabled = true;
					ToolStripButton_PROFILE_RestoreSaved.Enabled = true;

					// For a Windows profile the DOSBox config view button is disabled again right
					// after the line above enabled it, and only the Windows default template is
					// offered. The Tools menu's DOSBox config item is not set in this branch, so
					// it keeps its earlier state.
					if (OSVersion == "WINDOWS")
					{
						ToolStripButton_PROFILE_ViewDosBoxConfFile.Enabled = false;
						ToolStripMenuItem_Templates_WindowsDefault.Enabled = true;
						ToolStripMenuItem_Templates_DosBoxDefault.Enabled = false;
					}
					else
					{
						ToolStripButton_PROFILE_ViewDosBoxConfFile.Enabled = true;
						ToolStripMenuItem_MAIN_Tools_ViewDOSBoxConfFile.Enabled = true;
						ToolStripMenuItem_Templates_WindowsDefault.Enabled = false;
						ToolStripMenuItem_Templates_DosBoxDefault.Enabled = true;
					}

					ToolStripButton_MAIN_CreateShortCut.Enabled = true;
					ToolStripButton_MAIN_RemoveProfile.Enabled = true;
					ToolStripMenuItem_MAIN_Tools_CreateShortCut.Enabled = true;
					ToolStripButton_MAIN_Rename.Enabled = true;

					ToolStripMenuItem_getInfoFromMobyGamescom.Enabled = true;
					ToolStripMenuItem_getInfoFromMobyGamescom1.Enabled = true;

					richTextBox_MAIN_Comment.Enabled = true;
					ToolStripMenuItem_MAIN_Comment_Edit.Visible = true;
					ToolStripMenuItem_MAIN_Comment_File.Visible = true;
				}
				else
				{
					// With no profile selected, the same group of actions is disabled, and so are
					// the Tools menu's DOSBox config view and shortcut items.
					ToolStripMenuItem_RemoveProfile.Enabled = false;
					ToolStripMenuItem_RenameProfile.Enabled = false;
					ToolStripMenuItem_MAIN_LIST_EditItem.Enabled = false;
					ToolStripButton_PROFILE_Save.Enabled = false;
					ToolStripButton_PROFILE_SaveAndRun.Enabled = false;
					ToolStripButton_PROFILE_RunSetup.Enabled = false;
					ToolStripButton_PROFILE_SaveAs.Enabled = false;
					ToolStripMenuItem_PROFILE_Templates.Enabled = false;
					ToolStripMenuItem_PROFILE_Templates.Enabled = false;
					ToolStripButton_PROFILE_ViewDosBoxConfFile.Enabled = false;
					ToolStripButton_PROFILE_RestoreSaved.Enabled = false;

					ToolStripButton_PROFILE_ViewDosBoxConfFile.Enabled = false;
					ToolStripMenuItem_MAIN_Tools_ViewDOSBoxConfFile.Enabled = false;
					ToolStripButton_MAIN_CreateShortCut.Enabled = false;
					ToolStripButton_MAIN_RemoveProfile.Enabled = false;
					ToolStripMenuItem_MAIN_Tools_CreateShortCut.Enabled = false;
					ToolStripButton_MAIN_Rename.Enabled = false;

					ToolStripMenuItem_getInfoFromMobyGamescom.Enabled = false;
					ToolStripMenuItem_getInfoFromMobyGamescom1.Enabled = false;

					// Only this branch clears the comment text and calls
					// UpdateCells_DataGridView_MAIN_GameInfo, so the info grid is refreshed when
					// the selection drops to no profile.
					richTextBox_MAIN_Comment.Clear();
					richTextBox_MAIN_Comment.Enabled = false;
					ToolStripMenuItem_MAIN_Comment_Edit.Visible = false;
					ToolStripMenuItem_MAIN_Comment_File.Visible = false;

					UpdateCells_DataGridView_MAIN_GameInfo();
				}

				// Launch is enabled first and then disabled when no profile is selected, or when a
				// Windows profile has an empty column 4 (ExecutableRelativePath). A DOS profile
				// with an empty column 4 stays launchable.
				ToolStripMenuItem_RunGame.Enabled = true;
				ToolStripButton_MAIN_LaunchGame.Enabled = true;
				if ((!IsSelectedSomeProfileFlag) ||
				    ((OSVersion == "WINDOWS") && (String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(4)))))
				{
					ToolStripMenuItem_RunGame.Enabled = false;
					ToolStripButton_MAIN_LaunchGame.Enabled = false;
				}

				// ////////////////////////////////
				// //	menuStrip
				// //

				if (!String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(5))) // 5	ExecutableSetupRelativePath
				{
					ToolStripMenuItem_RunSetup.Enabled = true;
					ToolStripButton_MAIN_Setup.Enabled = true;
				}
				else
				{
					ToolStripMenuItem_RunSetup.Enabled = false;
					ToolStripButton_MAIN_Setup.Enabled = false;
				}

				// Here and in the Setup and ReadMe checks, each menu item and toolbar button pair
				// follows whether one column of the current row is non-empty. None of these checks
				// reads IsSelectedSomeProfileFlag.
				if (!String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(6))) // 6	ExecutableUninstallRelativePath
				{
					ToolStripMenuItem_Uninstall.Enabled = true;
					ToolStripButton_MAIN_UninstallGame.Enabled = true;
				}
				else
				{
					ToolStripMenuItem_Uninstall.Enabled = false;
					ToolStripButton_MAIN_UninstallGame.Enabled = false;
				}

				// 13	ReadMeFilename
				if (!String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(13)))
				{
					ToolStripMenuItem_ShowReadMeFile.Enabled = true;
					ToolStripButton_MAIN_ShowReadMe.Enabled = true;
				}
				else
				{
					ToolStripMenuItem_ShowReadMeFile.Enabled = false;
					ToolStripButton_MAIN_ShowReadMe.Enabled = false;
				}

				// The game folder can be opened if either the profile game directory (column 10)
				// or the executable path (column 4) holds a value.
				if (!String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(10)) ||
				    !String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(4)))
				// 10	AbsoluteProfileGameDirectory
				// 4	ExecutableRelativePath
				{
					ToolStripMenuItem_GoToGameFolder.Enabled = true;
					ToolStripButton_MAIN_OpenGameFolder.Enabled = true;
				}
				else
				{
					ToolStripMenuItem_GoToGameFolder.Enabled = false;
					ToolStripButton_MAIN_OpenGameFolder.Enabled = false;
				}

				// 21	GameWebSite

				if (!String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(21)))
				{
					ToolStripButton_MAIN_GoWeb.Enabled = true;
				}
				else
				{
					ToolStripButton_MAIN_GoWeb.Enabled = false;
				}

				// /////////////////////////////////
				// //	Gallery
				// //

				// 28	AbsoluteCapturesDirectory
				if (OSVersion != "WINDOWS")
				{
					// For non-Windows profiles, the four capture folder actions need a non-empty
					// captures directory from column 28. For Windows profiles they are always
					// enabled.
					if (!String.IsNullOrEmpty(GetCapturesDirectoryFrom_MAIN_LIST_Column28()))
					{
						ToolStripButton_GALLERY_OpenCpatureFolder.Enabled = true;
						ToolStripMenuItem_GALLERY_UpdateFolder.Enabled = true;
						ToolStripMenuItem_GALLERY_OpenCaptureFolder.Enabled = true;
						ToolStripMenuItem_GALLERY_ContextMenuStripUpdateFolder.Enabled = true;
					}
					else
					{
						ToolStripButton_GALLERY_OpenCpatureFolder.Enabled = false;
						ToolStripMenuItem_GALLERY_UpdateFolder.Enabled = false;
						ToolStripMenuItem_GALLERY_OpenCaptureFolder.Enabled = false;
						ToolStripMenuItem_GALLERY_ContextMenuStripUpdateFolder.Enabled = false;
					}
				}
				else
				{
					ToolStripButton_GALLERY_OpenCpatureFolder.Enabled = true;
					ToolStripMenuItem_GALLERY_UpdateFolder.Enabled = true;
					ToolStripMenuItem_GALLERY_OpenCaptureFolder.Enabled = true;
					ToolStripMenuItem_GALLERY_ContextMenuStripUpdateFolder.Enabled = true;
				}

				// This flag reflects only the gallery sub-tab that is showing. If that sub-tab is
				// none of Pictures, Sounds or Videos, it stays false.
				Boolean gallery_ListView_has_some_items_selected = false;
				if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Pictures.Name)
				{
					if (ListView_GALLERY_Pictures.SelectedItems.Count != 0)
					{
						gallery_ListView_has_some_items_selected = true;
					}
					else
					{
						gallery_ListView_has_some_items_selected = false;
					}
				}
				else if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Sounds.Name)
				{
					if (ListView_GALLERY_Sounds.SelectedItems.Count != 0)
					{
						gallery_ListView_has_some_items_selected = true;
					}
					else
					{
						gallery_ListView_has_some_items_selected = false;
					}
				}
				else if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Videos.Name)
				{
					if (ListView_GALLERY_Videos.SelectedItems.Count != 0)
					{
						gallery_ListView_has_some_items_selected = true;
					}
					else
					{
						gallery_ListView_has_some_items_selected = false;
					}
				}

				// The one flag drives the toolbar buttons, the menu items and the context menu
				// items, so all item-level gallery actions switch together.
				ToolStripButton_GALLERY_OpenInAssociatedProgram.Enabled = gallery_ListView_has_some_items_selected;
				ToolStripButton_GALLERY_Delete.Enabled = gallery_ListView_has_some_items_selected;
				ToolStripMenuItem_GALLERY_SetAsDefaultPicture.Enabled = gallery_ListView_has_some_items_selected;
				ToolStripMenuItem_GALLERY_OpenInAssociatedProgram.Enabled = gallery_ListView_has_some_items_selected;
				ToolStripMenuItem_GALLERY_ContextMenuStripSetAsDefaultPicture.Enabled = gallery_ListView_has_some_items_selected;
				ToolStripMenuItem_GALLERY_Delete.Enabled = gallery_ListView_has_some_items_selected;
			}
				////////////////////////////////////////
				////	TabPage_EXPLORER
				////	+
				////	EXPLORER_ContextMenuStrip
				////
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_EXPLORER.Name)
			{
				// New Profile and Launch need at least one selected file. The list view's context
				// menu and the main menu entries are kept in step.
				if (ListView_EXPLORER_FolderFiles.SelectedItems.Count > 0)
				{
					ToolStripMenuItem_EXPLORER_Listview_NewProfile.Enabled = true;
					ToolStripMenuItem_EXPLORER_Listview_Launch.Enabled = true;

					ToolStripMenuItem_EXPLORER_NewProfile.Enabled = true;
					ToolStripMenuItem_EXPLORER_Launch.Enabled = true;
				}
				else
				{
					ToolStripMenuItem_EXPLORER_Listview_NewProfile.Enabled = false;
					ToolStripMenuItem_EXPLORER_Listview_Launch.Enabled = false;

					ToolStripMenuItem_EXPLORER_NewProfile.Enabled = false;
					ToolStripMenuItem_EXPLORER_Launch.Enabled = false;
				}
			}
				//////////////////////////////////
				////	TabPage_GROUP
				////
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_GROUPS.Name)
			{
				// Stays false unless a group list with selected items is found below.
				Boolean IsSelectedSomeListItem = false;
				////////////////////////////////////
				////	Reseting controls
				////
				if (TabControl_GROUPS.TabPages.Count == 0)
				{
					// With no group tabs, all group management items are disabled. Clearing the
					// local profile flag also disables the add-to-group actions further down.
					ToolStripMenuItem_GROUPS_DeleteCurrentGroup.Enabled = false;
					ToolStripMenuItem_GROUPS_RenameGroup.Enabled = false;
					ToolStripMenuItem_GROUPS_RestoreSavedGroups.Enabled = false;
					ToolStripMenuItem_GROUPS_SaveGroup.Enabled = false;
					IsSelectedSomeProfileFlag = false;
				}
				else
				{
					ToolStripMenuItem_GROUPS_DeleteCurrentGroup.Enabled = true;
					ToolStripMenuItem_GROUPS_RenameGroup.Enabled = true;
					ToolStripMenuItem_GROUPS_RestoreSavedGroups.Enabled = true;
					ToolStripMenuItem_GROUPS_SaveGroup.Enabled = true;
				}

				// With no group tabs SelectedTab is null, and a tab may lack a control named
				// "ListView_Group" or hold one of another type. Any resulting exception is
				// swallowed, so IsSelectedSomeListItem stays false.
				try
				{
					var ListView_Group = (listView) (TabControl_GROUPS.SelectedTab.Controls["ListView_Group"]);
					if (ListView_Group.SelectedItems.Count != 0)
					{
						IsSelectedSomeListItem = true;
					}
					else
					{
						IsSelectedSomeListItem = false;
					}
				}
				catch
				{
				}

				// Select All and the remove actions are all enabled only when the current group
				// list has a selected item.
				ToolStripMenuItem_GROUPS_SelectAllItems.Enabled = IsSelectedSomeListItem;
				ToolStripMenuItem_GROUPS_RemoveFromGroup1.Enabled = IsSelectedSomeListItem;
				ToolStripMenuItem_GROUPS_RemoveProfileFromGroup.Enabled = IsSelectedSomeListItem;
				ToolStripMenuItem_GROUPS_RemoveAllFromGroup.Enabled = IsSelectedSomeListItem;

				// The add actions follow the profile flag, which may have been forced false above
				// when no group exists.
				ToolStripMenuItem_GROUPS_AddAllProfilesToGroup.Enabled = IsSelectedSomeProfileFlag;
				ToolStripMenuItem_GROUPS_AddAll.Enabled = IsSelectedSomeProfileFlag;
				ToolStripMenuItem_GROUPS_AddProfile.Enabled = IsSelectedSomeProfileFlag;
				ToolStripMenuItem_GROUPS_AddProfileToGroup.Enabled = IsSelectedSomeProfileFlag;
			}
		}

		/// <summary>
		/// Loads/creates initial objects
		/// </summary>
		private void ProgramInitialization_Functions()
		{
			// ProfilesDirectory is set only if the Profiles folder already exists or is created
			// without error. If creation throws, the field keeps whatever value it had.
			if (!Directory.Exists(ApplicationDirectory + "\\Profiles"))
			{
				try
				{
					Directory.CreateDirectory(ApplicationDirectory + "\\Profiles");
					ProfilesDirectory = ApplicationDirectory + "\\Profiles";
				}
				catch
				{
				}
			}
			else
			{
				ProfilesDirectory = ApplicationDirectory + "\\Profiles";
			}

			// The three sub-folders of Profiles are each created on their own, and a failure on
			// one does not stop the others.
			if (!Directory.Exists(ApplicationDirectory + "\\Profiles\\conf"))
			{
				try
				{
					Directory.CreateDirectory(ApplicationDirectory + "\\Profiles\\conf");
				}
				catch
				{
				}
			}
			if (!Directory.Exists(ApplicationDirectory + "\\Profiles\\setup_conf"))
			{
				try
				{
					Directory.CreateDirectory(ApplicationDirectory + "\\Profiles\\setup_conf");
				}
				catch
				{
				}
			}
			if (!Directory.Exists(ApplicationDirectory + "\\Profiles\\uninstall_conf"))
			{
				try
				{
					Directory.CreateDirectory(ApplicationDirectory + "\\Profiles\\uninstall_conf");
				}
				catch
				{
				}
			}
			// Templates, Groups and Themes sit beside Profiles directly under
			// ApplicationDirectory, and creation errors are ignored the same way.
			if (!Directory.Exists(ApplicationDirectory + "\\Templates"))
			{
				try
				{
					Directory.CreateDirectory(ApplicationDirectory + "\\Templates");
				}
				catch
				{
				}
			}
			if (!Directory.Exists(ApplicationDirectory + "\\Groups"))
			{
				try
				{
					Directory.CreateDirectory(ApplicationDirectory + "\\Groups");
				}
				catch
				{
				}
			}
			if (!Directory.Exists(ApplicationDirectory + "\\Themes"))
			{
				try
				{
					Directory.CreateDirectory(ApplicationDirectory + "\\Themes");
				}
				catch
				{
				}
			}

			// The list is cleared first so that running this again does not add duplicates. Only
			// CD-ROM drives are listed, numbered from 0 in enumeration order, so two such drives
			// give entries "0: " and "1: " followed by each drive's name.
			ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Clear();
			var Drives = DriveInfo.GetDrives();
			byte index = 0;
			foreach (var drive in Drives)
			{
				if (drive.DriveType == DriveType.CDRom)
				{
					ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Add(index + ": " + drive.Name);
					index++;
				}
			}
			// With no CD-ROM drive, SDL CD-ROM support is unchecked and the drive combo hidden, so
			// no drive index can be chosen.
			if (ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Items.Count != 0)
			{
				ComboBox_DRIVES_CDROM_UseSDLCdromSupport.SelectedIndex = 0;
			}
			else
			{
				CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked = false;
				CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked = false;
				ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Visible = false;
			}

			// These assignments need each combo box to already hold at least one item, since an
			// out-of-range SelectedIndex throws ArgumentOutOfRangeException.
			ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex = 0;
			ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedIndex = 0;
			ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = 0;
			ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedIndex = 0;

			// The drives-to-mount view is reset only when nothing is selected, so an existing
			// choice survives a second call.
			if (ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex < 0)
			{
				ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex = 0;
			}

			//// Enable OS compatibility only for XP or later
			if (isRunningXPOrLater)
			{
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.Enabled = true;
				Panel_PROFILE_PROFILESETUP_Misc_OSVersionCompatibility.Enabled = true;
			}
			else
			{
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.Enabled = false;
				Panel_PROFILE_PROFILESETUP_Misc_OSVersionCompatibility.Enabled = false;
			}

			// The selection is reset to the first entry whether or not the control was just
			// disabled.
			ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex = 0;
			ComboBox_WIZARD_AddNewProfileStep1_SelectOS.SelectedIndex = 0;

			// The grid is cleared and rebuilt with exactly twelve rows (index2 runs 0 through 11).
			// The casts below need the first column to be a DataGridViewComboBoxCell column, or
			// they throw InvalidCastException. Row 4 gets the year spinner's minimum as its only
			// item, row 5 gets translation entries 19 and 20, and every other row gets an empty
			// string.
			DataGridView_MAIN_GameInfo.Rows.Clear();

			for (byte index2 = 0; index2 <= 11; index2++)
			{
				DataGridView_MAIN_GameInfo.Rows.Add(new object[] {String.Empty});
			}

			// The row headers come from consecutive translation entries, 7 to 18 in order.
			DataGridView_MAIN_GameInfo.Rows[0].HeaderCell.Value = StringToBeTranslated[7];
			DataGridView_MAIN_GameInfo.Rows[1].HeaderCell.Value = StringToBeTranslated[8];
			DataGridView_MAIN_GameInfo.Rows[2].HeaderCell.Value = StringToBeTranslated[9];
			DataGridView_MAIN_GameInfo.Rows[3].HeaderCell.Value = StringToBeTranslated[10];
			DataGridView_MAIN_GameInfo.Rows[4].HeaderCell.Value = StringToBeTranslated[11];
			DataGridView_MAIN_GameInfo.Rows[5].HeaderCell.Value = StringToBeTranslated[12];
			DataGridView_MAIN_GameInfo.Rows[6].HeaderCell.Value = StringToBeTranslated[13];
			DataGridView_MAIN_GameInfo.Rows[7].HeaderCell.Value = StringToBeTranslated[14];
			DataGridView_MAIN_GameInfo.Rows[8].HeaderCell.Value = StringToBeTranslated[15];
			DataGridView_MAIN_GameInfo.Rows[9].HeaderCell.Value = StringToBeTranslated[16];
			DataGridView_MAIN_GameInfo.Rows[10].HeaderCell.Value = StringToBeTranslated[17];
			DataGridView_MAIN_GameInfo.Rows[11].HeaderCell.Value = StringToBeTranslated[18];

			// ////////////////////////////
			// // ComboboxCell items
			// //
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[0].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[1].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[2].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[3].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[4].Cells[0]).Items.Add(
				NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[5].Cells[0]).Items.Add(StringToBeTranslated[19]);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[5].Cells[0]).Items.Add(StringToBeTranslated[20]);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[6].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[7].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[8].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[9].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[10].Cells[0]).Items.Add(String.Empty);
			((DataGridViewComboBoxCell) DataGridView_MAIN_GameInfo.Rows[11].Cells[0]).Items.Add(String.Empty);

			// Rows 1 and 11 cannot be edited from the grid, while the other ten stay editable.
			DataGridView_MAIN_GameInfo.Rows[1].ReadOnly = true;
			DataGridView_MAIN_GameInfo.Rows[11].ReadOnly = true;

			// ///////////////////////
			// // General
			// //
			DataGridView_MAIN_GameInfo.Rows[0].Frozen = false;

			// Two Explorer defaults start at the second entry (CPU power and mode), and the others
			// start at the first.
			ComboBox_OPTIONS_Templates_SelectOS.SelectedIndex = 0;
			ComboBox_EXPLORER_CPUPower.SelectedIndex = 1;
			ComboBox_EXPLORER_ExecutableFilesRunIn.SelectedIndex = 0;
			ComboBox_EXPLORER_WhenProgramEnds.SelectedIndex = 0;
			ComboBox_EXPLORER_Mode.SelectedIndex = 1;

			// Expanding all categories
			try
			{
				// Only top-level category nodes are expanded, and their children keep their own
				// state. Any exception during expansion is ignored, so it never stops
				// initialization.
				foreach (TreeNode treeNode in TreeView_OPTIONS_OptionCategories.Nodes)
				{
					if (!treeNode.IsExpanded)
					{
						treeNode.Expand();
					}
				}
			}
			catch
			{
			}
		}

		#endregion
	}
}
