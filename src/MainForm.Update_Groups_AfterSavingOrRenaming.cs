using System.Collections.Generic;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Replaces the old profile file name with the new one in every group tab and saves each
        /// group that changed. Names are compared with the ".gcon" extension attached.
        /// </summary>
        private void Update_Groups_AfterSavingOrRenaming(string OldSaveNameWithoutExtension, string NewSaveNameWithoutExtension)
        {
            // Groups
            // Variable to hold the list items
            ListView ListViewGroup = null;

            // Collection of tab so that I can iterate over them
            TabControl tabcontrol1 = TabControl_GROUPS;

            // Attach file extension so comparison is made on full string
            OldSaveNameWithoutExtension = OldSaveNameWithoutExtension + ".gcon";
            NewSaveNameWithoutExtension = NewSaveNameWithoutExtension + ".gcon";

            // Pages of tab control
            foreach (TabPage TabControl_GROUPS_Page in tabcontrol1.TabPages)
            {
                // The listing of each tab page - scroll forward
                ListViewGroup = (ListView)TabControl_GROUPS_Page.Controls["ListView_Group"];

                // Look for the old name in the group
                foreach (ListViewItem ListItem in ListViewGroup.Items)
                {
                    // The loop breaks right after Remove, because changing the collection while
                    // enumerating it would throw; only the first match in each group is replaced.
                    if (ListItem.Text == OldSaveNameWithoutExtension)
                    {
                        // Remove the item and readd it
                        ListItem.Remove();
                        // The new entry is appended at the end of the group, so the renamed
                        // profile does not keep its earlier position.
                        ListViewGroup.Items.Add(NewSaveNameWithoutExtension);

                        // Fix line in config file
                        SaveGroup(TabControl_GROUPS_Page.Text + ".pgrp");
                        break;
                    }
                }
            }
        }
    }
}
