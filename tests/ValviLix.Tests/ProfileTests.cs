/*
 * Drives the profile editor of the main form from end to end. Each test resets the data folder and
 * seeds settings, profiles or files through App. It then sets controls and presses buttons inside
 * one App.Run session, as a user would, and checks the .gcon and generated .conf files on disk or
 * the rows of the main list. Dialogs are answered through App.Answer, which is set before Run
 * because the session clears it afterwards. File dialogs are filled in by AnswerFileDialog, and
 * ListTests helpers select and read rows of the main list.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Returns the built-in DOS default template with its "cycles=auto" line changed to the
        /// given value. Without such a line the text comes back unchanged. Tests write the result
        /// into Templates so the load dialog offers templates that differ only in their cycles.
        /// </summary>
        private static string Template(string cycles)
        {
            using (var stream = typeof(MainForm).Assembly.GetManifestResourceStream("ValviLix.Resources.dosbox_conf.dte"))
            using (var reader = new StreamReader(stream))
                return reader.ReadToEnd().Replace("cycles=auto", "cycles=" + cycles);
        }

        /// <summary>Answers a file dialog as the user does: types the path into its file-name box and clicks its Open/Save button.</summary>
        private static bool AnswerFileDialog(Form dialog, string path)
        {
            // A form with no AcceptButton is not treated as a file dialog. Returning false leaves
            // it unanswered, so App's watchdog fails the test and closes it after a minute.
            if (dialog.AcceptButton == null)
                return false;
            // Every combo box that accepts typed text gets the path. Drop-down-list boxes, which
            // take no typed text, are skipped.
            foreach (var box in dialog.Controls.OfType<ComboBox>())
                if (box.DropDownStyle != ComboBoxStyle.DropDownList)
                    box.Text = path;
            ((Button)dialog.AcceptButton).PerformClick();
            // true tells App's watchdog that this dialog has been answered, so it is not counted
            // toward the one-minute timeout.
            return true;
        }

        /// <summary>
        /// File.ReadAllText throws when the profile file does not exist, so a save that wrote
        /// nothing fails the test here.
        /// </summary>
        private static string Gcon(string name)
        {
            return File.ReadAllText(Path.Combine(App.DataDirectory, "Profiles", name + ".gcon"));
        }

        /// <summary>Brings the pages holding the control to the front, as the user's clicks on their tabs do.</summary>
        private static void Show(Control control)
        {
            // Walks every ancestor, so a control on a page nested inside another tab page has each
            // enclosing page selected in turn. A TabPage's parent is cast to TabControl.
            for (var page = control.Parent; page != null; page = page.Parent)
                if (page is TabPage)
                    ((TabControl)page.Parent).SelectedTab = (TabPage)page;
        }

        private static void Select(ComboBox comboBox, string item)
        {
            // FindStringExact returns -1 when no item matches, and setting -1 clears the selection
            // without an error. A misspelled item therefore shows up only in a later assertion.
            comboBox.SelectedIndex = comboBox.FindStringExact(item);
        }

        /// <summary>
        /// Sets a non-default value on each page, saves, reloads the profile from disk, and saves
        /// again. Identical text shows that every key survives reading and writing.
        /// </summary>
        [Fact]
        public void ASavedProfileReadBackAndSavedAgainGivesTheSameFile()
        {
            App.Reset();
            // A real folder is created so the hard drive added to the drive list points at an
            // existing directory.
            string folder = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "My Game")).FullName;
            App.Run(form =>
            {
                // The new profile is saved as NewProfile.gcon, the name that Gcon reads below.
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // Pumping lets the profile page finish loading its controls before the values are
                // set.
                App.Pump();

                // Values away from the DOSBox default on every page.
                form.CheckBox_PROFILE_SDL_fullscreen.Checked = true;
                Select(form.ComboBox_PROFILE_SDL_output, "opengl");
                form.NumericUpDown_PROFILE_SDL_max_sensitivity.Value = 200;
                form.TrackBar_PROFILE_SDL_sensitivity.Value = 150;
                form.TrackBar_PROFILE_SDL_priority_active.Value = 0;
                form.TrackBar_PROFILE_SDL_priority_minimized.Value = 0;
                form.CheckBox_PROFILE_SDL_mapperfile.Checked = true;
                form.TextBox_PROFILE_SDL_mapperfile.Text = @"maps\game.map";
                Select(form.ComboBox_PROFILE_DOSBOX_machine, "vgaonly");
                Select(form.ComboBox_PROFILE_DOSBOX_memsize, "63");
                Select(form.ComboBox_PROFILE_RENDER_frameskip, "2");
                Select(form.ComboBox_PROFILE_RENDER_scaler, "hq2x");
                form.TrackBar_PROFILE_CPU_core.Value = 3;
                Select(form.ComboBox_PROFILE_CPU_cputype, "486_slow");
                // Advanced setup is switched on before the advanced CPU fields are filled in.
                form.CheckBox_PROFILE_CPU_AdvancedSetup.Checked = true;
                Select(form.ComboBox_PROFILE_CPU_RMStartCycles, "3000");
                form.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value = 50;
                Select(form.ComboBox_PROFILE_CPU_cycles_value, "20000");
                form.NumericUpDown_PROFILE_CPU_cycleUP.Value = 500;
                Select(form.ComboBox_PROFILE_MIXER_rate, "22050");
                form.CheckBox_PROFILE_MIDI_mpu401_none.Checked = false;
                Select(form.ComboBox_PROFILE_SBLASTER_sbtype, "sbpro2");
                Select(form.ComboBox_PROFILE_SBLASTER_irq, "5");
                form.CheckBox_PROFILE_GUS_gus.Checked = true;
                form.TextBox_PROFILE_GUS_ultradir.Text = @"D:\Ultra Snd";
                form.CheckBox_PROFILE_SPEAKER_tandy_auto.Checked = false;
                form.CheckBox_PROFILE_JOYSTICK_joysticktype_none.Checked = false;
                Select(form.ComboBox_PROFILE_SERIAL1_serial1, "nullmodem");
                Select(form.ComboBox_PROFILE_SERIAL1_irq, "4");
                // The server-name option is chosen before its text, so the text belongs to the
                // option the profile will write.
                form.RadioButton_PROFILE_SERIAL1_nullmodem_server_name.Checked = true;
                form.TextBox_PROFILE_SERIAL1_nullmodem_server.Text = "host";
                form.CheckBox_PROFILE_SERIAL1_nullmodem_transparent.Checked = true;
                form.CheckBox_PROFILE_SERIAL1_nullmodem_telnet.Checked = true;
                Select(form.ComboBox_PROFILE_SERIAL2_serial2, "modem");
                form.CheckBox_PROFILE_SERIAL2_modem_listentoconnections.Checked = true;
                form.NumericUpDown_PROFILE_SERIAL2_modem_listenport.Value = 5000;
                form.CheckBox_PROFILE_SERIAL3_serial3_disabled.Checked = true;
                Select(form.ComboBox_PROFILE_SERIAL3_serial3, "directserial");
                Select(form.ComboBox_PROFILE_SERIAL3_directserial_realport, "COM2");
                form.NumericUpDown_PROFILE_SERIAL3_directserial_RXdelay.Value = 50;
                Select(form.ComboBox_PROFILE_DOS_keyboardlayout, "German");
                form.CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked = true;
                Select(form.ComboBox_PROFILE_DOS_codepage_code, "850");
                form.CheckBox_PROFILE_IPX_ipx.Checked = true;
                form.CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked = true;
                form.RadioButton_PROFILE_NETWORK_EstablishIpxConnection_CLIENT.Checked = true;
                form.TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text = "10.0.0.1";
                form.CheckBox_PROFILE_MEMORY_LoadFIX.Checked = true;
                form.CheckBox_PROFILE_MEMORY_DOS32A.Checked = true;
                form.CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked = false;
                form.TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value = 80;
                form.TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = 30;
                form.richTextBox_PROFILE_CustomDosboxParameters.Text = "[render]\nscaler=none";
                form.TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text = "SET X=1";
                form.TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text = "echo hi\r\ncls";
                form.TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text = "echo bye";
                form.TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = folder;
                form.TextBox_DRIVES_HARDDRIVE_DriveLabel.Text = "GAME";
                // The drive page and its hard-drive tab are brought forward so that AddToList
                // takes the hard-drive fields just filled in.
                Show(form.Button_PROFILE_DRIVES_AddToList);
                form.TabControl_PROFILE_DRIVES_MountingType.SelectedTab = form.TabPage_DRIVES_Harddrive;
                form.Button_PROFILE_DRIVES_AddToList.PerformClick();
                form.ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = @"GAME\GAME.EXE";
                form.TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text = "-x";
                form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = "Action";
                form.NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = 1993;
                form.CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked = true;
                form.richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text = "first line\nsecond line";
                Select(form.ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS, "DOS 6.22");
                form.ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex = 2;
                form.CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked = true;
                // The first save; its text is kept for the comparison at the end.
                form.ToolStripButton_PROFILE_Save.PerformClick();
                string saved = Gcon("NewProfile");

                // Another new profile fills the editor with the defaults; selecting the first one reads it back.
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                // Moving the current cell to column 2 of row 0 selects that row, and the editor
                // reads that profile back, replacing the second new profile's defaults.
                form.DataGridView_MAIN_LIST.CurrentCell = form.DataGridView_MAIN_LIST[2, 0];
                // Column 1 holds the file name, so this confirms that row 0 is the saved profile.
                Assert.Equal("NewProfile.gcon", form.DataGridView_MAIN_LIST[1, 0].Value);
                Assert.True(form.CheckBox_PROFILE_SDL_fullscreen.Checked);
                Assert.Equal(1, form.ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count);
                // The file is deleted so the next save writes it again purely from what the editor
                // read back, not from the old file.
                File.Delete(Path.Combine(App.DataDirectory, "Profiles", "NewProfile.gcon"));
                form.ToolStripButton_PROFILE_Save.PerformClick();
                // The same text after a read and a save shows that no key was lost or changed on
                // the way.
                Assert.Equal(saved, Gcon("NewProfile"));
            });
        }

        /// <summary>
        /// Leaving the profile page for other pages and coming back must show the list-of-profiles
        /// page again, in place, with the same profile still selected.
        /// </summary>
        [Fact]
        public void ProfilePageVisitedAgainAfterTheListShowsTheListOfProfiles()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.WriteProfile("Beta");
            App.Run(form =>
            {
                ListTests.Select(form, "Beta");
                // Two visit orders are checked: groups then gallery, and profile then all games
                // then profile. The assertions run after each order.
                foreach (var pages in new[] { new[] { form.TabPage_GROUPS, form.TabPage_GALLERY }, new[] { form.TabPage_PROFILE, form.TabPage_All_Games, form.TabPage_PROFILE } })
                {
                    foreach (var page in pages)
                    {
                        form.TabControl_MAIN.SelectedTab = page;
                        App.Pump();
                    }
                    var shown = form.TabPage_ListOfProfiles;
                    Assert.True(shown.Visible);
                    // The page's location mapped through its parent must equal its own origin on
                    // screen, so the page is drawn where its layout places it and not shifted.
                    Assert.Equal(shown.Parent.PointToScreen(shown.Location), shown.PointToScreen(Point.Empty));
                    // The groups page of the main tabs must be hidden once the profile list is
                    // shown again.
                    Assert.False(form.TabPage_MAIN_Groups.Visible);
                    Assert.Equal("Beta", ListTests.Current(form));
                }
            });
        }

        /// <summary>
        /// Clicking any visible cell of a row, not only the one in column 2, must make that row's
        /// profile the one the editor loads.
        /// </summary>
        [Fact]
        public void TheProfilePageLoadsTheProfileClickedOnAnyCellOfItsRow()
        {
            App.Reset();
            App.WriteProfile("Alpha");
            App.WriteProfile("Beta");
            App.Run(form =>
            {
                var grid = form.DataGridView_MAIN_LIST;
                // The first visible column other than 2, which other tests use to select rows, is
                // taken so that the click lands on a different cell.
                var other = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.Index != 2);
                // The row index is the position of the name in the list's order, so the click
                // reaches that profile wherever the sort puts it.
                ListTests.Click(grid, other.Index, ListTests.Names(form).ToList().IndexOf("Beta"));
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                App.Pump();
                Assert.Equal("Beta", form.TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text);
                Assert.Equal("Beta", ListTests.Current(form));
            });
        }

        /// <summary>
        /// Each Panels menu item toggles its page: the first click removes it from the hardware
        /// tabs and the second puts it back.
        /// </summary>
        [Fact]
        public void PanelsMenuHidesAPageAndShowsItAgain()
        {
            App.Reset();
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                var pages = new[] { form.TabPage_Graphics, form.TabPage_CPU, form.TabPage_Memory };
                var items = new[] { form.ToolStripMenuItem_Graphics, form.ToolStripMenuItem_CPU, form.ToolStripMenuItem_Memory };
                foreach (var item in items)
                {
                    // Pages and menu items are paired by index, so both arrays must stay in the
                    // same order.
                    var page = pages[System.Array.IndexOf(items, item)];
                    item.PerformClick();
                    // The item's text is the assertion message, which names the item that failed.
                    Assert.False(form.TabControl_PROFILE_Hardware.TabPages.Contains(page), item.Text);
                    item.PerformClick();
                    Assert.True(form.TabControl_PROFILE_Hardware.TabPages.Contains(page), item.Text);
                }
            });
        }

        /// <summary>
        /// Saving an edited profile rewrites the .gcon, one .conf for each program the profile
        /// names, and the genre shown in the list row.
        /// </summary>
        [Fact]
        public void EditingAProfileAndSavingWritesItsFilesAndUpdatesTheListRow()
        {
            App.Reset();
            // The profile names a program, a setup and an uninstall file, so the save writes three
            // .conf files.
            App.WriteProfile("Doom", "GameExe", @"\Doom\DOOM.EXE", "GameSetup", @"\Doom\SETUP.EXE", "GameUninstall", @"\Doom\UNINST.EXE", "Genre", "Action");
            // A foreign .conf in the temp folder, which must still exist after the session closes.
            string other = Path.Combine(Path.GetTempPath(), "other.conf");
            File.WriteAllText(other, "[sdl]");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // The editor opens on the only profile, so its genre and program are read from the
                // seeded file.
                Assert.Equal("Action", form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text);
                Assert.Equal(@"\Doom\DOOM.EXE", form.ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text);
                form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = "Shooter";
                form.CheckBox_PROFILE_SDL_fullscreen.Checked = true;
                form.ToolStripButton_PROFILE_Save.PerformClick();
                Assert.Contains("Genre=Shooter", Gcon("Doom"));
                string profiles = Path.Combine(App.DataDirectory, "Profiles");
                // Each program gets its own .conf under conf, setup_conf and uninstall_conf, and
                // each carries the fullscreen change.
                foreach (var conf in new[] { @"conf/Doom.conf", @"setup_conf/setup_Doom.conf", @"uninstall_conf/uninstall_Doom.conf" })
                    Assert.Contains("fullscreen=true", File.ReadAllText(Path.Combine(profiles, conf)));
                // Column 15 of the row shows the genre, so the list follows the save without a
                // reload.
                Assert.Equal("Shooter", form.DataGridView_MAIN_LIST[15, 0].Value);
                // During the session the program keeps a copy of the profile's .conf in the temp
                // folder.
                Assert.True(File.Exists(Path.Combine(Path.GetTempPath(), "Doom.conf")));
            });
            // The closing deletes its own copies in the temp folder, not another program's .conf.
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "Doom.conf")));
            // Closing the session removes only the program's own copy; the other file survives and
            // is then deleted.
            Assert.True(File.Exists(other));
            File.Delete(other);
        }

        /// <summary>
        /// RestoreSaved reloads the file last saved, dropping the genre and CPU core edits back to
        /// the new profile's empty genre and core position 0.
        /// </summary>
        [Fact]
        public void RestoreSavedDiscardsTheEdits()
        {
            App.Reset();
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = "Shooter";
                form.TrackBar_PROFILE_CPU_core.Value = 2;
                form.ToolStripButton_PROFILE_RestoreSaved.PerformClick();
                Assert.Equal("", form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text);
                Assert.Equal(0, form.TrackBar_PROFILE_CPU_core.Value);
            });
        }

        [Fact]
        public void SaveAsWritesTheProfileWhereTheUserChooses()
        {
            App.Reset();
            string target = Path.Combine(App.DataDirectory, "Exported.gcon");
            // The answer is set before Run, so the save dialog that SaveAs opens gets the target
            // path.
            App.Answer = dialog => AnswerFileDialog(dialog, target);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.CheckBox_PROFILE_SDL_fullscreen.Checked = true;
                form.ToolStripButton_PROFILE_SaveAs.PerformClick();
                Assert.Contains("fullscreen=true", File.ReadAllText(target));
                // SaveAs writes only the chosen file. The profile's own .gcon keeps the fullscreen
                // value it was saved with.
                Assert.Contains("fullscreen=false", Gcon("NewProfile"));
            });
        }

        /// <summary>
        /// The conf viewer receives a .conf generated from the current editor state, including
        /// unsaved edits and the autoexec section.
        /// </summary>
        [Fact]
        public void ViewDosboxConfOpensTheGeneratedConfInTheReadmeViewer()
        {
            App.Reset();
            string viewer = Path.Combine(App.DataDirectory, "viewer.sh");
            string viewed = Path.Combine(App.DataDirectory, "viewed.conf");
            // The viewer script copies the file it is given (its first argument) to viewed.conf,
            // so the test can read what the program passed to it.
            File.WriteAllText(viewer, "#!/bin/sh\ncp \"$1\" '" + viewed + "'\n");
            // chmod makes the script executable so the program can start it directly.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x " + viewer) { WorkingDirectory = App.DataDirectory, UseShellExecute = false }).WaitForExit();
            // Viewer type 3 with this path makes the script the readme viewer.
            App.WriteSettings("ReadmeViewerType", "3", "ReadmeViewerType3_ProgramPathName", viewer);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.CheckBox_PROFILE_SDL_fullscreen.Checked = true;
                form.ToolStripButton_PROFILE_ViewDosBoxConfFile.PerformClick();
                // The viewer runs as a separate process, so the test polls for its copy for up to
                // 50 × 100 ms, about five seconds.
                for (int i = 0; i < 50 && !File.Exists(viewed); i++)
                    App.Pump(100);
                // The edit was never saved, so finding fullscreen=true shows the conf was
                // generated from the editor.
                Assert.Contains("fullscreen=true", File.ReadAllText(viewed));
                Assert.Contains("[autoexec]", File.ReadAllText(viewed));
            });
        }

        /// <summary>
        /// The Windows default profile is written with OS=WINDOWS and without the DOS sections such
        /// as [sdl].
        /// </summary>
        [Fact]
        public void NewProfileFromTheWindowsDefaultIsAWindowsProfile()
        {
            App.Reset();
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_WINDOWSDefault.PerformClick();
                Assert.Contains("OS=WINDOWS", Gcon("NewProfile"));
                Assert.DoesNotContain("[sdl]", Gcon("NewProfile"));
                // Column 3 of the current row, the new profile, shows its OS.
                Assert.Equal("WINDOWS", form.DataGridView_MAIN_LIST[3, form.DataGridView_MAIN_LIST.CurrentCell.RowIndex].Value);
            });
        }

        /// <summary>
        /// The template dialog offers the files in Templates by name without extension. The one
        /// picked, with the typed name, becomes a new saved profile.
        /// </summary>
        [Fact]
        public void NewProfileFromTheTemplatePickedInTheDialog()
        {
            App.Reset();
            Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Templates"));
            // The two templates differ only in their cycles line, so that line shows which one was
            // used.
            File.WriteAllText(Path.Combine(App.DataDirectory, "Templates", "A fast.dte"), Template("max"));
            File.WriteAllText(Path.Combine(App.DataDirectory, "Templates", "B slow.dte"), Template("3000"));
            App.Answer = dialog =>
            {
                // The cast assumes the template dialog is the only dialog this session opens.
                var load = (Dialog_LoadTemplate)dialog;
                load.ListView1.Items.Cast<ListViewItem>().Single(i => i.Text == "B slow").Selected = true;
                // The text box gives the profile's name, which becomes both the file name and
                // GameName.
                load.TextBox1.Text = "Slow game";
                load.OK_Button.PerformClick();
                return true;
            };
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.ToolStripButton_PROFILE_NewProfile_SelectTemplate.PerformClick();
                Assert.Contains("cycles=3000", Gcon("Slow game"));
                Assert.Contains("GameName=Slow game", Gcon("Slow game"));
            });
        }

        /// <summary>
        /// A copy of the current profile leaves the original intact. A new profile made from the
        /// current one takes its settings under the name "NewProfile (1)".
        /// </summary>
        [Fact]
        public void CopyOfTheCurrentProfileAndNewProfileFromIt()
        {
            App.Reset();
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = "Doom";
                form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = "Shooter";
                form.ToolStripButton_PROFILE_Save.PerformClick();
                // After the copy, the renamed profile's file still holds its name and genre.
                form.ToolStripButton_PROFILE_NewProfile_CopyProfile.PerformClick();
                Assert.Contains("GameName=Doom", Gcon("Doom"));
                Assert.Contains("Genre=Shooter", Gcon("Doom"));
                // The profile made from the current one is named "NewProfile (1)" in both its file
                // name and GameName, and it carries the genre.
                form.ToolStripButton_PROFILE_NewProfile_FromProfile_CurrentProfile.PerformClick();
                Assert.Contains("GameName=NewProfile (1)", Gcon("NewProfile (1)"));
                Assert.Contains("Genre=Shooter", Gcon("NewProfile (1)"));
            });
        }

        /// <summary>
        /// Choosing a program in the file browser and adding a profile from it names the profile
        /// after the folder. The profile takes the chosen CPU power and the program's file name.
        /// </summary>
        [Fact]
        public void NewProfileFromAFileChosenInTheBrowser()
        {
            App.Reset();
            string folder = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "Keen")).FullName;
            // A tiny .EXE file is enough for the browser to list it.
            File.WriteAllText(Path.Combine(folder, "KEEN.EXE"), "MZ");
            // Every dialog this session opens, such as a message after adding, is closed as soon
            // as the watchdog sees it.
            App.Answer = message => { message.Close(); return true; };
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_EXPLORER;
                // The node's Tag carries the folder path that the browser lists when the node is
                // selected.
                var node = new TreeNode("Keen") { Tag = folder };
                form.TreeView_EXPLORER_FolderList.Nodes.Add(node);
                form.TreeView_EXPLORER_FolderList.SelectedNode = node;
                // The file list fills after the selection, so the test polls up to five seconds
                // for its first item.
                for (int i = 0; i < 50 && form.ListView_EXPLORER_FolderFiles.Items.Count == 0; i++)
                    App.Pump(100);
                form.ListView_EXPLORER_FolderFiles.Items[0].Selected = true;
                // CPU power index 3 leads to cycles=max in the saved profile, as the assertion
                // shows.
                form.ComboBox_EXPLORER_CPUPower.SelectedIndex = 3;
                form.ToolStripMenuItem_EXPLORER_NewProfile_AddProfileFromCurrentFile.PerformClick();
                Assert.Contains("cycles=max", Gcon("Keen"));
                Assert.Contains("KEEN.EXE", Gcon("Keen"));
            });
        }

        /// <summary>
        /// Loading a template replaces the hardware settings but keeps the profile's program.
        /// Saving as a new template writes the current settings with the program left blank.
        /// </summary>
        [Fact]
        public void LoadATemplateIntoTheProfileAndSaveTheSettingsAsANewTemplate()
        {
            App.Reset();
            Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Templates"));
            File.WriteAllText(Path.Combine(App.DataDirectory, "Templates", "Fast.dte"), Template("max"));
            string mine = Path.Combine(App.DataDirectory, "Templates", "Mine.dte");
            App.Answer = dialog =>
            {
                var load = dialog as Dialog_LoadTemplate;
                if (load == null)
                    return AnswerFileDialog(dialog, mine);
                load.ListView1.Items[0].Selected = true;
                load.OK_Button.PerformClick();
                return true;
            };
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // The program is set before the template loads, so the later assertion shows the
                // template does not overwrite it.
                form.ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = @"\Doom\DOOM.EXE";
                form.ToolStripMenuItem_LoadTemplate.PerformClick();
                Assert.True(form.RadioButton_PROFILE_CPU_cycles_max.Checked);
                Assert.Equal(@"\Doom\DOOM.EXE", form.ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text);
                form.NumericUpDown_PROFILE_CPU_cycleUP.Value = 123;
                form.ToolStripMenuItem_SaveSettingsAsNewTemplate.PerformClick();
                string template = File.ReadAllText(mine);
                Assert.Contains("cycles=max", template);
                Assert.Contains("cycleup=123", template);
                // Line endings are normalized first, so the check finds an empty GameExe whether
                // the file uses CRLF or LF.
                Assert.Contains("GameExe=\n", template.Replace("\r", ""));
            });
        }

        /// <summary>
        /// A Windows profile saved as a template keeps GameName from its creation, not the typed
        /// profile name, and leaves GameExe empty.
        /// </summary>
        [Fact]
        public void AWindowsProfileSavedAsANewTemplateLeavesOutTheGamesOwnProgram()
        {
            App.Reset();
            string mine = Path.Combine(App.DataDirectory, "Templates", "Office.wte");
            App.Answer = dialog => AnswerFileDialog(dialog, mine);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_WINDOWSDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = "Word";
                form.ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = @"\Office\WORD.EXE";
                form.ToolStripMenuItem_SaveSettingsAsNewTemplate.PerformClick();
                string template = File.ReadAllText(mine).Replace("\r", "");
                // OS and GameName must stand on consecutive lines, with GameName still NewProfile
                // although "Word" was typed as the profile name.
                Assert.Contains("OS=WINDOWS\nGameName=NewProfile\n", template);
                Assert.Contains("GameExe=\n", template);
            });
        }

        /// <summary>
        /// A cycles value typed into the drop-down, even one not in its list, is saved exactly as
        /// shown.
        /// </summary>
        [Fact]
        public void TheCpuValueDropDownSavesTheValueItShows()
        {
            App.Reset();
            App.WriteProfile("Doom", "cycles", "3000");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // The CPU page is brought forward so the drop-down's text change reaches the
                // program as it would from the user.
                Show(form.ComboBox_PROFILE_CPU_cycles_value);
                form.ComboBox_PROFILE_CPU_cycles_value.Text = "15500";
                form.ToolStripButton_PROFILE_Save.PerformClick();
                // The trailing newline in the expected line makes the check fail if the saved
                // value has extra characters after the shown text.
                Assert.Contains("cycles=" + form.ComboBox_PROFILE_CPU_cycles_value.Text + "\n", Gcon("Doom").Replace("\r", ""));
            });
        }

        /// <summary>
        /// The wizard's steps, from OS and program through quick setup, information and drives, end
        /// in a saved profile that the list selects.
        /// </summary>
        [Fact]
        public void TheWizardEndsInASavedProfile()
        {
            App.Reset();
            string folder = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "Doom")).FullName;
            File.WriteAllText(Path.Combine(folder, "DOOM.EXE"), "MZ");
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_Wizard.PerformClick();
                // Starting the wizard switches the main tabs to the wizard page.
                Assert.Same(form.TabPage_WIZARD, form.TabControl_MAIN.SelectedTab);
                form.ComboBox_WIZARD_AddNewProfileStep1_SelectOS.SelectedIndex = 0;
                form.TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text = Path.Combine(folder, "DOOM.EXE");
                form.TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text = "Doom";
                form.Button_WIZARD_Next.PerformClick();
                form.RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked = true;
                form.ComboBox_WIZARD_AddNewProfileStep2_QuickSetup_CPUPower.SelectedIndex = 3;
                // App.Click raises the check box's Click, because check boxes have no
                // PerformClick.
                App.Click(form.CheckBox_WIZARD_AddNewProfileStep2_QuickSetup_CorrectAspectRatio);
                form.Button_WIZARD_Next.PerformClick();
                form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = "Shooter";
                form.Button_WIZARD_Next.PerformClick();
                // The default drives are what put the mount=MOUNT line into the profile.
                form.Button_PROFILE_DRIVES_CreateDefault.PerformClick();
                form.Button_WIZARD_Save.PerformClick();
                string gcon = Gcon("Doom");
                Assert.Contains("cycles=max", gcon);
                Assert.Contains("aspect=true", gcon);
                Assert.Contains("Genre=Shooter", gcon);
                Assert.Contains("DOOM.EXE", gcon);
                Assert.Contains("mount=MOUNT", gcon);
                // After the save, the current row of the list is the new profile's file.
                Assert.Equal("Doom.gcon", form.DataGridView_MAIN_LIST[1, form.DataGridView_MAIN_LIST.CurrentCell.RowIndex].Value);
            });
        }

        /// <summary>
        /// Each browse button of the wizard's first step fills its box with the file the dialog
        /// returns. The profile name comes from the program's folder.
        /// </summary>
        [Fact]
        public void TheWizardsButtonsPickItsProgramSetupAndUninstallFiles()
        {
            App.Reset();
            string folder = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Doom")).FullName;
            string file = null;
            // The answer reads file when the dialog opens, so each button gets the path set in its
            // loop pass.
            App.Answer = dialog => AnswerFileDialog(dialog, file);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_Wizard.PerformClick();
                var picks = new (Button, TextBox, string)[]
                {
                    (form.Button_WIZARD_AddNewProfileStep1_ProgramExeFileName, form.TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName, "DOOM.EXE"),
                    (form.Button_WIZARD_AddNewProfileStep1_SetupExeFileName, form.TextBox_WIZARD_AddNewProfileStep1_SetupExeFileName, "SETUP.EXE"),
                    (form.Button_WIZARD_AddNewProfileStep1_UninstallExeFileName, form.TextBox_WIZARD_AddNewProfileStep1_UninstallExeFileName, "UNINST.EXE"),
                };
                foreach (var (button, box, name) in picks)
                {
                    file = Path.Combine(folder, name);
                    // The file is created first so the open dialog finds it.
                    File.WriteAllText(file, "MZ");
                    button.PerformClick();
                    Assert.Equal(file, box.Text);
                }
                // The name matches the folder's casing and not the upper-case file name, so it is
                // taken from the folder.
                Assert.Equal("Doom", form.TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text);
            });
        }

        /// <summary>
        /// Choosing an existing profile as the wizard's template copies that profile's settings
        /// into the new one.
        /// </summary>
        [Fact]
        public void TheWizardTakesTheSettingsOfTheProfilePickedAsItsTemplate()
        {
            App.Reset();
            App.WriteProfile("Alpha", "cycles", "auto");
            App.WriteProfile("Beta", "cycles", "max");
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_Wizard.PerformClick();
                form.TextBox_WIZARD_AddNewProfileStep1_ProgramExeFileName.Text = @"\Doom\DOOM.EXE";
                form.TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text = "Doom";
                form.Button_WIZARD_Next.PerformClick();
                form.RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.PerformClick();
                // The list is in the order the profiles were read: the test picks the one not selected.
                form.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.SelectedIndex = 1;
                bool beta = (string)form.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.SelectedItem == "Beta";
                // Two more Next presses pass the remaining steps without changes before the save.
                form.Button_WIZARD_Next.PerformClick();
                form.Button_WIZARD_Next.PerformClick();
                form.Button_WIZARD_Save.PerformClick();
                // The expected cycles follow whichever profile stood at index 1.
                Assert.Contains(beta ? "cycles=max" : "cycles=auto", Gcon("Doom"));
            });
        }

        /// <summary>
        /// A program picked below the default game folder is stored relative to that folder with a
        /// leading backslash, and so are the mount, capture folder and game path.
        /// </summary>
        [Fact]
        public void TheWizardStoresAProgramPickedUnderTheGameFolderRelativeToIt()
        {
            App.Reset();
            // DefaultGameDirectory "Games" is resolved against the data folder, which is where the
            // program is created.
            App.WriteSettings("DefaultGameDirectory", "Games");
            string exe = Path.Combine(Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "Monkey")).FullName, "MONKEY.EXE");
            File.WriteAllText(exe, "MZ");
            App.Answer = dialog => AnswerFileDialog(dialog, exe);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_Wizard.PerformClick();
                form.Button_WIZARD_AddNewProfileStep1_ProgramExeFileName.PerformClick();
                // Three Next presses accept the defaults of each remaining wizard step.
                form.Button_WIZARD_Next.PerformClick();
                form.Button_WIZARD_Next.PerformClick();
                form.Button_WIZARD_Next.PerformClick();
                form.Button_PROFILE_DRIVES_CreateDefault.PerformClick();
                form.Button_WIZARD_Save.PerformClick();
            });
            // The files are read after the session has closed, so they show what the program left
            // on disk.
            string gcon = Gcon("Monkey");
            Assert.Contains(@"GamePath=\Monkey", gcon);
            Assert.Contains(@"GameExe=\Monkey\MONKEY.EXE", gcon);
            Assert.Contains(@"mount=MOUNT C ""\Monkey""", gcon);
            // The capture folder is built from the game folder's name under \Capture.
            Assert.Contains(@"captures=\Capture\Monkey", gcon);
            // The program is started from the drive that holds it, with no extra mount.
            Assert.DoesNotContain("NO MOUNTED DRIVES", File.ReadAllText(Path.Combine(App.DataDirectory, "Profiles", "conf", "Monkey.conf")));
        }

        /// <summary>
        /// With multi-edit on, a save writes only the ticked categories into every selected profile
        /// and leaves other keys as they were.
        /// </summary>
        [Fact]
        public void MultiEditSavesTheTickedCategoriesIntoEverySelectedProfile()
        {
            App.Reset();
            App.WriteProfile("Doom", "Genre", "Shooter");
            App.WriteProfile("Keen", "Genre", "Platform");
            App.Answer = dialog =>
            {
                var progress = dialog as Dialog_MultiprofileSavingProgress;
                // The progress dialog is answered only once its bar has reached the maximum; until
                // then, and for other dialogs, false leaves them open.
                if (progress == null || progress.ProgressBar__Dialog_MultiprofileSavingProgress.Value < progress.ProgressBar__Dialog_MultiprofileSavingProgress.Maximum)
                    return false;
                progress.OK_Button.PerformClick();
                return true;
            };
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.CheckBox_MultiEdit.Checked = true;
                // Find searches every level of the tree; the first node with that name is ticked,
                // so only the fullscreen category is saved.
                form.TreeView_MultiEditCategories.Nodes.Find("Node_MULTIEDIT_Display_StartDOSBoxInFullscreen", true)[0].Checked = true;
                form.CheckBox_PROFILE_SDL_fullscreen.Checked = true;
                // Every row is selected, so both profiles receive the change.
                foreach (DataGridViewRow row in form.DataGridView_MAIN_LIST.Rows)
                    row.Selected = true;
                form.ToolStripButton_PROFILE_Save.PerformClick();
                Assert.Contains("fullscreen=true", Gcon("Doom"));
                Assert.Contains("fullscreen=true", Gcon("Keen"));
                // Genre is not a ticked category, so each profile keeps its own genre.
                Assert.Contains("Genre=Shooter", Gcon("Doom"));
                Assert.Contains("Genre=Platform", Gcon("Keen"));
            });
        }

        /// <summary>
        /// A multi-edit save with no rows selected must leave the profile file unchanged.
        /// </summary>
        [Fact]
        public void MultiEditSaveWithNoSelectedRowSavesNothing()
        {
            App.Reset();
            App.WriteProfile("Doom");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.CheckBox_MultiEdit.Checked = true;
                form.TreeView_MultiEditCategories.Nodes.Find("Node_MULTIEDIT_Display_StartDOSBoxInFullscreen", true)[0].Checked = true;
                form.CheckBox_PROFILE_SDL_fullscreen.Checked = true;
                form.DataGridView_MAIN_LIST.ClearSelection();
                form.ToolStripButton_PROFILE_Save.PerformClick();
                Assert.Contains("fullscreen=false", Gcon("Doom"));
            });
        }

        /// <summary>
        /// The main comment box supports undo and redo, inserting a file at the caret, saving into
        /// the selected profile, and saving to a file.
        /// </summary>
        [Fact]
        public void CommentEditorSavesInsertsAndUndoes()
        {
            App.Reset();
            App.WriteProfile("Doom", "Comment", "Old");
            App.WriteProfile("Keen");
            string notes = Path.Combine(App.DataDirectory, "notes.txt");
            File.WriteAllText(notes, " and notes");
            string saved = Path.Combine(App.DataDirectory, "comment.txt");
            // The save dialog refuses a folder that does not exist and stays open for the next path.
            var paths = new System.Collections.Generic.Queue<string>(new[] { notes, Path.Combine(App.DataDirectory, "Missing", "comment.txt"), saved });
            // Each dialog takes the next path in turn: the file to insert, then the refused
            // missing folder, then the save target.
            App.Answer = dialog => AnswerFileDialog(dialog, paths.Dequeue());
            App.Run(form =>
            {
                // Keen is selected first and then Doom, so the comment box is loaded by a change
                // of selection and shows Doom's comment.
                foreach (var name in new[] { "Keen.gcon", "Doom.gcon" })
                    form.DataGridView_MAIN_LIST.CurrentCell = form.DataGridView_MAIN_LIST.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == name).Cells[2];
                var comment = form.richTextBox_MAIN_Comment;
                Assert.Equal("Old", comment.Text);
                // The focus makes the comment box the target of the Edit menu's undo and redo.
                comment.Focus();
                comment.Text = "New";
                form.ToolStripMenuItem_MAIN_Comment_EDIT_Undo.PerformClick();
                Assert.Equal("Old", comment.Text);
                form.ToolStripMenuItem_MAIN_Comment_EDIT_Redo.PerformClick();
                Assert.Equal("New", comment.Text);
                // The caret at 3 sits just after "New", where the inserted file's text goes.
                comment.SelectionStart = 3;
                form.ToolStripMenuItem_MAIN_Comment_FILE_InsertFile.PerformClick();
                Assert.Equal("New and notes", comment.Text);
                // Save writes the box's text into the selected profile's Comment key.
                form.ToolStripMenuItem_MAIN_Comment_FILE_Save.PerformClick();
                Assert.Contains("Comment=New and notes", Gcon("Doom"));
                form.ToolStripMenuItem_MAIN_Comment_FILE_SaveAs.PerformClick();
                Assert.Equal("New and notes", File.ReadAllText(saved));
            });
        }

        /// <summary>
        /// The Edit menu's undo and redo act on whichever profile text box has the focus. The
        /// autoexec box has its own undo, redo, clear, load and save-as buttons.
        /// </summary>
        [Fact]
        public void ProfileCommentCustomParametersAndAutoexecBoxesUndoRedoAndTheAutoexecButtons()
        {
            App.Reset();
            App.WriteProfile("Doom", "Comment", "Old", "autoexec", "old autoexec", "customDOSBoxParameters", "old=1");
            string batch = Path.Combine(App.DataDirectory, "start.bat");
            File.WriteAllText(batch, "cls");
            string saved = Path.Combine(App.DataDirectory, "saved.bat");
            var paths = new System.Collections.Generic.Queue<string>(new[] { batch, Path.Combine(App.DataDirectory, "Missing", "saved.bat"), saved });
            App.Answer = dialog => AnswerFileDialog(dialog, paths.Dequeue());
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // The comment box and the custom parameters box are checked in the same way, each
                // brought forward and focused so the menu acts on it.
                foreach (Control box in new Control[] { form.richTextBox_PROFILE_PROFILESETUP_Information_Comment, form.richTextBox_PROFILE_CustomDosboxParameters })
                {
                    Show(box);
                    App.Pump();
                    string old = box.Text;
                    box.Focus();
                    box.Text = "typed";
                    // The undo restores whatever text the box held when the profile loaded.
                    form.ToolStripMenuItem_MAIN_Comment_EDIT_Undo.PerformClick();
                    Assert.Equal(old, box.Text);
                    form.ToolStripMenuItem_MAIN_Comment_EDIT_Redo.PerformClick();
                    Assert.Equal("typed", box.Text);
                }
                var autoexec = form.TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec;
                Show(autoexec);
                autoexec.Focus();
                autoexec.Text = "typed";
                // The autoexec buttons act on the autoexec box directly, so the seeded text comes
                // back on undo.
                form.Button_PROFILE_DOSBOX_AUTOEXEC_Undo.PerformClick();
                Assert.Equal("old autoexec", autoexec.Text);
                form.Button_PROFILE_DOSBOX_AUTOEXEC_Redo.PerformClick();
                Assert.Equal("typed", autoexec.Text);
                form.Button_PROFILE_DOSBOX_AUTOEXEC_Clear.PerformClick();
                Assert.Equal("", autoexec.Text);
                // Loading takes the first queued path, and its file's text replaces the box's
                // text.
                form.Button_PROFILE_DOSBOX_AUTOEXEC_LoadFile.PerformClick();
                Assert.Equal("cls", autoexec.Text);
                // Save-as takes the missing-folder path, which is refused, and then the saved
                // path.
                form.Button_PROFILE_DOSBOX_AUTOEXEC_SaveAs.PerformClick();
                Assert.Equal("cls", File.ReadAllText(saved));
            });
        }

        /// <summary>
        /// Each enlarge button shows only its own autoexec box, taller than before. A second click
        /// on the same button shows all five boxes again.
        /// </summary>
        [Fact]
        public void EachMaximizeOfTheAutoexecEditorShowsItsOwnPanelEnlargedAndASecondClickShowsThemAllAgain()
        {
            App.Reset();
            App.WriteProfile("Doom");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // The boxes and their enlarge buttons are paired by index, so both arrays must
                // keep the same order.
                var boxes = new Control[] { form.TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables, form.TextBox_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated, form.TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec, form.TextBox_PROFILE_DOSBOX_AUTOEXEC_ProgramStart, form.TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd };
                var maximize = new[] { form.ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_DosVariables_Enlarge, form.ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated_Enlarge, form.ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AutoexecBat_Enlarge, form.ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_ProgramStart_Enlarge, form.ToolStripButton_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_Enlarge };
                Show(boxes[0]);
                App.Pump();
                for (int i = 0; i < boxes.Length; i++)
                {
                    int height = boxes[i].Height;
                    maximize[i].PerformClick();
                    App.Pump();
                    Assert.Equal(new[] { boxes[i] }, boxes.Where(box => box.Visible));
                    // The button's toolbar stays visible while its box is enlarged, so the second
                    // click is still possible.
                    Assert.True(maximize[i].Owner.Visible);
                    Assert.True(boxes[i].Height > height);
                    maximize[i].PerformClick();
                    App.Pump();
                    Assert.All(boxes, box => Assert.True(box.Visible));
                }
            });
        }

        /// <summary>
        /// The list's compatibility columns, the DOS version combo box, and the keyboard, mixer and
        /// loadfix lines of the generated .conf all follow the profile.
        /// </summary>
        [Fact]
        public void TheListAndTheConfCarryTheCompatibilityAndDosLines()
        {
            App.Reset();
            // A default.ini without its DOS version list: the built-in list, whose first item is "default", is used.
            using (var stream = typeof(MainForm).Assembly.GetManifestResourceStream("ValviLix.Resources.default.ini"))
            using (var reader = new StreamReader(stream))
                File.WriteAllText(Path.Combine(App.DataDirectory, "default.ini"), reader.ReadToEnd().Replace("ReportedDOSVersion=", "Unused="));
            App.WriteProfile("Doom", "WinCompatibility", "WIN98 256COLOR", "DosCompatibility", "6.2");
            App.Run(form =>
            {
                // Columns 25 and 24 show the Windows and DOS compatibility keys exactly as stored.
                Assert.Equal("WIN98 256COLOR", form.DataGridView_MAIN_LIST[25, 0].Value);
                Assert.Equal("6.2", form.DataGridView_MAIN_LIST[24, 0].Value);
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // The combo box shows the stored DOS version with "DOS " before it.
                Assert.Equal("DOS 6.2", form.ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Text);
                Select(form.ComboBox_PROFILE_DOS_keyboardlayout, "German");
                form.CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked = true;
                Select(form.ComboBox_PROFILE_DOS_codepage_code, "850");
                form.CheckBox_PROFILE_MEMORY_LoadFIX.Checked = true;
                form.TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value = 80;
                form.ToolStripButton_PROFILE_Save.PerformClick();
                string conf = File.ReadAllText(Path.Combine(App.DataDirectory, "Profiles", "conf", "Doom.conf"));
                // Each expected line is built from a setting above: version 6.2, layout with code
                // page 850, master volume 80 beside 100, and loadfix.
                foreach (var line in new[] { "VER SET 6 2", "KEYB gr 850", "MIXER MASTER 80:100 /NOSHOW", "LOADFIX 64" })
                    Assert.Contains(line, conf);
                // Index 0 is the "default" item of the built-in list, which the row then shows.
                form.ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex = 0;
                form.ToolStripButton_PROFILE_Save.PerformClick();
                Assert.Equal("default", form.DataGridView_MAIN_LIST[24, 0].Value);
            });
        }

        /// <summary>
        /// With dos32a on, the .conf starts the game through dos32a on drive X with the game's
        /// parameters, then unmounts X.
        /// </summary>
        [Fact]
        public void Dos32aRunsFromItsOwnDriveWithTheGameParametersAndThatDriveIsUnmounted()
        {
            App.Reset();
            string game = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "Doom")).FullName;
            File.WriteAllText(Path.Combine(game, "DOOM.EXE"), "MZ");
            // The FreeDOS folder must exist and be set for the program to mount drive X.
            App.WriteSettings("FreeDosDirectory", Directory.CreateDirectory(Path.Combine(App.DataDirectory, "FreeDos")).FullName);
            App.WriteProfile("Doom", "GameExe", Path.Combine(game, "DOOM.EXE"), "GameParameters", "-nomonsters", "dos32a", "true");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.ToolStripButton_PROFILE_Save.PerformClick();
                string conf = File.ReadAllText(Path.Combine(App.DataDirectory, "Profiles", "conf", "Doom.conf"));
                // The game's file name and parameters follow dos32a on one line.
                Assert.Contains("X:\\dos32a.exe DOOM.EXE -nomonsters", conf);
                Assert.Contains("MOUNT -u X", conf);
            });
        }

        /// <summary>
        /// Editing a cell in the game-info grid rewrites only that key in the profile and updates
        /// the list. Under a filter, the edit reaches the edited profile's own item.
        /// </summary>
        [Fact]
        public void QuickEditInTheGameInfoGridRewritesOneKey()
        {
            App.Reset();
            App.WriteProfile("Doom", "Genre", "Action", "Year", "1993");
            App.Run(form =>
            {
                var grid = form.DataGridView_MAIN_GameInfo;
                // Row 3 of the info grid holds the genre.
                Assert.Equal("Action", grid[0, 3].Value);
                grid.CurrentCell = grid[0, 3];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Shooter";
                // Moving to another cell ends the edit, which writes the change to disk.
                grid.CurrentCell = grid[0, 6];
                Assert.Contains("Genre=Shooter", Gcon("Doom"));
                // The other key of the profile is left as it was.
                Assert.Contains("Year=1993", Gcon("Doom"));
                Assert.Equal("Shooter", form.DataGridView_MAIN_LIST[15, 0].Value);
            });

            // Under a filter the list shows fewer items than the grid has rows: the edit reaches the edited profile's own item.
            App.Reset();
            App.WriteProfile("Alpha", "Genre", "Puzzle");
            App.WriteProfile("Beta", "Genre", "Action");
            App.WriteProfile("Gamma", "Genre", "Action");
            App.Run(form =>
            {
                // The filter on the "Action" genre leaves only the second and third profiles in
                // the list.
                ListTests.Click(form.TreeView_MainFilter, form.TreeView_MainFilter.Nodes[4].Nodes.Cast<TreeNode>().First(n => n.Text == "Action"));
                ListTests.Select(form, "Beta");
                var grid = form.DataGridView_MAIN_GameInfo;
                grid.CurrentCell = grid[0, 6];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "5";
                grid.CurrentCell = grid[0, 7];
                // Only the edited profile's item shows the new value in its subitem 4, although
                // the list holds fewer items than the grid has rows.
                Assert.Equal(new[] { "Beta 5", "Gamma " }, form.ListView_MAIN_LIST.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[4].Text));
                // The edited profile stays selected after the write.
                Assert.Equal(new[] { "Beta" }, form.ListView_MAIN_LIST.SelectedItems.Cast<ListViewItem>().Select(i => i.Text));
            });
        }

        /// <summary>
        /// Drives added on each mount tab are written as mount lines in list order. Moving and
        /// removing entries changes that order in both the profile and its .conf, and the list
        /// survives a restore and save round trip.
        /// </summary>
        [Fact]
        public void TheDriveListIsWrittenIntoTheProfileAndItsConf()
        {
            App.Reset();
            var folders = new[] { "Hdd", "Cd", "Floppy" }.Select(n => Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", n)).FullName).ToArray();
            string iso = Path.Combine(App.DataDirectory, "Games", "game.iso");
            // An empty image file is enough; the image-file tab takes its path from the dialog.
            File.WriteAllText(iso, "");
            App.Answer = dialog => AnswerFileDialog(dialog, iso);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                Show(form.Button_PROFILE_DRIVES_AddToList);
                form.TabControl_PROFILE_DRIVES_MountingType.SelectedTab = form.TabPage_DRIVES_Harddrive;
                form.TextBox_DRIVES_HARDDRIVE_MountedFolder.Text = folders[0];
                form.Button_PROFILE_DRIVES_AddToList.PerformClick();
                form.TabControl_PROFILE_DRIVES_MountingType.SelectedTab = form.TabPage_DRIVES_Cdrom;
                form.TextBox_DRIVES_CDROM_MountedFolder.Text = folders[1];
                form.TextBox_DRIVES_CDROM_DriveLabel.Text = "GAMECD";
                form.Button_PROFILE_DRIVES_AddToList.PerformClick();
                form.TabControl_PROFILE_DRIVES_MountingType.SelectedTab = form.TabPage_DRIVES_Floppy;
                form.TextBox_DRIVES_FLOPPY_MountedFolder.Text = folders[2];
                form.Button_PROFILE_DRIVES_AddToList.PerformClick();
                form.TabControl_PROFILE_DRIVES_MountingType.SelectedTab = form.TabPage_DRIVES_ImageFile;
                Select(form.ComboBox_DRIVES_IMAGEFILE_ImageType, "CD-ROM");
                // AddImage opens the file dialog, which is answered with the image path.
                form.Button_DRIVES_IMAGEFILE_AddImage.PerformClick();
                form.Button_PROFILE_DRIVES_AddToList.PerformClick();
                var drives = form.ListView_PROFILE_DRIVES_ListOfMountedDrives;
                Assert.Equal(4, drives.Items.Count);
                drives.Items[3].Selected = true;
                // The image, fourth in the list, moves up one place, giving hard drive, CD, image,
                // floppy.
                form.Button_PROFILE_DRIVES_ListOfMountedDrives_UP.PerformClick();
                drives.SelectedItems.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = false);
                drives.Items[0].Selected = true;
                // Removing the hard drive leaves CD, image and floppy, the order that the mount
                // lines must follow.
                form.Button_PROFILE_DRIVES_RemoveFromList.PerformClick();
                form.ToolStripButton_PROFILE_Save.PerformClick();
                var mounts = Gcon("NewProfile").Split('\n').Where(l => l.StartsWith("mount=")).ToArray();
                Assert.Equal(3, mounts.Length);
                Assert.Contains("Cd\" -t cdrom -label GAMECD", mounts[0]);
                Assert.Contains("game.iso\" -t iso", mounts[1]);
                Assert.Contains("Floppy\" -t floppy", mounts[2]);
                string conf = File.ReadAllText(Path.Combine(App.DataDirectory, "Profiles", "conf", "NewProfile.conf"));
                // The .conf carries the three mounts in the same order as the profile.
                Assert.True(conf.IndexOf("-t cdrom") < conf.IndexOf("-t iso") && conf.IndexOf("-t iso") < conf.IndexOf("-t floppy"), conf);
                string saved = Gcon("NewProfile");
                // Restoring reads the three drives back, and saving them again must give the same
                // text.
                form.ToolStripButton_PROFILE_RestoreSaved.PerformClick();
                Assert.Equal(3, drives.Items.Count);
                form.ToolStripButton_PROFILE_Save.PerformClick();
                Assert.Equal(saved, Gcon("NewProfile"));
            });

            // After a boot image on the master disk, an image for the first floppy is attached as drive 0.
            App.Reset();
            Directory.CreateDirectory(Path.GetDirectoryName(iso));
            File.WriteAllText(iso, "");
            App.Answer = dialog => AnswerFileDialog(dialog, iso);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                Show(form.Button_PROFILE_DRIVES_AddToList);
                form.TabControl_PROFILE_DRIVES_MountingType.SelectedTab = form.TabPage_DRIVES_ImageFile;
                Select(form.ComboBox_DRIVES_IMAGEFILE_ImageType, "Boot");
                // A boot image is added for the master disk and then for floppy A, in that order.
                foreach (string slot in new[] { "Master", "Floppy A" })
                {
                    Select(form.ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave, slot);
                    form.Button_DRIVES_IMAGEFILE_AddImage.PerformClick();
                    form.Button_PROFILE_DRIVES_AddToList.PerformClick();
                }
                form.ToolStripButton_PROFILE_Save.PerformClick();
                // Each mount value, from character 6 after "mount=" up to the space before the
                // first quote, gives the command and drive: a boot line, then the floppy image
                // attached as drive 0.
                Assert.Equal(new[] { "BOOT", "IMGMOUNT 0" }, Gcon("NewProfile").Split('\n').Where(l => l.StartsWith("mount=")).Select(l => l.Substring(6, l.IndexOf(" \"") - 6)));
            });

            // A boot line written by hand without quotes is read as one with them; a floppy image without -fs is FAT.
            App.Reset();
            // The embedded "\nmount=" writes a second mount line, so the profile holds an unquoted
            // boot line followed by a floppy image without -fs.
            App.WriteProfile("Doom", "mount", "BOOT a.img -l A\nmount=IMGMOUNT B \"b.img\" -t floppy");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                // Each list item's Tag holds the command in its normalized form.
                Assert.Equal(new object[] { "BOOT \"a.img\" -l A", "IMGMOUNT B \"b.img\" -t floppy -fs fat" }, form.ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Cast<ListViewItem>().Select(i => i.Tag));
            });
        }

        /// <summary>
        /// Creating the default drives puts them before a drive already in the list, and the drive
        /// holding FreeDOS is one of them.
        /// </summary>
        [Fact]
        public void DefaultDrivesStandBeforeTheDrivesAlreadyListed()
        {
            App.Reset();
            string game = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "Doom")).FullName;
            string cd = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Cd")).FullName;
            App.WriteProfile("Doom", "GameExe", Path.Combine(game, "DOOM.EXE"), "mount", "MOUNT D \"" + cd + "\" -t cdrom");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                Show(form.Button_PROFILE_DRIVES_CreateDefault);
                form.Button_PROFILE_DRIVES_CreateDefault.PerformClick();
                form.ToolStripButton_PROFILE_Save.PerformClick();
                var mounts = Gcon("Doom").Split('\n').Where(l => l.StartsWith("mount=")).ToArray();
                // The first seven characters of each mount value give the command and letter:
                // defaults C and E come before the existing D.
                Assert.Equal(new[] { "MOUNT C", "MOUNT E", "MOUNT D" }, mounts.Select(l => l.Substring(6, 7)));
                Assert.Contains("FREEDOS", mounts[1]);
            });
        }

        [Fact]
        public void IconAndPictureAreSetAndRemoved()
        {
            App.Reset();
            // The dialogs start in the game folder; with none, Mono's in the folder an earlier session left.
            App.WriteSettings("DefaultGameDirectory", "Games");
            string image = Path.Combine(App.DataDirectory, "cover.png");
            // A blank 16 × 16 PNG file is enough to serve as both icon and picture.
            using (var bitmap = new System.Drawing.Bitmap(16, 16))
                bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            // Both the icon dialog and the picture dialog are answered with the same image.
            App.Answer = dialog => AnswerFileDialog(dialog, image);
            App.Run(form =>
            {
                form.ToolStripButton_PROFILE_NewProfile_DOSDosboxDefault.PerformClick();
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.ToolStripMenuItem_SelectIcon.PerformClick();
                form.ToolStripMenuItem_SelectPicture.PerformClick();
                form.ToolStripButton_PROFILE_Save.PerformClick();
                // The icon is stored as the full path chosen, while the picture's value only has
                // to end in the file name.
                Assert.Contains("GameIcon=" + image, Gcon("NewProfile"));
                Assert.Matches("GamePicture=.*cover.png", Gcon("NewProfile"));
                form.ToolStripButton_PROFILE_RestoreSaved.PerformClick();
                // After a restore from disk the picture is loaded again.
                Assert.NotNull(form.PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Image);
                form.ToolStripMenuItem_DefaultIcon.PerformClick();
                form.ToolStripMenuItem_RemovePicture.PerformClick();
                form.ToolStripButton_PROFILE_Save.PerformClick();
                // Default icon and no picture leave both keys empty, on consecutive lines.
                Assert.Contains("GameIcon=\nGamePicture=\n", Gcon("NewProfile"));
            });
        }
    
        /// <summary>
        /// An icon path stored relative to the game folder, with a leading backslash, is found and
        /// shown both in the main list and on the profile page.
        /// </summary>
        [Fact]
        public void AnIconStoredRelativeToTheGameFolderIsShown()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            using (var bitmap = new Bitmap(16, 16))
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Red);
                // A red 16 × 16 bitmap is saved as an icon inside the game folder.
                using (var file = File.Create(Path.Combine(Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "GAMMA")).FullName, "game.ico")))
                    Icon.FromHandle(bitmap.GetHicon()).Save(file);
            }
            App.WriteProfile("Gamma", "GameIcon", @"\GAMMA\game.ico");
            App.Run(form =>
            {
                var item = form.ListView_MAIN_LIST.Items[0];
                // The centre pixel of the list's small image is red only if the relative path was
                // resolved to that icon.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)form.ListView_MAIN_LIST.SmallImageList.Images[item.ImageIndex]).GetPixel(8, 8).ToArgb());
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                App.Pump();
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)form.PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Icon.Image).GetPixel(8, 8).ToArgb());
            });
        }

        /// <summary>
        /// Save and run, and run setup, write the edits first and then start DOSBox, which runs the
        /// batch files and the at-the-end command before it ends by itself.
        /// </summary>
        [Fact]
        public void SaveAndRunAndSaveAndRunSetupStartDOSBoxWithTheEdits()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            string game = Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Games", "Hello")).FullName;
            // Each batch file writes a marker file in the game folder, which shows that it ran.
            File.WriteAllText(Path.Combine(game, "RUN.BAT"), "echo run > RUN.TXT\r\n");
            File.WriteAllText(Path.Combine(game, "SETUP.BAT"), "echo setup > SETUP.TXT\r\n");
            App.WriteProfile("Hello", "GamePath", "Hello", "GameExe", "Hello\\RUN.BAT", "GameSetup", "Hello\\SETUP.BAT");
            App.Answer = dialog =>
            {
                // Only the dialog about closing DOSBox is answered, with OK; every other dialog is
                // left to the watchdog.
                if (!(dialog is Dialog_CloseDosboxShortcut))
                    return false;
                dialog.DialogResult = DialogResult.OK;
                return true;
            };
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                form.TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text = "echo edited > EDITED.TXT";
                form.ToolStripButton_PROFILE_SaveAndRun.PerformClick();
                // The test waits up to 30 seconds for the started programs to end by themselves.
                // Any that remain are killed and fail the test.
                Assert.True(App.EndPrograms(30), "DOSBox did not end by itself");
                // The at-the-end text was saved before the run.
                Assert.Contains("autoexec_Finally=echo edited > EDITED.TXT", Gcon("Hello"));
                Assert.True(File.Exists(Path.Combine(game, "RUN.TXT")) && File.Exists(Path.Combine(game, "EDITED.TXT")));
                // The marker is deleted so that its return proves the setup run also used the
                // edited commands.
                File.Delete(Path.Combine(game, "EDITED.TXT"));
                form.ToolStripButton_PROFILE_RunSetup.PerformClick();
                Assert.True(App.EndPrograms(30), "DOSBox did not end by itself");
                Assert.True(File.Exists(Path.Combine(game, "SETUP.TXT")) && File.Exists(Path.Combine(game, "EDITED.TXT")));
            });
        }
    }
}
