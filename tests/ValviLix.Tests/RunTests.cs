/*
 * Drives the main form through its menu items and checks that each launch path starts the expected
 * program: DOS profiles, setups and browser-launched files through DOSBox, and Windows programs,
 * uninstallers and the readme viewer outside it. Each test resets App, writes settings and a
 * profile, and builds a game folder with Game. It then clicks inside App.Run, waits on
 * App.EndPrograms, and afterwards reads the files the started program wrote. Programs started
 * outside DOSBox are shell scripts that echo their arguments into a text file, so that file shows
 * which parameters reached them.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ValviLix.Tests
{
    public class RunTests
    {
        /// <summary>A game folder under the default game folder Games with one file; a script when executable.</summary>
        private static string Game(string name, string file, string content, bool executable = false)
        {
            // The folder sits under App.DataDirectory/Games, which matches the
            // DefaultGameDirectory value "Games" written by each test that calls Game, so profile
            // paths such as "Hello" resolve here.
            string folder = Path.Combine(App.DataDirectory, "Games", name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), content);
            if (executable)
                Process.Start("chmod", "+x \"" + Path.Combine(folder, file) + "\"").WaitForExit();
            return folder;
        }

        [Fact]
        public void RunningADosProfileRunsItsProgramInDOSBox()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            // The batch line ends in CRLF, and its only visible effect is OUT.TXT written into the
            // game folder.
            string game = Game("Hello", "RUN.BAT", "echo hi > OUT.TXT\r\n");
            // Profile paths use backslashes and are relative to the default game folder, so
            // Hello\RUN.BAT names the file Game just wrote.
            App.WriteProfile("Hello", "GamePath", "Hello", "GameExe", "Hello\\RUN.BAT");
            bool hinted = false;
            // Only the close-DOSBox shortcut hint is answered, with OK, and the handler returns
            // false for any other form.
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
                form.ToolStripMenuItem_RunGame.PerformClick();
                // The limit of 30 gives DOSBox more time than the 10 used for shell-script
                // programs, and the batch has to end without input.
                Assert.True(App.EndPrograms(30), "DOSBox did not end by itself");
            });
            // The hint dialog must have appeared at some point during the run.
            Assert.True(hinted);
            Assert.Equal("hi", File.ReadAllText(Path.Combine(game, "OUT.TXT")).Trim());
        }

        [Fact]
        public void RunningAWindowsProfileStartsItsProgramInItsFolderWithItsParameters()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            string game = Game("Win", "GAME.EXE", "#!/bin/sh\necho \"$@\" > ARGS.TXT\n", true);
            // "-x 1" reaches the script as two arguments, and echo "$@" joins them with one space,
            // so ARGS.TXT reads "-x 1".
            App.WriteProfile("Win", "OS", "WINDOWS", "GamePath", "Win", "GameExe", "Win\\GAME.EXE", "GameParameters", "-x 1", "WinCompatibility", "WIN98");
            App.Run(form =>
            {
                form.ToolStripMenuItem_RunGame.PerformClick();
                Assert.True(App.EndPrograms(10));
            });
            // Trim drops the newline that echo appends.
            Assert.Equal("-x 1", File.ReadAllText(Path.Combine(game, "ARGS.TXT")).Trim());
            // The compatibility mode is set for the program also where the user's Layers key did not exist yet.
            using (var layers = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers"))
                Assert.Contains(layers.GetValueNames(), name => name.EndsWith(@"Win\GAME.EXE") && (string)layers.GetValue(name) == "WIN98");
        }

        [Fact]
        public void RunningTheSetupOfADosProfileRunsItInDOSBox()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            string game = Game("Hello", "SETUP.BAT", "echo set > SETUP.TXT\r\n");
            // GameExe names RUN.BAT, which this test never creates, so SETUP.TXT can only come
            // from the setup entry.
            App.WriteProfile("Hello", "GamePath", "Hello", "GameExe", "Hello\\RUN.BAT", "GameSetup", "Hello\\SETUP.BAT");
            App.Run(form =>
            {
                form.ToolStripMenuItem_RunSetup.PerformClick();
                Assert.True(App.EndPrograms(30), "DOSBox did not end by itself");
            });
            Assert.Equal("set", File.ReadAllText(Path.Combine(game, "SETUP.TXT")).Trim());
        }

        [Fact]
        public void AnUninstallerThatRunsInWindowsStartsOutsideDOSBoxWithItsParameters()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            string game = Game("Hello", "UNINST.EXE", "#!/bin/sh\necho \"$@\" > ARGS.TXT\n", true);
            // With GameUninstall_RunInWindows set to true, the uninstaller runs outside DOSBox,
            // which is why a shell script can stand for it.
            App.WriteProfile("Hello", "GamePath", "Hello", "GameExe", "Hello\\RUN.BAT", "GameUninstall", "Hello\\UNINST.EXE",
                "GameUninstall_RunInWindows", "true", "GameUninstallParameters", "/s");
            App.Run(form =>
            {
                form.ToolStripMenuItem_Uninstall.PerformClick();
                Assert.True(App.EndPrograms(10));
            });
            Assert.Equal("/s", File.ReadAllText(Path.Combine(game, "ARGS.TXT")).Trim());
        }

        [Fact]
        public void LaunchingAFileFromTheBrowserRunsItInDOSBoxWithTheTemplate()
        {
            App.Reset();
            App.WriteSettings("DefaultGameDirectory", "Games");
            string game = Game("Hello", "RUN.BAT", "echo hi > OUT.TXT\r\n");
            // No profile is written, so the launch depends only on the file browser and the
            // template.
            App.Run(form =>
            {
                form.TabControl_MAIN.SelectedTab = form.TabPage_EXPLORER;
                // Pump lets the form process the tab change before the folder tree is read.
                App.Pump();
                TreeNode root = form.TreeView_EXPLORER_FolderList.Nodes[0];
                // This relies on the first child of the first root node being the Hello folder,
                // the only game folder created here.
                form.TreeView_EXPLORER_FolderList.SelectedNode = root.Nodes[0];
                // The longer pump gives the file list time to fill for the selected folder.
                App.Pump(1000);
                // RUN.BAT is the only file in the folder, so it is item 0.
                form.ListView_EXPLORER_FolderFiles.Items[0].Selected = true;
                App.Pump();
                form.ToolStripMenuItem_EXPLORER_Launch.PerformClick();
                Assert.True(App.EndPrograms(30), "DOSBox did not end by itself");
            });
            Assert.Equal("hi", File.ReadAllText(Path.Combine(game, "OUT.TXT")).Trim());
        }

        [Fact]
        public void TheReadmeOpensInNotepad()
        {
            App.Reset();
            // With ReadmeViewerType set to 2, the readme is expected to reach a program named
            // notepad.exe, and the script of that name placed in the game folder records its
            // arguments.
            App.WriteSettings("DefaultGameDirectory", "Games", "ReadmeViewerType", "2");
            string game = Game("Hello", "notepad.exe", "#!/bin/sh\necho \"$@\" > NOTEPAD.TXT\n", true);
            File.WriteAllText(Path.Combine(game, "README.TXT"), "read me");
            App.WriteProfile("Hello", "GamePath", "Hello", "GameExe", "Hello\\RUN.BAT", "ReadMeFile", "Hello\\README.TXT");
            App.Run(form =>
            {
                form.ToolStripMenuItem_ShowReadMeFile.PerformClick();
                Assert.True(App.EndPrograms(10));
            });
            // The expected argument is the bare name README.TXT, not the profile path
            // Hello\README.TXT.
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
                // A result of 0 means the stub DOSBox never appeared.
                int pid = App.WaitForProgram("stubs/dosbox/dosbox.exe");
                Assert.NotEqual(0, pid);
                // Programs() is indexed by pid, and a DOSBox started from Tools gets no -conf
                // argument.
                Assert.DoesNotContain("-conf", App.Programs()[pid]);
                // Centring is checked through the process environment, which must carry
                // SDL_VIDEO_CENTERED=1.
                Assert.Contains("SDL_VIDEO_CENTERED=1", File.ReadAllText("/proc/" + pid + "/environ"));
            });
        }

        [Fact]
        public void WithoutDosboxExeInTheDOSBoxFolderNothingStartsAndTheUserIsTold()
        {
            App.Reset();
            // The folder exists but holds no dosbox.exe.
            string empty = Path.Combine(App.DataDirectory, "NoDOSBox");
            Directory.CreateDirectory(empty);
            App.WriteSettings("DOSBoxDirectory", empty);
            string told = null;
            // The handler records the title of whatever form appears and closes it, so the test
            // does not wait on it.
            App.Answer = f =>
            {
                told = f.Text;
                f.Close();
                return true;
            };
            App.Run(form =>
            {
                form.ToolStripMenuItem_MAIN_Tools_RunDOSBox.PerformClick();
                // Nothing may be started when dosbox.exe is absent.
                Assert.Empty(App.Programs());
            });
            Assert.Equal("Message Box", told);
        }
    }
}
