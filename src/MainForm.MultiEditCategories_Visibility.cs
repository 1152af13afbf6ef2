/*
 * Keeps the multi-edit controls of the main form in step with the multi-edit checkbox and the
 * category tree. One method shows or hides a set of marker picture boxes and three Autoexec
 * toolbar buttons, all driven by the single checked state of CheckBox_MultiEdit. The other method
 * handles a checked change on a category tree node, matched by its Name string. Unchecking a node
 * writes "Not Visible" into the Tag of the matching tab page, and removes that page from its tab
 * control only while multi-edit is on and more than one grid row is selected. Checking the node
 * again only clears the Tag.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		/// <summary>
		/// Each control below gets its Visible set to the same flag, so multi-edit off hides all of
		/// them and multi-edit on shows all of them. The check states of the tree nodes play no
		/// part here. A new marker control stays out of this toggling until it gets its own line in
		/// this method.
		/// </summary>
		private void Update_PictureBoxesVisibilityMultiEditCategories()
		{
			// The checkbox is read once into a local, so every control in this pass gets the same
			// value.
			bool Checked = CheckBox_MultiEdit.Checked;
			// Group boxes, such as Information, and their sub-item boxes, such as Genre, are set
			// side by side with no parent-child logic. A sub-item box is shown even if its group
			// box would not make sense on its own.
			PictureBox_MULTIEDIT_ProfileSetup_Information.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Genre.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Developer.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Publisher.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_www.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Comment.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Year.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Location.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Language.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Favorite.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Information_Rating.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Compatibility.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_Compatibility_WindowsCompatibility.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture.Visible = Checked;
			PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon.Visible = Checked;
			PictureBox_MULTIEDIT_Display.Visible = Checked;
			PictureBox_MULTIEDIT_Display_FullscreenResolution.Visible = Checked;
			PictureBox_MULTIEDIT_Display_WindowResolution.Visible = Checked;
			PictureBox_MULTIEDIT_Display_AspectCorrection.Visible = Checked;
			PictureBox_MULTIEDIT_Display_OutputRenderer.Visible = Checked;
			PictureBox_MULTIEDIT_Display_StartDOSBoxInFullscreen.Visible = Checked;
			PictureBox_MULTIEDIT_Display_UseDoubleBufferingInFullscreen.Visible = Checked;
			PictureBox_MULTIEDIT_Display_Frameskip.Visible = Checked;
			PictureBox_MULTIEDIT_Display_GraphicsCard.Visible = Checked;
			PictureBox_MULTIEDIT_Display_Scaler.Visible = Checked;
			PictureBox_MULTIEDIT_Memory.Visible = Checked;
			PictureBox_MULTIEDIT_Memory_MemorySize.Visible = Checked;
			PictureBox_MULTIEDIT_Memory_EnableXMSSupport.Visible = Checked;
			PictureBox_MULTIEDIT_Memory_EnableEMSsupport.Visible = Checked;
			PictureBox_MULTIEDIT_Memory_EnableUMBsupport.Visible = Checked;
			PictureBox_MULTIEDIT_Memory_ReduceFreeBaseMemory.Visible = Checked;
			PictureBox_MULTIEDIT_Memory_UseDOS32AdvancedExtender.Visible = Checked;
			PictureBox_MULTIEDIT_CPU.Visible = Checked;
			PictureBox_MULTIEDIT_CPU_CoreCPU.Visible = Checked;
			PictureBox_MULTIEDIT_CPU_CPUType.Visible = Checked;
			PictureBox_MULTIEDIT_CPU_Cycles.Visible = Checked;
			PictureBox_MULTIEDIT_CPU_CyclesUp.Visible = Checked;
			PictureBox_MULTIEDIT_CPU_CyclesDown.Visible = Checked;
			PictureBox_MULTIEDIT_Keyboard.Visible = Checked;
			PictureBox_MULTIEDIT_Keyboard_KeyboardLayout.Visible = Checked;
			PictureBox_MULTIEDIT_Keyboard_UseScanCodes.Visible = Checked;
			PictureBox_MULTIEDIT_Keyboard_KeymappingFile.Visible = Checked;
			PictureBox_MULTIEDIT_Keyboard_CustomDisplayCodepage.Visible = Checked;
			// The sound entries are named with SOUNDS in capitals, unlike the other groups, and
			// each one is toggled separately.
			PictureBox_MULTIEDIT_SOUNDS_Mixer.Visible = Checked;
			PictureBox_MULTIEDIT_SOUNDS_SoundBlaster.Visible = Checked;
			PictureBox_MULTIEDIT_SOUNDS_GravisUltrasound.Visible = Checked;
			PictureBox_MULTIEDIT_SOUNDS_PCSpeaker.Visible = Checked;
			PictureBox_MULTIEDIT_SOUNDS_MPU401.Visible = Checked;
			PictureBox_MULTIEDIT_Joystick.Visible = Checked;
			PictureBox_MULTIEDIT_Joystick_JoystickType.Visible = Checked;
			PictureBox_MULTIEDIT_Joystick_TimedIntervals.Visible = Checked;
			PictureBox_MULTIEDIT_Joystick_Autofire.Visible = Checked;
			PictureBox_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis.Visible = Checked;
			PictureBox_MULTIEDIT_Joystick_EnableButtonWrapping.Visible = Checked;
			PictureBox_MULTIEDIT_SerialPorts.Visible = Checked;
			PictureBox_MULTIEDIT_SerialPorts_SerialPort1.Visible = Checked;
			PictureBox_MULTIEDIT_SerialPorts_SerialPort2.Visible = Checked;
			PictureBox_MULTIEDIT_SerialPorts_SerialPort3.Visible = Checked;
			PictureBox_MULTIEDIT_SerialPorts_SerialPort4.Visible = Checked;
			// Network, Drives and Autoexec each have one box and no sub-item boxes.
			PictureBox_MULTIEDIT_Network.Visible = Checked;
			PictureBox_MULTIEDIT_Mouse.Visible = Checked;
			PictureBox_MULTIEDIT_Mouse_AutoLockMouse.Visible = Checked;
			PictureBox_MULTIEDIT_Mouse_MouseSensitivity.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_ExitAtThePushOfAButton.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityActive.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_DOSBoxLanuage.Visible = Checked;
			PictureBox_MULTIEDIT_DOSBox_DOSBoxCaptureFolder.Visible = Checked;
			PictureBox_MULTIEDIT_Drives.Visible = Checked;
			PictureBox_MULTIEDIT_Autoexec.Visible = Checked;
			// The Autoexec section uses ToolStripButtons instead of picture boxes, but they follow
			// the same flag.
			ToolStripButton_MULTIEDIT_Autoexec_DOSVariables.Visible = Checked;
			ToolStripButton_MULTIEDIT_Autoexec_Autoexec.Visible = Checked;
			ToolStripButton_MULTIEDIT_Autoexec_Finally.Visible = Checked;
		}
		/// <summary>
		/// Nothing happens for a node whose Name matches no case in either switch. Unchecking hides
		/// and may remove a page, while checking never adds a page back, so any restore has to
		/// happen somewhere else.
		/// </summary>
		private void Update_TabControl_PROFILE_ProfileSetup_AfterCheckedChanged_TreeView_MultiEditCategories(TreeNode TempTreeNode)
		{
			// The node is dereferenced straight away, so the caller must pass a non-null node.
			if (TempTreeNode.Checked == false)
			{
				// The string switch is exact and case-sensitive, so each case label must match the
				// node Name given in the tree.
				switch (TempTreeNode.Name)
				{
					case "Node_MULTIEDIT_ProfileSetup":
						// The Tag is written before the condition, so the choice is kept even when
						// the page stays. For example, with one selected row the Tag becomes "Not
						// Visible" but the page remains in its tab control.
						TabPage_ProfileInfo.Tag = "Not Visible";
						// Removal needs both multi-edit on and a selection count above one. Two
						// selected rows remove the page; one or zero selected rows leave it in
						// place.
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_ProfileParameters.TabPages.Remove(TabPage_ProfileInfo);
						}
						break;
					// The three top-level sections, ProfileInfo, HardwareSetup and DOSBOXSetup,
					// all sit in TabControl_PROFILE_ProfileParameters.
					case "Node_MULTIEDIT_HardwareSetup":
						TabPage_HardwareSetup.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_ProfileParameters.TabPages.Remove(TabPage_HardwareSetup);
						}
						break;
					case "Node_MULTIEDIT_DOSBOXSetup":
						TabPage_DOSBOXSetup.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_ProfileParameters.TabPages.Remove(TabPage_DOSBOXSetup);
						}
						break;
					// The profile setup sub-pages are removed from
					// TabControl_PROFILE_ProfileSetup, not from the outer parameters control.
					case "Node_MULTIEDIT_ProfileSetup_Information":
						TabPage_PROFILEINFO_ProgramInformations.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_ProfileSetup.TabPages.Remove(TabPage_PROFILEINFO_ProgramInformations);
						}
						break;
					case "Node_MULTIEDIT_ProfileSetup_Compatibility":
						TabPage_PROFILEINFO_Compatibility.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_ProfileSetup.TabPages.Remove(TabPage_PROFILEINFO_Compatibility);
						}
						break;
					case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon":
						TabPage_PROFILEINFO_PictureAndIcon.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_ProfileSetup.TabPages.Remove(TabPage_PROFILEINFO_PictureAndIcon);
						}
						break;
					// Display maps to TabPage_Graphics, so the node name and the page name differ
					// here. Graphics, Memory, CPU and Keyboard are all removed from
					// TabControl_PROFILE_Hardware.
					case "Node_MULTIEDIT_Display":
						TabPage_Graphics.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_Graphics);
						}
						break;
					case "Node_MULTIEDIT_Memory":
						TabPage_Memory.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_Memory);
						}
						break;
					case "Node_MULTIEDIT_CPU":
						TabPage_CPU.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_CPU);
						}
						break;
					case "Node_MULTIEDIT_Keyboard":
						TabPage_KEYBOARD.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_KEYBOARD);
						}
						break;
					// The Sounds node removes the whole sounds page from the hardware control. The
					// sub-nodes below act on TabControl_RIGHT_PROFILE_SOUNDS on their own, so
					// unchecking one sub-node leaves the parent page alone.
					case "Node_MULTIEDIT_Sounds":
						TabPage_Sounds.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_Sounds);
						}
						break;
					// Each sound sub-page has its own node, and removing one leaves its sibling
					// pages in TabControl_RIGHT_PROFILE_SOUNDS.
					case "Node_MULTIEDIT_Sounds_Mixer":
						TabPage_SOUNDS_Mixer.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_RIGHT_PROFILE_SOUNDS.TabPages.Remove(TabPage_SOUNDS_Mixer);
						}
						break;
					case "Node_MULTIEDIT_Sounds_SoundBlaster":
						TabPage_SOUNDS_SoundBlaster.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_RIGHT_PROFILE_SOUNDS.TabPages.Remove(TabPage_SOUNDS_SoundBlaster);
						}
						break;
					case "Node_MULTIEDIT_Sounds_GravisUltrasound":
						TabPage_SOUNDS_GravisUltrasound.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_RIGHT_PROFILE_SOUNDS.TabPages.Remove(TabPage_SOUNDS_GravisUltrasound);
						}
						break;
					case "Node_MULTIEDIT_Sounds_PCSpeaker":
						TabPage_SOUNDS_PCSpeaker.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_RIGHT_PROFILE_SOUNDS.TabPages.Remove(TabPage_SOUNDS_PCSpeaker);
						}
						break;
					case "Node_MULTIEDIT_Sounds_MPU401":
						TabPage_SOUNDS_MPU401.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_RIGHT_PROFILE_SOUNDS.TabPages.Remove(TabPage_SOUNDS_MPU401);
						}
						break;
					case "Node_MULTIEDIT_Joystick":
						TabPage_JOYSTICK.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_JOYSTICK);
						}
						break;
					// Joystick, SerialPorts, Mouse and Drives go back to
					// TabControl_PROFILE_Hardware, even though they appear in the switch among
					// cases for other controls.
					case "Node_MULTIEDIT_SerialPorts":
						TabPage_SERIAL.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_SERIAL);
						}
						break;
					// Network, DOSBox and Autoexec are removed from
					// TabControl_PROFILE_PROFILEPARAMETERS_DOSBOXSetup. A new case must name the
					// tab control that actually holds its page.
					case "Node_MULTIEDIT_Network":
						TabPage_Network.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_PROFILEPARAMETERS_DOSBOXSetup.TabPages.Remove(TabPage_Network);
						}
						break;
					case "Node_MULTIEDIT_Mouse":
						TabPage_MOUSE.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_MOUSE);
						}
						break;
					case "Node_MULTIEDIT_DOSBox":
						TabPage_DOSBOX.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_PROFILEPARAMETERS_DOSBOXSetup.TabPages.Remove(TabPage_DOSBOX);
						}
						break;
					// Drives is listed after DOSBox in the switch but belongs to the hardware tab
					// control, not the DOSBox setup one.
					case "Node_MULTIEDIT_Drives":
						TabPage_Drives.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_Hardware.TabPages.Remove(TabPage_Drives);
						}
						break;
					// Autoexec is the last page handled in the unchecked branch.
					case "Node_MULTIEDIT_Autoexec":
						TabPage_Autoexec.Tag = "Not Visible";
						if (CheckBox_MultiEdit.Checked && (DataGridView_MAIN_LIST.SelectedRows.Count > 1))
						{
							TabControl_PROFILE_PROFILEPARAMETERS_DOSBOXSetup.TabPages.Remove(TabPage_Autoexec);
						}
						break;
				}
			}
			else
			{
				// The checked branch only clears the Tag. It neither tests multi-edit or the
				// selection count nor re-inserts a removed page, so in this method a removed page
				// stays removed after re-checking.
				switch (TempTreeNode.Name)
				{
					case "Node_MULTIEDIT_ProfileSetup":
						// Setting the Tag to null drops the "Not Visible" marker instead of
						// storing some other string.
						TabPage_ProfileInfo.Tag = null;
						break;
					case "Node_MULTIEDIT_HardwareSetup":
						TabPage_HardwareSetup.Tag = null;
						break;
					case "Node_MULTIEDIT_DOSBOXSetup":
						TabPage_DOSBOXSetup.Tag = null;
						break;
					case "Node_MULTIEDIT_ProfileSetup_Information":
						TabPage_PROFILEINFO_ProgramInformations.Tag = null;
						break;
					case "Node_MULTIEDIT_ProfileSetup_Compatibility":
						TabPage_PROFILEINFO_Compatibility.Tag = null;
						break;
					case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon":
						TabPage_PROFILEINFO_PictureAndIcon.Tag = null;
						break;
					case "Node_MULTIEDIT_Display":
						TabPage_Graphics.Tag = null;
						break;
					case "Node_MULTIEDIT_Memory":
						TabPage_Memory.Tag = null;
						break;
					case "Node_MULTIEDIT_CPU":
						TabPage_CPU.Tag = null;
						break;
					case "Node_MULTIEDIT_Keyboard":
						TabPage_KEYBOARD.Tag = null;
						break;
					case "Node_MULTIEDIT_Sounds":
						TabPage_Sounds.Tag = null;
						break;
					// The sound sub-pages are reset one by one here, just as they were hidden one
					// by one above.
					case "Node_MULTIEDIT_Sounds_Mixer":
						TabPage_SOUNDS_Mixer.Tag = null;
						break;
					case "Node_MULTIEDIT_Sounds_SoundBlaster":
						TabPage_SOUNDS_SoundBlaster.Tag = null;
						break;
					case "Node_MULTIEDIT_Sounds_GravisUltrasound":
						TabPage_SOUNDS_GravisUltrasound.Tag = null;
						break;
					case "Node_MULTIEDIT_Sounds_PCSpeaker":
						TabPage_SOUNDS_PCSpeaker.Tag = null;
						break;
					case "Node_MULTIEDIT_Sounds_MPU401":
						TabPage_SOUNDS_MPU401.Tag = null;
						break;
					case "Node_MULTIEDIT_Joystick":
						TabPage_JOYSTICK.Tag = null;
						break;
					case "Node_MULTIEDIT_SerialPorts":
						TabPage_SERIAL.Tag = null;
						break;
					// Network's Tag is cleared like the others, even though its page lives in the
					// DOSBox setup tab control.
					case "Node_MULTIEDIT_Network":
						TabPage_Network.Tag = null;
						break;
					case "Node_MULTIEDIT_Mouse":
						TabPage_MOUSE.Tag = null;
						break;
					case "Node_MULTIEDIT_DOSBox":
						TabPage_DOSBOX.Tag = null;
						break;
					case "Node_MULTIEDIT_Drives":
						TabPage_Drives.Tag = null;
						break;
					// Each node name appears in both switches, and a new category needs a case in
					// each so that unchecking and checking stay paired.
					case "Node_MULTIEDIT_Autoexec":
						TabPage_Autoexec.Tag = null;
						break;
				}
			}
		}
	}
}
