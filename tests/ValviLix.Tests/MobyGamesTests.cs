/*
 * Tests the MobyGames look-up dialog against a local look-up server started from a Python script.
 * Each test reads the server's address from its first output line and stores it in the settings.
 * Each test then sets App.Answer to drive the dialog as it opens, and checks what the look-up left
 * in the form or the saved profiles. The server is killed in each finally block, even when an
 * assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class MobyGamesTests
    {
        /// <summary>Starts the look-up's stand-in of stubs/; its first line of output is its address.</summary>
        private static Process StartStandIn()
        {
            // The script is found relative to the parent of the DOSBox directory, so the tests
            // depend on that folder layout.
            string standIn = Path.Combine(App.DOSBoxDirectory, "..", "mobygames", "mobygames.py");
            // Redirecting output requires UseShellExecute to be false. The quotes keep a path with
            // spaces as one argument.
            return Process.Start(new ProcessStartInfo("python3", "\"" + standIn + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        }

        [Fact]
        public void LookUpFromTheInformationPageFillsTheTickedFieldsOfTheProfile()
        {
            var server = StartStandIn();
            try
            {
                App.Reset();
                // ReadLine blocks until the server prints its address, so the setting is written
                // before the app starts.
                App.WriteSettings("MobyGamesAddress", server.StandardOutput.ReadLine());
                // Writes a Doom profile from the embedded default template, renaming only its
                // GameName line.
                using (var stream = typeof(MainForm).Assembly.GetManifestResourceStream("ValviLix.Resources.dosbox_conf.dte"))
                using (var reader = new StreamReader(stream))
                    File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Profiles")).FullName, "Doom.gcon"), reader.ReadToEnd().Replace("GameName=NewProfile", "GameName=Doom"));
                // told counts the other forms, such as message boxes, that the handler closes.
                int told = 0;
                string filter = null, listedAfterEmptySearch = null, listed = null;
                App.Answer = f =>
                {
                    var dialog = f as MobyGames;
                    if (dialog == null)
                    {
                        told++;
                        f.Close();
                    }
                    else if (filter == null)
                    {
                        // Driven outside the answer, so that the dialog's own message boxes get answered too.
                        filter = dialog.ComboBox_GetInfoFromMobyGames_Filter.Text;
                        dialog.BeginInvoke(new Action(() =>
                        {
                            dialog.TextBox_GetInfoFromMobyGames_Searchbox.Text = " ";
                            dialog.Button_SearchMobyGames.PerformClick();
                            listedAfterEmptySearch = string.Join(",", dialog.ListView1.Items.Cast<ListViewItem>().Select(i => i.Text)) + ", told " + told;
                            dialog.TextBox_GetInfoFromMobyGames_Searchbox.Text = "doom";
                            dialog.Button_SearchMobyGames.PerformClick();
                            listed = string.Join(",", dialog.ListView1.Items.Cast<ListViewItem>().Select(i => i.Text));
                            dialog.ListView1.Items[1].Selected = true;
                            dialog.Button_GetInfoFromMobyGames.PerformClick();
                            dialog.CheckBox_GetInfoFromMobyGames_Genre.Checked = true;
                            dialog.CheckBox_GetInfoFromMobyGames_Year.Checked = true;
                            dialog.CheckBox_GetInfoFromMobyGames_Developer.Checked = true;
                            dialog.OK_Button.PerformClick();
                        }));
                    }
                    return true;
                };
                App.Run(form =>
                {
                    // PerformClick only acts on a button that can be selected, so the
                    // program-information tab is shown and pumped first.
                    form.TabControl_MAIN.SelectedTab = form.TabPage_PROFILE;
                    form.TabControl_PROFILE_ProfileParameters.SelectedTab = form.TabPage_ProfileInfo;
                    form.TabControl_PROFILE_ProfileSetup.SelectedTab = form.TabPage_PROFILEINFO_ProgramInformations;
                    App.Pump();
                    form.Button_PROFILE_PROFILESETUP_Information_GetInfoFromMobyGames.PerformClick();

                    Assert.Equal("DOS", filter);
                    Assert.Equal(", told 1", listedAfterEmptySearch);
                    Assert.Equal("Doom,Doom II: Hell on Earth", listed);
                    Assert.Equal("Action", form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text);
                    Assert.Equal(1994, form.NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value);
                    Assert.Equal("id Software", form.ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text);
                    Assert.Equal("", form.ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text);
                    // Only the empty search should have raised a message box.
                    Assert.Equal(1, told);
                });
            }
            finally
            {
                server.Kill();
            }
        }

        [Fact]
        public void EachOpeningStartsWithoutThePreviousLookUp()
        {
            var server = StartStandIn();
            try
            {
                App.Reset();
                App.WriteSettings("MobyGamesAddress", server.StandardOutput.ReadLine());
                App.WriteProfile("Alpha");
                App.WriteProfile("Beta");
                int openings = 0;
                // answering stops a MobyGames dialog that is already being driven from being
                // driven again.
                bool answering = false;
                App.Answer = f =>
                {
                    var dialog = f as MobyGames;
                    // Forms other than the dialog get false and are left alone. The dialog gets
                    // true while it is being driven.
                    if (dialog == null || answering)
                        return dialog != null;
                    answering = true;
                    // Only the first opening searches. The second opening just presses OK.
                    bool lookUp = openings++ == 0;
                    dialog.BeginInvoke(new Action(() =>
                    {
                        if (lookUp)
                        {
                            dialog.TextBox_GetInfoFromMobyGames_Searchbox.Text = "doom";
                            dialog.Button_SearchMobyGames.PerformClick();
                            dialog.ListView1.Items[0].Selected = true;
                            dialog.Button_GetInfoFromMobyGames.PerformClick();
                            // Only the publisher is ticked, so "Publisher=id Software" can come
                            // only from this look-up.
                            dialog.CheckBox_GetInfoFromMobyGames_Publisher.Checked = true;
                        }
                        dialog.OK_Button.PerformClick();
                        answering = false;
                    }));
                    return true;
                };
                App.Run(form =>
                {
                    ListTests.Select(form, "Alpha");
                    form.ToolStripMenuItem_getInfoFromMobyGamescom.PerformClick();
                    ListTests.Select(form, "Beta");
                    // The Beta opening presses OK with nothing looked up. If the first result
                    // carried over, Beta would also get the publisher.
                    form.ToolStripMenuItem_getInfoFromMobyGamescom.PerformClick();
                    Assert.Equal(2, openings);
                });
                // The saved profile files are read after Run ends, so they hold what each OK
                // stored.
                Assert.Contains("Publisher=id Software", ListTests.Gcon("Alpha"));
                Assert.DoesNotContain("Publisher=id Software", ListTests.Gcon("Beta"));
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
