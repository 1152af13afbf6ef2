/*
 * Handles several MainForm jobs that share form state. It keeps the main list's "Sort by" menu
 * checks and MainListCurrentlySortedColumn in step, and converts paths between full form and form
 * relative to DefaultGameDirectory. It runs the shared MobyGames look-up dialog and copies its
 * results into the profile controls. It saves one or several selected profiles behind a progress
 * dialog. It also keeps the floppy and hard-disk image geometry fields consistent with the
 * computed image size. MultiSave depends on a fixed order for each row: make the row current, call
 * PreparationToReadFromGconf, apply the category choices, then call SaveAll. A non-empty Tag on
 * the image-size labels stops the geometry handlers from recalculating.
 */
#pragma warning disable IDE1006 // suppress "StyleCop.CSharp.NamingRules : A1300", "StyleCop.CSharp.NamingRules : A1302", "StyleCop.CSharp.NamingRules : A1303", "StyleCop.CSharp.NamingRules : A1311", "StyleCop.CSharp.NamingRules : x"
#pragma warning disable IDE0045 // convert to conditional expression
#pragma warning disable IDE0066 // convert switch statement to expression
#pragma warning disable IDE0063 // convert using statements to be simple

using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ValviLix
{
  public partial class MainForm : myForm
  {
    /// <summary>
    /// Puts the menu back in line with the stored column after profiles load. All twelve column
    /// items are cleared and the one matching MainListCurrentlySortedColumn is checked, and
    /// MAIN_LIST_SortBy then reads those checks back. An unknown number falls back to Name: a
    /// stored 7 checks Name, so MAIN_LIST_SortBy stores 2. The Ascending and Descending items are
    /// left as they are.
    /// </summary>
    private void MainList_SortAfterLoadingProfiles()
    {
      // Clearing every item first means only one column item is checked after the switch, so the
      // first-match chain in MAIN_LIST_SortBy picks exactly this column.
      ToolStripMenuItem_MAIN_SortBy_Developer.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Genre.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Language.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Location.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Name.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_OS.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Path.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Publisher.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Rating.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_www.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Year.Checked = false;
      ToolStripMenuItem_MAIN_SortBy_Favorite.Checked = false;

      // These column numbers must match the ones assigned in MAIN_LIST_SortBy; a change to one
      // table needs the same change in the other.
      switch (MainListCurrentlySortedColumn)
      {
        case 18: ToolStripMenuItem_MAIN_SortBy_Developer.Checked = true; break;
        case 15: ToolStripMenuItem_MAIN_SortBy_Genre.Checked = true; break;
        case 16: ToolStripMenuItem_MAIN_SortBy_Language.Checked = true; break;
        case 22: ToolStripMenuItem_MAIN_SortBy_Location.Checked = true; break;
        case 2: ToolStripMenuItem_MAIN_SortBy_Name.Checked = true; break;
        case 3: ToolStripMenuItem_MAIN_SortBy_OS.Checked = true; break;
        case 10: ToolStripMenuItem_MAIN_SortBy_Path.Checked = true; break;
        case 19: ToolStripMenuItem_MAIN_SortBy_Publisher.Checked = true; break;
        case 17: ToolStripMenuItem_MAIN_SortBy_Rating.Checked = true; break;
        case 21: ToolStripMenuItem_MAIN_SortBy_www.Checked = true; break;
        case 14: ToolStripMenuItem_MAIN_SortBy_Year.Checked = true; break;
        case 20: ToolStripMenuItem_MAIN_SortBy_Favorite.Checked = true; break;
        default: ToolStripMenuItem_MAIN_SortBy_Name.Checked = true; break;
      }

      MAIN_LIST_SortBy();
    }

    /// <summary>
    /// Works out the sort direction and column from the menu checks, stores the column in
    /// MainListCurrentlySortedColumn and passes both to DataGridView_ColumnSorting.
    /// </summary>
    private void MAIN_LIST_SortBy()
    {
      // Stays null when neither direction item is checked. If both are checked, Descending wins
      // because it is assigned last.
      string SortDirection = null;

      if (ToolStripMenuItem_MAIN_SortBy_Ascending.Checked) SortDirection = "Ascending";
      if (ToolStripMenuItem_MAIN_SortBy_Descending.Checked) SortDirection = "Descending";
      // The first checked item in this chain wins, so if Developer and Year were both checked the
      // column would be 18. When nothing is checked the column falls back to 2, the Name column.
      if (ToolStripMenuItem_MAIN_SortBy_Developer.Checked) MainListCurrentlySortedColumn = 18;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Genre.Checked) MainListCurrentlySortedColumn = 15;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Language.Checked) MainListCurrentlySortedColumn = 16;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Location.Checked) MainListCurrentlySortedColumn = 22;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Name.Checked) MainListCurrentlySortedColumn = 2;
      else
      if (ToolStripMenuItem_MAIN_SortBy_OS.Checked) MainListCurrentlySortedColumn = 3;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Path.Checked) MainListCurrentlySortedColumn = 10;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Publisher.Checked) MainListCurrentlySortedColumn = 19;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Rating.Checked) MainListCurrentlySortedColumn = 17;
      else
      if (ToolStripMenuItem_MAIN_SortBy_www.Checked) MainListCurrentlySortedColumn = 21;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Year.Checked) MainListCurrentlySortedColumn = 14;
      else
      if (ToolStripMenuItem_MAIN_SortBy_Favorite.Checked) MainListCurrentlySortedColumn = 20;
      else
            MainListCurrentlySortedColumn = 2;

      DataGridView_ColumnSorting("Main DataGridView", MainListCurrentlySortedColumn, SortDirection);
    }

    /// <summary>
    /// Relative output is chosen when the options checkbox is ticked, otherwise the path is
    /// expanded to full form against DefaultGameDirectory.
    /// </summary>
    private string MakePathRelativeOrFull_To_DefaultGameDirectory(string Path)
    {
      if (CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked == true)
      {
        return MakePath_Relative_To_DefaultGameDirectory(Path);
      }
      else
      {
        return MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Path);
      }
    }

    /// <summary>
    /// Without a DefaultGameDirectory the input comes back untouched, not even trimmed. Past that
    /// check the input must not be null, because Trim is called on it. A path counts as relative
    /// when it has no ':' and does not start with '/'.
    /// </summary>
    private string MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(string RelativePath)
    {
      if (string.IsNullOrEmpty(DefaultGameDirectory)) { return RelativePath; }

      RelativePath = RelativePath.Trim();

      // An input made only of blanks comes back as an empty string.
      if (string.IsNullOrEmpty(RelativePath)) { return RelativePath; }

      //WSIST RelativePath EINE RELATIVE BEZEICHNUNG, ALSO OHNE DEN LAUFWERKSBUCHSTABEN (BEISPIEL: "\GAMES.F\")?
      if (!RelativePath.Contains(":") && !RelativePath.StartsWith("/"))
      {
        //WSIST DAS ANFANGS-BACKSLASH VORANDEN?
        if (Strings.Left(RelativePath, 1) != @"\")
        {
          //WSIST NICHT VORHANDEN, DANN RELATIVEN PFAD VORNE MIT BACKSLASH ERWEITERN (TEST WIRD \TEST)
          RelativePath = @"\" + RelativePath;
        }

        // Example: DefaultGameDirectory "C:\Games" and input "TEST" become "\TEST" and then
        // "C:\Games\TEST", with any trailing backslash removed.
        return RemoveBackSlashFromPathEnd(DefaultGameDirectory + RelativePath);
      }
      else
      {
        // A path that is already absolute, such as "D:\X\", only loses its trailing backslash and
        // becomes "D:\X".
        RelativePath = RemoveBackSlashFromPathEnd(RelativePath);
        return RelativePath;
      }
    }

    /// <summary>
    /// Reverses MakePath_Full_FromPathRelativeTo_DefaultGameDirectory. Blank input gives "", and a
    /// lone "\" is returned as the root marker. Without a DefaultGameDirectory the trimmed path is
    /// returned with its trailing backslash removed. Input must not be null, since Trim is called
    /// first.
    /// </summary>
    private string MakePath_Relative_To_DefaultGameDirectory(string FullPath)
    {
      string RelativePath = string.Empty;

      FullPath = FullPath.Trim();

      if (string.IsNullOrEmpty(FullPath)) { return string.Empty; }

      if (FullPath == @"\") { return FullPath; }

      // RelativePath starts as the full, stripped path, so any case below that does not replace it
      // returns the absolute path unchanged.
      RelativePath = RemoveBackSlashFromPathEnd(FullPath);
      FullPath = RelativePath;

      if (string.IsNullOrEmpty(DefaultGameDirectory)) { return RelativePath; }

      FullPath = InFolderForm(FullPath, DefaultGameDirectory);

      // The default directory itself, compared case-insensitively, maps to the root marker "\".
      if (FullPath.ToLower() == DefaultGameDirectory.ToLower()) { return @"\"; }

      //Eine relative Angabe?
      if (!FullPath.Contains(":") && !FullPath.StartsWith("/"))
      {
        // A path that is already relative is given a leading backslash when it lacks one: "TEST"
        // becomes "\TEST".
        if (Strings.Left(FullPath, 1) != @"\")
        {
          RelativePath = @"\" + FullPath;
        }

        return RelativePath;
      }

      try
      {
        // The three conditions require the path to start with the default directory (ignoring
        // case), to be longer than it, and to continue with a backslash. The last condition keeps
        // "C:\GamesOld" from matching "C:\Games". Example: "C:\Games\Doom" gives "\Doom". Paths
        // outside the directory stay absolute, and any exception from the string helpers also
        // leaves the absolute path in place.
        if (Strings.Left(FullPath, Strings.Len(DefaultGameDirectory)).ToLower() == DefaultGameDirectory.ToLower()
        && Strings.Len(FullPath) - Strings.Len(DefaultGameDirectory) > 0
        && Strings.Left(Strings.Right(FullPath, Strings.Len(FullPath) - Strings.Len(DefaultGameDirectory)).Trim(), 1) == @"\")
        {
          RelativePath = Strings.Right(FullPath, Strings.Len(FullPath) - Strings.Len(DefaultGameDirectory)).Trim();
        }
      }
      catch
      {
      }

      RelativePath = RemoveBackSlashFromPathEnd(RelativePath);
      return RelativePath;
    }

    /// <summary>
    /// Prepares and shows the shared look-up dialog, then copies back only the fields whose text
    /// boxes are enabled. In the wizard tab the OS filter keeps whatever value the dialog last had.
    /// </summary>
    private void MobyGamesLaunch()
    {
      // The dialog is one shared instance: each opening starts with no results, no fetched fields
      // and no ticks, so a Save without a new look-up changes nothing.
      MobyGames.mobyGamesRef.ListView1.Items.Clear();
      foreach (Control control in MobyGames.mobyGamesRef.pnlContainer.Controls)
      {
        if (control is CheckBox) ((CheckBox)control).Checked = false;
        else if (control is TextBox) control.Text = string.Empty;
      }

      //DIE FENSTEREIGENSCHAFTEN FÜR DEN SEARCH STRING AUS DEM PROFILE-TAB HOLEN
      if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name)
      {
        // The profile tab's name box seeds the search text.
        MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Searchbox.Text = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text;
      }
      else
      //DIE FENSTEREIGENSCHAFTEN FÜR DEN SEARCH STRING AUS DEM WIZARD-TAB HOLEN
      if (TabControl_MAIN.SelectedTab.Name == TabPage_WIZARD.Name)
      {
        MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Searchbox.Text = TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text;
      }
      else
      //DIE FENSTEREIGENSCHAFTEN FÜR DEN SEARCH STRING VON GCONF AUS HOLEN
      {
        // On any other tab PreparationToReadFromGconf runs before the profile name box is read, so
        // the search uses the name it leaves there.
        PreparationToReadFromGconf();
        MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Searchbox.Text = TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text;
      }

      //DEN FILTER DES GETINFOFROMMOBYGAMES-FENSTERS NACH DEM BETRIEBSSYSTEM DES PROFILS SETZEN
      if (TabControl_MAIN.SelectedTab.Name != TabPage_WIZARD.Name)
      {
        // Maps the profile's OS to the dialog filter: 1 for DOS, 2 for Windows, and 0 for
        // anything else.
        switch (GetOSVersionFrom_MAIN_LIST_Column3())
        {
          case "WIN":
          case "WINDOWS":
            MobyGames.mobyGamesRef.ComboBox_GetInfoFromMobyGames_Filter.SelectedIndex = 2;
            break;
          case "DOS":
            MobyGames.mobyGamesRef.ComboBox_GetInfoFromMobyGames_Filter.SelectedIndex = 1;
            break;
          default:
            MobyGames.mobyGamesRef.ComboBox_GetInfoFromMobyGames_Filter.SelectedIndex = 0;
            break;
        }
      }

      //WENN DAS GETINFOFROMMOBYGAMES-FENSTER MIT OK GESCHLOSSEN WURDE, DANN...
      if (MobyGames.mobyGamesRef.ShowDialog() == DialogResult.OK)
      {
        // The name is copied only when it is not blank after trimming spaces. It goes into both
        // the profile and wizard name boxes so the two tabs agree. The other fields below are
        // copied whenever their box is enabled, even when empty.
        if (MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_GameName.Enabled
        && !string.IsNullOrEmpty(MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_GameName.Text.Trim(' ')))
        {
          TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_GameName.Text;
          TextBox_WIZARD_AddNewProfileStep1_ProfileName.Text = MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_GameName.Text;
        }

        if (MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Comment.Enabled)
        {
          richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text = MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Comment.Text;
        }

        if (MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Publisher.Enabled)
        {
          ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text = MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Publisher.Text;
        }

        if (MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Developer.Enabled)
        {
          ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text = MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Developer.Text;
        }

        if (MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Genre.Enabled)
        {
          ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Genre.Text;
        }

        if (MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Year.Enabled)
        {
          try
          {
            // The year text is first read as a date and its year taken, so a value such as
            // "1993-05-01" gives 1993.
            NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = (decimal)Strings.Val((object)Convert.ToDateTime(MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Year.Text).Year);
          }
          catch
          {
            try
            {
              // If date parsing or the assignment throws, the raw text goes through Strings.Val
              // instead. If that assignment also throws, for example because the value falls
              // outside the NumericUpDown's Minimum or Maximum, the year stays as it was.
              NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = (decimal)Strings.Val(MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_Year.Text);
            }
            catch
            {
            }
          }
        }

        if (MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_www.Enabled)
        {
          ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text = MobyGames.mobyGamesRef.TextBox_GetInfoFromMobyGames_www.Text;
        }

        //DAS PROFIL SPEICHERN, WENN WEDER PROFILE-TAB NOCH WIZARD-TAB AKTIV SIND
        if ((TabControl_MAIN.SelectedTab.Name != TabPage_PROFILE.Name)
        && (TabControl_MAIN.SelectedTab.Name != TabPage_WIZARD.Name))
        {
          // Outside the profile and wizard tabs the copied values are saved at once for the
          // current row's OS. In those two tabs they stay in the controls until the user saves.
          SaveAll(GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
        }
      }
    }

    /// <summary>
    /// Places childForm so its centre matches parentForm's. For example, a parent at (100,100)
    /// sized 800×600 and a child sized 200×100 give (100+400-100, 100+300-50) = (400,350). The
    /// Manual start position makes showing the form keep this location.
    /// </summary>
    private void centerToParent(myForm parentForm, myForm childForm)
    {
      childForm.Location = new Point(parentForm.Location.X + (parentForm.Width / 2) - (childForm.Width / 2), parentForm.Location.Y + (parentForm.Height / 2) - (childForm.Height / 2));
      childForm.StartPosition = FormStartPosition.Manual;
    }

    /// <summary>
    /// Saves every visible selected row of the main list. With one row it calls SaveAll directly.
    /// With more it shows a modeless progress dialog, remembers the category choices once, and then
    /// loads, applies categories to and saves each row in turn, asking the user what to do after a
    /// failed save. At the end the collected rows are selected again and the run flags are reset.
    /// </summary>
    private void MultiSave()
    {
      int[] Row = null; int c = 0;

      foreach (DataGridViewRow lrow in DataGridView_MAIN_LIST.SelectedRows)
      {
        if (lrow.Visible)
        {
          // The array grows by one slot for each visible selected row; if no visible row is
          // selected, Row stays null.
          Array.Resize(ref Row, c + 1);
          Row[c] = DataGridView_MAIN_LIST.Rows.IndexOf(lrow);
          c++;
        }
        else
        {
          // Hidden rows are deselected so that SelectedRows.Count below counts only visible rows.
          // For example, 5 selected rows with 2 hidden leave a count of 3.
          lrow.Selected = false;
        }
      }

      // The Tag holds this count for the progress bar's Maximum and is cleared to null at the end.
      CheckBox_MultiEdit.Tag = DataGridView_MAIN_LIST.SelectedRows.Count;

      if (DataGridView_MAIN_LIST.SelectedRows.Count > 1)
      {
        TabControl_PROFILE_ProfileParameters.Visible = false;

        Dialog_MultiprofileSavingProgress Save = new Dialog_MultiprofileSavingProgress
        {
          Owner = this
        };
        centerToParent(this, Save);
        Save.ProgressBar__Dialog_MultiprofileSavingProgress.Maximum = (int)Strings.Val(CheckBox_MultiEdit.Tag);
        Save.ProgressBar__Dialog_MultiprofileSavingProgress.Value = 0;
        Save.Label__Dialog_MultiprofileSavingProgress_CurrentlySavingProfile.Text = string.Empty;

        Save.Show(this);

        // Runs once, before any profile is loaded into the controls; the matching Apply call
        // inside the loop runs after each load.
        this.TreeView_MultiEditCategories_GetNodesAndRememberCheckedSavingCategories();

        // Rows are processed from the last collected to the first. The progress value is Maximum -
        // c, so with 3 rows, c = 2, 1, 0 gives 1, 2, 3.
        c = Row.GetUpperBound(0);
        for (; c >= 0; c += -1)
        {
          try
          {
            // Making the row's Name cell current selects the profile that the following calls work
            // on; an exception while doing so is ignored.
            DataGridView_MAIN_LIST.CurrentCell = DataGridView_MAIN_LIST[2, Row[c]];
          }
          catch
          {
          }

          PreparationToReadFromGconf();

          TreeView_MultiEditCategories_GetNodesAndApplyCheckedSavingCategories();

          Save.Label__Dialog_MultiprofileSavingProgress_CurrentlySavingProfile.Text = this.TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text;

          // The cancel flag is checked before each save, so a cancel stops the loop before the
          // current profile is written.
          if (this.backgroundWorkerIsCanceling == true)
          {
            this.backgroundWorker.CancelAsync();
            break;
          }

          // After a failed save, answering No sets the cancel flag, cancels backgroundWorker,
          // refreshes the filters and stops. Answering Yes clears the flag and goes on to the next
          // row without advancing the progress bar.
          if (SaveAll(this.GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true) == false)
          {
            if (new ShowMessage().Show(StringToBeTranslated[69], "ValviLix", enumMessageButton.YesNo, enumMessageIcon.Information) == DialogResult.No)
            {
              this.backgroundWorkerIsCanceling = true;
              this.backgroundWorker.CancelAsync();
              this.UpdateFilterItems();
              break;
            }
            else
            {
              this.backgroundWorkerIsCanceling = false;
            }
          }
          else
          {
            // The bar advances only after a successful save; Refresh repaints the dialog while the
            // loop is still running on this thread.
            Save.ProgressBar__Dialog_MultiprofileSavingProgress.Value = Save.ProgressBar__Dialog_MultiprofileSavingProgress.Maximum - c;
            Save.Refresh();
          }
        }

        // Refreshes the filter items after the loop. On the No path this follows the call made
        // just before the break, so it runs twice.
        this.UpdateFilterItems();
      }
      else
      if (DataGridView_MAIN_LIST.SelectedRows.Count == 1)
      {
        // A single row is saved without the progress dialog or the category handling.
        SaveAll(this.GetOSVersionFrom_MAIN_LIST_Column3(), true, true, true, true);
      }

      // Runs in every case, so the parameter tabs hidden for a multi-save become visible again.
      TabControl_PROFILE_ProfileParameters.Visible = true;

      // Each collected row is selected again (none when no row was selected). The try blocks skip
      // rows whose index no longer exists.
      c = Row == null ? -1 : Row.GetUpperBound(0);
      for (; c >= 0; c += -1)
      {
        try
        {
          DataGridView_MAIN_LIST.Rows[Row[c]].Selected = true;
        }
        catch
        {
        }
      }

      // Resetting these flags and the Tag lets the next run start from a clean state; this also
      // clears the cancel flag set on the No path.
      this.prolongedOperationIsRunning = false;
      this.backgroundWorkerIsCanceling = false;
      CheckBox_MultiEdit.Tag = null;
    }

    private void NotifyIcon1_DoubleClick(object sender, EventArgs e)
    {
      // Double-clicking the notification icon restores the window to its normal state.
      WindowState = FormWindowState.Normal;
    }

    /// <summary>
    /// Recalculates the floppy size and standard format when the head count changes. The handler
    /// returns early while the size label's Tag is not an empty string. Because of the string
    /// comparison, a null Tag also returns here, whereas the other handlers treat null as empty.
    /// </summary>
    private void NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads_ValueChanged(object sender, EventArgs e)
    {
      if ((string)Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Tag != string.Empty) { return; }

      // Size in bytes is tracks × heads × sectors per track × sector size; for example 80 × 2 × 18
      // × 512 = 1474560.
      NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value = NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize.Value;

      // Combinations that match no case, such as 60 tracks or 3 heads with 40 tracks, leave the
      // combo box selection unchanged. Eighty tracks with one head always count as non-standard.
      switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value)
      {
        case 40:
          switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value)
          {
            case 1:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 8:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 160 kB"; break;
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 180 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }

              break;
            case 2:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 8:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 320 kB"; break;
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 360 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }
              break;
          }
          break;
        case 80:
          switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value)
          {
            case 1:
              ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
            case 2:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Double density, 720 kB"; break;
                case 15:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, High density, 1200 kB"; break;
                case 18:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, High density, 1440 kB"; break;
                case 36:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Extended density, 2880 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }

              break;
          }
          break;
      }
    }

    /// <summary>
    /// Snaps sectors per track to a standard value, using the previous value kept in Tag to tell
    /// the direction. Going up it moves 10–14 to 15, 16–17 to 18 and 19–36 to 36; going down it
    /// moves 9–14 to 9, 15–17 to 15 and 18–35 to 18. For example, 9→10 gives 15, 15→14 gives 9 and
    /// 36→35 gives 18. A null Tag converts to 0, so that change counts as upward.
    /// </summary>
    private void NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack_ValueChanged(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(Convert.ToString(Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Tag))) { return; }

      if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value > Convert.ToByte(NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Tag))
      {
        if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value == 8M)
        {
          NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8M;
        }
        else
        if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value == 9M)
        {
          NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9M;
        }
        else
        if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value >= 10M && NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value <= 14M)
        {
          // Setting Value here raises this handler again. That nested call sees 15, which falls in
          // no range, so it only records 15 and recomputes before the outer call continues.
          NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 15M;
        }
        else
        if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value >= 16M && NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value <= 17M)
        {
          NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 18M;
        }
        else
        if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value >= 19M && NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value <= 36M)
        {
          NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 36M;
        }
      }
      else
      if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value == 8M)
      {
        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8M;
      }
      else
      if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value >= 9M && NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value <= 14M)
      {
        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9M;
      }
      else
      if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value >= 15M && NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value <= 17M)
      {
        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 15M;
      }
      else
      if (NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value >= 18M && NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value <= 35M)
      {
        NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 18M;
      }

      // The stored value becomes the reference for the direction check on the next change.
      NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Tag = NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value;
      NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value = NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize.Value;

      switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value)
      {
        case 40:
          switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value)
          {
            case 1:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 8:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 160 kB"; break;
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 180 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }
              break;
            case 2:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 8:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 320 kB"; break;
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 360 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }
              break;
          }
          break;
        case 80:
          switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value)
          {
            case 1:
              ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
            case 2:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Double density, 720 kB"; break;
                case 15:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, High density, 1200 kB"; break;
                case 18:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, High density, 1440 kB"; break;
                case 36:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Extended density, 2880 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }

              break;
          }
          break;
      }
    }

    /// <summary>
    /// Snaps the track count to 40 or 80 by direction: any increase over the value in Tag gives 80,
    /// and any other change gives 40. For example, 40→41 gives 80 and 80→79 gives 40. The nested
    /// event raised by this assignment finds nothing further to change.
    /// </summary>
    private void NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks_ValueChanged(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty(Convert.ToString(Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Tag))) { return; }

      if (NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value > Convert.ToByte(NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Tag))
      {
        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80M;
      }
      else
      {
        NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40M;
      }

      NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Tag = NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value;
      NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value = NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize.Value;

      switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value)
      {
        case 40:
          switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value)
          {
            case 1:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 8:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 160 kB"; break;
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 180 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }

              break;
            case 2:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 8:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 320 kB"; break;
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 360 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }

              break;
          }
          break;
        case 80:
          switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value)
          {
            case 1:
              ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
            case 2:
              switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value)
              {
                case 9:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Double density, 720 kB"; break;
                case 15:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, High density, 1200 kB"; break;
                case 18:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, High density, 1440 kB"; break;
                case 36:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Extended density, 2880 kB"; break;
                default:
                  ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format"; break;
              }

              break;
          }
          break;
      }
    }

    /// <summary>
    /// Recomputes the hard-disk image size unless the size label's Tag is non-empty; a null Tag
    /// counts as empty here. For example, 1024 × 16 × 63 × 512 = 528482304 bytes.
    /// </summary>
    private void NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders_ValueChanged(object sender, EventArgs e)
    {
      if (!string.IsNullOrEmpty((string)Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag)) { return; }

      NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value = NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value;
    }
  }
}
