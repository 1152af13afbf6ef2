/*
 * Filters the main grid's rows by the node picked in the profile filter tree, then rebuilds the
 * list view from the rows left visible and resyncs selection. The node's Tag holds the grid column
 * to test. A root node shows rows with any value in that column, or, for column 20, rows whose
 * value reads true or 1. A child node shows rows whose cell equals its text, ignoring case.
 */
using System;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Requires a selected node whose Tag is a boxed int, since the unboxing cast throws on
        /// anything else; the node Name is kept in the tree's Tag for later use.
        /// </summary>
        private void TreeView_ProfileFilter_ItemSelecting()
        {
            // The flag's old value is saved and it is forced true while rows are hidden and the
            // list rebuilt, then restored before PreparationToReadFromGconf runs, so that call
            // sees the caller's setting.
            bool TEMPValue = TemporaryDoNotLoadGconFile;
            TemporaryDoNotLoadGconFile = true;

            // Variable to hold the index of the column where the searched item is contained
            int columnInMainListIndex = (int)TreeView_ProfileFilter.SelectedNode.Tag;

            // Store the selected item in the Tag object of the TreeView
            TreeView_ProfileFilter.Tag = TreeView_ProfileFilter.SelectedNode.Name;

            // If Root node is selected, then show all contents of the selected column
            if (TreeView_ProfileFilter.SelectedNode.Level == 0)
            {
                // For the favorite column, selected node value is True or 1
                if (columnInMainListIndex == 20)
                {
                    // Visibility
                    foreach (DataGridViewRow DataRow in DataGridView_MAIN_LIST.Rows)
                    {
                        // Only cells whose lower-cased text is "true" or "1" pass; for example
                        // "True" shows the row, while "yes", "0" or an empty cell hide it.
                        if (System.Convert.ToString(DataRow.Cells[columnInMainListIndex].Value).ToLower() == "true" | System.Convert.ToString(DataRow.Cells[columnInMainListIndex].Value).ToLower() == "1")
                        {
                            DataRow.Visible = true;
                        }
                        else
                        {
                            DataRow.Visible = false;
                        }
                    }
                }
                else
                {
                    // Visibility
                    foreach (DataGridViewRow DataRow in DataGridView_MAIN_LIST.Rows)
                    {
                        // Convert.ToString turns a null cell into an empty string, so rows with
                        // null or empty cells are hidden and any other text shows; lower-casing
                        // does not affect this test.
                        if (string.IsNullOrEmpty(System.Convert.ToString(DataRow.Cells[columnInMainListIndex].Value).ToLower()))
                        {
                            DataRow.Visible = false;
                        }
                        else
                        {
                            DataRow.Visible = true;
                        }
                    }
                }
            }
            else
            {
                // Visibility
                foreach (DataGridViewRow DataRow in DataGridView_MAIN_LIST.Rows)
                {
                    // A child node matches on its text ignoring case, so a node "Action" shows
                    // cells "action" and "ACTION" alike.
                    if (System.Convert.ToString(DataRow.Cells[columnInMainListIndex].Value).ToLower() == TreeView_ProfileFilter.SelectedNode.Text.ToLower())
                    {
                        DataRow.Visible = true;
                    }
                    else if (TreeView_ProfileFilter.SelectedNode.Text.ToLower() == StringToBeTranslated[66].ToLower())
                    {
                        // When the node text equals translated string 66, rows with an empty or
                        // null cell are shown as well; rows whose cell equals that text were
                        // already shown by the first branch.
                        if (string.IsNullOrEmpty(System.Convert.ToString(DataRow.Cells[columnInMainListIndex].Value).ToLower()))
                        {
                            DataRow.Visible = true;
                        }
                        else
                        {
                            DataRow.Visible = false;
                        }
                    }
                    else
                    {
                        // Any row that neither matches the node text nor falls under the
                        // empty-value case is hidden.
                        DataRow.Visible = false;
                    }
                }
            }

            // The list view is rebuilt from the rows left visible, and its selection is then
            // matched to the grid.
            Updatde_ListView_MAIN_LIST_AfterFiltering();

            Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();

            TemporaryDoNotLoadGconFile = TEMPValue;

            // Runs only after the flag has been restored.
            PreparationToReadFromGconf();
        }

        private void TreeView_ProfileFilter_NodeMouseClick(System.Object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The filter reads the tree's SelectedNode, not the node carried in the event
            // arguments.
            TreeView_ProfileFilter_ItemSelecting();
        }
    }
}
