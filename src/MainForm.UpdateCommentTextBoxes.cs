/*
 * Reloads the comment reader, passing false, when the comment box becomes visible, the splitter is
 * undocked and the all-games tab is selected.
 */
using System;

namespace ValviLix
{
    public partial class MainForm
    {
        private void UpdateCommentTextBoxes_VisibleChanged(System.Object sender, System.EventArgs e)
        {
            // Zoom can occur only in awaitable cases
            if (richTextBox_MAIN_Comment.Visible == true && (mySplitter4.splitterIsDocked == false && TabControl_MAIN.SelectedTab.Name == TabPage_All_Games.Name))
            {
                PreparationToReadFromGconf_CommentReader(false);
            }
        }
    }
}
