/*
 * Handles two jobs on the main form: rearranging and removing entries in the profile's list of
 * mounted drives, and rebuilding the main profile list from profile files. A left mouse press sets
 * ListviewDrop_Icons, and that flag gates the drag events: ItemDrag starts a Move, DragOver places
 * the insertion mark, and DragDrop moves the item to that spot. In Details view, MouseDown and
 * MouseMove use DraggedItem, DraggedItemIndex and MouseHeldDownPoint instead. Pressing Delete
 * removes the selected entry and returns its drive letter or image label to the combo boxes that
 * offer it. MainListItems reads every profile file into inMemoryCopy on backgroundWorker2 and
 * pumps events until RunWorkerCompleted clears backgroundWorker2IsWorking. It then parses each
 * buffer into the grid, list view, image lists and icon arrays, all in the same index order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
namespace ValviLix
{
    public partial class MainForm : myForm
    {
        /// <summary>
        /// Finishes a move that ItemDrag started, using the position DragOver left in the insertion
        /// mark. A ListViewItem cannot sit in a list twice, so a clone goes in at the target and
        /// the original is removed afterwards. Example: the original is at 0 and the mark is on
        /// item 2 with AppearsAfterItem set. The clone is inserted at 3, and removing the original
        /// shifts the clone down to 2.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_DragDrop(object sender, DragEventArgs e)
        {
            // The flag is false when the press that began the drag was not the left button, so the
            // drop is ignored.
            if (!ListviewDrop_Icons) { return; }
            int index = ListView_PROFILE_DRIVES_ListOfMountedDrives.InsertionMark.Index;

            //Ensure that the list item is dropped in range
            if (index == -1) { return; }

            //Determine whether the list item is inserted before or after
            //the insertion mark. If it is after, the insertion index
            //needs to be incremented
            if (ListView_PROFILE_DRIVES_ListOfMountedDrives.InsertionMark.AppearsAfterItem)
            {
                // The mark sits between two items, so "after item n" means inserting at n+1.
                index++;
            }

            //Get the dragged list item
            ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

            //Insert the item and remove the old one
            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Insert(index, (ListViewItem)draggedItem.Clone());
            // Remove works by reference, so it deletes the original and leaves the clone. Every
            // item after the original's old slot moves up one index.
            ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Remove(draggedItem);

            // Forces the invalidated area to repaint now, so the moved item shows at once.
            ListView_PROFILE_DRIVES_ListOfMountedDrives.Update();
        }

        /// <summary>
        /// Accepts whatever the source allows. ItemDrag offers only Move, so the effect becomes
        /// Move. If Effect stayed None, DragOver feedback and DragDrop would not follow.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_DragEnter(object sender, DragEventArgs e)
        {
            if (!ListviewDrop_Icons) { return; }
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Hides the mark by setting its index to -1, so a drop that comes without a fresh DragOver
        /// returns at the -1 check in DragDrop. Also ends any Details-view press tracked by
        /// MouseDown, whatever the state of ListviewDrop_Icons.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_DragLeave(object sender, EventArgs e)
        {
            ListView_PROFILE_DRIVES_ListOfMountedDrives.InsertionMark.Index = -1;
            ListviewDrop_Details = false;
            DraggedItemIndex = -1;
        }

        /// <summary>
        /// Runs repeatedly while the pointer moves over the list. The drag coordinates are
        /// screen-based, so they are converted to client coordinates before the hit test.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_DragOver(object sender, DragEventArgs e)
        {
            if (!ListviewDrop_Icons) { return; }
            Point point = ListView_PROFILE_DRIVES_ListOfMountedDrives.PointToClient(new Point(e.X, e.Y));
            
            //Ensure that we are in range
            int index = ListView_PROFILE_DRIVES_ListOfMountedDrives.InsertionMark.NearestIndex(point);
            // NearestIndex gives -1 when no item is near. That -1 still reaches the assignment at
            // the end, which hides the mark.
            if (index > -1)
            {
                // Details view and icon views are handled differently: only the icon views decide
                // whether the mark goes before or after the item.
                View dragDropViewType = ListView_PROFILE_DRIVES_ListOfMountedDrives.View;

                if (dragDropViewType == View.Details)
                {
                    // In Details view the sorter is cleared and AppearsAfterItem keeps whatever
                    // value it last had.
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.ListViewItemSorter = null;
                }
                else
                {
                    //If view is not details, we're in icon mode
                    //Set a sort order that corresponds to the
                    //list view's order
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.ListViewItemSorter = new ListViewIndexComparer();

                    //Determine if the mark should appear before or after the item
                    Rectangle itemBounds = ListView_PROFILE_DRIVES_ListOfMountedDrives.GetItemRect(index);

                    // Splits the target item at its horizontal midpoint. Example: Left 100 and
                    // Width 64 give a midpoint of 132. X = 140 puts the mark after the item, so
                    // DragDrop inserts at index+1. X = 132 is not greater than 132, so the mark
                    // goes before it.
                    if (point.X > itemBounds.Left + (itemBounds.Width / 2))
                    {
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.InsertionMark.AppearsAfterItem = true;
                    }
                    else
                    {
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.InsertionMark.AppearsAfterItem = false;
                    }
                }
            }

            //Set the location of the insertion mark
            ListView_PROFILE_DRIVES_ListOfMountedDrives.InsertionMark.Index = index;

        }

        /// <summary>
        /// DoDragDrop blocks until the drop finishes or is cancelled. e.Item is the ListViewItem
        /// that DragDrop later fetches with GetData(typeof(ListViewItem)).
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!ListviewDrop_Icons) { return; }
            ListView_PROFILE_DRIVES_ListOfMountedDrives.DoDragDrop(e.Item, DragDropEffects.Move);
        }
        
        /// <summary>
        /// Delete is the only key handled here, and it goes through the same removal routine that
        /// returns the entry's label to the combo boxes.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ListView_PROFILE_DRIVES_ListOfMountedDrives_RemoveItemFromList();
            }
        }

        /// <summary>
        /// Runs before ItemDrag, so the button chosen here decides whether the drag handlers act at
        /// all. The press point is kept for MouseMove, which measures the pointer's offset from it.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                // A right or middle press turns off icon dragging, so ItemDrag, DragEnter,
                // DragOver and DragDrop all return early until the next left press.
                ListviewDrop_Icons = false;
                return;
            }

            ListviewDrop_Icons = true;
            MouseHeldDownPoint = new Point(e.X, e.Y);
            ListViewItem lvi = ListView_PROFILE_DRIVES_ListOfMountedDrives.GetItemAt(e.X, e.Y);
            // A Details-view press starts only when an item is under the cursor and no earlier
            // press is still pending. Otherwise the else branch resets the state, so the following
            // press can start cleanly.
            if (lvi != null && ListviewDrop_Details == false)
            {
                ListviewDrop_Details = true;
                DraggedItem = lvi;
                lvi.Selected = true;
                lvi.Focused = true;
                // DraggedItemIndex above -1 is what MouseMove checks to know that a press is
                // pending.
                DraggedItemIndex = lvi.Index;
            }
            else
            {
                ListviewDrop_Details = false;
                lvi = null;
                DraggedItemIndex = -1;
            }
        }

        /// <summary>
        /// Acts only in Details view. It uses the state MouseDown left and clears it after one use,
        /// so it runs at most once per press.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_MouseMove(object sender, MouseEventArgs e)
        {
            if (ListView_PROFILE_DRIVES_ListOfMountedDrives.View != View.Details) { return; }

            ListViewItem lvi = ListView_PROFILE_DRIVES_ListOfMountedDrives.GetItemAt(e.X, e.Y);
            // All three conditions must hold: the pointer is over an item, a press is pending, and
            // the Details flag is set. If any fails, the else branch cancels the pending press.
            if (lvi != null && DraggedItemIndex > -1 && ListviewDrop_Details)
            {
                int i = lvi.Index;
                // Only a move with the left button and a nonzero click count applies the offset.
                if (e.Clicks != 0 && e.Button == MouseButtons.Left)
                {
                    // Example: pressed at (10,20) and now at (15,50), so DraggedItem.Position
                    // becomes (5,30). The selection then jumps to the item under the pointer.
                    if (DraggedItem != null)
                        DraggedItem.Position = new Point(e.Location.X - MouseHeldDownPoint.X, e.Location.Y - MouseHeldDownPoint.Y);
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Selected = true;
                    ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Focused = true;
                    // Clearing both values here stops later moves in the same press from applying
                    // the offset again.
                    ListviewDrop_Details = false;
                    DraggedItemIndex = -1;
                }
            }
            else
            {
                ListviewDrop_Details = false;
                DraggedItemIndex = -1;
            }
        }

        /// <summary>
        /// Scans for the first selected entry, returns its label to the matching combo boxes,
        /// deletes it, and stops. Entries are told apart by their text: image labels, the BOOT/PCjr
        /// entry, and drive letters.
        /// </summary>
        private void ListView_PROFILE_DRIVES_ListOfMountedDrives_RemoveItemFromList()
        {

            // An empty list skips everything.
            if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0)
            {
                byte i = 0;
                byte totaloflistviewitems = (byte)ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count;
                for (i = 0; i < totaloflistviewitems; i++)
                {
                    if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Selected == true)
                    {
                        string listviewitemtext = ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text;
                        switch (listviewitemtext)
                        {
                            // These four labels mark image entries that take a slot in the
                            // Master/Slave combo. Removing one normally puts the label back there.
                            case "Floppy A":
                            case "Floppy B":
                            case "Master":
                            case "Slave":
                                // The entry's Tag, read as a string, marks it as bootable when it
                                // starts with BOOT. The combo's Tag is cleared in that case.
                                if (Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Tag).Substring(0, 4)=="BOOT")
                                {
                                    ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = null;
                                    // The loop below refills the combo until it holds four labels,
                                    // so fewer than three free labels means more than one label is
                                    // in use on the list. The question is asked only when
                                    // AskMeOnErrorOrADecisionIsNeeded is true. Otherwise, or when
                                    // the answer is No, the code falls through to the single-entry
                                    // path below.
                                    if (ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count < 3 && AskMeOnErrorOrADecisionIsNeeded == true)
                                    {
                                        if (new ShowMessage().Show("There are several images in master/slave mode on the list. Those will not be accesible in DosBox if bootable image is not present on the list. Do you wish to remove them?", string.Empty, enumMessageButton.YesNo, enumMessageIcon.Information) == DialogResult.Yes)
                                        {
                                            // Each pass scans from the top, moves the first
                                            // labelled entry back to the combo, and breaks.
                                            // RemoveAt shifts the indices, so the scan must
                                            // restart. Example: the combo holds one label and the
                                            // list holds three labelled entries, so three passes
                                            // take the count from 1 to 4.
                                            while (ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Count < 4)
                                            {
                                                byte count = (byte)ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count;
                                                for (byte i2 = 0; i2 < count; i2++)
                                                {
                                                    if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i2].Text == "Floppy A" ||
                                                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i2].Text == "Floppy B" ||
                                                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i2].Text == "Master" ||
                                                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i2].Text == "Slave")

                                                    {
                                                        // The entry removed here can be the selected
                                                        // bootable one too, so it leaves along with the
                                                        // others.
                                                        ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Add(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i2].Text);
                                                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.RemoveAt(i2);
                                                        break;
                                                    }
                                                }
                                            }

                                            //RESTORE THE ORIGINAL STATUS:
                                            ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = 0;

                                            // Only while the image-type combo shows Boot is the
                                            // Master/Slave combo reset through
                                            // ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout.
                                            if (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem) == "Boot")
                                            {
                                                ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout();
                                            }
                                            // Returns here because the selected entry has already
                                            // been removed. Reaching RemoveAt(i) below would
                                            // remove a different item.
                                            return;
                                        }
                                    }
                                }
                                // Single-entry path: the label goes back to the combo and its
                                // first item is selected.
                                ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Items.Add(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedIndex = 0;
                                if (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem) == "Boot")
                                {
                                    ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout();
                                }
                                break;
                            // Removing BOOT/PCjr only clears the combo's Tag, and no label is
                            // returned to any combo.
                            case "BOOT/PCjr":
                                ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag = null;
                                break;
                            // Any other text is treated as a drive letter. It is offered again in
                            // the CD-ROM, floppy, hard-drive and image-file letter combos. The
                            // Contains checks stop a letter from being listed twice. FindString
                            // selects the first item that starts with the text.
                            default:
                                if (!ComboBox_DRIVES_CDROM_DriveLetter.Items.Contains(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text))

                                {
                                    ComboBox_DRIVES_CDROM_DriveLetter.Items.Add(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                    ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = ComboBox_DRIVES_CDROM_DriveLetter.FindString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                }
                                if (!ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Contains(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text))
                                {
                                    ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Add(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                    ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = ComboBox_DRIVES_FLOPPY_DriveLetter.FindString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                }
                                if (!ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Contains(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text))
                                {
                                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Add(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                    ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = ComboBox_DRIVES_HARDDRIVE_DriveLetter.FindString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                }
                                if (!ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Contains(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text))
                                {
                                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Add(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                    ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter.FindString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[i].Text);
                                }
                                break;
                        }

                        // Removing after the switch frees the slot for whichever case ran. The
                        // break ends the scan, so each call removes only the first selected entry.
                        ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.RemoveAt(i);
                        break;
                    }
                }
            }
        }






        /// <summary>
        /// Runs on a worker thread. It reads each listed profile file completely into an in-memory
        /// stream, one slot per filename in the same order. Cancellation is checked only once,
        /// before any file is read.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            if ((worker.CancellationPending == true) || (backgroundWorker2IsCanceling == true))
            {
                e.Cancel = true;
                return;
            }

            // MainListItems passes one argument: a list whose first element is the ArrayList of
            // profile file names.
            List<Object> arguments = e.Argument as List<Object>;
            ArrayList filenames = (ArrayList)arguments[0];
            int i = 0;
            int totalfiles = filenames.Count;
            // The array is sized to the file count, so slot i always belongs to filenames[i].
            // MainListItems reads this field after its wait loop ends.
            inMemoryCopy = new LiquidEngine.Tools.MemoryTributary[totalfiles];
            foreach (string s in filenames)
            {
                try
                {
                    inMemoryCopy[i] = new LiquidEngine.Tools.MemoryTributary(File.ReadAllBytes(ProfilesDirectory + "\\" + s));
                }
                catch { }
                // The counter advances even when a read fails. The failed slot stays null and
                // later slots keep their alignment.
                i++;
                // Example: with 3 files the reports are 33, 66 and 100, because integer division
                // truncates 100/3.
                worker.ReportProgress(i * 100 / totalfiles);
            }
        }

        /// <summary>
        /// Clearing this flag is what ends the wait loop in MainListItems.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            backgroundWorker2IsWorking = false;
        }

        /// <summary>
        /// Writes through Dialog_Loading.dialog_LoadingRef, not the local dialog object that
        /// MainListItems creates. The worker takes the bar from 0 to 100, and the parse loop adds
        /// one per profile on top of that.
        /// </summary>
        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Dialog_Loading.dialog_LoadingRef.ProgressBar_Dialog_Loading.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Rebuilds the grid, the main list view, both template combos, both image lists and the
        /// icon arrays from the active group or from all profiles. Every structure is indexed by
        /// totalprofilecount, so they stay aligned until MainList_SortAfterLoadingProfiles runs.
        /// DoNotLoadMainListItems skips the whole rebuild.
        /// </summary>
        private void MainListItems()
        {
            if (DoNotLoadMainListItems == true) { return; }
            ArrayList filenames = null;
            string GameNameOnList = string.Empty;
            string filename = string.Empty;
            // Chosen again for each profile further down. This initial value only covers the
            // period before the first file.
            Encoding FileEncoding = System.Text.Encoding.Default;
            int totalprofilecount;
            string textline;
            string trimmedtext;
            string tempGameName = string.Empty;
            string tempOS = string.Empty;
            string tempGamePath = string.Empty;
            string tempGameExe = string.Empty;
            string tempGameSetup = string.Empty;
            string tempGameUninstall = string.Empty;
            string tempGameParameters = string.Empty;
            string tempGameSetupParameters = string.Empty;
            string tempGameUninstallParameters = string.Empty;
            string tempGameLocation = string.Empty;
            string tempGameIcon = string.Empty;
            string tempGamePicture = string.Empty;
            string tempGameLanguage = string.Empty;
            string tempGenre = string.Empty;
            string tempDeveloper = string.Empty;
            string tempPublisher = string.Empty;
            string tempYear = string.Empty;
            string tempRating = string.Empty;
            string tempWWW = string.Empty;
            string tempFavorite = string.Empty;
            string tempReadMeFile = string.Empty;
            string tempWinCompatibilty = string.Empty;
            string tempDosCompatibilty = string.Empty;
            string tempShowConsoleWindow = string.Empty;
            string tempGameUninstall_RunInWindows = string.Empty;
            string tempCaptures = string.Empty;

            // Suspends list-view repainting until EndUpdate at the end. Everything is cleared so
            // the indices restart at 0 and match totalprofilecount.
            ListView_MAIN_LIST.BeginUpdate();
            DataGridView_MAIN_LIST.Rows.Clear();
            ListView_MAIN_LIST.Items.Clear();
            ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Clear();
            ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Items.Clear();
            ImageList_MAIN_List_Large.Images.Clear();
            ImageList_MAIN_List_Small.Images.Clear();
            Array.Clear(Icon_MainList, 0, Icon_MainList.Length);
            Array.Clear(SortedIcon_MainList, 0, SortedIcon_MainList.Length);

            // If a file for ActiveGroup exists in GroupsDirectory, the names come from ParseGroup;
            // otherwise GetAllProfiles supplies them. In both cases DoWork opens each name under
            // ProfilesDirectory.
            bool groupfile = File.Exists(GroupsDirectory + "\\" + ActiveGroup);
            if (groupfile == true)
            {
                filenames = ParseGroup(ActiveGroup);
            }
            else
            {
                filenames = GetAllProfiles();
            }

            //stop user from resizing and closing the window while loading profiles
            MaximizeBox = false;
            MinimizeBox = false;
            IntPtr hSysMenu;
            // GetSystemMenu returns the window menu, and EnableMenuItem changes its SC_CLOSE item
            // for the duration of the load.
            hSysMenu = GetSystemMenu(this.Handle, false);
            EnableMenuItem(hSysMenu, SC_CLOSE, 0x2);
            Dialog_Loading Dialog_Loading_obj = new Dialog_Loading();
            Dialog_Loading_obj.Owner = this;
            // Example: 4 profiles give a Maximum of 104. The worker's progress reaches 100, and
            // the four Value++ calls in the parse loop bring it to 104.
            Dialog_Loading_obj.ProgressBar_Dialog_Loading.Maximum = 100 + filenames.Count;
            Dialog_Loading_obj.ProgressBar_Dialog_Loading.Value = 0;
            centerToParent(this, Dialog_Loading_obj);
            // The dialog is shown only when the splash screen is not visible, but its progress bar
            // is still updated either way.
            if (splash.Visible == false)
            {
                Dialog_Loading_obj.Show(this);
            }

    // A new worker is created on every call, and the handlers are attached to that new instance.
    backgroundWorker2 = new BackgroundWorker();
            backgroundWorker2.WorkerReportsProgress = true;
            backgroundWorker2.WorkerSupportsCancellation = true;
            backgroundWorker2.DoWork += new DoWorkEventHandler(backgroundWorker2_DoWork);
            backgroundWorker2.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker2_ProgressChanged);
            backgroundWorker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker2_RunWorkerCompleted);
            List<Object> arguments = new List<Object>();
            arguments.Add(filenames);
            //To start the asynchronous operation 
            backgroundWorker2IsWorking = true;
            backgroundWorker2.RunWorkerAsync(arguments);

            //wait
            while (backgroundWorker2IsWorking == true) { DoEvents(); }

            // Once the wait ends, inMemoryCopy holds one slot per filename. This counter serves as
            // the slot index, the grid id, the list-view Tag, the icon-array index and the image
            // index.
            totalprofilecount = 0;

            foreach (string s in filenames)
            {
                filename = GetFileNameFromPath(s);
                // A slot left null by a failed read becomes an empty stream. The reader then
                // yields no lines, and the profile gets only the defaults: the name from its file
                // name and DOS as its OS.
                if (inMemoryCopy[totalprofilecount] == null) { inMemoryCopy[totalprofilecount] = new LiquidEngine.Tools.MemoryTributary(new byte[0]); }
                // memoryStreamIsEncodedInUTF8 decides between UTF-8 and the system default
                // encoding. The StreamReader is also told to detect byte-order marks, and a mark
                // found in the stream takes precedence.
                bool streamisutf8 = memoryStreamIsEncodedInUTF8(inMemoryCopy[totalprofilecount]);
                if (streamisutf8 == true)
                {
                    FileEncoding = System.Text.Encoding.UTF8;
                }
                else
                {
                    FileEncoding = System.Text.Encoding.Default;
                }
                using (StreamReader sw = new StreamReader(inMemoryCopy[totalprofilecount], FileEncoding, true))
                {
                    while ((textline = Convert.ToString(sw.ReadLine())) != null)
                    {
                        trimmedtext = Strings.Trim(textline);

                        // && binds before ||, so a line is parsed when it is neither empty nor a
                        // section header, or when it is the last line. Keys from every section are
                        // read, and a later occurrence of a key overwrites an earlier one.
                        if (Strings.Left(trimmedtext, 1) != "[" && !string.IsNullOrEmpty(trimmedtext) || sw.EndOfStream)
                        {
                            // Keys match case-insensitively on a lower-cased prefix, while the
                            // value keeps its original case. Example: "GameName=Doom" has length
                            // 13, minus 9 for the key, so Right takes 4 characters and gives
                            // "Doom".
                            if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameName=")) == "gamename=")
                            {
                                tempGameName = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gamename="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GamePath=")) == "gamepath=")
                            {
                                tempGamePath = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gamepath="));

                                //if PATH is not full, make it full
                                tempGamePath = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(tempGamePath);
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameExe=")) == "gameexe=")
                            {
                                tempGameExe = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gameexe="));
                                //if PATH is not full, make it full
                                tempGameExe = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(tempGameExe);
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameSetup=")) == "gamesetup=")
                            {
                                tempGameSetup = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gamesetup="));
                                tempGameSetup = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(tempGameSetup);
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameUninstall=")) == "gameuninstall=")
                            {
                                tempGameUninstall = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gameuninstall="));
                                tempGameUninstall = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(tempGameUninstall);
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameParameters=")) == "gameparameters=")
                            {
                                tempGameParameters = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gameparameters="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameSetupParameters=")) == "gamesetupparameters=")
                            {
                                tempGameSetupParameters = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gamesetupparameters="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameUninstallParameters=")) == "gameuninstallparameters=")
                            {
                                tempGameUninstallParameters = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gameuninstallparameters="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameIcon=")) == "gameicon=")
                            {
                                tempGameIcon = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gameicon="));
                                tempGameIcon = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(tempGameIcon);
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("Genre=")) == "genre=")
                            {
                                tempGenre = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("Genre="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameLanguage=")) == "gamelanguage=")
                            {
                                tempGameLanguage = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("GameLanguage="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameLocation=")) == "gamelocation=")
                            {
                                tempGameLocation = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("gamelocation="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("Developer=")) == "developer=")
                            {
                                tempDeveloper = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("Developer="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("Publisher=")) == "publisher=")
                            {
                                tempPublisher = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("Publisher="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("Year=")) == "year=")
                            {
                                tempYear = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("Year="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("Rating=")) == "rating=")
                            {
                                tempRating = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("Rating="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("WWW=")) == "www=")
                            {
                                tempWWW = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.Len("WWW="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("Favorite=")) == "favorite=")
                            {
                                // InStr returns the 1-based position of "=", which equals the
                                // key's length, so this works like the Len form above. Example:
                                // "OS=Win" has length 6, and InStr("OS=", "=") is 3, so Right
                                // takes 3 characters and gives "Win".
                                tempFavorite = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("Favorite=", "="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("OS=")) == "os=")
                            {
                                tempOS = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("OS=", "="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("ReadMeFile=")) == "readmefile=")
                            {
                                tempReadMeFile = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("ReadMeFile=", "="));
                                tempReadMeFile = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(tempReadMeFile);
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("WinCompatibility=")) == "wincompatibility=")
                            {
                                tempWinCompatibilty = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("WinCompatibility=", "="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("DosCompatibility=")) == "doscompatibility=")
                            {
                                tempDosCompatibilty = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("DosCompatibility=", "="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GamePicture=")) == "gamepicture=")
                            {
                                tempGamePicture = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("GamePicture=", "="));
                                tempGamePicture = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(tempGamePicture);
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("ShowConsoleWindow=")) == "showconsolewindow=")
                            {
                                tempShowConsoleWindow = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("ShowConsoleWindow=", "="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("GameUninstall_RunInWindows=")) == "gameuninstall_runinwindows=")
                            {
                                tempGameUninstall_RunInWindows = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("GameUninstall_RunInWindows=", "="));
                            }
                            else if (Strings.Left(trimmedtext.ToLower(), Strings.Len("Captures="))=="Captures=".ToLower())
                            {
                                tempCaptures = Strings.Right(trimmedtext, Strings.Len(trimmedtext) - Strings.InStr("Captures=", "="));
                                tempCaptures = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(tempCaptures);
                            }
                        }
                    }
                }

                // The file name without its extension is the fallback game name. It is also the
                // entry added to the template combo.
                GameNameOnList = GetFileNamePathWithoutFileNameExtension(filename);

                if (tempGameName == string.Empty)
                {
                    tempGameName = GameNameOnList;
                }

                // Normalises the OS to two values: empty or DOS becomes "DOS", and any other text
                // becomes "WINDOWS". Example: "Win" becomes "WINDOWS".
                switch (tempOS.ToUpper())
                {
                    case "":
                    case "DOS":
                        tempOS = "DOS";
                        break;
                    default:
                        tempOS = "WINDOWS";
                        break;
                }

                // The argument order must match the grid's column order. The first column holds
                // totalprofilecount, which links the row to its entries in the icon arrays. The
                // literal "Free column" fills the position between GameLocation and
                // DosCompatibility.
                DataGridView_MAIN_LIST.Rows.Add(totalprofilecount,
                                                filename,
                                                tempGameName,
                                                tempOS,
                                                tempGameExe,
                                                tempGameSetup,
                                                tempGameUninstall,
                                                tempGameParameters,
                                                tempGameSetupParameters,
                                                tempGameUninstallParameters,
                                                tempGamePath,
                                                tempGameIcon,
                                                tempGamePicture,
                                                tempReadMeFile,
                                                tempYear,
                                                tempGenre,
                                                tempGameLanguage,
                                                tempRating,
                                                tempDeveloper,
                                                tempPublisher,
                                                tempFavorite,
                                                tempWWW,
                                                tempGameLocation,
                                                "Free column",
                                                tempDosCompatibilty,
                                                tempWinCompatibilty,
                                                tempShowConsoleWindow,
                                                tempGameUninstall_RunInWindows,
                                                tempCaptures);

                // After the normalisation above, Windows profiles go to the Windows template combo
                // and all others go to the DOS combo.
                switch(tempOS.ToUpper())
                {
                    case "WIN":
                    case "WINDOWS":
                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Items.Add(GameNameOnList);
                        break;
                    default:
                        ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Items.Add(GameNameOnList);
                        break;
                }

                // Each array is resized to totalprofilecount + 1 so the current index is valid.
                // IconNumbers starts as the identity mapping, with slot i holding i.
                Icon_MainList = (Icon[])Strings.ResizeArray(Icon_MainList, totalprofilecount + 1);
                SortedIcon_MainList = (Icon[])Strings.ResizeArray(SortedIcon_MainList, totalprofilecount + 1);
                IconNumbers = (int[])Strings.ResizeArray(IconNumbers, totalprofilecount + 1);
                IconNumbers[totalprofilecount] = totalprofilecount;
                // The built-in profile icon is set first. Its size is the target size for a custom
                // icon, and it stays in place if loading the custom icon throws.
                // SortedIcon_MainList receives whichever icon ends up in Icon_MainList.
                Icon_MainList[totalprofilecount] = ValviLix.Properties.Resources.Profile11_a;
                if (string.IsNullOrEmpty(tempGameIcon) == false)
                {
                    try
                    {
                        Icon_MainList[totalprofilecount] = new Icon(GetIconFromFile(tempGameIcon), Icon_MainList[totalprofilecount].Size);
                        SortedIcon_MainList[totalprofilecount] = Icon_MainList[totalprofilecount];
                    }
                    catch
                    {
                        SortedIcon_MainList[totalprofilecount] = Icon_MainList[totalprofilecount];
                    }
                }
                else
                {
                    SortedIcon_MainList[totalprofilecount] = Icon_MainList[totalprofilecount];
                }

                // Sub-items follow the main list's columns: OS, genre, year, rating and path. Both
                // the item and its first sub-item carry the profile index in Tag, so the row can
                // be traced back after sorting.
                ListView_MAIN_LIST.Items.Add(tempGameName);
                ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems.AddRange(new string[] { tempOS, tempGenre, tempYear, tempRating, tempGamePath });
                ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].Tag = totalprofilecount;
                ListView_MAIN_LIST.Items[ListView_MAIN_LIST.Items.Count - 1].SubItems[1].Tag = totalprofilecount;
                // Images are added in profile order, so small image i belongs to profile i.
                ImageList_MAIN_List_Small.Images.Add(Icon_MainList[totalprofilecount].ToBitmap());

                // Windows profiles without a picture fall back to the executable path. For DOS
                // profiles, when the captures option is checked and the picture file is missing,
                // getFirstImagePathFromCapturesDirectory supplies the path.
                if (tempOS == "WINDOWS")
                {
                    if (string.IsNullOrEmpty(tempGamePicture))
                    {
                        tempGamePicture = tempGameExe;
                    }
                    ImageList_MAIN_List_Large.Images.Add(GetPictureFromFile(tempGamePicture));
                }
                else
                {
                    if (checkBox_OPTIONS_AdvancedOptions_UseFirstImageFromCapturesDirectory.Checked)
                    {
                        if (File.Exists(tempGamePicture) == false)
                        {
                            ImageList_MAIN_List_Large.Images.Add(GetPictureFromFile(getFirstImagePathFromCapturesDirectory(tempCaptures, tempGamePicture)));
                        }
                        else
                        {
                            ImageList_MAIN_List_Large.Images.Add(GetPictureFromFile(tempGamePicture));
                        }
                    }
                    else
                    {
                        ImageList_MAIN_List_Large.Images.Add(GetPictureFromFile(tempGamePicture));
                    }
                }

                // The item at this index is the one just added, because nothing is sorted until
                // after the loop.
                ListView_MAIN_LIST.Items[totalprofilecount].ImageIndex = totalprofilecount;







                // Every field is reset so that values from one profile never carry into the next.
                // Resetting tempGameName matters for the file-name fallback check above.
                tempOS = string.Empty;
                tempGameName = string.Empty;
                tempGamePath = string.Empty;
                tempGameExe = string.Empty;
                tempGameSetup = string.Empty;
                tempGameUninstall = string.Empty;
                tempGameParameters = string.Empty;
                tempGameSetupParameters = string.Empty;
                tempGameUninstallParameters = string.Empty;
                tempGameIcon = string.Empty;
                tempGamePicture = string.Empty;
                tempGameLanguage = string.Empty;
                tempGenre = string.Empty;
                tempDeveloper = string.Empty;
                tempPublisher = string.Empty;
                tempYear = string.Empty;
                tempRating = string.Empty;
                tempWWW = string.Empty;
                tempFavorite = string.Empty;
                tempReadMeFile = string.Empty;
                tempWinCompatibilty = string.Empty;
                tempDosCompatibilty = string.Empty;
                tempGameLocation = string.Empty;
                tempShowConsoleWindow = string.Empty;
                tempGameUninstall_RunInWindows = string.Empty;
                tempCaptures = string.Empty;

                // Advances the counter so the next profile uses the next inMemoryCopy slot.
                ++totalprofilecount;

                //Dialog_Loading
                Dialog_Loading_obj.ProgressBar_Dialog_Loading.Value++;
                
            }



            // The worker has already finished, so this only sets its cancellation flag. Only the
            // maximize and minimize boxes are restored here.
            backgroundWorker2.CancelAsync();
            MaximizeBox = true;
            MinimizeBox = true;

            // Closes the loading dialog through the static dialog_LoadingRef reference.
            Dialog_Loading.dialog_LoadingRef.Close();

            DataGridView_MAIN_LIST.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            UpdateFilterItems();


            // Both filter trees are set to the node with key "0", and each tree's Tag records the
            // name of its selected node.
            TreeView_MainFilter.SelectedNode = TreeView_MainFilter.Nodes["0"];
            TreeView_MainFilter.Tag = TreeView_MainFilter.SelectedNode.Name;
            TreeView_ProfileFilter.SelectedNode = TreeView_ProfileFilter.Nodes["0"];
            TreeView_ProfileFilter.Tag = TreeView_ProfileFilter.SelectedNode.Name;
            // Sorting happens only after all rows, items and images exist, so the index-based
            // links above are already in place.
            MainList_SortAfterLoadingProfiles();

            // Restores the selection to FirstDisplayedProfileIndex, using column 2 (the game name)
            // as the current cell. If that index is out of range, for example because fewer
            // profiles load now, the catch retries with 0. If the list is empty, the inner catch
            // swallows the second failure.
            try
            {
                DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, FirstDisplayedProfileIndex];
                ListView_MAIN_LIST.SelectedItems.Clear();
                ListView_MAIN_LIST.Items[FirstDisplayedProfileIndex].Selected = true;
                ListView_MAIN_LIST.Items[FirstDisplayedProfileIndex].Focused = true;
                if (ListView_MAIN_LIST.Visible == true)
                {
                    ListView_MAIN_LIST.EnsureVisible(FirstDisplayedProfileIndex);
                }
                DataGridView_MAIN_LIST_BindIconsToNames();
            }
            catch
            {
                // Resetting the field to 0 means later code also sees the fallback index.
                FirstDisplayedProfileIndex = 0;
                try
                {
                DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, FirstDisplayedProfileIndex];
                ListView_MAIN_LIST.SelectedItems.Clear();
                ListView_MAIN_LIST.Items[FirstDisplayedProfileIndex].Selected = true;
                ListView_MAIN_LIST.Items[FirstDisplayedProfileIndex].Focused = true;
                if (ListView_MAIN_LIST.Visible == true)
                {
                    ListView_MAIN_LIST.EnsureVisible(FirstDisplayedProfileIndex);
                }
                DataGridView_MAIN_LIST_BindIconsToNames();
            }
            catch { }
            }
            // Pairs with BeginUpdate at the start and runs on every path through the selection
            // block.
            ListView_MAIN_LIST.EndUpdate();
        }
    }
}
