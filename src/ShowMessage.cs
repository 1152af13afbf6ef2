using System.Windows.Forms;

namespace ValviLix
{
    public enum enumMessageButton
    {
        OK,
        YesNo,
        AbortRetryIgnore
    }

    public enum enumMessageIcon
    {
        Information
    }

    /// <summary>
    /// The program's message box. It hands the text on to the system message box with the
    /// matching buttons and icon, and returns the button the user pressed.
    /// </summary>
    public class ShowMessage
    {
        public DialogResult Show(string text, string caption, enumMessageButton buttons, enumMessageIcon icon)
        {
            MessageBoxButtons messageBoxButtons;
            switch (buttons)
            {
                case enumMessageButton.YesNo:
                    messageBoxButtons = MessageBoxButtons.YesNo;
                    break;
                case enumMessageButton.AbortRetryIgnore:
                    messageBoxButtons = MessageBoxButtons.AbortRetryIgnore;
                    break;
                default:
                    messageBoxButtons = MessageBoxButtons.OK;
                    break;
            }
            return MessageBox.Show(text, caption, messageBoxButtons, MessageBoxIcon.Information);
        }
    }
}
