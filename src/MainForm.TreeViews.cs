/*
 * Drives the folder tree, the file list and the filter tree on the main form. The folder tree
 * fills its children lazily: a translated placeholder child stands in until a node is expanded or
 * selected. Selecting a folder node lists that folder's files, which a background worker gathers
 * and the completion handler adds to the list view. Clicking a filter node shows or hides main
 * grid rows by the column index stored in the node's Tag. It then syncs the list view with the
 * grid and restores a flag that was held true during filtering, before the Gconf preparation step
 * runs.
 */
using System;
using System.IO;
using System.Linq;
using ValviLix.Properties;
using System.IO.Ports;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        private void TreeView_EXPLORER_FolderList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            int SubItemIndex = 0;

            // The list is cleared first, so the old folder's files vanish even when the new
            // listing is skipped or fails.
            ListView_EXPLORER_FolderFiles.Items.Clear();

            // A single "Loading..." child (in the user's language) is a placeholder that lets the
            // node show an expand sign. The real subfolders replace it the first time the node is
            // selected.
            if ((TreeView_EXPLORER_FolderList.SelectedNode.Nodes.Count == 1) && (TreeView_EXPLORER_FolderList.SelectedNode.Nodes[0].Text == StringToBeTranslated[168]))
            {
                TreeView_EXPLORER_FolderList.SelectedNode.Nodes.Clear();
                EXPLORER_AddAllFolders(TreeView_EXPLORER_FolderList.SelectedNode, (string)TreeView_EXPLORER_FolderList.SelectedNode.Tag);
            }

            // The Tag holds the folder's full path. A node with a null or empty Tag lists nothing.
            string folder = (string)TreeView_EXPLORER_FolderList.SelectedNode.Tag;
            if (!string.IsNullOrEmpty(folder))
            {
                if (System.IO.Directory.Exists(folder))
                {
                    try
                    {
                        // While the splash is visible the tab stays enabled and no listing starts.
                        // Otherwise the tab is disabled until the completion handler turns it back
                        // on, so no other folder can be picked mid-listing.
                        TabPage_EXPLORER_Left_Browser.Enabled = splash.Visible;
                        var backgroundWorker = new System.ComponentModel.BackgroundWorker();
                        backgroundWorker.WorkerSupportsCancellation = true;
                        // Only DoWork fills this list, and only RunWorkerCompleted reads it.
                        // Completion is raised after DoWork returns, so the two never touch it at
                        // the same time.
                        var listOfFiles = new System.Collections.Generic.List<ListViewItem>();

                        if (!splash.Visible)
                        {
                            // DoWork runs off the UI thread, so it only builds ListViewItem
                            // objects and never touches the list view itself.
                            backgroundWorker.DoWork += (s, eventArgs) =>
                            {

                                foreach (string file in Directory.GetFiles(folder))
                                {
                                    string FileExtension = Path.GetExtension(file);
                                    // The date text uses the current culture's default date and
                                    // time format.
                                    string DateMod = Convert.ToString(File.GetLastWriteTime(file));



                                        EXPLORER_AddImages(file);

                                        // The displayed name is the file name, and the full path
                                        // is the image key. For example, "C:\p\x.icm" shows as
                                        // "x.icm".
                                        ListViewItem item = new ListViewItem(GetFileNameFromPath(file), file);


                                        // The type column keeps the extension's leading dot, so
                                        // "a.icc" shows ".icc File". A file with no extension
                                        // shows " File".
                                        item.SubItems.Add(FileExtension + " File");
                                        item.SubItems.Add(DateMod);
                                        // The full path is kept in Tag for handlers that act on
                                        // the chosen file.
                                        item.Tag = file;
                                        listOfFiles.Add(item);

                                    SubItemIndex += 1;

                                }

                            };



                            backgroundWorker.RunWorkerCompleted += (s, eventArgs) =>
                            {
                                // BeginUpdate and EndUpdate wrap the add, sort and column sizing,
                                // so the list redraws once.
                                ListView_EXPLORER_FolderFiles.BeginUpdate();
                                ListView_EXPLORER_FolderFiles.Items.AddRange(listOfFiles.ToArray());

                                // Ascending sorting orders items by their text, which is the file
                                // name.
                                ListView_EXPLORER_FolderFiles.Sorting = System.Windows.Forms.SortOrder.Ascending;
                                ListView_EXPLORER_FolderFiles.Sort();
                                ListViewSizeColumns(ListView_EXPLORER_FolderFiles);
                                ListView_EXPLORER_FolderFiles.EndUpdate();
                                ListView_EXPLORER_FolderFiles.Refresh();


                                TabPage_EXPLORER_Left_Browser.Enabled = true;


                            };


                            // RunWorkerAsync returns at once, so this handler ends before any
                            // files appear.
                            backgroundWorker.RunWorkerAsync();
                        }




                    }
                    catch (Exception eControl)
                    {
                        // Only setup on the UI thread is caught here. An exception thrown inside
                        // DoWork is handed to RunWorkerCompleted instead.
                        TabPage_EXPLORER_Left_Browser.Enabled = true;
                        new ShowMessage().Show(eControl.Message, "Message Box", enumMessageButton.OK, enumMessageIcon.Information);
                    }
                }


            }



        }

        private void TreeView_EXPLORER_FolderList_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Expanding a node replaces the same placeholder as selection does. Whichever event
            // comes first loads the real subfolders.
            if ((e.Node.Nodes.Count == 1) && (e.Node.Nodes[0].Text == StringToBeTranslated[168]))
            {

                e.Node.Nodes.Clear();
                EXPLORER_AddAllFolders(e.Node, (string)e.Node.Tag);
            }
        }



        private void TreeView_MainFilter_ItemSelecting()
        {
            // The previous value is saved so it can be put back at the end. The catches below
            // swallow failures, so that restore is still reached.
            var lastValue = TemporaryDoNotLoadGconFile;
            
            TemporaryDoNotLoadGconFile = true;
            int SelectedFilter = 0;
            try
            {
                // The node's Tag holds a grid column index. If the Tag is missing or not an int,
                // the cast throws and column 0 is used.
                SelectedFilter = (int)TreeView_MainFilter.SelectedNode.Tag;
            }
            catch

            {
            }

            try
            {
                TreeView_MainFilter.Tag = TreeView_MainFilter.SelectedNode.Name;

                int SelectedLevel = TreeView_MainFilter.SelectedNode.Level;
                if (SelectedLevel == 0)
                {
                    // Column 20 is read as a yes/no value: a row shows when its text is "true" or
                    // "1" in any case. For example, "True" shows and "yes" is hidden.
                    if (SelectedFilter == 20)
                    {
                        foreach (DataGridViewRow Row in DataGridView_MAIN_LIST.Rows)
                        {
                            if (Strings.LCase(Convert.ToString(Row.Cells[SelectedFilter].Value)) == "true" || Strings.LCase(Convert.ToString(Row.Cells[SelectedFilter].Value)) == "1")
                            {
                                Row.Visible = true;
                            }
                            else
                            {
                                Row.Visible = false;
                            }

                        }
                    }
                    else
                    {
                        // Every other top-level node shows only the rows whose cell in that column
                        // is non-empty.
                        foreach (DataGridViewRow Row in DataGridView_MAIN_LIST.Rows)
                        {
                            if (string.IsNullOrEmpty(Strings.LCase(Convert.ToString(Row.Cells[SelectedFilter].Value))))
                            {
                                Row.Visible = false;
                            }
                            else
                            {
                                Row.Visible = true;
                            }
                        }
                    }

                }
                else
                {
                    foreach (DataGridViewRow Row in DataGridView_MAIN_LIST.Rows)
                    {
                        // Child nodes match their text to the cell ignoring case, so a node "Acme"
                        // shows a row holding "ACME".
                        if (Strings.LCase(Convert.ToString(Row.Cells[SelectedFilter].Value)) == Strings.LCase(TreeView_MainFilter.SelectedNode.Text))
                        {
                            Row.Visible = true;
                        }
                        else if (Strings.LCase(TreeView_MainFilter.SelectedNode.Text) == Strings.LCase(StringToBeTranslated[66]))
                        {
                            // This branch runs only for the node whose text equals translated
                            // string 66, and only when the cell did not already match that text.
                            // It shows the rows whose cell is empty.
                            if (string.IsNullOrEmpty(Strings.LCase(Convert.ToString(Row.Cells[SelectedFilter].Value))))
                            {
                                Row.Visible = true;
                            }
                            else
                            {
                                Row.Visible = false;
                            }

                        }
                        else
                        {
                            Row.Visible = false;
                        }
                    }
                }

                Updatde_ListView_MAIN_LIST_AfterFiltering();

                if ((DataGridView_MAIN_LIST.Visible))
                {
                    DataGridView_MAIN_LIST.Focus();
                }

                // A cell is chosen only when no profile is selected and there is no current cell
                // yet.
                if (!IsSelectedSomeProfile(false))
                {
                    try
                    {
                        if (DataGridView_MAIN_LIST.CurrentCell == null)
                        {
                            if (DataGridView_MAIN_LIST.Visible == true)
                            {
                                DataGridView_MAIN_LIST.Focus();
                                DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST.FirstDisplayedCell;
                            }
                            else
                            {
                                // When the grid is hidden, column 2 of the first row is used
                                // instead of the first displayed cell.
                                DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, 0];
                            }
                        }
                    }

                    catch
                    {
                        // If the assignment above throws, for example on a hidden row, column 2 of
                        // row 0 is tried. On an empty grid that also throws and is ignored.
                        try
                        {
                            DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, 0];
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            // This runs even when filtering threw, because the outer catch swallows the error.
            Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();
            // The flag is restored before PreparationToReadFromGconf runs, so that call sees the
            // caller's original setting.
            TemporaryDoNotLoadGconFile = lastValue;
            
            PreparationToReadFromGconf();
        }


        private void TreeView_MainFilter_NodeMouseClick(object sender, TreeViewEventArgs e)
        {
            // Each click reapplies the filter for the currently selected node.
            TreeView_MainFilter_ItemSelecting();
        }
    }
}
