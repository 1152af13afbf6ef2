using System;

namespace ValviLix
{
    // Removes and renames profiles and groups. (pending: their issue is still open)
    public partial class MainForm
    {
        private void RemoveProgramFromList(bool askAndRemoveFiles)
        {
            throw new NotImplementedException();
        }

        private void RemoveProfileFilesFromDisk(string gconFileName, string temporaryExtension)
        {
            throw new NotImplementedException();
        }

        private void RemoveProfileFromGroup(string ProfileFileNameWithExtension = null)
        {
            throw new NotImplementedException();
        }

        private void RenameGroup(string oldGroupName, string newGroupName)
        {
            throw new NotImplementedException();
        }

        private void RemoveGroupFromDisk(string groupFileName, bool removeTabPage)
        {
            throw new NotImplementedException();
        }

        private void RemoveNewProfileTemplateMenuItems(string profileFileName)
        {
            throw new NotImplementedException();
        }
    }
}
