using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Sets focus on the text box before changing the enabled state of the Undo button.
        /// </summary>
        private void UndoButtonIsEnabled(bool ButtonUndoIsEnabled)
        {
            // Load Focus on TextBox
            GiveFocusToTextbox();

            // Undo Button is enabled
            Button_PROFILE_DOSBOX_AUTOEXEC_Undo.Enabled = ButtonUndoIsEnabled;
        }
    }
}
