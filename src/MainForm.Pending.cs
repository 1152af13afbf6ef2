using System;

namespace ValviLix
{
    // Members whose own issue is still open: declared with the signatures their callers need.
    public partial class MainForm
    {
        private void ReadContentOfGconfFiles(string gconFileWithPath)
        {
            throw new NotImplementedException();
        }

        private void RunDOSBOX(string conf, string arguments, string programToRun = null)
        {
            throw new NotImplementedException();
        }

        private void RunWindowsApplication(string fileWithPath, string arguments, bool useAssociatedProgram)
        {
            throw new NotImplementedException();
        }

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

        private void RenameTemplate()
        {
            throw new NotImplementedException();
        }

        private void RemoveTemplate()
        {
            throw new NotImplementedException();
        }
    }
}
