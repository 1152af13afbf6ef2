using System;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Writes the saved profile back into the current grid row and the ListView item whose tag
        /// matches that row's line, when that item is currently listed.
        /// </summary>
        private void Update_DataGridViewCurrentCell_AfterSaving(string RowLine, string FileName, string GameName, string OS, string GameExe, string GameSetup, string GameUninstall, string GameParameters, string GameSetupParameters, string GameUninstallParameters, string GamePath, string GameIcon, string GamePicture, string ReadMeFile, string Year, string Genre, string GameLanguage, string Rating, string Developer, string Publisher, string Favorite, string WWW, string GameLocation, string Comment, string DosCompatibilty, string WinCompatibilty, string ShowConsoleWindow, string GameUninstall_RunInWindows, string CapturesDirectory)
        {
            // Variable to store whether an item has been changed or not
            bool ItemStoredChanged = default;

            // Get the current row as row2edit
            int Row2Edit = DataGridView_MAIN_LIST.CurrentCell.RowIndex;
            ListViewItem ListItem2Edit = FindListViewItem_ByRowLine(DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[0].Value);

            // Row Line
            if (!string.IsNullOrEmpty(RowLine))
            {
                // Store value in cell
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[0].Value = RowLine;
                if (ListItem2Edit != null) ListItem2Edit.Tag = RowLine;
            }

            // File Name
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[1].Value = FileName;

            // Game Name
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[2].Value = GameName;
            try
            {
                // Store name of item in ListView too
                if (ListItem2Edit != null) ListItem2Edit.Text = GameName;
            }
            catch
            {
            }

            // Operating System
            if (System.Convert.ToString(DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[3].Value) != OS)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[3].Value = OS;
                if (ListItem2Edit != null) ListItem2Edit.SubItems[1].Text = System.Convert.ToString(OS);
            }

            // Game EXE
            GameExe = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(GameExe);
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[4].Value = GameExe;

            // Game Setup
            GameSetup = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(GameSetup);
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[5].Value = GameSetup;

            // Game Uninstall
            GameUninstall = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(GameUninstall);
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[6].Value = GameUninstall;

            // Game start parameters
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[7].Value = GameParameters;

            // Game Setup
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[8].Value = GameSetupParameters;

            // Game Uninstall
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[9].Value = GameUninstallParameters;

            // Game Current Working Directory
            GamePath = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(GamePath);
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[10].Value != GamePath)
            {
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[10].Value = GamePath;
                if (ListItem2Edit != null) ListItem2Edit.SubItems[5].Text = GamePath;
            }

            // Game favicon
            GameIcon = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(GameIcon);
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[11].Value = GameIcon;

            // Retrieve id of image to which the favicon belongs
            int id = System.Convert.ToInt32(DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[0].Value);
            if (!string.IsNullOrEmpty(GameIcon))
            {
                // Update by GameIcon
                try
                {
                    // Load the icon from file into memory
                    Icon_MainList[id] = new System.Drawing.Icon(GetIconFromFile(GameIcon), Icon_MainList[id].Size);

                    // Get the icon for main list
                    SortedIcon_MainList[id] = Icon_MainList[id];
                }
                catch
                {
                    // Unable to read
                    Icon_MainList[id] = ValviLix.Properties.Resources.Profile11_a;
                    SortedIcon_MainList[id] = Icon_MainList[id];
                }
            }
            else
            {
                // Return to the default profile image (none)
                Icon_MainList[id] = (ValviLix.Properties.Resources.Profile11_a);
                SortedIcon_MainList[id] = (ValviLix.Properties.Resources.Profile11_a);
            }

            // Update Database combo box
            DataGridView_MAIN_LIST_BindIconsToNames();

            // Update ListView small icons
            ImageList_MAIN_List_Small.Images[id] = Icon_MainList[id].ToBitmap();

            // Update profile image path
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[12].Value = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(GamePicture);

            // Update ListView big icons
            // Update the image list if the game does not have an image
            if (GamePicture == string.Empty)
            {
                // If the game is for Windows, turn the EXE into an image to load
                if (OS == "WINDOWS" | OS == "WIN")
                {
                    GamePicture = GameExe;
                }
            }

            ImageList_MAIN_List_Large.Images[id] = GetPictureFromFile(MakePath_Full_FromPathRelativeTo_ApplicationDirectory(GamePicture));

            // Readme File Path
            ReadMeFile = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ReadMeFile);
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[13].Value = ReadMeFile;

            // Year
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[14].Value != Year)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[14].Value = Year;
            }

            // Genre
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[15].Value != Genre)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[15].Value = Genre;
            }

            // Language
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[16].Value != GameLanguage)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[16].Value = GameLanguage;
            }

            // Rating
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[17].Value != Rating)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[17].Value = Rating;
            }

            // Developer
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[18].Value != Developer)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[18].Value = Developer;
            }

            // Publisher
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[19].Value != Publisher)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[19].Value = Publisher;
            }

            // Favorite
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[20].Value != Favorite)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[20].Value = Favorite;
            }

            // WWW
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[21].Value = WWW;

            // Game Location
            if ((string)DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[22].Value != GameLocation)
            {
                ItemStoredChanged = true;
                DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[22].Value = GameLocation;
            }

            // Dos Compatibility
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[24].Value = DosCompatibilty;

            // Windows Compatibility
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[25].Value = WinCompatibilty;
            ApplyWindowsCompatibility(WinCompatibilty);

            // ShowConsoleWindow
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[26].Value = ShowConsoleWindow;

            // Uninstall run in Windows
            CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked = System.Convert.ToBoolean(GameUninstall_RunInWindows);
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[27].Value = GameUninstall_RunInWindows;

            // CapturesDirectory
            DataGridView_MAIN_LIST.Rows[Row2Edit].Cells[28].Value = CapturesDirectory;

            // Refresh filters
            if (ItemStoredChanged)
            {
                if (!CheckBox_MultiEdit.Checked)
                {
                    UpdateFilterItems();
                }

                if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name && CheckBox_MultiEdit.Checked && System.Convert.ToString(CheckBox_MultiEdit.Tag) == "1")
                {
                    UpdateFilterItems();
                }
            }

            // Columns remains the same width, because cells content may has changed
            DataGridView_MAIN_LIST.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells);

            // Retain the sorting that was applied by the user
            DataGridView_ColumnSorting("Main DataGridView", MainListCurrentlySortedColumn, "NoChange");

            // Update ListView_MAIN_LIST - for visible items only
            Updatde_ListView_MAIN_LIST_AfterFiltering();
        }

        private ListViewItem FindListViewItem_ByRowLine(object rowLine)
        {
            foreach (ListViewItem item in ListView_MAIN_LIST.Items)
            {
                if (System.Convert.ToString(item.Tag) == System.Convert.ToString(rowLine))
                {
                    return item;
                }
            }
            return null;
        }
    }
}
