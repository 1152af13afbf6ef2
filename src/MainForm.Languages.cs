/*
 * Fills the language list from the .ini files in LanguagesDirectory and, once a language's strings
 * are loaded, resets the main window's controls that show translated text.
 * ProcessesAfterTranslating rebuilds the main list's column names, puts combo boxes and wizard
 * menu choices back to their defaults, and recreates the twelve-row game info grid. That grid
 * takes its row headers and some of its choices from StringToBeTranslated entries 7 through 20, so
 * those entries must be filled before it runs.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		internal void GetLanguages()
		{
			// Only the top folder is searched, and a backslash is added to the directory before
			// the pattern is applied.
			string[] array=Directory.GetFiles(this.LanguagesDirectory + "\\", "*.ini", SearchOption.TopDirectoryOnly);
			this.ListBox_OPTIONS_Languages.Items.Clear();
			string[] array2=array;
			foreach (string text in array2)
			{
				// Each entry is the name from GetFileNameFromPath with its last four characters
				// cut off, so "English.ini" (11 characters) gives Left(…, 7) = "English".
				this.ListBox_OPTIONS_Languages.Items.Add(Strings.Left(GetFileNameFromPath(text), Strings.Len(GetFileNameFromPath(text)) - 4));
			}
			// Sorting is switched on after the items are added, which puts the items already in
			// the list in alphabetical order.
			this.ListBox_OPTIONS_Languages.Sorted = true;
		}

		internal void ProcessesAfterTranslating()
		{
			// The column names are rebuilt first and outside the try block, so a failure here is
			// not swallowed by the empty catch below.
			this.ProgramInitialization_CreateMainList_ColumnNames();
			// Any exception in the steps below stops them silently, and the controls after the
			// failing step are not reset.
			try
			{
				this.ComboBox_EXPLORER_CPUPower.SelectedIndex = 1;
				this.ComboBox_EXPLORER_Mode.SelectedIndex = 1;
				this.ComboBox_EXPLORER_ExecutableFilesRunIn.SelectedIndex = 0;
				this.ComboBox_EXPLORER_WhenProgramEnds.SelectedIndex = 0;
				this.ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex = 0;
				this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_UncheckAllSubitems();
				this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_GameList.Checked = true;
				// The caption without a selection is kept in Tag, so the visible text can be
				// rebuilt as that caption, a space and the chosen subitem's text in upper case.
				this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag = this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text;
				this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Text = (string)this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo.Tag + " " + Strings.UCase(this.ToolStripMenuItem_WIZARD_WhenWizardIsDoneGoTo_GameList.Text);
				this.ToolStripMenuItem_WhenProfileIsSaved();
				this.ToolStripMenuItem_WIZARD_WhenProfileIsSaved_DoNothing.Checked = true;
				this.ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag = this.ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text;
				this.ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Text = (string)this.ToolStripMenuItem_WIZARD_WhenProfileIsSaved.Tag + " " + Strings.UCase(this.ToolStripMenuItem_WIZARD_WhenProfileIsSaved_DoNothing.Text);
				this.UpdateFilterItems();
				this.TreeView_EXPLORER_ScanForAllDrives();
				this.DataGridView_MAIN_GameInfo.Rows.Clear();
				// b runs from 0 to 11 inclusive, which gives twelve rows, one for each header set
				// below.
				for (byte b = 0; b <= 11; b++)
				{
					this.DataGridView_MAIN_GameInfo.Rows.Add(new object[1]
					{
						string.Empty
					});
				}
				// Row i gets StringToBeTranslated[i + 7] as its header, so row 0 takes entry 7 and
				// row 11 takes entry 18.
				this.DataGridView_MAIN_GameInfo.Rows[0].HeaderCell.Value = MainForm.StringToBeTranslated[7];
				this.DataGridView_MAIN_GameInfo.Rows[1].HeaderCell.Value = MainForm.StringToBeTranslated[8];
				this.DataGridView_MAIN_GameInfo.Rows[2].HeaderCell.Value = MainForm.StringToBeTranslated[9];
				this.DataGridView_MAIN_GameInfo.Rows[3].HeaderCell.Value = MainForm.StringToBeTranslated[10];
				this.DataGridView_MAIN_GameInfo.Rows[4].HeaderCell.Value = MainForm.StringToBeTranslated[11];
				this.DataGridView_MAIN_GameInfo.Rows[5].HeaderCell.Value = MainForm.StringToBeTranslated[12];
				this.DataGridView_MAIN_GameInfo.Rows[6].HeaderCell.Value = MainForm.StringToBeTranslated[13];
				this.DataGridView_MAIN_GameInfo.Rows[7].HeaderCell.Value = MainForm.StringToBeTranslated[14];
				this.DataGridView_MAIN_GameInfo.Rows[8].HeaderCell.Value = MainForm.StringToBeTranslated[15];
				this.DataGridView_MAIN_GameInfo.Rows[9].HeaderCell.Value = MainForm.StringToBeTranslated[16];
				this.DataGridView_MAIN_GameInfo.Rows[10].HeaderCell.Value = MainForm.StringToBeTranslated[17];
				this.DataGridView_MAIN_GameInfo.Rows[11].HeaderCell.Value = MainForm.StringToBeTranslated[18];
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[0].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[1].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[2].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[3].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[4].Cells[0]).Items.Add(this.NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Minimum.ToString());
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[5].Cells[0]).Items.Add(MainForm.StringToBeTranslated[19]);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[5].Cells[0]).Items.Add(MainForm.StringToBeTranslated[20]);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[6].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[7].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[8].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[9].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[10].Cells[0]).Items.Add(string.Empty);
				((DataGridViewComboBoxCell)this.DataGridView_MAIN_GameInfo.Rows[11].Cells[0]).Items.Add(string.Empty);
				// Column 0 of each row was cast to a combo box cell and given choices above: row 4
				// gets the year control's minimum as text, row 5 gets entries 19 and 20, and every
				// other row gets an empty string. Rows 1 and 11 are then locked against editing.
				this.DataGridView_MAIN_GameInfo.Rows[1].ReadOnly = true;
				this.DataGridView_MAIN_GameInfo.Rows[11].ReadOnly = true;
				// BuildGroups is inside the try block, so it is skipped if any earlier step
				// throws.
				BuildGroups();
			}
			catch
			{
			}
		}
	}
}
