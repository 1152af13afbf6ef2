using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    // Starts DOSBox and Windows programs.
    public partial class MainForm
    {
        /// <summary>
        /// Starts dosbox.exe of the DOSBox folder in the application folder, as the shortcuts do:
        /// [program to run] [-conf "conf"] arguments. A program to run gets only the settings of the
        /// template given as conf: -noautoexec keeps DOSBox from running the template's
        /// [autoexec] keys and the [more] and [profile] lines it would add to them.
        /// </summary>
        private void RunDOSBOX(string conf, string arguments, string programToRun = null)
        {
            string dosbox = DOSBoxDirectory + "\\dosbox.exe";
            if (!File.Exists(dosbox))
            {
                new ShowMessage().Show(StringToBeTranslated[63].Replace("%1", DOSBoxDirectory).Replace("%2", Environment.NewLine), "Message Box", enumMessageButton.OK, enumMessageIcon.Information);
                return;
            }
            ProcessStartInfo info = new ProcessStartInfo(dosbox);
            info.WorkingDirectory = ApplicationDirectory;
            info.UseShellExecute = false;
            if (!string.IsNullOrEmpty(programToRun))
                info.Arguments = "\"" + programToRun + "\" -noautoexec ";
            if (!string.IsNullOrEmpty(conf))
                info.Arguments += "-conf \"" + conf + "\" ";
            info.Arguments += arguments;
            if (checkBox_OPTIONS_AdvancedOptions_CenterDOSBox.Checked)
                info.EnvironmentVariables["SDL_VIDEO_CENTERED"] = "1";
            if (CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix.Checked)
                WindowState = FormWindowState.Minimized;
            Process.Start(info);
        }

        /// <summary>
        /// Starts a program in its own folder with the arguments given, or opens a file with the
        /// program associated with it.
        /// </summary>
        private void RunWindowsApplication(string fileWithPath, string arguments, bool useAssociatedProgram)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileWithPath, arguments);
            info.WorkingDirectory = GetPathFromPathWithFileName(fileWithPath);
            info.UseShellExecute = useAssociatedProgram;
            if (CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix.Checked)
                WindowState = FormWindowState.Minimized;
            Process.Start(info);
        }
    }
}
