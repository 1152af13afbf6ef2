/*
 * Part of the main form that keeps menus and dependent controls in step with what the user has
 * selected. When the main tab changes, one method places a shared set of menu items into the strip
 * of the visible tab. Another method checks whether a DOS executable's opening bytes match a
 * stored template. The CheckedChanged handlers show, hide or enable the controls that depend on a
 * radio button: CPU cycle modes, IPX and null-modem server choices, and the template source in the
 * new-profile wizard. There is no state of its own; every method reads and writes the form's
 * controls directly.
 */
#region Using directives

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


using System.Windows.Forms.ComponentModel.Com2Interop;
using ValviLix.Properties;

#endregion


namespace ValviLix {
    public partial class MainForm : myForm {

        #region Low level Multiple Profile Editing Functions

        /// <summary>
        /// Chooses a branch by comparing the selected main tab's Name with each known tab page's
        /// Name. The same item objects are inserted into whichever strip belongs to that tab. A
        /// WinForms item belongs to only one strip at a time, so inserting it here takes it off the
        /// strip it was on. The settings tab leaves every item where it already is.
        /// </summary>
        private void ProgramInitialization_SynchronizeMenuItems() {
            if (TabControl_MAIN.SelectedTab.Name == TabPage_All_Games.Name) {
                // Each Insert shifts the items after it, so the later indexes 3 and 7 are counted
                // after the item at 0 is in place. Insert throws if an index is past the end of
                // the strip, so these positions depend on the strip already holding enough items.
                this.MenuStrip_MAIN.Items.Insert(0, this.ToolStripMenuItem_NewProfile);

                this.MenuStrip_MAIN.Items.Insert(3, this.ToolStripButton_MAIN_OpenGameFolder);
                this.MenuStrip_MAIN.Items.Insert(7, this.ToolStripButton_MAIN_RemoveProfile);

                // The File, Edit and Options comment menus take the first three slots of the main
                // comment strip, in that order.
                this.ToolStrip_MAIN_Comment.Items.Insert(0, this.ToolStripMenuItem_MAIN_Comment_File);
                // Save and auto-save are shown only in this branch; the profile and wizard
                // branches hide them again.
                this.ToolStripMenuItem_MAIN_Comment_FILE_Save.Visible = true;
                this.ToolStrip_MAIN_Comment.Items.Insert(1, this.ToolStripMenuItem_MAIN_Comment_Edit);
                this.ToolStrip_MAIN_Comment.Items.Insert(2, this.ToolStripMenuItem_MAIN_Comment_Options);
                this.ToolStripMenuItem_MAIN_Comment_Options_AutoSaveChanges.Visible = true;
                // The main comment strip is shown unless the auto-hide option is checked. The
                // profile and wizard branches repeat this same line.
                this.ToolStrip_MAIN_Comment.Visible = !this.ToolStripMenuItem_MAIN_Comment_Options_AutoHideMenu.Checked;

                //Edit tree view menu
                this.ToolStripMenuItem_MAIN_LIST_EditItem.Visible = true;
                // On the games list, the full tree view edit menu is shown: edit item, separator,
                // sort and view.
                this.ToolStripSeparator8.Visible = true;
                this.ToolStripMenuItem_MAIN_LIST_SortBy.Visible = true;
                this.ToolStripMenuItem_MAIN_LIST_View.Visible = true;

            } else if (TabControl_MAIN.SelectedTab.Name == TabPage_PROFILE.Name) {
                // The profile menu strip gets the new-profile and templates items at slots 0 and
                // 1, then the two shared buttons at 3 and 8.
                this.MenuStrip_PROFILE.Items.Insert(0, this.ToolStripMenuItem_NewProfile);
                this.MenuStrip_PROFILE.Items.Insert(1, this.ToolStripMenuItem_PROFILE_Templates);

                this.MenuStrip_PROFILE.Items.Insert(3, this.ToolStripButton_MAIN_OpenGameFolder);
                this.MenuStrip_PROFILE.Items.Insert(8, this.ToolStripButton_MAIN_RemoveProfile);

                // The comment menus follow the profile sub-tab. The information page gets them on
                // its comment strip, and any other sub-tab puts them on the custom parameters
                // strip.
                if (this.TabControl_PROFILE_ProfileParameters.SelectedTab == this.TabPage_ProfileInfo) {
                    this.ToolStrip_PROFILE_Information_Comment.Items.Insert(0, this.ToolStripMenuItem_MAIN_Comment_File);
                    this.ToolStripMenuItem_MAIN_Comment_FILE_Save.Visible = false;
                    this.ToolStrip_PROFILE_Information_Comment.Items.Insert(1, this.ToolStripMenuItem_MAIN_Comment_Edit);
                    this.ToolStrip_PROFILE_Information_Comment.Items.Insert(2, this.ToolStripMenuItem_MAIN_Comment_Options);
                    this.ToolStripMenuItem_MAIN_Comment_Options_AutoSaveChanges.Visible = false;
                    this.ToolStrip_MAIN_Comment.Visible = !this.ToolStripMenuItem_MAIN_Comment_Options_AutoHideMenu.Checked;
                    // The undo and redo buttons are refreshed from the flags stored for the main
                    // comment text box, so they match that box rather than the one last used.
                    this.CommentRedoButtonIsEnabled(this.Textbox_Comment_MAIN_CanRedo);
                    this.CommentUndoButtonIsEnabled(this.Textbox_Comment_MAIN_CanUndo);
                } else {
                    // Same layout as the information branch, but the undo and redo state comes
                    // from the custom DOSBox parameters text box flags.
                    this.toolStrip_PROFILE_CustomDosboxParameters.Items.Insert(0, this.ToolStripMenuItem_MAIN_Comment_File);
                    this.ToolStripMenuItem_MAIN_Comment_FILE_Save.Visible = false;
                    this.toolStrip_PROFILE_CustomDosboxParameters.Items.Insert(1, this.ToolStripMenuItem_MAIN_Comment_Edit);
                    this.toolStrip_PROFILE_CustomDosboxParameters.Items.Insert(2, this.ToolStripMenuItem_MAIN_Comment_Options);
                    this.ToolStripMenuItem_MAIN_Comment_Options_AutoSaveChanges.Visible = false;
                    this.ToolStrip_MAIN_Comment.Visible = !this.ToolStripMenuItem_MAIN_Comment_Options_AutoHideMenu.Checked;
                    this.CommentRedoButtonIsEnabled(this.Textbox_CustomDosboxParameters_CanRedo);
                    this.CommentUndoButtonIsEnabled(this.Textbox_CustomDosboxParameters_CanUndo);
                }

                //Edit tree view menu
                this.ToolStripMenuItem_MAIN_LIST_EditItem.Visible = false;
                // The profile tab hides the whole tree view edit menu.
                this.ToolStripSeparator8.Visible = false;
                this.ToolStripMenuItem_MAIN_LIST_SortBy.Visible = false;
                this.ToolStripMenuItem_MAIN_LIST_View.Visible = false;
            } else if (TabControl_MAIN.SelectedTab.Name == this.TabPage_SETTINGS.Name) {
                //Nothing
            } else if (TabControl_MAIN.SelectedTab.Name == this.TabPage_WIZARD.Name) {
                // The wizard reuses the profile information comment strip for the three comment
                // menus. Save and auto-save stay hidden.
                this.ToolStrip_PROFILE_Information_Comment.Items.Insert(0, this.ToolStripMenuItem_MAIN_Comment_File);
                this.ToolStripMenuItem_MAIN_Comment_FILE_Save.Visible = false;
                this.ToolStrip_PROFILE_Information_Comment.Items.Insert(1, this.ToolStripMenuItem_MAIN_Comment_Edit);
                this.ToolStrip_PROFILE_Information_Comment.Items.Insert(2, this.ToolStripMenuItem_MAIN_Comment_Options);
                this.ToolStripMenuItem_MAIN_Comment_Options_AutoSaveChanges.Visible = false;
                this.ToolStrip_MAIN_Comment.Visible = !this.ToolStripMenuItem_MAIN_Comment_Options_AutoHideMenu.Checked;
            } else if (TabControl_MAIN.SelectedTab.Name == this.TabPage_GALLERY.Name) {
                //Edit tree view menu
                this.ToolStripMenuItem_MAIN_LIST_EditItem.Visible = true;
                // In the gallery only the edit item stays visible. The separator, sort and view
                // entries are hidden.
                this.ToolStripSeparator8.Visible = false;
                this.ToolStripMenuItem_MAIN_LIST_SortBy.Visible = false;
                this.ToolStripMenuItem_MAIN_LIST_View.Visible = false;
            }
        }


        /// <summary>
        /// Returns false in only one case: the executable opens, and one of its first bytes differs
        /// from the byte at the same offset in Resources.Dos4GW_TemplateShort. Every early exit
        /// returns true: detection switched off, a non-DOS entry, a DOS4GW.EXE beside the program,
        /// or a missing file. A read that throws also returns true.
        /// </summary>
        private bool ProgramUsesDOS32a(string TempExePathFileName) {
            //Is this function disabled?
            if (this.CheckBox_OPTIONS_AdvancedOptions_EnableDos4GWDetection.Checked == false) {
                //DOS4GW detection disabled!
                return true;
            }

            // The OS text comes from the selected list entry. Any value other than exactly "DOS"
            // skips the byte scan.
            if (this.GetOSVersionFrom_MAIN_LIST_Column3() != "DOS") { //0: DOS
                //Windows game:
                return true;
            }

            //DOS4GW.EXE file in the same folder of the exe:
            string FilePath = this.GetPathFromPathWithFileName(TempExePathFileName) + "\\DOS4GW.EXE";
            // The DOS4GW.EXE path is built from the executable's folder plus a backslash, so this
            // test only looks in that one folder.
            if (File.Exists(FilePath) == true) {
                //DOS4GW.EXE file present! No more tests needed
                return true;
            }

            // A missing file returns true before a stream is opened, so the FileStream constructor
            // below only sees paths that existed a moment earlier.
            if (File.Exists(TempExePathFileName) == false) {
                //Exe file missing! No more tests needed
                return true;
            }


            //Else
            //Open exe binary file:
            FileStream FileToBeScanned = new FileStream(TempExePathFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            //Start search from offset 0:
            byte CorrectDos4GWSequenceCounter = 0;

            //Compare the start of the exe file with the DOS4GW template:
            try {
                // Template byte i is compared with file byte i. For example, with a 4-byte
                // template where the file matches at offsets 0 to 2 but differs at 3, the fourth
                // pass returns false. The counter is both the match count and the next offset to
                // read.
                foreach (byte TempByte in Resources.Dos4GW_TemplateShort) {
                    // The stream is moved back to the counter's position before each read, so
                    // every read takes the byte at that offset.
                    FileToBeScanned.Seek(CorrectDos4GWSequenceCounter, SeekOrigin.Begin);
                    // ReadByte returns -1 at end of file, and -1 never equals a byte value. A file
                    // shorter than the template therefore fails here and returns false.
                    if (TempByte == FileToBeScanned.ReadByte()) {
                        CorrectDos4GWSequenceCounter++;
                    } else {
                        // The finally block still runs after this return and closes the stream a
                        // second time. Closing an already closed FileStream does nothing.
                        FileToBeScanned.Close();
                        return false;
                    }
                }
            } catch {
                // An exception during the scan is swallowed after the stream is closed, and
                // control falls through to return true.
                try {
                    FileToBeScanned.Close();
                } catch {
                }
            } finally {
                // Runs on every path out of the try, including the early return false, so the file
                // handle is released each time.
                FileToBeScanned.Close();
            }

            // Reached when every template byte matched or when the scan threw.
            return true;
        }
        #endregion

        #region Low level Single Profile Editing Functions

        /// <summary>
        /// Like the other two CPU mode handlers, it acts only when its own button becomes checked.
        /// The handler of the button being unchecked does nothing. The auto mode shows the advanced
        /// checkbox and enables both cycle up/down fields.
        /// </summary>
        private void RadioButton_PROFILE_CPU_cycles_auto_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_PROFILE_CPU_cycles_auto.Checked == true) {
                //Enable labels and change labels:
                this.Label_PROFILE_CPU_ValueORMaximum.Text = StringToBeTranslated[85];
                //Visibility:
                this.CheckBox_PROFILE_CPU_AdvancedSetup.Visible = true;
                //Enable Controls:
                this.NumericUpDown_PROFILE_CPU_cycleDOWN.Enabled = true;
                // The up and down cycle fields and their labels are enabled here. The max mode
                // disables them.
                this.NumericUpDown_PROFILE_CPU_cycleUP.Enabled = true;
                this.CheckBox_PROFILE_CPU_Synchronize.Enabled = true;
                this.Label_PROFILE_CPU_cycles_value_cyclesUP.Enabled = true;
                this.Label_PROFILE_CPU_cycles_value_cyclesDOWN.Enabled = true;
                //Hides the down control if controls are synchronized:
                //down content = up content:
                if (this.CheckBox_PROFILE_CPU_Synchronize.Checked == true) {
                    // With Synchronize checked, the down field is hidden and given the up value.
                    // For example, an up value of 500 makes down 500 as well.
                    this.NumericUpDown_PROFILE_CPU_cycleDOWN.Visible = false;
                    this.Label_PROFILE_CPU_cycles_value_cyclesDOWN.Visible = false;
                    // The value is copied only when this mode is selected. Later changes to the up
                    // field are not copied by this handler.
                    this.NumericUpDown_PROFILE_CPU_cycleDOWN.Value = this.NumericUpDown_PROFILE_CPU_cycleUP.Value;
                } else {
                    this.NumericUpDown_PROFILE_CPU_cycleDOWN.Visible = true;
                    this.Label_PROFILE_CPU_cycles_value_cyclesDOWN.Visible = true;
                }
                //Remaining controls:
                if (this.CheckBox_PROFILE_CPU_AdvancedSetup.Checked == true) {
                    // With advanced setup on, the cycle value, real-mode start and protected-mode
                    // percentage controls are shown and enabled.
                    this.ComboBox_PROFILE_CPU_cycles_value.Visible = true;
                    this.ComboBox_PROFILE_CPU_cycles_value.Enabled = true;
                    this.ComboBox_PROFILE_CPU_RMStartCycles.Visible = true;
                    this.ComboBox_PROFILE_CPU_RMStartCycles.Enabled = true;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
                    this.Label_PROFILE_CPU_ValueORMaximum.Visible = true;
                    this.Label_PROFILE_CPU_ValueORMaximum.Enabled = true;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
                    this.Label_PROFILE_CPU_RMStartCycles.Visible = true;
                    this.Label_PROFILE_CPU_RMStartCycles.Enabled = true;
                } else {
                    // Without advanced setup, the same six controls stay visible but disabled, so
                    // the user sees the values but cannot edit them.
                    this.ComboBox_PROFILE_CPU_cycles_value.Visible = true;
                    this.ComboBox_PROFILE_CPU_cycles_value.Enabled = false;
                    this.ComboBox_PROFILE_CPU_RMStartCycles.Visible = true;
                    this.ComboBox_PROFILE_CPU_RMStartCycles.Enabled = false;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
                    this.Label_PROFILE_CPU_ValueORMaximum.Visible = true;
                    this.Label_PROFILE_CPU_ValueORMaximum.Enabled = false;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
                    this.Label_PROFILE_CPU_RMStartCycles.Visible = true;
                    this.Label_PROFILE_CPU_RMStartCycles.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Max mode uses the same label text as auto, string 85, but disables the cycle up/down
        /// fields and the Synchronize checkbox.
        /// </summary>
        private void RadioButton_PROFILE_CPU_cycles_max_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_PROFILE_CPU_cycles_max.Checked == true) {
                //Enable labels and change labels:
                this.Label_PROFILE_CPU_ValueORMaximum.Text = StringToBeTranslated[85];
                //Visibility:
                this.CheckBox_PROFILE_CPU_AdvancedSetup.Visible = true;
                //Enable Controls:
                this.NumericUpDown_PROFILE_CPU_cycleDOWN.Enabled = false;
                // Up and down stay visible but disabled. Their Visible state is left as the
                // previous mode set it.
                this.NumericUpDown_PROFILE_CPU_cycleUP.Enabled = false;
                this.CheckBox_PROFILE_CPU_Synchronize.Enabled = false;
                this.Label_PROFILE_CPU_cycles_value_cyclesUP.Enabled = false;
                this.Label_PROFILE_CPU_cycles_value_cyclesDOWN.Enabled = false;
                //Remaining controls:
                if (this.CheckBox_PROFILE_CPU_AdvancedSetup.Checked == true) {
                    this.ComboBox_PROFILE_CPU_cycles_value.Visible = true;
                    this.ComboBox_PROFILE_CPU_cycles_value.Enabled = true;
                    // The real-mode start cycles combo and its label are hidden in max mode
                    // whether or not advanced setup is checked.
                    this.ComboBox_PROFILE_CPU_RMStartCycles.Visible = false;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
                    this.Label_PROFILE_CPU_ValueORMaximum.Visible = true;
                    this.Label_PROFILE_CPU_ValueORMaximum.Enabled = true;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Enabled = true;
                    this.Label_PROFILE_CPU_RMStartCycles.Visible = false;
                } else {
                    this.ComboBox_PROFILE_CPU_cycles_value.Visible = true;
                    this.ComboBox_PROFILE_CPU_cycles_value.Enabled = false;
                    this.ComboBox_PROFILE_CPU_RMStartCycles.Visible = false;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
                    this.Label_PROFILE_CPU_ValueORMaximum.Visible = true;
                    this.Label_PROFILE_CPU_ValueORMaximum.Enabled = false;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Visible = true;
                    this.Label_PROFILE_CPU_PMStartPercentMAX.Enabled = false;
                    this.Label_PROFILE_CPU_RMStartCycles.Visible = false;
                }
            }
        }

        /// <summary>
        /// A fixed cycle value uses label string 84 instead of 85 and hides the advanced checkbox.
        /// The cycle value combo is therefore enabled whatever that checkbox holds.
        /// </summary>
        private void RadioButton_PROFILE_CPU_value_CheckedChanged(object sender, EventArgs e) {
            //Value selected: CPU is not dynamic:
            if (this.RadioButton_PROFILE_CPU_value.Checked == true) {
                //Enable labels and change labels:
                this.Label_PROFILE_CPU_ValueORMaximum.Text = StringToBeTranslated[84];
                //Visibility:
                this.CheckBox_PROFILE_CPU_AdvancedSetup.Visible = false;
                //Enable Controls:
                this.NumericUpDown_PROFILE_CPU_cycleDOWN.Enabled = true;
                this.NumericUpDown_PROFILE_CPU_cycleUP.Enabled = true;
                this.CheckBox_PROFILE_CPU_Synchronize.Enabled = true;
                this.Label_PROFILE_CPU_cycles_value_cyclesUP.Enabled = true;
                this.Label_PROFILE_CPU_cycles_value_cyclesDOWN.Enabled = true;
                //Hides the down control if controls are synchronized:
                //down content = up content:
                if (this.CheckBox_PROFILE_CPU_Synchronize.Checked == true) {
                    this.NumericUpDown_PROFILE_CPU_cycleDOWN.Visible = false;
                    this.Label_PROFILE_CPU_cycles_value_cyclesDOWN.Visible = false;
                    // This copies the up value into the down field, the same way the auto handler
                    // does.
                    this.NumericUpDown_PROFILE_CPU_cycleDOWN.Value = this.NumericUpDown_PROFILE_CPU_cycleUP.Value;
                } else {
                    this.NumericUpDown_PROFILE_CPU_cycleDOWN.Visible = true;
                    this.Label_PROFILE_CPU_cycles_value_cyclesDOWN.Visible = true;
                }
                //Remaining controls:
                this.ComboBox_PROFILE_CPU_cycles_value.Visible = true;
                this.ComboBox_PROFILE_CPU_cycles_value.Enabled = true;
                // The real-mode start and protected-mode percentage controls and their labels are
                // hidden in this mode. The auto and max modes show them again.
                this.ComboBox_PROFILE_CPU_RMStartCycles.Visible = false;
                this.NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Visible = false;
                this.Label_PROFILE_CPU_ValueORMaximum.Visible = true;
                this.Label_PROFILE_CPU_ValueORMaximum.Enabled = true;
                this.Label_PROFILE_CPU_PMStartPercentMAX.Visible = false;
                this.Label_PROFILE_CPU_RMStartCycles.Visible = false;
            }
        }


        /// <summary>
        /// Unlike the CPU handlers, this one acts on both states. When another option is chosen,
        /// the event for this button's unchecking re-enables the client address box.
        /// </summary>
        private void RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked == true) {
                this.TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Enabled = false;
            } else {
                this.TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Enabled = true;
            }
        }

        /// <summary>
        /// The address box is disabled while server is selected and enabled otherwise, as in the
        /// IPX handler.
        /// </summary>
        private void RadioButton_PROFILE_SERIAL1_nullmodem_server_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_PROFILE_SERIAL1_nullmodem_server.Checked == true) {
                this.TextBox_PROFILE_SERIAL1_nullmodem_server.Enabled = false;
            } else {
                this.TextBox_PROFILE_SERIAL1_nullmodem_server.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule as serial port 1, applied to port 2's controls.
        /// </summary>
        private void RadioButton_PROFILE_SERIAL2_nullmodem_server_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_PROFILE_SERIAL2_nullmodem_server.Checked == true) {
                this.TextBox_PROFILE_SERIAL2_nullmodem_server.Enabled = false;
            } else {
                this.TextBox_PROFILE_SERIAL2_nullmodem_server.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule as serial port 1, applied to port 3's controls.
        /// </summary>
        private void RadioButton_PROFILE_SERIAL3_nullmodem_server_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_PROFILE_SERIAL3_nullmodem_server.Checked == true) {
                this.TextBox_PROFILE_SERIAL3_nullmodem_server.Enabled = false;
            } else {
                this.TextBox_PROFILE_SERIAL3_nullmodem_server.Enabled = true;
            }
        }

        /// <summary>
        /// Same rule as serial port 1, applied to port 4's controls.
        /// </summary>
        private void RadioButton_PROFILE_SERIAL4_nullmodem_server_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_PROFILE_SERIAL4_nullmodem_server.Checked == true) {
                this.TextBox_PROFILE_SERIAL4_nullmodem_server.Enabled = false;
            } else {
                this.TextBox_PROFILE_SERIAL4_nullmodem_server.Enabled = true;
            }
        }

        /// <summary>
        /// This handler reads the QuickConfig radio button. It enables the DOS and Windows
        /// quick-setup panels together, then reloads the template. When the button is unchecked it
        /// only disables the panels.
        /// </summary>
        private void RadioButton_WIZARD_AddNewProfileStep2_QuickSetup_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_WIZARD_AddNewProfileStep2_QuickConfig.Checked == true) {
                this.Panel_WIZARD_AddNewProfileStep2_QuickSetup_DOS.Enabled = true;
                this.Panel_WIZARD_AddNewProfileStep2_QuickSetup_WINDOWS.Enabled = true;
                // A template is loaded only when this option becomes selected. Unchecking the
                // option never reloads it.
                this.WIZARD_loadTemplate(false);
            } else {
                this.Panel_WIZARD_AddNewProfileStep2_QuickSetup_DOS.Enabled = false;
                this.Panel_WIZARD_AddNewProfileStep2_QuickSetup_WINDOWS.Enabled = false;
            }
        }

        /// <summary>
        /// Enables both existing-profile combos while this option is selected and reloads the
        /// template. They are disabled again when another option takes over.
        /// </summary>
        private void RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate.Checked == true) {
                this.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Enabled = true;
                this.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Enabled = true;
                this.WIZARD_loadTemplate(false);
            } else {
                this.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_DOS.Enabled = false;
                this.ComboBox_WIZARD_AddNewProfileStep2_UseExistingProfileAsATemplate_WINDOWS.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern for the predefined user template combos. WIZARD_loadTemplate(false) runs
        /// only on selection.
        /// </summary>
        private void RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_CheckedChanged(object sender, EventArgs e) {
            if (this.RadioButton_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate.Checked == true) {
                this.ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Enabled = true;
                this.ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Enabled = true;
                this.WIZARD_loadTemplate(false);
            } else {
                this.ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_DOS.Enabled = false;
                this.ComboBox_WIZARD_AddNewProfileStep2_UsePredefinedUserTemplate_WINDOWS.Enabled = false;
            }
        }
        #endregion

    }
}
