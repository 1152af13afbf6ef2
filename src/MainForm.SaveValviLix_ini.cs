/*
 * Turns the main form's options and layout into a flat list of Key=Value lines and writes them to
 * ValviLix.ini in the application directory. SaveValviLix_ini reads checkboxes, radio buttons,
 * menu items, splitters, grid columns, window bounds and several form fields in a fixed order,
 * appending each line to one growing string. While building that string, it may push the chosen
 * list font and icon sizes back onto the live controls and rebuild the affected lists. The
 * finished text goes to Saver_ForTextFiles. That method moves any existing file aside under a
 * .temp name, writes the new text as UTF-8 or Encoding.Default, and deletes the .temp copy once
 * the write succeeds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace ValviLix
{
    public partial class MainForm : myForm
    {

        /// <summary>
        /// Builds the whole ValviLix.ini as "Key=Value" lines and writes it through
        /// Saver_ForTextFiles. It also applies the list font and icon sizes to the live controls as
        /// a side effect, unless the form is closing. Default.ini and Information.ini are saved
        /// whatever the outcome, and the return value reports only ValviLix.ini.
        /// </summary>
        private bool SaveValviLix_ini()
        {
            // Starts as true and becomes false only in the branch where Saver_ForTextFiles reports
            // failure, so it carries the method's result.
            bool ValviLix_dot_ini_savedOK = true;
            // Starts as null; C# string concatenation treats a null operand as empty, so the first
            // append yields just "UseSkinnedControls=..." with no leading text.
            string StringToWriteOnFile = null;
            // Scratch value reused for every numeric view code below; each block resets it to
            // empty before use so a code from one block cannot leak into the next.
            string stringValue = string.Empty;
            
            //STORE THE THEMES STATUSES
            StringToWriteOnFile = StringToWriteOnFile + "UseSkinnedControls=" + checkBox_OPTIONS_Themes_UseSkinOnControls.Checked.ToString() + System.Environment.NewLine;
            // SelectedItem is an object, so concatenation calls its ToString; with no theme
            // selected the value is null and the line is written as "Theme=" with nothing after
            // it.
            StringToWriteOnFile = StringToWriteOnFile + "Theme=" + listBox_OPTIONS_Themes.SelectedItem + System.Environment.NewLine;

            // The same null rule applies here: with no language selected, the line is written as
            // "Language=" with an empty value.
            StringToWriteOnFile = StringToWriteOnFile + "Language=" + this.ListBox_OPTIONS_Languages.SelectedItem + System.Environment.NewLine;

            // STORE THE BOOLEANS (TRUE/FALSE) STATUSES OF THE CHECKBOXES
            Dialog_DOSBoxWasNotFound DOSBoxWasNotFoundReport = Dialog_DOSBoxWasNotFound.dialog_DOSBoxWasNotFoundRef;
            // Reads the checkbox through the static dialog_DOSBoxWasNotFoundRef instance, so that
            // reference must already be set when this method runs, or the property access throws.
            StringToWriteOnFile = StringToWriteOnFile + "DoNotShowDialogDOSBoxPathIsMissing=" + DOSBoxWasNotFoundReport.CheckBox1.Checked.ToString() + System.Environment.NewLine;
            // The directory text boxes are written exactly as typed, with no trimming, quoting or
            // path normalisation.
            StringToWriteOnFile = StringToWriteOnFile + "DOSBoxDirectory=" + this.TextBox_OPTIONS_ApplicationPaths_DosBoxDirectory.Text + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "DefaultGameDirectory=" + this.TextBox_OPTIONS_ApplicationPaths_DefaultGameDirectory.Text + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "FreeDosDirectory=" + this.TextBox_OPTIONS_ApplicationPaths_FreeDosDirectory.Text + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "CapturesDirectory=" + this.TextBox_OPTIONS_ApplicationPaths_CapturesDirectory.Text + System.Environment.NewLine;
            // Convert.ToString on a bool gives "True" or "False", and ToLower turns it into "true"
            // or "false"; most other boolean keys in this file keep the capitalised form, so the
            // file mixes both casings.
            StringToWriteOnFile = StringToWriteOnFile + "UseRelativePathsToApplicationDirectory=" + System.Convert.ToString(this.CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked).ToLower() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "UseRelativePathsToGameDirectory=" + System.Convert.ToString(this.CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked).ToLower() + System.Environment.NewLine;
            // Each checked radio button appends its own ReadmeViewerType line, 1, 2 or 3; if none
            // of the three is checked, the key is left out of the file entirely.
            if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType=1" + System.Environment.NewLine;
            }
            if (this.RadioButton_OPTIONS_ReadmeViewer_UseNotepad.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType=2" + System.Environment.NewLine;
            }
            if (this.RadioButton_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType=3" + System.Environment.NewLine;
            }
            // Records whether the fallback for file types with no associated program is switched
            // on; the fallback's choice follows as a separate key.
            StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType1_IfNoAssociatedProgramExistsChecked=" + System.Convert.ToString(this.CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Checked).ToLower() + System.Environment.NewLine;
            // Same pattern as ReadmeViewerType: 1 opens as a text file, 2 uses Notepad, 3 uses the
            // custom program, and the key is missing when none is checked.
            if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENASATEXTFILE.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType1_IfNoAssociatedProgramExists=1" + System.Environment.NewLine;
            }
            if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENWITHNOTEPAD.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType1_IfNoAssociatedProgramExists=2" + System.Environment.NewLine;
            }
            if (this.RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENWITHCUSTOMPROGRAM.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType1_IfNoAssociatedProgramExists=3" + System.Environment.NewLine;
            }
            // The custom viewer path is saved whether or not viewer type 3 is selected, so it
            // survives switching to another type and back.
            StringToWriteOnFile = StringToWriteOnFile + "ReadmeViewerType3_ProgramPathName=" + this.TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "EnableDos4GWDetection=" + this.CheckBox_OPTIONS_AdvancedOptions_EnableDos4GWDetection.Checked.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "MinimizeValviLixBeforeLaunching=" + this.CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix.Checked.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "SaveProfilesBeforeLaunching=" + this.CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "SearchForPicturesSoundsAndVideosInSubfoldersToo=" + this.CheckBox_OPTIONS_AdvancedOptions_SearchForPicturesSoundsAndVideosInSubfoldersToo.Checked.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "CycleScreenshots=" + this.CheckBox_OPTIONS_AdvancedOptions_CycleScreenshots.Checked.ToString() + System.Environment.NewLine;
            // Value is a decimal concatenated with the current culture's formatting, so a
            // fractional value would use that culture's decimal separator, unlike the splitter
            // ratios below.
            StringToWriteOnFile = StringToWriteOnFile + "CycleScreenshotsTime=" + this.NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Value + System.Environment.NewLine;
            // STORE SPLITTERS STATUSES
            StringToWriteOnFile = StringToWriteOnFile + "Splitter1_Ratio=" + mySplitter1.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            // bool.ToString gives "True" or "False"; each of the eleven splitters contributes one
            // Ratio line and one Collapsed line in this same pattern.
            StringToWriteOnFile = StringToWriteOnFile + "Splitter1_Collapsed=" + mySplitter1.splitterIsDocked.ToString() + System.Environment.NewLine;

            // Splitters 2 to 11 repeat the pair for splitter 1; the key number matches the field
            // number, so renaming or reordering them changes which stored value each splitter
            // reads back.
            StringToWriteOnFile = StringToWriteOnFile + "Splitter2_Ratio=" + mySplitter2.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter2_Collapsed=" + mySplitter2.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter3_Ratio=" + mySplitter3.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter3_Collapsed=" + mySplitter3.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter4_Ratio=" + mySplitter4.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter4_Collapsed=" + mySplitter4.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter5_Ratio=" + mySplitter5.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter5_Collapsed=" + mySplitter5.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter6_Ratio=" + mySplitter6.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter6_Collapsed=" + mySplitter6.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter7_Ratio=" + mySplitter7.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter7_Collapsed=" + mySplitter7.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter8_Ratio=" + mySplitter8.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter8_Collapsed=" + mySplitter8.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter9_Ratio=" + mySplitter9.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter9_Collapsed=" + mySplitter9.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter10_Ratio=" + mySplitter10.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter10_Collapsed=" + mySplitter10.splitterIsDocked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "Splitter11_Ratio=" + mySplitter11.splitterDistanceRatio.ToString(CultureInfo.InvariantCulture) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Splitter11_Collapsed=" + mySplitter11.splitterIsDocked.ToString() + System.Environment.NewLine;

            //STORE LIST ITEMS OPTIONS
            StringToWriteOnFile = StringToWriteOnFile + "View_ShowGridInDetails=" + this.ToolStripMenuItem_MAIN_View_ShowGridInDetails.Checked.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "View_ShowIconsInDetails=" + this.ToolStripMenuItem_MAIN_View_ShowIconsInDetails.Checked.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "View_ShowLineNumbersInDetails=" + this.ToolStripMenuItem_MAIN_showLineNumbersInDetails.Checked.ToString() + System.Environment.NewLine;
            // 1= Large icons, 2= Details, 3= Tile
            if (this.ToolStripMenuItem_MountedDrivesView_LargeIcons.Checked == true)
            {
                // The checks run in order and later ones overwrite earlier ones, so if Details and
                // Tile were both checked the value would be "3"; if none is checked, the empty
                // initial value is written.
                stringValue = "1";
            }
            if (this.ToolStripMenuItem_MountedDrivesView_Details.Checked == true)
            {
                stringValue = "2";
            }
            if (this.ToolStripMenuItem_MountedDrivesView_Tile.Checked == true)
            {
                stringValue = "3";
            }

            // Writes the mounted-drives view code chosen above, which may be empty if none of its
            // three menu items is checked.
            StringToWriteOnFile = StringToWriteOnFile + "View_MOUNTEDDRIVESLIST=" + stringValue + System.Environment.NewLine;
            // 1= Icons, 2= Details, 3= Thumbnails, 4= Tile
            stringValue = string.Empty;
            if (this.ToolStripMenuItem_MAIN_View_Icons.Checked == true)
            {
                stringValue = "1";
            }
            if (this.ToolStripMenuItem_MAIN_View_Details.Checked == true)
            {
                stringValue = "2";
            }
            if (this.ToolStripMenuItem_MAIN_View_Thumbnails.Checked == true)
            {
                stringValue = "3";
            }
            if (this.ToolStripMenuItem_MAIN_View_Tile.Checked == true)
            {
                stringValue = "4";
            }

            // Main list codes run 1 to 4 (Icons, Details, Thumbnails, Tile), a different set from
            // the mounted-drives codes, even where the numbers coincide.
            StringToWriteOnFile = StringToWriteOnFile + "View_MAINLIST=" + stringValue + System.Environment.NewLine;
            stringValue = string.Empty;
            // Gallery codes use a fourth mapping: 1 is List rather than Icons, then 2 Details, 3
            // Thumbnails and 4 Tile.
            if (this.ToolStripMenuItem_GALLERY_View_List.Checked == true)
            {
                stringValue = "1";
            }
            if (this.ToolStripMenuItem_GALLERY_View_Details.Checked == true)
            {
                stringValue = "2";
            }
            if (this.ToolStripMenuItem_GALLERY_View_Thumbnails.Checked == true)
            {
                stringValue = "3";
            }
            if (this.ToolStripMenuItem_GALLERY_View_Tile.Checked == true)
            {
                stringValue = "4";
            }

            StringToWriteOnFile = StringToWriteOnFile + "View_GALLERY=" + stringValue + System.Environment.NewLine;
            stringValue = string.Empty;
            // Explorer codes differ again: 1 Icons, 2 List, 3 Details, with no Thumbnails or Tile
            // option; the value is saved under the key View_BROWSER.
            if (this.ToolStripMenuItem_EXPLORER_View_Icons.Checked == true)
            {
                stringValue = "1";
            }
            if (this.ToolStripMenuItem_EXPLORER_View_List.Checked == true)
            {
                stringValue = "2";
            }
            if (this.ToolStripMenuItem_EXPLORER_View_Details.Checked == true)
            {
                stringValue = "3";
            }

            StringToWriteOnFile = StringToWriteOnFile + "View_BROWSER=" + stringValue + System.Environment.NewLine;
            stringValue = string.Empty;
            
            // TAKE INFO ABOUT FORM ON SIZE, POSITION AND WINDOWS STATE
            // 1= NORMAL STATE (windowed), 2=Maximized
            if (this.IsMaximized == true)
            {
                stringValue = "2";
            }
            else
            {
                stringValue = "1";
            }

            StringToWriteOnFile = StringToWriteOnFile + "WindowState=" + stringValue + System.Environment.NewLine;
            // RestoreBounds is the window's normal-state rectangle, so a maximized or minimized
            // form still records its windowed width and height rather than the screen-filling or
            // hidden size.
            StringToWriteOnFile = StringToWriteOnFile + "Form_SizeX=" + this.RestoreBounds.Width + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Form_SizeY=" + this.RestoreBounds.Height + System.Environment.NewLine;
            // Position comes from RestoreBounds when maximized or minimized and from Location
            // otherwise; a minimized form's Location does not give its on-screen place, which is
            // why that case uses RestoreBounds.
            StringToWriteOnFile = StringToWriteOnFile + "FormPositionX=" + (this.IsMaximized ? this.RestoreBounds.X : this.WindowState == FormWindowState.Minimized ? this.RestoreBounds.X : this.Location.X) + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "FormPositionY=" + (this.IsMaximized ? this.RestoreBounds.Y : this.WindowState == FormWindowState.Minimized ? this.RestoreBounds.Y : this.Location.Y) + System.Environment.NewLine;

            // Runs before the column loop so the DisplayIndex and Visible values written below are
            // read after this method has applied its changes to the grid.
            ApplyColumnsSortingVisibility();
            // Only columns 2, 3, 10 and 14 to 22 are stored, addressed by position in the Columns
            // collection; the grid must have at least 23 columns or these indexers throw.
            StringToWriteOnFile = StringToWriteOnFile + "Column2DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[2].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column2Visible=" + this.DataGridView_MAIN_LIST.Columns[2].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column3DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[3].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column3Visible=" + this.DataGridView_MAIN_LIST.Columns[3].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column10DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[10].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column10Visible=" + this.DataGridView_MAIN_LIST.Columns[10].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column14DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[14].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column14Visible=" + this.DataGridView_MAIN_LIST.Columns[14].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column15DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[15].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column15Visible=" + this.DataGridView_MAIN_LIST.Columns[15].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column16DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[16].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column16Visible=" + this.DataGridView_MAIN_LIST.Columns[16].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column17DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[17].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column17Visible=" + this.DataGridView_MAIN_LIST.Columns[17].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column18DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[18].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column18Visible=" + this.DataGridView_MAIN_LIST.Columns[18].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column19DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[19].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column19Visible=" + this.DataGridView_MAIN_LIST.Columns[19].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column20DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[20].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column20Visible=" + this.DataGridView_MAIN_LIST.Columns[20].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column21DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[21].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column21Visible=" + this.DataGridView_MAIN_LIST.Columns[21].Visible.ToString() + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column22DisplayIndex=" + this.DataGridView_MAIN_LIST.Columns[22].DisplayIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Column22Visible=" + this.DataGridView_MAIN_LIST.Columns[22].Visible.ToString() + System.Environment.NewLine;
            // Written through default ToString, so the value lands in the file exactly as its type
            // prints it.
            StringToWriteOnFile = StringToWriteOnFile + "FirstDisplayedProfileIndex=" + FirstDisplayedProfileIndex + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "MobyGamesAddress=" + MobyGames.Address + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "UseFirstImageFromCapturesDirectory=" + this.checkBox_OPTIONS_AdvancedOptions_UseFirstImageFromCapturesDirectory.Checked.ToString() + System.Environment.NewLine;

            // The font size is saved first, so the file gets the chosen value even when it is not
            // applied to the controls below.
            StringToWriteOnFile = StringToWriteOnFile + "Lists_FontSize=" + this.NumericUpDown_OPTIONS_Lists_FontSize.Value + System.Environment.NewLine;
            // Keeps the grid's current font family and only changes the size, always with
            // FontStyle.Regular; the object is built even when the condition below does not apply
            // it.
            Font newFont = new Font(this.DataGridView_MAIN_LIST.Font.Name, (float)this.NumericUpDown_OPTIONS_Lists_FontSize.Value, FontStyle.Regular);
            // Compares the up-down value to the grid font size cast to decimal, so an 8.25 font
            // with the control set to 8 counts as different and is replaced; the non-short-circuit
            // & evaluates both sides, and nothing is applied while the form is closing.
            if (this.NumericUpDown_OPTIONS_Lists_FontSize.Value != (decimal)this.DataGridView_MAIN_LIST.Font.Size & FormIsClosing == false)
            {
                // The same Font instance is shared by all seven list controls, so they always end
                // up at one size.
                this.DataGridView_MAIN_LIST.Font = newFont;
                this.ListView_MAIN_LIST.Font = newFont;
                this.ListView_PROFILE_DRIVES_ListOfMountedDrives.Font = newFont;
                this.ListView_GALLERY_Pictures.Font = newFont;
                this.ListView_GALLERY_Sounds.Font = newFont;
                this.ListView_GALLERY_Videos.Font = newFont;
                this.ListView_EXPLORER_FolderFiles.Font = newFont;
            }

            // The four icon and thumbnail sizes are saved unconditionally; whether they are
            // applied to the controls is decided separately below.
            StringToWriteOnFile = StringToWriteOnFile + "Lists_SmallIconSize=" + this.NumericUpDown_OPTIONS_Lists_SmallIconSize.Value + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Lists_LargeIconSize=" + this.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Lists_ThumbnailSizeX=" + this.NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value + System.Environment.NewLine;
            StringToWriteOnFile = StringToWriteOnFile + "Lists_ThumbnailSizeY=" + this.NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value + System.Environment.NewLine;
            // Tabs are compared by Name, so the lists are only resized when the Settings tab is
            // not the one showing and the form is not closing; otherwise the new sizes take effect
            // on a later save.
            if (this.TabControl_MAIN.SelectedTab.Name != this.TabPage_SETTINGS.Name & FormIsClosing == false)
            {
                // The mapping is crossed: the grid row height follows the small-icon setting, the
                // small image list follows the large-icon setting, and the large image list
                // follows the thumbnail X and Y; the | operator evaluates all four tests, and any
                // mismatch triggers the rebuild.
                if ((decimal)this.DataGridView_MAIN_LIST.RowTemplate.Height != this.NumericUpDown_OPTIONS_Lists_SmallIconSize.Value | (decimal)this.ImageList_MAIN_List_Small.ImageSize.Height != this.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value | (decimal)this.ImageList_MAIN_List_Large.ImageSize.Height != this.NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value | (decimal)this.ImageList_MAIN_List_Large.ImageSize.Width != this.NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value)
                {
                    // All three sizes are set together even if only one differed, so after this
                    // block every one of them matches its setting.
                    this.DataGridView_MAIN_LIST.RowTemplate.Height = (int)this.NumericUpDown_OPTIONS_Lists_SmallIconSize.Value;
                    this.ImageList_MAIN_List_Small.ImageSize = new Size((int)this.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value, (int)this.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value);
                    this.ImageList_MAIN_List_Large.ImageSize = new Size((int)this.NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value, (int)this.NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value);
                    // Rows and both image lists are emptied before MainListItems runs, so that
                    // call starts from an empty grid with images at the new sizes.
                    this.DataGridView_MAIN_LIST.Rows.Clear();
                    this.ImageList_MAIN_List_Small.Images.Clear();
                    this.ImageList_MAIN_List_Large.Images.Clear();
                    MainListItems();
                }
                // Explorer image list 1 follows the small-icon size and list 2 the large-icon
                // size; they are checked separately from the main list, so either block can run
                // without the other.
                if ((decimal)this.ImageList_EXPLORER_1.ImageSize.Height != this.NumericUpDown_OPTIONS_Lists_SmallIconSize.Value | (decimal)this.ImageList_EXPLORER_2.ImageSize.Height != this.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value)
                {
                    this.ImageList_EXPLORER_1.ImageSize = new Size((int)this.NumericUpDown_OPTIONS_Lists_SmallIconSize.Value, (int)this.NumericUpDown_OPTIONS_Lists_SmallIconSize.Value);
                    this.ImageList_EXPLORER_2.ImageSize = new Size((int)this.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value, (int)this.NumericUpDown_OPTIONS_Lists_LargeIconSize.Value);
                    // The explorer images are emptied before TreeView_EXPLORER_ScanForAllDrives
                    // runs, so that scan runs against image lists with no images at the old size.
                    this.ImageList_EXPLORER_1.Images.Clear();
                    this.ImageList_EXPLORER_2.Images.Clear();
                    TreeView_EXPLORER_ScanForAllDrives();
                }
            }

            // Saved regardless of the menu's state at the moment, as plain "True" or "False".
            StringToWriteOnFile = StringToWriteOnFile + "AutoHideCommentMenu=" + this.ToolStripMenuItem_MAIN_Comment_Options_AutoHideMenu.Checked.ToString() + System.Environment.NewLine;

            // Each menu strip is tested against all four panels of its container and a line is
            // added for every panel that contains it; a strip in none of them, such as one docked
            // in the content area, leaves its key out of the file.
            if (this.ToolStripContainer_MAINLIST.LeftToolStripPanel.Contains(this.MenuStrip_MAIN))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuListPosition=Left" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_MAINLIST.TopToolStripPanel.Contains(this.MenuStrip_MAIN))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuListPosition=Top" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_MAINLIST.BottomToolStripPanel.Contains(this.MenuStrip_MAIN))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuListPosition=Bottom" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_MAINLIST.RightToolStripPanel.Contains(this.MenuStrip_MAIN))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuListPosition=Right" + System.Environment.NewLine;
            }

            // The profile, gallery, wizard, settings, explorer and groups menus repeat the same
            // four-panel test; the explorer menu is saved under MenuBrowserPosition.
            if (this.ToolStripContainer_PROFILE.LeftToolStripPanel.Contains(this.MenuStrip_PROFILE))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuProfilePosition=Left" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_PROFILE.TopToolStripPanel.Contains(this.MenuStrip_PROFILE))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuProfilePosition=Top" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_PROFILE.BottomToolStripPanel.Contains(this.MenuStrip_PROFILE))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuProfilePosition=Bottom" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_PROFILE.RightToolStripPanel.Contains(this.MenuStrip_PROFILE))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuProfilePosition=Right" + System.Environment.NewLine;
            }

            if (this.ToolStripContainer_GALLERY.LeftToolStripPanel.Contains(this.MenuStrip_GALLERY))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGalleryPosition=Left" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_GALLERY.TopToolStripPanel.Contains(this.MenuStrip_GALLERY))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGalleryPosition=Top" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_GALLERY.BottomToolStripPanel.Contains(this.MenuStrip_GALLERY))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGalleryPosition=Bottom" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_GALLERY.RightToolStripPanel.Contains(this.MenuStrip_GALLERY))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGalleryPosition=Right" + System.Environment.NewLine;
            }

            if (this.ToolStripContainer_WIZARD.LeftToolStripPanel.Contains(this.MenuStrip_WIZARD))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuWizardPosition=Left" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_WIZARD.TopToolStripPanel.Contains(this.MenuStrip_WIZARD))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuWizardPosition=Top" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_WIZARD.BottomToolStripPanel.Contains(this.MenuStrip_WIZARD))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuWizardPosition=Bottom" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_WIZARD.RightToolStripPanel.Contains(this.MenuStrip_WIZARD))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuWizardPosition=Right" + System.Environment.NewLine;
            }

            if (this.ToolStripContainer_SETTINGS.LeftToolStripPanel.Contains(this.MenuStrip_SETTINGS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuSettingsPosition=Left" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_SETTINGS.TopToolStripPanel.Contains(this.MenuStrip_SETTINGS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuSettingsPosition=Top" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_SETTINGS.BottomToolStripPanel.Contains(this.MenuStrip_SETTINGS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuSettingsPosition=Bottom" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_SETTINGS.RightToolStripPanel.Contains(this.MenuStrip_SETTINGS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuSettingsPosition=Right" + System.Environment.NewLine;
            }

            if (this.ToolStripContainer_EXPLORER.LeftToolStripPanel.Contains(this.MenuStrip_EXPLORER))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuBrowserPosition=Left" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_EXPLORER.TopToolStripPanel.Contains(this.MenuStrip_EXPLORER))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuBrowserPosition=Top" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_EXPLORER.BottomToolStripPanel.Contains(this.MenuStrip_EXPLORER))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuBrowserPosition=Bottom" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_EXPLORER.RightToolStripPanel.Contains(this.MenuStrip_EXPLORER))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuBrowserPosition=Right" + System.Environment.NewLine;
            }

            if (this.ToolStripContainer_Groups.LeftToolStripPanel.Contains(this.MenuStrip_GROUPS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGroupsPosition=Left" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_Groups.TopToolStripPanel.Contains(this.MenuStrip_GROUPS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGroupsPosition=Top" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_Groups.BottomToolStripPanel.Contains(this.MenuStrip_GROUPS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGroupsPosition=Bottom" + System.Environment.NewLine;
            }
            if (this.ToolStripContainer_Groups.RightToolStripPanel.Contains(this.MenuStrip_GROUPS))
            {
                StringToWriteOnFile = StringToWriteOnFile + "MenuGroupsPosition=Right" + System.Environment.NewLine;
            }

            // Stored as the field prints through ToString; the sort direction is kept separately
            // in the next key.
            StringToWriteOnFile = StringToWriteOnFile + "MainListCurrentlySortedColumn=" + this.MainListCurrentlySortedColumn + System.Environment.NewLine;

            // Anything other than a checked Descending item is saved as Ascending, so the key is
            // always present with one of those two values.
            if (this.ToolStripMenuItem_MAIN_SortBy_Descending.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "MainListSortOrder=Descending" + System.Environment.NewLine;
            }
            else
            {
                StringToWriteOnFile = StringToWriteOnFile + "MainListSortOrder=Ascending" + System.Environment.NewLine;
            }
            // The same radio button also picks the encoding passed to Saver_ForTextFiles below, so
            // FilesEncoding always names the encoding this file itself is written in.
            if (this.RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked == true)
            {
                StringToWriteOnFile = StringToWriteOnFile + "FilesEncoding=UTF-8" + System.Environment.NewLine;
            }
            else
            {
                StringToWriteOnFile = StringToWriteOnFile + "FilesEncoding=Default" + System.Environment.NewLine;
            }

            StringToWriteOnFile = StringToWriteOnFile + "ActiveGroup=" + ActiveGroup + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "CenterDOSBox=" + this.checkBox_OPTIONS_AdvancedOptions_CenterDOSBox.Checked.ToString() + System.Environment.NewLine;
            // Written as "True" or "False" like the other advanced checkboxes, even though the
            // earlier path options use lower case.
            StringToWriteOnFile = StringToWriteOnFile + "AutoSaveOptions=" + this.CheckBox_OPTIONS_AutoSaveOptions.Checked.ToString() + System.Environment.NewLine;

            StringToWriteOnFile = StringToWriteOnFile + "ShowCloseDosboxShortcutWhenProfileStarts=" + ShowCloseDosboxShortcutWhenProfileStarts.ToString() + System.Environment.NewLine;


            // WRITE THE INFO TO THE FILE
            bool AfileSavedCorrectly;
            // The path is built by appending "\\ValviLix.ini" directly to ApplicationDirectory, so
            // that value is expected without a trailing separator.
            AfileSavedCorrectly = Saver_ForTextFiles(ApplicationDirectory + "\\ValviLix.ini", StringToWriteOnFile, FileIsHTML_UTF8: this.RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked);
            // Default.ini and Information.ini are always written after ValviLix.ini, in that
            // order, and their own results are not checked here.
            if (AfileSavedCorrectly == true)
            {
                SaveDefault_ini();
                SaveInformation_ini();
                ValviLix_dot_ini_savedOK = true;
            }
            else
            {
                SaveDefault_ini();
                SaveInformation_ini();
                // The assignment expression evaluates to false, so this both records the failure
                // and returns it.
                return ValviLix_dot_ini_savedOK = false;
            }
            return ValviLix_dot_ini_savedOK;
        }
        /// <summary>
        /// Writes StringToSave to PathFileName in a way that keeps the old content. An existing
        /// file is first renamed to a .temp file, then the new text is written, and the .temp copy
        /// is deleted only after the write succeeds. If the write throws, the method returns false
        /// and the previous content remains in the .temp file.
        /// </summary>
        private bool Saver_ForTextFiles(string PathFileName, string StringToSave, bool FileIsHTML_UTF8 = false)
        {
            // Stays empty when no file exists yet; the later File.Delete of an empty path then
            // throws an ArgumentException, which the inner catch swallows.
            string FullPathFileNameForZeroSizeFile = string.Empty;
            if (File.Exists(PathFileName))
            {
                try
                {
                    // The .temp name is whatever GetFileNamePathWithoutFileNameExtension returns
                    // with ".temp" appended; it is assigned before the move, so a failed move
                    // still leaves it set.
                    FullPathFileNameForZeroSizeFile = GetFileNamePathWithoutFileNameExtension(PathFileName) + ".temp";
                    // File.Move throws if the destination already exists; the empty catch then
                    // lets the write go ahead over the original in place, and the delete below
                    // removes the existing .temp file.
                    File.Move(PathFileName, FullPathFileNameForZeroSizeFile);
                }
                catch
                {
                }
            }
            try
            {
                System.Text.Encoding FileEncoding;
                // Encoding.UTF8 makes File.WriteAllText emit a byte-order mark at the start of the
                // file; Encoding.Default writes with the platform's default encoding and has no
                // such mark.
                if (FileIsHTML_UTF8 == true)
                {
                    FileEncoding = System.Text.Encoding.UTF8;
                }
                else
                {
                    FileEncoding = System.Text.Encoding.Default;
                }
                // WriteAllText creates or truncates the target, so when the earlier move succeeded
                // this always creates a new file at the original path.
                File.WriteAllText(PathFileName, StringToSave, FileEncoding);
                try
                {
                    // Any error here, including the empty path when no file existed before, is
                    // ignored, so a leftover .temp never turns a successful write into a false
                    // result.
                    File.Delete(FullPathFileNameForZeroSizeFile);
                }
                catch
                {
                }
                // True means only that WriteAllText completed; it says nothing about whether the
                // rename or the cleanup of the .temp file worked.
                return true;
            }
            catch
            {
                // Any exception from choosing the encoding or writing the file ends here, with no
                // detail passed to the caller beyond false.
                return false;
            }
        }

    }
}
