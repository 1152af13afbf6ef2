/*
 * Copies remembered profile settings back into the profile editor's controls, one settings
 * category per call. The caller passes a node from the multi-edit tree. Nothing happens unless
 * that node is checked. The node's Name selects which group of controls is written, and each group
 * reads only the matching Remember_ fields of the form. Text fields and checkboxes take their
 * value directly, while most list settings are matched by text through ComboBox.FindString. The
 * drives category is the only one that rebuilds a list and changes the choices offered in other
 * controls.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ValviLix
{
	#region FormsMain

	public partial class MainForm : myForm
	{
		#region MultiTreeView TreeView_MultiEditCategories

		/// <summary>
		/// Applies the remembered values for the single category that TempTreeNode stands for. It
		/// does not visit child nodes, so each category node must be passed in its own call. A node
		/// name that matches no case falls through the switch, and no control is changed.
		/// </summary>
		private void TreeView_MultiEditCategories_ApplyCategories(TreeNode TempTreeNode) {

			// An unchecked node is ignored completely, so only the categories the user ticked
			// overwrite the editor's current values.
			if (TempTreeNode.Checked) {

				// Matching is on the exact, case-sensitive node Name, not on the displayed text.
				// Renaming a node in the designer without changing the case label here would
				// silently turn that category into a no-op.
				switch (TempTreeNode.Name) {

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Genre":
					case "Node_MULTIEDIT_ProfileSetup_Information_Genre":
					ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = Remember_Genre;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Developer":
					case "Node_MULTIEDIT_ProfileSetup_Information_Developer":
					ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text = Remember_Developer;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Publisher":
					case "Node_MULTIEDIT_ProfileSetup_Information_Publisher":
					ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text = Remember_Publisher;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_www":
					case "Node_MULTIEDIT_ProfileSetup_Information_www":
					ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text = Remember_WWW;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Comment":
					case "Node_MULTIEDIT_ProfileSetup_Information_Comment":
					richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text = Remember_Comment;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Year":
					case "Node_MULTIEDIT_ProfileSetup_Information_Year":
					// NumericUpDown.Value throws ArgumentOutOfRangeException when the value lies
					// outside the control's Minimum..Maximum. The remembered year therefore has to
					// fit the control's range. The same rule holds for every NumericUpDown
					// assignment below.
					NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = Remember_Year;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Location":
					case "Node_MULTIEDIT_ProfileSetup_Information_Location":
					ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text = Remember_GameLocation;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Language":
					case "Node_MULTIEDIT_ProfileSetup_Information_Language":
					ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text = Remember_Gamelanguage;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Favorite":
					case "Node_MULTIEDIT_ProfileSetup_Information_Favorite":
					CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked = Remember_Favorite;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Information_Rating":
					case "Node_MULTIEDIT_ProfileSetup_Information_Rating":
					ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text = Remember_Rating;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility":
					case "Node_MULTIEDIT_ProfileSetup_Compatibility_DOScompatibility":
					// FindString returns the index of the first item that starts with the given
					// text, ignoring case, or -1 when no item matches. Assigning -1 to
					// SelectedIndex clears the selection. For example, "16" in a list of "8",
					// "16", "32" selects index 1. A remembered value that is no longer in the list
					// leaves the combo with nothing selected. The same pattern is used for every
					// combo below.
					ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex = ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.FindString(Remember_DosCompatibility);
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_Compatibility_Windowscompatibility":
					case "Node_MULTIEDIT_ProfileSetup_Compatibility_Windowscompatibility":
					ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex = ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.FindString(Remember_WinCompatibility);
					// Choosing the Windows compatibility category restores the four checkbox
					// options along with the version, so all five are applied together.
					CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked = Remember_WinCompatibilityCompatibility256Colors;
					CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityRunIn640X480.Checked = Remember_WinCompatibilityCompatibilityRunIn640X480;
					CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityDisableVisualThemes.Checked = Remember_WinCompatibilityCompatibilityDisableVisualThemes;
					CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityTurnOffAdvancedTextServices.Checked = Remember_WinCompatibilityCompatibilityTurnOffAdvancedTextServices;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture":
					case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Picture":
					// Only the Tag is assigned here, for both the picture and the icon. The image
					// the PictureBox shows is not touched by this method.
					PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag = Remember_GamePicture;
					break;
					#endregion

					#region case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon":
					case "Node_MULTIEDIT_ProfileSetup_PictureAndIcon_Icon":
					PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = Remember_GameIcon;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_FullscreenResolution":
					case "Node_MULTIEDIT_Display_FullscreenResolution":
					ComboBox_PROFILE_SDL_fullresolution.SelectedIndex = ComboBox_PROFILE_SDL_fullresolution.FindString(Remember_fullresolution);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_WindowResolution":
					case "Node_MULTIEDIT_Display_WindowResolution":
					ComboBox_PROFILE_SDL_windowresolution.SelectedIndex = ComboBox_PROFILE_SDL_windowresolution.FindString(Remember_windowresolution);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_AspectCorrection":
					case "Node_MULTIEDIT_Display_AspectCorrection":
					CheckBox_PROFILE_RENDER_aspect.Checked = Remember_aspect;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_OutputRenderer":
					case "Node_MULTIEDIT_Display_OutputRenderer":
					ComboBox_PROFILE_SDL_output.SelectedIndex = ComboBox_PROFILE_SDL_output.FindString(Remember_output);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_StartDOSBoxInFullscreen":
					case "Node_MULTIEDIT_Display_StartDOSBoxInFullscreen":
					CheckBox_PROFILE_SDL_fullscreen.Checked = Remember_fullscreen;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_UseDoubleBufferingInFullscreen":
					case "Node_MULTIEDIT_Display_UseDoubleBufferingInFullscreen":
					CheckBox_PROFILE_SDL_fulldouble.Checked = Remember_fulldouble;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_Frameskip":
					case "Node_MULTIEDIT_Display_Frameskip":
					ComboBox_PROFILE_RENDER_frameskip.SelectedIndex = ComboBox_PROFILE_RENDER_frameskip.FindString(Remember_frameskip);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_GraphicsCard":
					case "Node_MULTIEDIT_Display_GraphicsCard":
					ComboBox_PROFILE_DOSBOX_machine.SelectedIndex = ComboBox_PROFILE_DOSBOX_machine.FindString(Remember_machine);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Display_Scaler":
					case "Node_MULTIEDIT_Display_Scaler":
					ComboBox_PROFILE_RENDER_scaler.SelectedIndex = ComboBox_PROFILE_RENDER_scaler.FindString(Remember_scaler);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Memory_MemorySize":
					case "Node_MULTIEDIT_Memory_MemorySize":
					ComboBox_PROFILE_DOSBOX_memsize.SelectedIndex = ComboBox_PROFILE_DOSBOX_memsize.FindString(Remember_memsize);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Memory_EnableXMSSupport":
					case "Node_MULTIEDIT_Memory_EnableXMSSupport":
					CheckBox_PROFILE_DOS_xms.Checked = Remember_xms;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Memory_EnableEMSsupport":
					case "Node_MULTIEDIT_Memory_EnableEMSsupport":
					CheckBox_PROFILE_DOS_ems.Checked = Remember_ems;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Memory_EnableUMBsupport":
					case "Node_MULTIEDIT_Memory_EnableUMBsupport":
					CheckBox_PROFILE_DOS_umb.Checked = Remember_umb;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Memory_ReduceFreeBaseMemory":
					case "Node_MULTIEDIT_Memory_ReduceFreeBaseMemory":
					CheckBox_PROFILE_MEMORY_LoadFIX.Checked = Remember_loadfix_Checked;
					// The enabled state is written before the amount, so the checkbox and the
					// number are both restored from the remembered pair.
					NumericUpDown_PROFILE_MEMORY_LoadFIX.Value = Remember_loadfix;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Memory_UseDOS32AdvancedExtender":
					case "Node_MULTIEDIT_Memory_UseDOS32AdvancedExtender":
					CheckBox_PROFILE_MEMORY_DOS32A.Checked = Remember_dos32a;
					break;
					#endregion

					#region case "Node_MULTIEDIT_CPU_CoreCPU":
					case "Node_MULTIEDIT_CPU_CoreCPU":
					// TrackBar.Value needs an int, hence the cast. The result must lie in the
					// bar's Minimum..Maximum, or ArgumentOutOfRangeException is thrown. Every
					// TrackBar assignment in this method follows the same rule.
					TrackBar_PROFILE_CPU_core.Value = (int) Remember_core;
					break;
					#endregion

					#region case "Node_MULTIEDIT_CPU_CPUType":
					case "Node_MULTIEDIT_CPU_CPUType":
					ComboBox_PROFILE_CPU_cputype.SelectedIndex = ComboBox_PROFILE_CPU_cputype.FindString(Remember_cputype);
					break;
					#endregion

					#region case "Node_MULTIEDIT_CPU_Cycles":
					case "Node_MULTIEDIT_CPU_Cycles":
					// Remember_cycles_mode holds a control, not a value. Setting its Checked to
					// true re-selects whichever cycles option it refers to.
					Remember_cycles_mode.Checked = true;
					CheckBox_PROFILE_CPU_AdvancedSetup.Checked = Remember_cycles_AdvancedSetup;
					NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value = Remember_cycles_PMStartPercentMAX;
					ComboBox_PROFILE_CPU_RMStartCycles.SelectedIndex = ComboBox_PROFILE_CPU_RMStartCycles.FindString(Remember_cycles_RMStartCycles);

					// The cycles value combo is set last in this group, after the mode, advanced
					// setup and start values.
					ComboBox_PROFILE_CPU_cycles_value.SelectedIndex = ComboBox_PROFILE_CPU_cycles_value.FindString(Remember_cycles);
					break;
					#endregion

					#region case "Node_MULTIEDIT_CPU_CyclesUp":
					case "Node_MULTIEDIT_CPU_CyclesUp":
					NumericUpDown_PROFILE_CPU_cycleUP.Value = Remember_cycleup;
					break;
					#endregion

					#region case "Node_MULTIEDIT_CPU_CyclesDown":
					case "Node_MULTIEDIT_CPU_CyclesDown":
					NumericUpDown_PROFILE_CPU_cycleDOWN.Value = Remember_cycledown;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Keyboard_KeyboardLayout":
					case "Node_MULTIEDIT_Keyboard_KeyboardLayout":
					ComboBox_PROFILE_DOS_keyboardlayout.SelectedIndex = ComboBox_PROFILE_DOS_keyboardlayout.FindString(Remember_keyboardlayout);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Keyboard_UseScanCodes":
					case "Node_MULTIEDIT_Keyboard_UseScanCodes":
					CheckBox_PROFILE_SDL_usescancodes.Checked = Remember_usescancodes;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Keyboard_KeymappingFile":
					case "Node_MULTIEDIT_Keyboard_KeymappingFile":
					// An empty or null remembered path turns the mapper file option off. Any other
					// value turns it on and shows the path.
					if (string.IsNullOrEmpty(Remember_mapperfile) == true) {
						CheckBox_PROFILE_SDL_mapperfile.Checked = false;
						// Assigning null to a TextBox's Text leaves it holding an empty string.
						TextBox_PROFILE_SDL_mapperfile.Text = null;
					}
					else {
						CheckBox_PROFILE_SDL_mapperfile.Checked = true;
						TextBox_PROFILE_SDL_mapperfile.Text = Remember_mapperfile;
					}
					break;
					#endregion

					#region case "Node_MULTIEDIT_Keyboard_CustomDisplayCodepage":
					case "Node_MULTIEDIT_Keyboard_CustomDisplayCodepage":
					CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked = Remember_keyb_Checked;
					// The default-codepage checkbox is restored first, then the codepage combo is
					// selected by its text.
					ComboBox_PROFILE_DOS_codepage_code.SelectedIndex = ComboBox_PROFILE_DOS_codepage_code.FindString(Remember_keyb);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Sounds_Mixer":
					case "Node_MULTIEDIT_Sounds_Mixer":
					// The mixer category writes the general mixer settings and all fourteen
					// channel volume bars as left/right pairs.
					CheckBox_PROFILE_MIXER_nosound.Checked = Remember_nosound;
					ComboBox_PROFILE_MIXER_blocksize.SelectedIndex = ComboBox_PROFILE_MIXER_blocksize.FindString(Remember_blocksize);
					ComboBox_PROFILE_MIXER_prebuffer.SelectedIndex = ComboBox_PROFILE_MIXER_prebuffer.FindString(Remember_prebuffer);
					ComboBox_PROFILE_MIXER_rate.SelectedIndex = ComboBox_PROFILE_MIXER_rate.FindString(Remember_rate);

					TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value = (int)Remember_volumeMASTER_left;
					TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value = (int)Remember_volumeMASTER_right;

					TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value = (int)Remember_volumeSB_TANDY_left;
					TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value = (int)Remember_volumeSB_TANDY_right;

					TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value = (int)Remember_volumeGUS_left;
					TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value = (int)Remember_volumeGUS_right;

					TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value = (int)Remember_volumeSPEAKER_left;
					TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value = (int)Remember_volumeSPEAKER_right;

					TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value = (int)Remember_volumeDISNEY_left;
					TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value = (int)Remember_volumeDISNEY_right;

					TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value = (int)Remember_volumeMPU401_left;
					TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value = (int)Remember_volumeMPU401_right;

					TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value = (int)Remember_volumeCDAUDIO_left;
					TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = (int)Remember_volumeCDAUDIO_right;

					// These five checkboxes are also written by the Sound Blaster, Gravis
					// Ultrasound, PC speaker and MPU-401 related cases. Those cases read the same
					// Remember_ fields, so ticking several of these categories gives the same
					// result in any order.
					CheckBox_PROFILE_SBLASTER_sbtype_none.Checked = Remember_sbtypeNONE;

					CheckBox_PROFILE_GUS_gus.Checked = Remember_gus;
					CheckBox_PROFILE_SPEAKER_pcspeaker.Checked = Remember_pcspeaker;
					CheckBox_PROFILE_MIDI_mpu401_none.Checked = Remember_mpu401NONE;
					CheckBox_PROFILE_SPEAKER_tandy.Checked = Remember_tandy;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Sounds_SoundBlaster":
					case "Node_MULTIEDIT_Sounds_SoundBlaster":
					// The "none" option is restored first, then the mixer checkbox and the seven
					// hardware settings, which are all matched by text.
					CheckBox_PROFILE_SBLASTER_sbtype_none.Checked = Remember_sbtypeNONE;
					CheckBox_PROFILE_SBLASTER_mixer.Checked = Remember_mixer;
					ComboBox_PROFILE_SBLASTER_sbtype.SelectedIndex = ComboBox_PROFILE_SBLASTER_sbtype.FindString(Remember_sbtype);
					ComboBox_PROFILE_SBLASTER_sbbase.SelectedIndex = ComboBox_PROFILE_SBLASTER_sbbase.FindString(Remember_sbbase);
					ComboBox_PROFILE_SBLASTER_irq.SelectedIndex = ComboBox_PROFILE_SBLASTER_irq.FindString(Remember_irq);
					ComboBox_PROFILE_SBLASTER_dma.SelectedIndex = ComboBox_PROFILE_SBLASTER_dma.FindString(Remember_dma);
					ComboBox_PROFILE_SBLASTER_hdma.SelectedIndex = ComboBox_PROFILE_SBLASTER_hdma.FindString(Remember_hdma);
					ComboBox_PROFILE_SBLASTER_oplmode.SelectedIndex = ComboBox_PROFILE_SBLASTER_oplmode.FindString(Remember_oplmode);
					ComboBox_PROFILE_SBLASTER_oplrate.SelectedIndex = ComboBox_PROFILE_SBLASTER_oplrate.FindString(Remember_oplrate);
					ComboBox_PROFILE_SBLASTER_oplemu.SelectedIndex = ComboBox_PROFILE_SBLASTER_oplemu.FindString(Remember_oplemu);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Sounds_GravisUltrasound":
					case "Node_MULTIEDIT_Sounds_GravisUltrasound":
					CheckBox_PROFILE_GUS_gus.Checked = Remember_gus;
					ComboBox_PROFILE_GUS_gusrate.SelectedIndex = ComboBox_PROFILE_GUS_gusrate.FindString(Remember_gusrate);
					ComboBox_PROFILE_GUS_gusbase.SelectedIndex = ComboBox_PROFILE_GUS_gusbase.FindString(Remember_gusbase);
					ComboBox_PROFILE_GUS_irq.SelectedIndex = ComboBox_PROFILE_GUS_irq.FindString(Remember_gusirq);
					ComboBox_PROFILE_GUS_dma.SelectedIndex = ComboBox_PROFILE_GUS_dma.FindString(Remember_gusdma);
					// The ultradir path is copied as text with no check that it exists.
					TextBox_PROFILE_GUS_ultradir.Text = Remember_ultradir;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Sounds_PCSpeaker":
					case "Node_MULTIEDIT_Sounds_PCSpeaker":
					CheckBox_PROFILE_SPEAKER_pcspeaker.Checked = Remember_pcspeaker;
					ComboBox_PROFILE_SPEAKER_pcrate.SelectedIndex = ComboBox_PROFILE_SPEAKER_pcrate.FindString(Remember_pcrate);
					CheckBox_PROFILE_SPEAKER_tandy.Checked = Remember_tandy;
					// The automatic Tandy option is restored separately from the Tandy checkbox
					// itself, so both states come back.
					CheckBox_PROFILE_SPEAKER_tandy_auto.Checked = Remember_tandy_AUTO;
					ComboBox_PROFILE_SPEAKER_tandyrate.SelectedIndex = ComboBox_PROFILE_SPEAKER_tandyrate.FindString(Remember_tandyrate);
					CheckBox_PROFILE_SPEAKER_disney.Checked = Remember_disney;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Sounds_MPU401":
					case "Node_MULTIEDIT_Sounds_MPU401":
					ComboBox_PROFILE_MIDI_mpu401.SelectedIndex = ComboBox_PROFILE_MIDI_mpu401.FindString(Remember_mpu401);
					ComboBox_PROFILE_MIDI_device.SelectedIndex = ComboBox_PROFILE_MIDI_device.FindString(Remember_device);
					// The MIDI config text is copied as is, next to the two combos.
					TextBox_PROFILE_MIDI_config.Text = Remember_config;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Joystick_JoystickType":
					case "Node_MULTIEDIT_Joystick_JoystickType":
					CheckBox_PROFILE_JOYSTICK_joysticktype_none.Checked = Remember_joysticktype_NONE;
					// The "none" checkbox is restored together with the joystick type, so a
					// remembered type and a remembered "none" are both written back.
					ComboBox_PROFILE_JOYSTICK_joystictype.SelectedIndex = ComboBox_PROFILE_JOYSTICK_joystictype.FindString(Remember_joysticktype);
					break;
					#endregion

					#region case "Node_MULTIEDIT_Joystick_TimedIntervals":
					case "Node_MULTIEDIT_Joystick_TimedIntervals":
					CheckBox_PROFILE_JOYSTICK_timed.Checked = Remember_timed;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Joystick_Autofire":
					case "Node_MULTIEDIT_Joystick_Autofire":
					CheckBox_PROFILE_JOYSTICK_autofire.Checked = Remember_autofire;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis":
					case "Node_MULTIEDIT_Joystick_SwapThe3rdAnd4thAxis":
					CheckBox_PROFILE_JOYSTICK_swap34.Checked = Remember_swap34;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Joystick_EnableButtonWrapping":
					case "Node_MULTIEDIT_Joystick_EnableButtonWrapping":
					CheckBox_PROFILE_JOYSTICK_buttonwrap.Checked = Remember_buttonwrap;
					break;
					#endregion

					#region case "Node_MULTIEDIT_SerialPorts_SerialPort1":
					case "Node_MULTIEDIT_SerialPorts_SerialPort1":
					// Each serial port case restores the same set of settings for its own port:
					// enable state, port type and IRQ, modem listen options, nullmodem settings
					// and the direct serial real port. Ports 2 to 4 below repeat this pattern.
					CheckBox_PROFILE_SERIAL1_serial1_disabled.Checked = Remember_serial1Disabled;
					ComboBox_PROFILE_SERIAL1_serial1.SelectedIndex = ComboBox_PROFILE_SERIAL1_serial1.FindString(Remember_serial1);
					ComboBox_PROFILE_SERIAL1_irq.SelectedIndex = ComboBox_PROFILE_SERIAL1_irq.FindString(Remember_serial1_irq);

					CheckBox_PROFILE_SERIAL1_modem_listentoconnections.Checked = Remember_serial1_modem_listentoconnections;
					NumericUpDown_PROFILE_SERIAL1_modem_listenport.Value = Remember_serial1_modem_listenport;
					NumericUpDown_PROFILE_SERIAL1_nullmodem_port.Value = Remember_serial1_nullmodem_port;
					// The remembered field holds the server-or-client control to select. Checking
					// it restores the nullmodem role rather than copying a boolean.
					Remember_serial1_nullmodem_serverOrClient_Checked.Checked = true;
					TextBox_PROFILE_SERIAL1_nullmodem_server.Text = Remember_serial1_nullmodem_server;
					NumericUpDown_PROFILE_SERIAL1_nullmodem_RXdelay.Value = Remember_serial1_nullmodem_RXdelay;
					NumericUpDown_PROFILE_SERIAL1_nullmodem_TXdelay.Value = Remember_serial1_nullmodem_TXdelay;
					CheckBox_PROFILE_SERIAL1_nullmodem_transparent.Checked = Remember_serial1_nullmodem_transparent;
					CheckBox_PROFILE_SERIAL1_nullmodem_telnet.Checked = Remember_serial1_nullmodem_telnet;
					CheckBox_PROFILE_SERIAL1_nullmodem_usedtr.Checked = Remember_serial1_nullmodem_usedtr;
					CheckBox_PROFILE_SERIAL1_nullmodem_inhsocket.Checked = Remember_serial1_nullmodem_inhsocket;

					// The direct serial real port is matched by text like the other combos. Its RX
					// delay must stay within the NumericUpDown range.
					ComboBox_PROFILE_SERIAL1_directserial_realport.SelectedIndex = ComboBox_PROFILE_SERIAL1_directserial_realport.FindString(Remember_serial1_directserial_realport);
					NumericUpDown_PROFILE_SERIAL1_directserial_RXdelay.Value = Remember_serial1_directserial_RXdelay;

					break;
					#endregion

					#region case "Node_MULTIEDIT_SerialPorts_SerialPort2":
					case "Node_MULTIEDIT_SerialPorts_SerialPort2":
					// Same sequence as serial port 1, reading the Serial2 fields and writing the
					// SERIAL2 controls.
					CheckBox_PROFILE_SERIAL2_serial2_disabled.Checked = Remember_Serial2Disabled;
					ComboBox_PROFILE_SERIAL2_serial2.SelectedIndex = ComboBox_PROFILE_SERIAL2_serial2.FindString(Remember_Serial2);
					ComboBox_PROFILE_SERIAL2_irq.SelectedIndex = ComboBox_PROFILE_SERIAL2_irq.FindString(Remember_Serial2_irq);

					CheckBox_PROFILE_SERIAL2_modem_listentoconnections.Checked = Remember_Serial2_modem_listentoconnections;
					NumericUpDown_PROFILE_SERIAL2_modem_listenport.Value = Remember_Serial2_modem_listenport;
					NumericUpDown_PROFILE_SERIAL2_nullmodem_port.Value = Remember_Serial2_nullmodem_port;
					// The nullmodem role for port 2 is restored by checking the control held in
					// the remembered field, as for port 1.
					Remember_serial2_nullmodem_serverOrClient_Checked.Checked = true;
					TextBox_PROFILE_SERIAL2_nullmodem_server.Text = Remember_Serial2_nullmodem_server;
					NumericUpDown_PROFILE_SERIAL2_nullmodem_RXdelay.Value = Remember_Serial2_nullmodem_RXdelay;
					NumericUpDown_PROFILE_SERIAL2_nullmodem_TXdelay.Value = Remember_Serial2_nullmodem_TXdelay;
					CheckBox_PROFILE_SERIAL2_nullmodem_transparent.Checked = Remember_Serial2_nullmodem_transparent;
					CheckBox_PROFILE_SERIAL2_nullmodem_telnet.Checked = Remember_Serial2_nullmodem_telnet;
					CheckBox_PROFILE_SERIAL2_nullmodem_usedtr.Checked = Remember_Serial2_nullmodem_usedtr;
					CheckBox_PROFILE_SERIAL2_nullmodem_inhsocket.Checked = Remember_Serial2_nullmodem_inhsocket;

					ComboBox_PROFILE_SERIAL2_directserial_realport.SelectedIndex = ComboBox_PROFILE_SERIAL2_directserial_realport.FindString(Remember_Serial2_directserial_realport);
					NumericUpDown_PROFILE_SERIAL2_directserial_RXdelay.Value = Remember_Serial2_directserial_RXdelay;
					break;
					#endregion

					#region case "Node_MULTIEDIT_SerialPorts_SerialPort3":
					case "Node_MULTIEDIT_SerialPorts_SerialPort3":
					// Same sequence as serial port 1, for port 3.
					CheckBox_PROFILE_SERIAL3_serial3_disabled.Checked = Remember_Serial3Disabled;
					ComboBox_PROFILE_SERIAL3_serial3.SelectedIndex = ComboBox_PROFILE_SERIAL3_serial3.FindString(Remember_Serial3);
					ComboBox_PROFILE_SERIAL3_irq.SelectedIndex = ComboBox_PROFILE_SERIAL3_irq.FindString(Remember_Serial3_irq);

					CheckBox_PROFILE_SERIAL3_modem_listentoconnections.Checked = Remember_Serial3_modem_listentoconnections;
					NumericUpDown_PROFILE_SERIAL3_modem_listenport.Value = Remember_Serial3_modem_listenport;
					NumericUpDown_PROFILE_SERIAL3_nullmodem_port.Value = Remember_Serial3_nullmodem_port;
					Remember_serial3_nullmodem_serverOrClient_Checked.Checked = true;
					TextBox_PROFILE_SERIAL3_nullmodem_server.Text = Remember_Serial3_nullmodem_server;
					NumericUpDown_PROFILE_SERIAL3_nullmodem_RXdelay.Value = Remember_Serial3_nullmodem_RXdelay;
					NumericUpDown_PROFILE_SERIAL3_nullmodem_TXdelay.Value = Remember_Serial3_nullmodem_TXdelay;
					CheckBox_PROFILE_SERIAL3_nullmodem_transparent.Checked = Remember_Serial3_nullmodem_transparent;
					CheckBox_PROFILE_SERIAL3_nullmodem_telnet.Checked = Remember_Serial3_nullmodem_telnet;
					CheckBox_PROFILE_SERIAL3_nullmodem_usedtr.Checked = Remember_Serial3_nullmodem_usedtr;
					CheckBox_PROFILE_SERIAL3_nullmodem_inhsocket.Checked = Remember_Serial3_nullmodem_inhsocket;

					ComboBox_PROFILE_SERIAL3_directserial_realport.SelectedIndex = ComboBox_PROFILE_SERIAL3_directserial_realport.FindString(Remember_Serial3_directserial_realport);
					NumericUpDown_PROFILE_SERIAL3_directserial_RXdelay.Value = Remember_Serial3_directserial_RXdelay;
					break;
					#endregion

					#region case "Node_MULTIEDIT_SerialPorts_SerialPort4":
					case "Node_MULTIEDIT_SerialPorts_SerialPort4":
					// Same sequence as serial port 1, for port 4.
					CheckBox_PROFILE_SERIAL4_serial4_disabled.Checked = Remember_Serial4Disabled;
					ComboBox_PROFILE_SERIAL4_serial4.SelectedIndex = ComboBox_PROFILE_SERIAL4_serial4.FindString(Remember_Serial4);
					ComboBox_PROFILE_SERIAL4_irq.SelectedIndex = ComboBox_PROFILE_SERIAL4_irq.FindString(Remember_Serial4_irq);

					CheckBox_PROFILE_SERIAL4_modem_listentoconnections.Checked = Remember_Serial4_modem_listentoconnections;
					NumericUpDown_PROFILE_SERIAL4_modem_listenport.Value = Remember_Serial4_modem_listenport;
					NumericUpDown_PROFILE_SERIAL4_nullmodem_port.Value = Remember_Serial4_nullmodem_port;
					Remember_serial4_nullmodem_serverOrClient_Checked.Checked = true;
					TextBox_PROFILE_SERIAL4_nullmodem_server.Text = Remember_Serial4_nullmodem_server;
					NumericUpDown_PROFILE_SERIAL4_nullmodem_RXdelay.Value = Remember_Serial4_nullmodem_RXdelay;
					NumericUpDown_PROFILE_SERIAL4_nullmodem_TXdelay.Value = Remember_Serial4_nullmodem_TXdelay;
					CheckBox_PROFILE_SERIAL4_nullmodem_transparent.Checked = Remember_Serial4_nullmodem_transparent;
					CheckBox_PROFILE_SERIAL4_nullmodem_telnet.Checked = Remember_Serial4_nullmodem_telnet;
					CheckBox_PROFILE_SERIAL4_nullmodem_usedtr.Checked = Remember_Serial4_nullmodem_usedtr;
					CheckBox_PROFILE_SERIAL4_nullmodem_inhsocket.Checked = Remember_Serial4_nullmodem_inhsocket;

					ComboBox_PROFILE_SERIAL4_directserial_realport.SelectedIndex = ComboBox_PROFILE_SERIAL4_directserial_realport.FindString(Remember_Serial4_directserial_realport);
					NumericUpDown_PROFILE_SERIAL4_directserial_RXdelay.Value = Remember_Serial4_directserial_RXdelay;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Network":
					case "Node_MULTIEDIT_Network":
					// The IPX option and the IPX connection settings are restored together under
					// the single network node.
					CheckBox_PROFILE_IPX_ipx.Checked = Remember_ipx;

					CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked = Remember_ipxNET;
					TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text = Remember_ipxNETClientAddress;
					// Client and server are each set from their own flag. SERVER is assigned last,
					// so where the two buttons share a group and both flags are true, the server
					// selection is the one that holds.
					RadioButton_PROFILE_NETWORK_EstablishIpxConnection_CLIENT.Checked = Remember_ipxNETCLIENTSelected;
					RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked = Remember_ipxNETSERVERSelected;
					NumericUpDown_PROFILE_NETWORK_EstablishIpxConnection_Port.Value = Remember_ipxNETPORT;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Mouse_AutoLockMouse":
					case "Node_MULTIEDIT_Mouse_AutoLockMouse":
					CheckBox_PROFILE_SDL_autolock.Checked = Remember_autolock;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Mouse_MouseSensitivity":
					case "Node_MULTIEDIT_Mouse_MouseSensitivity":
					// The maximum sensitivity box is written before the sensitivity bar, and both
					// must fall within their controls' ranges.
					NumericUpDown_PROFILE_SDL_max_sensitivity.Value = Remember_sensitivityMAX;
					TrackBar_PROFILE_SDL_sensitivity.Value = (int)Remember_sensitivity;
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates":
					case "Node_MULTIEDIT_DOSBox_ExitDOSBoxWhenProgramTerminates":
					// Each DOSBox behaviour option has its own node, so these checkboxes can be
					// applied one at a time.
					CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked = Remember_closeOnExit;
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_ExitAtThePushOfAButton":
					case "Node_MULTIEDIT_DOSBox_ExitAtThePushOfAButton":
					// Wait-for-a-key is its own category, separate from the close-on-exit checkbox
					// above.
					CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Checked = Remember_closeOnExit_WaitForAKeyPress;
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow":
					case "Node_MULTIEDIT_DOSBox_ShowDOSBoxConsoleWindow":
					CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked = Remember_showConsoleWindow;
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs":
					case "Node_MULTIEDIT_DOSBox_DoNotCloseDOSBoxConsoleWhenErrorOccurs":
					CheckBox_PROFILE_SDL_waitonerror.Checked = Remember_waitonerror;
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityActive":
					case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityActive":
					// The active and minimized priority bars have separate nodes, and each is cast
					// to int like the other TrackBars.
					TrackBar_PROFILE_SDL_priority_active.Value = (int)Remember_priorityACTIVE;
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized":
					case "Node_MULTIEDIT_DOSBox_DOSBoxPriorityMinimized":
					TrackBar_PROFILE_SDL_priority_minimized.Value = (int)Remember_priorityMINIMIZED;
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_DOSBoxLanuage":
					case "Node_MULTIEDIT_DOSBox_DOSBoxLanuage":
					// The DOSBox language is selected by the first list entry starting with the
					// remembered text, or cleared if none matches.
					ComboBox_PROFILE_DOSBOX_language.SelectedIndex = ComboBox_PROFILE_DOSBOX_language.FindString(Remember_language);
					break;
					#endregion

					#region case "Node_MULTIEDIT_DOSBox_DOSBoxCaptureFolder":
					case "Node_MULTIEDIT_DOSBox_DOSBoxCaptureFolder":
					// Only an exact empty string takes this branch. A null Remember_captures is
					// not equal to string.Empty and goes to the else branch instead.
					if (Remember_captures == string.Empty) {
						// For an empty remembered folder, a default path is built from
						// CapturesDirectory, a backslash and the file name taken from column 1 of
						// the main list. The file extension is then stripped, and the result is
						// passed through MakePathRelativeOrFull_To_ApplicationDirectory.
						TextBox_PROFILE_DOSBOX_captures.Text = MakePathRelativeOrFull_To_ApplicationDirectory(GetFileNamePathWithoutFileNameExtension(CapturesDirectory + @"\" + GetGconFileNameFrom_MAIN_LIST_Column1()));
					}
					else {
						// A non-empty remembered folder is shown exactly as stored.
						TextBox_PROFILE_DOSBOX_captures.Text = Remember_captures;
					}
					break;
					#endregion

					#region case "Node_MULTIEDIT_Drives":
					case "Node_MULTIEDIT_Drives":

					// AskMeOnErrorOrADecisionIsNeeded is cleared only while the current drive list
					// is emptied. It is set back to true right after.
					AskMeOnErrorOrADecisionIsNeeded = false;

					// Each pass selects the first item and calls the remove routine. The loop ends
					// only once the list's Count reaches 0.
					while (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0) {
						ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[0].Selected = true;
						ListView_PROFILE_DRIVES_ListOfMountedDrives_RemoveItemFromList();
					}

					// The flag is restored before the remembered drives are added back, so the add
					// steps run with it set to true.
					AskMeOnErrorOrADecisionIsNeeded = true;

					// Remember_mount holds ListViewItem objects. They are added back one by one,
					// and the drive-letter choices are updated after each one.
					foreach (ListViewItem Remember_mountTEMP in Remember_mount) {

						// Any exception thrown by Add is swallowed, for example when the item
						// already belongs to a ListView. The drive-letter steps below still run
						// for that item.
						try {
							ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Add(Remember_mountTEMP);
						}
						catch {
						}

						// All four drive-letter combos select the entry that starts with the
						// mounted item's Text. A combo with no match gets -1.
						ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = ComboBox_DRIVES_CDROM_DriveLetter.FindString(Remember_mountTEMP.Text);
						ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = ComboBox_DRIVES_FLOPPY_DriveLetter.FindString(Remember_mountTEMP.Text);
						ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = ComboBox_DRIVES_IMAGEFILE_DriveLetter.FindString(Remember_mountTEMP.Text);
						ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = ComboBox_DRIVES_HARDDRIVE_DriveLetter.FindString(Remember_mountTEMP.Text);

						// Each combo's Tag keeps the index just selected, including -1 when there
						// was no match.
						ComboBox_DRIVES_CDROM_DriveLetter.Tag = ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex;
						ComboBox_DRIVES_FLOPPY_DriveLetter.Tag = ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex;
						ComboBox_DRIVES_IMAGEFILE_DriveLetter.Tag = ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex;
						ComboBox_DRIVES_HARDDRIVE_DriveLetter.Tag = ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex;

						// TempMyComboBox is the hard-drive combo. Its selected letter is the one
						// taken out of all four lists.
						myComboBox TempMyComboBox = ComboBox_DRIVES_HARDDRIVE_DriveLetter;
						ComboBox combobox1 = ComboBox_DRIVES_CDROM_DriveLetter;
						ComboBox combobox2 = ComboBox_DRIVES_FLOPPY_DriveLetter;
						ComboBox combobox3 = ComboBox_DRIVES_IMAGEFILE_DriveLetter;
						// The letter is removed from the CD-ROM, floppy and image-file combos
						// first. Each call reads TempMyComboBox.SelectedItem before removing
						// anything.
						combobox1.Items.Remove(TempMyComboBox.SelectedItem);
						combobox2.Items.Remove(TempMyComboBox.SelectedItem);
						combobox3.Items.Remove(TempMyComboBox.SelectedItem);
						// The hard-drive combo loses the letter from its own list last, after the
						// other three removals have already used its selected item.
						ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Remove(TempMyComboBox.SelectedItem);

						// Drives_UpdateDriveLetters runs once per restored drive, after that
						// drive's letter has been removed from the four lists.
						Drives_UpdateDriveLetters();
					}
					break;
					#endregion

					#region case "Node_MULTIEDIT_Autoexec_DOSVariables":
					case "Node_MULTIEDIT_Autoexec_DOSVariables":
					// Each of the three autoexec sections has its own node and is copied as plain
					// text.
					TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text = Remember_Autoexec_DOSVariables;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Autoexec_Autoexec":
					case "Node_MULTIEDIT_Autoexec_Autoexec":
					TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Text = Remember_Autoexec;
					break;
					#endregion

					#region case "Node_MULTIEDIT_Autoexec_Finally":
					case "Node_MULTIEDIT_Autoexec_Finally":
					// The closing autoexec section is restored from Remember_Autoexec_Finally into
					// the "at the end" text box.
					TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text = Remember_Autoexec_Finally;
					break;
					#endregion

				}

			}

		}

		#endregion

	}

	#endregion FormsMain

}
