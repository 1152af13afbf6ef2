/*
 * Checks the Explorer tab against a game folder built on disk under the data folder. The folder
 * tree shows the default game directory as its root and loads a node's subfolders once it is
 * selected, while the file list shows the selected folder's files. A selected file can become a
 * new profile or fill the wizard's first step. Each test resets the data folder, writes settings
 * and profiles, then drives the form inside App.Run. The second test repeats the folder loading
 * under the German language setting, where the root node's text differs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class BrowserTests
    {
        [Fact]
        public void BrowserShowsFoldersAndFilesAndMakesAProfileFromAFile()
        {
            App.Reset();
            // The default game directory lies inside the data folder, so App.Reset removes it with
            // everything else before the next test.
            string games = Path.Combine(App.DataDirectory, "Games");
            App.WriteSettings("DefaultGameDirectory", games);
            App.WriteProfile("Alpha");
            // CreateDirectory returns the innermost folder, Data, and its Parent is Doom; one call
            // makes both levels, and Data gives the Doom node a subfolder to load.
            string doom = Directory.CreateDirectory(Path.Combine(games, "Doom", "Data")).Parent.FullName;
            File.WriteAllText(Path.Combine(doom, "DOOM.EXE"), "MZ");
            File.WriteAllText(Path.Combine(doom, "README.TXT"), "Doom");
            var shown = new List<string>();
            // Records the text of each message box and confirms it with OK; the assertion after
            // the session expects exactly one, the notice that the profile was added.
            App.Answer = dialog =>
            {
                shown.Add(ListTests.MessageText(dialog));
                dialog.DialogResult = DialogResult.OK;
                return true;
            };
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_EXPLORER;
                App.Pump();
                TreeNode root = form.TreeView_EXPLORER_FolderList.Nodes[0];
                Assert.Equal("Default Game Directory", root.Text);
                Assert.Equal(new[] { "Doom" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                form.TreeView_EXPLORER_FolderList.SelectedNode = root.Nodes[0];
                // A longer pump than usual, giving the tree time to add the selected node's
                // subfolders and the file list time to fill.
                App.Pump(1000);
                Assert.Equal(new[] { "Data" }, root.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "DOOM.EXE", "README.TXT" }, form.ListView_EXPLORER_FolderFiles.Items.Cast<ListViewItem>().Select(i => i.Text));
                form.ToolStripMenuItem_EXPLORER_View_List.PerformClick();
                Assert.Equal(View.List, form.ListView_EXPLORER_FolderFiles.View);

                // Selecting DOOM.EXE, the first item, makes it the current file for both New
                // Profile menu items that follow.
                form.ListView_EXPLORER_FolderFiles.Items[0].Selected = true;
                form.ToolStripMenuItem_EXPLORER_NewProfile_AddProfileFromCurrentFile.PerformClick();
                Assert.Equal(new[] { "Alpha", "Doom" }, ListTests.Names(form));
                form.ToolStripMenuItem_EXPLORER_NewProfile_AddProfileWithWizard.PerformClick();
                // The wizard item switches the main tab and fills the profile name from the same
                // selected file.
                Assert.Same(form.TabPage_WIZARD, form.TabControl_MAIN.SelectedTab);
                Assert.Equal("Doom", form.TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
            });
            Assert.Equal(new[] { "New profile has been successfully added." }, shown);
            // The profile stores the exe relative to the default game directory, with backslashes:
            // games/Doom/DOOM.EXE becomes \Doom\DOOM.EXE.
            Assert.Contains(@"GameExe=\Doom\DOOM.EXE", ListTests.Gcon("Doom"));
        }

        [Fact]
        public void InAnotherLanguageSelectingAFolderLoadsItsSubfolders()
        {
            App.Reset();
            string games = Path.Combine(App.DataDirectory, "Games");
            App.WriteSettings("DefaultGameDirectory", games, "Language", "German");
            Directory.CreateDirectory(Path.Combine(games, "Doom", "Data"));
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_EXPLORER;
                App.Pump();
                // Nodes[0] is the root for the default game directory and its first child is the
                // Doom folder.
                TreeNode doom = form.TreeView_EXPLORER_FolderList.Nodes[0].Nodes[0];
                form.TreeView_EXPLORER_FolderList.SelectedNode = doom;
                App.Pump(500);
                // Only a half-second pump is given here, so the subfolder must load promptly after
                // the selection in German too.
                Assert.Equal(new[] { "Data" }, doom.Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }
    }
}
