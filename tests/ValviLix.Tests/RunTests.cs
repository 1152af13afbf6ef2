using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ValviLix.Tests
{
    public class RunTests
    {
        /// <summary>A game folder under the default game folder Games with one file; a script when executable.</summary>
        private static string Game(string name, string file, string content, bool executable = false)
        {
            string folder = Path.Combine(App.DataDirectory, "Games", name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), content);
            if (executable)
                Process.Start("chmod", "+x \"" + Path.Combine(folder, file) + "\"").WaitForExit();
            return folder;
        }

        // INTERIM until the profile reader is on main: the start-up's list load stops at it.
        private static void Reload(MainForm form)
        {
            try
            {
                typeof(MainForm).GetMethod("MainListItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, null);
            }
            catch (System.Exception)
            {
            }
            typeof(MainForm).GetMethod("ProgramInitialization_EnableOrDisableMenuItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance| System.Reflection.BindingFlags.Public).Invoke(form, null);
        }

        [Fact]
        public void RunningADosProfileRunsItsProgramInDOSBox()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games", "SaveProfilesBeforeLaunching", "False");
            string game = Game("Hello", "RUN.BAT", "echo hi > OUT.TXT\r\n");
            App.WriteProfile("Hello", "GameName", "Hello", "GamePath", "Hello", "GameExe", "Hello\\RUN.BAT");
            Directory.CreateDirectory(Path.Combine(App.DataDirectory, "Profiles", "conf"));
            File.WriteAllText(Path.Combine(App.DataDirectory, "Profiles", "conf", "Hello.conf"),
                "[autoexec]\r\nMOUNT C \"" + App.DataDirectory + "\\Games\\Hello\" -t dir\r\nC:\r\ncall RUN.BAT\r\nEXIT\r\n");
            bool hinted = false;
            App.Answer = f =>
            {
                if (!(f is Dialog_CloseDosboxShortcut))
                    return false;
                hinted = true;
                f.DialogResult = DialogResult.OK;
                return true;
            };
            App.Run(form =>
            {
                Reload(form);
                form.ToolStripMenuItem_RunGame.PerformClick();
                Assert.True(App.EndPrograms(30), "DOSBox did not end by itself");
            });
            Assert.True(hinted);
            Assert.Equal("hi", File.ReadAllText(Path.Combine(game, "OUT.TXT")).Trim());
        }

        [Fact]
        public void RunningAWindowsProfileStartsItsProgramInItsFolderWithItsParameters()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            string game = Game("Win", "GAME.EXE", "#!/bin/sh\necho \"$@\" > ARGS.TXT\n", true);
            App.WriteProfile("Win", "OS", "WINDOWS", "GameName", "Win", "GamePath", "Win", "GameExe", "Win\\GAME.EXE", "GameParameters", "-x 1");
            App.Run(form =>
            {
                Reload(form);
                form.ToolStripMenuItem_RunGame.PerformClick();
                System.Console.WriteLine("WS " + form.WindowState + form.CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix.Checked);
                Assert.True(App.EndPrograms(10));
            });
            Assert.Equal("-x 1", File.ReadAllText(Path.Combine(game, "ARGS.TXT")).Trim());
        }

        [Fact]
        public void LaunchingAFileFromTheBrowserRunsItInDOSBoxWithTheTemplate()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            string game = Game("Hello", "RUN.BAT", "echo hi > OUT.TXT\r\n");
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_EXPLORER;
                App.Pump();
                System.Console.WriteLine("drives=" + form.ComboBox_EXPLORER_Drives.SelectedIndex + " nodes=" + form.TreeView_EXPLORER_FolderList.Nodes.Count);
                TreeNode root = form.TreeView_EXPLORER_FolderList.Nodes[0];
                System.Console.WriteLine("root=" + root.Tag + " kids=" + root.Nodes.Count);
                form.TreeView_EXPLORER_FolderList.SelectedNode = root.Nodes[0];
                App.Pump(1000);
                System.Console.WriteLine("items=" + form.ListView_EXPLORER_FolderFiles.Items.Count + " " + form.ComboBox_EXPLORER_ExecutableFilesRunIn.SelectedIndex + form.ComboBox_EXPLORER_CPUPower.SelectedIndex + form.ComboBox_EXPLORER_Mode.SelectedIndex + form.ComboBox_EXPLORER_WhenProgramEnds.SelectedIndex);
                form.ListView_EXPLORER_FolderFiles.Items[0].Selected = true;
                App.Pump();
                System.Console.WriteLine("launch=" + form.ToolStripMenuItem_EXPLORER_Launch.Enabled);
                form.ToolStripMenuItem_EXPLORER_Launch.PerformClick();
                Assert.True(App.EndPrograms(30), "DOSBox did not end by itself");
            });
            Assert.Equal("hi", File.ReadAllText(Path.Combine(game, "OUT.TXT")).Trim());
        }

        [Fact]
        public void TheReadmeOpensInNotepad()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games", "ReadmeViewerType", "2");
            string game = Game("Hello", "notepad.exe", "#!/bin/sh\necho \"$@\" > NOTEPAD.TXT\n", true);
            File.WriteAllText(Path.Combine(game, "README.TXT"), "read me");
            App.WriteProfile("Hello", "GameName", "Hello", "GamePath", "Hello", "GameExe", "Hello\\RUN.BAT", "ReadMeFile", "Hello\\README.TXT");
            App.Run(form =>
            {
                Reload(form);
                System.Console.WriteLine("enabled=" + form.ToolStripMenuItem_ShowReadMeFile.Enabled);
                form.ToolStripMenuItem_ShowReadMeFile.PerformClick();
                Assert.True(App.EndPrograms(10));
            });
            Assert.Equal("README.TXT", File.ReadAllText(Path.Combine(game, "NOTEPAD.TXT")).Trim());
        }

        [Fact]
        public void ToolsRunDOSBoxStartsItCentredWhenSoSet()
        {
            App.Reset();
            App.WriteSettings("CenterDOSBox", "True");
            App.Run(form =>
            {
                form.ToolStripMenuItem_MAIN_Tools_RunDOSBox.PerformClick();
                int pid = App.WaitForProgram("stubs/dosbox/dosbox.exe");
                Assert.NotEqual(0, pid);
                Assert.DoesNotContain("-conf", App.Programs()[pid]);
                Assert.Contains("SDL_VIDEO_CENTERED=1", File.ReadAllText("/proc/" + pid + "/environ"));
            });
        }

        [Fact]
        public void WithoutDosboxExeInTheDOSBoxFolderNothingStartsAndTheUserIsTold()
        {
            App.Reset();
            string empty = Path.Combine(App.DataDirectory, "NoDOSBox");
            Directory.CreateDirectory(empty);
            App.WriteSettings("DOSBoxDirectory", empty);
            string told = null;
            App.Answer = f =>
            {
                told = f.Text;
                f.Close();
                return true;
            };
            App.Run(form =>
            {
                form.ToolStripMenuItem_MAIN_Tools_RunDOSBox.PerformClick();
                Assert.Empty(App.Programs());
            });
            Assert.Equal("Message Box", told);
        }
    }
}
