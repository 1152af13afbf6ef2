/*
 * Event handlers and helpers of the main form that keep related controls consistent and turn
 * clicks into navigation or file actions. The hard-disk geometry spinners recompute the total
 * image size. The sector-size spinner snaps between doubled and halved values, and the CPU, mouse
 * and screenshot-timer spinners push their values into linked controls. Dozens of picture-box
 * clicks each hand one fixed node-name string to CallNodesRecursive on the multi-edit category
 * tree, while a few other picture boxes open picture and icon pickers. The remaining methods read
 * cells of the selected main-list row to fill the template list, build desktop or Programs-folder
 * shortcuts, and gather capture images into the shared Picture array and PictureNumber counter.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ValviLix;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		
		/* ***************** */
		/* _VALUECHANGED     */
		/* ***************** */
		
		//MAIN==============================================================================================================
		
		private void NumericUpDown_DRIVES_IMAGEFILE_HDDHeads_ValueChanged(object sender, EventArgs e)
		{
			// A non-empty string in the image-file-size label's Tag suspends recomputation, so the
			// size spinner is left alone while that Tag is set. A null Tag counts as empty, and
			// any non-string object in Tag fails the cast.
			if (!String.IsNullOrEmpty((string)Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag))
				return;
			
			// The total size is the product of the four geometry values. For example, 1024
			// cylinders × 16 heads × 63 sectors × 512 bytes gives 528,482,304 bytes. The product
			// must fit the size spinner's Minimum..Maximum range, or the Value setter throws.
			NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value = NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value;
		}
		
		/// <summary>
		/// Tag holds the previous sector size as a boxed UInt16, which is what lets the handler
		/// tell whether the user stepped up or down.
		/// </summary>
		private void NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize_ValueChanged(object sender, EventArgs e)
		{
			// Any rise over the previous size doubles it, and a fall or no change halves it.
			// Stepping from 512 up to 513 yields 1024, and stepping down to 511 yields 256.
			// Writing Value raises this handler again, but the nested call sees the same Tag and
			// picks the same target, and an unchanged value raises no further event.
			if ((UInt16)NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Tag < NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value)
				NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value = (UInt16)NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Tag * 2;
			else
				NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value = (UInt16)NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Tag / 2;
				
			// This runs only after the snapped value is in place and before Tag is updated.
			// Because of the nested call described above, it runs twice per user step with the
			// same value.
			SetHarddiskParameters();
			// The value is stored back as a UInt16 because the comparison above unboxes Tag with a
			// UInt16 cast, which fails on a boxed decimal or int.
			NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Tag = (UInt16)NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value;
		}
		
		/// <summary>
		/// This uses the same guard and the same product as the heads handler, so editing either
		/// geometry field triggers the full size recomputation.
		/// </summary>
		private void NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead_ValueChanged(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty((string)Label_DRIVES_IMAGEFILE_HDDImageFileSize.Tag))
				return;
			
			NumericUpDown_DRIVES_IMAGEFILE_HDDSize.Value = NumericUpDown_DRIVES_IMAGEFILE_HDDCylinders.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDHeads.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorsPerHead.Value * NumericUpDown_DRIVES_IMAGEFILE_HDDSectorSize.Value;
		}
		
		/// <summary>
		/// Whichever control raises this event, the handler reads the CycleScreenshotsTime spinner.
		/// </summary>
		private void NumericUpDown_OPTIONS_AdvancedOptions_LoopScreenshotsTime_ValueChanged(object sender, EventArgs e)
		{
			try {
				// The spinner holds seconds, possibly fractional, so 2.5 becomes 2500 ms. An
				// interval the timer rejects, such as 0, throws inside the try and is dropped,
				// leaving the previous interval in force.
				Timer1.Interval = (int)(NumericUpDown_OPTIONS_AdvancedOptions_CycleScreenshotsTime.Value * 1000);
			}
			catch { }
		}
		
		private void NumericUpDown_PROFILE_CPU_cycleUP_ValueChanged(object sender, EventArgs e)
		{
			// The down value follows the up value only while Synchronize is checked; unchecked,
			// the two are edited independently.
			if (CheckBox_PROFILE_CPU_Synchronize.Checked) {
				NumericUpDown_PROFILE_CPU_cycleDOWN.Value = NumericUpDown_PROFILE_CPU_cycleUP.Value;
			}
		}
		
		private void NumericUpDown_PROFILE_SDL_max_sensitivity_ValueChanged(object sender, EventArgs e)
		{
			// Maximum is set before Minimum is pinned to 1. Lowering Maximum below the current
			// position moves the thumb down, so the label built afterwards shows the clamped
			// position.
			TrackBar_PROFILE_SDL_sensitivity.Maximum = (int)NumericUpDown_PROFILE_SDL_max_sensitivity.Value;
			TrackBar_PROFILE_SDL_sensitivity.Minimum = 1;
			// The label reads as translated entry 55 followed directly by the numeric position.
			Label_PROFILE_SDL_sensitivity.Text = StringToBeTranslated[55] + TrackBar_PROFILE_SDL_sensitivity.Value;
		}
		
		/// <summary>
		/// Rebuilds the template list from the top level of TemplatesDirectory, choosing the file
		/// pattern from the OS combo box.
		/// </summary>
		private void Options_LoadTemplatesToWindow()
		{
			string type = "";
			string[] files;
			
			// Convert.ToString turns a null selection into an empty string, so having no selection
			// falls through to the .dte pattern instead of throwing.
			string os = System.Convert.ToString(ComboBox_OPTIONS_Templates_SelectOS.SelectedItem).ToUpper();
			
			ListView_OPTIONS_Templates_TemplateList.Items.Clear();
			
			// The comparison runs on the upper-cased text, so "Win", "win" and "Windows" all
			// select .wte templates; every other OS text selects .dte.
			if (os == "WIN" || os == "WINDOWS") {
				type = "*.wte";
			}
			else {
				type = "*.dte";
			}
			
			// This call is not inside a try, so a missing TemplatesDirectory propagates its
			// exception with the list already cleared.
			files = Directory.GetFiles(TemplatesDirectory, type, SearchOption.TopDirectoryOnly);
			foreach (string file in files) {
				// The first column gets the bare name, with path and extension stripped.
				ListView_OPTIONS_Templates_TemplateList.Items.Add(GetFileNamePathWithoutFileNameExtension(GetFileNameFromPath(file)));
				// Count - 1 addresses the item just added, whose sub-item keeps the full file
				// path.
				ListView_OPTIONS_Templates_TemplateList.Items[ListView_OPTIONS_Templates_TemplateList.Items.Count - 1].SubItems.Add(file);
			}
		}
		
		private void PictureBox_MAIN_LIST_Left_Click(object sender, EventArgs e)
		{
			// Switches the main tab control to the gallery page.
			TabControl_MAIN.SelectTab(TabPage_GALLERY);
		}
		
		//==============================================================================================================
		//PictureBox_MULTIEDIT_Autoexec
		private void PictureBox_MULTIEDIT_Autoexec_Click(object sender, EventArgs e)
		{
			// Each multi-edit picture box below follows this pattern: its click passes one fixed
			// string literal to CallNodesRecursive on TreeView_MultiEditCategories. That literal
			// is the only tie between the picture box and its tree node.
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Autoexec");
		}
		//PictureBox_MULTIEDIT_CPU
		private void PictureBox_MULTIEDIT_CPU_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_CPU");
		}
		//PictureBox_MULTIEDIT_CPU_CoreCPU
		private void PictureBox_MULTIEDIT_CPU_CoreCPU_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_CPU_CoreCPU");
		}
		//PictureBox_MULTIEDIT_CPU_CPUType
		private void PictureBox_MULTIEDIT_CPU_CPUType_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_CPU_CPUType");
		}
		//PictureBox_MULTIEDIT_CPU_CyclesDown
		private void PictureBox_MULTIEDIT_CPU_CyclesDown_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_CPU_CyclesDown");
		}
		//PictureBox_MULTIEDIT_CPU_CyclesUp
		private void PictureBox_MULTIEDIT_CPU_CyclesUp_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_CPU_CyclesUp");
		}
		//PictureBox_MULTIEDIT_CPU_Cycles
		private void PictureBox_MULTIEDIT_CPU_Cycles_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_CPU_Cycles");
		}
		//PictureBox_MULTIEDIT_Display_AspectCorrection
		private void PictureBox_MULTIEDIT_Display_AspectCorrection_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_AspectCorrection");
		}
		//PictureBox_MULTIEDIT_Display
		private void PictureBox_MULTIEDIT_Display_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display");
		}
		//PictureBox_MULTIEDIT_Display_Frameskip
		private void PictureBox_MULTIEDIT_Display_Frameskip_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_Frameskip");
		}
		//PictureBox_MULTIEDIT_Display_FullscreenResolution
		private void PictureBox_MULTIEDIT_Display_FullscreenResolution_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_FullscreenResolution");
		}
		//PictureBox_MULTIEDIT_Display_GraphicsCard
		private void PictureBox_MULTIEDIT_Display_GraphicsCard_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_GraphicsCard");
		}
		//PictureBox_MULTIEDIT_Display_OutputRenderer
		private void PictureBox_MULTIEDIT_Display_OutputRenderer_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_OutputRenderer");
		}
		//PictureBox_MULTIEDIT_Display_Scaler
		private void PictureBox_MULTIEDIT_Display_Scaler_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_Scaler");
		}
		//PictureBox_MULTIEDIT_Display_StartDOSBoxInFullscreen
		private void PictureBox_MULTIEDIT_Display_StartDOSBoxInFullscreen_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_StartDOSBoxInFullscreen");
		}
		//PictureBox_MULTIEDIT_Display_UseDoubleBufferingInFullscreen
		private void PictureBox_MULTIEDIT_Display_UseDoubleBufferingInFullscreen_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_UseDoubleBufferingInFullscreen");
		}
		//PictureBox_MULTIEDIT_Display_WindowResolution
		private void PictureBox_MULTIEDIT_Display_WindowResolution_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Display_WindowResolution");
		}
		//PictureBox_MULTIEDIT_DOSBox
		private void PictureBox_MULTIEDIT_DOSBox_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox");
		}
		//PictureBox_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs
		private void PictureBox_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs");
		}
		//PictureBox_MULTIEDIT_DOSBox_DOSBoxCaptureFolder
		private void PictureBox_MULTIEDIT_DOSBox_DOSBoxCaptureFolder_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_DOSBoxCaptureFolder");
		}
		//PictureBox_MULTIEDIT_DOSBox_DOSBoxLanuage
		private void PictureBox_MULTIEDIT_DOSBox_DOSBoxLanuage_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_DOSBoxLanuage");
		}
		//PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityActive
		private void PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityActive_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_DOSBoxPriorityActive");
		}
		//PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized
		private void PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized");
		}
		//PictureBox_MULTIEDIT_DOSBox_ExitAtThePushOfAButton
		private void PictureBox_MULTIEDIT_DOSBox_ExitAtThePushOfAButton_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_ExitAtThePushOfAButton");
		}
		//PictureBox_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates
		private void PictureBox_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates");
		}
		//PictureBox_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow
		private void PictureBox_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow");
		}
		//PictureBox_MULTIEDIT_Drives
		private void PictureBox_MULTIEDIT_Drives_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Drives");
		}
		//PictureBox_MULTIEDIT_Joystick_Autofire
		private void PictureBox_MULTIEDIT_Joystick_Autofire_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Joystick_Autofire");
		}
		//PictureBox_MULTIEDIT_Joystick
		private void PictureBox_MULTIEDIT_Joystick_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Joystick");
		}
		//PictureBox_MULTIEDIT_Joystick_EnableButtonWrapping
		private void PictureBox_MULTIEDIT_Joystick_EnableButtonWrapping_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Joystick_EnableButtonWrapping");
		}
		//PictureBox_MULTIEDIT_Joystick_JoystickType
		private void PictureBox_MULTIEDIT_Joystick_JoystickType_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Joystick_JoystickType");
		}
		//PictureBox_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis
		private void PictureBox_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis");
		}
		//PictureBox_MULTIEDIT_Joystick_TimedIntervals
		private void PictureBox_MULTIEDIT_Joystick_TimedIntervals_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Joystick_TimedIntervals");
		}
		//PictureBox_MULTIEDIT_Keyboard
		private void PictureBox_MULTIEDIT_Keyboard_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Keyboard");
		}
		//PictureBox_MULTIEDIT_Keyboard_CustomDisplayCodepage
		private void PictureBox_MULTIEDIT_Keyboard_CustomDisplayCodepage_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Keyboard_CustomDisplayCodepage");
		}
		//PictureBox_MULTIEDIT_Keyboard_KeyboardLayout
		private void PictureBox_MULTIEDIT_Keyboard_KeyboardLayout_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Keyboard_KeyboardLayout");
		}
		//PictureBox_MULTIEDIT_Keyboard_KeymappingFile
		private void PictureBox_MULTIEDIT_Keyboard_KeymappingFile_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Keyboard_KeymappingFile");
		}
		//PictureBox_MULTIEDIT_Keyboard_UseScanCodes
		private void PictureBox_MULTIEDIT_Keyboard_UseScanCodes_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Keyboard_UseScanCodes");
		}
		//PictureBox_MULTIEDIT_Memory
		private void PictureBox_MULTIEDIT_Memory_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Memory");
		}
		//PictureBox_MULTIEDIT_Memory_EnableEMSsupport
		private void PictureBox_MULTIEDIT_Memory_EnableEMSsupport_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Memory_EnableEMSsupport");
		}
		//PictureBox_MULTIEDIT_Memory_EnableUMBsupport
		private void PictureBox_MULTIEDIT_Memory_EnableUMBsupport_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Memory_EnableUMBsupport");
		}
		//PictureBox_MULTIEDIT_Memory_EnableXMSSupport
		private void PictureBox_MULTIEDIT_Memory_EnableXMSSupport_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Memory_EnableXMSSupport");
		}
		//PictureBox_MULTIEDIT_Memory_MemorySize
		private void PictureBox_MULTIEDIT_Memory_MemorySize_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Memory_MemorySize");
		}
		//PictureBox_MULTIEDIT_Memory_ReduceFreeBaseMemory
		private void PictureBox_MULTIEDIT_Memory_ReduceFreeBaseMemory_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Memory_ReduceFreeBaseMemory");
		}
		//PictureBox_MULTIEDIT_Memory_UseDOS32AdvancedExtender
		private void PictureBox_MULTIEDIT_Memory_UseDOS32AdvancedExtender_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Memory_UseDOS32AdvancedExtender");
		}
		//PictureBox_MULTIEDIT_Mouse_AutoLockMouse
		private void PictureBox_MULTIEDIT_Mouse_AutoLockMouse_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Mouse_AutoLockMouse");
		}
		//PictureBox_MULTIEDIT_Mouse
		private void PictureBox_MULTIEDIT_Mouse_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Mouse");
		}
		//PictureBox_MULTIEDIT_Mouse_MouseSensitivity
		private void PictureBox_MULTIEDIT_Mouse_MouseSensitivity_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Mouse_MouseSensitivity");
		}
		//PictureBox_MULTIEDIT_Network
		private void PictureBox_MULTIEDIT_Network_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Network");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Compatibility
		private void PictureBox_MULTIEDIT_ProfileSetup_Compatibility_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Compatibility");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility
		private void PictureBox_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Compatibility_WindowsCompatibility
		private void PictureBox_MULTIEDIT_ProfileSetup_Compatibility_WindowsCompatibility_Click(object sender, EventArgs e)
		{
			// This node string ends in "Windowscompatibility" with a lower-case c, unlike the
			// picture box name, and it is passed exactly as written.
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Compatibility_Windowscompatibility");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Comment
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Comment_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Comment");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Developer
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Developer_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Developer");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Favorite
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Favorite_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Favorite");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Genre
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Genre_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Genre");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Language
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Language_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Language");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Location
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Location_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Location");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Publisher
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Publisher_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Publisher");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Rating
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Rating_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Rating");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_www
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_www_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_www");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_Information_Year
		private void PictureBox_MULTIEDIT_ProfileSetup_Information_Year_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_Information_Year");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon
		private void PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_PictureAndIcon");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon
		private void PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon");
		}
		//PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture
		private void PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture");
		}
		//PictureBox_MULTIEDIT_SerialPorts
		private void PictureBox_MULTIEDIT_SerialPorts_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_SerialPorts");
		}
		//PictureBox_MULTIEDIT_SerialPorts_SerialPort1
		private void PictureBox_MULTIEDIT_SerialPorts_SerialPort1_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_SerialPorts_SerialPort1");
		}
		//PictureBox_MULTIEDIT_SerialPorts_SerialPort2
		private void PictureBox_MULTIEDIT_SerialPorts_SerialPort2_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_SerialPorts_SerialPort2");
		}
		//PictureBox_MULTIEDIT_SerialPorts_SerialPort3
		private void PictureBox_MULTIEDIT_SerialPorts_SerialPort3_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_SerialPorts_SerialPort3");
		}
		//PictureBox_MULTIEDIT_SerialPorts_SerialPort4
		private void PictureBox_MULTIEDIT_SerialPorts_SerialPort4_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_SerialPorts_SerialPort4");
		}
		//PictureBox_MULTIEDIT_Sounds_GravisUltrasound
		private void PictureBox_MULTIEDIT_SOUNDS_GravisUltrasound_Click(object sender, EventArgs e)
		{
			// In this group, the handler names use SOUNDS while the node strings use Sounds.
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Sounds_GravisUltrasound");
		}
		//PictureBox_MULTIEDIT_Sounds_Mixer
		private void PictureBox_MULTIEDIT_SOUNDS_Mixer_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Sounds_Mixer");
		}
		//PictureBox_MULTIEDIT_Sounds_MPU401
		private void PictureBox_MULTIEDIT_SOUNDS_MPU401_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Sounds_MPU401");
		}
		//PictureBox_MULTIEDIT_Sounds_PCSpeaker
		private void PictureBox_MULTIEDIT_SOUNDS_PCSpeaker_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Sounds_PCSpeaker");
		}
		//PictureBox_MULTIEDIT_Sounds_SoundBlaster
		private void PictureBox_MULTIEDIT_SOUNDS_SoundBlaster_Click(object sender, EventArgs e)
		{
			CallNodesRecursive(TreeView_MultiEditCategories, "Node_MULTIEDIT_Sounds_SoundBlaster");
		}
		//PictureBox_PROFILE_PROFILESETUP_Misc_Picture
		private void PictureBox_PROFILE_PROFILESETUP_Misc_Picture_Click(object sender, EventArgs e)
		{
			// Clicking the profile picture opens the picture selector.
			SelectPicture();
		}
		//PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Icon
		private void PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Icon_Click(object sender, EventArgs e)
		{
			// This icon box and the ProgramFiles icon box below both open the same
			// IconOpenFileDialog.
			IconOpenFileDialog();
		}
		//PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON
		private void PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON_Click(object sender, EventArgs e)
		{
			IconOpenFileDialog();
		}
		
		/// <summary>
		/// Gathers shortcut data from the selected row of the main list, then creates a desktop
		/// shortcut, a Programs-folder shortcut, or both, once the shortcut dialog is confirmed.
		/// DOS profiles launch dosbox.exe with the profile's .conf file, while other profiles
		/// launch the executable stored in the row.
		/// </summary>
		private void PreparationToCreatingShortCut()
		{
			// Nothing happens unless IsSelectedSomeProfile(true) returns true.
			if (IsSelectedSomeProfile(true)) {
				string shortCutName = null;
				string shortCutPath = null;
				string exePath = null;
				string exeDirectory = null;
				string exeParameters = null;
				FormWindowState windowState = FormWindowState.Normal;
				string iconPath = null;
				int iconIndex = 0;
				string profileDescription = null;
				string os = null;
				string captureDirectory = null;
				
				// The shortcut file name is the column 2 profile name passed through
				// GetValidFileName. The same unfiltered name becomes the description a few lines
				// below.
				shortCutName = GetValidFileName(GetProfileNameFrom_MAIN_LIST_Column2(), false);
				windowState = FormWindowState.Normal;
				
				// Column 11 holds the icon path. When it is empty, the running program's own
				// executable supplies the icon, always at index 0.
				iconPath = Get_MAIN_LIST_CurrentCellValueFromColumn(11, -1);
				if (String.IsNullOrEmpty(iconPath)) {
					iconPath = Process.GetCurrentProcess().MainModule.FileName;
				}
				
				iconIndex = 0;
				profileDescription = GetProfileNameFrom_MAIN_LIST_Column2();
				
				os = GetOSVersionFrom_MAIN_LIST_Column3();
				
				// Only the exact string "DOS" takes the DOSBox route; any other OS text uses the
				// executable stored in the row.
				if (os == "DOS") {
					// need to generate an updated GCON file if no conf exists yet
					if (!File.Exists(ProfilesDirectory + @"\conf\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1()) + ".conf")) {
						// If regenerating the missing .conf throws, the method returns before the
						// dialog is shown, so no shortcut is created for that profile.
						try {
							PreparationToReadFromGconf();
							SaveAll(os, false, true, false, false);
						}
						catch {
							return;
						}
					}
					
					// Column 28 holds the capture folder. When it is empty, the folder is
					// CapturesDirectory plus the gcon name without its extension, so "Doom.gcon"
					// gives CapturesDirectory\Doom. Otherwise the stored path is resolved against
					// ApplicationDirectory.
					if (String.IsNullOrEmpty(Get_MAIN_LIST_CurrentCellValueFromColumn(28, -1))) {
						captureDirectory = CapturesDirectory + @"\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1());
					}
					else {
						captureDirectory = MakePath_Full_FromPathRelativeTo_ApplicationDirectory(Get_MAIN_LIST_CurrentCellValueFromColumn(28, -1));
					}
					
					if (!Directory.Exists(captureDirectory)) {
						// A failure to create the capture folder is ignored, and building the
						// shortcut continues.
						try {
							Directory.CreateDirectory(captureDirectory);
						}
						catch { }
					}
					
					exePath = DOSBoxDirectory + @"\dosbox.exe";
					exeDirectory = ApplicationDirectory;
					// The .conf path is wrapped in double quotes so a path with spaces stays one
					// argument, as in -Conf "<ProfilesDirectory>\conf\Doom.conf".
					exeParameters = @"-Conf " + @""""+ProfilesDirectory + @"\conf\" + GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1())+".conf"+@"""";
					// Column 26 is compared case-insensitively: only the text "false" adds
					// -noconsole, and any other value leaves the console enabled.
					if (Get_MAIN_LIST_CurrentCellValueFromColumn(26, -1).ToLower() == "false") {
						exeParameters += @" -noconsole";
					}
				}
				else {
					// Column 4 is the program path, its folder becomes the working directory, and
					// column 7 supplies the command-line parameters.
					exePath = Get_MAIN_LIST_CurrentCellValueFromColumn(4, -1);
					exeDirectory = GetPathFromPathWithFileName(Get_MAIN_LIST_CurrentCellValueFromColumn(4, -1));
					exeParameters = Get_MAIN_LIST_CurrentCellValueFromColumn(7, -1);
				}
				
				
				// Nothing is created unless the dialog returns OK. The two checkboxes are checked
				// independently, so both shortcuts can be made in one pass.
				if (Dialog_CreateShortcut.dialog_CreateShortcutRef.ShowDialog() == DialogResult.OK) {
					if (Dialog_CreateShortcut.dialog_CreateShortcutRef.CheckBox1.Checked) {
						shortCutPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
						// windowState is always Normal here and is passed as its integer value.
						Create_ShortCut(shortCutName, shortCutPath, exePath, exeDirectory, exeParameters, (int)windowState, iconPath, iconIndex, profileDescription);
					}
					if (Dialog_CreateShortcut.dialog_CreateShortcutRef.CheckBox2.Checked) {
						// The subfolder name typed in TextBox2 is filtered through
						// GetValidFileName and appended to the user's Programs folder.
						shortCutPath = Environment.GetFolderPath(Environment.SpecialFolder.Programs) + @"\" + GetValidFileName(Dialog_CreateShortcut.dialog_CreateShortcutRef.TextBox2.Text, false);
						try {
							// A failure to create the subfolder is swallowed, and Create_ShortCut
							// is still called with that path.
							if (!Directory.Exists(shortCutPath)) {
								Directory.CreateDirectory(shortCutPath);
							}
						}
						catch { }
						
						Create_ShortCut(shortCutName, shortCutPath, exePath, exeDirectory, exeParameters, (int)windowState, iconPath, iconIndex, profileDescription);
					}
				}
			}
		}
		
		/// <summary>
		/// Fills the shared Picture array with image files from the selected profile's captures
		/// folder, starting from the profile picture stored in column 12.
		/// </summary>
		private void PreparationToReadCapturesDirectory()
		{
			string captureDirectory = GetCapturesDirectoryFrom_MAIN_LIST_Column28();
			// Subfolders are searched only when the advanced-options checkbox is checked.
			SearchOption searchSubfolders = CheckBox_OPTIONS_AdvancedOptions_SearchForPicturesSoundsAndVideosInSubfoldersToo.Checked ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly;
			Picture = new string[1];
			PictureNumber = 0;
			// When no captures folder is set, the method returns right after this. Picture then
			// holds only this profile picture, and PictureNumber stays 0.
			Picture[0] = Get_MAIN_LIST_CurrentCellValueFromColumn(12, -1);
			
			if (String.IsNullOrEmpty(captureDirectory)) {
				return;
			}
			
			// Any exception while listing or storing ends the loop silently, keeping the entries
			// gathered so far.
			try {
				// The pipe-separated patterns are handed to GetFiles as one string.
				string filter = "*.png|*.bmp|*.rle|*.tiff|*.tif|*.jpg|*.jpeg|*.jpe|*.gif";
				string[] files = GetFiles(captureDirectory, filter, searchSubfolders);
				foreach (string file in files) {
					// The array is grown to PictureNumber + 1 slots before each store. Since
					// PictureNumber starts at 0, the first file lands in slot 0 and replaces the
					// profile picture. After n files, Picture has n entries and PictureNumber
					// equals n.
					Picture = Strings.ResizeStringArray(Picture, PictureNumber + 1);
					Picture[PictureNumber] = file;
					PictureNumber += 1;
				}
			}
			catch { }
		}
		
		/// <summary>
		/// Returns the first image found in the profile's captures folder, top level only. If none
		/// is found it returns the profile's picture, and it returns null when no captures folder is
		/// set. PictureNumber is reset to 0 as a side effect.
		/// </summary>
		private string getFirstImagePathFromCapturesDirectory(string captureDirectory, string imagePath)
		{
			// The search is fixed to the top level and ignores the subfolder option used by
			// PreparationToReadCapturesDirectory.
			SearchOption searchSubfolders = System.IO.SearchOption.TopDirectoryOnly;
			// The reset happens before the null check, so it applies even when null is returned.
			PictureNumber = 0;
			
			if (String.IsNullOrEmpty(captureDirectory)) {
				return null;
			}
			
			try {
				// Every file is listed and then filtered by extension below. Directory.GetFiles
				// guarantees no order, so "first" means first as listed.
				string[] filesToRead = Directory.GetFiles(captureDirectory, "*.*", searchSubfolders);
				foreach (string file in filesToRead) {
					// The extension is prefixed with * and lower-cased so it matches the same
					// pattern strings used elsewhere; a ".PNG" extension becomes "*.png".
					string extension = "*" + GetExtensionFromFilename(file).ToLower();
					if (extension == "*.png" || extension == "*.bmp" || extension == "*.rle" || extension == "*.tiff" || extension == "*.tif" || extension == "*.jpg" || extension == "*.jpeg" || extension == "*.jpe" || extension == "*.gif") {
						imagePath = file;
						break;
					}
				}
			}
			catch { }
			
			// If listing throws or no image matches, the imagePath argument comes back unchanged.
			return imagePath;
		}
	}
}
