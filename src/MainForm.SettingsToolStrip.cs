/*
 * Each button hands off to the form's ini routines. Default first asks for a Yes, then replaces
 * ValviLix.ini with the embedded copy and reloads it, so the form shows what the file now holds.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    // The Settings page's tool strip: save the settings, read back the saved ones, or the defaults.
    public partial class MainForm
    {
        private void ToolStripButton_OPTIONS_Save_Click(object sender, EventArgs e)
        {
            SaveValviLix_ini();
        }

        private void ToolStripButton_OPTIONS_Restore_Click(object sender, EventArgs e)
        {
            ProgramInitialization_ValviLix_ini();
        }

        private void ToolStripButton_OPTIONS_DefaultSettings_Click(object sender, EventArgs e)
        {
            if (new ShowMessage().Show(StringToBeTranslated[155], "ValviLix", enumMessageButton.YesNo, enumMessageIcon.Information) == DialogResult.Yes)
            {
                // The file is overwritten before the reload so that the reload reads the defaults.
                // Anything saved in it before is lost.
                File.WriteAllBytes(ApplicationDirectory + "\\ValviLix.ini", Properties.Resources.ValviLix_ini);
                ProgramInitialization_ValviLix_ini();
            }
        }
    }
}
