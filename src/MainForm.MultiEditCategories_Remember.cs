/*
 * Copies the current values of the profile editor's controls into the form's Remember_ fields, one
 * category at a time, for the multi-edit category tree. The caller passes a tree node. Only a
 * checked node does anything, and its Name picks which controls are read. Text boxes and editable
 * combo boxes are read through Text. List combo boxes are read through SelectedItem turned into a
 * string. Numeric up-downs and track bars are cast to ushort or byte. The Drives category is
 * different: it empties the mounted-drives list view and keeps each removed item in
 * Remember_mount, so the list is left empty.
 */
using System;
using System.Windows.Forms;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		#region multi edit
		/// <summary>
		/// Reads only Checked and Name from the node. A null node throws NullReferenceException at
		/// the Checked test before any field is written.
		/// </summary>
		private void TreeView_MultiEditCategories_RememberCategories(TreeNode TempTreeNode)
		{
			// Unchecked categories are skipped completely. Their Remember_ fields keep whatever an
			// earlier call stored in them.
			if (TempTreeNode.Checked) {
				// The match is an exact, case-sensitive string comparison on the node's Name. A
				// name that matches no case captures nothing and raises no error.
				switch (TempTreeNode.Name) {
				case "Node_MULTIEDIT_ProfileSetup_Information_Genre":
					// Text is used here, not SelectedItem, so a value typed into the combo box is
					// captured even if it is not one of its list entries.
					Remember_Genre = ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Developer":
					Remember_Developer = ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Publisher":
					Remember_Publisher = ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_www":
					Remember_WWW = ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Comment":
					Remember_Comment = richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Year":
					// Converting decimal to ushort drops the fraction (1993.7 becomes 1993). A
					// value outside 0 to 65535 throws OverflowException whatever the checked
					// context.
					Remember_Year = (ushort)NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Location":
					Remember_GameLocation = ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Language":
					Remember_Gamelanguage = ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Favorite":
					Remember_Favorite = CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Information_Rating":
					Remember_Rating = ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility":
					// Convert.ToString on a null SelectedItem returns an empty string instead of
					// throwing. So a combo box with nothing selected is remembered as empty text.
					Remember_DosCompatibility = Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_Compatibility_Windowscompatibility":
					// One tree node covers five values: the Windows version in this line plus the
					// four compatibility check boxes in the lines below.
					Remember_WinCompatibility = Convert.ToString(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedItem);
					
					Remember_WinCompatibilityCompatibility256Colors = CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked;
					Remember_WinCompatibilityCompatibilityRunIn640X480 = CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityRunIn640X480.Checked;
					Remember_WinCompatibilityCompatibilityDisableVisualThemes = CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityDisableVisualThemes.Checked;
					Remember_WinCompatibilityCompatibilityTurnOffAdvancedTextServices = CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityTurnOffAdvancedTextServices.Checked;
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture":
					// Stores the string form of the picture box's Tag, not the image it shows. A
					// null Tag becomes an empty string.
					Remember_GamePicture = Convert.ToString(PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag);
					break;
					
				case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon":
					// The icon is read from the Tag of a picture box in the ProgramFiles group,
					// not from the PictureAndIcon group used for the picture above.
					Remember_GameIcon = Convert.ToString(PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag);
					break;
					
				case "Node_MULTIEDIT_Display_FullscreenResolution":
					Remember_fullresolution = Convert.ToString(ComboBox_PROFILE_SDL_fullresolution.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Display_WindowResolution":
					Remember_windowresolution = Convert.ToString(ComboBox_PROFILE_SDL_windowresolution.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Display_AspectCorrection":
					// This is a render-section check box, but it sits in the Display category of
					// the multi-edit tree.
					Remember_aspect = CheckBox_PROFILE_RENDER_aspect.Checked;
					break;
					
				case "Node_MULTIEDIT_Display_OutputRenderer":
					Remember_output = Convert.ToString(ComboBox_PROFILE_SDL_output.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Display_StartDOSBoxInFullscreen":
					Remember_fullscreen = CheckBox_PROFILE_SDL_fullscreen.Checked;
					break;
					
				case "Node_MULTIEDIT_Display_UseDoubleBufferingInFullscreen":
					Remember_fulldouble = CheckBox_PROFILE_SDL_fulldouble.Checked;
					break;
					
				case "Node_MULTIEDIT_Display_Frameskip":
					Remember_frameskip = Convert.ToString(ComboBox_PROFILE_RENDER_frameskip.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Display_GraphicsCard":
					// The graphics card node stores the value of the DOSBOX machine combo box.
					Remember_machine = Convert.ToString(ComboBox_PROFILE_DOSBOX_machine.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Display_Scaler":
					Remember_scaler = Convert.ToString(ComboBox_PROFILE_RENDER_scaler.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Memory_MemorySize":
					Remember_memsize = Convert.ToString(ComboBox_PROFILE_DOSBOX_memsize.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Memory_EnableXMSSupport":
					Remember_xms = CheckBox_PROFILE_DOS_xms.Checked;
					break;
					
				case "Node_MULTIEDIT_Memory_EnableEMSsupport":
					Remember_ems = CheckBox_PROFILE_DOS_ems.Checked;
					break;
					
				case "Node_MULTIEDIT_Memory_EnableUMBsupport":
					Remember_umb = CheckBox_PROFILE_DOS_umb.Checked;
					break;
					
				case "Node_MULTIEDIT_Memory_ReduceFreeBaseMemory":
					Remember_loadfix_Checked = CheckBox_PROFILE_MEMORY_LoadFIX.Checked;
					// Both the check box and the amount are stored, so the number is kept even
					// when the check box is cleared.
					Remember_loadfix = (ushort)NumericUpDown_PROFILE_MEMORY_LoadFIX.Value;
					break;
					
				case "Node_MULTIEDIT_Memory_UseDOS32AdvancedExtender":
					Remember_dos32a = CheckBox_PROFILE_MEMORY_DOS32A.Checked;
					break;
					
				case "Node_MULTIEDIT_CPU_CoreCPU":
					// TrackBar.Value is an int. In an unchecked context the byte cast keeps only
					// the low 8 bits, so a value above 255 would wrap around.
					Remember_core = (byte)TrackBar_PROFILE_CPU_core.Value;
					break;
					
				case "Node_MULTIEDIT_CPU_CPUType":
					Remember_cputype = Convert.ToString(ComboBox_PROFILE_CPU_cputype.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_CPU_Cycles":
					
					// These are three separate ifs, not else-if, and each stores the control
					// itself rather than a string. If more than one reports Checked, the last one
					// wins (max over value over auto). If none is checked, Remember_cycles_mode
					// keeps its earlier value.
					if (RadioButton_PROFILE_CPU_cycles_auto.Checked) {
						Remember_cycles_mode = RadioButton_PROFILE_CPU_cycles_auto;
					}
					
					if (RadioButton_PROFILE_CPU_value.Checked) {
						Remember_cycles_mode = RadioButton_PROFILE_CPU_value;
					}
					
					if (RadioButton_PROFILE_CPU_cycles_max.Checked) {
						Remember_cycles_mode = RadioButton_PROFILE_CPU_cycles_max;
					}
					
					// The advanced setup values and the fixed cycle count are all captured
					// whichever cycles mode is selected. Restoring them later does not depend on
					// the mode.
					Remember_cycles_AdvancedSetup = CheckBox_PROFILE_CPU_AdvancedSetup.Checked;
					
					Remember_cycles_PMStartPercentMAX = (byte)NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value;
					Remember_cycles_RMStartCycles = Convert.ToString(ComboBox_PROFILE_CPU_RMStartCycles.SelectedItem);
					
					Remember_cycles = Convert.ToString(ComboBox_PROFILE_CPU_cycles_value.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_CPU_CyclesUp":
					// The up and down step sizes have their own nodes, so one can be captured
					// without the cycles mode or the other step.
					Remember_cycleup = (ushort)NumericUpDown_PROFILE_CPU_cycleUP.Value;
					break;
					
				case "Node_MULTIEDIT_CPU_CyclesDown":
					Remember_cycledown = (ushort)NumericUpDown_PROFILE_CPU_cycleDOWN.Value;
					break;
					
				case "Node_MULTIEDIT_Keyboard_KeyboardLayout":
					Remember_keyboardlayout = Convert.ToString(ComboBox_PROFILE_DOS_keyboardlayout.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Keyboard_UseScanCodes":
					Remember_usescancodes = CheckBox_PROFILE_SDL_usescancodes.Checked;
					break;
					
				case "Node_MULTIEDIT_Keyboard_KeymappingFile":
					// The mapper file path is stored exactly as typed, with no check that the file
					// exists.
					Remember_mapperfile = TextBox_PROFILE_SDL_mapperfile.Text;
					break;
					
				case "Node_MULTIEDIT_Keyboard_CustomDisplayCodepage":
					// The default-codepage check box and the codepage combo box are captured
					// together. The combo value is kept even when the check box is set.
					Remember_keyb_Checked = CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked;
					
					Remember_keyb = Convert.ToString(ComboBox_PROFILE_DOS_codepage_code.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Sounds_Mixer":
					
					
					// Besides the mixer settings, this case also copies the on/off flags for Sound
					// Blaster, GUS, PC speaker, MPU-401 and Tandy. Those same fields are also
					// written by the device cases below. Both paths read the same check boxes, so
					// they agree unless a control changes between calls.
					Remember_nosound = CheckBox_PROFILE_MIXER_nosound.Checked;
					Remember_blocksize = Convert.ToString(ComboBox_PROFILE_MIXER_blocksize.SelectedItem);
					Remember_prebuffer = Convert.ToString(ComboBox_PROFILE_MIXER_prebuffer.SelectedItem);
					Remember_rate = Convert.ToString(ComboBox_PROFILE_MIXER_rate.SelectedItem);
					
					// Each output has separate left and right track bars, each cast to byte. Sound
					// Blaster and Tandy share one pair of fields.
					Remember_volumeMASTER_left = (byte)TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value;
					Remember_volumeMASTER_right = (byte)TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value;
					
					Remember_volumeSB_TANDY_left = (byte)TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value;
					Remember_volumeSB_TANDY_right = (byte)TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value;
					
					Remember_volumeGUS_left = (byte)TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value;
					Remember_volumeGUS_right = (byte)TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value;
					
					Remember_volumeSPEAKER_left = (byte)TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value;
					Remember_volumeSPEAKER_right = (byte)TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value;
					
					Remember_volumeDISNEY_left = (byte)TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value;
					Remember_volumeDISNEY_right = (byte)TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value;
					
					Remember_volumeMPU401_left = (byte)TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value;
					Remember_volumeMPU401_right = (byte)TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value;
					
					Remember_volumeCDAUDIO_left = (byte)TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value;
					Remember_volumeCDAUDIO_right = (byte)TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value;
					
					Remember_sbtypeNONE = CheckBox_PROFILE_SBLASTER_sbtype_none.Checked;
					Remember_gus = CheckBox_PROFILE_GUS_gus.Checked;
					Remember_pcspeaker = CheckBox_PROFILE_SPEAKER_pcspeaker.Checked;
					Remember_mpu401NONE = CheckBox_PROFILE_MIDI_mpu401_none.Checked;
					Remember_tandy = CheckBox_PROFILE_SPEAKER_tandy.Checked;
					break;
					
				case "Node_MULTIEDIT_Sounds_SoundBlaster":
					// This writes Remember_sbtypeNONE again, which the Mixer case also sets, from
					// the same check box.
					Remember_sbtypeNONE = CheckBox_PROFILE_SBLASTER_sbtype_none.Checked;
					Remember_mixer = CheckBox_PROFILE_SBLASTER_mixer.Checked;
					// All card parameters are captured even when the none check box is set. The
					// disabled state and the settings are stored separately.
					Remember_sbtype = Convert.ToString(ComboBox_PROFILE_SBLASTER_sbtype.SelectedItem);
					Remember_sbbase = Convert.ToString(ComboBox_PROFILE_SBLASTER_sbbase.SelectedItem);
					Remember_irq = Convert.ToString(ComboBox_PROFILE_SBLASTER_irq.SelectedItem);
					Remember_dma = Convert.ToString(ComboBox_PROFILE_SBLASTER_dma.SelectedItem);
					Remember_hdma = Convert.ToString(ComboBox_PROFILE_SBLASTER_hdma.SelectedItem);
					Remember_oplmode = Convert.ToString(ComboBox_PROFILE_SBLASTER_oplmode.SelectedItem);
					Remember_oplemu = Convert.ToString(ComboBox_PROFILE_SBLASTER_oplemu.SelectedItem);
					Remember_oplrate = Convert.ToString(ComboBox_PROFILE_SBLASTER_oplrate.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Sounds_GravisUltrasound":
					// Remember_gus is shared with the Mixer case. The ultrasound directory is
					// taken as raw text from its text box.
					Remember_gus = CheckBox_PROFILE_GUS_gus.Checked;
					Remember_gusrate = Convert.ToString(ComboBox_PROFILE_GUS_gusrate.SelectedItem);
					Remember_gusbase = Convert.ToString(ComboBox_PROFILE_GUS_gusbase.SelectedItem);
					Remember_gusirq = Convert.ToString(ComboBox_PROFILE_GUS_irq.SelectedItem);
					Remember_gusdma = Convert.ToString(ComboBox_PROFILE_GUS_dma.SelectedItem);
					Remember_ultradir = TextBox_PROFILE_GUS_ultradir.Text;
					break;
					
				case "Node_MULTIEDIT_Sounds_PCSpeaker":
					Remember_pcspeaker = CheckBox_PROFILE_SPEAKER_pcspeaker.Checked;
					// The PC Speaker node also captures the Tandy and Disney settings.
					// Remember_pcspeaker and Remember_tandy are shared with the Mixer case.
					Remember_pcrate = Convert.ToString(ComboBox_PROFILE_SPEAKER_pcrate.SelectedItem);
					
					Remember_tandy = CheckBox_PROFILE_SPEAKER_tandy.Checked;
					Remember_tandy_AUTO = CheckBox_PROFILE_SPEAKER_tandy_auto.Checked;
					Remember_tandyrate = Convert.ToString(ComboBox_PROFILE_SPEAKER_tandyrate.SelectedItem);
					
					Remember_disney = CheckBox_PROFILE_SPEAKER_disney.Checked;
					break;
					
				case "Node_MULTIEDIT_Sounds_MPU401":
					// Remember_mpu401NONE is shared with the Mixer case. The MIDI config is taken
					// as typed text, while the MPU type and device come from list selections.
					Remember_mpu401NONE = CheckBox_PROFILE_MIDI_mpu401_none.Checked;
					Remember_mpu401 = Convert.ToString(ComboBox_PROFILE_MIDI_mpu401.SelectedItem);
					Remember_device = Convert.ToString(ComboBox_PROFILE_MIDI_device.SelectedItem);
					Remember_config = TextBox_PROFILE_MIDI_config.Text;
					break;
					
				case "Node_MULTIEDIT_Joystick_JoystickType":
					Remember_joysticktype_NONE = CheckBox_PROFILE_JOYSTICK_joysticktype_none.Checked;
					// The none flag and the selected type are stored separately, so a type is
					// remembered even when the none check box is set.
					Remember_joysticktype = Convert.ToString(ComboBox_PROFILE_JOYSTICK_joystictype.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_Joystick_TimedIntervals":
					Remember_timed = CheckBox_PROFILE_JOYSTICK_timed.Checked;
					break;
					
				case "Node_MULTIEDIT_Joystick_Autofire":
					Remember_autofire = CheckBox_PROFILE_JOYSTICK_autofire.Checked;
					break;
					
				case "Node_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis":
					Remember_swap34 = CheckBox_PROFILE_JOYSTICK_swap34.Checked;
					break;
					
				case "Node_MULTIEDIT_Joystick_EnableButtonWrapping":
					Remember_buttonwrap = CheckBox_PROFILE_JOYSTICK_buttonwrap.Checked;
					break;
					
				case "Node_MULTIEDIT_SerialPorts_SerialPort1":
					// The four serial-port cases are line-for-line the same apart from the port
					// number, so a change to one usually has to be made to all four. Field names
					// differ in case: port 1 uses Remember_serial1, ports 2 to 4 use
					// Remember_SerialN, and the server/client field is lowercase Remember_serialN
					// for every port.
					Remember_serial1Disabled = CheckBox_PROFILE_SERIAL1_serial1_disabled.Checked;
					Remember_serial1 = Convert.ToString(ComboBox_PROFILE_SERIAL1_serial1.SelectedItem);
					Remember_serial1_irq = Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem);
					Remember_serial1_modem_listentoconnections = CheckBox_PROFILE_SERIAL1_modem_listentoconnections.Checked;
					// Modem, null-modem and direct-serial settings are all captured, whatever
					// connection type the serial combo box selects.
					Remember_serial1_modem_listenport = (ushort)NumericUpDown_PROFILE_SERIAL1_modem_listenport.Value;
					
					Remember_serial1_nullmodem_port = (ushort)NumericUpDown_PROFILE_SERIAL1_nullmodem_port.Value;
					
					// Like the cycles mode, this stores the radio button control itself. If
					// neither button is checked the earlier value stays. If both report Checked,
					// the server-name button wins because it is tested second.
					if (RadioButton_PROFILE_SERIAL1_nullmodem_server.Checked) {
						Remember_serial1_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL1_nullmodem_server;
					}
					
					if (RadioButton_PROFILE_SERIAL1_nullmodem_server_name.Checked) {
						Remember_serial1_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL1_nullmodem_server_name;
					}
					
					Remember_serial1_nullmodem_server = TextBox_PROFILE_SERIAL1_nullmodem_server.Text;
					
					Remember_serial1_nullmodem_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL1_nullmodem_RXdelay.Value;
					Remember_serial1_nullmodem_TXdelay = (ushort)NumericUpDown_PROFILE_SERIAL1_nullmodem_TXdelay.Value;
					Remember_serial1_nullmodem_transparent = CheckBox_PROFILE_SERIAL1_nullmodem_transparent.Checked;
					Remember_serial1_nullmodem_telnet = CheckBox_PROFILE_SERIAL1_nullmodem_telnet.Checked;
					Remember_serial1_nullmodem_usedtr = CheckBox_PROFILE_SERIAL1_nullmodem_usedtr.Checked;
					Remember_serial1_nullmodem_inhsocket = CheckBox_PROFILE_SERIAL1_nullmodem_inhsocket.Checked;
					Remember_serial1_directserial_realport = Convert.ToString(ComboBox_PROFILE_SERIAL1_directserial_realport.SelectedItem);
					Remember_serial1_directserial_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL1_directserial_RXdelay.Value;
					break;
					
				case "Node_MULTIEDIT_SerialPorts_SerialPort2":
					// Same capture as serial port 1, using the SERIAL2 controls and the
					// Remember_Serial2 fields.
					Remember_Serial2Disabled = CheckBox_PROFILE_SERIAL2_serial2_disabled.Checked;
					Remember_Serial2 = Convert.ToString(ComboBox_PROFILE_SERIAL2_serial2.SelectedItem);
					Remember_Serial2_irq = Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem);
					Remember_Serial2_modem_listentoconnections = CheckBox_PROFILE_SERIAL2_modem_listentoconnections.Checked;
					Remember_Serial2_modem_listenport = (ushort)NumericUpDown_PROFILE_SERIAL2_modem_listenport.Value;
					
					Remember_Serial2_nullmodem_port = (ushort)NumericUpDown_PROFILE_SERIAL2_nullmodem_port.Value;
					
					if (RadioButton_PROFILE_SERIAL2_nullmodem_server.Checked) {
						Remember_serial2_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL2_nullmodem_server;
					}
					
					if (RadioButton_PROFILE_SERIAL2_nullmodem_server_name.Checked) {
						Remember_serial2_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL2_nullmodem_server_name;
					}
					
					Remember_Serial2_nullmodem_server = TextBox_PROFILE_SERIAL2_nullmodem_server.Text;
					
					Remember_Serial2_nullmodem_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL2_nullmodem_RXdelay.Value;
					Remember_Serial2_nullmodem_TXdelay = (ushort)NumericUpDown_PROFILE_SERIAL2_nullmodem_TXdelay.Value;
					Remember_Serial2_nullmodem_transparent = CheckBox_PROFILE_SERIAL2_nullmodem_transparent.Checked;
					Remember_Serial2_nullmodem_telnet = CheckBox_PROFILE_SERIAL2_nullmodem_telnet.Checked;
					Remember_Serial2_nullmodem_usedtr = CheckBox_PROFILE_SERIAL2_nullmodem_usedtr.Checked;
					Remember_Serial2_nullmodem_inhsocket = CheckBox_PROFILE_SERIAL2_nullmodem_inhsocket.Checked;
					Remember_Serial2_directserial_realport = Convert.ToString(ComboBox_PROFILE_SERIAL2_directserial_realport.SelectedItem);
					Remember_Serial2_directserial_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL2_directserial_RXdelay.Value;
					break;
					
				case "Node_MULTIEDIT_SerialPorts_SerialPort3":
					// Same capture as serial port 1, using the SERIAL3 controls and the
					// Remember_Serial3 fields.
					Remember_Serial3Disabled = CheckBox_PROFILE_SERIAL3_serial3_disabled.Checked;
					Remember_Serial3 = Convert.ToString(ComboBox_PROFILE_SERIAL3_serial3.SelectedItem);
					Remember_Serial3_irq = Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem);
					Remember_Serial3_modem_listentoconnections = CheckBox_PROFILE_SERIAL3_modem_listentoconnections.Checked;
					Remember_Serial3_modem_listenport = (ushort)NumericUpDown_PROFILE_SERIAL3_modem_listenport.Value;
					
					Remember_Serial3_nullmodem_port = (ushort)NumericUpDown_PROFILE_SERIAL3_nullmodem_port.Value;
					
					if (RadioButton_PROFILE_SERIAL3_nullmodem_server.Checked) {
						Remember_serial3_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL3_nullmodem_server;
					}
					
					if (RadioButton_PROFILE_SERIAL3_nullmodem_server_name.Checked) {
						Remember_serial3_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL3_nullmodem_server_name;
					}
					
					Remember_Serial3_nullmodem_server = TextBox_PROFILE_SERIAL3_nullmodem_server.Text;
					
					Remember_Serial3_nullmodem_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL3_nullmodem_RXdelay.Value;
					Remember_Serial3_nullmodem_TXdelay = (ushort)NumericUpDown_PROFILE_SERIAL3_nullmodem_TXdelay.Value;
					Remember_Serial3_nullmodem_transparent = CheckBox_PROFILE_SERIAL3_nullmodem_transparent.Checked;
					Remember_Serial3_nullmodem_telnet = CheckBox_PROFILE_SERIAL3_nullmodem_telnet.Checked;
					Remember_Serial3_nullmodem_usedtr = CheckBox_PROFILE_SERIAL3_nullmodem_usedtr.Checked;
					Remember_Serial3_nullmodem_inhsocket = CheckBox_PROFILE_SERIAL3_nullmodem_inhsocket.Checked;
					Remember_Serial3_directserial_realport = Convert.ToString(ComboBox_PROFILE_SERIAL3_directserial_realport.SelectedItem);
					Remember_Serial3_directserial_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL3_directserial_RXdelay.Value;
					break;
					
				case "Node_MULTIEDIT_SerialPorts_SerialPort4":
					// Same capture as serial port 1, using the SERIAL4 controls and the
					// Remember_Serial4 fields.
					Remember_Serial4Disabled = CheckBox_PROFILE_SERIAL4_serial4_disabled.Checked;
					Remember_Serial4 = Convert.ToString(ComboBox_PROFILE_SERIAL4_serial4.SelectedItem);
					Remember_Serial4_irq = Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem);
					Remember_Serial4_modem_listentoconnections = CheckBox_PROFILE_SERIAL4_modem_listentoconnections.Checked;
					Remember_Serial4_modem_listenport = (ushort)NumericUpDown_PROFILE_SERIAL4_modem_listenport.Value;
					
					Remember_Serial4_nullmodem_port = (ushort)NumericUpDown_PROFILE_SERIAL4_nullmodem_port.Value;
					
					if (RadioButton_PROFILE_SERIAL4_nullmodem_server.Checked) {
						Remember_serial4_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL4_nullmodem_server;
					}
					
					if (RadioButton_PROFILE_SERIAL4_nullmodem_server_name.Checked) {
						Remember_serial4_nullmodem_serverOrClient_Checked = RadioButton_PROFILE_SERIAL4_nullmodem_server_name;
					}
					
					Remember_Serial4_nullmodem_server = TextBox_PROFILE_SERIAL4_nullmodem_server.Text;
					
					Remember_Serial4_nullmodem_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL4_nullmodem_RXdelay.Value;
					Remember_Serial4_nullmodem_TXdelay = (ushort)NumericUpDown_PROFILE_SERIAL4_nullmodem_TXdelay.Value;
					Remember_Serial4_nullmodem_transparent = CheckBox_PROFILE_SERIAL4_nullmodem_transparent.Checked;
					Remember_Serial4_nullmodem_telnet = CheckBox_PROFILE_SERIAL4_nullmodem_telnet.Checked;
					Remember_Serial4_nullmodem_usedtr = CheckBox_PROFILE_SERIAL4_nullmodem_usedtr.Checked;
					Remember_Serial4_nullmodem_inhsocket = CheckBox_PROFILE_SERIAL4_nullmodem_inhsocket.Checked;
					Remember_Serial4_directserial_realport = Convert.ToString(ComboBox_PROFILE_SERIAL4_directserial_realport.SelectedItem);
					Remember_Serial4_directserial_RXdelay = (ushort)NumericUpDown_PROFILE_SERIAL4_directserial_RXdelay.Value;
					break;
					
				case "Node_MULTIEDIT_Network":
					// Unlike the serial ports, the client and server radio states are stored as
					// two separate bools. Both can be false, and each is restored on its own.
					Remember_ipx = CheckBox_PROFILE_IPX_ipx.Checked;
					
					Remember_ipxNET = CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked;
					
					Remember_ipxNETClientAddress = TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text;
					
					Remember_ipxNETCLIENTSelected = RadioButton_PROFILE_NETWORK_EstablishIpxConnection_CLIENT.Checked;
					
					Remember_ipxNETSERVERSelected = RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked;
					
					Remember_ipxNETPORT = (ushort)NumericUpDown_PROFILE_NETWORK_EstablishIpxConnection_Port.Value;
					break;
					
				case "Node_MULTIEDIT_Mouse_AutoLockMouse":
					Remember_autolock = CheckBox_PROFILE_SDL_autolock.Checked;
					break;
					
				case "Node_MULTIEDIT_Mouse_MouseSensitivity":
					// The maximum comes from a numeric up-down and the current sensitivity from a
					// track bar. Both are cast to ushort, and neither is compared with the other
					// here.
					Remember_sensitivityMAX = (ushort)NumericUpDown_PROFILE_SDL_max_sensitivity.Value;
					Remember_sensitivity = (ushort)TrackBar_PROFILE_SDL_sensitivity.Value;
					break;
					
				case "Node_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates":
					Remember_closeOnExit = CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked;
					break;
					
				case "Node_MULTIEDIT_DOSBox_ExitAtThePushOfAButton":
					// Wait-for-a-key-press has its own node, separate from close-on-exit, so
					// either one can be captured alone.
					Remember_closeOnExit_WaitForAKeyPress = CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Checked;
					break;
					
				case "Node_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow":
					Remember_showConsoleWindow = CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked;
					break;
					
				case "Node_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs":
					Remember_waitonerror = CheckBox_PROFILE_SDL_waitonerror.Checked;
					break;
					
				case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityActive":
					// The active and minimized priorities are track bar positions cast to byte.
					// What each position means is decided wherever these fields are read back.
					Remember_priorityACTIVE = (byte)TrackBar_PROFILE_SDL_priority_active.Value;
					break;
					
				case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized":
					Remember_priorityMINIMIZED = (byte)TrackBar_PROFILE_SDL_priority_minimized.Value;
					break;
					
				case "Node_MULTIEDIT_DOSBox_DOSBoxLanuage":
					Remember_language = Convert.ToString(ComboBox_PROFILE_DOSBOX_language.SelectedItem);
					break;
					
				case "Node_MULTIEDIT_DOSBox_DOSBoxCaptureFolder":
					Remember_captures = TextBox_PROFILE_DOSBOX_captures.Text;
					break;
					
				case "Node_MULTIEDIT_Drives":
					// The flag is set to false before the removal loop and to true after it. It is
					// not put back to whatever value it held before.
					AskMeOnErrorOrADecisionIsNeeded = false;

					// The array is sized from the item count before any removal, so each index
					// from 0 to count-1 is filled once. With no mounted drives the array is empty
					// and the loop below never runs.
					Remember_mount = new ListViewItem[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count];

					// The loop ends only because each call to the removal method shortens Items.
					// Working from the end keeps the original order: with 3 items, index 2 is
					// stored and removed first, then 1, then 0.
					while (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0) {
						// The last item is marked Selected just before the removal call, which
						// takes no arguments.
						ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count
						                                                  - 1].Selected = true;
						// The ListViewItem object itself is stored, not a copy of its text, so
						// Remember_mount holds the same instances that were in the list.
						Remember_mount[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1] =
							ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count
							                                                  - 1];
						ListView_PROFILE_DRIVES_ListOfMountedDrives_RemoveItemFromList();
					}

					AskMeOnErrorOrADecisionIsNeeded = true;
					break;
					
				case "Node_MULTIEDIT_Autoexec_DOSVariables":
					// Each autoexec box is stored as its full text, line breaks included, and each
					// has its own node in the tree.
					Remember_Autoexec_DOSVariables = TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text;
					break;
					
				case "Node_MULTIEDIT_Autoexec_Autoexec":
					Remember_Autoexec = TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text;
					break;
					
				case "Node_MULTIEDIT_Autoexec_Finally":
					Remember_Autoexec_Finally = TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text;
					break;
				}
			}
		}
		#endregion
	}
}
