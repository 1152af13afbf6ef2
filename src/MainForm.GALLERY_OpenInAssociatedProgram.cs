/*
 * Opens each item selected in the active gallery tab (pictures, sounds or videos) with the program
 * associated with it, and asks for confirmation first when more than one item is selected.
 */
using System;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        private void GALLERY_OpenInAssociatedProgram()
        {
            listView mylistView = null;
            // The selected tab is matched by control Name to choose which of the three gallery
            // list views to read.
            if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Pictures.Name)
                mylistView = ListView_GALLERY_Pictures;
            else if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Sounds.Name)
                mylistView = ListView_GALLERY_Sounds;
            else if (TabControl_GALLERY.SelectedTab.Name == TabPage_GALLERY_Videos.Name)
                mylistView = ListView_GALLERY_Videos;

            // The question appears only for a multiple selection; answering No opens nothing.
            if (mylistView.SelectedItems.Count > 1 && new ShowMessage().Show(StringToBeTranslated[153], "", enumMessageButton.YesNo, enumMessageIcon.Information) == DialogResult.No)
                return;

            // Each selected item's Tag, converted to text, is the value passed to
            // RunWindowsApplication.
            foreach (ListViewItem item in mylistView.Items)
                if (item.Selected)
                    RunWindowsApplication(Convert.ToString(item.Tag), null, true);
        }
    }
}
