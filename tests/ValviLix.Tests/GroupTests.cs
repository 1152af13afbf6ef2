/*
 * Checks the Groups tab, where each group is a tab page listing profile files and is saved as
 * Groups/<name>.pgrp, one file name per line. The tests create, fill, save, restore, rename and
 * delete groups through the menu, and add all profiles of a clicked filter node. They also check
 * that group jobs still run while the group list has the focus and that a group made active in the
 * Groups side tab limits the main list and is restored on the next start. Dialogs are answered by
 * Answer, which reads the name to give at the moment each dialog opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class GroupTests
    {
        /// <summary>
        /// Line ends are normalised to \n, so the assertions compare with "Beta.gcon\n" whatever
        /// line end the program writes.
        /// </summary>
        private static string GroupFile(string name)
        {
            return File.ReadAllText(Path.Combine(App.DataDirectory, "Groups", name + ".pgrp")).Replace("\r\n", "\n");
        }

        private static ListView GroupList(MainForm form)
        {
            // Finds the list of the group shown now by its control name on the selected group tab.
            return (ListView)form.TabControl_GROUPS.SelectedTab.Controls["ListView_Group"];
        }

        /// <summary>Answers the name prompt with the text given, and a question with Yes.</summary>
        private static Func<Form, bool> Answer(Func<string> name)
        {
            // A dialog with a text box is taken for the name prompt and gets the current name and
            // OK; a dialog without one is taken for a question and gets Yes.
            return dialog =>
            {
                var box = dialog.Controls.OfType<TextBox>().FirstOrDefault();
                if (box != null)
                    box.Text = name();
                dialog.DialogResult = box != null ? DialogResult.OK : DialogResult.Yes;
                return true;
            };
        }

        [Fact]
        public void GroupMenuCreatesFillsSavesRenamesAndDeletesGroups()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.WriteProfile("Beta");
            App.WriteProfile("Gamma");
            string name = null;
            // The lambda reads name each time a dialog opens, so setting name before each menu
            // click chooses the answer to that click's prompt.
            App.Answer = Answer(() => name);
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_GROUPS;
                name = "Shooters";
                form.ToolStripMenuItem_GROUPS_NewGroup.PerformClick();
                ListTests.Select(form, "Beta");
                form.ToolStripMenuItem_GROUPS_AddProfileToGroup.PerformClick();
                form.ToolStripMenuItem_GROUPS_SaveGroup.PerformClick();
                // Only Beta was added, so the saved file holds that one line.
                Assert.Equal("Beta.gcon\n", GroupFile("Shooters"));

                name = "Puzzles";
                form.ToolStripMenuItem_GROUPS_NewGroup.PerformClick();
                Assert.Equal("Puzzles", form.TabControl_GROUPS.SelectedTab.Text);
                // All three profiles are added, so removing the first item, Alpha, leaves Beta and
                // Gamma.
                form.ToolStripMenuItem_GROUPS_AddAllProfilesToGroup.PerformClick();
                GroupList(form).Items[0].Selected = true;
                form.ToolStripMenuItem_GROUPS_RemoveProfileFromGroup.PerformClick();
                Assert.Equal(new[] { "Beta.gcon", "Gamma.gcon" }, GroupList(form).Items.Cast<ListViewItem>().Select(i => i.Text));
                form.ToolStripMenuItem_GROUPS_SaveGroup.PerformClick();
                // The list is emptied but not saved, and Restore must bring back the two saved
                // profiles of Puzzles.
                form.ToolStripMenuItem_GROUPS_RemoveAllFromGroup.PerformClick();
                Assert.Empty(GroupList(form).Items);
                form.ToolStripMenuItem_GROUPS_RestoreSavedGroups.PerformClick();
                // Restore may select another group tab, so Puzzles is selected again by its text
                // before counting.
                form.TabControl_GROUPS.SelectedTab = form.TabControl_GROUPS.TabPages.Cast<TabPage>().First(t => t.Text == "Puzzles");
                Assert.Equal(2, GroupList(form).Items.Count);

                name = "Logic";
                form.ToolStripMenuItem_GROUPS_RenameGroup.PerformClick();
                Assert.Equal("Logic", form.TabControl_GROUPS.SelectedTab.Text);
                // Renaming moves the saved file, so Groups holds Logic.pgrp with Puzzles'
                // contents.
                Assert.Equal("Beta.gcon\nGamma.gcon\n", GroupFile("Logic"));
                form.ToolStripMenuItem_GROUPS_DeleteCurrentGroup.PerformClick();
                Assert.Equal(new[] { "Shooters" }, form.TabControl_GROUPS.TabPages.Cast<TabPage>().Select(t => t.Text));
            });
            // Puzzles became Logic, and Logic was then deleted, which leaves only Shooters' file.
            Assert.Equal(new[] { "Shooters.pgrp" }, Directory.GetFiles(Path.Combine(App.DataDirectory, "Groups")).Select(Path.GetFileName));
        }

        [Fact]
        public void AddAllAddsTheProfilesOfTheClickedFilterNode()
        {
            App.Reset();
            App.WriteProfile("Alpha", "Favorite", "true");
            App.WriteProfile("Beta");
            App.WriteProfile("Gamma", "Favorite", "true");
            App.Answer = Answer(() => "Favorites");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_GROUPS;
                form.ToolStripMenuItem_GROUPS_NewGroup.PerformClick();
                // The node keyed "1" of the filter tree: the assertion expects exactly the two
                // profiles written with Favorite=true.
                ListTests.Click(form.TreeView_ProfileFilter, form.TreeView_ProfileFilter.Nodes["1"]);
                form.ToolStripMenuItem_GROUPS_AddAllProfilesToGroup.PerformClick();
                Assert.Equal(new[] { "Alpha.gcon", "Gamma.gcon" }, GroupList(form).Items.Cast<ListViewItem>().Select(i => i.Text));
            });
        }

        [Fact]
        public void GroupJobsGoOnWhenTheGroupListHasTheFocus()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.Answer = Answer(() => "Puzzles");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_GROUPS;
                form.ToolStripMenuItem_GROUPS_NewGroup.PerformClick();
                // The list is focused before each menu click, because the jobs must run even when
                // the focus is in the group list.
                GroupList(form).Focus();
                form.ToolStripMenuItem_GROUPS_RestoreSavedGroups.PerformClick();
                App.Pump();
                GroupList(form).Focus();
                form.ToolStripMenuItem_GROUPS_NewGroup.PerformClick();
                App.Pump();
                // A second group with a name already in use gets " (1)" after it, and the new
                // group's tab becomes the selected one.
                Assert.Equal(new[] { "Puzzles", "Puzzles (1)" }, form.TabControl_GROUPS.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal("Puzzles (1)", form.TabControl_GROUPS.SelectedTab.Text);
            });
        }

        /// <summary>A double click on the group's row of the Groups side tab of the list.</summary>
        private static void Activate(MainForm form, string group)
        {
            // Selects the Groups side tab first, so that its grid holds the rows searched next.
            form.TabControl_MAIN_Tools.SelectedTab = form.TabPage_MAIN_Groups;
            App.Pump();
            form.DataGridView_MAIN_Groups.CurrentCell = form.DataGridView_MAIN_Groups.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == group).Cells[0];
            // A left double click at (5, 5) with a click count of 2 on the grid, whose current
            // cell is now the group's row.
            ListTests.Raise(form.DataGridView_MAIN_Groups, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
        }

        [Fact]
        public void ActiveGroupLimitsTheListAndComesBackAfterARestart()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.WriteProfile("Beta");
            App.WriteProfile("Gamma");
            Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Groups"));
            // The group file is written straight to disk with CRLF lines, as the program's own
            // files are compared after normalisation above.
            File.WriteAllText(Path.Combine(App.DataDirectory, "Groups", "Shooters.pgrp"), "Beta.gcon\r\nGamma.gcon\r\n");
            App.Run(form =>
            {
                Activate(form, "Shooters");
                Assert.Equal(new[] { "Beta", "Gamma" }, ListTests.Names(form));
                form.TabControl_MAIN.SelectedTab = form.TabPage_GROUPS;
                App.Pump();
                // Switching to the Groups tab and back must not clear the active group.
                form.TabControl_MAIN.SelectedTab = form.TabPage_All_Games;
                App.Pump();
                // The active group is kept as the group's file name with its extension.
                Assert.Equal("Shooters.pgrp", form.ActiveGroup);
            });
            // With a null name, only questions are expected in this session, and each is answered
            // Yes.
            App.Answer = Answer(() => null);
            App.Run(form =>
            {
                // The second session starts with the list still limited, so the active group was
                // saved and read back.
                Assert.Equal(new[] { "Beta", "Gamma" }, ListTests.Names(form));
                form.TabControl_MAIN.SelectedTab = form.TabPage_GROUPS;
                form.ToolStripMenuItem_GROUPS_DeleteCurrentGroup.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_All_Games;
                App.Pump();
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, ListTests.Names(form));
            });
            // Deleting the active group clears it both in the list and in the saved setting.
            Assert.Equal("ActiveGroup=", ListTests.Setting("ActiveGroup"));
        }
    }
}
