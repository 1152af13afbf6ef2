/*
 * Mirrors the state of one multi-edit tree node onto a separate indicator control on the form.
 * Given a TreeNode, it reads the node's image index and name, picks the PictureBox or
 * ToolStripButton that belongs to that name, and gives it the image at the same index in
 * ImageList_TreeViewCheckUncheckImages. The node's Name is the only link between a tree entry and
 * its indicator, so each case label must equal the Name set on that node exactly. Each call
 * handles one node and changes at most one control. The method keeps no state of its own, so a
 * node whose image changes must be passed in again for its indicator to follow.
 */
using System.Windows.Forms;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		/// <summary>This function gets the current Treenode on which the user has set the checkbox and updates
		/// the image of the appropriate category</summary>
		private void Update_PictureBoxesCheckedMultiEditCategories( TreeNode TempTreeNode )
		{
			// ImageIndex is read when the method is called, so the caller must set the node's new
			// image index before calling. A null node throws NullReferenceException here, before
			// the switch. The index is used only inside a matched case, where it picks the image
			// from ImageList_TreeViewCheckUncheckImages. If the index is below zero, or at or past
			// the list's Count, the ImageList indexer throws ArgumentOutOfRangeException.
			int iNodeIndex	= TempTreeNode.ImageIndex;
			// The node's Name is the lookup key, not its display Text. Two nodes that show the
			// same text but have different Names reach different cases.
			string sNodeName = TempTreeNode.Name;

			// C# compares a switch on a string with ordinal, case-sensitive equality. There is no
			// default branch, so a Name that matches no label leaves the switch without changing
			// any control. In that case the index is never used, so even an out-of-range index
			// raises no error.
			switch( sNodeName )
			{
			// Node_MULTIEDIT_ProfileSetup_Information
			case "Node_MULTIEDIT_ProfileSetup_Information":
				// Parent and child nodes have separate cases. Updating this Information node
				// changes only its own picture box. The Genre, Developer and other child boxes
				// keep their images until each child node is passed in on its own call.
				this.PictureBox_MULTIEDIT_ProfileSetup_Information.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				// C# does not allow control to fall from one non-empty case into the next, so
				// every case ends in break. That is why exactly one control changes per matched
				// call.
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Genre
			case "Node_MULTIEDIT_ProfileSetup_Information_Genre":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Genre.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Developer
			case "Node_MULTIEDIT_ProfileSetup_Information_Developer":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Developer.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Publisher
			case "Node_MULTIEDIT_ProfileSetup_Information_Publisher":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Publisher.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_www
			case "Node_MULTIEDIT_ProfileSetup_Information_www":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_www.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Comment
			case "Node_MULTIEDIT_ProfileSetup_Information_Comment":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Comment.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Year
			case "Node_MULTIEDIT_ProfileSetup_Information_Year":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Year.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Location
			case "Node_MULTIEDIT_ProfileSetup_Information_Location":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Location.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Language
			case "Node_MULTIEDIT_ProfileSetup_Information_Language":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Language.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Favorite
			case "Node_MULTIEDIT_ProfileSetup_Information_Favorite":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Favorite.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Information_Rating
			case "Node_MULTIEDIT_ProfileSetup_Information_Rating":
				this.PictureBox_MULTIEDIT_ProfileSetup_Information_Rating.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Compatibility
			case "Node_MULTIEDIT_ProfileSetup_Compatibility":
				this.PictureBox_MULTIEDIT_ProfileSetup_Compatibility.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility
			case "Node_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility":
				this.PictureBox_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_Compatibility_Windowscompatibility
			case "Node_MULTIEDIT_ProfileSetup_Compatibility_Windowscompatibility":
				// This label spells the last word "Windowscompatibility" with a lowercase c, while
				// the control's name uses "WindowsCompatibility". Only the label has to equal the
				// node's Name, so a node named with a capital C would match nothing.
				this.PictureBox_MULTIEDIT_ProfileSetup_Compatibility_WindowsCompatibility.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_PictureAndIcon
			case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon":
				this.PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture
			case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture":
				this.PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon
			case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon":
				this.PictureBox_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display
			case "Node_MULTIEDIT_Display":
				// The Display node sets only its own box here. Its children below each need their
				// own call to update their indicators.
				this.PictureBox_MULTIEDIT_Display.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_FullscreenResolution
			case "Node_MULTIEDIT_Display_FullscreenResolution":
				this.PictureBox_MULTIEDIT_Display_FullscreenResolution.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_WindowResolution
			case "Node_MULTIEDIT_Display_WindowResolution":
				this.PictureBox_MULTIEDIT_Display_WindowResolution.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_AspectCorrection
			case "Node_MULTIEDIT_Display_AspectCorrection":
				this.PictureBox_MULTIEDIT_Display_AspectCorrection.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_OutputRenderer
			case "Node_MULTIEDIT_Display_OutputRenderer":
				this.PictureBox_MULTIEDIT_Display_OutputRenderer.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_StartDOSBoxInFullscreen
			case "Node_MULTIEDIT_Display_StartDOSBoxInFullscreen":
				this.PictureBox_MULTIEDIT_Display_StartDOSBoxInFullscreen.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_UseDoubleBufferingInFullscreen
			case "Node_MULTIEDIT_Display_UseDoubleBufferingInFullscreen":
				this.PictureBox_MULTIEDIT_Display_UseDoubleBufferingInFullscreen.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_Frameskip
			case "Node_MULTIEDIT_Display_Frameskip":
				// Worked example: a node named Node_MULTIEDIT_Display_Frameskip with ImageIndex 0
				// reaches this line. PictureBox_MULTIEDIT_Display_Frameskip.Image becomes
				// Images[0], and the Display parent box keeps whatever image it had before.
				this.PictureBox_MULTIEDIT_Display_Frameskip.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_GraphicsCard
			case "Node_MULTIEDIT_Display_GraphicsCard":
				this.PictureBox_MULTIEDIT_Display_GraphicsCard.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Display_Scaler
			case "Node_MULTIEDIT_Display_Scaler":
				this.PictureBox_MULTIEDIT_Display_Scaler.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Memory
			case "Node_MULTIEDIT_Memory":
				this.PictureBox_MULTIEDIT_Memory.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Memory_MemorySize
			case "Node_MULTIEDIT_Memory_MemorySize":
				// The Memory children follow the same one-node-one-control mapping. A new memory
				// option needs both a node with a matching Name and a new case here, or its
				// indicator never changes.
				this.PictureBox_MULTIEDIT_Memory_MemorySize.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Memory_EnableXMSSupport
			case "Node_MULTIEDIT_Memory_EnableXMSSupport":
				this.PictureBox_MULTIEDIT_Memory_EnableXMSSupport.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Memory_EnableEMSsupport
			case "Node_MULTIEDIT_Memory_EnableEMSsupport":
				this.PictureBox_MULTIEDIT_Memory_EnableEMSsupport.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Memory_EnableUMBsupport
			case "Node_MULTIEDIT_Memory_EnableUMBsupport":
				this.PictureBox_MULTIEDIT_Memory_EnableUMBsupport.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Memory_ReduceFreeBaseMemory
			case "Node_MULTIEDIT_Memory_ReduceFreeBaseMemory":
				this.PictureBox_MULTIEDIT_Memory_ReduceFreeBaseMemory.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Memory_UseDOS32AdvancedExtender
			case "Node_MULTIEDIT_Memory_UseDOS32AdvancedExtender":
				this.PictureBox_MULTIEDIT_Memory_UseDOS32AdvancedExtender.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_CPU
			case "Node_MULTIEDIT_CPU":
				this.PictureBox_MULTIEDIT_CPU.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_CPU_CoreCPU
			case "Node_MULTIEDIT_CPU_CoreCPU":
				this.PictureBox_MULTIEDIT_CPU_CoreCPU.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_CPU_CPUType
			case "Node_MULTIEDIT_CPU_CPUType":
				this.PictureBox_MULTIEDIT_CPU_CPUType.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_CPU_Cycles
			case "Node_MULTIEDIT_CPU_Cycles":
				// Worked example: a node named Node_MULTIEDIT_CPU_Cycles with ImageIndex 1 sets
				// PictureBox_MULTIEDIT_CPU_Cycles.Image to Images[1]. The CyclesUp and CyclesDown
				// boxes are left unchanged.
				this.PictureBox_MULTIEDIT_CPU_Cycles.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_CPU_CyclesUp
			case "Node_MULTIEDIT_CPU_CyclesUp":
				this.PictureBox_MULTIEDIT_CPU_CyclesUp.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_CPU_CyclesDown
			case "Node_MULTIEDIT_CPU_CyclesDown":
				this.PictureBox_MULTIEDIT_CPU_CyclesDown.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Keyboard
			case "Node_MULTIEDIT_Keyboard":
				this.PictureBox_MULTIEDIT_Keyboard.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Keyboard_KeyboardLayout
			case "Node_MULTIEDIT_Keyboard_KeyboardLayout":
				// The Keyboard children each map to the picture box whose name ends in the same
				// word as their label.
				this.PictureBox_MULTIEDIT_Keyboard_KeyboardLayout.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Keyboard_UseScanCodes
			case "Node_MULTIEDIT_Keyboard_UseScanCodes":
				this.PictureBox_MULTIEDIT_Keyboard_UseScanCodes.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Keyboard_KeymappingFile
			case "Node_MULTIEDIT_Keyboard_KeymappingFile":
				this.PictureBox_MULTIEDIT_Keyboard_KeymappingFile.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Keyboard_CustomDisplayCodepage
			case "Node_MULTIEDIT_Keyboard_CustomDisplayCodepage":
				this.PictureBox_MULTIEDIT_Keyboard_CustomDisplayCodepage.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Sounds_Mixer
			case "Node_MULTIEDIT_Sounds_Mixer":
				// The Sounds labels use "Sounds" while the matching controls use "SOUNDS".
				// Matching depends only on the label text, so renaming a control does not affect
				// which case runs, but renaming a node does.
				this.PictureBox_MULTIEDIT_SOUNDS_Mixer.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Sounds_SoundBlaster
			case "Node_MULTIEDIT_Sounds_SoundBlaster":
				this.PictureBox_MULTIEDIT_SOUNDS_SoundBlaster.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Sounds_GravisUltrasound
			case "Node_MULTIEDIT_Sounds_GravisUltrasound":
				this.PictureBox_MULTIEDIT_SOUNDS_GravisUltrasound.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Sounds_PCSpeaker
			case "Node_MULTIEDIT_Sounds_PCSpeaker":
				this.PictureBox_MULTIEDIT_SOUNDS_PCSpeaker.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Sounds_MPU401
			case "Node_MULTIEDIT_Sounds_MPU401":
				this.PictureBox_MULTIEDIT_SOUNDS_MPU401.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Joystick
			case "Node_MULTIEDIT_Joystick":
				// The Joystick parent and its children are handled as independent cases. A
				// joystick node passed in does not cascade to the other joystick boxes.
				this.PictureBox_MULTIEDIT_Joystick.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Joystick_JoystickType
			case "Node_MULTIEDIT_Joystick_JoystickType":
				this.PictureBox_MULTIEDIT_Joystick_JoystickType.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Joystick_TimedIntervals
			case "Node_MULTIEDIT_Joystick_TimedIntervals":
				this.PictureBox_MULTIEDIT_Joystick_TimedIntervals.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Joystick_Autofire
			case "Node_MULTIEDIT_Joystick_Autofire":
				this.PictureBox_MULTIEDIT_Joystick_Autofire.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis
			case "Node_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis":
				this.PictureBox_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Joystick_EnableButtonWrapping
			case "Node_MULTIEDIT_Joystick_EnableButtonWrapping":
				this.PictureBox_MULTIEDIT_Joystick_EnableButtonWrapping.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_SerialPorts
			case "Node_MULTIEDIT_SerialPorts":
				// Each of the four serial ports has its own case and its own control. A node for
				// any other port number has no label here, so passing it changes no control.
				this.PictureBox_MULTIEDIT_SerialPorts.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_SerialPorts_SerialPort1
			case "Node_MULTIEDIT_SerialPorts_SerialPort1":
				this.PictureBox_MULTIEDIT_SerialPorts_SerialPort1.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_SerialPorts_SerialPort2
			case "Node_MULTIEDIT_SerialPorts_SerialPort2":
				this.PictureBox_MULTIEDIT_SerialPorts_SerialPort2.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_SerialPorts_SerialPort3
			case "Node_MULTIEDIT_SerialPorts_SerialPort3":
				this.PictureBox_MULTIEDIT_SerialPorts_SerialPort3.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_SerialPorts_SerialPort4
			case "Node_MULTIEDIT_SerialPorts_SerialPort4":
				this.PictureBox_MULTIEDIT_SerialPorts_SerialPort4.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Network
			case "Node_MULTIEDIT_Network":
				// Network has a case for its own node but no child cases in this switch, so only
				// this one control follows the Network node.
				this.PictureBox_MULTIEDIT_Network.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Mouse
			case "Node_MULTIEDIT_Mouse":
				// The Mouse parent and its two children each need their own call. Unchecking the
				// parent node updates only PictureBox_MULTIEDIT_Mouse.
				this.PictureBox_MULTIEDIT_Mouse.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Mouse_AutoLockMouse
			case "Node_MULTIEDIT_Mouse_AutoLockMouse":
				this.PictureBox_MULTIEDIT_Mouse_AutoLockMouse.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Mouse_MouseSensitivity
			case "Node_MULTIEDIT_Mouse_MouseSensitivity":
				this.PictureBox_MULTIEDIT_Mouse_MouseSensitivity.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox
			case "Node_MULTIEDIT_DOSBox":
				// The DOSBox group has the most children in this switch. Each child still updates
				// only its own box, never the parent's.
				this.PictureBox_MULTIEDIT_DOSBox.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates
			case "Node_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates":
				this.PictureBox_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_ExitAtThePushOfAButton
			case "Node_MULTIEDIT_DOSBox_ExitAtThePushOfAButton":
				this.PictureBox_MULTIEDIT_DOSBox_ExitAtThePushOfAButton.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow
			case "Node_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow":
				this.PictureBox_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs
			case "Node_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs":
				this.PictureBox_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_DOSBoxPriorityActive
			case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityActive":
				this.PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityActive.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized
			case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized":
				this.PictureBox_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_DOSBoxLanuage
			case "Node_MULTIEDIT_DOSBox_DOSBoxLanuage":
				// The label and the control both use the spelling "DOSBoxLanuage". The node's Name
				// must use that same spelling for this case to match.
				this.PictureBox_MULTIEDIT_DOSBox_DOSBoxLanuage.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_DOSBox_DOSBoxCaptureFolder
			case "Node_MULTIEDIT_DOSBox_DOSBoxCaptureFolder":
				this.PictureBox_MULTIEDIT_DOSBox_DOSBoxCaptureFolder.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Drives
			case "Node_MULTIEDIT_Drives":
				// Drives, like Network, has only its own case here, so a single control tracks it.
				this.PictureBox_MULTIEDIT_Drives.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Autoexec
			case "Node_MULTIEDIT_Autoexec":
				// The Autoexec node itself updates a PictureBox. Its three children below update
				// toolbar buttons instead.
				this.PictureBox_MULTIEDIT_Autoexec.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Autoexec_DOSVariables
			case "Node_MULTIEDIT_Autoexec_DOSVariables":
				// The three Autoexec child cases are the only ones that set a ToolStripButton
				// rather than a PictureBox. The chosen image appears on the button itself, the
				// same way the picture boxes show theirs.
				this.ToolStripButton_MULTIEDIT_Autoexec_DOSVariables.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Autoexec_Autoexec
			case "Node_MULTIEDIT_Autoexec_Autoexec":
				// Same mapping as the DOS variables button. The index read from the node picks the
				// button image, and an out-of-range value throws from the ImageList indexer here.
				this.ToolStripButton_MULTIEDIT_Autoexec_Autoexec.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			// Node_MULTIEDIT_Autoexec_Finally
			case "Node_MULTIEDIT_Autoexec_Finally":
				// This is the last case. Any Name not listed above reaches the end of the switch
				// and the method returns without changing a control.
				this.ToolStripButton_MULTIEDIT_Autoexec_Finally.Image = ImageList_TreeViewCheckUncheckImages.Images[iNodeIndex];
				break;

			}
		}
	}
}
