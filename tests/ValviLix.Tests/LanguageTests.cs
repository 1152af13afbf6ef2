/*
 * Checks language switching: choosing a language in the Settings tab translates menus, tabs,
 * buttons, the static message table, grid row headers, tree nodes and dialogs at once, and the
 * choice comes back after a restart. It also checks that in German every available item of the
 * main toolbar lies on the bar or under its chevron in order, and that a user's own language file
 * in Languages sets just its keys. The file's values may hold |-separated combo box items and
 * escaped line breaks, and every text it leaves out falls back to English.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void ChoosingALanguageTranslatesAtOnceAndAfterARestart()
        {
            App.Reset();
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_SETTINGS;
                // Setting SelectedItem alone is not enough: the language is applied on the list
                // box's Click, which App.Click raises next.
                form.ListBox_OPTIONS_Languages.SelectedItem = "German";
                App.Click(form.ListBox_OPTIONS_Languages);
                Assert.Equal("Datei", form.FileToolStripMenuItem.Text);
                Assert.Equal("Einstellungen", form.TabPage_SETTINGS.Text);
                Assert.Equal("Speichern", form.ToolStripButton_PROFILE_Save.Text);
                // StringToBeTranslated is static, so the translated message stays in place for the
                // rest of the process until another language is chosen.
                Assert.Equal("Bitte wählen Sie ein Profil aus.", MainForm.StringToBeTranslated[1]);
                Assert.Equal("BS:", form.DataGridView_MAIN_GameInfo.Rows[1].HeaderCell.Value);
            });
            App.Run(form =>
            {
                // The second session reads the language saved at the end of the first one.
                Assert.Equal("German", form.ListBox_OPTIONS_Languages.SelectedItem);
                Assert.Equal("Datei", form.FileToolStripMenuItem.Text);
                Assert.Equal("Sprache", form.TreeView_OPTIONS_OptionCategories.Nodes.Find("Node_OPTIONS_Languages", true)[0].Text);
                // The rename dialog is reached through its static reference, so dialogs not yet
                // shown are translated as well.
                Assert.Equal("Umbenennen", Dialog_Rename.dialog_RenameRef.Text);

                form.ListBox_OPTIONS_Languages.SelectedItem = "English";
                App.Click(form.ListBox_OPTIONS_Languages);
                Assert.Equal("File", form.FileToolStripMenuItem.Text);
                Assert.Equal("Save", form.ToolStripButton_PROFILE_Save.Text);
                Assert.Equal("Please select a profile.", MainForm.StringToBeTranslated[1]);
            });
        }

        [Fact]
        public void InGermanEveryItemOfTheListToolbarIsOnTheBarOrUnderItsChevronInItsOrder()
        {
            App.Reset();
            App.WriteSettings("Language", "German");
            App.Run(form =>
            {
                // The overflow is opened so that its items get their bounds there before they are
                // compared.
                form.MenuStrip_MAIN.OverflowButton.ShowDropDown();
                App.Pump();
                var items = form.MenuStrip_MAIN.Items.Cast<ToolStripItem>().Where(i => i.Available).ToList();
                var bar = items.Where(i => i.Placement == ToolStripItemPlacement.Main).ToList();
                var chevron = items.Where(i => i.Placement == ToolStripItemPlacement.Overflow).ToList();
                // Each available item must be either on the bar or under the chevron, with none
                // left over.
                Assert.Equal(items.Count, bar.Count + chevron.Count);
                // On the bar each item must start at or after the right edge of the one before it,
                // so none overlap and the order is kept.
                for (int i = 1; i < bar.Count; i++)
                    Assert.True(bar[i].Bounds.Left >= bar[i - 1].Bounds.Right, bar[i].Text + " overlaps " + bar[i - 1].Text);
                for (int i = 1; i < chevron.Count; i++)
                    Assert.True(chevron[i].Bounds.Top >= chevron[i - 1].Bounds.Bottom, chevron[i].Text + " is not under " + chevron[i - 1].Text);
            });
        }

        [Fact]
        public void AUsersLanguageFileSetsItsOwnTextsAndLeavesTheOthersEnglish()
        {
            App.Reset();
            Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Languages"));
            // One key per line: the combo box value holds its items separated by |, and the
            // label's value holds a literal backslash r backslash n that must become a real line
            // break.
            File.WriteAllText(Path.Combine(App.DataDirectory, "Languages", "Custom.ini"),
                "FileToolStripMenuItem=Fichier\r\n" +
                "ComboBox_EXPLORER_Mode=FENETRE|PLEIN ECRAN\r\n" +
                "Dialog_CloseDosboxShortcut.label1=Un\\r\\nDeux\r\n");
            App.Run(form =>
            {
                // German is chosen first so that the texts the custom file leaves out must return
                // to English rather than stay German.
                form.ListBox_OPTIONS_Languages.SelectedItem = "German";
                App.Click(form.ListBox_OPTIONS_Languages);
                form.ListBox_OPTIONS_Languages.SelectedItem = "Custom";
                App.Click(form.ListBox_OPTIONS_Languages);
                Assert.Equal("Fichier", form.FileToolStripMenuItem.Text);
                // The custom file has no key for this tab, so it shows English, not the German set
                // just before.
                Assert.Equal("Settings", form.TabPage_SETTINGS.Text);
                Assert.Equal(new[] { "FENETRE", "PLEIN ECRAN" }, form.ComboBox_EXPLORER_Mode.Items.Cast<string>());
                Assert.Equal("Un\r\nDeux", Dialog_CloseDosboxShortcut.dialog_CloseDosboxShortcutRef.label1.Text);
            });
        }
    }
}
