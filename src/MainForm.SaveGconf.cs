/*
 * Builds the start commands and text of DOSBox-style configuration profiles, and saves the
 * default.ini variable list shown on the main form. SaveGconf puts together a header and either
 * DOS or Windows content, picks an encoding, then hands the path, text and encoding to a
 * BackgroundWorker. While the worker runs, SaveGconf pumps the message loop until the completion
 * handler clears backgroundWorkerIsWorking. The worker handlers and SaveGconf share the
 * backgroundWorkerIsWorking, backgroundWorkerIsCanceling and savedSuccessfully fields, and
 * SaveGconf returns whatever savedSuccessfully holds when the wait ends.
 */
using System;
using System.IO;
using System.Text;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
        /// <summary>
        /// Returns the lines that change to the game's start path and then launch the executable,
        /// in the form StartType selects; an unrecognised StartType returns an empty string. For
        /// example, NORMAL START with "GAME.EXE" and parameters "-x" gives the path line followed
        /// by "GAME.EXE -x".
        /// </summary>
        private string SaveConf_ProgramStart(string StartType, string TempGameStartPath, string TempGameExeSHORTFileName, string Dos32AStartPath, string UseThisDriveLetter, string ExeParameters)
        {
            string Result;
            Result = string.Empty;
            switch (StartType)
            {
                case "NORMAL START":
                case "DOS32A.EXE CAN NOT START":

                    {
                        // When the last four characters are ".bat" in any case, the batch file is
                        // run with "call" so that the lines written after it still run, and
                        // ExeParameters are left off in this branch.
                        if ((string)(Strings.Right(TempGameExeSHORTFileName, 4)).ToLower() == ".bat")
                        {
                            TempGameExeSHORTFileName = "call " + TempGameExeSHORTFileName;
                            // Description: Handle .bat files on Dosbox startup.
                            Result = Result + TempGameStartPath + Environment.NewLine + TempGameExeSHORTFileName + Environment.NewLine;
                        }
                        else
                        {
                            Result = Result + TempGameStartPath + Environment.NewLine + TempGameExeSHORTFileName + " " + ExeParameters + Environment.NewLine;
                        }

                        break;
                  }

                case "DOS32A.EXE CREATE A DRIVE":
                    {
                        // Runs dos32a.exe from the root of the drive UseThisDriveLetter with the
                        // game as its argument; drive "D" gives "D:\dos32a.exe GAME.EXE -x".
                        Result = Result + TempGameStartPath + Environment.NewLine + UseThisDriveLetter + @":\dos32a.exe " + TempGameExeSHORTFileName + " " + ExeParameters + Environment.NewLine;
                        // Unmounts the drive that was created to hold dos32a.exe.
                        Result = Result + @"MOUNT -u " + UseThisDriveLetter + Environment.NewLine;
                        break;
                   }

                case "DOS32A.EXE DRIVE WITH PATH TO DOS32A.EXE EXISTS":
                    {
                        Result = Result + TempGameStartPath + Environment.NewLine;
                        // Dos32AStartPath is written as the whole command prefix, so it must
                        // already name the dos32a executable.
                        Result = Result + Dos32AStartPath + " " + TempGameExeSHORTFileName + " " + ExeParameters + Environment.NewLine;
                        break;
                    }

                default:
                    {
                        break;
                   }
            }

            return Result;
        }

        /// <summary>
        /// Writes one block per list row: a "[name]" line, then subitem 1 joined directly to
        /// subitem 2 with its line breaks turned into commas. A row "CD" with subitems "x=" and
        /// "a", "b" on two lines gives "[CD]" and "x=a,b".
        /// </summary>
        private bool SaveDefault_ini()
        {
            string SaveString;
            string SaveName;
            listView MainListView;

            SaveString = string.Empty;
            SaveName = string.Empty;
            MainListView = ListView_OPTIONS_Variables_VariablesLEFT;

            // Description: Save and clear listview.
            SaveName = "default.ini";
            foreach (System.Windows.Forms.ListViewItem listViewItem in MainListView.Items)
            {
                SaveString = SaveString + "[" + listViewItem.Text + "]" + Environment.NewLine + listViewItem.SubItems[1].Text + Strings.Replace((string)listViewItem.SubItems[2].Text, Environment.NewLine, ",") + Environment.NewLine;
            }

            if (Saver_ForTextFiles(ApplicationDirectory + "\\" + SaveName, SaveString, RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked) == true)
            {
                // Detaching the handler keeps the Clear call below from raising TextChanged while
                // the list is being rebuilt.
                TextBox_OPTIONS_Variables_VariablesRIGHT.TextChanged -=  new EventHandler(this.TextBox_OPTIONS_Variables_VariablesRIGHT_TextChanged);

                MainListView.Items.Clear();
                TextBox_OPTIONS_Variables_VariablesRIGHT.Clear();

                // The list is reloaded only after a successful write; if the write fails, the list
                // and text box are left as they were and false is returned.
                ProgramInitialization_LoadDefault_Ini();
                ProgramInitialization_Default_ini();

                return true;
            }
            else
            {
                return false;
            }
        }

        private bool SaveGconf(string SavePath, string SaveName, string ExeFileWithPath, string ExeParameters, string OS = "DOS")
        {
            // If the folder is missing, nothing is written: a translated message with %1 replaced
            // by the path is shown, the window boxes are re-enabled, and false is returned.
            if (! Directory.Exists(SavePath)) // Check if the profile location exists
            {
                new ShowMessage().Show(Strings.Replace(StringToBeTranslated[73], "%1", SavePath), "Message Box",
                    enumMessageButton.OK, enumMessageIcon.Information);
                MaximizeBox = true;
                MinimizeBox = true;

                return false;
            }

            string SaveFileExtension;
            string Result;

            SaveFileExtension = GetExtensionFromFilename(SaveName);

            Result = string.Empty;

            Result = Result + "# " + TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text + " #" +
                     Environment.NewLine;

            Result += Environment.NewLine;

            // A null or empty OS is treated the same as "DOS".
            if ((OS == "DOS") ||
                (string.IsNullOrEmpty(OS)))
            {
                Result = Result + SaveGcon_DOS(ExeFileWithPath, ExeParameters, SaveFileExtension) +
                         Environment.NewLine;
            }
            else
            {
                Result = Result + SaveGcon_WINDOWS_ProfileSetup(Strings.LCase(SaveFileExtension)) + Environment.NewLine;
            }

            Encoding SaveInThisTextEncoding;

            // Only .dte, .wte and .gcon files can be saved as UTF-8, and only when that option is
            // checked; every other extension, .conf included, uses Encoding.Default.
            switch (Strings.LCase(GetExtensionFromFilename(SaveName)))
            {
                case ".dte":
                case ".wte":
                case ".gcon":
                    {
                        bool rdo;
                        rdo = RadioButton_OPTIONS_AdvancedOptions_SaveProfilesInUTF8.Checked;
                        if (rdo == true)
                        {
                            SaveInThisTextEncoding = Encoding.UTF8;
                        }
                        else
                        {
                            SaveInThisTextEncoding = Encoding.Default;
                        }

                        break;
                    }

                default:
                    {
                        SaveInThisTextEncoding = Encoding.Default;
                        break;
                    }
            }

            // Only an exact lowercase ".conf" extension takes this branch. It first writes a copy
            // to the temp folder and records that path in tempConfFiles. Any exception here is
            // swallowed, so the profile write below still runs.
            if (SaveFileExtension == ".conf")
            {
                try
                {
                    // Save both as temporary and as profile
                    backgroundWorker = new System.ComponentModel.BackgroundWorker();
                    toolStripProgressBar1.Value = 0;

                    backgroundWorker.WorkerReportsProgress = true;
                    backgroundWorker.WorkerSupportsCancellation = true;
                    backgroundWorker.DoWork += backgroundWorker_DoWork;
                    backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
                    backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;

                    var list = new System.Collections.Generic.List<object>();
                    list.Add(Path.GetTempPath() + "\\" + SaveName);
                    tempConfFiles.Add(Path.GetTempPath() + "\\" + SaveName);
                    list.Add(Result);
                    list.Add(SaveInThisTextEncoding);

                    backgroundWorkerIsWorking = true;
                    backgroundWorker.RunWorkerAsync(list);

                    // RunWorkerCompleted is delivered through the UI message loop, so without
                    // DoEvents the flag would never be cleared and this loop would not end.
                    while (backgroundWorkerIsWorking)
                    {
                        DoEvents();
                    }
                }
                catch
                {
                }
            }

            try
            {
                // Save both as temporary and as profile
                backgroundWorker = new System.ComponentModel.BackgroundWorker();
                toolStripProgressBar1.Value = 0;

                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.WorkerSupportsCancellation = true;
                backgroundWorker.DoWork += backgroundWorker_DoWork;
                backgroundWorker.ProgressChanged += backgroundWorker_ProgressChanged;
                backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;

                var list = new System.Collections.Generic.List<object>();
                list.Add(SavePath + "\\" + SaveName);
                list.Add(Result);
                list.Add(SaveInThisTextEncoding);

                backgroundWorkerIsWorking = true;
                backgroundWorker.RunWorkerAsync(list);

                while (backgroundWorkerIsWorking)
                {
                    DoEvents();
                }

                MaximizeBox = true;
                MinimizeBox = true;

                // savedSuccessfully reflects only this second write, because the completion
                // handler overwrote any result from the temp copy.
                return savedSuccessfully;
            }
            catch
            {
                MaximizeBox = true;
                MinimizeBox = true;

                return false;
            }
        }

        public void DoEvents()
        {
            System.Windows.Forms.Application.DoEvents();
        }

        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            // Cancellation is checked only once, before writing; after that, the write always runs
            // to the end.
            if ((worker.CancellationPending == true) ||
                 (backgroundWorkerIsCanceling == true))
            {
                e.Cancel = true;
                return;
            }

            // The argument list must hold the path, the text and the encoding in that order, as
            // SaveGconf builds it.
            var apa = e.Argument as System.Collections.Generic.List<object>;
            string globalfilewithpath = (string)apa[0];
            string dataToWrite = (string)apa[1];
            System.Text.Encoding SaveInThisTextEncoding = (System.Text.Encoding)apa[2];

            // WriteAllText replaces any existing file. If it throws, ReportProgress is skipped and
            // the exception arrives in RunWorkerCompleted as e.Error.
            System.IO.File.WriteAllText(globalfilewithpath, dataToWrite, SaveInThisTextEncoding);

            worker.ReportProgress(100);
        }

        private void backgroundWorker_RunWorkerCompleted(
        object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The result is stored before backgroundWorkerIsWorking is cleared, so the waiting
            // loop in SaveGconf always reads the outcome of the write it started.
            if (e.Cancelled)
            {
                toolStripStatusLabel6.Text = "Canceled!";
                savedSuccessfully = false;
            }
            else if (e.Error != null)
            {
                toolStripStatusLabel6.Text = "Error: " + e.Error.Message;
                savedSuccessfully = false;
            }
            else
            {
                toolStripStatusLabel6.Text = "Done!";
                savedSuccessfully = true;
            }

            backgroundWorkerIsWorking = false;
        }

        private void backgroundWorker_ProgressChanged(
        object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // DoWork only ever reports 100, so the bar goes straight from 0 to full.
            toolStripStatusLabel6.Text = e.ProgressPercentage.ToString() + "%";
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }
    }
}
