/*
 * Helper members and event handlers of the main form: path and file-name helpers, icon and picture
 * loaders, readers of the current row of the profile grid, focus helpers, and handlers for the
 * explorer, gallery, group and main list views. DataGridView_MAIN_LIST holds the current profile.
 * ListView_MAIN_LIST mirrors it, and each item's SubItems[1].Tag holds its grid row index, written
 * by ListView_MAIN_LIST_Sorting and read by ListView_MAIN_LIST_SelectedIndexChanged. The
 * TemporaryDoNotSelectProfile flag is raised while the list is rebuilt so the selection handler
 * leaves the grid alone. Image loading runs on short-lived threads that are joined at once, and
 * failures there are swallowed, leaving the Profile11_a resource as the result.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using ValviLix.Properties;
using Microsoft.VisualBasic;


namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Asks FindExecutableA for the program tied to the file, using a 1024-character buffer. A
        /// return value above 32 counts as success and yields the buffer text. Any other value
        /// yields the text "Error: (n)" instead of an exception, so callers have to inspect the
        /// returned string.
        /// </summary>
        public static string FindExecutable(string pv_strFilename)
        {
            StringBuilder objResultBuffer = new StringBuilder(1024);
            long lngReturnValue = 0L;


            lngReturnValue = FindExecutableA(pv_strFilename, string.Empty, objResultBuffer);


            if (lngReturnValue > 32L)
                return objResultBuffer.ToString();
            else
                return string.Format("Error: ({0})", lngReturnValue);
        }

        /// <summary>
        /// Reads column 28 of the grid's current row and turns it into a full path relative to the
        /// application directory. When there is no current cell, CurrentCell is null; that
        /// exception, like any other here, becomes a null return.
        /// </summary>
        private string GetCapturesDirectoryFrom_MAIN_LIST_Column28()
        {
            try
            {
                if (DataGridView_MAIN_LIST.CurrentCell.RowIndex > -1)
                {
                    return (MakePath_Full_FromPathRelativeTo_ApplicationDirectory(Convert.ToString(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[28].Value)));
                }
                else return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Chains two helpers: the trailing-backslash removal runs first, then the file-name
        /// extraction takes the last segment of what remains.
        /// </summary>
        private string GetDirectoryNameFromPath(string Path)
        {
            return GetFileNameFromPath(RemoveBackSlashFromPathEnd(Path));
        }

        /// <summary>
        /// Compares DrivePath exactly and case-sensitively with each drive's root text, for example
        /// "C:\", so the caller must pass the root with its trailing separator. No match, or any
        /// exception while enumerating drives or reading the label, leaves the empty string.
        /// </summary>
        private string GetDriveLabel(string DrivePath)
        {
            string tempResult = string.Empty;
            try
            {
                DriveInfo[] allDrives = DriveInfo.GetDrives();
                foreach (DriveInfo d in allDrives)
                {
                    if (d.RootDirectory.FullName == DrivePath)
                    {
                        tempResult = d.VolumeLabel;
                        break;
                    }
                }
            }
            catch { }
            return tempResult;
        }

        private string GetFileNamePathWithoutFileNameExtension(string FileName)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(FileName))
                return FileName;

            string tempResult = string.Empty;
            // Keeps the directory and drops only the extension: "C:\Games\doom.exe" gives
            // "C:\Games\doom". A bare "doom.exe" has an empty directory part and gives "doom"
            // without a leading backslash.
            if (string.IsNullOrEmpty(GetPathFromPathWithFileName(FileName)))
                tempResult = Path.GetFileNameWithoutExtension(FileName);
            else
                tempResult = GetPathFromPathWithFileName(FileName) + "\\" + Path.GetFileNameWithoutExtension(FileName);
            return tempResult;
        }

        /// <summary>
        /// Returns column 1 of the current grid row as text. As with the column-28 reader, a
        /// missing current cell or a bad index gives null.
        /// </summary>
        private string GetGconFileNameFrom_MAIN_LIST_Column1()
        {
            try
            {
                if (DataGridView_MAIN_LIST.CurrentCell.RowIndex > -1)
                {
                    return (Convert.ToString(DataGridView_MAIN_LIST.Rows[DataGridView_MAIN_LIST.CurrentCell.RowIndex].Cells[1].Value));
                }
                else return null;
            }
            catch
            {
                return null;
            }
        }

        private Icon GetIconFromFile(string FileName)
        {
            // The default resource is also the result for a file that does not exist.
            Icon tempResult = Resources.Profile11_a;

            if (!File.Exists(FileName))
                return tempResult;

            try
            {
                // This default bitmap stays in place if the file cannot be decoded, so GetHicon
                // below still has a bitmap to work on.
                Bitmap TempBitmapPicture = Resources.Profile11_a.ToBitmap();
                System.Threading.Thread TempThread = new Thread(
                    () =>
                    {
                        try
                        {
                            // The file is copied into a new bitmap and the loaded one is disposed,
                            // so the file is not kept locked once the thread ends. Its bytes are read
                            // through File, which takes the path as MONO_IOMAP maps it.
                            using (Bitmap TempBitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(FileName))))
                            {
                                TempBitmapPicture = new Bitmap(TempBitmap);
                            }
                        }
                        catch { }
                    }
                );
                // Start followed at once by Join makes the load synchronous for the caller.
                // Exceptions inside the thread are swallowed there and never reach the outer
                // catch.
                TempThread.Start();
                TempThread.Join();

                IntPtr Hicon = TempBitmapPicture.GetHicon();

                // Image extensions and .ico build the icon from the bitmap's handle. The handle is
                // wrapped, a new Icon is made from it, and only after that copy is taken does
                // DestroyIcon release the handle. TempIcon is a form-level field, not a local.
                switch (GetExtensionFromFilename(FileName).ToLower())
                {
                    case ".bmp":
                    case ".rle":
                    case ".tiff":
                    case ".tif":
                    case ".jpg":
                    case ".jpeg":
                    case ".jpe":
                    case ".png":
                    case ".gif":
                        TempIcon = Icon.FromHandle(Hicon);
                        tempResult = new Icon(TempIcon, TempIcon.Size);
                        DestroyIcon(TempIcon.Handle);

                        return tempResult;
                    case ".ico":
                        Hicon = TempBitmapPicture.GetHicon();
                        TempIcon = Icon.FromHandle(Hicon);
                        tempResult = new Icon(TempIcon, TempIcon.Size);
                        DestroyIcon(TempIcon.Handle);
                        return tempResult;
                    // Any other extension, such as .exe, gets the icon associated with the file,
                    // again on a joined thread. If extraction throws, the default resource
                    // remains.
                    default:
                        TempThread = new Thread(
                            () =>
                            {
                                try
                                {
                                    tempResult = Icon.ExtractAssociatedIcon(FileName);
                                }
                                catch { }
                            }
                        );
                        TempThread.Start();
                        TempThread.Join();
                        return tempResult;
                }
            }
            catch
            {
                // Reached when a step outside the threads fails, such as GetHicon. The associated
                // icon is then tried as a last resort.
                try
                {
                    System.Threading.Thread TempThread1 = new Thread(
                    () =>
                    {
                        try
                        {
                            tempResult = Icon.ExtractAssociatedIcon(FileName);
                        }
                        catch { }
                    }
                );
                    TempThread1.Start();
                    TempThread1.Join();
                }
                catch { }
            }
            // On that fallback path, a null result from extraction is replaced by the default
            // resource.
            if (tempResult == null)
                tempResult = Resources.Profile11_a;

            return tempResult;
        }

        private string GetNonExistingFileNameInDirectory(string PathFileName)
        {
            string tempResult = PathFileName;

            string path = GetPathFromPathWithFileName(PathFileName);
            string name = GetFileNamePathWithoutFileNameExtension(GetValidFileName(GetFileNameFromPath(PathFileName), false));
            string ext = GetExtensionFromFilename(PathFileName);
            // The first candidate is the original name after GetValidFileName, so a name that is
            // not yet taken comes back as given.
            tempResult = path + "\\" + name + ext;
            int used = 0;

            //Extract a filename sequence number
            string partOne = name;
            // A trailing "(n)" is read as a counter. For "doom (3)", the '(' is at index 5 and len
            // = 8 - 5 - 2 = 1; "3" parses, so used becomes 3 and partOne becomes "doom".
            // Non-numeric text in the parentheses leaves the name whole, and TryParse resets used
            // to 0.
            if (!string.IsNullOrEmpty(name) && name[name.Length - 1] == ')')
            {
                int idx = name.LastIndexOf('(');
                if (idx >= 0)
                {
                    int len = name.Length - idx - 2;
                    if (int.TryParse(name.Substring(idx + 1, len), out used))
                        partOne = name.Substring(0, idx).TrimEnd();
                }
            }
            name = partOne;
            // Increment filename sequence number until a filename is not used
            while (File.Exists(tempResult))
            {
                // Each name already taken raises the counter. An existing "doom (3).png" next
                // tries "doom (4).png", while a plain "doom.png" next tries "doom (1).png". Only
                // the file name, without its directory, is returned.
                tempResult = string.Format(@"{0} ({1}){2}", path + "\\" + name, ++used, ext);
            }

            //return the correct file name
            return GetFileNameFromPath(tempResult);
        }

        private string GetPathFromPathWithFileName(string TempPathWithFile)
        {
            // Null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(TempPathWithFile)) return TempPathWithFile;
            try
            {
                // For a root such as "C:\", GetDirectoryName returns null, the Replace below
                // throws, and the catch makes the result null. A path that GetDirectoryName
                // rejects ends the same way.
                string TempResult = Path.GetDirectoryName(TempPathWithFile);
                // Mono gives "/" for the "\" of a relative path; it keeps the "\" that marks it relative.
                if (!TempPathWithFile.StartsWith("/")) TempResult = TempResult.Replace('/', '\\');
                TempResult = RemoveBackSlashFromPathEnd(TempResult);
                return TempResult;
            }
            catch
            {
                return null;
            }
        }

        private Bitmap GetPictureFromFile(string FileName)
        {
            Bitmap tempResult = null;
            // This default picture is returned when every load attempt fails.
            tempResult = Resources.Profile11_a.ToBitmap();
            try
            {
                // Files with these four extensions are shown by their associated icon; every other
                // file is decoded as an image.
                switch (GetExtensionFromFilename(FileName).ToLower())
                {
                    case ".dll":
                    case ".icl":
                    case ".exe":
                    case ".ico":
                        {
                            try
                            {
                                System.Threading.Thread TempThread1 = new Thread(
                    () =>
                    {
                        try
                        {
                            // The result is cloned into 16bpp RGB555, five bits per channel with
                            // no alpha, so it no longer depends on the source bitmap disposed by
                            // the using.
                            using (Bitmap Tempbitmap = new Bitmap(Icon.ExtractAssociatedIcon(FileName).ToBitmap()))
                                tempResult = Tempbitmap.Clone(new Rectangle(new Point(0, 0), Tempbitmap.Size), System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                        }
                        catch { }
                    }
                );
                                TempThread1.Start();
                                TempThread1.Join();
                            }
                            catch { }
                            break;
                        }

                    default:
                        {
                            System.Threading.Thread TempThread1 = new Thread(
                    () =>
                    {
                        try
                        {
                            // FileShare.ReadWrite allows reading a file that another process has
                            // open for writing. The clone is made before the stream and bitmap are
                            // disposed, because a GDI+ bitmap created from a stream needs that
                            // stream for its whole lifetime.
                            using (FileStream TempfileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            {
                                using (Bitmap TempBitmap = new Bitmap(TempfileStream))
                                {
                                    tempResult = TempBitmap.Clone(new Rectangle(new Point(0, 0), TempBitmap.Size), System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                                }
                            }
                        }
                        catch { }
                    }
                );
                            TempThread1.Start();
                            TempThread1.Join();
                        }
                        break;
                }
            }
            catch
            {
                // Reached only if the extension lookup or the thread setup throws. The associated
                // icon is then tried, as for executables.
                try
                {
                    System.Threading.Thread TempThread1 = new Thread(
                    () =>
                    {
                        try
                        {
                            using (Bitmap Tempbitmap = new Bitmap(Icon.ExtractAssociatedIcon(FileName).ToBitmap()))
                                tempResult = Tempbitmap.Clone(new Rectangle(new Point(0, 0), Tempbitmap.Size), System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                        }
                        catch { }
                    }
                );
                    TempThread1.Start();
                    TempThread1.Join();
                }
                catch { }
            }
            return tempResult;
        }

        private string GetWindowsCompatibilityRegistryString()
        {
            string tempResult = null;

            // Starting from null works because concatenating null with a string yields that
            // string. Index 0, -1 (no selection) and any unknown index all give "default".
            switch (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex)
            {
                case 0:
                    tempResult = tempResult + "default";
                    break;
                case 1:
                    tempResult = tempResult + "WIN95";
                    break;
                case 2:
                    tempResult = tempResult + "WIN98";
                    break;
                case 3:
                    tempResult = tempResult + "NT4SP5";
                    break;
                case 4:
                    tempResult = tempResult + "WIN2000";
                    break;
                default:
                    tempResult = tempResult + "default";
                    break;
            }

            // Each checked option appends a space and its flag. For example, index 2 with 256
            // colours and disabled themes gives "WIN98 256COLOR DISABLETHEMES". The order of the
            // flags is fixed by this code.
            if (CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked)
                tempResult = tempResult + " 256COLOR";

            if (CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityRunIn640X480.Checked)
                tempResult = tempResult + " 640X480";

            if (CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityDisableVisualThemes.Checked)
                tempResult = tempResult + " DISABLETHEMES";

            if (CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityTurnOffAdvancedTextServices.Checked)
                tempResult = tempResult + " DISABLECICERO";

            return tempResult;
        }

        private string Get_MAIN_LIST_CurrentCellValueFromColumn(sbyte Column, int Row = -1)
        {
            // A negative Row means the current row. Without a current cell this lookup throws and
            // null is returned.
            if (Row < 0)
            {
                try { Row = DataGridView_MAIN_LIST.CurrentCell.RowIndex; }
                catch { return null; }
            }
            
            try
            {
                // A current cell is required even when an explicit Row is passed: a null
                // CurrentCell throws here and yields null. Out-of-range row or column indexes also
                // end in null.
                if (DataGridView_MAIN_LIST.CurrentCell.RowIndex > -1)
                {
                    return (Convert.ToString(DataGridView_MAIN_LIST.Rows[Row].Cells[Column].Value));
                }
                else return null;
            }
            catch
            {
                return null;
            }
        }

        private void SetFocusToSelectedTextbox()
        {
            // SelectedCommentTextBox holds a control Name. The main comment box gets no Focus
            // call, and a name matching neither of the other boxes does nothing.
            if (SelectedCommentTextBox == richTextBox_MAIN_Comment.Name)
                return;
            if (SelectedCommentTextBox == richTextBox_PROFILE_PROFILESETUP_Information_Comment.Name)
                richTextBox_PROFILE_PROFILESETUP_Information_Comment.Focus();
            else if (SelectedCommentTextBox == richTextBox_PROFILE_CustomDosboxParameters.Name)
                richTextBox_PROFILE_CustomDosboxParameters.Focus();
        }

        private void GiveFocusToTextbox()
        {
            // An unknown value in SelectedAutoexecTextBox moves no focus.
            switch (SelectedAutoexecTextBox)
            {
                case "Dos variables":
                    TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Focus();
                    break;
                case "Autoexec":
                    TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Focus();
                    break;
                case "At the end":
                    TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Focus();
                    break;
                case "Autogenerated":
                    TextBox_PROFILE_DOSBOX_AUTOEXEC_AutoGenerated.Focus();
                    break;
                case "Program start":
                    TextBox_PROFILE_DOSBOX_AUTOEXEC_ProgramStart.Focus();
                    break;
            }
        }

        /// <summary>
        /// Depth-first search below node. The node's own Checked state is ignored, and the first
        /// checked descendant at any depth ends the search with true.
        /// </summary>
        private bool HasCheckedChildNodes(TreeNode node)
        {
            if (node.Nodes.Count == 0)
                return false;
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode.Checked) return true;
                if (HasCheckedChildNodes(childNode)) return true;
            }
            return false;
        }

        private void IconOpenFileDialog()
        {
            // The initial folder falls back in order: the profile's program directory, the folder
            // of its executable, DefaultGameDirectory, then the system Program Files folder. Each
            // is used only if it exists.
            string temp = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text);
            if (!Directory.Exists(temp)) temp = GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text));
            if (!Directory.Exists(temp)) temp = DefaultGameDirectory;
            if (!Directory.Exists(temp)) temp = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

            // Reset clears whatever earlier uses of the shared dialog left behind before this
            // dialog's settings are applied.
            OpenFileDialog_open.Reset();
            OpenFileDialog_open.Title = StringToBeTranslated[124];
            OpenFileDialog_open.DefaultExt = "bmp";
            OpenFileDialog_open.AddExtension = true;
            OpenFileDialog_open.FilterIndex = 1;
            OpenFileDialog_open.InitialDirectory = temp;
            OpenFileDialog_open.RestoreDirectory = true;
            OpenFileDialog_open.SupportMultiDottedExtensions = true;
            OpenFileDialog_open.Filter = StringToBeTranslated[125];
            OpenFileDialog_open.Multiselect = false;
            if (OpenFileDialog_open.ShowDialog() == DialogResult.OK)
            {
                // GetIconFromFile runs once per picture box, so each box gets its own icon. The
                // chosen path is stored in the Tag of the first box.
                PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image = GetIconFromFile(OpenFileDialog_open.FileName).ToBitmap();
                PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Icon.Image = GetIconFromFile(OpenFileDialog_open.FileName).ToBitmap();
                PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = MakePathRelativeOrFull_To_DefaultGameDirectory(OpenFileDialog_open.FileName);
            }
        }

        private bool IsSelectedSomeProfile(bool ShowMessage = true)
        {
            if (DataGridView_MAIN_LIST.Rows.Count == 0)
            {
                if (ShowMessage)
                {
                    try
                    {
                        // While splash is non-null, the empty-list message is skipped and false is
                        // returned.
                        if (splash != null) return false;
                    }
                    catch { }
                    new ShowMessage().Show(StringToBeTranslated[0], "Message Box", enumMessageButton.OK, enumMessageIcon.Information);
                }
                return false;
            }
            // Rows exist but none is current: a different message is shown, with the same false
            // result.
            if (DataGridView_MAIN_LIST.CurrentCell == null)
            {
                if (ShowMessage)
                {
                    new ShowMessage().Show(StringToBeTranslated[1], "Message Box", enumMessageButton.OK, enumMessageIcon.Information);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The four serial-port label handlers follow one pattern. If the port's disabled checkbox
        /// is clear, the port combo is disabled and its IRQ controls and settings panel are hidden.
        /// If it is checked, the combo gets focus and is enabled, and they are shown. The checkbox
        /// is read at click time.
        /// </summary>
        private void Label_PROFILE_SERIAL1_Click(object sender, EventArgs e)
        {
            if (!CheckBox_PROFILE_SERIAL1_serial1_disabled.Checked)
            {
                ComboBox_PROFILE_SERIAL1_serial1.Enabled = false;
                ComboBox_PROFILE_SERIAL1_irq.Visible = false;
                Label_PROFILE_SERIAL1_irq.Visible = false;
                Panel_PROFILE_SERIAL1_SERIALPORT.Visible = false;
            }
            else
            {
                ComboBox_PROFILE_SERIAL1_serial1.Focus();
                ComboBox_PROFILE_SERIAL1_serial1.Enabled = true;
                ComboBox_PROFILE_SERIAL1_irq.Visible = true;
                Label_PROFILE_SERIAL1_irq.Visible = true;
                Panel_PROFILE_SERIAL1_SERIALPORT.Visible = true;
            }
        }

        private void Label_PROFILE_SERIAL2_Click(object sender, EventArgs e)
        {
            if (!CheckBox_PROFILE_SERIAL2_serial2_disabled.Checked)
            {
                ComboBox_PROFILE_SERIAL2_serial2.Enabled = false;
                ComboBox_PROFILE_SERIAL2_irq.Visible = false;
                Label_PROFILE_SERIAL2_irq.Visible = false;
                Panel_PROFILE_SERIAL2_SERIALPORT.Visible = false;
            }
            else
            {
                ComboBox_PROFILE_SERIAL2_serial2.Focus();
                ComboBox_PROFILE_SERIAL2_serial2.Enabled = true;
                ComboBox_PROFILE_SERIAL2_irq.Visible = true;
                Label_PROFILE_SERIAL2_irq.Visible = true;
                Panel_PROFILE_SERIAL2_SERIALPORT.Visible = true;
            }
        }

        private void Label_PROFILE_SERIAL3_Click(object sender, EventArgs e)
        {
            if (!CheckBox_PROFILE_SERIAL3_serial3_disabled.Checked)
            {
                ComboBox_PROFILE_SERIAL3_serial3.Enabled = false;
                ComboBox_PROFILE_SERIAL3_irq.Visible = false;
                Label_PROFILE_SERIAL3_irq.Visible = false;
                Panel_PROFILE_SERIAL3_SERIALPORT.Visible = false;
            }
            else
            {
                ComboBox_PROFILE_SERIAL3_serial3.Focus();
                ComboBox_PROFILE_SERIAL3_serial3.Enabled = true;
                ComboBox_PROFILE_SERIAL3_irq.Visible = true;
                Label_PROFILE_SERIAL3_irq.Visible = true;
                Panel_PROFILE_SERIAL3_SERIALPORT.Visible = true;
            }
        }

        private void Label_PROFILE_SERIAL4_Click(object sender, EventArgs e)
        {
            if (!CheckBox_PROFILE_SERIAL4_serial4_disabled.Checked)
            {
                ComboBox_PROFILE_SERIAL4_serial4.Enabled = false;
                ComboBox_PROFILE_SERIAL4_irq.Visible = false;
                Label_PROFILE_SERIAL4_irq.Visible = false;
                Panel_PROFILE_SERIAL4_SERIALPORT.Visible = false;
            }
            else
            {
                ComboBox_PROFILE_SERIAL4_serial4.Focus();
                ComboBox_PROFILE_SERIAL4_serial4.Enabled = true;
                ComboBox_PROFILE_SERIAL4_irq.Visible = true;
                Label_PROFILE_SERIAL4_irq.Visible = true;
                Panel_PROFILE_SERIAL4_SERIALPORT.Visible = true;
            }
        }

        private void ListView_EXPLORER_FolderFiles_ItemActivate(object sender, EventArgs e)
        {
            ListView_EXPLORER_Launch();
        }

        /// <summary>
        /// Selection changes here, in the gallery and in the group list only refresh which menu
        /// items are enabled.
        /// </summary>
        private void ListView_EXPLORER_FolderFiles_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ProgramInitialization_EnableOrDisableMenuItems();
        }

        private void ListView_EXPLORER_Launch()
        {
            try
            {
                // Only the first selected item is used. With nothing selected, SelectedItems[0]
                // throws and the outer catch turns the call into a no-op.
                string TempExt = GetExtensionFromFilename(Convert.ToString(ListView_EXPLORER_FolderFiles.SelectedItems[0].Tag)).ToLower();
                int TempCase = ComboBox_EXPLORER_ExecutableFilesRunIn.SelectedIndex;
                // Run-in index 0 sends .exe, .com and .bat files to DOSBox and opens other files
                // with their associated program. Any other index runs everything outside DOSBox,
                // passing false as the third argument for those DOS extensions and true for the
                // rest.
                switch (TempCase)
                {
                    case 0: //When clicking on an executable, run it WINDOW using Dosbox
                        if (TempExt == ".exe" || TempExt == ".com" || TempExt == ".bat")
                        {
                            // CPU power index 0 to 3 selects which resource template is written to
                            // the temp file. Any other index writes nothing, so a file already
                            // there is used. Write failures are swallowed.
                            int TempCase1 = ComboBox_EXPLORER_CPUPower.SelectedIndex;
                            switch (TempCase1)
                            {
                                case 0:
                                    try
                                    {
                                        File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_LOW_CPU);
                                    }
                                    catch { }
                                    break;
                                case 1:
                                    try
                                    {
                                        File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_NORMAL_CPU);
                                    }
                                    catch { }
                                    break;
                                case 2:
                                    try
                                    {
                                        File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_HIGHER_CPU);
                                    }
                                    catch { }
                                    break;
                                case 3:
                                    try
                                    {
                                        File.WriteAllBytes(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", Resources.DOS_DEFAULT_TEMPLATE_MAX_CPU);
                                    }
                                    catch { }
                                    break;
                            }
                            // For example, Mode index 1 with WhenProgramEnds index 0 gives
                            // "-noconsole -fullscreen -exit".
                            string strParameters = string.Empty;
                            strParameters = "-noconsole";
                            if (ComboBox_EXPLORER_Mode.SelectedIndex == 1)
                            {
                                strParameters = strParameters + " -fullscreen";
                            }
                            TempCase1 = ComboBox_EXPLORER_WhenProgramEnds.SelectedIndex;
                            // Only indexes 0 and 1 start DOSBox; any other WhenProgramEnds index
                            // launches nothing.
                            switch (TempCase1)
                            {
                                case 0: //Always exit
                                    strParameters = strParameters + " -exit";
                                    RunDOSBOX(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", strParameters, Convert.ToString(ListView_EXPLORER_FolderFiles.SelectedItems[0].Tag));
                                    break;
                                case 1: //Stay in DosBox
                                    RunDOSBOX(Path.GetTempPath() + "\\_ValviLix_DefaultDosTemplate.dte", strParameters, Convert.ToString(ListView_EXPLORER_FolderFiles.SelectedItems[0].Tag));
                                    break;
                            }
                        }
                        else //Other type profile file; Run Outside DosBox.
                            RunWindowsApplication(Convert.ToString(ListView_EXPLORER_FolderFiles.SelectedItems[0].Tag), null, true);
                        break;
                    default: //When clicking on an executable, run it OUTSIDE Dosbox
                        if (TempExt == ".exe" || TempExt == ".com" || TempExt == ".bat")
                            RunWindowsApplication(Convert.ToString(ListView_EXPLORER_FolderFiles.SelectedItems[0].Tag), null, false);
                        else
                            RunWindowsApplication(Convert.ToString(ListView_EXPLORER_FolderFiles.SelectedItems[0].Tag), null, true);
                        break;
                }
            }
            catch { }
        }

        private void ListViewSizeColumns(listView listView)
        {
            try
            {
                // A width of -2 makes WinForms autosize each column to its heading. Failures are
                // ignored.
                for (int i = 0; i <= listView.Columns.Count - 1; i++)
                    listView.Columns[i].Width = -2;
            }
            catch { }
        }

        private void ListView_EXPLORER_View()
        {
            View TempView = View.Details;
            // The checks run in order, so when several menu items are checked the later one wins,
            // with Details last. Icons resizes the large image list, List resizes the small one,
            // and Details leaves both unchanged.
            if (ToolStripMenuItem_EXPLORER_View_Icons.Checked)
            {
                TempView = View.LargeIcon;
                ImageList_EXPLORER_2.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_LargeIconSize.Value, (int)NumericUpDown_OPTIONS_Lists_LargeIconSize.Value);
            }
            if (ToolStripMenuItem_EXPLORER_View_List.Checked)
            {
                TempView = View.List;
                ImageList_EXPLORER_1.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value, (int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value);
            }
            if (ToolStripMenuItem_EXPLORER_View_Details.Checked)
            {
                TempView = View.Details;
            }
            ListView_EXPLORER_FolderFiles.View = TempView;

            ListViewSizeColumns(ListView_EXPLORER_FolderFiles);
        }

        private void ListView_GALLERY_ItemActivate(object sender, EventArgs e)
        {
            GALLERY_OpenInAssociatedProgram();
        }

        private void ListView_GALLERY_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ProgramInitialization_EnableOrDisableMenuItems();
        }

        private void ListView_GALLERY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                GALLERY_DeleteItem();
            }
        }

        private void ListView_GALLERY_View()
        {
            View TempView = View.LargeIcon;
            // As in the explorer, later checks override earlier ones, with Tile last. Thumbnails
            // and Tile use the X by Y thumbnail size; List and Details use the square small-icon
            // size. All of them apply to the single ImageList_GALLERY.
            if (ToolStripMenuItem_GALLERY_View_Thumbnails.Checked)
            {
                TempView = View.LargeIcon;
                ImageList_GALLERY.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value, (int)NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value);
            }
            if (ToolStripMenuItem_GALLERY_View_List.Checked)
            {
                TempView = View.List;
                ImageList_GALLERY.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value, (int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value);
            }
            if (ToolStripMenuItem_GALLERY_View_Details.Checked)
            {
                TempView = View.Details;
                ImageList_GALLERY.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value, (int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value);
            }
            if (ToolStripMenuItem_GALLERY_View_Tile.Checked)
            {
                TempView = View.Tile;
                ImageList_GALLERY.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value, (int)NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value);
            }

            // Items are read again after the image size is set and before the view is applied to
            // the three gallery lists.
            PreparationToReadGalleryItems(null);

            ListView_GALLERY_Pictures.View = TempView;
            ListView_GALLERY_Sounds.View = TempView;
            ListView_GALLERY_Videos.View = TempView;

            ProgramInitialization_EnableOrDisableMenuItems();

            ListView_GALLERY_Pictures.Refresh();
            ListView_GALLERY_Sounds.Refresh();
            ListView_GALLERY_Videos.Refresh();
        }

        private void ListView_Group_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            ProgramInitialization_EnableOrDisableMenuItems();
        }

        /// <summary>
        /// The Delete key and a left double-click both call RemoveProfileFromGroup with null.
        /// </summary>
        private void ListView_Group_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RemoveProfileFromGroup(null);
            }
        }

        private void ListView_Group_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                RemoveProfileFromGroup(null);
            }
        }

        private void ListView_MAIN_LIST_ItemActivate(object sender, EventArgs e)
        {
            PrepareProgramFileToRun(false);
        }

        private void ListView_MAIN_LIST_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete removes the program, passing true.
                RemoveProgramFromList(true);
            }
        }

        private void ListView_MAIN_LIST_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while ListView_MAIN_LIST_Sorting has the flag raised, or while the
            // Details view is checked.
            if (TemporaryDoNotSelectProfile || ToolStripMenuItem_MAIN_View_Details.Checked) return;

            // The handler detaches itself while it moves the grid's current cell, so events raised
            // by that move cannot re-enter it. It is reattached after the try even if the try
            // fails.
            ListView_MAIN_LIST.SelectedIndexChanged -= ListView_MAIN_LIST_SelectedIndexChanged;
            try
            {
                if (ListView_MAIN_LIST.Items.Count > 0 && ListView_MAIN_LIST.SelectedItems != null)
                {
                    foreach (ListViewItem item in ListView_MAIN_LIST.SelectedItems)
                    {
                        // SubItems[1].Tag holds the grid row index written by
                        // ListView_MAIN_LIST_Sorting. Only the first selected item is used, and
                        // the column of the grid's first displayed cell is kept.
                        DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[DataGridView_MAIN_LIST.FirstDisplayedCell.ColumnIndex, (int)item.SubItems[1].Tag];
                        break;
                    }
                }
            }
            catch { }
            ListView_MAIN_LIST.SelectedIndexChanged += ListView_MAIN_LIST_SelectedIndexChanged;
        }

        private void ListView_MAIN_LIST_Sorting()
        {
            // The raised flag stops ListView_MAIN_LIST_SelectedIndexChanged from moving the grid
            // while items are cleared and re-added.
            TemporaryDoNotSelectProfile = true;
            DataGridViewRow TempDataGridViewRow = null;

            try
            {
                // The current grid row is remembered so that it can be made current again at the
                // end.
                TempDataGridViewRow = DataGridView_MAIN_LIST.CurrentRow;
            }
            catch { }

            ListViewItem[] TempListViewItems = new ListViewItem[1];

            ListView_MAIN_LIST.BeginUpdate();
            ListView_MAIN_LIST.SelectedItems.Clear();
            // Items are put into grid row order. An item whose Tag equals grid column 0 goes into
            // that row's slot, and the row index is written into SubItems[1].Tag; both sides are
            // read with Strings.Val, so "12" and 12 match. The array starts with one slot and
            // grows to index + 1 as rows are visited. Every row is compared with every item.
            foreach (DataGridViewRow itemDGV in DataGridView_MAIN_LIST.Rows)
            {
                foreach (ListViewItem itemLV in ListView_MAIN_LIST.Items)
                {
                    if (Strings.Val(itemDGV.Cells[0].Value) == Strings.Val(itemLV.Tag))
                    {
                        Array.Resize(ref TempListViewItems, itemDGV.Index + 1);
                        TempListViewItems[itemDGV.Index] = ListView_MAIN_LIST.Items[itemLV.Index];
                        TempListViewItems[itemDGV.Index].SubItems[1].Tag = itemDGV.Index;
                    }
                }
            }

            ListView_MAIN_LIST.Items.Clear();
            try
            {
                // The rebuilt array replaces the cleared items; an exception from AddRange is
                // swallowed.
                ListView_MAIN_LIST.Items.AddRange(TempListViewItems);
            }
            catch { }

            Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();
            try
            {
                // Column 2 of the remembered row becomes current again. With no remembered row,
                // the null access throws and is ignored.
                DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, TempDataGridViewRow.Index];
                DataGridView_MAIN_LIST.CurrentCell.Selected = true;
            }
            catch { }

            TemporaryDoNotSelectProfile = false;
            ListView_MAIN_LIST.EndUpdate();
        }

        private void ListView_OPTIONS_DefaultVariablesLEFT_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Shows the third column of the selected item in the right-hand box. When the
                // selection is cleared, SelectedItems[0] throws and the box keeps its previous
                // text.
                TextBox_OPTIONS_Variables_VariablesRIGHT.Text = ListView_OPTIONS_Variables_VariablesLEFT.SelectedItems[0].SubItems[2].Text;
            }
            catch { }
        }

        private void ListView_OPTIONS_Information_InformationLEFT_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern for the information list.
                TextBox_OPTIONS_Information_InformationRIGHT.Text = ListView_OPTIONS_Information_InformationLEFT.SelectedItems[0].SubItems[2].Text;
            }
            catch { }
        }
    }
}
