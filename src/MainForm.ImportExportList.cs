using System;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    // File > Import profiles, File > Export list... and the list's Web button.
    public partial class MainForm
    {
        /// <summary>
        /// Copies the .gcon files of the chosen folder into the profiles folder, each under a free
        /// name, and reloads the list.
        /// </summary>
        private void ToolsToolStripMenuItem_MAINMENU_File_ImportProfiles_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog1.Description = StringToBeTranslated[167];
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (string GconFile in Directory.GetFiles(FolderBrowserDialog1.SelectedPath, "*.gcon"))
                {
                    File.Copy(GconFile, ProfilesDirectory + @"\" + GetNonExistingFileNameInDirectory(ProfilesDirectory + @"\" + GetFileNameFromPath(GconFile)));
                }
                MainListItems();
            }
        }

        private void ToolsToolStripMenuItem_MAINMENU_File_ExportList_Click(object sender, EventArgs e)
        {
            ExportList();
        }

        /// <summary>
        /// Opens the web page of the profile selected in the list as the Information page's Go
        /// does; the list page reads the selected profile only on demand, as Rename does.
        /// </summary>
        private void ToolStripButton_MAIN_GoWeb_Click(object sender, EventArgs e)
        {
            PreparationToReadFromGconf();
            Button_PROFILE_PROFILESETUP_Information_GOwww_Click(sender, e);
        }
    }
}
