/*
 * Adds new profiles to the main profile list and to groups, and pushes option and compatibility
 * settings onto the form. Creating a profile keeps several structures in step under one icon
 * index: a row in DataGridView_MAIN_LIST, an item in ListView_MAIN_LIST, an image in both image
 * lists, and a slot in each of Icon_MainList, SortedIcon_MainList and IconNumbers. Once the
 * profile saves, AddNewProfileTemplateMenuItem and AddProfileToGroup register it as a template and
 * as a group member; if the save fails, its files and row are removed again.
 * ApplyWindowsCompatibility writes or deletes entries under the AppCompatFlags\Layers registry key
 * and sets the matching checkboxes and combo box. The remaining methods fill filter trees,
 * main-list column order and visibility, and option path text boxes.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using ValviLix.Properties;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        /// <summary>
        /// Copies the file name of every visible main-list profile into the group shown on the
        /// selected groups tab, skipping names already there. Unlike the named-profile path of
        /// AddProfileToGroup, it does not call SaveGroup.
        /// </summary>
        private void AddAllProfilesToGroup()
        {
            // The outer and inner empty catches make the method fail silently: a failure part way
            // leaves whatever was already added in the group list.
            try
            {
                // Declared outside the second try so that block only has to assign it.
                listView ListView_GroupsTemp = null;
                var GroupTemp_MAIN_LIST_Column1 = new ArrayList();
                try
                {
                    // Column 1 of the main grid holds the profile file name. Rows hidden by
                    // filtering are left out, so only what the user currently sees is added.
                    foreach (DataGridViewRow Row in DataGridView_MAIN_LIST.Rows)
                    {
                        if (Row.Visible)
                        {
                            // The cast assumes the cell holds a string. A cell of any other type
                            // throws, and the empty catch below then stops collecting.
                            GroupTemp_MAIN_LIST_Column1.Add((string) Row.Cells[1].Value);
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    // AddItem is reset to true at the end of every outer pass, so a duplicate only
                    // suppresses its own name.
                    bool AddItem = true;
                    // Each group tab is expected to hold a control keyed "ListView_Group". If it
                    // is missing, the null reference is swallowed by the catch and nothing is
                    // added.
                    ListView_GroupsTemp =
                        (listView)
                        TabControl_GROUPS.SelectedTab.Controls["ListView_Group"];
                    foreach (string GroupTemp_MAIN_LIST_Column1Sub in GroupTemp_MAIN_LIST_Column1)
                    {
                        // This is a linear scan per name, so the work grows with names times
                        // existing items. Matching is exact and case-sensitive.
                        foreach (ListViewItem SubItem in ListView_GroupsTemp.Items)
                        {
                            if (SubItem.Text == GroupTemp_MAIN_LIST_Column1Sub)
                            {
                                AddItem = false;
                            }
                        }
                        if (AddItem)
                        {
                            ListView_GroupsTemp.Items.Add(GroupTemp_MAIN_LIST_Column1Sub);
                        }
                        AddItem = true;
                    }
                }
                catch
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Offers a newly saved profile as a template in the add-profile wizard combo box that
        /// matches the current row's OS.
        /// </summary>
        private void AddNewProfileTemplateMenuItem(string FileNameToDelete)
        {
            // Strips the extension by cutting off as many characters as GetExtensionFromFilename
            // returns. The rest of the name is what appears in the template list.
            FileNameToDelete = FileNameToDelete.Substring(0,
                                                          FileNameToDelete.Length -
                                                          GetExtensionFromFilename(FileNameToDelete).Length);
            // The OS comes from the currently selected main-list row, so that row must be the new
            // profile when this runs.
            string OS = GetOSVersionFrom_MAIN_LIST_Column3();

            switch (OS)
            {
                // Profiles marked "WIN" fall through to nothing and are not offered as templates
                // in either list.
                case "WIN":
                    break;
                case "WINDOWS":
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Items.Add(
                        FileNameToDelete);
                    // Setting Sorted to true sorts the existing items. Setting it back to false
                    // keeps that order but stops the box sorting later additions itself.
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Sorted = true;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Sorted =
                        false;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Sorted = true;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Sorted =
                        false;
                    // After the sort, index 0 selects the alphabetically first template, not the
                    // one just added.
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.SelectedIndex =
                        0;
                    break;
                // Every OS other than "WIN" and "WINDOWS" is treated as DOS.
                default:
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Add(
                        FileNameToDelete);
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Sorted = true;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Sorted = false;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Sorted = true;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Sorted = false;
                    ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Adds a profile file name to a group. With no argument it adds the current main-list row
        /// to the group on the selected tab. With a name it adds that name to the group named by
        /// ActiveGroup and saves that group.
        /// </summary>
        private void AddProfileToGroup(string ProfileFileNameWithExtension = null)
        {
            switch (ProfileFileNameWithExtension)
            {
                // Empty and null share the interactive path, where duplicates are reported to the
                // user.
                case "":
                case null:
                    try
                    {
                        var ListView_GroupsTemp =
                            (listView)
                            TabControl_GROUPS.SelectedTab.Controls["ListView_Group"];
                        // The name added is the current row's file name, not one passed in.
                        string NewGroupSubItem = GetGconFileNameFrom_MAIN_LIST_Column1();
                        foreach (ListViewItem SubItem in ListView_GroupsTemp.Items)
                        {
                            if (SubItem.Text == NewGroupSubItem)
                            {
                                var ShowMessage = new ShowMessage();
                                // Message 183 gets the group tab text in place of %1 and the
                                // profile name in place of %2. The method then returns without
                                // adding anything.
                                ShowMessage.Show(
                                    StringToBeTranslated[183].Replace("%1", TabControl_GROUPS.SelectedTab.Text)
                                                             .Replace("%2", NewGroupSubItem), "Message Box",
                                    enumMessageButton.OK, enumMessageIcon.Information);
                                return;
                            }
                        }
                        // This path only changes the on-screen list and does not call SaveGroup.
                        ListView_GroupsTemp.Items.Add(NewGroupSubItem);
                    }
                    catch
                    {
                    }
                    break;
                default:
                    // Without an active group there is nowhere to add the profile, so the call
                    // does nothing.
                    if (string.IsNullOrEmpty(ActiveGroup))
                    {
                        return;
                    }
                    // Tabs are titled with group names without extension, so ActiveGroup is
                    // stripped the same way before comparing.
                    string ActiveGroupWithoutExtension = GetFileNamePathWithoutFileNameExtension(ActiveGroup);
                    foreach (TabPage Tab in TabControl_GROUPS.TabPages)
                    {
                        // The first tab whose title matches exactly is used; every branch inside
                        // returns, so later tabs are never checked.
                        if (Tab.Text == ActiveGroupWithoutExtension)
                        {
                            try
                            {
                                var ListView_GroupsTemp = (listView) Tab.Controls["ListView_Group"];
                                foreach (ListViewItem ListViewSubItem in ListView_GroupsTemp.Items)
                                {
                                    if (ListViewSubItem.Text == ProfileFileNameWithExtension)
                                    {
                                        // The profile is already in the group, so the group file
                                        // is not rewritten.
                                        return;
                                    }
                                }
                                ListView_GroupsTemp.Items.Add(ProfileFileNameWithExtension);
                                // Persists the group right after the list changes so the file on
                                // disk matches it.
                                SaveGroup(ActiveGroup);
                                return;
                            }
                            catch
                            {
                                return;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates a new profile row and list item, fills its settings from a template file or a
        /// built-in default, then saves it. On a failed save the new profile is removed again. With
        /// CreateCopyOfTemplateProfile true, the caller's TempNewProfileName is kept as the display
        /// name and the remembered program-file values are not applied.
        /// </summary>
        private void AddProgramToList(string ProfileOS, string ProfileTemplatePathName = null,
                                      string TempNewProfileName = null, bool CreateCopyOfTemplateProfile = false)
        {
            // BeginUpdate here is paired with EndUpdate at the end of the method, so the list
            // redraws once after all changes.
            ListView_MAIN_LIST.BeginUpdate();

            int Row = 0;
            // Defaults to appending a new icon slot at the end. The loop below lowers it to the
            // first unused slot if one exists.
            int RowIcon = DataGridView_MAIN_LIST.Rows.Count;
            int Index = 0;
            // Used when the caller gives no name. For example, no name gives "NewProfile.gcon" and
            // name "Doom" gives "Doom.gcon", before the uniqueness check.
            string GconFileName = "NewProfile.gcon";

            if (!string.IsNullOrEmpty(TempNewProfileName))
            {
                GconFileName = TempNewProfileName + ".gcon";
            }

            // The full path in ProfilesDirectory is handed over so the helper can pick a file name
            // not yet used there. Its result becomes the row's file name.
            GconFileName = GetNonExistingFileNameInDirectory(ProfilesDirectory + "\\" + GconFileName);

            if (!CreateCopyOfTemplateProfile)
            {
                // For a plain new profile, the display name follows the file name that was
                // actually chosen, without extension.
                TempNewProfileName = GetFileNamePathWithoutFileNameExtension(GconFileName);
            }

            if (DataGridView_MAIN_LIST.CurrentCell != null)
            {
                Row = DataGridView_MAIN_LIST.CurrentCell.RowIndex;
            }

            // A null entry marks a freed icon slot, for example one left by a removed profile.
            // Reusing it keeps the icon arrays from growing.
            for (Index = 0; Index <= Icon_MainList.GetUpperBound(0); Index++)
            {
                if (Icon_MainList[Index] == null)
                {
                    RowIcon = Index;
                    break;
                }
            }

            // Only when the index is past the last row do both image lists gain an entry, so an
            // image exists at index RowIcon. A reused slot keeps its existing images.
            if (RowIcon > DataGridView_MAIN_LIST.Rows.Count - 1)
            {
                ImageList_MAIN_List_Large.Images.Add(GetPictureFromFile(null));
                ImageList_MAIN_List_Small.Images.Add(GetIconFromFile(null).ToBitmap());
            }

            try
            {
                // The values fill the grid columns in order: icon index, file name, display name,
                // OS, then blanks, with "default" in the two columns before the last.
                DataGridView_MAIN_LIST.Rows.Add(RowIcon, GconFileName, TempNewProfileName, ProfileOS, string.Empty,
                                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                                string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                                string.Empty, string.Empty, string.Empty, string.Empty, "default", "default", string.Empty);
                // Row is switched from the previously selected row to the new last row. If the add
                // threw, Row keeps the old selection and the code below still runs on it.
                Row = DataGridView_MAIN_LIST.Rows.Count - 1;
            }
            catch
            {
            }

            ListView_MAIN_LIST.Items.Add(TempNewProfileName, RowIcon);
            ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems.AddRange(
                new[] { ProfileOS, "Genre", "1970", "Rating", "GamePath" });
            // The item's Tag holds the icon index, and SubItems[1].Tag holds the grid row. This is
            // how the list item is linked back to its grid row.
            ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].Tag = RowIcon;
            ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems[1].Tag = Row;

            // The three parallel arrays are grown together so RowIcon is a valid index in each of
            // them.
            if (RowIcon > Icon_MainList.GetUpperBound(0))
            {
                Array.Resize(ref Icon_MainList, RowIcon + 1);
                Array.Resize(ref SortedIcon_MainList, RowIcon + 1);
                Array.Resize(ref IconNumbers, RowIcon + 1);
            }
            IconNumbers[RowIcon] = RowIcon;
            Icon_MainList[RowIcon] = Resources.Profile11_a;
            SortedIcon_MainList[RowIcon] = Icon_MainList[RowIcon];
            // TemporaryDoNotLoadGconFile is true only while the selection moves to the new row and
            // the list is synchronized, and is cleared right after.
            TemporaryDoNotLoadGconFile = true;
            // Column 2 is the display name cell. Selecting it makes the new row current, which the
            // later column-1 lookups rely on.
            DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, Row];
            Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();
            TemporaryDoNotLoadGconFile = false;

            // File.Exists returns false for a null or empty path, so with no usable template the
            // built-in default for the OS is loaded.
            if (!File.Exists(ProfileTemplatePathName))
            {
                switch (ProfileOS.ToUpper())
                {
                    case "WIN":
                    case "WINDOWS":
                        try
                        {
                            // The default is written to the temp folder under the new profile's
                            // file name and then read back, so it loads the same way as a template
                            // file.
                            File.WriteAllBytes(Path.GetTempPath() + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1(),
                                               Resources.WindowsDefault);
                            ReadContentOfGconfFiles(Path.GetTempPath() + "\\" +
                                                    GetGconFileNameFrom_MAIN_LIST_Column1());
                        }
                        catch
                        {
                        }
                        break;
                    // Any OS that is not WIN or WINDOWS, case-insensitively, gets the DOSBox
                    // default configuration.
                    default:
                        try
                        {
                            File.WriteAllBytes(Path.GetTempPath() + "\\" + GetGconFileNameFrom_MAIN_LIST_Column1(),
                                               Resources.dosbox_conf);
                            ReadContentOfGconfFiles(Path.GetTempPath() + "\\" +
                                                    GetGconFileNameFrom_MAIN_LIST_Column1());
                        }
                        catch
                        {
                        }
                        break;
                }
            }
            else
            {
                try
                {
                    // Exceptions are swallowed, so an unreadable template leaves the settings from
                    // before the call and the profile is still saved.
                    ReadContentOfGconfFiles(ProfileTemplatePathName);
                }
                catch
                {
                }
            }

            // Remembered program-file values are cleared and reapplied only for a fresh profile,
            // and its display name is written into the profile name box.
            if (!string.IsNullOrEmpty(TempNewProfileName) && !CreateCopyOfTemplateProfile)
            {
                Remember_PROFILE_ProgramFiles_CLEAR_MEMORY();
                Remember_PROFILE_ProgramFiles_APPLY_REMEMBERED();
                TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = TempNewProfileName;
            }

            // SaveAll decides the outcome. If it fails, the files on disk and the list row are
            // both removed, so no half-created profile is left.
            if (!SaveAll(ProfileOS, true, true, true, true))
            {
                RemoveProfileFilesFromDisk(GetGconFileNameFrom_MAIN_LIST_Column1(), null);
                RemoveProgramFromList(false);
            }
            else
            {
                // Passing the full file name is fine here because the template method strips the
                // extension itself.
                AddNewProfileTemplateMenuItem(GconFileName);
                AddProfileToGroup(GconFileName);
            }
            TabControl_PROFILE_ProfileParameters_VisibilityTabPages(null);
            ListView_MAIN_LIST.EndUpdate();
        }

        /// <summary>
        /// Wizard version of AddProgramToList. It takes the display name as given, loads no
        /// template, shows the chosen file name in the profile file name box, and returns early if
        /// the save fails.
        /// </summary>
        private void AddProgramToList_WIZARD(string OS, string NewProfileName)
        {
            int Row = 0;
            int RowIcon = DataGridView_MAIN_LIST.Rows.Count;
            int Index = 0;
            string NewProfileFileName = null;

            // For example, "Doom" becomes "Doom.gcon". The directory helper may then change it to
            // a name not already in ProfilesDirectory.
            NewProfileFileName = NewProfileName + ".gcon";
            NewProfileFileName = GetNonExistingFileNameInDirectory(ProfilesDirectory + "\\" + NewProfileFileName);
            // The box shows the file name without extension, cut using the length
            // GetExtensionFromFilename returns.
            TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text = NewProfileFileName.Substring(0,
                                                                                                          NewProfileFileName
                                                                                                              .Length -
                                                                                                          GetExtensionFromFilename
                                                                                                              (NewProfileFileName)
                                                                                                              .Length);

            if (DataGridView_MAIN_LIST.CurrentCell != null)
            {
                Row = DataGridView_MAIN_LIST.CurrentCell.RowIndex;
            }

            // Reuses the first freed icon slot, as AddProgramToList does. Otherwise it keeps the
            // slot just past the current rows.
            for (Index = 0; Index <= Icon_MainList.GetUpperBound(0); Index++)
            {
                if (Icon_MainList[Index] == null)
                {
                    RowIcon = Index;
                    break;
                }
            }

            if (RowIcon > DataGridView_MAIN_LIST.Rows.Count - 1)
            {
                ImageList_MAIN_List_Large.Images.Add(GetPictureFromFile(null));
                ImageList_MAIN_List_Small.Images.Add(GetIconFromFile(null).ToBitmap());
            }

            try
            {
                // Column layout matches AddProgramToList: icon index, file name, display name, OS,
                // blanks, and two "default" values.
                DataGridView_MAIN_LIST.Rows.Add(RowIcon, NewProfileFileName, NewProfileName, OS, "", "", "", "", "", "",
                                                "", "", "", "", "", "", "", "", "", "", "", "", "", "", "default", "default", "");
                Row = DataGridView_MAIN_LIST.Rows.Count - 1;
            }
            catch
            {
            }

            ListView_MAIN_LIST.Items.Add(NewProfileName, RowIcon);
            ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems.AddRange(new[]
                {OS, "Genre", "1970", "Rating", "GamePath"});
            ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].Tag = RowIcon;
            // These links are the same as in AddProgramToList: Tag holds the icon index and
            // SubItems[1].Tag holds the grid row.
            ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems[1].Tag = Row;

            if (RowIcon > Icon_MainList.GetUpperBound(0))
            {
                Array.Resize(ref Icon_MainList, RowIcon + 1);
                Array.Resize(ref SortedIcon_MainList, RowIcon + 1);
                Array.Resize(ref IconNumbers, RowIcon + 1);
            }
            IconNumbers[RowIcon] = RowIcon;
            Icon_MainList[RowIcon] = Resources.Profile11_a;
            SortedIcon_MainList[RowIcon] = Icon_MainList[RowIcon];
            TemporaryDoNotLoadGconFile = true;
            DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, Row];
            Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();

            try
            {
                // Marks the cell as selected as well as current. A failure is ignored because the
                // row is already current.
                DataGridView_MAIN_LIST.CurrentCell.Selected = true;
            }
            catch
            {
            }
            TemporaryDoNotLoadGconFile = false;

            // On a failed save the profile files and row are removed, and nothing is registered as
            // a template or group member.
            if (!SaveAll(OS, true, true, true, true))
            {
                RemoveProfileFilesFromDisk(GetGconFileNameFrom_MAIN_LIST_Column1(), null);
                RemoveProgramFromList(false);
                return;
            }
            AddNewProfileTemplateMenuItem(NewProfileFileName);
            AddProfileToGroup(NewProfileFileName);
        }

        /// <summary>
        /// Builds a child node whose Tag is the column index and whose Name is that index followed
        /// by the text. For example, 3 and "Action" give the key "3Action", so equal text under
        /// different columns gets different keys.
        /// </summary>
        private void AddSubTreeNode(TreeNode nodeToAddTo, string SubText, int TagColumnIndex = 0)
        {
            var node = new TreeNode(SubText) {Tag = TagColumnIndex, Name = TagColumnIndex + SubText};
            nodeToAddTo.Nodes.Add(node);
        }

        /// <summary>
        /// Adds NodeTextValue as a child of the root node named rootNodeName, in both the main
        /// filter tree and the profile filter tree, unless an equal child exists. Both roots must
        /// exist and carry an int Tag, or the lookups and casts fail.
        /// </summary>
        private void AddSubTreeNodeIfTreeValueNotExists(string rootNodeName, string NodeTextValue)
        {
            bool NodeFound = false;
            TreeNode node = TreeView_MainFilter.Nodes[rootNodeName];
            TreeNode nodeProfile = TreeView_ProfileFilter.Nodes[rootNodeName];

            foreach (TreeNode subNode in node.Nodes)
            {
                // A match needs the same column Tag as the root and the same text ignoring case.
                // For example, "action" matches an existing "Action".
                if ((Convert.ToString(subNode.Tag) == Convert.ToString(node.Tag)) &&
                    (subNode.Text.ToLower() == NodeTextValue.ToLower()) && (!string.IsNullOrEmpty(subNode.Text)))
                {
                    NodeFound = true;
                    break;
                }
            }
            // Empty values are never added, so the trees hold no blank entries.
            if (!NodeFound && !string.IsNullOrEmpty(NodeTextValue))
            {
                AddSubTreeNode(node, NodeTextValue, (int) node.Tag);
            }

            // NodeFound is not reset before this loop. A match in the main filter tree therefore
            // also stops the add to the profile filter tree.
            foreach (TreeNode subNode in nodeProfile.Nodes)
            {
                if ((Convert.ToString(subNode.Tag) == Convert.ToString(nodeProfile.Tag)) &&
                    (subNode.Text.ToLower() == NodeTextValue.ToLower()) && (!string.IsNullOrEmpty(subNode.Text)))
                {
                    NodeFound = true;
                    break;
                }
            }
            if (!NodeFound && !string.IsNullOrEmpty(NodeTextValue))
            {
                AddSubTreeNode(nodeProfile, NodeTextValue, (int) nodeProfile.Tag);
            }
        }

        /// <summary>
        /// Applies each settings row to the main grid: column 1 names the main-grid column, column
        /// 2 gives its display position, and the checkbox in column 0 sets whether it is shown.
        /// </summary>
        private void ApplyColumnsSortingVisibility()
        {
            foreach (DataGridViewRow Row in DataGridViewl_OPTIONS_MainList_ColumnsVisibilty.Rows)
            {
                // The position is parsed with Strings.Val and cast to int before
                // SetColumnDisplayIndex is called.
                SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(string) Row.Cells[1].Value],
                    (int) Strings.Val(Row.Cells[2].Value));
                var chkBxCell = new DataGridViewCheckBoxCell();
                chkBxCell = (DataGridViewCheckBoxCell) DataGridViewl_OPTIONS_MainList_ColumnsVisibilty[0, Row.Index];
                // EditedFormattedValue reflects a checkbox edit that has not been committed yet,
                // so a click the user just made counts.
                if ((bool) chkBxCell.EditedFormattedValue)
                {
                    DataGridView_MAIN_LIST.Columns[(string) Row.Cells[1].Value].Visible = true;
                }
                else
                {
                    DataGridView_MAIN_LIST.Columns[(string) Row.Cells[1].Value].Visible = false;
                }
            }
        }

        /// <summary>
        /// Rewrites each path box through MakePathRelativeOrFull_To_ApplicationDirectory so stored
        /// paths follow the chosen relative or full setting. This covers the profile captures box
        /// as well as the option paths.
        /// </summary>
        private void ApplyRelativePaths_OPTIONS()
        {
            TextBox_OPTIONS_ApplicationPaths_DosBoxDirectory.Text =
                MakePathRelativeOrFull_To_ApplicationDirectory(TextBox_OPTIONS_ApplicationPaths_DosBoxDirectory.Text);

            TextBox_OPTIONS_ApplicationPaths_DefaultGameDirectory.Text =
                MakePathRelativeOrFull_To_ApplicationDirectory(
                    TextBox_OPTIONS_ApplicationPaths_DefaultGameDirectory.Text);

            TextBox_OPTIONS_ApplicationPaths_FreeDosDirectory.Text =
                MakePathRelativeOrFull_To_ApplicationDirectory(TextBox_OPTIONS_ApplicationPaths_FreeDosDirectory.Text);

            TextBox_OPTIONS_ApplicationPaths_CapturesDirectory.Text =
                MakePathRelativeOrFull_To_ApplicationDirectory(
                    TextBox_OPTIONS_ApplicationPaths_CapturesDirectory.Text);

            TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text =
                MakePathRelativeOrFull_To_ApplicationDirectory(
                    TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text);

            TextBox_PROFILE_DOSBOX_captures.Text =
                MakePathRelativeOrFull_To_ApplicationDirectory(
                    TextBox_PROFILE_DOSBOX_captures.Text);
        }

        /// <summary>
        /// Sets the profile's compatibility checkboxes and OS combo box from a space-separated
        /// compatibility string, and writes that string to the AppCompatFlags\Layers key for each
        /// program path entered. When the string is empty or "default", or the profile does not run
        /// under Windows, the matching registry values are deleted instead.
        /// </summary>
        private void ApplyWindowsCompatibility(string WindowsCompatibility)
        {
            try
            {
                // Clears every compatibility control first, so only flags found in the string end
                // up set.
                CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked = false;
                CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityRunIn640X480.Checked = false;
                CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityDisableVisualThemes.Checked = false;
                CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityTurnOffAdvancedTextServices.Checked = false;
                ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex = 0;
            }
            catch
            {
                // Selecting index 0 throws when the combo box is empty. In that case "default" is
                // inserted so index 0 exists.
                if (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.Items.Count == 0)
                {
                    ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.Items.Insert(0, "default");
                    ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex = 0;
                }
            }

            // Index is a byte, so the token loops below count to at most 255 before wrapping.
            byte Index = 0;
            string[] Values = new string[Index + 1];

            if ((!string.IsNullOrEmpty(WindowsCompatibility)))
            {
                if (!(WindowsCompatibility.ToLower() == "default"))
                {
                    // Registry values are written only for Windows profiles, or for DOS profiles
                    // whose uninstaller is set to run in Windows.
                    if ((GetOSVersionFrom_MAIN_LIST_Column3().ToUpper() == "WINDOWS") ||
                        (GetOSVersionFrom_MAIN_LIST_Column3().ToUpper() == "WIN") ||
                        CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked)
                    {
                        // With run-in-Windows checked, only the uninstaller entry is written. The
                        // program and setup files are left alone.
                        if (!CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked)
                        {
                            if (!string.IsNullOrEmpty(
                                ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text))
                            {
                                try
                                {
                                    RegistryKey key =
                                        Registry.CurrentUser.CreateSubKey(
                                            "Software\\\\Microsoft\\\\Windows NT\\\\CurrentVersion\\\\AppCompatFlags\\\\Layers",
                                            RegistryKeyPermissionCheck.ReadWriteSubTree);
                                    // The value name is the program's full path, resolved against
                                    // the default game directory, and the data is the whole
                                    // compatibility string.
                                    key.SetValue(
                                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                            ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text),
                                        WindowsCompatibility);
                                    key.Close();
                                }
                                catch
                                {
                                }
                            }

                            if (!string.IsNullOrEmpty(
                                ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text))
                            {
                                try
                                {
                                    RegistryKey Key =
                                        Registry.CurrentUser.CreateSubKey(
                                            "Software\\\\Microsoft\\\\Windows NT\\\\CurrentVersion\\\\AppCompatFlags\\\\Layers",
                                            RegistryKeyPermissionCheck.ReadWriteSubTree);
                                    Key.SetValue(
                                        MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                            ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text),
                                        WindowsCompatibility);
                                    Key.Close();
                                }
                                catch
                                {
                                }
                            }
                        }

                        // The uninstaller entry is written regardless of the run-in-Windows
                        // checkbox.
                        if (!string.IsNullOrEmpty(
                            ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text))
                        {
                            try
                            {
                                RegistryKey key =
                                    Registry.CurrentUser.CreateSubKey(
                                        "Software\\\\Microsoft\\\\Windows NT\\\\CurrentVersion\\\\AppCompatFlags\\\\Layers",
                                        RegistryKeyPermissionCheck.ReadWriteSubTree);
                                key.SetValue(
                                    MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                        ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text),
                                    WindowsCompatibility);
                                key.Close();
                            }
                            catch
                            {
                            }
                        }

                        Index = 0;
                        // Splits the string on spaces one token at a time. Each pass stores the
                        // text before the first space, then keeps what follows it with leading
                        // spaces trimmed. Runs of spaces give empty tokens, which are skipped.
                        while (Strings.InStr(WindowsCompatibility, " ") > 0)
                        {
                            if (!string.IsNullOrEmpty(Strings.Left(WindowsCompatibility,
                                                                   Strings.InStr(WindowsCompatibility, " ") - 1)))
                            {
                                Values[Index] = Strings.Left(WindowsCompatibility,
                                                             Strings.InStr(WindowsCompatibility, " ") - 1);
                                Index++;
                                // After each token the array is resized to Index + 2, which keeps
                                // room for the next token.
                                Values = (string[]) Strings.ResizeArray(Values, Index + 2);
                            }
                            WindowsCompatibility =
                                Strings.LTrim(Strings.Right(WindowsCompatibility,
                                                            Strings.Len(WindowsCompatibility) -
                                                            Strings.InStr(WindowsCompatibility, " ")));
                        }

                        if (!string.IsNullOrEmpty(Strings.Trim(WindowsCompatibility)))
                        {
                            Values[Index] = Strings.Trim(WindowsCompatibility);
                        }
                        // The final resize leaves at least one empty slot after the last token,
                        // which ends the scan below. For example, "WIN98 256COLOR" gives "WIN98",
                        // "256COLOR", then an empty slot.
                        Values = (string[]) Strings.ResizeArray(Values, Index + 2);

                        Index = 0;

                        while (!string.IsNullOrEmpty(Convert.ToString(Values[Index])))
                        {
                            switch (Convert.ToString(Values[Index]).ToUpper())
                            {
                                // Each OS token maps to a fixed combo box position: WIN95 is 1,
                                // WIN98 is 2, NT4SP5 is 3 and WIN2000 is 4. Tokens are upper-cased
                                // first, so matching ignores case.
                                case "WIN95":
                                case "WIN98":
                                case "WIN2000":
                                case "NT4SP5":
                                    switch (Convert.ToString(Values[Index]).ToUpper())
                                    {
                                        case "DEFAULT":
                                            ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS
                                                .SelectedIndex = 0;
                                            break;
                                        case "WIN95":
                                            ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS
                                                .SelectedIndex = 1;
                                            break;
                                        case "WIN98":
                                            ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS
                                                .SelectedIndex = 2;
                                            break;
                                        case "NT4SP5":
                                            ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS
                                                .SelectedIndex = 3;
                                            break;
                                        case "WIN2000":
                                            ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS
                                                .SelectedIndex = 4;
                                            break;
                                    }
                                    break;
                                // Tokens not listed here are ignored, so unknown flags still stay
                                // in the registry string.
                                case "256COLOR":
                                    CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked = true;
                                    break;
                                case "640X480":
                                    CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityRunIn640X480.Checked = true;
                                    break;
                                case "DISABLETHEMES":
                                    CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityDisableVisualThemes.Checked = true;
                                    break;
                                case "DISABLECICERO":
                                    CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityTurnOffAdvancedTextServices.Checked =
                                        true;
                                    break;
                            }
                            Index++;
                        }
                        // Returning here skips the deletion block below, which is meant only for
                        // the "no compatibility" case.
                        return;
                    }
                }
            }

            // Reached when the string is empty or "default", or the profile does not run under
            // Windows. Existing entries for the entered paths are then removed.
            if (!CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked)
            {
                if (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text))
                {
                    try
                    {
                        // The value is looked up first so that DeleteValue is only called for a
                        // value that exists.
                        if (
                            Registry.GetValue(
                                "HKEY_CURRENT_USER\\Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers",
                                MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                    ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text), null) != null)
                        {
                            RegistryKey key =
                                Registry.CurrentUser.OpenSubKey(
                                    "Software\\\\Microsoft\\\\Windows NT\\\\CurrentVersion\\\\AppCompatFlags\\\\Layers",
                                    true);
                            key.DeleteValue(
                                MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                    ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text));
                            key.Close();
                        }
                    }
                    catch
                    {
                    }
                }

                if (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text))
                {
                    try
                    {
                        if (
                            Registry.GetValue(
                                "HKEY_CURRENT_USER\\Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers",
                                MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                    ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text), null) !=
                            null)
                        {
                            RegistryKey key =
                                Registry.CurrentUser.OpenSubKey(
                                    "Software\\\\Microsoft\\\\Windows NT\\\\CurrentVersion\\\\AppCompatFlags\\\\Layers",
                                    true);
                            key.DeleteValue(
                                MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                    ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text));
                            key.Close();
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // The uninstaller entry is removed regardless of the run-in-Windows checkbox, matching
            // how it is written above.
            if (!string.IsNullOrEmpty(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text))
            {
                try
                {
                    if (
                        Registry.GetValue(
                            "HKEY_CURRENT_USER\\Software\\Microsoft\\Windows NT\\CurrentVersion\\AppCompatFlags\\Layers",
                            MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text), null) !=
                        null)
                    {
                        RegistryKey key =
                            Registry.CurrentUser.OpenSubKey(
                                "Software\\\\Microsoft\\\\Windows NT\\\\CurrentVersion\\\\AppCompatFlags\\\\Layers",
                                true);
                        key.DeleteValue(
                            MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(
                                ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text));
                        key.Close();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
