using System;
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

        /// <summary>
        /// The box the user works in is the one the editor's buttons act on; its Tag holds the
        /// name they know it by ("Dos variables", "Autoexec", ...). The buttons, disabled at
        /// start, have a box to act on from now on.
        /// </summary>
        private void TextBox_PROFILE_DOSBOX_AUTOEXEC_Enter(object sender, EventArgs e)
        {
            SelectedAutoexecTextBox = Convert.ToString(((Control)sender).Tag);
            Button_PROFILE_DOSBOX_AUTOEXEC_SaveAs.Enabled = true;
            Button_PROFILE_DOSBOX_AUTOEXEC_Clear.Enabled = true;
            Button_PROFILE_DOSBOX_AUTOEXEC_LoadFile.Enabled = true;
        }

        private void TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables_TextChanged(object sender, EventArgs e)
        {
            TextBox_PROFILE_DOSBOX_AUTOEXEC_RecordUndo(TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables, UndoOrRedoIsUpdatingText_DosVariables, ref UndoIndex_DosVariables, UndoText_DosVariables);
        }

        private void TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec_TextChanged(object sender, EventArgs e)
        {
            TextBox_PROFILE_DOSBOX_AUTOEXEC_RecordUndo(TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec, UndoOrRedoIsUpdatingText_Autoexec, ref UndoIndex_Autoexec, UndoText_Autoexec);
        }

        private void TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd_TextChanged(object sender, EventArgs e)
        {
            TextBox_PROFILE_DOSBOX_AUTOEXEC_RecordUndo(TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd, UndoOrRedoIsUpdatingText_AtTheEnd, ref UndoIndex_AtTheEnd, UndoText_AtTheEnd);
        }

        /// <summary>
        /// Records the box's new text in the slot after the current one and ends the history
        /// there, so Redo has nothing newer. Slots 1 to 50 hold the history; when it is full the
        /// oldest text is dropped.
        /// </summary>
        private void TextBox_PROFILE_DOSBOX_AUTOEXEC_RecordUndo(TextBox textBox, bool undoOrRedoIsUpdatingText, ref int undoIndex, string[] undoText)
        {
            if (undoOrRedoIsUpdatingText)
            {
                return;
            }
            if (undoIndex < 50)
            {
                undoIndex++;
            }
            else
            {
                Array.Copy(undoText, 2, undoText, 1, 49);
            }
            undoText[undoIndex] = textBox.Text;
            undoText[undoIndex + 1] = null;
            UndoButtonIsEnabled(true);
            RedoButtonIsEnabled(false);
        }
    }
}
