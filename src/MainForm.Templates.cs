/*
 * Both actions work on the first selected row of the template list. Its first column holds the
 * name shown, and its second holds the file path used for moving or deleting. With nothing
 * selected, both show message 137 and stop. After a change, the list is reloaded from disk, so it
 * shows the files as they really are, even when the file operation failed.
 */
using System.IO;
using System.Windows.Forms;

namespace ValviLix
{
    // Renames and removes the template selected on the Settings page "Templates".
    public partial class MainForm
    {
        private void RenameTemplate()
        {
            if (ListView_OPTIONS_Templates_TemplateList.SelectedItems.Count == 0)
            {
                new ShowMessage().Show(StringToBeTranslated[137], "ValviLix", enumMessageButton.OK, enumMessageIcon.Information);
                return;
            }

            // The extension is kept and the file lands in TemplatesDirectory. Renaming "low.dte"
            // to "fast" moves it to TemplatesDirectory\fast.dte.
            string template = ListView_OPTIONS_Templates_TemplateList.SelectedItems[0].SubItems[1].Text;
            Dialog_Rename.dialog_RenameRef.TextBox1.Text = ListView_OPTIONS_Templates_TemplateList.SelectedItems[0].Text;
            if (Dialog_Rename.dialog_RenameRef.ShowDialog() == DialogResult.OK)
            {
                // A failed move is ignored, for example when the new name is already taken. The
                // reload then simply shows the old name again.
                try { File.Move(template, TemplatesDirectory + "\\" + Dialog_Rename.dialog_RenameRef.TextBox1.Text + Path.GetExtension(template)); } catch { }
                Options_LoadTemplatesToWindow();
            }
        }

        private void RemoveTemplate()
        {
            if (ListView_OPTIONS_Templates_TemplateList.SelectedItems.Count == 0)
            {
                new ShowMessage().Show(StringToBeTranslated[137], "ValviLix", enumMessageButton.OK, enumMessageIcon.Information);
                return;
            }

            ListViewItem template = ListView_OPTIONS_Templates_TemplateList.SelectedItems[0];
            if (new ShowMessage().Show(Strings.Replace(StringToBeTranslated[138], "%1", template.Text), "ValviLix", enumMessageButton.YesNo, enumMessageIcon.Information) == DialogResult.Yes)
            {
                try { File.Delete(template.SubItems[1].Text); }
                catch { new ShowMessage().Show(StringToBeTranslated[139], "ValviLix", enumMessageButton.OK, enumMessageIcon.Information); }
                Options_LoadTemplatesToWindow();
            }
        }
    }
}
