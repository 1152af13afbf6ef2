using System;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    // Removes and renames profiles and groups.
    public partial class MainForm
    {
        /// <summary>
        /// Drops the current profile from the list. Asked first, it also deletes the profile's files
        /// and, on a second question, its captures folder. The list is read again from the files.
        /// </summary>
        private void RemoveProgramFromList(bool askAndRemoveFiles)
        {
            if (!IsSelectedSomeProfile())
            {
                return;
            }
            if (askAndRemoveFiles)
            {
                if (new ShowMessage().Show(StringToBeTranslated[67].Replace("%1", GetProfileNameFrom_MAIN_LIST_Column2()), "Message Box", enumMessageButton.YesNo, enumMessageIcon.Information) != DialogResult.Yes)
                {
                    return;
                }
                string CapturesDirectoryToRemove = GetCapturesDirectoryFrom_MAIN_LIST_Column28();
                if (Directory.Exists(CapturesDirectoryToRemove) && new ShowMessage().Show(StringToBeTranslated[68].Replace("%1", Environment.NewLine).Replace("%2", CapturesDirectoryToRemove), "Message Box", enumMessageButton.YesNo, enumMessageIcon.Information) == DialogResult.Yes)
                {
                    DeleteFileOrFolderToRecycleBin(CapturesDirectoryToRemove, true);
                }
                RemoveProfileFilesFromDisk(GetGconFileNameFrom_MAIN_LIST_Column1(), null);
            }
            MainListItems();
        }

        /// <summary>
        /// Deletes the profile's .gcon and its conf, setup_ and uninstall_ .conf files; with
        /// TemporaryExtension, the copies that ChangeFileExtensionsOfProfileFilesToTemporary left.
        /// </summary>
        private void RemoveProfileFilesFromDisk(string ProfileFileName, string TemporaryExtension)
        {
            ProfileFileName = GetFileNamePathWithoutFileNameExtension(ProfileFileName);
            foreach (string FileToRemove in new[] { ProfileFileName + (TemporaryExtension ?? ".gcon"), @"conf\" + ProfileFileName + (TemporaryExtension ?? ".conf"), @"setup_conf\setup_" + ProfileFileName + (TemporaryExtension ?? ".conf"), @"uninstall_conf\uninstall_" + ProfileFileName + (TemporaryExtension ?? ".conf") })
            {
                try
                {
                    File.Delete(ProfilesDirectory + @"\" + FileToRemove);
                }
                catch { }
            }
        }

        /// <summary>
        /// Removes the selected profiles from the group on the selected tab; as with
        /// AddProfileToGroup, the group is saved with Save group.
        /// </summary>
        private void RemoveProfileFromGroup(string ProfileFileNameWithExtension = null)
        {
            try
            {
                var ListView_GroupsTemp = (listView)TabControl_GROUPS.SelectedTab.Controls["ListView_Group"];
                while (ListView_GroupsTemp.SelectedItems.Count > 0)
                {
                    ListView_GroupsTemp.SelectedItems[0].Remove();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renames the group file (to a free, valid name), keeps it active if it was, and rebuilds
        /// the group tabs with the renamed one selected.
        /// </summary>
        private void RenameGroup(string oldGroupName, string newGroupName)
        {
            string NewGroupFileName = GetNonExistingFileNameInDirectory(GroupsDirectory + @"\" + GetValidFileName(newGroupName + ".pgrp", false));
            File.Move(GroupsDirectory + @"\" + oldGroupName + ".pgrp", GroupsDirectory + @"\" + NewGroupFileName);
            if (GetFileNamePathWithoutFileNameExtension(ActiveGroup) == oldGroupName)
            {
                ActiveGroup = NewGroupFileName;
            }
            BuildGroups();
            foreach (TabPage currTabPage in TabControl_GROUPS.TabPages)
            {
                if (currTabPage.Text == GetFileNamePathWithoutFileNameExtension(NewGroupFileName))
                {
                    TabControl_GROUPS.SelectTab(currTabPage);
                }
            }
        }

        /// <summary>
        /// Asks, then deletes the group file; with removeTabPage the group tabs are rebuilt without
        /// it, and a deleted active group gives way to all profiles.
        /// </summary>
        private void RemoveGroupFromDisk(string groupFileName, bool removeTabPage)
        {
            if (new ShowMessage().Show(StringToBeTranslated[182] + GetFileNamePathWithoutFileNameExtension(groupFileName), "", enumMessageButton.YesNo, enumMessageIcon.Information) != DialogResult.Yes)
            {
                return;
            }
            File.Delete(GroupsDirectory + @"\" + groupFileName);
            if (removeTabPage)
            {
                BuildGroups();
                SetActiveGroup();
            }
        }

        /// <summary>
        /// Takes a profile out of the wizard's "existing profile as a template" lists; the name is
        /// cut as in AddNewProfileTemplateMenuItem.
        /// </summary>
        private void RemoveNewProfileTemplateMenuItems(string FileNameToDelete)
        {
            FileNameToDelete = FileNameToDelete.Substring(0, FileNameToDelete.Length - GetExtensionFromFilename(FileNameToDelete).Length);
            ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Remove(FileNameToDelete);
            ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Items.Remove(FileNameToDelete);
        }
    }
}
