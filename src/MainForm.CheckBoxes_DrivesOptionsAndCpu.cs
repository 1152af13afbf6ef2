/*
 * Holds MainForm event handlers for the add-profile wizard, the profile setup tabs, the main
 * program list and the options pages. On save, the wizard copies its inputs into the profile setup
 * controls and calls AddProgramToList_WIZARD. It then resets the wizard, runs the follow-up action
 * and switches tab, choosing both by matching menu-item captions. Other handlers turn related
 * controls on or off from check boxes and radio buttons, search the multi-edit category tree by
 * node name, rename a profile's files to or from ".temp", and switch the main list between icon,
 * thumbnail, tile and details views. The multi-edit toggle keeps TemporaryDoNotLoadGconFile set
 * while it rebuilds the selection and panels.
 */
namespace ValviLix
{
	using System;
	using System.Linq;
	using System.Windows.Forms;

	public partial class MainForm : myForm
	{
		/// <summary>
		/// Turns the wizard pages into a profile. The three step-2 radio buttons map to operations
		/// 1, 2 and 3, and the last checked one in that order wins. With none checked the handler
		/// returns before touching any control.
		/// </summary>
		private void Button_WIZARD_Save_Click(object sender, EventArgs e)
		{
			byte AddNewProfileOperation = 0;
			if (RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked)
			{
				AddNewProfileOperation = 1;
			}
			if (RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Checked)
			{
				AddNewProfileOperation = 2;
			}
			if (RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked)
			{
				AddNewProfileOperation = 3;
			}
			if (AddNewProfileOperation == 0)
			{
				return;
			}
			// Index 0 fills the profile for DOS and index 1 for Windows. Any other index,
			// including -1 when nothing is selected, skips both branches but still reaches the
			// wizard reset, run action and tab switch below.
			switch (ComboBox_WIZARD_AddNewProfileStep1_SelectOS.SelectedIndex)
			{
				case 0:
					{
						// MS-DOS
						if (string.IsNullOrEmpty(TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text))
						{
							// An empty wizard name becomes "NewProfile" here, so the profile name
							// and the captures path below never get an empty name segment.
							TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text = "NewProfile";
						}
						// DOS profiles get no icon source in the Tag, unlike the Windows branch,
						// which stores the full path of the program exe there.
						PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text;
						ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text;
						ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text = TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName.Text;
						ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text = TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName.Text;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text = null;
						// The program directory label is derived from the wizard's exe path, not
						// from a separately entered directory.
						Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text = GetPathFromPathWithFileName(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text);
						CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked = CheckBox_WIZARD_AddNewProfileStep1_UninstallExeFileName_WINDOWSUninstaller.Checked;
						// The path ProfilesDirectory\<name>.gcon goes to
						// GetNonExistingFileNameInDirectory. Its result is appended under
						// CapturesDirectory, passed through
						// GetFileNamePathWithoutFileNameExtension, and finally made relative or
						// full to the application directory.
						TextBox_PROFILE_DOSBOX_captures.Text = MakePathRelativeOrFull_To_ApplicationDirectory(GetFileNamePathWithoutFileNameExtension(CapturesDirectory + @"\" + GetNonExistingFileNameInDirectory(ProfilesDirectory + @"\" + TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text + ".gcon")));

						// For DOS, all three operations make the same AddProgramToList_WIZARD call
						// with "DOS" and the profile name.
						switch (AddNewProfileOperation)
							{
								case 1:
									{
										AddProgramToList_WIZARD("DOS", TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
										break;
									}

								case 2:
									{
										AddProgramToList_WIZARD("DOS", TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
										break;
									}

								case 3:
									{
										AddProgramToList_WIZARD("DOS", TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
										break;
									}
							}
							break;
					}

				case 1:
					{
						// WINDOWS
						if (string.IsNullOrEmpty(TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text))
						{
							TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text = "NewProfile";
						}
						// For Windows, the icon Tag holds the exe path made full against the
						// default game directory.
						PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text);
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text;
						ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text;
						ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text = TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName.Text;
						ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text = TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName.Text;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text = null;
						TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text = null;
						Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text = GetPathFromPathWithFileName(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text);
						// For Windows, the uninstall-in-Windows flag is always cleared, while the
						// DOS branch copies it from the wizard check box.
						CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked = false;
						switch (AddNewProfileOperation)
						{
							case 1:
								{
									// NEW Wizard
									AddProgramToList_WIZARD("WINDOWS", TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
									break;
								}
							case 2:
								{
									// Wizard, Choose from ProfileList
									AddProgramToList_WIZARD("WINDOWS", TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
									break;
								}
							case 3:
								{
									// QUICKCONFIG
									ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex = ComboBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility.SelectedIndex;
									CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked = CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_RunIn256Colors.Checked;
									CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityRunIn640X480.Checked = CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_RunIn640x480.Checked;
									CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityDisableVisualThemes.Checked = CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_DisableVisualThemes.Checked;
									CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityTurnOffAdvancedTextServices.Checked = CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_TurnOffAdvancedTextServices.Checked;
									AddProgramToList_WIZARD("WINDOWS", TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
									break;
								}
						}
						break;
					}
			}
			// The wizard is reset only after the profile has been added, because the steps above
			// read the wizard controls.
			Wizard_AddANewProfile_ResetWizard();
			// The chosen action is recognised by the parent menu item's caption, which must equal
			// its Tag, a space, and the upper-cased caption of a sub-item. For example, with Tag
			// "X" and sub-item text "Run program", the caption must read "X RUN PROGRAM". If no
			// caption matches, nothing runs.
			if (ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag) + " " + ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunProgram.Text.ToUpper())
			{
				PrepareProgramFileToRun(false);
			}
			else if (ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag) + " " + ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetup.Text.ToUpper())
			{
				PrepareSetupFileToRun(false);
			}
			else if (ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag) + " " + ToolStripMenuItem_WIZARD_WhenProfileIsSaved_RunSetupIfPossibleElseRunProgram.Text.ToUpper())
			{
				// This reads cell 5 of the current row. A non-empty value runs setup, while an
				// empty or null value falls back to the program, since Convert.ToString of null
				// gives an empty string.
				if (DataGridView_MAIN_LIST.CurrentCell.RowIndex >= 0)
				{
					if (Convert.ToString(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[5].Value) != "")
					{
						PrepareSetupFileToRun(false);
					}
					else
					{
						PrepareProgramFileToRun(false);
					}
				}
			}
			else if (ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag) + " " + ToolStripMenuItem_WIZARD_WhenProfileIsSaved_DoNothing.Text.ToUpper())
			{
				// >> NOTHING
			}
			// Any exception while switching tabs is swallowed, so the menu refresh at the end
			// still runs.
			try
			{
				if (ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag) + " " + ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_GameList.Text.ToUpper())
				{
					TabControl_MAIN.SelectedTab = TabPage_All_Games;
				}
				else if (ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag) + " " + ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Wizard.Text.ToUpper())
				{
					TabControl_MAIN.SelectedTab = TabPage_WIZARD;
				}
				else if (ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag) + " " + ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Profile.Text.ToUpper())
				{
					TabControl_MAIN.SelectedTab = TabPage_PROFILE;
				}
				else if (ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag) + " " + ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Gallery.Text.ToUpper())
				{
					TabControl_MAIN.SelectedTab = TabPage_GALLERY;
				}
				else if (ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text == Convert.ToString(ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag) + " " + ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_Browser.Text.ToUpper())
				{
					TabControl_MAIN.SelectedTab = TabPage_EXPLORER;
				}
			}
			catch { }
			// Menu item enabled states are refreshed last, after the list and tab have changed.
			ProgramInitialization_EnableOrDisableMenuItems();
		}

		private void Button__PROFILE_PROFILESETUP_ProgramFiles__RemoveAllDrivesAndAddDefaults_Click(object sender, EventArgs e)
		{
			RemoveAllDrivesAndAddDefaults();
		}

		/// <summary>
		/// Walks Node's descendants depth-first, comparing each node's Name with SearchedText. A
		/// matching direct child is passed to TreeView_MultiEditCategories_NodeMouseClick and true
		/// is returned.
		/// </summary>
		private bool CallChildNodeRecursive(TreeNode Node, string SearchedText)
		{
			foreach (TreeNode i in Node.Nodes)
			{
				if (i.Name == SearchedText)
				{
					TreeView_MultiEditCategories_NodeMouseClick(i);
					return true;
				}
				CallChildNodeRecursive(i, SearchedText);
			}
			return false;
		}
		/// <summary>
		/// Checks the top-level nodes of aTreeView in order, descending into each through
		/// CallChildNodeRecursive. It stops at a top-level match or when the helper returns true.
		/// </summary>
		private void CallNodesRecursive(TreeView aTreeView, string SearchedText)
		{
			foreach (TreeNode i in aTreeView.Nodes)
			{
				if (i.Name == SearchedText)
				{
					TreeView_MultiEditCategories_NodeMouseClick(i);
					return;
				}
				if (CallChildNodeRecursive(i, SearchedText))
				{
					return;
				}
			}
		}

		/// <summary>
		/// Renames up to four files of one profile. These are &lt;name&gt;.gcon in
		/// ProfilesDirectory and &lt;name&gt;.conf, setup_&lt;name&gt;.conf and
		/// uninstall_&lt;name&gt;.conf in the conf, setup_conf and uninstall_conf subfolders. By
		/// default each gets ".temp"; with MakeTemporaryExtension false, ".temp" files go back to
		/// ".gcon" or ".conf".
		/// </summary>
		private void ChangeFileExtensionsOfProfileFilesToTemporary(string ProfileFileName, bool MakeTemporaryExtension = true)
		{
			bool MakeTemp = true;
			string profiles_Folder = ProfilesDirectory + @"\conf";
			string setupProfiles_Folder = ProfilesDirectory + @"\setup_conf";
			string uninstallProfiles_Folder = ProfilesDirectory + @"\uninstall_conf";
			string file_Old_Extension_gcon_gconTMP = ".gcon";
			string file_Old_Extension_conf_confTMP = ".conf";
			string file_New_ExtensionTMP_gcon = ".temp";
			string file_New_ExtensionTMP_conf = ".temp";
			// The initial values already match the temporary direction. This branch only decides
			// the direction, so the else part is what reverses it.
			if (MakeTemporaryExtension == MakeTemp)
			{
				file_New_ExtensionTMP_gcon = ".temp";
				file_New_ExtensionTMP_conf = ".temp";
				file_Old_Extension_gcon_gconTMP = ".gcon";
				file_Old_Extension_conf_confTMP = ".conf";
			}
			else
			{
				file_New_ExtensionTMP_gcon = ".gcon";
				file_New_ExtensionTMP_conf = ".conf";
				file_Old_Extension_gcon_gconTMP = ".temp";
				file_Old_Extension_conf_confTMP = ".temp";
			}
			ProfileFileName = GetFileNamePathWithoutFileNameExtension(ProfileFileName);
			// Each rename is independent: a missing source file is skipped, and a failed File.Move
			// is swallowed. File.Move throws, for example, when the destination already exists.
			// Some files of a profile can therefore be renamed while others are not.
			if (System.IO.File.Exists(ProfilesDirectory + @"\" + ProfileFileName + file_Old_Extension_gcon_gconTMP))
			{
				try
				{
					// Example: with the name "Doom" and the default direction, Doom.gcon becomes
					// Doom.temp and conf\Doom.conf becomes conf\Doom.temp. Calling again with
					// false turns them back.
					System.IO.File.Move(ProfilesDirectory + @"\" + ProfileFileName + file_Old_Extension_gcon_gconTMP, ProfilesDirectory + @"\" + ProfileFileName + file_New_ExtensionTMP_gcon);
				}
				catch { }
			}
			if (System.IO.File.Exists(profiles_Folder + @"\" + ProfileFileName + file_Old_Extension_conf_confTMP))
			{
				try
				{
					System.IO.File.Move(profiles_Folder + @"\" + ProfileFileName + file_Old_Extension_conf_confTMP, profiles_Folder + @"\" + ProfileFileName + file_New_ExtensionTMP_conf);
				}
				catch { }
			}
			if (System.IO.File.Exists(setupProfiles_Folder + @"\" + @"setup_" + ProfileFileName + file_Old_Extension_conf_confTMP))
			{
				try
				{
					System.IO.File.Move(setupProfiles_Folder + @"\" + @"setup_" + ProfileFileName + file_Old_Extension_conf_confTMP, setupProfiles_Folder + @"\" + @"setup_" + ProfileFileName + file_New_ExtensionTMP_conf);
				}
				catch { }
			}
			if (System.IO.File.Exists(uninstallProfiles_Folder + @"\" + @"uninstall_" + ProfileFileName + file_Old_Extension_conf_confTMP))
			{
				try
				{
					System.IO.File.Move(uninstallProfiles_Folder + @"\" + @"uninstall_" + ProfileFileName + file_Old_Extension_conf_confTMP, uninstallProfiles_Folder + @"\" + @"uninstall_" + ProfileFileName + file_New_ExtensionTMP_conf);
				}
				catch { }
			}
		}

		/// <summary>
		/// The view mode is the Name of the first checked item in ContextMenuStrip_MAIN_LIST_View.
		/// If no item is checked, CurrentView stays empty, no branch matches and the list is left
		/// as it was.
		/// </summary>
		private void ChangeView_ListView_MAIN_LIST()
		{
			// BeginUpdate here pairs with EndUpdate at the end, so the list is not redrawn between
			// the intermediate property changes.
			ListView_MAIN_LIST.BeginUpdate();
			string CurrentView = string.Empty;

			foreach (ToolStripMenuItem i in ContextMenuStrip_MAIN_LIST_View.Items)
			{
				if (i.Checked)
				{
					CurrentView = i.Name;
					break;
				}
			}

			if (CurrentView == ToolStripMenuItem_MAIN_View_Icons.Name)
			{
				// ICONS
				ListView_MAIN_LIST.LargeImageList = ImageList_MAIN_List_Small;

				if (ListView_MAIN_LIST.View == View.Details)
				{
					// after Changed Thumbnails to Details =>  Icons
					ListView_MAIN_LIST.View = View.SmallIcon;
				}

				ListView_MAIN_LIST.View = View.LargeIcon;
				ListView_MAIN_LIST.Alignment = ListViewAlignment.SnapToGrid;
				// The grid stays visible in every view. Only the Details view hides the ListView.
				DataGridView_MAIN_LIST.Visible = true;
				ListView_MAIN_LIST.Visible = true;
				ListView_MAIN_LIST.Select();

				// After the layout changes, the first selected item gets focus and is scrolled
				// into view, so the selection does not drop out of sight.
				if (ListView_MAIN_LIST.SelectedItems.Count > 0)
				{
					ListView_MAIN_LIST.SelectedItems[0].Focused = true;
					ListView_MAIN_LIST.SelectedItems[0].EnsureVisible();
				}
			}
			else if (CurrentView == ToolStripMenuItem_MAIN_View_Thumbnails.Name)
			{
				// THUMBNAILS
				ListView_MAIN_LIST.LargeImageList = ImageList_MAIN_List_Large;

				if (ListView_MAIN_LIST.View == View.Details)
				{ // after Changed Thumbnails to Details =>  Icons
					ListView_MAIN_LIST.View = View.SmallIcon;
				}

				ListView_MAIN_LIST.View = View.LargeIcon;
				ListView_MAIN_LIST.Alignment = ListViewAlignment.SnapToGrid;
				DataGridView_MAIN_LIST.Visible = true;
				ListView_MAIN_LIST.Visible = true;
				ListView_MAIN_LIST.Select();

				if (ListView_MAIN_LIST.SelectedItems.Count > 0)
				{
					ListView_MAIN_LIST.SelectedItems[0].Focused = true;
					ListView_MAIN_LIST.SelectedItems[0].EnsureVisible();
				}
			}
			else if (CurrentView == ToolStripMenuItem_MAIN_View_Details.Name)
			{
				// DETAILS
				DataGridView_MAIN_LIST.Visible = true;
				ListView_MAIN_LIST.Visible = false;
				DataGridView_MAIN_LIST.Select();
			}
			else if (CurrentView == ToolStripMenuItem_MAIN_View_Tile.Name)
			{
				// TILE
				ListView_MAIN_LIST.LargeImageList = ImageList_MAIN_List_Large;

				// The tile size is set only when entering Tile view: 400 wide and 50 taller than
				// the large images. For example, 128-pixel images give 400 by 178.
				if (ListView_MAIN_LIST.View != View.Tile)
				{
					ListView_MAIN_LIST.TileSize = new System.Drawing.Size(400, (ImageList_MAIN_List_Large.ImageSize.Height + 50));
					ListView_MAIN_LIST.View = View.Tile;
				}

				ListView_MAIN_LIST.Alignment = ListViewAlignment.SnapToGrid;
				DataGridView_MAIN_LIST.Visible = true;
				ListView_MAIN_LIST.Visible = true;
				ListView_MAIN_LIST.Select();

				if (ListView_MAIN_LIST.SelectedItems.Count > 0)
				{
					ListView_MAIN_LIST.SelectedItems[0].Focused = true;
					ListView_MAIN_LIST.SelectedItems[0].EnsureVisible();
				}
			}
			ListView_MAIN_LIST.EndUpdate();
		}

		private void CheckBox_DRIVES_CDROM_UseSDLCdromSupport_CheckedChanged(object sender, EventArgs e)
		{
			// The SDL CD-ROM combo box can be used only while its check box is checked.
			if (CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked)
			{
				ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Enabled = true;
			}
			else
			{
				ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Enabled = false;
			}
		}

		private void CheckBox_DRIVES_FLOPPY_FreeSpace_CheckedChanged(object sender, EventArgs e)
		{
			// The floppy free-space limit can be edited only while its check box is ticked.
			if (CheckBox_DRIVES_FLOPPY_FreeSpace.Checked)
			{
				NumericUpDown_DRIVES_FLOPPY_FreeSpace.Enabled = true;
			}
			else
			{
				NumericUpDown_DRIVES_FLOPPY_FreeSpace.Enabled = false;
			}
		}

		private void CheckBox_DRIVES_HARDDRIVE_FreeDiskspace_CheckedChanged(object sender, EventArgs e)
		{
			// The hard-drive free-space limit follows its check box in the same way.
			if (CheckBox_DRIVES_HARDDRIVE_FreeDiskspace.Checked)
			{
				NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Enabled = true;
			}
			else
			{
				NumericUpDown_DRIVES_HARDDRIVE_FreeDiskspaceLimit.Enabled = false;
			}
		}

		private void CheckBox_DRIVES_IMAGEFILE_FloppyISOFormat_CheckedChanged(object sender, EventArgs e)
		{
			// Floppy/ISO mode hides the CHS geometry panel and lets several images be listed. The
			// list box is sized to the largest whole number of rows that fits in 184 pixels. For
			// example, ItemHeight 13 gives 16-pixel rows, 184 / 16 = 11 by integer division, and a
			// height of 176.
			if (CheckBox_DRIVES_IMAGEFILE_FloppyISOFormat.Checked)
			{
				Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
				ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3) * (184 / (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3));
				Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = true;
				ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
				ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
				Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
			}
			else
			{
				// Leaving floppy/ISO mode removes every image except the first, working backwards
				// from the end. With an empty list the start index is -1 and the loop does not
				// run.
				int i = 0;
				i = ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Count - 1;
				for (; i >= 1; i = i + -1)
				{
					ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.RemoveAt(i);
				}
				// The list shrinks to one row. The CHS panel shows only when the selected image
				// type is exactly "Harddisk".
				ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
				Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = Convert.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem) == "Harddisk";
				Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;
				ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = false;
				ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
				Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
			}
		}

		/// <summary>
		/// Passes the work to a parameterless method so it can be called without event arguments.
		/// </summary>
		private void CheckBox_MultiEdit_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox_MultiEdit_CheckedChanged1();
		}

		/// <summary>
		/// Switches the main grid between multi-select editing and single-profile editing and
		/// mirrors the state to the Options menu item. TemporaryDoNotLoadGconFile is true from here
		/// until the last line.
		/// </summary>
		private void CheckBox_MultiEdit_CheckedChanged1()
		{
			ToolsToolStripMenuItem_MAINMENU_Options_EnableMultiEditing.Checked = CheckBox_MultiEdit.Checked;
			TemporaryDoNotLoadGconFile = true;
			// The current cell is saved before MultiSelect changes so the same row can be
			// reselected afterwards.
			DataGridViewCell DataGridView_MAIN_LIST_CurrentCell = null;
			if (DataGridView_MAIN_LIST.CurrentCell != null)
			{
				DataGridView_MAIN_LIST_CurrentCell = DataGridView_MAIN_LIST.CurrentCell;
			}
			// Multi-select is turned on only when the box is checked and the Profile tab is
			// showing. An unchecked box or any other tab takes the single-select path.
			if (CheckBox_MultiEdit.Checked && TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name)
			{
				// PROFILE TAB
				DataGridView_MAIN_LIST.MultiSelect = true;
				// If there is no current cell, the saved reference is null and the resulting
				// exception is swallowed.
				try { if (!DataGridView_MAIN_LIST_CurrentCell.Selected) { DataGridView_MAIN_LIST_CurrentCell.Selected = true; } }
				catch {}
			}
			else
			{
				DataGridView_MAIN_LIST.MultiSelect = false;
				RestorePanels();
				try
				{
					if (!DataGridView_MAIN_LIST_CurrentCell.Selected)
					{
						DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST_CurrentCell;
						DataGridView_MAIN_LIST_CurrentCell.Selected = true;
					}
				}
				catch {}
				// The OS value from column 3 sets the first visibility call: none for "WIN", "DOS"
				// for "WINDOWS", and "WINDOWS" for anything else. A call with null follows in
				// every case.
				string currentOSV = GetOSVersionFrom_MAIN_LIST_Column3();
				if (currentOSV == "WIN")
				{
				}
				else if (currentOSV == "WINDOWS")
				{
					TabControl_PROFILE_ProfileParameters_VisibilityTabPages("DOS");
				}
				else
				{
					TabControl_PROFILE_ProfileParameters_VisibilityTabPages("WINDOWS");
				}
				TabControl_PROFILE_ProfileParameters_VisibilityTabPages(null);
				// Profile data is read again only on the single-select path, after the panels are
				// restored and the saved cell is reselected.
				PreparationToReadFromGconf();
				try
				{
					DataGridView_MAIN_LIST.CurrentCell.Selected = true;
				}
				catch {}
			}
			Update_PictureBoxesVisibilityMultiEditCategories();
			// The wizard is reset only when the Wizard tab is showing.
			if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
			{
				Wizard_AddANewProfile_ResetWizard();
			}
			DataGridView_MAIN_LIST.Refresh();
			TemporaryDoNotLoadGconFile = false;
		}

		/// <summary>
		/// Sets the screenshot cycle timer from a value in seconds, for example 5 gives 5000 ms.
		/// The check box state itself is not read. A value of 0 gives an interval the Timer
		/// rejects; that exception is swallowed and the old interval stays.
		/// </summary>
		private void CheckBox_OPTIONS_AdvancedOptions_LoopScreenshots_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				Timer1.Interval = (int)NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Value * 1000;
			}
			catch { }
		}

		private void CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Re-applies the relative or full path setting across the options page whenever the check
		/// box changes.
		/// </summary>
		private void CheckBox_OPTIONS_ApplicationPaths_UseRelativePathsIfPossible_CheckedChanged(object sender, EventArgs e)
		{
			ApplyRelativePaths_OPTIONS();
		}

		private void CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_CheckedChanged(object sender, EventArgs e)
		{
			// The fallback panel for files with no associated program is enabled only while this
			// check box is checked.
			if (CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Checked)
			{
				Panel_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Enabled = true;
			}
			else
			{
				Panel_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Enabled = false;
			}
		}

		/// <summary>
		/// The visible and enabled CPU controls depend on the cycles mode radio buttons. With
		/// "max", the value combo and protected-mode percent show while real-mode start cycles stay
		/// hidden. With "auto", all of them show. In both modes the advanced check box only decides
		/// whether they are enabled or greyed. With a fixed value, the combo is always enabled and
		/// the percent and start-cycle controls are hidden. If no radio button is checked, nothing
		/// changes.
		/// </summary>
		private void CheckBox_PROFILE_CPU_AdvancedSetup_CheckedChanged(object sender, EventArgs e)
		{
			if (RadioButton_PROFILE_CPU_cycles_max.Checked)
			{
				if (CheckBox_PROFILE_CPU_AdvancedSetup.Checked)
				{
					ComboBox_PROFILE_CPU_cycles_value.Visible = true;
					ComboBox_PROFILE_CPU_cycles_value.Enabled = true;
					ComboBox_PROFILE_CPU_RMStartCycles.Visible = false;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
					Label_PROFILE_CPU_ValueORMaximum.Visible = true;
					Label_PROFILE_CPU_ValueORMaximum.Enabled = true;
					Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					Label_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
					Label_PROFILE_CPU_RMStartCycles.Visible = false;
				}
				else
				{
					// greyed
					ComboBox_PROFILE_CPU_cycles_value.Visible = true;
					ComboBox_PROFILE_CPU_cycles_value.Enabled = false;
					ComboBox_PROFILE_CPU_RMStartCycles.Visible = false;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
					Label_PROFILE_CPU_ValueORMaximum.Visible = true;
					Label_PROFILE_CPU_ValueORMaximum.Enabled = false;
					Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					Label_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
					Label_PROFILE_CPU_RMStartCycles.Visible = false;
				}
			}

			if (RadioButton_PROFILE_CPU_cycles_auto.Checked)
			{
				if (CheckBox_PROFILE_CPU_AdvancedSetup.Checked)
				{
					ComboBox_PROFILE_CPU_cycles_value.Visible = true;
					ComboBox_PROFILE_CPU_cycles_value.Enabled = true;
					ComboBox_PROFILE_CPU_RMStartCycles.Visible = true;
					ComboBox_PROFILE_CPU_RMStartCycles.Enabled = true;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
					Label_PROFILE_CPU_ValueORMaximum.Visible = true;
					Label_PROFILE_CPU_ValueORMaximum.Enabled = true;
					Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					Label_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
					Label_PROFILE_CPU_RMStartCycles.Visible = true;
					Label_PROFILE_CPU_RMStartCycles.Enabled = true;
				}
				else
				{
					// greyed
					ComboBox_PROFILE_CPU_cycles_value.Visible = true;
					ComboBox_PROFILE_CPU_cycles_value.Enabled = false;
					ComboBox_PROFILE_CPU_RMStartCycles.Visible = true;
					ComboBox_PROFILE_CPU_RMStartCycles.Enabled = false;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
					Label_PROFILE_CPU_ValueORMaximum.Visible = true;
					Label_PROFILE_CPU_ValueORMaximum.Enabled = false;
					Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
					Label_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
					Label_PROFILE_CPU_RMStartCycles.Visible = true;
					Label_PROFILE_CPU_RMStartCycles.Enabled = false;
				}
			}

			if (RadioButton_PROFILE_CPU_value.Checked)
			{
				ComboBox_PROFILE_CPU_cycles_value.Visible = true;
				ComboBox_PROFILE_CPU_cycles_value.Enabled = true;
				ComboBox_PROFILE_CPU_RMStartCycles.Visible = false;
				NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = false;
				Label_PROFILE_CPU_ValueORMaximum.Visible = true;
				Label_PROFILE_CPU_ValueORMaximum.Enabled = true;
				Label_PROFILE_CPU_PMStartPercentMAX.Visible = false;
				Label_PROFILE_CPU_RMStartCycles.Visible = false;
			}
		}

		/// <summary>
		/// When synchronized, the cycle-down control is hidden and given the cycle-up value, so
		/// both steps are equal while only one is shown.
		/// </summary>
		private void CheckBox_PROFILE_CPU_Synchronize_CheckedChanged(object sender, EventArgs e)
		{
			if (CheckBox_PROFILE_CPU_Synchronize.Checked)
			{
				NumericUpDown_PROFILE_CPU_cycleDOWN.Visible = false;
				Label_PROFILE_CPU_cycles_value_cyclesDOWN.Visible = false;
				NumericUpDown_PROFILE_CPU_cycleDOWN.Value = NumericUpDown_PROFILE_CPU_cycleUP.Value;
			}
			else
			{
				NumericUpDown_PROFILE_CPU_cycleDOWN.Visible = true;
				Label_PROFILE_CPU_cycles_value_cyclesDOWN.Visible = true;
			}
		}

		private void CheckBox_PROFILE_DOSBOX_CloseOnExit_CheckedChanged(object sender, EventArgs e)
		{
			// Wait-for-key-press can be set only while close-on-exit is checked.
			if (!CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked)
			{
				CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Enabled = false;
			}
			else
			{
				CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Enabled = true;
			}
		}

		/// <summary>
		/// This handler reads the ShowConsoleWindow check box: waitonerror is enabled only while
		/// that box is checked.
		/// </summary>
		private void CheckBox_PROFILE_DOSBOX_HideConsoleWindow_CheckedChanged(object sender, EventArgs e)
		{
			// user cant use ShowConsoleWindow AND waitonerror at same time
			if (!CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked)
			{
				CheckBox_PROFILE_SDL_waitonerror.Enabled = false;
			}
			else
			{
				CheckBox_PROFILE_SDL_waitonerror.Enabled = true;
			}
		}
	}
}
