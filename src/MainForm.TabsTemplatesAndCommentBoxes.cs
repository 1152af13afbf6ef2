/*
 * Coordinates what happens when the user moves between the main tab pages. The single main list
 * grid and shared sub-pages, such as the profile list and groups page, are moved into the page
 * being entered, and Timer1 is started only for the all-programs page. Options are saved and
 * reloaded when the settings page is left. Several fields carry state between calls:
 * PreviousSelectedTabPage, the TemporaryDoNotLoadGconFile and DoNotLoadMainListItems flags, and
 * Tag values on TabPage_SETTINGS and two labels that act as one-shot markers or stashed text.
 * Profile parameter pages are regrouped into four sub-tab controls, filtered by the selected
 * program's operating system unless several rows are selected. The rest handles wizard buttons,
 * two template dialogs, snapshot-based undo and redo arrays for three rich text boxes, and
 * inserting a text file at the caret.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;


namespace ValviLix
{
	public partial class MainForm : myForm
	{
		#region TabPage Selecting management

		/// <summary>
		/// Works in a fixed order. First the page being left is cleaned up: its splitter is hidden,
		/// settings are applied, drive lists are emptied and groups are rebuilt. Then
		/// PreviousSelectedTabPage moves to the page being entered, and one branch, matched by page
		/// Name, configures it. Only the profile branch can cancel the change.
		/// </summary>
		private void TabControl_MAIN_TabPage_Selecting(object sender, TabControlCancelEventArgs e)
		{
            //hide mysplitter for previously selected tab page
            TabControlMainListTabPagesSelectingVisibility(false, PreviousSelectedTabPage);

            //save program parameters
            if (!string.IsNullOrEmpty(Convert.ToString(TabPage_SETTINGS.Tag)))
            {
                // A non-empty Tag is the marker set when the settings page was entered. Clearing
                // it first makes this save-and-reload block run once per visit, and
                // DoNotLoadMainListItems, set true on entry, is released before initialization
                // runs.
                TabPage_SETTINGS.Tag = null;
                DoNotLoadMainListItems = false;

                // With auto-save checked, the options are written to the ini and then reloaded;
                // without it, initialization re-runs with no save first.
                if (CheckBox_OPTIONS_AutoSaveOptions.Checked)
                {
                    SaveValviLix_ini();
                    ProgramInitialization_ValviLix_ini();
                }
                else
                {
                    ProgramInitialization_ValviLix_ini();
                }

                // Lifts the suppression flag that was set on entering the settings page.
                TemporaryDoNotLoadGconFile = false;
            }

            //DataGridView_MAIN_LIST column visibility 
            //if small column and list view is disabled for DataGridView_MAIN_LIST then fill the list
            DataGridView_MAIN_LIST_ColumnVisibility();

            //remove all items from ComboBox_PROFILE_Drives, ComboBox_WIZARD_Drive
            if (PreviousSelectedTabPage == TabPage_WIZARD || PreviousSelectedTabPage == TabPage_PROFILE)
            {
                // Drive lists are emptied only when the page being left is the wizard or the
                // profile page.
                RemoveAllItemsFromDOSBoxDriveList();
            }

            //refresh group page each time to allow new added group or removed group after leaving group page
            if ((PreviousSelectedTabPage == TabPage_GROUPS) && ((TabControl_MAIN.SelectedTab != TabPage_SETTINGS)))
            {
                // Leaving the groups page for any page except settings rebuilds the group list and
                // reselects the active group.
                BuildGroups();
                SetActiveGroup();
            }


            // From here on, PreviousSelectedTabPage names the page being entered. The call at the
            // end of this handler therefore shows that page's splitter, and the next selection
            // change hides it.
            PreviousSelectedTabPage = TabControl_MAIN.SelectedTab;
			// Defaults for every page: the all-programs and gallery branches force MultiSelect
			// off, and the groups branch swaps in its own context menu.
			DataGridView_MAIN_LIST.MultiSelect = CheckBox_MultiEdit.Checked;
			DataGridView_MAIN_LIST.ContextMenuStrip = ContextMenuStrip_MainListItem;
			UpdateCells_DataGridView_MAIN_GameInfo();

            // =============== TAB PAGE ALL PROGRAMS ===============
			if (TabControl_MAIN.SelectedTab.Name == TabPage_All_Games.Name)
			{
				// There is one DataGridView_MAIN_LIST. Adding it to this panel takes it out of
				// whichever panel held it, since a WinForms control has a single parent.
				Panel_MAIN_List.Controls.Add(DataGridView_MAIN_LIST);
				DataGridView_MAIN_LIST.ResumeLayout();
				Timer1.Start();
				DataGridView_MAIN_LIST.MultiSelect = false;
				// The filter selection runs here with TemporaryDoNotLoadGconFile set, and again
				// near the end of this branch with it cleared.
				TemporaryDoNotLoadGconFile = true;
                //set current cell
				TreeView_MainFilter_ItemSelecting();
				TemporaryDoNotLoadGconFile = false;

				// When the grid has no current cell, this access throws, the exception is ignored
				// and nothing is selected.
				try
				{
					DataGridView_MAIN_LIST.CurrentCell.Selected = true;
				}
				catch
				{
				}

				DataGridView_MAIN_LIST.Focus();

				// The profile, gallery and groups branches move TabPage_MAIN_Groups into their own
				// tab controls, because a tab page, like any control, has one parent. It is put
				// back at index 1 here, and a failed insert is ignored.
				if (TabControl_MAIN_Tools.TabPages.Contains(TabPage_MAIN_Groups) == false)
				{
					try
					{
						//add tab page only if ValviLix_ini.gconf hasn't been read yet
						TabControl_MAIN_Tools.TabPages.Insert(1, TabPage_MAIN_Groups);
					}
					catch
					{
					}
				}

				TabControl_MAIN_Tools.SelectTab(TabPage_GameInfo);
				TreeView_MainFilter_ItemSelecting();
				DataGridView_MAIN_LIST_CurrentCellUpdate();
			}

            // =============== TAB PAGE PROFILE ===============
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name)
			{
				Timer1.Stop();

                //if no profile is selected then cancel selection and load previous selected tab page
                if (!IsSelectedSomeProfile(true))
                {
                    // IsSelectedSomeProfile(true) decides. On false, the change is cancelled, all
                    // splitters are shown again and the rest of the handler is skipped.
                    e.Cancel = true;
                    TabControlMainListTabPagesVisibility(true);
                    return;
                }

				TemporaryDoNotLoadGconFile = true;
				// The resulting order is ListOfProfiles, Groups, MultiEditOptions, because the
				// Insert at 0 puts the profile list in front of the two added pages; index 0 then
				// selects the profile list.
				TabControl_PROFILE_Tools.TabPages.Clear();
				TabControl_PROFILE_Tools.TabPages.Add(TabPage_MAIN_Groups);
				TabControl_PROFILE_Tools.TabPages.Add(TabPage_MultiEditOptions);
				TabControl_PROFILE_Tools.TabPages.Insert(0, TabPage_ListOfProfiles);
				TabControl_PROFILE_Tools.SelectedIndex = 0;

				TabControl_PROFILE_ProfileSetup.TabPages.Clear();
				TabControl_PROFILE_ProfileSetup.TabPages.AddRange(new[] { TabPage_PROFILEINFO_ProgramFiles, TabPage_PROFILEINFO_ProgramInformations, TabPage_PROFILEINFO_Compatibility, TabPage_PROFILEINFO_PictureAndIcon });
				// The label Tag holds text stashed by the wizard branch. It is written back once
				// and the Tag is cleared, so a later visit does not restore it again; the same is
				// done for the drives label below.
				if (string.IsNullOrEmpty(Convert.ToString(Label_PROFILE_ProfileSetup_Information.Tag)) == false)
				{
					Label_PROFILE_ProfileSetup_Information.Text = Convert.ToString(Label_PROFILE_ProfileSetup_Information.Tag);
					Label_PROFILE_ProfileSetup_Information.Tag = null;
				}
				TabPage_PROFILEINFO_ProgramInformations.Text = StringToBeTranslated[64];

				if (string.IsNullOrEmpty(Convert.ToString(Label_PROFILE_Drives.Tag)) == false)
				{
					Label_PROFILE_Drives.Text = Convert.ToString(Label_PROFILE_Drives.Tag);
					Label_PROFILE_Drives.Tag = null;
				}
				TabPage_Drives.Text = StringToBeTranslated[65];
				// Drives is re-added only when missing. The OS filtering method clears
				// TabControl_PROFILE_Hardware and adds no hardware pages for a WIN or WINDOWS
				// program.
				if (TabControl_PROFILE_Hardware.TabPages.Contains(TabPage_Drives) == false)
				{
					//add tab page only if hasn't been read from ValviLix_ini.gconf file (has not been read previously)
					TabControl_PROFILE_Hardware.TabPages.Add(TabPage_Drives);
				}

				// These markers follow the multi-edit checkbox and are shown only while multi-edit
				// mode is on.
				PictureBox_MULTIEDIT_Drives.Visible = CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information.Visible = CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Genre.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Year.Visible = CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Location.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Developer.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Language.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Publisher.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Rating.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Favorite.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_www.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Information_Comment.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture.Visible =  CheckBox_MultiEdit.Checked;
				PictureBox_MULTIEDIT_ProfileSetup_Compatibility_WindowsCompatibility.Visible = CheckBox_MultiEdit.Checked;


				// Resets the profile filter tree to its root node, keyed "0", and mirrors that
				// node's name in Tag.
				TreeView_ProfileFilter.CollapseAll();
				TreeView_ProfileFilter.SelectedNode = TreeView_ProfileFilter.Nodes["0"];
				TreeView_ProfileFilter.Tag = TreeView_ProfileFilter.Nodes["0"].Name;

				//resort DataGridView_MAIN_LIST by the currently sorted column
				DataGridView_ColumnSorting("main datagridview", MainListCurrentlySortedColumn, "nochange");


				TemporaryDoNotLoadGconFile = false;
				Panel_PROFILE_RIGHT_SplitTOP.Controls.Add(DataGridView_MAIN_LIST);
				DataGridView_MAIN_LIST.ResumeLayout();
				PreparationToReadFromGconf();
            }

            // =============== TAB PAGE SETTINGS ===============
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_SETTINGS.Name)
			{
				Timer1.Stop();
				// Only the non-emptiness of this Tag matters: the top of this handler checks it on
				// the next page change to save and reload options.
				TabPage_SETTINGS.Tag = "TabPage Options is selected.";

				// Both suppression flags stay set while the settings page is open and are cleared
				// by the leave block at the top; the ini is also written on entry.
				TemporaryDoNotLoadGconFile = true;
				DoNotLoadMainListItems = true;

				SaveValviLix_ini();
			}

			//// =============== TAB PAGE GALLERY ===============
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_GALLERY.Name)
			{
				Timer1.Stop();

				TemporaryDoNotLoadGconFile = true;

				// The profile tab controls are hidden while the shared pages and grid are moved,
				// and shown again at the end of this branch.
				TabControl_PROFILE_ProfileSetup.Visible = false;
				TabControl_PROFILE_Tools.Visible = false;

				// Takes the shared profile list and groups pages into the gallery's own tab
				// control, leaving the profile list selected.
				TabControl_GALLERY_ListOfProfiles.TabPages.Clear();
				TabControl_GALLERY_ListOfProfiles.TabPages.Add(TabPage_ListOfProfiles);
				TabControl_GALLERY_ListOfProfiles.TabPages.Add(TabPage_MAIN_Groups);
				TabControl_GALLERY_ListOfProfiles.SelectTab(TabPage_ListOfProfiles);


				TreeView_ProfileFilter.CollapseAll();
				TreeView_ProfileFilter.SelectedNode = TreeView_ProfileFilter.Nodes["0"];
				TreeView_ProfileFilter.Tag = TreeView_ProfileFilter.Nodes["0"].Name;
				DataGridView_MAIN_LIST.MultiSelect = false;
				CheckBox_MultiEdit_CheckedChanged1();
				ListView_GALLERY_View();

				Panel_PROFILE_RIGHT_SplitTOP.Controls.Add(DataGridView_MAIN_LIST);
				DataGridView_MAIN_LIST.ResumeLayout();

				TabControl_PROFILE_ProfileSetup.Visible = true;
				TabControl_PROFILE_Tools.Visible = true;

				TemporaryDoNotLoadGconFile = false;
            }

			//// =============== TAB PAGE WIZARD ===============
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
			{
				Timer1.Stop();

				// Stashes the current label text in Tag; the profile branch writes it back and
				// clears the Tag.
				Label_PROFILE_ProfileSetup_Information.Tag = Label_PROFILE_ProfileSetup_Information.Text;
				Label_PROFILE_Drives.Tag = Label_PROFILE_Drives.Text;

				Wizard_AddANewProfile_ResetWizard();
			}

			//// =============== TAB PAGE EXPLORER ===============
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_EXPLORER.Name)
			{
				Timer1.Stop();
			}

			//// =============== TAB PAGE  GROUPS ===============
			else if (TabControl_MAIN.SelectedTab.Name == TabPage_GROUPS.Name)
			{
				Timer1.Stop();
				TabControl_GROUPS_Left.TabPages.Clear();
				TabControl_GROUPS_Left.TabPages.Add(TabPage_ListOfProfiles);
				TabControl_GROUPS_Left.TabPages.Add(TabPage_MAIN_Groups);
				TabControl_GROUPS_Left.SelectTab(TabPage_ListOfProfiles);

				// The grid gets the groups context menu instead of the default assigned before the
				// branches.
				DataGridView_MAIN_LIST.ContextMenuStrip = ContextMenuStrip_GROUPS_DataGridViewItem;
				TreeView_ProfileFilter.CollapseAll();
				TreeView_ProfileFilter.SelectedNode = TreeView_ProfileFilter.Nodes["0"];
				TreeView_ProfileFilter.Tag = TreeView_ProfileFilter.Nodes["0"].Name;
				CheckBox_MultiEdit_CheckedChanged1();

				ProgramInitialization_EnableOrDisableMenuItems();
				Panel_PROFILE_RIGHT_SplitTOP.Controls.Add(DataGridView_MAIN_LIST);
				DataGridView_MAIN_LIST.ResumeLayout();
			}


			else
			{
				// Any page not matched above stops the timer and empties both explorer image
				// lists.
				Timer1.Stop();
				ImageList_EXPLORER_1.Images.Clear();
				ImageList_EXPLORER_2.Images.Clear();
			}

			// Reached by every branch except a cancelled profile selection.
			ProgramInitialization_SynchronizeMenuItems();
			//set back visibility
			TabControlMainListTabPagesSelectingVisibility(true, PreviousSelectedTabPage);
			TabControlMainListTabPagesVisibility(true);
		}

		/// <summary>
		/// Sets the splitter tied to the given page, then calls
		/// TabControlMainListTabPagesVisibility, which sets all seven splitters to isVisible. The
		/// net state of each splitter, including mySplitter6 in the settings case, is therefore
		/// isVisible. A null or unlisted page matches no branch, so only the final call acts.
		/// </summary>
		private void TabControlMainListTabPagesSelectingVisibility(bool isVisible, TabPage tabPage = null)
		{
			if ((tabPage == TabPage_All_Games))
			{
				mySplitter1.Visible = isVisible;
			}
			else if ((tabPage == TabPage_PROFILE))
			{
				mySplitter4.Visible = isVisible;
			}
			else if ((tabPage == TabPage_GALLERY))
			{
				mySplitter6.Visible = isVisible;
			}
			else if ((tabPage == TabPage_EXPLORER))
			{
				mySplitter7.Visible = isVisible;
			}
			else if ((tabPage == TabPage_GROUPS))
			{
				mySplitter9.Visible = isVisible;
			}
			else if ((tabPage == TabPage_WIZARD))
			{
				mySplitter10.Visible = isVisible;
			}
			else if ((tabPage == TabPage_SETTINGS))
			{
				mySplitter11.Visible = isVisible;
				mySplitter6.Visible = true;
			}
			TabControlMainListTabPagesVisibility(isVisible);
		}

		private void TabControlMainListTabPagesVisibility(bool isVisible)
		{
			mySplitter1.Visible = isVisible;
			mySplitter4.Visible = isVisible;
			mySplitter6.Visible = isVisible;
			mySplitter7.Visible = isVisible;
			mySplitter9.Visible = isVisible;
			mySplitter10.Visible = isVisible;
			mySplitter11.Visible = isVisible;
		}

		#region TabPage_PROFILE Parameters

		/// <summary>
		/// Rebuilds the four profile sub-tab controls and the top-level parameter tabs from a fixed
		/// list of 22 pages. ForceOs defaults to the OS read from the selected main list row. The
		/// rebuild is skipped when that OS equals the last one and only one row is selected.
		/// Example: selecting a second program with the same OS leaves the tabs untouched, while
		/// choosing one whose value is WIN rebuilds them and shows only the profile setup pages.
		/// </summary>
		private void TabControl_PROFILE_ProfileParameters_VisibilityTabPages(string ForceOs = null)
		{
			try
			{
				// While the multiprofile saving dialog is visible, nothing is rebuilt and
				// PreviousOperatingSystem stays unchanged. If the dialog reference cannot be read,
				// the exception is ignored and the rebuild goes ahead.
				if (Dialog_MultiprofileSavingProgress.dialog_MultiprofileSavingProgressRef.Visible == true)
				{
					//no save tab control when multiprofile saving in progress
					return;
				}
			}
			catch
			{
			}

			if (string.IsNullOrEmpty(ForceOs))
			{
				ForceOs = GetOSVersionFrom_MAIN_LIST_Column3();
			}

			//set main tab pages depending of selected os

			//continue if operating system changed
			//or
			//if more then 1 program is selected then load all tab pages
			if (!((ForceOs == PreviousOperatingSystem)) || DataGridView_MAIN_LIST.SelectedRows.Count > 1)
			{

				// Counters of pages placed in each group: i for profile setup, j for sounds, k for
				// DOSBox and l for hardware. A byte is enough for 22 pages.
				byte i = 0;
                byte j = 0;
				byte k = 0;
				byte l = 0;

                //clear arrays
				TempTabPages_PROFILE_ProfileSetup = null;
				TempTabPages_PROFILE_Sounds = null;
				TempTabPages_PROFILE_DOSBOX = null;
				TempTabPages_PROFILE_Hardware = null;

                // Each array starts with one empty slot, and Array.Resize only grows it when a
                // page is stored. With no pages the slot stays null, and the later count checks
                // keep such arrays out of AddRange.
                TempTabPages_PROFILE_ProfileSetup = new TabPage[i + 1];
				TempTabPages_PROFILE_Sounds = new TabPage[j + 1];
				TempTabPages_PROFILE_DOSBOX = new TabPage[k + 1];
				TempTabPages_PROFILE_Hardware = new TabPage[l + 1];

				//clear tab pages
				TabControl_PROFILE_ProfileParameters.TabPages.Clear();
				TabControl_PROFILE_ProfileSetup.TabPages.Clear();
				TabControl_RIGHT_PROFILE_SOUNDS.TabPages.Clear();
				TabControl_PROFILE_Hardware.TabPages.Clear();
				TabControl_PROFILE_PROFILEPARAMETERS_DOSBOXSetup.TabPages.Clear();

                // TabPage_Sounds is not one of the five sound sub-pages, so it falls through to
                // the hardware group.
                foreach (TabPage temporaryTabPage in new[]
				{
					TabPage_CPU,
					TabPage_Graphics,
					TabPage_Memory,
					TabPage_KEYBOARD,
					TabPage_MOUSE,
					TabPage_JOYSTICK,
					TabPage_Sounds,
					TabPage_SERIAL,
					TabPage_Drives,
					TabPage_DOSBOX,
					TabPage_Autoexec,
					TabPage_Network,
					tabPage_CustomDosboxParameters,
					TabPage_PROFILEINFO_ProgramFiles,
					TabPage_PROFILEINFO_ProgramInformations,
					TabPage_PROFILEINFO_Compatibility,
					TabPage_PROFILEINFO_PictureAndIcon,
					TabPage_SOUNDS_Mixer,
					TabPage_SOUNDS_SoundBlaster,
					TabPage_SOUNDS_GravisUltrasound,
					TabPage_SOUNDS_PCSpeaker,
					TabPage_SOUNDS_MPU401
				})
				{

					// With several rows selected, pages whose Tag is non-empty are left out. With
					// one row, every page is grouped, and the OS check below decides which groups
					// are shown.
					if (DataGridView_MAIN_LIST.SelectedRows.Count > 1)
					{ //load all tabpage if multiple programs are selected

						//Do not load hidden tab pages
						if (string.IsNullOrEmpty(Convert.ToString(temporaryTabPage.Tag)))
						{

							if (temporaryTabPage.Name == TabPage_PROFILEINFO_ProgramInformations.Name || temporaryTabPage.Name == TabPage_PROFILEINFO_Compatibility.Name || temporaryTabPage.Name == TabPage_PROFILEINFO_ProgramFiles.Name || temporaryTabPage.Name == TabPage_PROFILEINFO_PictureAndIcon.Name)
							{
								Array.Resize(ref TempTabPages_PROFILE_ProfileSetup, i + 1);
								TempTabPages_PROFILE_ProfileSetup[i] = temporaryTabPage;
								i += 1;
							}
							else if (temporaryTabPage.Name == TabPage_SOUNDS_Mixer.Name || temporaryTabPage.Name == TabPage_SOUNDS_SoundBlaster.Name || temporaryTabPage.Name == TabPage_SOUNDS_GravisUltrasound.Name || temporaryTabPage.Name == TabPage_SOUNDS_PCSpeaker.Name || temporaryTabPage.Name == TabPage_SOUNDS_MPU401.Name)
							{
								Array.Resize(ref TempTabPages_PROFILE_Sounds, j + 1);
								TempTabPages_PROFILE_Sounds[j] = temporaryTabPage;
								j += 1;
							}
							else if (temporaryTabPage.Name == TabPage_DOSBOX.Name || temporaryTabPage.Name == TabPage_Autoexec.Name || temporaryTabPage.Name == TabPage_Network.Name || temporaryTabPage.Name == tabPage_CustomDosboxParameters.Name)
							{
								Array.Resize(ref TempTabPages_PROFILE_DOSBOX, k + 1);
								TempTabPages_PROFILE_DOSBOX[k] = temporaryTabPage;
								k += 1;
							}
							else
							{ //Drives, CPU, Graphics, Memory, Joystick, Keyboard, Mouse, Serial
								Array.Resize(ref TempTabPages_PROFILE_Hardware, l + 1);
								TempTabPages_PROFILE_Hardware[l] = temporaryTabPage;
								l += 1;
							}
						}
					}
					else
					{ //Filter by OS if only one program in the list is selected
						if (temporaryTabPage.Name == TabPage_PROFILEINFO_ProgramInformations.Name || temporaryTabPage.Name == TabPage_PROFILEINFO_Compatibility.Name || temporaryTabPage.Name == TabPage_PROFILEINFO_ProgramFiles.Name || temporaryTabPage.Name == TabPage_PROFILEINFO_PictureAndIcon.Name)
						{
							Array.Resize(ref TempTabPages_PROFILE_ProfileSetup, i + 1);
							TempTabPages_PROFILE_ProfileSetup[i] = temporaryTabPage;
							i += 1;
						}
						else if (temporaryTabPage.Name == TabPage_SOUNDS_Mixer.Name || temporaryTabPage.Name == TabPage_SOUNDS_SoundBlaster.Name || temporaryTabPage.Name == TabPage_SOUNDS_GravisUltrasound.Name || temporaryTabPage.Name == TabPage_SOUNDS_PCSpeaker.Name || temporaryTabPage.Name == TabPage_SOUNDS_MPU401.Name)
						{
							Array.Resize(ref TempTabPages_PROFILE_Sounds, j + 1);
							TempTabPages_PROFILE_Sounds[j] = temporaryTabPage;
							j += 1;
						}
						else if (temporaryTabPage.Name == TabPage_DOSBOX.Name || temporaryTabPage.Name == TabPage_Autoexec.Name || temporaryTabPage.Name == TabPage_Network.Name || temporaryTabPage.Name == tabPage_CustomDosboxParameters.Name)
						{
							Array.Resize(ref TempTabPages_PROFILE_DOSBOX, k + 1);
							TempTabPages_PROFILE_DOSBOX[k] = temporaryTabPage;
							k += 1;
						}
						else
						{ //Drives, CPU, Graphics, Memory, Joystick, Keyboard, Mouse, Serial
							Array.Resize(ref TempTabPages_PROFILE_Hardware, l + 1);
							TempTabPages_PROFILE_Hardware[l] = temporaryTabPage;
							l += 1;
						}

					}
				}


				{
					// The OS value, passed through Strings.UCase, is compared with WIN and
					// WINDOWS. For those values only the profile setup pages and
					// TabPage_ProfileInfo are added, so the sound, DOSBox and hardware controls
					// stay cleared.
					var withBlock = Strings.UCase(ForceOs);
					if (withBlock == "WIN" || withBlock == "WINDOWS")
					{
						if ((i > 0))
						{
							TabControl_PROFILE_ProfileSetup.TabPages.AddRange(TempTabPages_PROFILE_ProfileSetup);
							try
							{
								TabControl_PROFILE_ProfileParameters.TabPages.Add(TabPage_ProfileInfo);
							}
							catch
							{
							}
						}
					}
					else
					{
						// Any other value gets all four groups, each added only when it received
						// at least one page; exceptions from adding the profile info and hardware
						// parent pages are ignored.
						if ((i > 0))
						{
							TabControl_PROFILE_ProfileSetup.TabPages.AddRange(TempTabPages_PROFILE_ProfileSetup);
							try
							{
								TabControl_PROFILE_ProfileParameters.TabPages.Add(TabPage_ProfileInfo);
							}
							catch
							{
							}
						}

						if ((j > 0))
						{
							TabControl_RIGHT_PROFILE_SOUNDS.TabPages.AddRange(TempTabPages_PROFILE_Sounds);
						}

						if ((k > 0))
						{
							TabControl_PROFILE_PROFILEPARAMETERS_DOSBOXSetup.TabPages.AddRange(TempTabPages_PROFILE_DOSBOX);
							TabControl_PROFILE_ProfileParameters.TabPages.Add(TabPage_DOSBOXSetup);
						}

						if ((l > 0))
						{
							TabControl_PROFILE_Hardware.TabPages.AddRange(TempTabPages_PROFILE_Hardware);
							try
							{
								TabControl_PROFILE_ProfileParameters.TabPages.Add(TabPage_HardwareSetup);
							}
							catch
							{
							}
						}
					}
				} //end
			} //end of OS not the same or multiple selection

			// Stored even when no rebuild happened, so the comparison above uses the OS of the
			// latest call that got past the saving-dialog check.
			PreviousOperatingSystem = ForceOs;
		}

		/// <summary>
		/// Only switching to the DOSBox setup or profile info page resynchronises the menu items.
		/// </summary>
		private void TabControl_PROFILE_RIGHT_Selecting(object sender, TabControlCancelEventArgs e)
		{
			if (ReferenceEquals(e.TabPage, TabPage_DOSBOXSetup) || ReferenceEquals(e.TabPage, TabPage_ProfileInfo))
			{
				ProgramInitialization_SynchronizeMenuItems();
			}
		}

		#endregion


		/// <summary>
		/// Index 0 is the first wizard page, so Back is off there. Elsewhere Back is on, and Next
		/// is turned off on page 3 for OS index 0 and on page 2 for OS index 1. Example: OS index 1
		/// on page 2 gives Back enabled and Next disabled; other OS indexes never disable Next.
		/// </summary>
		private void TabControl_WIZARD_AddNewProfile_Selecting(object sender, TabControlCancelEventArgs e)
		{
			int index = TabControl_WIZARD_AddNewProfile.SelectedIndex;

			if ((index == 0))
			{
				Button_WIZARD_Back.Enabled = false;
				Button_WIZARD_Next.Enabled = true;
				return;
			}

			Button_WIZARD_Back.Enabled = true;
			Button_WIZARD_Next.Enabled = true;

			switch (ComboBox_WIZARD_AddNewProfileStep1_SelectOS.SelectedIndex)
			{
				case 0:
					if (TabControl_WIZARD_AddNewProfile.SelectedIndex == 3)
					{
						Button_WIZARD_Next.Enabled = false;
					}
					break;
				case 1:
					if (TabControl_WIZARD_AddNewProfile.SelectedIndex == 2)
					{
						Button_WIZARD_Next.Enabled = false;
					}
					break;
			}
		}

		#endregion


		#region Template Menu

		/// <summary>
		/// Presets the template dialog for creating a profile: both combo boxes at index 0 and the
		/// name NewProfile. On OK it adds a program from the ComboBox2 item, the second column text
		/// of the first selected template and the typed name. With no template selected, the index
		/// access throws, the exception is ignored and nothing is added.
		/// </summary>
		private void Templates_CreateNewProfileFromTemplate()
		{
			Dialog_LoadTemplate load_template = new Dialog_LoadTemplate();
			load_template.ComboBox1.SelectedIndex = 0;
			load_template.ComboBox2.SelectedIndex = 0;
			load_template.TextBox1.Text = "NewProfile";
			load_template.ComboBox2.Enabled = true;
			load_template.TextBox1.Visible = true;
			load_template.Label4.Visible = true;
			load_template.OK_Button.Text = StringToBeTranslated[160];

			if ((load_template.ShowDialog()== DialogResult.OK))
			{
				try
				{
					AddProgramToList((string)load_template.ComboBox2.SelectedItem, load_template.ListView1.SelectedItems[0].SubItems[1].Text, load_template.TextBox1.Text, false);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Opens the same dialog in load mode. The name field is hidden, and ComboBox2 is locked to
		/// the selected program's OS: index 1 for WIN or WINDOWS, 0 otherwise. On OK, the first
		/// selected template's Tag is handed to PreparationToReadFromTemplate; with nothing
		/// selected, the exception is ignored.
		/// </summary>
		private void Templates_LoadTemplate()
		{
			Dialog_LoadTemplate load_template = new Dialog_LoadTemplate();
			load_template.ComboBox1.SelectedIndex = 0;
			load_template.ComboBox2.Enabled = false;
			load_template.TextBox1.Visible = false;
			load_template.Label4.Visible = false;
			load_template.OK_Button.Text = StringToBeTranslated[161];

			//select os relative to program selected in mainlist
			string os = GetOSVersionFrom_MAIN_LIST_Column3();

			if (os == "WIN" || os == "WINDOWS")
			{
				load_template.ComboBox2.SelectedIndex = 1;
			}
			else
			{
				load_template.ComboBox2.SelectedIndex = 0;
			}

			if ((load_template.ShowDialog() == DialogResult.OK))
			{
				try
				{
					PreparationToReadFromTemplate(Convert.ToString(load_template.ListView1.SelectedItems[0].Tag), false, true);
				}
				catch
				{

				}
			}
		}

		#endregion

		#region textbox comment
		/// <summary>
		/// Both undo and redo buttons start disabled.
		/// </summary>
		private void Textbox_Comment_Form1_Load(object sender, EventArgs e)
		{
			CommentUndoButtonIsEnabled(false);
			CommentRedoButtonIsEnabled(false);
		}

		/// <summary>
		/// Detaches the TextChanged handler before clearing, so the clear is not recorded as an
		/// undo snapshot, then empties both arrays. This method leaves the handler detached.
		/// </summary>
		private void Textbox_Comment_MAIN_Clear()
		{
			richTextBox_MAIN_Comment.TextChanged -= new EventHandler(TextBox_Comment_TextChanged);
			richTextBox_MAIN_Comment.Clear();
			Textbox_Comment_MAIN_Undo = new string[0];
			Textbox_Comment_MAIN_Redo = new string[0];

			CommentUndoButtonIsEnabled(false);
			CommentRedoButtonIsEnabled(false);
		}

		/// <summary>
		/// Same pattern for the profile comment box and its two arrays.
		/// </summary>
		private void Textbox_Comment_PROFILE_Clear()
		{
			richTextBox_PROFILE_PROFILESETUP_Information_Comment.TextChanged -= new EventHandler(TextBox_Comment_PROFILE_TextChanged);
			richTextBox_PROFILE_PROFILESETUP_Information_Comment.Clear();
			Textbox_Comment_PROFILE_Undo = new string[0];
			Textbox_Comment_PROFILE_Redo = new string[0];

			CommentUndoButtonIsEnabled(false);
			CommentRedoButtonIsEnabled(false);
		}

		/// <summary>
		/// Same pattern for the custom DOSBox parameters box and its two arrays.
		/// </summary>
		private void Textbox_CustomDosboxParameters_Clear()
		{
			richTextBox_PROFILE_CustomDosboxParameters.TextChanged -= new EventHandler(TextBox_CustomDosboxParameters_TextChanged);
			richTextBox_PROFILE_CustomDosboxParameters.Clear();
			Textbox_CustomDosboxParameters_Undo = new string[0];
			Textbox_CustomDosboxParameters_Redo = new string[0];

			CommentUndoButtonIsEnabled(false);
			CommentRedoButtonIsEnabled(false);
		}

        /// <summary>
        /// Inserts a text file's contents at the caret of whichever of the three boxes
        /// SelectedCommentTextBox names by control name; with no match nothing happens. The text is
        /// split at the caret by selecting the part before and the part after it. Example: "abcdef"
        /// with the caret at 2 gives "ab" and "cdef", and the result is "ab" + file + "cdef". The
        /// file is read as UTF-8 when FileIsEncodedInUTF8 says so, otherwise with Encoding.Default.
        /// </summary>
        private void TextBox_Comment_ReadAllText(string TextPathPlusFileName)
        {
            Encoding encoding;

            if (SelectedCommentTextBox == richTextBox_MAIN_Comment.Name)
            {
                var stringUpDocument = 0;

                //insert file text at cursor position
                int selectionStart = richTextBox_MAIN_Comment.SelectionStart;
                string retenue_text_end = string.Empty;
                string retenue_text_start = string.Empty;

                //Select Text above cursor to replace then append comment
                richTextBox_MAIN_Comment.SelectionStart = stringUpDocument;
                richTextBox_MAIN_Comment.SelectionLength = selectionStart;
                retenue_text_start = richTextBox_MAIN_Comment.SelectedText;

                //Select the rest
                richTextBox_MAIN_Comment.SelectionStart = selectionStart;
                richTextBox_MAIN_Comment.SelectionLength = richTextBox_MAIN_Comment.Text.Length;
                retenue_text_end = richTextBox_MAIN_Comment.SelectedText;

                if (FileIsEncodedInUTF8(TextPathPlusFileName))
                {
                    encoding = Encoding.UTF8;
                }
                else
                {
                    encoding = Encoding.Default;
                }

                // Assigning Text replaces the whole content and raises TextChanged, so an attached
                // undo handler records the result as a single snapshot.
                richTextBox_MAIN_Comment.Text = retenue_text_start + File.ReadAllText(TextPathPlusFileName, encoding) + retenue_text_end;
            }

            else if (SelectedCommentTextBox == richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name)
            {
                var stringUpDocument = 0;

                //insert file text at cursor position
                int selectionStart = richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectionStart;
                string retenue_text_end = string.Empty;
                string retenue_text_start = string.Empty;

                //Select Text above cursor to replace then append comment
                richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectionStart = stringUpDocument;
                richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectionLength = selectionStart;
                retenue_text_start = richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectedText;

                //Select the rest
                richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectionStart = selectionStart;
                richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectionLength = richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text.Length;
                retenue_text_end = richTextBox_PROFILE_PROFILESETUP_Information_Comment.SelectedText;

                if (FileIsEncodedInUTF8(TextPathPlusFileName))
                {
                    encoding = Encoding.UTF8;
                }
                else
                {
                    encoding = Encoding.Default;
                }

                richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text = retenue_text_start + File.ReadAllText(TextPathPlusFileName, encoding) + retenue_text_end;
            }

            else if (SelectedCommentTextBox == richTextBox_PROFILE_CustomDosboxParameters.Name)
            {
                var stringUpDocument = 0;

                //insert file text at cursor position
                int selectionStart = richTextBox_PROFILE_CustomDosboxParameters.SelectionStart;
                string retenue_text_end = string.Empty;
                string retenue_text_start = string.Empty;

                //Select Text above cursor to replace then append comment
                richTextBox_PROFILE_CustomDosboxParameters.SelectionStart = stringUpDocument;
                richTextBox_PROFILE_CustomDosboxParameters.SelectionLength = selectionStart;
                retenue_text_start = richTextBox_PROFILE_CustomDosboxParameters.SelectedText;

                //Select the rest
                richTextBox_PROFILE_CustomDosboxParameters.SelectionStart = selectionStart;
                richTextBox_PROFILE_CustomDosboxParameters.SelectionLength = richTextBox_PROFILE_CustomDosboxParameters.Text.Length;
                retenue_text_end = richTextBox_PROFILE_CustomDosboxParameters.SelectedText;

                if (FileIsEncodedInUTF8(TextPathPlusFileName))
                {
                    encoding = Encoding.UTF8;
                }
                else
                {
                    encoding = Encoding.Default;
                }

                richTextBox_PROFILE_CustomDosboxParameters.Text = retenue_text_start + File.ReadAllText(TextPathPlusFileName, encoding) + retenue_text_end;
            }
        }
        /// <summary>
        /// Redo is possible whenever the redo array holds any entry.
        /// </summary>
        public bool Textbox_CustomDosboxParameters_CanRedo
		{
			get
			{
				return Textbox_CustomDosboxParameters_Redo.Length != 0;
			}
		}
		/// <summary>
		/// Undo needs at least two snapshots, because the last entry is the current text appended
		/// by the TextChanged handler; one entry means there is no earlier state.
		/// </summary>
		public bool Textbox_CustomDosboxParameters_CanUndo
		{
			get
			{
				return Textbox_CustomDosboxParameters_Undo.Length > 1;
			}
		}

		/// <summary>
		/// Appends a full copy of the text after every change, so the array grows by one per edit.
		/// Redo is cleared because a new edit ends any redo chain. Example after clearing: typing a
		/// then b gives ["a", "ab"]; CanUndo is false after the first key and true after the
		/// second.
		/// </summary>
		private void TextBox_CustomDosboxParameters_TextChanged(object sender, EventArgs e)
		{
			richTextBox richtextbox = richTextBox_PROFILE_CustomDosboxParameters;
			Array.Resize(ref Textbox_CustomDosboxParameters_Undo, Textbox_CustomDosboxParameters_Undo.Length + 1);
			Textbox_CustomDosboxParameters_Undo.SetValue(richtextbox.Text, Textbox_CustomDosboxParameters_Undo.Length - 1);
			Textbox_CustomDosboxParameters_Redo = new string[0];
			CommentRedoButtonIsEnabled(Textbox_CustomDosboxParameters_CanRedo);
			CommentUndoButtonIsEnabled(Textbox_CustomDosboxParameters_CanUndo);
		}

		public bool Textbox_Comment_MAIN_CanRedo
		{
			get
			{
				return Textbox_Comment_MAIN_Redo.Length != 0;
			}
		}
		/// <summary>
		/// Same two-snapshot rule as the custom parameters box, for the main comment box.
		/// </summary>
		public bool Textbox_Comment_MAIN_CanUndo
		{
			get
			{
				return Textbox_Comment_MAIN_Undo.Length > 1;
			}
		}

		/// <summary>
		/// Changes are recorded only while SelectedCommentTextBox names the main comment box; edits
		/// made while another box is selected leave these arrays untouched.
		/// </summary>
		private void TextBox_Comment_TextChanged(object sender, EventArgs e)
		{
			if (SelectedCommentTextBox != richTextBox_MAIN_Comment.Name)
			{
				return;
			}

			richTextBox richtextbox = richTextBox_MAIN_Comment;
			Array.Resize(ref Textbox_Comment_MAIN_Undo, Textbox_Comment_MAIN_Undo.Length + 1);
			Textbox_Comment_MAIN_Undo.SetValue(richtextbox.Text, Textbox_Comment_MAIN_Undo.Length - 1);
			Textbox_Comment_MAIN_Redo = new string[0];
			CommentRedoButtonIsEnabled(Textbox_Comment_MAIN_CanRedo);
			CommentUndoButtonIsEnabled(Textbox_Comment_MAIN_CanUndo);
		}

		public bool Textbox_Comment_PROFILE_CanRedo
		{
			get
			{
				return Textbox_Comment_PROFILE_Redo.Length != 0;
			}
		}
		/// <summary>
		/// Profile comment box counterpart, using the same snapshot rule.
		/// </summary>
		public bool Textbox_Comment_PROFILE_CanUndo
		{
			get
			{
				return Textbox_Comment_PROFILE_Undo.Length > 1;
			}
		}
        #endregion
    }
}
