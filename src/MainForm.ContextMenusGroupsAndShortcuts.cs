/*
 * Handles main-form events and helpers for several areas: the profile wizard's DOS/Windows choice
 * and template combos, the comment editor's menu state and autosave, context menus that stay open
 * while items are clicked, sorting of the main grid, byte-size text, group tabs and Windows
 * shortcut files. Several handlers share form state rather than passing values:
 * AcitiveGroupListView, mouseLocation and the two remembered template indices. Creating a group
 * runs in a fixed order: build the tab, save it under the last tab's title, rebuild the groups,
 * then reselect that title.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        /// <summary>
        /// Index 0 shows the DOS controls and 1 shows the Windows ones, so only one set of template
        /// combos and quick-setup panels is visible. Any other index, such as -1 when nothing is
        /// selected, leaves visibility as it was.
        /// </summary>
        private void ComboBox_WIZARD_AddNewProfileStep1_SelectOS_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ComboBox_WIZARD_AddNewProfileStep1_SelectOS.SelectedIndex)
            {
                //       0 - DOS based games         //
                case 0:
                    // The uninstaller check box is shown only for DOS, together with the DOS
                    // template combos and panel.
                    CheckBox_WIZARD_AddNewProfileStep1_UninstallExeFileName_WINDOWSUninstaller.Visible = true;
                    ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Visible = true;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Visible = true;

                    ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Visible = false;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Visible = false;

                    Panel_WIZARD_AddNewProfileStep2_QuickSetup_DOS.Visible = true;
                    Panel_WIZARD_AddNewProfileStep2_QuickSetup_WINDOWS.Visible = false;
                    break;

                    //       1 - Windows based games       //
                case 1:
                    CheckBox_WIZARD_AddNewProfileStep1_UninstallExeFileName_WINDOWSUninstaller.Visible = false;
                    ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Visible = false;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Visible = false;

                    ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Visible = true;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Visible = true;

                    Panel_WIZARD_AddNewProfileStep2_QuickSetup_DOS.Visible = false;
                    Panel_WIZARD_AddNewProfileStep2_QuickSetup_WINDOWS.Visible = true;
                    break;
            }
        }

        private void ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early while the wizard restores its layout, so index changes made in code do
            // not reload a template over the restored values.
            if (WizardIsRestoringLayout)
            {
                return;
            }

            // Acts only once the wizard has at least two tabs, so the step-2 controls exist. It
            // stores the chosen index and then reloads the template.
            if (TabControl_WIZARD_AddNewProfile.TabCount >= 2)
            {
                TempRememberComboBoxIndexDOS = ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.SelectedIndex;
                WIZARD_loadTemplate(false);
            }
        }

        private void ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WizardIsRestoringLayout)
            {
                return;
            }

            // Same guard and flow as the DOS combo, but it stores the index in the Windows field.
            if (TabControl_WIZARD_AddNewProfile.TabCount >= 2)
            {
                TempRememberComboBoxIndexWINDOWS = ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.SelectedIndex;
                WIZARD_loadTemplate(false);
            }
        }

        // Comment panel related methods / routines - Start //

        // Turn On/Off related buttons in Edit menu when 'Redo' etc.
        private void CommentRedoButtonIsEnabled(bool ButtonRedoIsEnabled)
        {
            // Focus goes back to the selected text box before the menu item is toggled.
            SetFocusToSelectedTextbox();
            ToolStripMenuItem_MAIN_Comment_EDIT_Redo.Enabled = ButtonRedoIsEnabled;
        }


        // Turn On/Off related buttons in Edit menu when 'Undo' etc.
        private void CommentUndoButtonIsEnabled(bool ButtonUndoIsEnabled)
        {
            SetFocusToSelectedTextbox();
            ToolStripMenuItem_MAIN_Comment_EDIT_Undo.Enabled = ButtonUndoIsEnabled;
        }

        // Perform AutoSave when changes are detected (When AutoSave Mode is On) - (e.g. Enabled ChangeText Event).
        private void Comment_AutoSave()
        {
            // The single & evaluates both operands. A save runs only when autosave is checked and
            // the text differs from the remembered original, so unchanged text is never saved.
            if (ToolStripMenuItem_MAIN_Comment_Options_AutoSaveChanges.Checked & Remember_TextBox_MAIN_Comment_OriginalText != richTextBox_MAIN_Comment.Text)
            {
                PreparationToReadFromGconf_CommentReader(true, Remember_CurrentProfileName);
            }
        }

        /// <summary>
        /// Cancelling only the ItemClicked close lets several checkable items be toggled in one
        /// opening. Clicks outside the menu or keyboard closes still dismiss it.
        /// </summary>
        private void ContextMenuStrip_Communication_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Prevent context menu from being closed when clicking on an item.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        private void ContextMenuStrip_Enviroment_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Prevent context menu from being closed when clicking on an item.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }


        private void ContextMenuStrip_InputDevices_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Prevent context menu from being closed when clicking on an item.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clears the check mark on every item in the sort menu while keeping the sort direction.
        /// </summary>
        private void ContextMenuStrip_MAIN_LIST_SortBy_UncheckAllItems()
        {
            ToolStripMenuItem menuitem = null;
            // The Ascending state is read before the loop and written back after it, so exactly
            // one of Ascending/Descending ends checked.
            bool Ascending = ToolStripMenuItem_MAIN_SortBy_Ascending.Checked;

            foreach (ToolStripItem item in ContextMenuStrip_MAIN_LIST_SortBy.Items)
            {
                try
                {
                    // Items that are not ToolStripMenuItem, such as separators, throw an
                    // InvalidCastException here. The catch skips them and the loop continues.
                    menuitem = (ToolStripMenuItem)item;
                    menuitem.Checked = false;
                }
                catch
                {
                    ; // Ignore exception.
                }
            }

            ToolStripMenuItem_MAIN_SortBy_Ascending.Checked = Ascending;
            ToolStripMenuItem_MAIN_SortBy_Descending.Checked = !Ascending;
        }

        /// <summary>
        /// Same behaviour as the other context menus: an item click does not close the panels menu.
        /// </summary>
        private void ContextMenuStrip_TOOLS_Tools_Panels_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Turns a byte count given as text into a value scaled by powers of 1024 with a unit
        /// suffix.
        /// </summary>
        private string Convert_Bytes_To_kB_MB_GB_TB_String(string SizeInBytes)
        {
            double localSizeInBytes = 0;
            string returnValue = string.Empty;

            returnValue = SizeInBytes + " B";

            try
            {
                // TryParse does not throw. On failure it sets the value to 0, so text that cannot
                // be parsed gives "0 B".
                double.TryParse(SizeInBytes, out localSizeInBytes);
            }
            catch
            {
                return returnValue;
            }

            byte i = 0;
            // The loop divides by 1024 at most four times, and i counts the divisions. Example:
            // "1572864" becomes 1536, then 1.5, with i = 2, giving "1.5 MB". If all four divisions
            // happen, i ends at 4 (TB), and larger values stay in TB, such as "1024 TB".
            for (; i <= 3; i++)
            {
                if (localSizeInBytes >= 1024)
                {
                    localSizeInBytes = localSizeInBytes / 1024;
                }
                else
                {
                    break;
                }
            }

            switch (i)
            {
                case 0:
                    // Plain bytes are not rounded, so "500" gives "500 B".
                    return localSizeInBytes + " B";
                case 1:
                    // Math.Round uses banker's rounding at midpoints. The number is formatted with
                    // the current culture, so the decimal separator can differ.
                    return Math.Round(localSizeInBytes, 1) + " kB";
                case 2:
                    return Math.Round(localSizeInBytes, 1) + " MB";
                case 3:
                    return Math.Round(localSizeInBytes, 1) + " GB";
                case 4:
                    return Math.Round(localSizeInBytes, 1) + " TB";
                default:
                    return returnValue;
            }
        }

        /// <summary>
        /// Builds a list of profile names for one group and adds it as a tab whose title is the
        /// group path without its extension.
        /// </summary>
        private void CreateATabPageGroup(string GroupName)
        {
            listView myLocalGroupsListView = new listView();
            myLocalGroupsListView.BackColor = ThemedColors.WindowColor;
            myLocalGroupsListView.ForeColor = ThemedColors.WindowTextColor;

            // ParseGroup supplies the profile names listed in the group file named by GroupName.
            ArrayList foundGames = ParseGroup(GroupName);

            myLocalGroupsListView.Dock = DockStyle.Fill;
            myLocalGroupsListView.View = View.Details;
            myLocalGroupsListView.Name = "ListView_Group";
            myLocalGroupsListView.FullRowSelect = true;
            myLocalGroupsListView.Columns.Add(StringToBeTranslated[185]);
            myLocalGroupsListView.Sorting = SortOrder.Ascending;
            myLocalGroupsListView.ContextMenuStrip = ContextMenuStrip_GROUPS_ListViewItem;
            myLocalGroupsListView.Font = DataGridView_MAIN_LIST.Font;

            // Global ActiveListView
            AcitiveGroupListView = myLocalGroupsListView;

            AcitiveGroupListView.MouseDoubleClick += new MouseEventHandler(ListView_Group_MouseDoubleClick);
            AcitiveGroupListView.KeyDown += new KeyEventHandler(ListView_Group_KeyDown);
            AcitiveGroupListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(ListView_Group_ItemSelectionChanged);

            foreach (string ProfileName in foundGames)
            {
                myLocalGroupsListView.Items.Add(ProfileName);
            }

            myLocalGroupsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            TabPage newTabPage = new TabPage(GetFileNamePathWithoutFileNameExtension(GroupName));
            newTabPage.Controls.Add(myLocalGroupsListView);

            // Resize column widths
            try
            {
                for (int i = 0; i <= myLocalGroupsListView.Columns.Count - 1; i++)
                {
                    // In WinForms, a width of -2 sizes a column to its header text, and the last
                    // column fills the remaining width. The catch ignores any failure here.
                    myLocalGroupsListView.Columns[i].Width = -2;
                }
            }
            catch
            {
                ; // Ignore exception.
            }

            try
            {
                // Titles are compared exactly. If a tab with the same title already exists, the
                // method returns and the new page is discarded.
                foreach (TabPage existingTabPage in TabControl_GROUPS.TabPages)
                {
                    if (existingTabPage.Text == newTabPage.Text)
                    {
                        return;
                    }
                }
            }
            catch
            {
                ; //If nothing exists then nothing will happen and return statement will not be issued.
            }

            // Create tab page with group name
            TabControl_GROUPS.TabPages.Add(newTabPage); // New tab page
        }

        /// <summary>
        /// Creates a group file and tab, then selects the new tab. Any exception is swallowed, so
        /// the caller gets no signal that it failed.
        /// </summary>
        private void CreateNewGroup(string GroupName)
        {
            try
            {
                string ProfileTabPageHeaderTextNextGroupToSelect = null;

                // The name is made valid for the file system and then made unique within
                // GroupsDirectory before the tab is built, so an existing group file is not
                // reused.
                CreateATabPageGroup(GetNonExistingFileNameInDirectory(GroupsDirectory + @"\" + GetValidFileName(GroupName, false)));
                // Relies on the new tab being the last one. The group is saved as that tab's title
                // plus ".pgrp".
                SaveGroup(TabControl_GROUPS.TabPages[TabControl_GROUPS.TabPages.Count - 1].Text + ".pgrp");
                // The title is kept as a string so the tab can be found again after BuildGroups.
                // The first tab with a matching title is selected.
                ProfileTabPageHeaderTextNextGroupToSelect = TabControl_GROUPS.TabPages[TabControl_GROUPS.TabPages.Count - 1].Text;
                BuildGroups();
                foreach (TabPage currTabPage in TabControl_GROUPS.TabPages)
                {
                    if (currTabPage.Text == ProfileTabPageHeaderTextNextGroupToSelect)
                    {
                        TabControl_GROUPS.SelectTab(currTabPage);
                        break;
                    }
                }
            }
            catch
            {
                ; // Ignore exception.
            }
        }

        /// <summary>
        /// Writes a .lnk file named ShortcutFileNameWithoutExtension into ShortCutPlacePath. It
        /// uses a COM object created from the class ID and reached through dynamic late binding.
        /// </summary>
        private void Create_ShortCut(string ShortcutFileNameWithoutExtension, string ShortCutPlacePath,
            string ProgramTargetPath, string ProgramWorkPath, string ProgramArguments, int StartWindowStyle = 1,
            string ShortcutIconPath = null, int IconNumber = 0, string ShortcutDescription = null)
        {
            try
            {
                Type t = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
                dynamic shell = Activator.CreateInstance(t);
                try
                {
                    // CreateShortcut returns an object whose properties are set and then written
                    // by Save.
                    var lnk = shell.CreateShortcut(ShortCutPlacePath + @"\" + ShortcutFileNameWithoutExtension + ".lnk");
                    try
                    {
                        lnk.TargetPath = ProgramTargetPath;
                        lnk.Arguments = ProgramArguments;
                        lnk.WorkingDirectory = ProgramWorkPath;
                        lnk.WindowStyle = StartWindowStyle;
                        // The icon is stored as "path, index". A null ShortcutIconPath with the
                        // default index gives ", 0".
                        lnk.IconLocation = ShortcutIconPath + ", " + IconNumber;
                        lnk.Description = ShortcutDescription;

                        lnk.Save();
                    }
                    finally
                    {
                        // The nested finally blocks release the shortcut object and then the shell
                        // object, even when Save throws. If CreateShortcut itself fails, only the
                        // shell object is released.
                        Marshal.FinalReleaseComObject(lnk);
                    }
                }
                finally
                {
                    Marshal.FinalReleaseComObject(shell);
                }
            }
            catch
            {
                ; // Ignore exception.
            }
        }

        private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs location)
        {
            // Records the row and column of the last cell the mouse entered, in the shared
            // mouseLocation field, for handlers that act on the cell under the pointer.
            mouseLocation = location;
        }

        /// <summary>
        /// The grid name is matched case-insensitively, and only "main datagridview" goes on to
        /// sort. Any other name returns without sorting. Both cases index Columns first, so an
        /// out-of-range SortedColumn throws there.
        /// </summary>
        private void DataGridView_ColumnSorting(string DataGridViewName, byte SortedColumn, string SortDirection = null)
        {
            DataGridViewColumn localSortedColumn = null;
            DataGridView localCurrentDataGridView = null;

            switch (DataGridViewName.ToLower())
            {
                case "main datagridview":
                    localSortedColumn = DataGridView_MAIN_LIST.Columns[SortedColumn];
                    localCurrentDataGridView = DataGridView_MAIN_LIST;
                    break;

                default:
                    localSortedColumn = DataGridView_MAIN_LIST.Columns[SortedColumn];
                    localCurrentDataGridView = DataGridView_MAIN_LIST;
                    return;
            }
            
            // A null direction counts as empty and falls to the default branch, which toggles the
            // sort. "nochange" reapplies the current direction, and every case except Ascending,
            // including no sort, becomes Descending.
            switch ((SortDirection ?? string.Empty).ToLower())
            {
                case "ascending":
                    localCurrentDataGridView.Sort(localSortedColumn, ListSortDirection.Ascending);
                    localSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    // Only the menu item for the chosen direction is set to checked. The opposite
                    // item is not changed here.
                    ToolStripMenuItem_MAIN_SortBy_Ascending.Checked = true;
                    break;

                case "descending":
                    localCurrentDataGridView.Sort(localSortedColumn, ListSortDirection.Descending);
                    localSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    ToolStripMenuItem_MAIN_SortBy_Descending.Checked = true;
                    break;

                case "nochange":
                    if (localCurrentDataGridView.SortOrder == SortOrder.Ascending)
                    {
                        localCurrentDataGridView.Sort(localSortedColumn, ListSortDirection.Ascending);
                        localSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        ToolStripMenuItem_MAIN_SortBy_Ascending.Checked = true;
                    }
                    else
                    {
                        localCurrentDataGridView.Sort(localSortedColumn, ListSortDirection.Descending);
                        localSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        ToolStripMenuItem_MAIN_SortBy_Descending.Checked = true;
                    }
                    break;

                default:
                    // Toggle example: a grid sorted ascending becomes descending. A grid that is
                    // descending or not yet sorted becomes ascending.
                    if (localCurrentDataGridView.SortOrder == SortOrder.Ascending)
                    {
                        localCurrentDataGridView.Sort(localSortedColumn, ListSortDirection.Descending);
                        localSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        ToolStripMenuItem_MAIN_SortBy_Descending.Checked = true;
                    }
                    else
                    {
                        localCurrentDataGridView.Sort(localSortedColumn, ListSortDirection.Ascending);
                        localSortedColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        ToolStripMenuItem_MAIN_SortBy_Ascending.Checked = true;
                    }
                    break;
            }

            // Runs after every sort, so icons are rebound to the reordered names and the list-view
            // sorting is applied again.
            DataGridView_MAIN_LIST_BindIconsToNames();
            ListView_MAIN_LIST_Sorting();
        }

        private void DataGridView_MAIN_GameInfo_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Clears the row's error text when editing ends, which removes any error icon shown on
            // that row.
            DataGridView_MAIN_GameInfo.Rows[e.RowIndex].ErrorText = string.Empty;
        }
    }
}
