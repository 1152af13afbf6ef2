/*
 * Loads the program's saved settings at start-up and applies them to fields, menus, lists,
 * splitters and the main window of the form. It first makes sure the application, language and
 * theme folders exist. It copies each bundled language file, theme file and default settings file
 * from the resources if that file is absent, and never overwrites one that is already there. It
 * then chooses UTF-8 or Encoding.Default for the settings file and reads it one line at a time
 * through a goto loop, passing each recognised key to its own branch. Several branches call other
 * form methods such as applyTheme, ApplyTranslation, ChangeView_ListView_MAIN_LIST and
 * MAIN_LIST_SortBy. After the loop it resizes image lists and row height when the loaded sizes
 * differ, sets the window bounds and scans drives. If a DOSBox folder was picked in the
 * missing-path dialog, it also loads the default and information data and writes the settings
 * back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm : myForm
    {

        /// <summary>
        /// Reads ValviLix.ini line by line and applies each known key to fields and controls.
        /// Before reading, it installs any missing language, theme and settings files from embedded
        /// resources. Keys are matched by prefix, so the order of lines in the file matters where
        /// one key depends on another.
        /// </summary>
        private void ProgramInitialization_ValviLix_ini()
        {
            // Compared with the result of FileIsEncodedInUTF8 below, so UTF-8 is chosen only when
            // that check returns true. Any other file is read with Encoding.Default.
            const bool UseUTF8BecauseAllValuesInValviLixIniAreInUTF8OrANSI = true;
            // Holds the current line exactly as ReadLine returned it, surrounding spaces included.
            // Most branches cut their value from this copy, not from the trimmed one.
            string TemporaryVariable = string.Empty;
            // Trimmed copy of the current line, used for every key test. Most branches take the
            // value from TemporaryVariable by counting characters from its right end, which gives
            // the same text as long as the key starts the line. The Theme, Language, both DOSBox
            // and DefaultGameDirectory branches take the value from this trimmed copy instead.
            string VarTemporary = string.Empty;
            // Scratch holder for the value of the key being handled. Most branches set it back to
            // null when they are done, so a value is never left over for the next line's branch.
            string saveTemporaryVariable = null;
            // Becomes true only when the missing-DOSBox dialog is closed with OK. It is the single
            // condition for the reload-and-save block at the end of the method.
            bool DosBoxPathWasNotFound = false;
            // Raw text of the stored "do not show" choice. It stays empty when the key is absent,
            // and an empty value lets the DOSBox branch show its dialog.
            string DoNotShowDialogDosBoxPathIsMissing = string.Empty;
            // Set only by WindowState=2. The form is kept in the Normal state while lines are
            // applied, so the size and position keys act on a normal window. At the end, this flag
            // decides whether the loaded bounds are applied now and what IsMaximized becomes.
            bool formIsMaximized = false;

            // The paths and their text boxes are cleared first. A key missing from the file then
            // leaves them null instead of keeping values from an earlier call of this method.
            DOSBoxDirectory = null;
            TextBox_OPTIONS_ApplicationPaths_DosBoxDirectory.Text = null;

            CapturesDirectory = null;
            TextBox_OPTIONS_ApplicationPaths_CapturesDirectory.Text = null;

            FreeDosDirectory = null;
            TextBox_OPTIONS_ApplicationPaths_FreeDosDirectory.Text = null;

            DefaultGameDirectory = null;
            TextBox_OPTIONS_ApplicationPaths_DefaultGameDirectory.Text = null;

            // Both relative-path check boxes start checked, and the UseRelativePaths keys can only
            // keep or clear them. The FreeDosDirectory and DefaultGameDirectory branches read the
            // first box, so what they see depends on whether its key came earlier in the file.
            CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked = true;

            CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked = true;

            // Encoding choice used when the file has no FilesEncoding key. A FilesEncoding line
            // with an unrecognised value selects UTF-8 instead.
            RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInDefaultCodePage.Checked = true;

            // Cleared like the directory paths. Only a ReadmeViewerType3_ProgramPathName line sets
            // the field and its text box again.
            ReadmeViewerType3_ProgramPathName = null;
            TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text = null;


            // If the directory "ApplicationDirectory" does not exist we create it
            if (!Directory.Exists(ApplicationDirectory))
            {
                // Every folder creation and file copy below swallows its own exception. A location
                // that can't be written therefore leaves start-up running without that folder or
                // file, with no message.
                try
                {
                    // ApplicationDirectory has to exist before ValviLix.ini can be written into it
                    // further down.
                    Directory.CreateDirectory(ApplicationDirectory);
                }
                catch
                {
                }
            }

            // If the directory "Languages" does not exist we create it
            if (!Directory.Exists(LanguagesDirectory))
            {
                try
                {
                    // Needed before the three language files are copied into it. If this fails,
                    // those copies fail too, and their errors are swallowed in the same way.
                    Directory.CreateDirectory(LanguagesDirectory);
                }
                catch
                {
                }
            }

            // If the file "ApplicationDirectory\Languages\English.ini" does not exist we create it
            if (!File.Exists(LanguagesDirectory + "\\" + "English.ini"))
            {
                try
                {
                    // Writes the embedded resource as raw bytes, so the file keeps exactly the
                    // bytes and encoding of the resource. This runs only when the file is absent,
                    // so a language file the user has edited is left as it is.
                    File.WriteAllBytes(LanguagesDirectory + "\\" + "English.ini", Properties.Resources.English_ini);
                }
                catch
                {
                }
            }


            // If the file "ApplicationDirectory\Languages\Slovak.ini" does not exist we create it
            if (!File.Exists(LanguagesDirectory + "\\" + "Slovak.ini"))
            {
                try
                {
                    // Same install-if-missing step for the Slovak file. Its bytes come from a
                    // separate resource and nothing here compares it with an existing copy.
                    File.WriteAllBytes(LanguagesDirectory + "\\" + "Slovak.ini", Properties.Resources.Slovak_ini);
                }
                catch
                {
                }
            }


            // If the file "ApplicationDirectory\Languages\German.ini" does not exist we create it
            if (!File.Exists(LanguagesDirectory + "\\" + "German.ini"))
            {
                try
                {
                    // Last of the bundled language files. Other files already in the language
                    // folder are neither checked nor touched by these steps.
                    File.WriteAllBytes(LanguagesDirectory + "\\" + "German.ini", Properties.Resources.German_ini);
                }
                catch
                {
                }
            }


            // If the directory "themes" does not exist we create it
            if (!Directory.Exists(themesDirectory))
            {
                try
                {
                    // The theme folder has to exist before Colors.txt and the theme .ini files are
                    // copied into it.
                    Directory.CreateDirectory(themesDirectory);
                }
                catch
                {
                }
            }

            // If the file "ApplicationDirectory\Themes\Colors.txt" does not exist we create it
            if (!File.Exists(themesDirectory + "\\" + "Colors.txt"))
            {
                try
                {
                    // Colors.txt is installed next to the themes from its own resource, only when
                    // absent, like every other file here.
                    File.WriteAllBytes(themesDirectory + "\\" + "Colors.txt", Properties.Resources.Colors);
                }
                catch
                {
                }
            }


            // Each bundled theme is installed the same way: the path is built from themesDirectory
            // plus the name, and the resource bytes are written only if the file does not exist.
            // The Theme branch later builds the same kind of path from the selected list item, so
            // a theme's name and its file name must match.
            if (!File.Exists(themesDirectory + "\\" + "Blue.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Blue.ini", Properties.Resources.Blue);
                }
                catch
                {
                }
            }

            // Classic theme file, installed only when absent.
            if (!File.Exists(themesDirectory + "\\" + "Classic.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Classic.ini", Properties.Resources.Classic);
                }
                catch
                {
                }
            }

            // Dark and Dark2 are separate files written from separate resources.
            if (!File.Exists(themesDirectory + "\\" + "Dark.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Dark.ini", Properties.Resources.Dark);
                }
                catch
                {
                }
            }

            if (!File.Exists(themesDirectory + "\\" + "Dark2.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Dark2.ini", Properties.Resources.Dark2);
                }
                catch
                {
                }
            }

            // DarkBlue, DarkBlue2 and DarkBlue3 each have their own resource. Installing one never
            // affects the others.
            if (!File.Exists(themesDirectory + "\\" + "DarkBlue.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "DarkBlue.ini", Properties.Resources.DarkBlue);
                }
                catch
                {
                }
            }

            if (!File.Exists(themesDirectory + "\\" + "DarkBlue2.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "DarkBlue2.ini", Properties.Resources.DarkBlue2);
                }
                catch
                {
                }
            }

            if (!File.Exists(themesDirectory + "\\" + "DarkBlue3.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "DarkBlue3.ini", Properties.Resources.DarkBlue3);
                }
                catch
                {
                }
            }

            // OldPaper theme file, installed only when absent.
            if (!File.Exists(themesDirectory + "\\" + "OldPaper.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "OldPaper.ini", Properties.Resources.OldPaper);
                }
                catch
                {
                }
            }

            // Olive theme file, installed only when absent.
            if (!File.Exists(themesDirectory + "\\" + "Olive.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Olive.ini", Properties.Resources.Olive);
                }
                catch
                {
                }
            }

            // Steel and Steel2 follow the same install-if-missing rule.
            if (!File.Exists(themesDirectory + "\\" + "Steel.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Steel.ini", Properties.Resources.Steel);
                }
                catch
                {
                }
            }

            if (!File.Exists(themesDirectory + "\\" + "Steel2.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Steel2.ini", Properties.Resources.Steel2);
                }
                catch
                {
                }
            }

            // System.ini matters more than the other themes. The Theme branch selects the System
            // item as its fallback, and applyTheme then loads the file named after the selected
            // item.
            if (!File.Exists(themesDirectory + "\\" + "System.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "System.ini", Properties.Resources.System);
                }
                catch
                {
                }
            }

            // Red is the last bundled theme. Theme files added by the user are left alone.
            if (!File.Exists(themesDirectory + "\\" + "Red.ini"))
            {
                try
                {
                    File.WriteAllBytes(themesDirectory + "\\" + "Red.ini", Properties.Resources.Red);
                }
                catch
                {
                }
            }


            // If the file "ApplicationDirectory\ValviLix.ini" does not exist we create it with default values
            if (!File.Exists(ApplicationDirectory + "\\ValviLix.ini"))
            {
                // Installing the default settings file when none exists means the read below
                // normally has a file to open.
                try
                {
                    // An existing ValviLix.ini is never replaced here, so the user's saved
                    // settings survive every start. Only a missing file gets the defaults from the
                    // resources.
                    File.WriteAllBytes(ApplicationDirectory + "\\" + "ValviLix.ini", Properties.Resources.ValviLix_ini);
                }
                catch
                {
                }
            }


            // Starting value only. The branch below replaces it in both cases.
            Encoding TextFileEncoding = Encoding.Default;

            // Detection runs on whatever file is now on disk: either the default just installed or
            // one saved earlier by the program.
            bool IniFileIsEncodedInUTF8 = FileIsEncodedInUTF8(ApplicationDirectory + @"\" + "ValviLix.ini");
            if (IniFileIsEncodedInUTF8 == UseUTF8BecauseAllValuesInValviLixIniAreInUTF8OrANSI)
            {
                TextFileEncoding = Encoding.UTF8;
            }
            else
            {
                TextFileEncoding = Encoding.Default;
            }

            // Loads all from the ini file.
            using (var sr = new StreamReader(ApplicationDirectory + @"\" + "ValviLix.ini", TextFileEncoding))
            {
                // An empty file skips the whole loop. The resets and defaults set above remain,
                // and control goes straight to the sizing and bounds steps after the loop.
                if (!sr.EndOfStream)
                {
                // Head of the read loop, reached by goto, with one line read per pass. A branch
                // that recognises its key jumps back here at once. Lines that match no key, and
                // the few branches without a jump, fall through to the end-of-stream test at the
                // bottom.
                Start:
                    TemporaryVariable = Convert.ToString(sr.ReadLine());
                    VarTemporary = Strings.Trim(TemporaryVariable);

                    // Skip section headers and empty lines and read next line.
                    if ((Strings.Left(VarTemporary, 1) == "[" || VarTemporary == string.Empty) && (!sr.EndOfStream))
                    {
                        goto Start;
                    }

                    // This key and the four after it, like the last three keys of the loop, are
                    // compared with exact case. The other keys are lower-cased on both sides
                    // before comparing.
                    if (Strings.Left(VarTemporary, Strings.Len("FirstDisplayedProfileIndex=")) == "FirstDisplayedProfileIndex=")
                    {
                        // FirstDisplayedProfileIndex= is 27 characters long. For the line
                        // FirstDisplayedProfileIndex=12 (29 characters), Right keeps the last 2
                        // characters, "12", and Trim removes any trailing spaces.
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("FirstDisplayedProfileIndex=")));
                        // Only stored here. The number that Strings.Val reads from the value is
                        // cast to int.
                        FirstDisplayedProfileIndex = (int)Strings.Val(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.Left(VarTemporary, Strings.Len("MobyGamesAddress=")) == "MobyGamesAddress=")
                    {
                        // Stored as text with no further check. Because of the exact-case test, a
                        // line spelled mobygamesaddress= is not recognised.
                        MobyGames.Address = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MobyGamesAddress=")));
                        goto Start;
                    }

                    if (Strings.Left(VarTemporary, Strings.Len("ShowCloseDosboxShortcutWhenProfileStarts=")) == "ShowCloseDosboxShortcutWhenProfileStarts=")
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("ShowCloseDosboxShortcutWhenProfileStarts=")));
                        // Convert.ToBoolean accepts only true or false, in any letter case. Other
                        // text makes it throw, and nothing in this method catches that.
                        ShowCloseDosboxShortcutWhenProfileStarts = Convert.ToBoolean(saveTemporaryVariable);
                        // The same value is copied into the menu item so the menu shows the loaded
                        // setting.
                        ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup.Checked = ShowCloseDosboxShortcutWhenProfileStarts;
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.Left(VarTemporary, Strings.Len("UseFirstImageFromCapturesDirectory=")) == "UseFirstImageFromCapturesDirectory=")
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("UseFirstImageFromCapturesDirectory=")));
                        // Sets the option's check box directly from the parsed boolean. No field
                        // holds a separate copy here.
                        checkBox_OPTIONS_AdvancedOptions_UseFirstImageFromCapturesDirectory.Checked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.Left(VarTemporary, Strings.Len("View_ShowLineNumbersInDetails=")) == "View_ShowLineNumbersInDetails=")
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("View_ShowLineNumbersInDetails=")));
                        // Sets only the menu item's tick. The details view reads that tick
                        // wherever it is used.
                        ToolStripMenuItem_MAIN_showLineNumbersInDetails.Checked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    // InStr returns the position of = in the key literal, here 19, which is the
                    // key's length. Left therefore takes exactly as many characters as the key
                    // has, and both sides are then lower-cased, so any letter case matches.
                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.InStr("UseSkinnedControls=", "="))) == Strings.LCase("UseSkinnedControls="))
                    {
                        // The value is cut using Len, which gives the same 19 characters as InStr
                        // above.
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("UseSkinnedControls=")));
                        checkBox_OPTIONS_Themes_UseSkinOnControls.Checked = Convert.ToBoolean(saveTemporaryVariable);
                        goto Start;
                    }

                    // Theme= has 6 characters and InStr finds = at position 6, so a line such as
                    // THEME=Dark is recognised too.
                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.InStr("Theme=", "="))) == Strings.LCase("Theme="))
                    {
                        // getThemes runs before any selection is attempted in this branch.
                        getThemes();

                        try
                        {
                            // System is selected first, as the fallback for when the theme named
                            // in the file can't be selected.
                            listBox_OPTIONS_Themes.SelectedItem = "System";
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Example: Theme=Dark has length 10 and the = is at position 6, so
                            // Right keeps the last 4 characters, "Dark". RTrim then removes
                            // trailing spaces.
                            listBox_OPTIONS_Themes.SelectedItem = Strings.RTrim(Strings.Right(VarTemporary, Strings.Len(VarTemporary) - Strings.InStr("Theme=", "=")));
                        }
                        catch
                        {
                            // If selecting the named theme throws, System is selected again. That
                            // attempt is wrapped as well, so a failure here never stops the loop.
                            try
                            {
                                listBox_OPTIONS_Themes.SelectedItem = "System";
                            }
                            catch
                            {
                            }
                        }
                        // Whichever item ends up selected names the theme file to apply. For
                        // example, Dark gives themesDirectory\Dark.ini.
                        applyTheme(themesDirectory + "\\" + (string)listBox_OPTIONS_Themes.SelectedItem + ".ini");
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.InStr("Language=", "="))) == Strings.LCase("Language="))
                    {
                        // Language lines follow the same pattern as Theme: refresh the list,
                        // select English as the fallback, then try the language named in the file.
                        GetLanguages();

                        try
                        {
                            ListBox_OPTIONS_Languages.SelectedItem = "English";

                        }
                        catch
                        {
                        }

                        try
                        {
                            // Example: Language=German has 15 characters and the = is at position
                            // 9, so Right keeps the last 6, "German".
                            string IniFileLanguage = Strings.RTrim(Strings.Right(VarTemporary, Strings.Len(VarTemporary) - Strings.InStr("Language=", "=")));
                            // An empty value leaves the choice to DetectLanguage and jumps
                            // straight to the next line, without calling ApplyTranslation in this
                            // branch.
                            if (string.IsNullOrEmpty(IniFileLanguage))
                            {
                                DetectLanguage();
                                goto Start;
                            }
                            else
                            {
                                ListBox_OPTIONS_Languages.SelectedItem = IniFileLanguage;
                            }
                        }
                        catch
                        {
                            // If selecting the named language throws, DetectLanguage is used
                            // instead. If that throws too, control falls through to
                            // ApplyTranslation with whatever item is selected, which is English
                            // when the fallback selection above succeeded.
                            try
                            {
                                DetectLanguage();
                                goto Start;
                            }
                            catch
                            {
                            }
                        }
                        // The file to load is built from the selected item. For example, German
                        // gives LanguagesDirectory\German.ini.
                        ApplyTranslation(LanguagesDirectory + "\\" + (string)ListBox_OPTIONS_Languages.SelectedItem + ".ini");
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.InStr("DoNotShowDialogDOSBoxPathIsMissing=", "="))) == Strings.LCase("DoNotShowDialogDOSBoxPathIsMissing="))
                    {
                        // Tested for "true" in the DOSBoxDirectory branch and shown in the dialog's
                        // check box, which the save writes back. It has an effect only if this line
                        // comes before DOSBoxDirectory in the file.
                        DoNotShowDialogDosBoxPathIsMissing = Strings.RTrim(Strings.Right(VarTemporary, Strings.Len(VarTemporary) - Strings.InStr("DoNotShowDialogDOSBoxPathIsMissing=", "=")));
                        // The check box in the missing-DOSBox dialog mirrors the stored choice, so
                        // the dialog shows it if it is opened.
                        Dialog_DOSBoxWasNotFound.dialog_DOSBoxWasNotFoundRef.CheckBox1.Checked = Strings.LCase(DoNotShowDialogDosBoxPathIsMissing) == "true";
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.InStr("DOSBoxDirectory=", "="))) == Strings.LCase("DOSBoxDirectory="))
                    {
                        // Taken from the trimmed line, so the value is empty when nothing follows
                        // the =.
                        DOSBoxDirectory = Strings.RTrim(Strings.Right(VarTemporary, Strings.Len(VarTemporary) - Strings.InStr("DOSBoxDirectory=", "=")));

                        // A stored path may be relative. It goes through
                        // MakePath_Full_FromPathRelativeTo_ApplicationDirectory before the
                        // existence test, so the test checks the converted path.
                        DOSBoxDirectory = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(DOSBoxDirectory);

                        // The dialog's text box starts out holding the path that was checked.
                        Dialog_DOSBoxWasNotFound.dialog_DOSBoxWasNotFoundRef.TextBox1.Text = DOSBoxDirectory;


                        // The dialog is shown only for a missing or empty folder, only while the
                        // shown-once flag is false, and only when the stored choice is not true.
                        if (!Directory.Exists(DOSBoxDirectory) || DOSBoxDirectory == string.Empty)
                        {
                            if ((!DialogDOSBoxPathHasBeenShowedWhenProgramStarted) && Strings.LCase(DoNotShowDialogDosBoxPathIsMissing) != "true")
                            {
                                // The flag is set before the dialog opens, so a later
                                // DOSBoxDirectory line, or a later call of this method, can't open
                                // it again.
                                DialogDOSBoxPathHasBeenShowedWhenProgramStarted = true;
                                // Invoke runs Close on the thread that created the splash form,
                                // and the splash is closed before the modal dialog opens.
                                SplashScreen.splashScreenRef.Invoke(new MethodInvoker(SplashScreen.splashScreenRef.Close));
                                // Modal dialog: the user either confirms a folder in TextBox1 or
                                // cancels.
                                DialogResult dialogResult = Dialog_DOSBoxWasNotFound.dialog_DOSBoxWasNotFoundRef.ShowDialog();
                                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                                {
                                    // The folder from the dialog replaces the field exactly as
                                    // typed, without the relative-to-full conversion used above.
                                    DOSBoxDirectory = Dialog_DOSBoxWasNotFound.dialog_DOSBoxWasNotFoundRef.TextBox1.Text;
                                    // Records that the settings must be written back at the end of
                                    // the method, so the chosen folder is saved.
                                    DosBoxPathWasNotFound = true;
                                    // The splash is shown again in both outcomes, because it was
                                    // closed before the dialog.
                                    ShowSplashScreen();
                                }
                                else
                                {
                                    // On cancel the field keeps the missing path, and nothing is
                                    // saved back.
                                    ShowSplashScreen();
                                }
                            }
                        }

                        // The text box shows whatever
                        // MakePathRelativeOrFull_To_ApplicationDirectory returns for the path,
                        // while the field keeps the full path.
                        TextBox_OPTIONS_ApplicationPaths_DosBoxDirectory.Text = MakePathRelativeOrFull_To_ApplicationDirectory(DOSBoxDirectory);


                        // Also set when the folder exists and no dialog was shown. Only the first
                        // DOSBoxDirectory line handled in a run can therefore show the dialog.
                        DialogDOSBoxPathHasBeenShowedWhenProgramStarted = true;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("CapturesDirectory="))) == Strings.LCase("CapturesDirectory="))
                    {
                        // CapturesDirectory= is 18 characters. The value is cut from the untrimmed
                        // line, and RTrim removes trailing spaces.
                        CapturesDirectory = Strings.RTrim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("CapturesDirectory=")));

                        // Relative values are converted to a full path before the folder is
                        // checked or created.
                        CapturesDirectory = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(CapturesDirectory);


                        // A missing captures folder is created. If that throws,
                        // ApplicationDirectory\Capture is used and created instead.
                        if (!Directory.Exists(CapturesDirectory))
                        {
                            try
                            {
                                if (!Directory.Exists(CapturesDirectory))
                                {
                                    Directory.CreateDirectory(CapturesDirectory);
                                }
                            }
                            catch // Can't create captures directory because the device may be READ ONLY.
                            {
                                try
                                {
                                    // This fallback path stays in the field even if creating it
                                    // also fails, because that failure is swallowed.
                                    CapturesDirectory = ApplicationDirectory + @"\" + "Capture";

                                    if (!Directory.Exists(CapturesDirectory))
                                    {
                                        Directory.CreateDirectory(CapturesDirectory);
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        // The text box shows the final path, which may be the fallback rather than
                        // the configured one.
                        TextBox_OPTIONS_ApplicationPaths_CapturesDirectory.Text = MakePathRelativeOrFull_To_ApplicationDirectory(CapturesDirectory);
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("FreeDosDirectory="))) == Strings.LCase("freedosdirectory="))
                    {
                        // The value is cut from the untrimmed line. The key test compares two
                        // lower-cased strings, so any letter case matches.
                        FreeDosDirectory = Strings.RTrim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("FreeDosDirectory=")));

                        FreeDosDirectory = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(FreeDosDirectory);

                        // The check box is read as it is at this point: checked by default, or
                        // cleared by an earlier UseRelativePathsToApplicationDirectory line.
                        if (CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked)
                        {
                            // The text box is filled before the existence test. When the fallback
                            // below takes over, the box still shows the configured path while the
                            // field holds the fallback.
                            TextBox_OPTIONS_ApplicationPaths_FreeDosDirectory.Text = MakePath_Relative_To_ApplicationDirectory(FreeDosDirectory);
                        }
                        else
                        {
                            TextBox_OPTIONS_ApplicationPaths_FreeDosDirectory.Text = FreeDosDirectory;
                        }

                        // An existing folder ends the branch, with the field holding the converted
                        // full path.
                        if (Directory.Exists(FreeDosDirectory))
                        {
                            goto Start;
                        }
                        else
                        {
                            // The fallback is the FREEDOS folder under
                            // ApplicationDirectory\External.
                            FreeDosDirectory = ApplicationDirectory + @"\External" + @"\" + "FREEDOS";

                            if (Directory.Exists(FreeDosDirectory))
                            {
                                goto Start;
                            }
                            else
                            {
                                // Every outcome, including a failed create, moves on to the next
                                // line. The field keeps the fallback path either way.
                                try
                                {
                                    Directory.CreateDirectory(FreeDosDirectory);
                                    goto Start;
                                }
                                catch
                                {
                                    goto Start;
                                }
                            }
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("DefaultGameDirectory="))) == Strings.LCase("defaultgamedirectory="))
                    {
                        // The value is taken from the trimmed line, unlike the two directory keys
                        // before it.
                        DefaultGameDirectory = Strings.Trim(Strings.Right(VarTemporary, Strings.Len(VarTemporary) - Strings.Len("DefaultGameDirectory=")));

                        // An empty value is left empty instead of being converted.
                        if (!string.IsNullOrEmpty(DefaultGameDirectory))
                        {
                            DefaultGameDirectory = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(DefaultGameDirectory);
                        }

                        // Directory.Exists is false for an empty path, and CreateDirectory then
                        // throws, which the empty catch absorbs. An empty value therefore leaves
                        // the field empty.
                        if (!Directory.Exists(DefaultGameDirectory))
                        {
                            try
                            {
                                if (!Directory.Exists(DefaultGameDirectory))
                                {
                                    // A stored folder that doesn't exist yet is created, so the
                                    // game folder exists after loading whenever it can be written.
                                    Directory.CreateDirectory(DefaultGameDirectory);
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Like FreeDosDirectory, this reads the relative-path check box as it
                        // stands when this line is reached.
                        if (CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked)
                        {
                            TextBox_OPTIONS_ApplicationPaths_DefaultGameDirectory.Text = MakePath_Relative_To_ApplicationDirectory(DefaultGameDirectory);
                            goto Start;
                        }
                        else
                        {
                            TextBox_OPTIONS_ApplicationPaths_DefaultGameDirectory.Text = DefaultGameDirectory;
                            goto Start;
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("UseRelativePathsToApplicationDirectory="))) == Strings.LCase("UseRelativePathsToApplicationDirectory="))
                    {
                        saveTemporaryVariable = Strings.RTrim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("UseRelativePathsToApplicationDirectory=")));
                        // Only true, in any letter case, checks the box. Any other text, including
                        // an empty value, clears it, whereas most boolean keys below treat unknown
                        // text as checked.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked = true;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToApplicationDirectoryIfPossible.Checked = false;
                                    break;
                                }
                        }
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("UseRelativePathsToGameDirectory="))) == Strings.LCase("UseRelativePathsToGameDirectory="))
                    {
                        saveTemporaryVariable = Strings.RTrim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("UseRelativePathsToGameDirectory=")));
                        // Same rule for the game-directory box: anything but true clears it.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked = true;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked = false;
                                    break;
                                }
                        }
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("ReadmeViewerType3_ProgramPathName="))) == Strings.LCase("ReadmeViewerType3_ProgramPathName="))
                    {
                        // The value is cut from the untrimmed line and only trailing spaces are
                        // removed.
                        ReadmeViewerType3_ProgramPathName = Strings.RTrim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("ReadmeViewerType3_ProgramPathName=")));
                        // The field keeps the stored text, while the text box shows the
                        // MakePathRelativeOrFull_To_ApplicationDirectory form of it.
                        TextBox_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Text = MakePathRelativeOrFull_To_ApplicationDirectory(ReadmeViewerType3_ProgramPathName);
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("ReadmeViewerType="))) == Strings.LCase("ReadmeViewerType="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("ReadmeViewerType=")));

                        // The values are compared as exact text. 1, 2 and 3 select the matching
                        // radio button, and anything else selects the first one, the same as 1.
                        switch (saveTemporaryVariable)
                        {
                            case "1":
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType.Checked = true;
                                    break;
                                }

                            case "2":
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseNotepad.Checked = true;
                                    break;
                                }

                            case "3":
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseExternalProgramToOpenFiles.Checked = true;
                                    break;
                                }

                            default:
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("ReadmeViewerType1_IfNoAssociatedProgramExistsChecked="))) == Strings.LCase("ReadmeViewerType1_IfNoAssociatedProgramExistsChecked="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("ReadmeViewerType1_IfNoAssociatedProgramExistsChecked=")));

                        // true and false are compared ignoring case. Any other text counts as
                        // checked.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("ReadmeViewerType1_IfNoAssociatedProgramExists="))) == Strings.LCase("ReadmeViewerType1_IfNoAssociatedProgramExists="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("ReadmeViewerType1_IfNoAssociatedProgramExists=")));

                        // Same 1, 2, 3 mapping with the first option as the fallback. Values are
                        // compared as exact text, so " 2" after Trim still matches but "02" does
                        // not.
                        switch (saveTemporaryVariable)
                        {
                            case "1":
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENASATEXTFILE.Checked = true;
                                    break;
                                }

                            case "2":
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENWITHNOTEPAD.Checked = true;
                                    break;
                                }

                            case "3":
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENWITHCUSTOMPROGRAM.Checked = true;
                                    break;
                                }

                            default:
                                {
                                    RadioButton_OPTIONS_ReadmeViewer_UseAssociatedProgramWithFileType_NOAssociatedProgramExists_OPENASATEXTFILE.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("WindowState="))) == Strings.LCase("WindowState="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("WindowState=")));
                        // Whatever the value, the form is set to Normal here. Only 2 also records
                        // that the form should end up maximized.
                        switch (saveTemporaryVariable)
                        {

                            // 0=Normal                             1=Normal
                            // 1=Minimized                          2=Maximized
                            // 2=Maximized                          3=Normal

                            case "1":
                                {
                                    this.WindowState = FormWindowState.Normal;
                                    break;
                                }

                            case "2":
                                {
                                    this.WindowState = FormWindowState.Normal;
                                    // The maximized state is not applied now. It is applied
                                    // through IsMaximized after the bounds are set, at the end of
                                    // the method.
                                    formIsMaximized = true;
                                    break;
                                }

                            case "3":
                                {
                                    this.WindowState = FormWindowState.Normal;
                                    break;
                                }

                            default:
                                {
                                    this.WindowState = FormWindowState.Normal;
                                    break;
                                }
                        }
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("FormPositionX="))) == Strings.LCase("FormPositionX="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("FormPositionX=")));
                        // Only X is replaced and Y is kept, so the X and Y lines may come in
                        // either order.
                        try
                        {
                            // This branch does not jump back, so the line runs through the
                            // remaining tests. None of them match, and the line reaches the
                            // column-loading call and the bottom test.
                            this.Location = new Point((int)Strings.Val(saveTemporaryVariable), this.Location.Y);
                        }
                        catch
                        {
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("FormPositionY="))) == Strings.LCase("FormPositionY="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("FormPositionY=")));
                        try
                        {
                            // Only Y is replaced and X is kept. This branch does not jump back
                            // either.
                            this.Location = new Point(this.Location.X, (int)Strings.Val(saveTemporaryVariable));
                        }
                        catch
                        {
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Form_SizeX="))) == Strings.LCase("Form_SizeX="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Form_SizeX=")));
                        try
                        {
                            // FormWidth is stored as well as applied, because RestoreBounds at the
                            // end is built from FormWidth and FormHeight, not from the form's
                            // current size.
                            FormWidth = (int)Strings.Val(saveTemporaryVariable);
                            this.Width = FormWidth;
                        }
                        catch
                        {
                            // If the assignment throws, the catch applies FormWidth again.
                            this.Width = FormWidth;
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Form_SizeY="))) == Strings.LCase("Form_SizeY="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Form_SizeY=")));
                        try
                        {
                            // The same store-and-apply as the width, for FormHeight. The line then
                            // falls through without a jump.
                            FormHeight = (int)Strings.Val(saveTemporaryVariable);
                            this.Height = FormHeight;
                        }
                        catch
                        {
                            this.Height = FormHeight;
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("EnableDos4GWDetection="))) == Strings.LCase("EnableDos4GWDetection="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("EnableDos4GWDetection=")));

                        // true and false are compared ignoring case. An unknown value leaves the
                        // option checked, the same convention as the next four keys.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_EnableDos4GWDetection.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_EnableDos4GWDetection.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_EnableDos4GWDetection.Checked = true;
                                    break;
                                }
                        }
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MinimizeValviLixBeforeLaunching="))) == Strings.LCase("MinimizeValviLixBeforeLaunching="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MinimizeValviLixBeforeLaunching=")));

                        // Same three-way match. Anything but false keeps the option enabled.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_MinimizeValviLix.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("SaveProfilesBeforeLaunching="))) == Strings.LCase("SaveProfilesBeforeLaunching="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("SaveProfilesBeforeLaunching=")));

                        // Same three-way match for saving profiles before launching.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_SaveProfilesBeforeLaunching.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("SearchForPicturesSoundsAndVideosInSubfoldersToo="))) == Strings.LCase("SearchForPicturesSoundsAndVideosInSubfoldersToo="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("SearchForPicturesSoundsAndVideosInSubfoldersToo=")));

                        // Same three-way match for searching subfolders.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_SearchForPicturesSoundsAndVideosInSubfoldersToo.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_SearchForPicturesSoundsAndVideosInSubfoldersToo.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_SearchForPicturesSoundsAndVideosInSubfoldersToo.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("CycleScreenshots="))) == Strings.LCase("CycleScreenshots="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("CycleScreenshots=")));

                        // Same three-way match. The interval has its own key next.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_CycleScreenshots.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_CycleScreenshots.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    CheckBox_OPTIONS_AdvancedOptions_CycleScreenshots.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("CycleScreenshotsTime="))) == Strings.LCase("CycleScreenshotsTime="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("CycleScreenshotsTime=")));
                        try
                        {
                            // NumericUpDown throws when a value lies outside Minimum..Maximum, and
                            // the catch then sets Minimum. For example, a stored value above
                            // Maximum ends up as Minimum, not Maximum. There is no jump back
                            // afterwards.
                            NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Value = (decimal)Strings.Val(saveTemporaryVariable);
                        }
                        catch
                        {
                            NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Value = NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Minimum;
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter1_Collapsed="))) == Strings.LCase("Splitter1_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter1_Collapsed=")));
                        // The parsed boolean goes into the splitter's own splitterIsDocked
                        // property, with no check here.
                        mySplitter1.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    // The length guard skips a line with nothing after the =, so the splitter
                    // keeps its current ratio.
                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter1_Ratio="))) == Strings.LCase("Splitter1_Ratio=") && Strings.Len(VarTemporary)-Strings.Len("Splitter1_Ratio=")>0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter1_Ratio=")));
                        mySplitter1.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter2_Collapsed="))) == Strings.LCase("Splitter2_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter2_Collapsed=")));
                        // Splitters 2 to 11 each have the same pair of keys, handled exactly like
                        // Splitter1.
                        mySplitter2.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter2_Ratio="))) == Strings.LCase("Splitter2_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter2_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter2_Ratio=")));
                        // Same comma-to-dot parse as Splitter1_Ratio.
                        mySplitter2.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter3_Collapsed="))) == Strings.LCase("Splitter3_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter3_Collapsed=")));
                        mySplitter3.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter3_Ratio="))) == Strings.LCase("Splitter3_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter3_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter3_Ratio=")));
                        mySplitter3.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter4_Collapsed="))) == Strings.LCase("Splitter4_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter4_Collapsed=")));
                        mySplitter4.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter4_Ratio="))) == Strings.LCase("Splitter4_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter4_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter4_Ratio=")));
                        mySplitter4.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter5_Collapsed="))) == Strings.LCase("Splitter5_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter5_Collapsed=")));
                        mySplitter5.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter5_Ratio="))) == Strings.LCase("Splitter5_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter5_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter5_Ratio=")));
                        // Same invariant-culture parse for splitter 5.
                        mySplitter5.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter6_Collapsed="))) == Strings.LCase("Splitter6_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter6_Collapsed=")));
                        mySplitter6.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter6_Ratio="))) == Strings.LCase("Splitter6_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter6_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter6_Ratio=")));
                        mySplitter6.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter7_Collapsed="))) == Strings.LCase("Splitter7_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter7_Collapsed=")));
                        mySplitter7.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter7_Ratio="))) == Strings.LCase("Splitter7_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter7_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter7_Ratio=")));
                        mySplitter7.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter8_Collapsed="))) == Strings.LCase("Splitter8_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter8_Collapsed=")));
                        mySplitter8.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter8_Ratio="))) == Strings.LCase("Splitter8_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter8_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter8_Ratio=")));
                        // Same invariant-culture parse for splitter 8.
                        mySplitter8.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter9_Collapsed="))) == Strings.LCase("Splitter9_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter9_Collapsed=")));
                        mySplitter9.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter9_Ratio="))) == Strings.LCase("Splitter9_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter9_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter9_Ratio=")));
                        mySplitter9.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter10_Collapsed="))) == Strings.LCase("Splitter10_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter10_Collapsed=")));
                        mySplitter10.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter10_Ratio="))) == Strings.LCase("Splitter10_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter10_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter10_Ratio=")));
                        mySplitter10.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter11_Collapsed="))) == Strings.LCase("Splitter11_Collapsed="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter11_Collapsed=")));
                        mySplitter11.splitterIsDocked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Splitter11_Ratio="))) == Strings.LCase("Splitter11_Ratio=") && Strings.Len(VarTemporary) - Strings.Len("Splitter11_Ratio=") > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Splitter11_Ratio=")));
                        // Last splitter ratio. Like the others, it is set only when a value
                        // follows the =.
                        mySplitter11.splitterDistanceRatio = Convert.ToDouble(saveTemporaryVariable.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("View_ShowGridInDetails="))) == Strings.LCase("View_ShowGridInDetails="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("View_ShowGridInDetails=")));

                        // true and false are compared ignoring case, and unknown text means shown.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    ToolStripMenuItem_MAIN_View_ShowGridInDetails.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    ToolStripMenuItem_MAIN_View_ShowGridInDetails.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    ToolStripMenuItem_MAIN_View_ShowGridInDetails.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("View_ShowIconsInDetails="))) == Strings.LCase("View_ShowIconsInDetails="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("View_ShowIconsInDetails=")));

                        // Same rule for icons in details: anything but false means shown.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "true":
                                {
                                    ToolStripMenuItem_MAIN_View_ShowIconsInDetails.Checked = true;
                                    break;
                                }

                            case "false":
                                {
                                    ToolStripMenuItem_MAIN_View_ShowIconsInDetails.Checked = false;
                                    break;
                                }

                            default:
                                {
                                    ToolStripMenuItem_MAIN_View_ShowIconsInDetails.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("View_MOUNTEDDRIVESLIST="))) == Strings.LCase("View_MOUNTEDDRIVESLIST="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("View_MOUNTEDDRIVESLIST=")));

                        // The stored values 1, 2 and 3 map to combo box indexes 0, 1 and 2. Any
                        // other text selects index 0.
                        switch (saveTemporaryVariable)
                        {
                            case "1":
                                {
                                    ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex = 0;
                                    break;
                                }

                            case "2":
                                {
                                    ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex = 1;
                                    break;
                                }

                            case "3":
                                {
                                    ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex = 2;
                                    break;
                                }

                            default:
                                {
                                    ComboBox_PROFILE_Drives_ViewListboxDrivesToBeMounted.SelectedIndex = 0;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("View_MAINLIST="))) == Strings.LCase("View_MAINLIST="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("View_MAINLIST=")));

                        // All view items are unticked first. A value outside 1 to 4 therefore
                        // leaves none ticked before ChangeView_ListView_MAIN_LIST runs.
                        ToolStripMenuItem_MAIN_View_UncheckAllSubItems();

                        switch (saveTemporaryVariable)
                        {
                            case "1":
                                {
                                    ToolStripMenuItem_MAIN_View_Icons.Checked = true;
                                    break;
                                }

                            case "2":
                                {
                                    ToolStripMenuItem_MAIN_View_Details.Checked = true;
                                    break;
                                }

                            case "3":
                                {
                                    ToolStripMenuItem_MAIN_View_Thumbnails.Checked = true;
                                    break;
                                }

                            case "4":
                                {
                                    ToolStripMenuItem_MAIN_View_Tile.Checked = true;
                                    break;
                                }
                        }

                        // Applies the chosen view to the main list right away, unlike the gallery
                        // view below, which only sets ticks.
                        ChangeView_ListView_MAIN_LIST();

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("View_GALLERY="))) == Strings.LCase("View_GALLERY="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("View_GALLERY=")));

                        // Unticks all gallery view items. Values 1 to 4 then tick one, and other
                        // text leaves none ticked.
                        ToolStripMenuItem_GALLERY_View_UncheckAllSubitems();

                        switch (saveTemporaryVariable)
                        {
                            case "1":
                                {
                                    ToolStripMenuItem_GALLERY_View_List.Checked = true;
                                    break;
                                }

                            case "2":
                                {
                                    ToolStripMenuItem_GALLERY_View_Details.Checked = true;
                                    break;
                                }

                            case "3":
                                {
                                    ToolStripMenuItem_GALLERY_View_Thumbnails.Checked = true;
                                    break;
                                }

                            case "4":
                                {
                                    ToolStripMenuItem_GALLERY_View_Tile.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("View_BROWSER="))) == Strings.LCase("View_BROWSER="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("View_BROWSER=")));

                        // The browser view has only three values. After the ticks are set,
                        // ListView_EXPLORER_View applies them.
                        ToolStripMenuItem_EXPLORER_View_UncheckAllSubItems();

                        switch (saveTemporaryVariable)
                        {
                            case "1":
                                {
                                    ToolStripMenuItem_EXPLORER_View_Icons.Checked = true;
                                    break;
                                }

                            case "2":
                                {
                                    ToolStripMenuItem_EXPLORER_View_List.Checked = true;
                                    break;
                                }

                            case "3":
                                {
                                    ToolStripMenuItem_EXPLORER_View_Details.Checked = true;
                                    break;
                                }
                        }

                        ListView_EXPLORER_View();

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    // The number in each ColumnN key names a fixed column of the main grid: 2
                    // NAME, 3 OS, 10 PATH, 14 YEAR, 15 GENRE, 16 LANGUAGE, 17 RATING, 18
                    // DEVELOPER, 19 PUBLISHER, 20 FAVORITE, 21 WWW, 22 LOCATION. The = at the end
                    // of each key keeps Column2DisplayIndex= from matching a Column20DisplayIndex=
                    // line.
                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column2DisplayIndex="))) == Strings.LCase("Column2DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column2DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column2DisplayIndex=")));
                        // The display position is passed to SetColumnDisplayIndex instead of being
                        // set on the column directly.
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.NAME], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column2Visible="))) == Strings.LCase("Column2Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column2Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column2Visible=")));
                        // Visibility is set directly on the column. A non-boolean value throws
                        // from Convert.ToBoolean.
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.NAME].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column3DisplayIndex="))) == Strings.LCase("Column3DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column3DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column3DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.OS], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column3Visible="))) == Strings.LCase("Column3Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column3Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column3Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.OS].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column10DisplayIndex="))) == Strings.LCase("Column10DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column10DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column10DisplayIndex=")));
                        // PATH column, stored under the number 10.
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.PATH], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column10Visible="))) == Strings.LCase("Column10Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column10Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column10Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.PATH].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column14DisplayIndex="))) == Strings.LCase("Column14DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column14DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column14DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.YEAR], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column14Visible="))) == Strings.LCase("Column14Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column14Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column14Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.YEAR].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column15DisplayIndex="))) == Strings.LCase("Column15DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column15DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column15DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.GENRE], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column15Visible="))) == Strings.LCase("Column15Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column15Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column15Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.GENRE].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column16DisplayIndex="))) == Strings.LCase("Column16DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column16DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column16DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.LANGUAGE], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column16Visible="))) == Strings.LCase("Column16Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column16Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column16Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.LANGUAGE].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column17DisplayIndex="))) == Strings.LCase("Column17DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column17DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column17DisplayIndex=")));
                        // RATING column, stored under the number 17.
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.RATING], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column17Visible="))) == Strings.LCase("Column17Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column17Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column17Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.RATING].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column18DisplayIndex="))) == Strings.LCase("Column18DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column18DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column18DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.DEVELOPER], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column18Visible="))) == Strings.LCase("Column18Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column18Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column18Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.DEVELOPER].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column19DisplayIndex="))) == Strings.LCase("Column19DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column19DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column19DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.PUBLISHER], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column19Visible="))) == Strings.LCase("Column19Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column19Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column19Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.PUBLISHER].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column20DisplayIndex="))) == Strings.LCase("Column20DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column20DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column20DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.FAVORITE], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column20Visible="))) == Strings.LCase("Column20Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column20Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column20Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.FAVORITE].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column21DisplayIndex="))) == Strings.LCase("Column21DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column21DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column21DisplayIndex=")));
                        // WWW column, stored under the number 21.
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.WWW], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column21Visible="))) == Strings.LCase("Column21Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column21Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column21Visible=")));
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.WWW].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column22DisplayIndex="))) == Strings.LCase("Column22DisplayIndex=") && Strings.Len((VarTemporary)) - Strings.Len(("Column22DisplayIndex=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column22DisplayIndex=")));
                        SetColumnDisplayIndex(DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.LOCATION], (int)Strings.Val(saveTemporaryVariable));
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Column22Visible="))) == Strings.LCase("Column22Visible=") && Strings.Len((VarTemporary)) - Strings.Len(("Column22Visible=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Column22Visible=")));
                        // LOCATION is the last column key read here.
                        DataGridView_MAIN_LIST.Columns[(int)MAIN_LIST.COLUMN.LOCATION].Visible = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Lists_FontSize="))) == Strings.LCase("Lists_FontSize=") && Strings.Len((VarTemporary)) - Strings.Len(("Lists_FontSize=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Lists_FontSize=")));
                        try
                        {
                            // Setting the control to an out-of-range size throws, and the catch
                            // then uses 11.
                            NumericUpDown_OPTIONS_Lists_FontSize.Value = (int)Strings.Val(saveTemporaryVariable);
                        }
                        catch
                        {
                            NumericUpDown_OPTIONS_Lists_FontSize.Value = 11;
                        }

                        // A single Font object is built from the grid's font name and the loaded
                        // size, and the same object is shared by all seven lists.
                        Font myFont = new Font(DataGridView_MAIN_LIST.Font.Name, (float)NumericUpDown_OPTIONS_Lists_FontSize.Value, FontStyle.Regular);
                        // The font is assigned only when the size differs from the grid's current
                        // font size, so a stored size equal to the current one changes nothing.
                        if ((float)NumericUpDown_OPTIONS_Lists_FontSize.Value != DataGridView_MAIN_LIST.Font.Size)
                        {
                            DataGridView_MAIN_LIST.Font = myFont;
                            ListView_MAIN_LIST.Font = myFont;
                            ListView_PROFILE_DRIVES_ListOfMountedDrives.Font = myFont;
                            ListView_GALLERY_Pictures.Font = myFont;
                            ListView_GALLERY_Sounds.Font = myFont;
                            ListView_GALLERY_Videos.Font = myFont;
                            ListView_EXPLORER_FolderFiles.Font = myFont;
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Lists_SmallIconSize="))) == Strings.LCase("Lists_SmallIconSize=") && Strings.Len((VarTemporary)) - Strings.Len(("Lists_SmallIconSize=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Lists_SmallIconSize=")));
                        try
                        {
                            // An out-of-range value is dropped by the empty catch, and the control
                            // keeps its previous value. The new size is not applied to any list
                            // here; that happens after the loop.
                            NumericUpDown_OPTIONS_Lists_SmallIconSize.Value = (decimal)Strings.Val(saveTemporaryVariable);
                        }
                        catch
                        {
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Lists_LargeIconSize="))) == Strings.LCase("Lists_LargeIconSize=") && Strings.Len((VarTemporary)) - Strings.Len(("Lists_LargeIconSize=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Lists_LargeIconSize=")));
                        try
                        {
                            // The large icon size is stored only in the control here and applied
                            // after the loop.
                            NumericUpDown_OPTIONS_Lists_LargeIconSize.Value = (decimal)Strings.Val(saveTemporaryVariable);
                        }
                        catch
                        {
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Lists_ThumbnailSizeX="))) == Strings.LCase("Lists_ThumbnailSizeX=") && Strings.Len((VarTemporary)) - Strings.Len(("Lists_ThumbnailSizeX=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Lists_ThumbnailSizeX=")));
                        try
                        {
                            // Thumbnail width is stored only in the control and applied to the
                            // large image list after the loop.
                            NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value = (decimal)Strings.Val(saveTemporaryVariable);
                        }
                        catch
                        {
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("Lists_ThumbnailSizeY="))) == Strings.LCase("Lists_ThumbnailSizeY=") && Strings.Len((VarTemporary)) - Strings.Len(("Lists_ThumbnailSizeY=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("Lists_ThumbnailSizeY=")));
                        try
                        {
                            // Thumbnail height, applied after the loop as well. This branch has no
                            // jump back and falls through to the column-loading call.
                            NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value = (decimal)Strings.Val(saveTemporaryVariable);
                        }
                        catch
                        {
                        }
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("AutoHideCommentMenu="))) == Strings.LCase("AutoHideCommentMenu=") && Strings.Len((VarTemporary)) - Strings.Len(("AutoHideCommentMenu=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("AutoHideCommentMenu=")));
                        // Convert.ToBoolean throws on text other than true or false.
                        ToolStripMenuItem_MAIN_Comment_Options_AutoHideMenu.Checked = Convert.ToBoolean(saveTemporaryVariable);
                        // The comment toolbar is hidden exactly when auto-hide is ticked.
                        ToolStrip_MAIN_Comment.Visible = !ToolStripMenuItem_MAIN_Comment_Options_AutoHideMenu.Checked;
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    // Reached by every line that no branch above consumed, so it runs many times
                    // per file. That includes unknown keys, the menu-position, sort, encoding and
                    // last three keys, the lines that don't jump back, and the pass after the last
                    // line.
                    LoadColumns_FromDataGridViewMainList_ToOptionsMainList();

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MenuListPosition="))) == Strings.LCase("MenuListPosition=") && Strings.Len((VarTemporary)) - Strings.Len(("MenuListPosition=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MenuListPosition=")));

                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "left":
                                {
                                    // Adding the menu strip to another panel moves it there,
                                    // because a control has only one parent. left, right and
                                    // bottom are matched ignoring case, and anything else docks it
                                    // at the top.
                                    ToolStripContainer_MAINLIST.LeftToolStripPanel.Controls.Add(MenuStrip_MAIN);
                                    break;
                                }

                            case "right":
                                {
                                    ToolStripContainer_MAINLIST.RightToolStripPanel.Controls.Add(MenuStrip_MAIN);
                                    break;
                                }

                            case "bottom":
                                {
                                    ToolStripContainer_MAINLIST.BottomToolStripPanel.Controls.Add(MenuStrip_MAIN);
                                    break;
                                }

                            default:
                                {
                                    ToolStripContainer_MAINLIST.TopToolStripPanel.Controls.Add(MenuStrip_MAIN);
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MenuProfilePosition="))) == Strings.LCase("MenuProfilePosition=") && Strings.Len((VarTemporary)) - Strings.Len(("MenuProfilePosition=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MenuProfilePosition=")));

                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "left":
                                {
                                    // Same placement rule for the profile menu.
                                    ToolStripContainer_PROFILE.LeftToolStripPanel.Controls.Add(MenuStrip_PROFILE);
                                    break;
                                }

                            case "right":
                                {
                                    ToolStripContainer_PROFILE.RightToolStripPanel.Controls.Add(MenuStrip_PROFILE);
                                    break;
                                }

                            case "bottom":
                                {
                                    ToolStripContainer_PROFILE.BottomToolStripPanel.Controls.Add(MenuStrip_PROFILE);
                                    break;
                                }

                            default:
                                {
                                    ToolStripContainer_PROFILE.TopToolStripPanel.Controls.Add(MenuStrip_PROFILE);
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MenuGalleryPosition="))) == Strings.LCase("MenuGalleryPosition=") && Strings.Len((VarTemporary)) - Strings.Len(("MenuGalleryPosition=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MenuGalleryPosition=")));

                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "left":
                                {
                                    // Same placement rule for the gallery menu.
                                    ToolStripContainer_GALLERY.LeftToolStripPanel.Controls.Add(MenuStrip_GALLERY);
                                    break;
                                }

                            case "right":
                                {
                                    ToolStripContainer_GALLERY.RightToolStripPanel.Controls.Add(MenuStrip_GALLERY);
                                    break;
                                }

                            case "bottom":
                                {
                                    ToolStripContainer_GALLERY.BottomToolStripPanel.Controls.Add(MenuStrip_GALLERY);
                                    break;
                                }

                            default:
                                {
                                    ToolStripContainer_GALLERY.TopToolStripPanel.Controls.Add(MenuStrip_GALLERY);
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MenuWizardPosition="))) == Strings.LCase("MenuWizardPosition=") && Strings.Len((VarTemporary)) - Strings.Len(("MenuWizardPosition=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MenuWizardPosition=")));

                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "left":
                                {
                                    // Same placement rule for the wizard menu.
                                    ToolStripContainer_WIZARD.LeftToolStripPanel.Controls.Add(MenuStrip_WIZARD);
                                    break;
                                }

                            case "right":
                                {
                                    ToolStripContainer_WIZARD.RightToolStripPanel.Controls.Add(MenuStrip_WIZARD);
                                    break;
                                }

                            case "bottom":
                                {
                                    ToolStripContainer_WIZARD.BottomToolStripPanel.Controls.Add(MenuStrip_WIZARD);
                                    break;
                                }

                            default:
                                {
                                    ToolStripContainer_WIZARD.TopToolStripPanel.Controls.Add(MenuStrip_WIZARD);
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MenuSettingsPosition="))) == Strings.LCase("MenuSettingsPosition=") && Strings.Len((VarTemporary)) - Strings.Len(("MenuSettingsPosition=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MenuSettingsPosition=")));

                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "left":
                                {
                                    // Same placement rule for the settings menu.
                                    ToolStripContainer_SETTINGS.LeftToolStripPanel.Controls.Add(MenuStrip_SETTINGS);
                                    break;
                                }

                            case "right":
                                {
                                    ToolStripContainer_SETTINGS.RightToolStripPanel.Controls.Add(MenuStrip_SETTINGS);
                                    break;
                                }

                            case "bottom":
                                {
                                    ToolStripContainer_SETTINGS.BottomToolStripPanel.Controls.Add(MenuStrip_SETTINGS);
                                    break;
                                }

                            default:
                                {
                                    ToolStripContainer_SETTINGS.TopToolStripPanel.Controls.Add(MenuStrip_SETTINGS);
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MenuBrowserPosition="))) == Strings.LCase("MenuBrowserPosition=") && Strings.Len((VarTemporary)) - Strings.Len(("MenuBrowserPosition=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MenuBrowserPosition=")));

                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "left":
                                {
                                    // The browser key positions the EXPLORER menu strip.
                                    ToolStripContainer_EXPLORER.LeftToolStripPanel.Controls.Add(MenuStrip_EXPLORER);
                                    break;
                                }

                            case "right":
                                {
                                    ToolStripContainer_EXPLORER.RightToolStripPanel.Controls.Add(MenuStrip_EXPLORER);
                                    break;
                                }

                            case "bottom":
                                {
                                    ToolStripContainer_EXPLORER.BottomToolStripPanel.Controls.Add(MenuStrip_EXPLORER);
                                    break;
                                }

                            default:
                                {
                                    ToolStripContainer_EXPLORER.TopToolStripPanel.Controls.Add(MenuStrip_EXPLORER);
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MenuGroupsPosition="))) == Strings.LCase("MenuGroupsPosition=") && Strings.Len((VarTemporary)) - Strings.Len(("MenuGroupsPosition=")) > 0)
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MenuGroupsPosition=")));

                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "left":
                                {
                                    // The groups key positions MenuStrip_GROUPS, and unknown text
                                    // docks it at the top.
                                    ToolStripContainer_Groups.LeftToolStripPanel.Controls.Add(MenuStrip_GROUPS);
                                    break;
                                }

                            case "right":
                                {
                                    ToolStripContainer_Groups.RightToolStripPanel.Controls.Add(MenuStrip_GROUPS);
                                    break;
                                }

                            case "bottom":
                                {
                                    ToolStripContainer_Groups.BottomToolStripPanel.Controls.Add(MenuStrip_GROUPS);
                                    break;
                                }

                            default:
                                {
                                    ToolStripContainer_Groups.TopToolStripPanel.Controls.Add(MenuStrip_GROUPS);
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MainListCurrentlySortedColumn="))) == Strings.LCase("MainListCurrentlySortedColumn="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MainListCurrentlySortedColumn=")));

                        try
                        {
                            // The number read is cast through byte. The values use the same
                            // numbers as the ColumnN keys, so 18 means the DEVELOPER column.
                            MainListCurrentlySortedColumn = (byte)Strings.Val(saveTemporaryVariable);
                        }
                        catch
                        {
                            // The NAME column is the fallback when reading the value throws.
                            MainListCurrentlySortedColumn = (int)MAIN_LIST.COLUMN.NAME;
                        }

                        try
                        {
                            // Clears the tick on every sort-field item while leaving Ascending,
                            // Descending and the separator alone, so only the field chosen below
                            // ends up ticked.
                            foreach (ToolStripMenuItem item in ContextMenuStrip_MAIN_LIST_SortBy.Items)
                            {
                                if (!(item.Name == ToolStripMenuItem_MAIN_SortBy_Ascending.Name)
                                    && !(item.Name == ToolStripMenuItem_MAIN_SortBy_Descending.Name)
                                    && !(item.Name == ToolStripSeparator21.Name))
                                {
                                    try
                                    {
                                        item.Checked = false;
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

                        // Compared as the original text. 18 ticks Developer, for example, and 2 or
                        // any unknown text ticks Name.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "18":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Developer.Checked = true;
                                    break;
                                }

                            case "15":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Genre.Checked = true;
                                    break;
                                }

                            case "16":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Language.Checked = true;
                                    break;
                                }

                            case "22":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Location.Checked = true;
                                    break;
                                }

                            case "2":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Name.Checked = true;
                                    break;
                                }

                            case "3":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_OS.Checked = true;
                                    break;
                                }

                            case "10":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Path.Checked = true;
                                    break;
                                }

                            case "19":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Publisher.Checked = true;
                                    break;
                                }

                            case "17":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Rating.Checked = true;
                                    break;
                                }

                            case "21":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_www.Checked = true;
                                    break;
                                }

                            case "14":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Year.Checked = true;
                                    break;
                                }

                            case "20":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Favorite.Checked = true;
                                    break;
                                }

                            default:
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Name.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("MainListSortOrder="))) == Strings.LCase("MainListSortOrder="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("MainListSortOrder=")));

                        // The glyph is cleared on the column held in
                        // MainListCurrentlySortedColumn. To clear the loaded column's glyph, this
                        // key has to come after MainListCurrentlySortedColumn in the file.
                        DataGridView_MAIN_LIST.Columns[MainListCurrentlySortedColumn].HeaderCell.SortGlyphDirection = SortOrder.None;

                        // Only descending, in any letter case, selects descending order. Anything
                        // else ticks Ascending.
                        switch (Strings.LCase(saveTemporaryVariable))
                        {
                            case "descending":
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Descending.Checked = true;
                                    break;
                                }

                            default:
                                {
                                    ToolStripMenuItem_MAIN_SortBy_Ascending.Checked = true;
                                    break;
                                }
                        }

                        // The sort itself runs only when FormIsLoading_DisableMSGBox is false.
                        // Otherwise only the menu ticks are set here.
                        if (!FormIsLoading_DisableMSGBox)
                        {
                            MAIN_LIST_SortBy();
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.LCase(Strings.Left(VarTemporary, Strings.Len("FilesEncoding="))) == Strings.LCase("FilesEncoding="))
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("FilesEncoding=")));

                        // Exact text: UTF-8 or Default. Any other value selects UTF-8, while a
                        // file with no such key keeps the default code page chosen at the top.
                        switch (saveTemporaryVariable)
                        {
                            case "UTF-8":
                                {
                                    RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked = true;
                                    break;
                                }

                            case "Default":
                                {
                                    RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInDefaultCodePage.Checked = true;
                                    break;
                                }

                            default:
                                {
                                    RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked = true;
                                    break;
                                }
                        }

                        saveTemporaryVariable = null;
                        goto Start;
                    }




                    // ActiveGroup and the two keys after it are compared with exact case. The
                    // group name is stored as text, and a line with nothing after the = gives an
                    // empty name.
                    if (Strings.Left(VarTemporary, Strings.Len("ActiveGroup=")) == "ActiveGroup=")
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("ActiveGroup=")));
                        ActiveGroup = saveTemporaryVariable;
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.Left(VarTemporary, Strings.Len("CenterDOSBox=")) == "CenterDOSBox=")
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("CenterDOSBox=")));
                        // Convert.ToBoolean throws on text other than true or false.
                        checkBox_OPTIONS_AdvancedOptions_CenterDOSBox.Checked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    if (Strings.Left(VarTemporary, Strings.Len("AutoSaveOptions=")) == "AutoSaveOptions=")
                    {
                        saveTemporaryVariable = Strings.Trim(Strings.Right(TemporaryVariable, Strings.Len(TemporaryVariable) - Strings.Len("AutoSaveOptions=")));
                        // Sets the auto-save check box from the stored boolean, with the same
                        // parsing rule.
                        CheckBox_OPTIONS_AutoSaveOptions.Checked = Convert.ToBoolean(saveTemporaryVariable);
                        saveTemporaryVariable = null;
                        goto Start;
                    }

                    // Lines that fell through every test arrive here, and the loop continues while
                    // data remains.
                    if (!sr.EndOfStream)
                        goto Start;
                }
            }

            // After all lines are read, the grid row height is compared with the small icon size,
            // the small image list with the large icon size, and the large image list with the
            // thumbnail size. If any of them differs, all are resized and the rows and images are
            // cleared.
            if (DataGridView_MAIN_LIST.RowTemplate.Height != NumericUpDown_OPTIONS_Lists_SmallIconSize.Value || ImageList_MAIN_List_Small.ImageSize.Height != NumericUpDown_OPTIONS_Lists_LargeIconSize.Value || ImageList_MAIN_List_Large.ImageSize.Height != NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value || ImageList_MAIN_List_Large.ImageSize.Width != NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value)
            {
                DataGridView_MAIN_LIST.RowTemplate.Height = (int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value;
                // The small image list is square, with both sides set to the large icon size.
                ImageList_MAIN_List_Small.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_LargeIconSize.Value, (int)NumericUpDown_OPTIONS_Lists_LargeIconSize.Value);
                // The large image list takes the thumbnail width and height, so thumbnails need
                // not be square.
                ImageList_MAIN_List_Large.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_ThumbnailSizeX.Value, (int)NumericUpDown_OPTIONS_Lists_ThumbnailSizeY.Value);
                DataGridView_MAIN_LIST.Rows.Clear();
                ImageList_MAIN_List_Small.Images.Clear();
                ImageList_MAIN_List_Large.Images.Clear();
                // The list is refilled here only when the splash form is not visible.
                if (!splash.Visible)
                {
                    MainListItems();
                }
            }

            // The two explorer image lists are compared on height only, against the small and
            // large icon sizes. Both are emptied when resized.
            if ((int)ImageList_EXPLORER_1.ImageSize.Height != NumericUpDown_OPTIONS_Lists_SmallIconSize.Value || (int)ImageList_EXPLORER_2.ImageSize.Height != NumericUpDown_OPTIONS_Lists_LargeIconSize.Value)
            {
                ImageList_EXPLORER_1.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value, (int)NumericUpDown_OPTIONS_Lists_SmallIconSize.Value);
                ImageList_EXPLORER_2.ImageSize = new Size((int)NumericUpDown_OPTIONS_Lists_LargeIconSize.Value, (int)NumericUpDown_OPTIONS_Lists_LargeIconSize.Value);
                ImageList_EXPLORER_1.Images.Clear();
                ImageList_EXPLORER_2.Images.Clear();
            }

            // Built from the location set by the FormPosition lines and from FormWidth and
            // FormHeight, regardless of the form's current size.
            RestoreBounds = new System.Drawing.Rectangle(this.Location, new System.Drawing.Size(FormWidth, FormHeight));

            // A window that will be maximized does not get these bounds now; they remain as its
            // restore size.
            if (!formIsMaximized)
            {
                this.Bounds = RestoreBounds;
            }

            // The maximized state from WindowState=2 is applied only now, after the bounds.
            IsMaximized = formIsMaximized;

            // Runs on every call, after all settings have been applied.
            TreeView_EXPLORER_ScanForAllDrives();

            if (DosBoxPathWasNotFound)
            {
                // The settings are written back only when the user picked a DOSBox folder in the
                // dialog. The save writes default.ini and Information.ini from their lists too,
                // which the start-up installs and fills only later: that is done first here.
                ProgramInitialization_Default_ini();
                // Loading the information data too means the save writes both lists with their
                // loaded contents.
                ProgramInitialization_Information_ini();
                ProgramInitialization_LoadDefault_Ini();
                ProgramInitialization_LoadInformation_Ini();
                // Writes the settings back so the DOSBox folder chosen in the dialog is stored for
                // the next start.
                SaveValviLix_ini();
            }
        }

    }

}
