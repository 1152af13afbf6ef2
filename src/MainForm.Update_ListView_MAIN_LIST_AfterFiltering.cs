using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Rebuilds the ListView from the visible grid rows only, with profile selection events
        /// held off during the rebuild.
        /// </summary>
        private void Updatde_ListView_MAIN_LIST_AfterFiltering()
        {
            // Temporarily Disable Events *TemporaryDoNotSelectProfile
            bool TEMPValue = TemporaryDoNotSelectProfile;
            TemporaryDoNotSelectProfile = true;

            // Update the list before making changes and improving events
            ListView_MAIN_LIST.BeginUpdate();
            // Clears the list so that repeated calls never duplicate items.
            ListView_MAIN_LIST.Items.Clear(); // For first time

            // Database
            foreach (DataGridViewRow row in DataGridView_MAIN_LIST.Rows)
            {
                // Using a condition you can add a row to the ListView
                if (row.Visible == true)
                {
                    // Add items to the ListView - first column
                    ListView_MAIN_LIST.Items.Add((string)row.Cells[2].Value); // Main list title name item - ProfileName - ApplicationName

                    // Add subitems to the ListView
                    ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems.AddRange(new string[] { (string)row.Cells[3].Value, (string)row.Cells[15].Value, (string)row.Cells[14].Value, (string)row.Cells[17].Value, (string)row.Cells[10].Value }); // Order here is important

                    // Add ad Tag the row line
                    ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].Tag = (int)Strings.Val(row.Cells[0].Value);

                    // Add ad Tag the row-id
                    ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems[1].Tag = row.Index;

                    // Add icon to item
                    ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].ImageIndex = (int)Strings.Val(row.Cells[0].Value);
                }
            }

            // Synchronize ListView selection with DataGridView selection
            Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();

            // Re-enable Events *TemporaryDoNotSelectProfile
            TemporaryDoNotSelectProfile = TEMPValue;

            // Update the list before making changes and improving events
            ListView_MAIN_LIST.EndUpdate();
        }
    }
}
