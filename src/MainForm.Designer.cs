using ValviLix.Properties;
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace ValviLix
{
	public partial class MainForm : myForm
	{
		private void Wizard_AddANewProfile_ResetWizard()
		{
			WizardIsRestoringLayout = true;
			TabControl_WIZARD_AddNewProfile.TabPages.Remove(TabPage_WIZARD_AddNewProgramStep2);
			TabControl_WIZARD_AddNewProfile.TabPages.Remove(TabPage_PROFILEINFO_ProgramInformations);
			TabControl_WIZARD_AddNewProfile.TabPages.Remove(TabPage_Drives);
			Button_WIZARD_Next.Enabled = true;
			Button_WIZARD_Back.Enabled = false;
			Button_WIZARD_Save.Enabled = false;
			ComboBox_WIZARD_AddNewProfileStep1_SelectOS.Enabled = true;
			RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Enabled = true;
			RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Enabled = true;
			RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked = true;
			TabPage_PROFILEINFO_ProgramInformations.Text = StringToBeTranslated[143];
			Label_PROFILE_ProfileSetup_Information.Text = StringToBeTranslated[144];
			TabPage_Drives.Text = StringToBeTranslated[145];
			Label_PROFILE_Drives.Text = StringToBeTranslated[146];
			PictureBox_MULTIEDIT_Drives.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Genre.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Year.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Location.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Developer.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Language.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Publisher.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Rating.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Favorite.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_www.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Comment.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture.Visible = false;
			PictureBox_MULTIEDIT_ProfileSetup_Compatibility_WindowsCompatibility.Visible = false;
			TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text = null;
			TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName.Text = null;
			TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName.Text = null;
			CheckBox_WIZARD_AddNewProfileStep1_UninstallExeFileName_WINDOWSUninstaller.Checked = false;
			TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text = null;
			PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = null;
			TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text = null;
			TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = null;
			ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = null;
			ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text = null;
			ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text = null;
			TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text = null;
			TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text = null;
			TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text = null;
			TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text = null;
			Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text = null;
			CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked = false;
			if (ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Items.Count > 0)
			{
				ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedIndex = 0;
			}
			if (ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Count > 0)
			{
				ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.SelectedIndex = 0;
			}
			CheckBox_WIZARD_AddNewProfileStep2_CloseDOSBoxWhenProgramEnds.Checked = true;
			CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_StartInFullScreen.Checked = true;
			if (ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Items.Count > 0)
			{
				ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedIndex = 0;
			}
			if (ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Items.Count > 0)
			{
				ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.SelectedIndex = 0;
			}
			try
			{
				ComboBox_WIZARD_AddNewProfileStep2_QuickSetup_CPUPower.SelectedIndex = 1;
			}
			catch (Exception)
			{
			}
			CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_RunIn256Colors.Checked = false;
			CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_RunIn640x480.Checked = false;
			CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_DisableVisualThemes.Checked = false;
			CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility_MoreCompatibiltyOptions_TurnOffAdvancedTextServices.Checked = false;
			ComboBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility.SelectedIndex = 0;
			if (isRunningXPOrLater)
			{
				ComboBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility.Enabled = true;
				Panel_WIZARD_AddNewProfileStep2_QuickSetup_WINDOWS_MoreCompatibilityOptions.Visible = true;
			}
			else
			{
				ComboBox_WIZARD_AddNewProfileStep2_QuickSetup_OperatingSystemCompatibility.Enabled = false;
				Panel_WIZARD_AddNewProfileStep2_QuickSetup_WINDOWS_MoreCompatibilityOptions.Visible = false;
			}
			ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text = null;
			ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text = null;
			ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = null;
			ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text = null;
			ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text = null;
			NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum;
			ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text = null;
			ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text = null;
			richTextBox_PROFILE_PROFILESETUP_Information_Comment.Clear();
			richTextBox_PROFILE_PROFILESETUP_Information_Comment.ClearUndo();
			CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked = false;
			RemoveAllItemsFromDOSBoxDriveList();
			WizardIsRestoringLayout = false;
		}

		private void WIZARD_AutomaticallyAddDefaultDrives()
		{
			int index = 0;
			string mountCommand = null;
			bool programDriveMounted = false;
			bool gameDriveMounted = false;
			bool freeDosDriveMounted = false;
			byte addedDrives = 0;
			string path;
			if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
			{
				path = GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text));
			}
			else
			{
				path = GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text));
			}
			if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0)
			{
				for (index = 0; index <= ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1; index++)
				{
					if (Strings.UCase(Strings.Left(Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[index].Tag), 5)) == "MOUNT")
					{
						mountCommand = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[index].Tag);
						mountCommand = Strings.Mid(mountCommand, 9);
						mountCommand = Strings.Replace(mountCommand, "\"", null);
						if (Strings.LCase(Strings.Left(mountCommand, Strings.Len(DefaultGameDirectory) + 1)) == Strings.LCase(DefaultGameDirectory) + " ")
						{
							if (Strings.LCase(mountCommand).Contains("-t cdrom") || Strings.LCase(mountCommand).Contains("-t floppy"))
							{
								gameDriveMounted = false;
							}
							else
							{
								gameDriveMounted = true;
								if (freeDosDriveMounted & programDriveMounted)
								{
									break;
								}
							}
						}
						if (Strings.LCase(Strings.Left(mountCommand, Strings.Len(FreeDosDirectory) + 1)) == Strings.LCase(FreeDosDirectory) + " ")
						{
							if (Strings.LCase(mountCommand).Contains("-t cdrom") || Strings.LCase(mountCommand).Contains("-t floppy"))
							{
								freeDosDriveMounted = false;
							}
							else
							{
								freeDosDriveMounted = true;
								if (gameDriveMounted & programDriveMounted)
								{
									break;
								}
							}
						}
						if (Strings.LCase(Strings.Left(mountCommand, Strings.Len(path) + 1)) == Strings.LCase(path) + " ")
						{
							if (Strings.LCase(mountCommand).Contains("-t cdrom") || Strings.LCase(mountCommand).Contains("-t floppy"))
							{
								programDriveMounted = false;
							}
							else
							{
								programDriveMounted = true;
								if (gameDriveMounted & freeDosDriveMounted)
								{
									break;
								}
							}
						}
					}
				}
			}
			AskMeOnErrorOrADecisionIsNeeded = false;
			if (!programDriveMounted && ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 0)
			{
				index = ComboBox_DRIVES_HARDDRIVE_DriveLetter.FindString("C:");
				if (index >= 0)
				{
					ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = index;
				}
				TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = MakePathRelativeOrFull_To_DefaultGameDirectory(path);
				if (!(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text == string.Empty))
				{
					DRIVES_AddToList(TabPage_DRIVES_Harddrive.Name);
					addedDrives++;
				}
			}
			if (!gameDriveMounted && ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 0)
			{
				TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = MakePathRelativeOrFull_To_DefaultGameDirectory(DefaultGameDirectory);
				if (!(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text == string.Empty))
				{
					DRIVES_AddToList(TabPage_DRIVES_Harddrive.Name);
					addedDrives++;
				}
			}
			if (!freeDosDriveMounted && ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count > 0)
			{
				TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = MakePathRelativeOrFull_To_DefaultGameDirectory(FreeDosDirectory);
				if (!(TextBox_DRIVES_HARDDRIVE_MountedFolder.Text == string.Empty))
				{
					DRIVES_AddToList(TabPage_DRIVES_Harddrive.Name);
					addedDrives++;
				}
			}
			AskMeOnErrorOrADecisionIsNeeded = true;
			if (!gameDriveMounted || !freeDosDriveMounted || !programDriveMounted)
			{
				for (index = 0; index <= addedDrives - 1; index++)
				{
					listView listView_PROFILE_DRIVES_ListOfMountedDrives = ListView_PROFILE_DRIVES_ListOfMountedDrives;
					if (listView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0)
					{
						listView_PROFILE_DRIVES_ListOfMountedDrives.Items[listView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1].Selected = true;
						if (!listView_PROFILE_DRIVES_ListOfMountedDrives.Items[0].Selected)
						{
							ListViewItem listViewItem = null;
							listViewItem = listView_PROFILE_DRIVES_ListOfMountedDrives.Items[listView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1];
							listView_PROFILE_DRIVES_ListOfMountedDrives.Items.RemoveAt(listView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1);
							listView_PROFILE_DRIVES_ListOfMountedDrives.Items.Insert(0, listViewItem);
							listView_PROFILE_DRIVES_ListOfMountedDrives.Items[0].Selected = false;
							listView_PROFILE_DRIVES_ListOfMountedDrives.Items[0].Focused = false;
							listView_PROFILE_DRIVES_ListOfMountedDrives.ListViewItemSorter = new ListViewIndexComparer();
						}
					}
				}
			}
		}

		private void LoadColumns_FromDataGridViewMainList_ToOptionsMainList()
		{
			string displayOrder = string.Empty;
			DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows.Clear();
			foreach (DataGridViewColumn column in DataGridView_MAIN_LIST.Columns)
			{
				switch (column.Index)
				{
				case 2:
				case 3:
				case 10:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
					DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows.Add();
					displayOrder = ((column.DisplayIndex >= 10) ? Convert.ToString(column.DisplayIndex) : ("0" + Convert.ToString(column.DisplayIndex)));
					DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows[DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows.Count - 1].Cells[0].Value = column.Visible;
					DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows[DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows.Count - 1].Cells[1].Value = column.Name;
					DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows[DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows.Count - 1].Cells[2].Value = displayOrder;
					break;
				}
			}
			DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Sort(DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Columns[2], ListSortDirection.Ascending);
			DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Columns[2].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
			foreach (DataGridViewRow row in (IEnumerable)DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows)
			{
				DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows[row.Index].Cells[2].Value = row.Index;
			}
		}

		private void WIZARD_loadTemplate(bool ForceLoading = false)
		{
			if (WizardIsRestoringLayout)
			{
				return;
			}
			if (!(TabControl_WIZARD_AddNewProfile.SelectedTab.Name == TabPage_WIZARD_AddNewProgramStep2.Name || ForceLoading))
			{
				return;
			}
			byte templateSource = 0;
			if (RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked)
			{
				templateSource = 1;
			}
			if (RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Checked)
			{
				templateSource = 2;
			}
			if (RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked)
			{
				templateSource = 3;
			}
			if (templateSource == 0)
			{
				return;
			}
			switch (ComboBox_WIZARD_AddNewProfileStep1_SelectOS.SelectedIndex)
			{
			case 0:
				switch (templateSource)
				{
				case 1:
					if (string.IsNullOrEmpty(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedItem)))
					{
						return;
					}
					PreparationToReadFromTemplate(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedItem) + ".dte");
					break;
				case 2:
					if (string.IsNullOrEmpty(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.SelectedItem)))
					{
						return;
					}
					PreparationToReadFromTemplate(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.SelectedItem) + ".gcon");
					ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Focus();
					break;
				case 3:
					switch (ComboBox_WIZARD_AddNewProfileStep2_QuickSetup_CPUPower.SelectedIndex)
					{
					case 0:
						try
						{
							File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_LOW_CPU);
						}
						catch (Exception)
						{
						}
						PreparationToReadFromTemplate("_ValviLix_DefaultDosTemplate.dte", true);
						break;
					case 1:
						try
						{
							File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_NORMAL_CPU);
						}
						catch (Exception)
						{
						}
						PreparationToReadFromTemplate("_ValviLix_DefaultDosTemplate.dte", true);
						break;
					case 2:
						try
						{
							File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_HIGHER_CPU);
						}
						catch (Exception)
						{
						}
						PreparationToReadFromTemplate("_ValviLix_DefaultDosTemplate.dte", true);
						break;
					case 3:
						try
						{
							File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_MAX_CPU);
						}
						catch (Exception)
						{
						}
						PreparationToReadFromTemplate("_ValviLix_DefaultDosTemplate.dte", true);
						break;
					}
					break;
				}
				CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked = CheckBox_WIZARD_AddNewProfileStep2_CloseDOSBoxWhenProgramEnds.Checked;
				CheckBox_PROFILE_SDL_fullscreen.Checked = CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_StartInFullScreen.Checked;
				CheckBox_PROFILE_RENDER_aspect.Checked = CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_CorrectAspectRatio.Checked;
				break;
			case 1:
				switch (templateSource)
				{
				case 1:
					if (string.IsNullOrEmpty(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedItem)))
					{
						break;
					}
					PreparationToReadFromTemplate(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedItem) + ".wte");
					break;
				case 2:
					if (string.IsNullOrEmpty(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.SelectedItem)))
					{
						break;
					}
					PreparationToReadFromTemplate(Convert.ToString(ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.SelectedItem) + ".gcon");
					break;
				case 3:
					try
					{
						File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultWindowsTemplate.wte", Resources.WindowsDefault);
					}
					catch (Exception)
					{
					}
					PreparationToReadFromTemplate("_ValviLix_DefaultWindowsTemplate.wte", true);
					break;
				}
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
