/*
 * Wires up the main form's startup sequence, picture selection, disk-image geometry detection and
 * row-to-row navigation of the main profile list. startUp raises the TemporaryDoNotLoadGconFile
 * and DoNotLoadMainListItems flags, runs the initialization steps in a fixed order, then clears
 * each flag just before the step that follows it. SetFloppyParameters and SetHarddiskParameters
 * read the byte length of the first image in the mount list and turn it into geometry values held
 * in numeric controls. The Next and Previous buttons move through DataGridView_MAIN_LIST, and
 * ListView_MAIN_LIST is kept pointing at the same profile. Most handlers swallow exceptions, so a
 * failed step leaves the controls as they were.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ValviLix
{
	public partial class MainForm : myForm // START Main Form
	{
		/// <summary>
		/// Static translation table shared by every MainForm instance; entries are read by fixed
		/// index, and this file uses 126 (dialog title), 127 (dialog filter), 128 (image load
		/// failure message) and 184 (status text when no group is active).
		/// </summary>
		public static string[] StringToBeTranslated = new string[187];
		
		
		#region Initialize Main Form

// ============================================================================
// Information for the Main Form
// ============================================================================

		internal string ActiveGroup;
		/// <summary>
		/// Third fallback folder for the picture dialog in SelectPicture, tried after the program
		/// directory and the executable's folder.
		/// </summary>
		internal string DefaultGameDirectory;
		
		/// <summary>
		/// Raised at the start of startUp and cleared just before SetActiveGroup, which is the step
		/// in startUp that may call MainListItems.
		/// </summary>
		private bool DoNotLoadMainListItems;
		/// <summary>
		/// Cleared as the last step of startUp.
		/// </summary>
		private bool FormIsLoading_DisableMSGBox;

		/// <summary>
		/// Read by SetActiveGroup to decide whether the main list is reloaded after a group change.
		/// </summary>
		private TabPage PreviousSelectedTabPage;
		
		/// <summary>
		/// Raised during startup and while
		/// Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST moves the selection; each
		/// of those paths restores it afterwards.
		/// </summary>
		private bool TemporaryDoNotLoadGconFile;
		/// <summary>
		/// Mirrors the Checked state of ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup,
		/// copied on each click of that item.
		/// </summary>
		private bool ShowCloseDosboxShortcutWhenProfileStarts;

		#endregion Initialize Main Form

		
// ============================================================================
// Initialize the variables before loading the Main Form
// ============================================================================
		
		internal TabPage TabPage_Autoexec;
		internal Label Label_DRIVES_IMAGEFILE_FloppyImageFileSize;
		internal TabPage TabPage_DOSBOX;
		internal myComboBox ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_FloppySize;
		internal TabPage TabPage_Network;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks;
		internal ToolStripMenuItem ToolStripMenuItem_MAIN_View_Details;
		internal TabPage TabPage_DOSBOXSetup;
		internal TabPage TabPage_Drives;
		internal listBox ListBox_DRIVES_IMAGEFILE_ImagesToMount;
		internal Label Label_DRIVES_IMAGEFILE_HDDImageFileSize;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_HDDSize;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_HDDHeads;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack;
		internal myNumericUpDown NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads;
		internal TabPage TabPage_GALLERY;
		internal OpenFileDialog OpenFileDialog_open;
		internal TabPage TabPage_PROFILEINFO_Compatibility;
		internal TabPage TabPage_PROFILEINFO_PictureAndIcon;
		internal PictureBox PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture;
		internal TabPage TabPage_PROFILEINFO_ProgramInformations;
		internal Label Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory;
		/// <summary>
		/// Declared as textBox; its Text is treated as an executable path, and SelectPicture falls
		/// back to that path's folder.
		/// </summary>
		internal textBox ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME;
		internal TabPage TabPage_Graphics;
		internal TabPage TabPage_HardwareSetup;
		internal TabPage TabPage_CPU;
		internal TabPage TabPage_Memory;
		internal TabPage TabPage_KEYBOARD;
		internal TabPage TabPage_MOUSE;
		internal TabPage TabPage_JOYSTICK;
		internal TabPage TabPage_Sounds;
		internal TabPage TabPage_SOUNDS_Mixer;
		internal TabPage TabPage_SOUNDS_SoundBlaster;
		internal TabPage TabPage_SOUNDS_GravisUltrasound;
		internal TabPage TabPage_SOUNDS_PCSpeaker;
		internal TabPage TabPage_SOUNDS_MPU401;
		internal TabPage TabPage_SERIAL;
		/// <summary>
		/// The grid and ListView_MAIN_LIST show the same profiles; navigation uses the grid's
		/// current row as the position and updates the list view to match.
		/// </summary>
		internal dataGridView DataGridView_MAIN_LIST;
		internal listView ListView_MAIN_LIST;
		internal myTabControl TabControl_MAIN;
		internal TabPage TabPage_ProfileInfo;
		internal myNumericUpDown NumericUpDown_OPTIONS_Lists_FontSize;
		/// <summary>
		/// Row 0 of this grid stands for "no group"; every other row's column 0 holds a group name.
		/// </summary>
		internal dataGridView DataGridView_MAIN_Groups;
		internal TabPage TabPage_GROUPS;
		internal ToolStripStatusLabel ToolStripStatusLabel4;
		private TabPage tabPage_CustomDosboxParameters;
		private ToolStripMenuItem ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup;

//--Event Handlers
		
		//--Select Pictures: PROFILE_PROFILESETUP_PictureAndIcon_Picture
		//--this is a procedure to handle the click on the picture and return the correct picture selected
		void SelectPicture()
		{
			// Resolved through a chain of fallbacks: the program directory, then the executable's
			// folder, then DefaultGameDirectory, then the system Program Files folder. Each step
			// is tried only if the previous one does not exist on disk.
			string TargetDirectory = string.Empty;
			
			//--get the target directory
			TargetDirectory = MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text);
			
			// Example: if the program directory label points to a deleted folder but the exe path
			// is "GAMES\DOOM\DOOM.EXE", the dialog opens in the full form of that file's folder.
			if (Directory.Exists(TargetDirectory)==false) {TargetDirectory=GetPathFromPathWithFileName(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text));}
			
			if (Directory.Exists(TargetDirectory)==false) {TargetDirectory=DefaultGameDirectory;}
			
			if (Directory.Exists(TargetDirectory)==false) {TargetDirectory=Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);}
			
			//--open the dialog box
			OpenFileDialog_open.Reset();
			OpenFileDialog_open.Title = StringToBeTranslated[126];
			OpenFileDialog_open.DefaultExt = "bmp";
			OpenFileDialog_open.AddExtension = true;
			// FilterIndex is 1-based, so this preselects the first filter pair in the translated
			// filter string.
			OpenFileDialog_open.FilterIndex = 1;
			OpenFileDialog_open.InitialDirectory=TargetDirectory;
			// Makes the dialog put the process working directory back after it closes, so relative
			// paths resolved elsewhere are not moved by the user's browsing.
			OpenFileDialog_open.RestoreDirectory = true;
			OpenFileDialog_open.SupportMultiDottedExtensions=true;
			OpenFileDialog_open.Filter = StringToBeTranslated[127];
			OpenFileDialog_open.Multiselect = false;

			if (OpenFileDialog_open.ShowDialog() == DialogResult.OK)
			{
				try {
					// The Image is assigned before the Tag. If loading the file throws, neither
					// property changes and the user gets message 128. The Tag keeps the chosen
					// file as a path relative or full to the application directory, not to the
					// game directory.
					PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Image = new Bitmap(GetPictureFromFile(OpenFileDialog_open.FileName));
					PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag = MakePathRelativeOrFull_To_ApplicationDirectory(OpenFileDialog_open.FileName);
				}catch{
                	new ShowMessage().Show(StringToBeTranslated[128], "Message Box", enumMessageButton.OK, enumMessageIcon.Information);
				}
			}
		}

		//--Procedures: SetActiveGroup()
		//--this is triggered when the function is called
		//--this sets the active group
		void SetActiveGroup()
		{
			// Status text is computed here but is not written to any control in this method.
			string MessageLabelStatusText = string.Empty;
			
			try {
				
				//--governo la Grafica delle Opzioni GROUP
				try {
					// CurrentRow is null when the grid has no current row; the resulting exception
					// drops into the catch below, which tries to restore a selection instead.
					int CurrGroup = DataGridView_MAIN_Groups.CurrentRow.Index;
					// The first row means "no group": ActiveGroup becomes null and the status text
					// comes from translation 184.
					if (CurrGroup==0) {
						ActiveGroup = null;
						MessageLabelStatusText=StringToBeTranslated[184];
					}else{
						// Group names are turned into file names by appending ".pgrp". For
						// example, a row "Arcade" gives ActiveGroup "Arcade.pgrp".
						ActiveGroup=(DataGridView_MAIN_Groups.CurrentRow.Cells[0].Value + ".pgrp");
						MessageLabelStatusText=ActiveGroup;
					}
				}catch{
					
					try {
						// Fallback when there is no usable current row: select the first row's
						// cell, then try to reselect the row of the group that was active before.
						DataGridView_MAIN_Groups.Rows[0].Cells[0].Selected=true;
					}catch{
					}
					
					// Null and empty both mean no group was active, so only the first-row
					// selection above applies.
					switch (ActiveGroup) {
						case null:
						case "":
							break;
						default:
							
							// Column 0 holds bare names, so the ".pgrp" added at assignment must
							// be removed before comparing.
							string GroupNameTargeted = GetFileNamePathWithoutFileNameExtension(ActiveGroup);

							foreach (DataGridViewRow row in DataGridView_MAIN_Groups.Rows) {
								// Every row whose name matches is selected, not only the first
								// one.
								if (Convert.ToString(row.Cells[0].Value)==GroupNameTargeted) {
									row.Cells[0].Selected=true;
								}
							}
							//--END
							break;
					}

				}
				
				//--Describing the Groups
				//--Show on the label the name of the group
				Font dgvFont = new Font(DataGridView_MAIN_LIST.Font.Name,(float)(float)NumericUpDown_OPTIONS_Lists_FontSize.Value,FontStyle.Regular);
				
				// Rebuilds the font of every group row at the size set in the options. The current
				// row is bold and all others are regular. Cells are compared by reference, so only
				// the current row's own cell matches. If CurrentRow is null here, the outer catch
				// silently skips the rest, including the status label.
				foreach (DataGridViewRow row in DataGridView_MAIN_Groups.Rows)
				{
					if(row.Cells[0] == DataGridView_MAIN_Groups.CurrentRow.Cells[0]){
						row.DefaultCellStyle.Font = new Font(dgvFont,FontStyle.Bold);
					}else{
						row.DefaultCellStyle.Font = new Font(dgvFont,FontStyle.Regular);
					}
				}
				
				// The main list is reloaded unless the user has just left the Groups tab for
				// another tab. Example: Groups to Gallery skips the reload, while Gallery to
				// Groups, or a selection change within Groups, reloads it.
				if (PreviousSelectedTabPage!=TabPage_GROUPS || TabControl_MAIN.SelectedTab==TabPage_GROUPS) {
					MainListItems();
				}
				
				//--trovo il gruppo nell'info
				ToolStripStatusLabel4.Text = GetFileNamePathWithoutFileNameExtension(ActiveGroup);
			}catch{
			}
		}
		
		//--SetFloppyParameters
		//--Set floppy parameters
		void SetFloppyParameters()
		{
			//--show the operation is going on
			Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Tag="SetFloppyParameters is working, please wait.";
			
			//--Assign to the imagefile size
			try {
				// Only the first entry in the mount list is measured. An empty list, a missing
				// file or a bad path throws, the size becomes 0, and the switch then falls through
				// to the default geometry.
				Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Text =  new FileInfo(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0]))).Length + " [B]";
				NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value =  new FileInfo(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0]))).Length;
			}catch {
				NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value=0;
			}
			
			// Maps an exact byte length to a known floppy format. Each case sets tracks × heads ×
			// sectors per track so that, with 512-byte sectors, the product equals the size. For
			// example, 1474560 = 80 × 2 × 18 × 512.
			switch ((int)NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value)
			{
				case 163840: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 160 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 1;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40;
					break;
				case 184320: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Single-sided, Double density, 180 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 1;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40;
					break;
				// 307200 = 40 × 1 × 15 × 512 is accepted with this geometry but reported as
				// non-standard through the combo box and the size control's Tag.
				case 307200: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format";NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Tag="Geometry does not fit";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 15;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 1;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40;
					break;
				case 327680: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 320 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40;
					break;
				case 368640: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, Double density, 360 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40;
					break;
				case 614400: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format";NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Tag="Geometry does not fit";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 15;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40;
					break;
				// 655360 = 80 × 2 × 8 × 512, another size that has a geometry but is flagged as
				// non-standard.
				case 655360: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format";NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Tag="Geometry does not fit";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80;
					break;
				case 737280: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Double density, 720 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 9;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80;
					break;
				case 1228800: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "5,25'' Double-sided, High density, 1200 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 15;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80;
					break;
				case 1474560: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, High density, 1440 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 18;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80;
					break;
				case 2949120: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "3,5'' Double-sided, Extended density, 2880 kB";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 36;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 2;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 80;
					break;
				// Any unlisted size, including 0 from a failed read, gets 40 tracks, 1 head and 8
				// sectors. The size control is then overwritten with the product of that geometry
				// and the current sector size, so it no longer shows the file's length. For
				// example, with 512-byte sectors the size becomes 163840.
				default: ComboBox_DRIVES_IMAGEFILE_FloppyStandardFloppies.SelectedItem = "Non-standard format";NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Tag="Geometry does not fit";
					NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value = 8;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value = 1;
					NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value = 40;
					NumericUpDown_DRIVES_IMAGEFILE_FloppySize.Value=(NumericUpDown_DRIVES_IMAGEFILE_FloppyTracks.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppyHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorsPerTrack.Value * NumericUpDown_DRIVES_IMAGEFILE_FloppySectorSize.Value);
					break;
			}
			
			//--hide the message that the operation is going on
			Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Tag=string.Empty;
		}

		//--SetHarddiskParameters
		//--Set hard disk parameters
		void SetHarddiskParameters()
		{
			//--show the operation is going on
			Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag="SetHarddiskParameters is working, please wait.";
			
			// Reads the byte length of the first mount-list entry. On any failure, size, cylinders
			// and the label are zeroed and the search below is never entered.
			try {
				NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value = new FileInfo(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0]))).Length;
				Label_DRIVES_IMAGEFILE_HDDImageFileSize.Text = new FileInfo(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(Convert.ToString(ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items[0]))).Length + " [B]";
			}catch {
				NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value=0;
				NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value=0;
				Label_DRIVES_IMAGEFILE_HDDImageFileSize.Text = "0 [B]";
				Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag=string.Empty;
				return;
			}
			
			// A zero-length image has no geometry to search for, so the method stops before the
			// loop.
			if (NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value==0) {
				Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag=string.Empty;
				return;
			}
			
			// The search keeps the heads, sectors per head and sector size already in the
			// controls. Only cylinders starts from zero, and it moves by a step that begins at
			// 65535 and is halved when it overshoots.
			NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value=0;
			UInt16 decelerator=UInt16.MaxValue;

			// Loops until cylinders × heads × sectors × sector size equals the file length, or
			// until one of the exits below ends it. Example with 16 heads, 63 sectors and 512-byte
			// sectors (516096 bytes per cylinder) and a 10321920-byte file: the step halves down
			// to 15, and cylinders moves 0→15→18→19, then the exact check below lands on 20.
			for (;;) {
				
				if (NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value!=NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value) {
					
					// While a step stays within 65535 cylinders, cylinders advances if the file is
					// still larger than the capacity after the step. Otherwise the step is halved.
					// Once the step is 1 and still too large, cylinders backs off by 100.
					if (NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+decelerator <= UInt16.MaxValue) {
						
						if(NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value > ((NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+decelerator) * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value)){
							NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+=decelerator;
						}else if ((decelerator / 2) > 0) {
							decelerator/=2;
						}else{
							NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value-=Convert.ToDecimal(100);
						}
						
					}else if (NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+decelerator > UInt16.MaxValue) {
						
						// A step would pass 65535 cylinders. If capacity is still short of the
						// file, the geometry is widened instead: sectors per head grows by one up
						// to 255 and the step restarts at 65535. After that, heads grows and
						// sectors per head resets to 1.
						if ((NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value) < NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value) {
							
							if (NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value<255) {
								NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value+=1;
								decelerator=UInt16.MaxValue;
							}else{
								
								if (NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value<255) {
									NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value+=1;
									NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value=1;
								}else{
									// Heads has reached 255 and capacity is still too small, so
									// the size is marked as not fitting and the search stops.
									NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value+=1;
									NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Tag="Geometry does not fit";
									Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag=string.Empty;
									return;
								}
								
							}
							
						}else if ((NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value) >= NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value) {
							
							if ((decelerator / 2) > 0) {
								decelerator/=2;
							}else{
								NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value-=Convert.ToDecimal(100);
							}
							
						}
						
					}
					
				}else{
					break;
				}
				
				// Exact match one cylinder higher: take it and stop.
				if (NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value == (NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+1) * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value)
				{
					NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+=1;
					Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag=string.Empty;
					break;
				}else{
					
					// The file lies strictly between the capacities at cylinders − 1 and cylinders
					// + 1 without matching either. Cylinders is rounded up by one, the size
					// control is overwritten with that capacity, and it is tagged as not fitting.
					if(NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value > (NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value-1) * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value && NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value < (NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+1) * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value)
					{
						NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value+=1;
						
						NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Tag="Geometry does not fit";
						NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value = NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value;
						Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag=string.Empty;
						break;
					}else{
						
						// Every dimension is at its maximum (65535 cylinders, 255 heads, 255
						// sectors), so the loop ends without a match.
						if((NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value==UInt16.MaxValue && NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value==255 && NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value==255)){
							Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag=string.Empty;
							break;
						}
						
					}
					
				}
				
			}
			
			//--hide the message that the operation is going on
			Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag=string.Empty;
		}
		
		//--Procedures: startUp()
		//--this is triggered when the function is called
		//--this sets all the settings and variables for the MainForm startup
		void startUp()
		{
			// Both suppression flags stay raised through menu, ini and group setup and are lowered
			// later, each just before the step that depends on it.
			TemporaryDoNotLoadGconFile=true;
			DoNotLoadMainListItems=true;
			
			// Every multi-edit tab page is tagged before any initialization step runs.
			startUpMultiEditTabPageVisibility();
			
			//--ValviLix START
			ProgramInitialization_CreateMainList();
			ProgramInitialization_SynchronizeMenuItems();
			
			//--Load Functions In Order
			ProgramInitialization_ValviLix_ini();
			// The ini loading calls must come before the two processing calls further down, which
			// work on what these produce.
			ProgramInitialization_Default_ini();
			ProgramInitialization_Functions();
			ProgramInitialization_Information_ini();
			
			//--Process Functions In Order
			ProgramInitialization_LoadDefault_Ini();
			ProgramInitialization_LoadInformation_Ini();
			
			//--Build Groups
			BuildGroups();
			
			// Lowered before SetActiveGroup so that its reload of the main list can take effect
			// for the group selected by BuildGroups.
			DoNotLoadMainListItems=false;

			// Needs the groups grid filled by BuildGroups; with no current row it falls back to
			// selecting the first group row.
			SetActiveGroup();
			//--governo la Grafica delle opzioni del MAIN_MENU
			ProgramInitialization_EnableOrDisableMenuItems();
			
			// Lowered immediately before PreparationToReadFromGconf, the one call in this sequence
			// made with the flag down.
			TemporaryDoNotLoadGconFile=false;
			PreparationToReadFromGconf();
			
			//--Label of the Overview VIEW
			UpdateCells_DataGridView_MAIN_GameInfo();
			
			// Cleared last, after every startup step has run.
			FormIsLoading_DisableMSGBox=false;
		}
		
		//--Procedures: startUpMultiEditTabPageVisibility()
		//--this is triggered when the function startUp() is called
		//--initialize TabPage visibility.
		void startUpMultiEditTabPageVisibility()
		{
			// Marks 24 pages through their Tag string rather than their Visible property. The
			// Gallery and Groups pages are not tagged here.
			TabPage_ProfileInfo.Tag = "Not Visible";
			TabPage_HardwareSetup.Tag = "Not Visible";
			TabPage_DOSBOXSetup.Tag = "Not Visible";
			TabPage_PROFILEINFO_ProgramInformations.Tag = "Not Visible";
			TabPage_PROFILEINFO_Compatibility.Tag = "Not Visible";
			TabPage_PROFILEINFO_PictureAndIcon.Tag = "Not Visible";
			TabPage_Graphics.Tag = "Not Visible";
			TabPage_Memory.Tag = "Not Visible";
			TabPage_CPU.Tag = "Not Visible";
			TabPage_KEYBOARD.Tag = "Not Visible";
			TabPage_Sounds.Tag = "Not Visible";
			TabPage_SOUNDS_Mixer.Tag = "Not Visible";
			TabPage_SOUNDS_SoundBlaster.Tag = "Not Visible";
			TabPage_SOUNDS_GravisUltrasound.Tag = "Not Visible";
			TabPage_SOUNDS_PCSpeaker.Tag = "Not Visible";
			TabPage_SOUNDS_MPU401.Tag = "Not Visible";
			TabPage_JOYSTICK.Tag = "Not Visible";
			TabPage_SERIAL.Tag = "Not Visible";
			TabPage_Network.Tag = "Not Visible";
			TabPage_MOUSE.Tag = "Not Visible";
			TabPage_DOSBOX.Tag = "Not Visible";
			TabPage_Drives.Tag = "Not Visible";
			TabPage_Autoexec.Tag = "Not Visible";
			tabPage_CustomDosboxParameters.Tag = "Not Visible";
		}

		//--ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup_Click: ToolStrip
		//--this is a procedure to handle if shortcut info is anable to appear
		void ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup_Click(object sender, EventArgs e)
		{
			ShowCloseDosboxShortcutWhenProfileStarts=ToolStripMenuItem_showInfoAboutSpecialKeysAtProfileStartup.Checked;
		}
		
		//--MobyGamesLaunch: ToolStrip
		//--Lance le serveur MobyGames
		void ToolStripMenuItem_getInfoFromMobyGamescom_Click(object sender, EventArgs e)
		{
			MobyGamesLaunch();
		}

		//--button_MAIN_Next: Button Next
		void button_MAIN_Next_Click(object sender, EventArgs e)
		{
			try {
				// Does nothing on the last row. Any exception, such as a null current row, is
				// swallowed, so a click then simply does nothing.
				if (DataGridView_MAIN_LIST.CurrentRow.Index<DataGridView_MAIN_LIST.RowCount-1) {
					
					if(ToolStripMenuItem_MAIN_View_Details.Checked){
						// Moving the current cell to column 2 of the next row moves the grid's
						// current row; the list view is then matched by profile value rather than
						// by index.
						DataGridView_MAIN_LIST.CurrentCell=DataGridView_MAIN_LIST[2,DataGridView_MAIN_LIST.CurrentRow.Index+1];
						Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();
					}else{
						ListView_MAIN_LIST.SelectedItems.Clear();
						// Outside details view, the next list view item is chosen by the same
						// index as the grid's next row, so this path treats the two controls as
						// being in the same order. The grid's own current row is not moved here.
						ListView_MAIN_LIST.Items[DataGridView_MAIN_LIST.CurrentRow.Index+1].Selected = true;
						ListView_MAIN_LIST.Items[DataGridView_MAIN_LIST.CurrentRow.Index+1].Focused = true;
						// EnsureVisible is skipped while the list view is hidden.
						if (ListView_MAIN_LIST.Visible==true) {
							ListView_MAIN_LIST.EnsureVisible(DataGridView_MAIN_LIST.CurrentRow.Index+1);
						}
					}
					
					
				}
			}catch{
				
			}
		}
		
		//--button_MAIN_Previous: Button Previous
		void button_MAIN_Previous_Click(object sender, EventArgs e)
		{
			try {
				// Mirror of Next: does nothing on the first row, and otherwise moves one row up by
				// the same two paths.
				if (DataGridView_MAIN_LIST.CurrentRow.Index>0) {
					
					if(ToolStripMenuItem_MAIN_View_Details.Checked){
						DataGridView_MAIN_LIST.CurrentCell=DataGridView_MAIN_LIST[2,DataGridView_MAIN_LIST.CurrentRow.Index-1];
						Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST();
					}else{
						ListView_MAIN_LIST.SelectedItems.Clear();
						ListView_MAIN_LIST.Items[DataGridView_MAIN_LIST.CurrentRow.Index-1].Selected = true;
						ListView_MAIN_LIST.Items[DataGridView_MAIN_LIST.CurrentRow.Index-1].Focused = true;
						if (ListView_MAIN_LIST.Visible==true) {
							ListView_MAIN_LIST.EnsureVisible(DataGridView_MAIN_LIST.CurrentRow.Index-1);
						}
					}
					

				}
			}catch{
				
			}
		}
		
		//--ToolStripMenuItem_MAIN_showLineNumbersInDetails_CheckedChanged: ToolStrip
		//--this is a procedure to handle the line column in the datagridview_content
		void ToolStripMenuItem_MAIN_showLineNumbersInDetails_CheckedChanged(object sender, EventArgs e)
		{
			// Forces a full repaint so that the grid's painting picks up the new checked state of
			// the line-number option.
			DataGridView_MAIN_LIST.Invalidate();
		}
		
		//--Procedures: Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST()
		//--this is triggered when the function is called
		//--this funcion updates the listview considering the current row inside the datagridview
		void Synchronize__ListView_MAIN_LIST__With__DataGridView_MAIN_LIST()
		{
			// The previous value is saved and restored at the end, so a caller that had already
			// raised the flag, such as startUp, keeps it raised.
			bool doNotLoadGconfTemp = TemporaryDoNotLoadGconFile;
			TemporaryDoNotLoadGconFile=true;
			
			// With no profile selected, the current cell moves to column 2 of the first visible
			// row. The loop stops after that first attempt whether it succeeds or throws.
			if (IsSelectedSomeProfile(false)==false) {
				foreach (DataGridViewRow row in DataGridView_MAIN_LIST.Rows)
				{
					if (row.Visible==true) {
						try {
							DataGridView_MAIN_LIST.CurrentCell=DataGridView_MAIN_LIST[2,row.Index];
							break;
						}catch {
							break;
						}
					}
				}
			}
			
			try {
				ListView_MAIN_LIST.SelectedIndices.Clear();
				// The list view item is found from the value in column 0 of the grid's current
				// row, not from its index. If that lookup or any later step throws, the list view
				// is left with nothing selected, because the selection was already cleared.
				ListViewItem CurrentItem = FindListViewItem_ByRowLine(DataGridView_MAIN_LIST.CurrentRow.Cells[0].Value);
				CurrentItem.Selected = true;
				CurrentItem.Focused = true;
				ListView_MAIN_LIST.EnsureVisible(CurrentItem.Index);
			}catch{
			}
			
			TemporaryDoNotLoadGconFile=doNotLoadGconfTemp;
		}
		
		//--TabControl_GALLERY_SelectedIndexChanged: TabControl_GALLERY
		void TabControl_GALLERY_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reacts only when the main tab control is showing the Gallery page.
			if (TabControl_MAIN.SelectedTab==TabPage_GALLERY) {
				ListView_GALLERY_View();
			}
		}

		//--Procedures: TabControl_GROUPS_SelectedIndexChanged()
		//--this is triggered when the tabpage change its value
		//--this function handles what to do when a page is triggered or it is selected or else
		void TabControl_GROUPS_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each tab change re-runs the menu enable/disable pass so the menu matches the page
			// now shown.
			ProgramInitialization_EnableOrDisableMenuItems();
		}
		
	}// END Main Form
}// END Namespace
