/*
 * Checks start-up by running the application. A first start lays out the data folder and lists the
 * profiles, and closing writes the window size to ValviLix.ini. A missing ini leads to the
 * DOSBox-path dialog, whose answer is kept. A second instance exits while the first keeps running.
 * The first two tests use App.Run, and the last starts two mono processes directly.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Xunit;

namespace ValviLix.Tests
{
    public class StartUpTests
    {
        [Fact]
        public void FirstStartCreatesTheDataFolderListsTheProfilesAndClosingSavesTheSettings()
        {
            App.Reset();
            // Doom's file appears as Doom.gcon in column 1 of row 0.
            App.WriteProfile("Doom");
            App.Run(form =>
            {
                Assert.True(form.Visible);
                Assert.Equal(1, form.DataGridView_MAIN_LIST.Rows.Count);
                Assert.Equal("Doom.gcon", form.DataGridView_MAIN_LIST[1, 0].Value);
                Assert.Same(form.TabPage_All_Games, form.TabControl_MAIN.SelectedTab);
                foreach (var name in new[] { "default.ini", "Information.ini" })
                    Assert.True(File.Exists(Path.Combine(App.DataDirectory, name)), name);
                foreach (var name in new[] { "Themes", "Languages", "Profiles", "Templates", "Groups" })
                    Assert.True(Directory.Exists(Path.Combine(App.DataDirectory, name)), name);
                // The size is set inside the run so that closing saves it, and the ini is read
                // only after Run returns.
                form.Size = new Size(900, 650);
            });
            string ini = File.ReadAllText(Path.Combine(App.DataDirectory, "ValviLix.ini"));
            Assert.Contains("Form_SizeX=900", ini);
            Assert.Contains("Form_SizeY=650", ini);
        }
    
        [Fact]
        public void FirstStartWithTheDOSBoxPathDialogKeepsTheVariablesAndInformationLists()
        {
            App.Reset();
            // Without ValviLix.ini the first form shown must be Dialog_DOSBoxWasNotFound, and any
            // other form fails the cast with InvalidCastException.
            File.Delete(Path.Combine(App.DataDirectory, "ValviLix.ini"));
            App.Answer = f =>
            {
                var dialog = (Dialog_DOSBoxWasNotFound)f;
                dialog.TextBox1.Text = App.DOSBoxDirectory;
                dialog.OK_Button.PerformClick();
                return true;
            };
            App.Run(form =>
            {
                // Variables, information and genre lists must still be filled although start-up
                // went through the dialog.
                Assert.Equal(App.DOSBoxDirectory, form.DOSBoxDirectory);
                Assert.NotEmpty(form.ListView_OPTIONS_Variables_VariablesLEFT.Items);
                Assert.NotEmpty(form.ListView_OPTIONS_Information_InformationLEFT.Items);
                Assert.NotEmpty(form.ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items);
            });
        }

        [Fact]
        public void SecondStartWhileOneRunsExitsAtOnce()
        {
            App.Reset();
            string exe = typeof(MainForm).Assembly.Location;
            using (var first = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                try
                {
                    // Waiting eight seconds lets the first instance finish starting before the
                    // second launches.
                    System.Threading.Thread.Sleep(8000);
                    Assert.False(first.HasExited);
                    using (var second = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
                        Assert.True(second.WaitForExit(15000));
                    Assert.False(first.HasExited, "first exited with " + (first.HasExited ? first.ExitCode : 0));
                }
                finally
                {
                    // Killing the first instance keeps it from outliving the test.
                    if (!first.HasExited)
                        first.Kill();
                }
            }
        }
    }
}
