/*
 * Drives the main form through its settings page in xUnit tests. The tests check that options,
 * paths, list layout, templates and window layout are written to files under App.DataDirectory and
 * are read back when the form is run again. Each test begins with App.Reset, then calls App.Run
 * one or more times; a later Run checks what an earlier one saved. Prompts the form raises are
 * answered by the App.Answer handler, which a test sets before the click that opens them. The
 * private helpers pick tab pages, tree nodes and list rows the way a user would.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Path of the ini file the tests read and edit, under App.DataDirectory. The auto-save
        /// test builds the same path inline.
        /// </summary>
        private static string Ini
        {
            get { return Path.Combine(App.DataDirectory, "ValviLix.ini"); }
        }

        /// <summary>
        /// Switches to the settings tab and selects the category node whose Name equals node.
        /// Nodes.Find with true also searches nested nodes, and [0] throws if no node has that
        /// name. App.Pump follows so the selection is handled before the caller works with the
        /// page.
        /// </summary>
        private static void OpenSettings(MainForm form, string node)
        {
            form.TabControl_MAIN.SelectedTab = form.TabPage_SETTINGS;
            form.TreeView_OPTIONS_OptionCategories.SelectedNode = form.TreeView_OPTIONS_OptionCategories.Nodes.Find(node, true)[0];
            App.Pump();
        }

        /// <summary>
        /// Answer for prompts that must be confirmed. It sets DialogResult to Yes on whatever form
        /// it gets and returns true, without checking the form's type.
        /// </summary>
        private static bool AnswerYes(Form dialog)
        {
            dialog.DialogResult = DialogResult.Yes;
            return true;
        }

        [Fact]
        public void DOSBoxPathDialogSavesTheChosenFolderAndKeepsDoNotShowAgain()
        {
            // The first run meets a DOSBox path that does not exist and answers the not-found
            // dialog with a real folder, ticking its check box. The test then writes the missing
            // path back into the ini and checks that the dialog does not come up a second time.
            App.Reset();
            string missing = Path.Combine(App.DataDirectory, "NoDOSBox");
            App.WriteSettings("DOSBoxDirectory", missing);
            int shown = 0;
            // Acts only on the not-found dialog and returns false for any other form. It counts
            // each showing, fills in App.DOSBoxDirectory, ticks CheckBox1 and clicks OK. The ini
            // checks below show the tick saved as DoNotShowDialogDOSBoxPathIsMissing=True.
            Func<Form, bool> chooseFolder = f =>
            {
                var dialog = f as Dialog_DOSBoxWasNotFound;
                if (dialog == null)
                    return false;
                shown++;
                dialog.TextBox1.Text = App.DOSBoxDirectory;
                dialog.CheckBox1.Checked = true;
                dialog.OK_Button.PerformClick();
                return true;
            };
            App.Answer = chooseFolder;
            App.Run(form =>
            {
                Assert.Equal(App.DOSBoxDirectory, form.DOSBoxDirectory);
                // A language chosen afterwards builds the dialogs anew.
                form.ListBox_OPTIONS_Languages.SelectedItem = "German";
                App.Click(form.ListBox_OPTIONS_Languages);
            });
            // The ini is read only after this further run, so the checks cover what was kept
            // through the language change made in the first run.
            App.Run(form => { });
            string ini = File.ReadAllText(Ini);
            Assert.Contains("DOSBoxDirectory=" + App.DOSBoxDirectory, ini);
            Assert.Contains("DoNotShowDialogDOSBoxPathIsMissing=True", ini);

            // Puts the missing folder back by plain text replace. This only matches if the saved
            // line is exactly DOSBoxDirectory= followed by App.DOSBoxDirectory, as asserted just
            // above.
            File.WriteAllText(Ini, ini.Replace("DOSBoxDirectory=" + App.DOSBoxDirectory, "DOSBoxDirectory=" + missing));
            App.Answer = chooseFolder;
            // With the do-not-show flag kept, the form starts with the missing path unchanged and
            // the handler is never reached, so shown stays at 1 from the first run.
            App.Run(form => Assert.Equal(missing, form.DOSBoxDirectory));
            Assert.Equal(1, shown);
        }

        [Fact]
        public void ApplicationPathsAreSavedAndUsedAtTheNextStart()
        {
            App.Reset();
            // The games folder sits beside the data directory, not inside it.
            string games = Path.Combine(Path.GetDirectoryName(App.DataDirectory), "Games");
            Directory.CreateDirectory(games);
            App.Run(form =>
            {
                OpenSettings(form, "Node_OPTIONS_ApplicationPaths");
                // Before any change, the captures path shows in its relative form with a leading
                // backslash.
                Assert.Equal("\\Capture", form.TextBox_OPTIONS_ApplicationPaths_CapturesDirectory.Text);
                // Handler for the folder browser. It writes games into the form's
                // FolderBrowserDialog1 and returns OK, so the default game directory button takes
                // games as the chosen folder.
                App.Answer = f =>
                {
                    form.FolderBrowserDialog1.SelectedPath = games;
                    f.DialogResult = DialogResult.OK;
                    return true;
                };
                form.Button_OPTIONS_ApplicationPaths_DefaultGameDirectory.PerformClick();
                // Turning relative paths off is saved as well. The next run checks that the
                // captures text box then shows form.CapturesDirectory exactly.
                form.CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked = false;
                form.ToolStripButton_OPTIONS_Save.PerformClick();
            });
            App.Run(form =>
            {
                Assert.Equal(games, form.DefaultGameDirectory);
                Assert.False(form.CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked);
                Assert.Equal(form.CapturesDirectory, form.TextBox_OPTIONS_ApplicationPaths_CapturesDirectory.Text);
            });
        }

        [Fact]
        public void ApplyToAllProfilesSavesEveryProfileWithTheNewPathOptions()
        {
            App.Reset();
            // Names expected for two profiles made from the same default. The second gets a " (1)"
            // suffix because the first name is already taken.
            string[] profiles = { Path.Combine(App.DataDirectory, "Profiles", "NewProfile.gcon"), Path.Combine(App.DataDirectory, "Profiles", "NewProfile (1).gcon") };
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                for (int i = 0; i < 2; i++)
                {
                    form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                    form.ToolStripButton_PROFILE_Save.PerformClick();
                }
                // Before applying, both profiles hold the captures path in relative form.
                Assert.All(profiles, gcon => Assert.Contains("captures=\\capture" + Environment.NewLine, File.ReadAllText(gcon)));

                OpenSettings(form, "Node_OPTIONS_ApplicationPaths");
                form.CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked = false;
                // Yes confirms applying the path options to every profile. Cancel is then clicked
                // on the progress dialog through its static reference. Both files must carry the
                // captures path joined to ApplicationDirectory, since relative paths were turned
                // off.
                App.Answer = AnswerYes;
                form.Button_OPTIONS_ApplicationPaths_ApplyToAllProfiles.PerformClick();
                Dialog_MultiprofileSavingProgress.dialog_MultiprofileSavingProgressRef.Cancel_Button.PerformClick();
                Assert.All(profiles, gcon => Assert.Contains("captures=" + form.ApplicationDirectory + "\\capture" + Environment.NewLine, File.ReadAllText(gcon)));
            });
        }

        [Fact]
        public void ApplyToAllProfilesWithMultiEditOnSavesEachProfileUnderItsOwnName()
        {
            App.Reset();
            // Two profiles with different genres. They show whether applying to all, with
            // multi-edit on, writes each file under its own name with its own values.
            App.WriteProfile("Doom", "Genre", "Shooter");
            App.WriteProfile("Keen", "Genre", "Platform");
            App.Run(form =>
            {
                form.ToolsToolStripMenuItem_MAINMENU_Options_EnableMultiEditing.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                App.Pump();
                // A main-list cell is clicked before applying, so multi-edit has a selection.
                ListTests.Click(form.DataGridView_MAIN_LIST, 2, 1);
                OpenSettings(form, "Node_OPTIONS_ApplicationPaths");
                App.Answer = AnswerYes;
                form.Button_OPTIONS_ApplicationPaths_ApplyToAllProfiles.PerformClick();
                Dialog_MultiprofileSavingProgress.dialog_MultiprofileSavingProgressRef.Cancel_Button.PerformClick();
            });
            // Only the two files may exist afterwards, compared in name order, so the save created
            // no extra profile.
            Assert.Equal(new[] { "Doom.gcon", "Keen.gcon" }, Directory.GetFiles(Path.Combine(App.DataDirectory, "Profiles")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Contains("GameName=Doom" + Environment.NewLine, ListTests.Gcon("Doom"));
            Assert.Contains("Genre=Shooter" + Environment.NewLine, ListTests.Gcon("Doom"));
            Assert.Contains("GameName=Keen" + Environment.NewLine, ListTests.Gcon("Keen"));
            Assert.Contains("Genre=Platform" + Environment.NewLine, ListTests.Gcon("Keen"));
        }

        [Fact]
        public void AdvancedAndReadmeViewerOptionsAreSavedAndKeptAfterARestart()
        {
            App.Reset();
            // Builds the same set of check boxes for any form, so each run can take them from its
            // own form.
            Func<MainForm, CheckBox[]> options = form => new CheckBox[]
            {
                form.CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching, form.CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix,
                form.CheckBox_OPTIONS_AdvancedOptions_EnableDos4GWDetection, form.CheckBox_OPTIONS_AdvancedOptions_CycleScreenshots,
                form.checkBox_OPTIONS_AdvancedOptions_UseFirstImageFromCapturesDirectory,
                form.CheckBox_OPTIONS_AdvancedOptions_SearchForPicturesSoundsAndVideosInSubfoldersToo,
                form.CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists,
            };
            App.Run(form =>
            {
                OpenSettings(form, "Node_OPTIONS_AdvancedOptions");
                foreach (CheckBox option in options(form))
                    option.Checked = false;
                form.checkBox_OPTIONS_AdvancedOptions_CenterDOSBox.Checked = true;
                form.RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInDefaultCodePage.Checked = true;
                // The cycle time is in seconds and the timer interval in milliseconds: 3 gives
                // 3000 at once, before any save.
                form.NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Value = 3;
                Assert.Equal(3000, form.Timer1.Interval);
                OpenSettings(form, "Node_OPTIONS_ReadmeViewer");
                form.RadioButton_OPTIONS_ReadmeViewer_UseNotepad.Checked = true;
                form.ToolStripButton_OPTIONS_Save.PerformClick();
            });
            App.Run(form =>
            {
                // Passing option.Name as the message tells which check box failed.
                Assert.All(options(form), option => Assert.False(option.Checked, option.Name));
                Assert.True(form.checkBox_OPTIONS_AdvancedOptions_CenterDOSBox.Checked);
                Assert.True(form.RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInDefaultCodePage.Checked);
                Assert.Equal(3, form.NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Value);
                Assert.Equal(3000, form.Timer1.Interval);
                Assert.True(form.RadioButton_OPTIONS_ReadmeViewer_UseNotepad.Checked);
            });
        }

        [Fact]
        public void LeavingSettingsKeepsChangesOnlyWithAutoSaveAndTheToolStripRestoresThem()
        {
            App.Reset();
            App.Run(form =>
            {
                CheckBox center = form.checkBox_OPTIONS_AdvancedOptions_CenterDOSBox;
                OpenSettings(form, "Node_OPTIONS_AdvancedOptions");
                center.Checked = true;
                // Restore puts the unsaved tick back to the stored value.
                form.ToolStripButton_OPTIONS_Restore.PerformClick();
                Assert.False(center.Checked);

                center.Checked = true;
                // Leaving the settings tab without auto-save drops the change.
                form.TabControl_MAIN.SelectedTab = form.TabPage_All_Games;
                Assert.False(center.Checked);

                OpenSettings(form, "Node_OPTIONS_AdvancedOptions");
                // With auto-save on, leaving the tab keeps the change and writes
                // AutoSaveOptions=True to the ini.
                form.CheckBox_OPTIONS_AutoSaveOptions.Checked = true;
                center.Checked = true;
                form.TabControl_MAIN.SelectedTab = form.TabPage_All_Games;
                Assert.True(center.Checked);
                Assert.Contains("AutoSaveOptions=True", File.ReadAllText(Path.Combine(App.DataDirectory, "ValviLix.ini")));

                OpenSettings(form, "Node_OPTIONS_AdvancedOptions");
                App.Answer = AnswerYes;
                // Default settings, confirmed by AnswerYes, clears the centre option and empties
                // the DOSBox directory text box.
                form.ToolStripButton_OPTIONS_DefaultSettings.PerformClick();
                Assert.False(center.Checked);
                Assert.Equal(string.Empty, form.TextBox_OPTIONS_ApplicationPaths_DosBoxDirectory.Text);
            });
        }

        /// <summary>
        /// Names of visible main-list columns in display order, joined by commas. Columns with an
        /// empty Name are left out. For example, the default list gives Game
        /// Name,OS,Year,Genre,Rating,Developer,Publisher,Favorite.
        /// </summary>
        private static string VisibleColumns(MainForm form)
        {
            return string.Join(",", form.DataGridView_MAIN_LIST.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible && c.Name != string.Empty).OrderBy(c => c.DisplayIndex).Select(c => c.Name));
        }

        [Fact]
        public void MainListColumnsShownHiddenAndMovedActAtOnceAndAfterARestart()
        {
            App.Reset();
            // Traced from the default order: Genre moved up once goes before Year, giving Game
            // Name,OS,Genre,Year. Game Name moved down once goes after OS. Rating is unticked,
            // leaving OS,Game Name,Genre,Year,Developer,Publisher,Favorite.
            const string Expected = "OS,Game Name,Genre,Year,Developer,Publisher,Favorite";
            App.Run(form =>
            {
                Assert.Equal("Game Name,OS,Year,Genre,Rating,Developer,Publisher,Favorite", VisibleColumns(form));
                OpenSettings(form, "Node_OPTIONS_MainList");
                DataGridView columns = form.DataGridViewl_OPTIONS_MainList_ColumnsVisibilty;
                // Finds a row of the settings grid by the column name in cell 1. Cell 0 holds the
                // visible flag that is set to false below.
                Func<string, int> row = name => columns.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == name).Index;
                columns.CurrentCell = columns[1, row("Genre")];
                form.Button_OPTIONS_MainList_ColumnsVisibilty_ShiftUP.PerformClick();
                columns.CurrentCell = columns[1, row("Game Name")];
                form.Button_OPTIONS_MainList_ColumnsVisibilty_ShiftDOWN.PerformClick();
                columns[0, row("Rating")].Value = false;
                form.ToolStripButton_OPTIONS_Save.PerformClick();
                // The new order must hold on save, again on leaving the tab, and after the next
                // run.
                Assert.Equal(Expected, VisibleColumns(form));
                form.TabControl_MAIN.SelectedTab = form.TabPage_All_Games;
                Assert.Equal(Expected, VisibleColumns(form));
            });
            App.Run(form => Assert.Equal(Expected, VisibleColumns(form)));
        }

        [Fact]
        public void ListFontAndIconSizesActOnLeavingSettingsAndAfterARestart()
        {
            App.Reset();
            App.WriteProfile("Doom");
            // Run after saving and again in the next run. Font 12 gives a row height of 24. The
            // image lists take other fields than their names suggest: Small gets the large icon
            // size 48, Large gets the 100 by 80 thumbnail size, and EXPLORER_1 gets the small icon
            // size 24.
            Action<MainForm> assertSizes = form =>
            {
                Assert.Equal(new[] { "Doom" }, ListTests.Names(form));
                Assert.Equal(12f, form.DataGridView_MAIN_LIST.Font.Size);
                Assert.Equal(12f, form.DataGridView_MAIN_LIST.DefaultCellStyle.Font.Size);
                Assert.Equal(12f, form.ListView_MAIN_LIST.Font.Size);
                Assert.Equal(24, form.DataGridView_MAIN_LIST.RowTemplate.Height);
                Assert.Equal(new Size(48, 48), form.ImageList_MAIN_List_Small.ImageSize);
                Assert.Equal(new Size(100, 80), form.ImageList_MAIN_List_Large.ImageSize);
                Assert.Equal(new Size(24, 24), form.ImageList_EXPLORER_1.ImageSize);
            };
            App.Run(form =>
            {
                OpenSettings(form, "Node_OPTIONS_MainList");
                form.NumericUpDown_OPTIONS_Lists_FontSize.Value = 12;
                form.NumericUpDown_OPTIONS_Lists_SmallIconSize.Value = 24;
                form.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value = 48;
                form.NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value = 100;
                form.NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value = 80;
                form.ToolStripButton_OPTIONS_Save.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_All_Games;
                assertSizes(form);
            });
            App.Run(assertSizes);
        }

        private static ListViewItem SelectRow(ListView list, string key)
        {
            // Takes the first row whose second column equals key, and throws if none does. Other
            // selections are cleared first so only this row is selected.
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == key);
            list.SelectedItems.Clear();
            item.Selected = true;
            return item;
        }

        [Fact]
        public void VariablesListEditedAndSavedFillTheProfileEditorAndRestoreDefaults()
        {
            App.Reset();
            string defaultIni = Path.Combine(App.DataDirectory, "default.ini");
            App.Run(form =>
            {
                OpenSettings(form, "Node_OPTIONS_Variables");
                SelectRow(form.ListView_OPTIONS_Variables_VariablesLEFT, "machine=");
                // Each line of the right-hand text box is one value. On save, the lines are joined
                // with commas into the machine= line of default.ini and fill the profile editor's
                // machine combo box.
                form.TextBox_OPTIONS_Variables_VariablesRIGHT.Text = "vga" + Environment.NewLine + "svga_s3";
                form.ToolStripButton_OPTIONS_Save.PerformClick();
                Assert.Contains("machine=vga,svga_s3" + Environment.NewLine, File.ReadAllText(defaultIni));
                Assert.Equal(new object[] { "vga", "svga_s3" }, form.ComboBox_PROFILE_DOSBOX_machine.Items.Cast<object>());

                App.Answer = AnswerYes;
                form.Button_OPTIONS_Variables_RestoreDefault.PerformClick();
                // Restore default rewrites default.ini byte for byte from the embedded resource.
                // The list row goes back to a value list starting with hercules.
                Assert.Equal(Properties.Resources.Default_ini, File.ReadAllBytes(defaultIni));
                Assert.StartsWith("hercules", SelectRow(form.ListView_OPTIONS_Variables_VariablesLEFT, "machine=").SubItems[2].Text);
            });
        }

        [Fact]
        public void InformationListEditedAndSavedFillTheProfileEditorAndRestoreDefaults()
        {
            App.Reset();
            string informationIni = Path.Combine(App.DataDirectory, "Information.ini");
            App.Run(form =>
            {
                OpenSettings(form, "Node_OPTIONS_Information");
                SelectRow(form.ListView_OPTIONS_Information_InformationLEFT, "Genre=");
                // Same pattern as the variables test: two lines become Genre=Adventure,Flight in
                // Information.ini and the items of the first genre combo box.
                form.TextBox_OPTIONS_Information_InformationRIGHT.Text = "Adventure" + Environment.NewLine + "Flight";
                form.ToolStripButton_OPTIONS_Save.PerformClick();
                Assert.Contains("Genre=Adventure,Flight" + Environment.NewLine, File.ReadAllText(informationIni));
                Assert.Equal(new object[] { "Adventure", "Flight" }, form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items.Cast<object>());

                App.Answer = AnswerYes;
                form.Button_OPTIONS_Information_RestoreDefaults.PerformClick();
                // Restore defaults writes Information.ini back byte for byte from the embedded
                // resource.
                Assert.Equal(Properties.Resources.Information_ini, File.ReadAllBytes(informationIni));
            });
        }

        [Fact]
        public void TemplatesAreListedRenamedAndRemoved()
        {
            App.Reset();
            string templates = Path.Combine(App.DataDirectory, "Templates");
            Directory.CreateDirectory(templates);
            // Two .dte files and one .wte file. The first check shows the default list holds only
            // the .dte names, without extension.
            File.WriteAllText(Path.Combine(templates, "Fast.dte"), "# Fast #");
            File.WriteAllText(Path.Combine(templates, "Slow.dte"), "# Slow #");
            File.WriteAllText(Path.Combine(templates, "Office.wte"), "# Office #");
            App.Run(form =>
            {
                ListView list = form.ListView_OPTIONS_Templates_TemplateList;
                Func<string> listed = () => string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                OpenSettings(form, "Node_OPTIONS_Templates");
                Assert.Equal("Fast,Slow", listed());

                int messages = 0;
                // Remove with nothing selected shows one message, answered OK, and removes
                // nothing.
                App.Answer = f =>
                {
                    messages++;
                    f.DialogResult = DialogResult.OK;
                    return true;
                };
                form.Button_OPTIONS_Templates_RemoveTemplate.PerformClick();
                Assert.Equal(1, messages);
                Assert.Equal("Fast,Slow", listed());

                // The rename handler types the new name and clicks OK, so Fast.dte becomes
                // Quick.dte.
                App.Answer = f =>
                {
                    ((Dialog_Rename)f).TextBox1.Text = "Quick";
                    ((Dialog_Rename)f).OK_Button.PerformClick();
                    return true;
                };
                list.Items.Cast<ListViewItem>().First(i => i.Text == "Fast").Selected = true;
                form.Button_OPTIONS_Templates_RenameTemplate.PerformClick();
                Assert.Equal("Quick,Slow", listed());

                App.Answer = AnswerYes;
                list.Items.Cast<ListViewItem>().First(i => i.Text == "Slow").Selected = true;
                form.Button_OPTIONS_Templates_RemoveTemplate.PerformClick();
                Assert.Equal("Quick", listed());
                // Office.wte is untouched because it was never in the list that Remove works on.
                Assert.Equal(new[] { "Office.wte", "Quick.dte" }, Directory.GetFiles(templates).Select(Path.GetFileName).OrderBy(n => n));
            });
        }

        [Fact]
        public void WindowsTemplatesAreListedAndRemovedWhenWindowsIsPicked()
        {
            App.Reset();
            string templates = Path.Combine(App.DataDirectory, "Templates");
            Directory.CreateDirectory(templates);
            File.WriteAllText(Path.Combine(templates, "Fast.dte"), "# Fast #");
            File.WriteAllText(Path.Combine(templates, "Office.wte"), "# Office #");
            App.Run(form =>
            {
                ListView list = form.ListView_OPTIONS_Templates_TemplateList;
                OpenSettings(form, "Node_OPTIONS_Templates");
                // Index 1 of the OS picker lists the .wte templates instead. Removing its only
                // item deletes Office.wte and leaves Fast.dte.
                form.ComboBox_OPTIONS_Templates_SelectOS.SelectedIndex = 1;
                Assert.Equal(new[] { "Office" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                App.Answer = AnswerYes;
                list.Items[0].Selected = true;
                form.Button_OPTIONS_Templates_RemoveTemplate.PerformClick();
                Assert.Equal(new[] { "Fast.dte" }, Directory.GetFiles(templates).Select(Path.GetFileName));
            });
        }

        [Fact]
        public void ToolsOptionsMenuTurnsMultiEditingOnAndOffAndOpensTheSettings()
        {
            App.Reset();
            App.Run(form =>
            {
                var item = form.ToolsToolStripMenuItem_MAINMENU_Options_EnableMultiEditing;
                // The menu item turns multi-edit on and ticks both itself and the check box.
                item.PerformClick();
                Assert.True(form.CheckBox_MultiEdit.Checked);
                Assert.True(item.Checked);
                // Clicking the check box off also unticks the menu item, so the two stay in step.
                App.Click(form.CheckBox_MultiEdit);
                Assert.False(item.Checked);
                form.ToolsToolStripMenuItem_MAINMENU_Options_Settings.PerformClick();
                Assert.Same(form.TabPage_SETTINGS, form.TabControl_MAIN.SelectedTab);
            });
        }

        [Fact]
        public void WindowLayoutIsKeptAcrossARestart()
        {
            App.Reset();
            App.Run(form =>
            {
                // Bounds, splitter ratio, splitter docking, menu strip position and both view
                // modes are changed in the first run and must all come back in the second.
                form.Bounds = new Rectangle(30, 40, 1000, 650);
                form.mySplitter1.splitterDistanceRatio = 0.4;
                form.mySplitter3.splitterIsDocked = true;
                // Join moves the menu strip into the left tool strip panel. The next run checks
                // the panel still contains it.
                form.ToolStripContainer_MAINLIST.LeftToolStripPanel.Join(form.MenuStrip_MAIN);
                form.ToolStripMenuItem_MAIN_View_Tile.PerformClick();
                form.ToolStripMenuItem_GALLERY_View_List.PerformClick();
            });
            App.Run(form =>
            {
                Assert.Equal(new Rectangle(30, 40, 1000, 650), form.Bounds);
                Assert.Equal(0.4, form.mySplitter1.splitterDistanceRatio);
                Assert.True(form.mySplitter3.splitterIsDocked);
                Assert.True(form.ToolStripContainer_MAINLIST.LeftToolStripPanel.Contains(form.MenuStrip_MAIN));
                Assert.Equal(View.Tile, form.ListView_MAIN_LIST.View);
                Assert.True(form.ToolStripMenuItem_GALLERY_View_List.Checked);
            });
        }
    }
}
