/*
 * Builds the full text of a sectioned key=value settings file from the current state of the
 * profile controls on the main form, and returns it as one string. The temporary file name
 * extension chooses the output shape. For .gcon, .wte and .dte the text is the application's own
 * profile format: paths stay relative to the application directory where possible, multi-line
 * boxes are stored as one prefixed key per line, and a [more] section is added along with the text
 * from SaveGcon_WINDOWS_ProfileSetup. For any other extension, paths are made full and the
 * [autoexec] block is assembled directly, with mount commands from SaveConf_Mounting. Sections are
 * emitted in a fixed order, each closed by a blank line, and two textboxes on the form are edited
 * along the way.
 */
#pragma warning disable 108

using System;
 using System.Windows.Forms;

 using System.Security.Principal;
 using Microsoft.VisualBasic;
 using Microsoft.VisualBasic.CompilerServices;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		
		/// <summary>
		/// ExeFileWithPath and ExeParameters are read only in the non-profile branch near the end,
		/// where they go to SaveConf_Mounting. TempFileNameExtension is compared
		/// case-insensitively, because it is lowercased before each test. The returned string is
		/// never null, since the first concatenation already turns the null start value into
		/// "[sdl]" plus a newline.
		/// </summary>
		private string SaveGcon_DOS(string ExeFileWithPath, string ExeParameters, string TempFileNameExtension)
		{
			// flag is never reassigned, so each later comparison "Checked == flag" is the same as
			// testing Checked itself.
			bool flag = true;
			string text = null;
			text = text + "[sdl]" + Environment.NewLine;
			// Boolean settings are written through Convert.ToString, which gives "True" or
			// "False", and then lowercased. A checked box therefore becomes "fullscreen=true" and
			// an unchecked one "fullscreen=false". The same pattern is used for every
			// checkbox-backed key below.
			text = text + "fullscreen=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SDL_fullscreen.Checked)) + Environment.NewLine;
			text = text + "fulldouble=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SDL_fulldouble.Checked)) + Environment.NewLine;
			// Combo box values are taken from SelectedItem. If nothing is selected,
			// Convert.ToString of null gives an empty string, so the key is written with no value,
			// for example "fullresolution=".
			text = text + "fullresolution=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SDL_fullresolution.SelectedItem)) + Environment.NewLine;
			text = text + "windowresolution=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SDL_windowresolution.SelectedItem)) + Environment.NewLine;
			text = text + "output=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SDL_output.SelectedItem)) + Environment.NewLine;
			text = text + "autolock=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SDL_autolock.Checked)) + Environment.NewLine;
			text = text + "sensitivity=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SDL_sensitivity.Value)) + Environment.NewLine;
			text = text + "waitonerror=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SDL_waitonerror.Checked)) + Environment.NewLine;
			// The priority value is two words joined by a comma: the first is taken from the
			// active-window slider and the second from the minimized-window slider. For example,
			// active 3 and minimized 0 give "priority=higher,pause".
			text += "priority=";
			// The active slider maps 0 to 4 onto lowest through highest. Any value outside that
			// range falls back to "higher".
			switch (TrackBar_PROFILE_SDL_priority_active.Value)
			{
			case 0:
				text += "lowest";
				break;
			case 1:
				text += "lower";
				break;
			case 2:
				text += "normal";
				break;
			case 3:
				text += "higher";
				break;
			case 4:
				text += "highest";
				break;
			default:
				text += "higher";
				break;
			}
			text += ",";
			// The minimized slider has one more step than the active one: 0 means "pause" and 1 to
			// 5 map to lowest through highest. Any value outside 0 to 5 falls back to "normal".
			switch (TrackBar_PROFILE_SDL_priority_minimized.Value)
			{
			case 0:
				text += "pause";
				break;
			case 1:
				text += "lowest";
				break;
			case 2:
				text += "lower";
				break;
			case 3:
				text += "normal";
				break;
			case 4:
				text += "higher";
				break;
			case 5:
				text += "highest";
				break;
			default:
				text += "normal";
				break;
			}
			text += Environment.NewLine;
			// An unchecked mapper box still writes the key, but with an empty value. When the box
			// is checked, profile extensions keep the path relative to the application directory
			// where possible, while every other extension gets a full path.
			if (CheckBox_PROFILE_SDL_mapperfile.Checked)
			{
				string text2 = Strings.LCase(TempFileNameExtension);
				if (Operators.CompareString(text2, ".gcon", false) == 0 || Operators.CompareString(text2, ".wte", false) == 0 || Operators.CompareString(text2, ".dte", false) == 0)
				{
					text = text + "mapperfile=" + MakePathRelativeOrFull_To_ApplicationDirectory(TextBox_PROFILE_SDL_mapperfile.Text) + Environment.NewLine;
				}
				else
				{
					text = text + "mapperfile=" + MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_SDL_mapperfile.Text) + Environment.NewLine;
				}
			}
			else
			{
				text = text + "mapperfile=" + Environment.NewLine;
			}
			text = text + "usescancodes=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SDL_usescancodes.Checked)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[dosbox]" + Environment.NewLine;
			// "default" in any letter case writes an empty language value. A selection ending in
			// ".lng" is written exactly as chosen. Any other name is treated as a bare name and
			// joined to DOSBoxDirectory; for example "german" becomes DOSBoxDirectory +
			// "\german.lng". The ".lng" test is case-sensitive, so "GERMAN.LNG" would get ".lng"
			// appended a second time.
			if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_DOSBOX_language.SelectedItem)), "default", false) != 0)
			{
				if (Operators.CompareString(Strings.Right(Convert.ToString(ComboBox_PROFILE_DOSBOX_language.SelectedItem), 4), ".lng", false) == 0)
				{
					text = string.Concat(checked(new string[]
					{
						text,
						"language=",
						Conversions.ToString(ComboBox_PROFILE_DOSBOX_language.SelectedItem),
						Environment.NewLine
					}));
				}
				else
				{
					text = string.Concat(checked(new string[]
					{
						text,
						"language=",
						DOSBoxDirectory,
						"\\",
						Conversions.ToString(ComboBox_PROFILE_DOSBOX_language.SelectedItem),
						".lng",
						Environment.NewLine
					}));
				}
			}
			else
			{
				text = text + "language=" + Environment.NewLine;
			}
			text = text + "machine=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_DOSBOX_machine.SelectedItem)) + Environment.NewLine;
			// This strips one trailing backslash from the captures textbox itself, not from a
			// copy, so the shortened path also shows in the form afterwards. Only one backslash is
			// removed; "C:\cap\\" becomes "C:\cap\".
			if (Operators.CompareString(Strings.Right(TextBox_PROFILE_DOSBOX_captures.Text, 1), "\\", false) == 0)
			{
				TextBox_PROFILE_DOSBOX_captures.Text = Strings.Left(TextBox_PROFILE_DOSBOX_captures.Text, checked(Strings.Len(TextBox_PROFILE_DOSBOX_captures.Text) - 1));
			}
			// text3 holds the lowercased extension. The same three-way extension test is repeated
			// here and again before the tail of the file, so all three branches choose the same
			// format for one call.
			string text3 = Strings.LCase(TempFileNameExtension);
			if (Operators.CompareString(text3, ".gcon", false) == 0 || Operators.CompareString(text3, ".wte", false) == 0 || Operators.CompareString(text3, ".dte", false) == 0)
			{
				text = text + "captures=" + MakePathRelativeOrFull_To_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text) + Environment.NewLine;
			}
			else
			{
				text = text + "captures=" + MakePath_Full_FromPathRelativeTo_ApplicationDirectory(TextBox_PROFILE_DOSBOX_captures.Text) + Environment.NewLine;
			}
			text = text + "memsize=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_DOSBOX_memsize.SelectedItem)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[render]" + Environment.NewLine;
			// frameskip is the only combo value in this section written without lowercasing.
			text = text + "frameskip=" + Convert.ToString(ComboBox_PROFILE_RENDER_frameskip.SelectedItem) + Environment.NewLine;
			text = text + "aspect=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_RENDER_aspect.Checked)) + Environment.NewLine;
			text = text + "scaler=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_RENDER_scaler.SelectedItem)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[cpu]" + Environment.NewLine;
			text += "core=";
			// The core slider maps 0 to auto, 1 to normal, 2 to dynamic and 3 to simple. Anything
			// else is written as auto.
			switch (TrackBar_PROFILE_CPU_core.Value)
			{
			case 0:
				text += "auto";
				break;
			case 1:
				text += "normal";
				break;
			case 2:
				text += "dynamic";
				break;
			case 3:
				text += "simple";
				break;
			default:
				text += "auto";
				break;
			}
			text += Environment.NewLine;
			text = text + "cputype=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_CPU_cputype.SelectedItem)) + Environment.NewLine;
			// The three cycle radio buttons are each tested on their own. Exactly one cycles line
			// is written only when exactly one of them is checked, and none is written if none is
			// checked.
			if (RadioButton_PROFILE_CPU_cycles_auto.Checked)
			{
				text += "cycles=auto";
				// With advanced setup on, the auto line grows in a fixed order: an optional
				// real-mode start value, an optional protected-mode percentage, and then a
				// mandatory limit. For example, a start item "3000", a percentage of 50 and a
				// limit item "20000" give "cycles=auto 3000 50% limit 20000". A start item of
				// "none" or a percentage of 0 drops that part.
				if (CheckBox_PROFILE_CPU_AdvancedSetup.Checked)
				{
					if (Operators.CompareString(Conversions.ToString(ComboBox_PROFILE_CPU_RMStartCycles.SelectedItem), "none", false) != 0)
					{
						text = text + " " + Strings.LCase(Convert.ToString(ComboBox_PROFILE_CPU_RMStartCycles.SelectedItem));
					}
					if (Convert.ToDouble(NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value) > 0.0)
					{
						text = text + " " + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value)) + "%";
					}
					text = text + " limit " + Strings.LCase(Convert.ToString(ComboBox_PROFILE_CPU_cycles_value.SelectedItem));
				}
				text += Environment.NewLine;
			}
			if (RadioButton_PROFILE_CPU_cycles_max.Checked)
			{
				text += "cycles=max";
				// In the max branch the "none" test on the start-cycles combo controls whether the
				// limit part is written. The percentage, when above zero, comes after the limit,
				// for example "cycles=max limit 20000 50%".
				if (CheckBox_PROFILE_CPU_AdvancedSetup.Checked)
				{
					if (Operators.CompareString(Conversions.ToString(ComboBox_PROFILE_CPU_RMStartCycles.SelectedItem), "none", false) != 0)
					{
						text = text + " limit " + Strings.LCase(Convert.ToString(ComboBox_PROFILE_CPU_cycles_value.SelectedItem));
					}
					if (Convert.ToDouble(NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value) > 0.0)
					{
						text = text + " " + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value)) + "%";
					}
				}
				text += Environment.NewLine;
			}
			if (RadioButton_PROFILE_CPU_value.Checked)
			{
				// A fixed cycle count is written straight from the value combo, for example
				// "cycles=20000". Advanced setup has no effect on this line.
				text = text + "cycles=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_CPU_cycles_value.SelectedItem)) + Environment.NewLine;
			}
			text = text + "cycleup=" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_CPU_cycleUP.Value)) + Environment.NewLine;
			text = text + "cycledown=" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_CPU_cycleDOWN.Value)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[mixer]" + Environment.NewLine;
			// The value written for nosound is the negation of the checkbox state, so a checked
			// box produces "nosound=false".
			text = text + "nosound=" + Strings.LCase(Convert.ToString(!CheckBox_PROFILE_MIXER_nosound.Checked)) + Environment.NewLine;
			text = text + "rate=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_MIXER_rate.SelectedItem)) + Environment.NewLine;
			text = text + "blocksize=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_MIXER_blocksize.SelectedItem)) + Environment.NewLine;
			text = text + "prebuffer=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_MIXER_prebuffer.SelectedItem)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[midi]" + Environment.NewLine;
			// When this checkbox is checked, the selected mpu401 mode is written; when it is
			// unchecked, "none" is forced. The sbtype checkbox below follows the same rule.
			if (CheckBox_PROFILE_MIDI_mpu401_none.Checked)
			{
				text = text + "mpu401=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_MIDI_mpu401.SelectedItem)) + Environment.NewLine;
			}
			else
			{
				text = text + "mpu401=none" + Environment.NewLine;
			}
			text = text + "mididevice=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_MIDI_device.SelectedItem)) + Environment.NewLine;
			// The midi config text is lowercased before it is written, whereas the ultradir path
			// in the [gus] section is written exactly as typed.
			text = text + "midiconfig=" + Strings.LCase(TextBox_PROFILE_MIDI_config.Text) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[sblaster]" + Environment.NewLine;
			if (CheckBox_PROFILE_SBLASTER_sbtype_none.Checked)
			{
				text = text + "sbtype=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_sbtype.SelectedItem)) + Environment.NewLine;
			}
			else
			{
				text = text + "sbtype=none" + Environment.NewLine;
			}
			text = text + "sbbase=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_sbbase.SelectedItem)) + Environment.NewLine;
			text = text + "irq=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_irq.SelectedItem)) + Environment.NewLine;
			text = text + "dma=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_dma.SelectedItem)) + Environment.NewLine;
			text = text + "hdma=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_hdma.SelectedItem)) + Environment.NewLine;
			text = text + "mixer=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SBLASTER_mixer.Checked)) + Environment.NewLine;
			text = text + "oplmode=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_oplmode.SelectedItem)) + Environment.NewLine;
			text = text + "oplemu=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_oplemu.SelectedItem)) + Environment.NewLine;
			text = text + "oplrate=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SBLASTER_oplrate.SelectedItem)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[gus]" + Environment.NewLine;
			text = text + "gus=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_GUS_gus.Checked)) + Environment.NewLine;
			text = text + "gusrate=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_GUS_gusrate.SelectedItem)) + Environment.NewLine;
			text = text + "gusbase=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_GUS_gusbase.SelectedItem)) + Environment.NewLine;
			text = text + "gusirq=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_GUS_irq.SelectedItem)) + Environment.NewLine;
			text = text + "gusdma=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_GUS_dma.SelectedItem)) + Environment.NewLine;
			text = text + "ultradir=" + TextBox_PROFILE_GUS_ultradir.Text + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[speaker]" + Environment.NewLine;
			text = text + "pcspeaker=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SPEAKER_pcspeaker.Checked)) + Environment.NewLine;
			text = text + "pcrate=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SPEAKER_pcrate.SelectedItem)) + Environment.NewLine;
			// tandy has three possible values: "off" when the main box is unchecked, and otherwise
			// "auto" or "on" depending on the auto box.
			if (CheckBox_PROFILE_SPEAKER_tandy.Checked)
			{
				if (CheckBox_PROFILE_SPEAKER_tandy_auto.Checked)
				{
					text = text + "tandy=auto" + Environment.NewLine;
				}
				else
				{
					text = text + "tandy=on" + Environment.NewLine;
				}
			}
			else
			{
				text = text + "tandy=off" + Environment.NewLine;
			}
			text = text + "tandyrate=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SPEAKER_tandyrate.SelectedItem)) + Environment.NewLine;
			text = text + "disney=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_SPEAKER_disney.Checked)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[joystick]" + Environment.NewLine;
			// joysticktype is written as "none" when its checkbox is unchecked, and as the
			// selected type when it is checked.
			if (!CheckBox_PROFILE_JOYSTICK_joysticktype_none.Checked)
			{
				text = text + "joysticktype=none" + Environment.NewLine;
			}
			else
			{
				text = text + "joysticktype=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_JOYSTICK_joystictype.SelectedItem)) + Environment.NewLine;
			}
			text = text + "timed=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_JOYSTICK_timed.Checked)) + Environment.NewLine;
			text = text + "autofire=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_JOYSTICK_autofire.Checked)) + Environment.NewLine;
			text = text + "swap34=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_JOYSTICK_swap34.Checked)) + Environment.NewLine;
			text = text + "buttonwrap=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_JOYSTICK_buttonwrap.Checked)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[serial]" + Environment.NewLine;
			// Each serial port line is "disabled" when its checkbox is unchecked. When the box is
			// checked, the line starts with the chosen type and is followed by space-separated
			// name:value options that depend on that type. A type outside dummy, modem, nullmodem
			// and directserial is written with no options.
			if (!CheckBox_PROFILE_SERIAL1_serial1_disabled.Checked)
			{
				text = text + "serial1=disabled" + Environment.NewLine;
			}
			else
			{
				text = text + "serial1=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_serial1.SelectedItem));
				// text2 is the lowercased port type and chooses which options follow. In every
				// known type, an irq option is added unless the irq combo reads "none".
				string text2 = Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_serial1.SelectedItem));
				if (Operators.CompareString(text2, "dummy", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem));
					}
				}
				else if (Operators.CompareString(text2, "modem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem));
					}
					if (CheckBox_PROFILE_SERIAL1_modem_listentoconnections.Checked)
					{
						text = text + " listenport:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL1_modem_listenport.Value));
					}
				}
				else if (Operators.CompareString(text2, "nullmodem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem));
					}
					// Nullmodem always writes port, server, rxdelay and txdelay. When the server
					// radio button is checked, "server:" is left empty; otherwise it carries the
					// host typed in the textbox. Example: "serial1=nullmodem irq:4 port:23 server:
					// rxdelay:100 txdelay:12 telnet:1".
					text = text + " port:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL1_nullmodem_port.Value));
					if (RadioButton_PROFILE_SERIAL1_nullmodem_server.Checked)
					{
						text += " server:";
					}
					else
					{
						text = text + " server:" + Strings.LCase(TextBox_PROFILE_SERIAL1_nullmodem_server.Text);
					}
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL1_nullmodem_RXdelay.Value));
					text = text + " txdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL1_nullmodem_TXdelay.Value));
					if (CheckBox_PROFILE_SERIAL1_nullmodem_transparent.Checked)
					{
						// Convert.ToByte(true) is 1, and these flags are only added when checked,
						// so each flag that appears always reads ":1" and an unchecked flag is
						// left out entirely.
						text = text + " transparent:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL1_nullmodem_transparent.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL1_nullmodem_telnet.Checked)
					{
						text = text + " telnet:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL1_nullmodem_telnet.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL1_nullmodem_usedtr.Checked)
					{
						text = text + " usedtr:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL1_nullmodem_usedtr.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL1_nullmodem_inhsocket.Checked)
					{
						text = text + " inhsocket:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL1_nullmodem_inhsocket.Checked)));
					}
				}
				else if (Operators.CompareString(text2, "directserial", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_irq.SelectedItem));
					}
					// Directserial writes the chosen real port and its own rxdelay. It has no
					// txdelay and no flags.
					text = text + " realport:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL1_directserial_realport.SelectedItem));
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL1_directserial_RXdelay.Value));
				}
				// The newline goes on only after every option, because all the parts above are
				// appended to the same line.
				text += Environment.NewLine;
			}
			// Serial ports 2, 3 and 4 repeat the serial1 logic exactly, each reading its own group
			// of controls.
			if (!CheckBox_PROFILE_SERIAL2_serial2_disabled.Checked)
			{
				text = text + "serial2=disabled" + Environment.NewLine;
			}
			else
			{
				text = text + "serial2=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_serial2.SelectedItem));
				string text2 = Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_serial2.SelectedItem));
				if (Operators.CompareString(text2, "dummy", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem));
					}
				}
				else if (Operators.CompareString(text2, "modem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem));
					}
					if (CheckBox_PROFILE_SERIAL2_modem_listentoconnections.Checked)
					{
						text = text + " listenport:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL2_modem_listenport.Value));
					}
				}
				else if (Operators.CompareString(text2, "nullmodem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem));
					}
					text = text + " port:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL2_nullmodem_port.Value));
					if (RadioButton_PROFILE_SERIAL2_nullmodem_server.Checked)
					{
						text += " server:";
					}
					else
					{
						text = text + " server:" + Strings.LCase(TextBox_PROFILE_SERIAL2_nullmodem_server.Text);
					}
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL2_nullmodem_RXdelay.Value));
					text = text + " txdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL2_nullmodem_TXdelay.Value));
					if (CheckBox_PROFILE_SERIAL2_nullmodem_transparent.Checked)
					{
						text = text + " transparent:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL2_nullmodem_transparent.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL2_nullmodem_telnet.Checked)
					{
						text = text + " telnet:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL2_nullmodem_telnet.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL2_nullmodem_usedtr.Checked)
					{
						text = text + " usedtr:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL2_nullmodem_usedtr.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL2_nullmodem_inhsocket.Checked)
					{
						text = text + " inhsocket:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL2_nullmodem_inhsocket.Checked)));
					}
				}
				else if (Operators.CompareString(text2, "directserial", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_irq.SelectedItem));
					}
					text = text + " realport:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL2_directserial_realport.SelectedItem));
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL2_directserial_RXdelay.Value));
				}
				text += Environment.NewLine;
			}
			if (!CheckBox_PROFILE_SERIAL3_serial3_disabled.Checked)
			{
				text = text + "serial3=disabled" + Environment.NewLine;
			}
			else
			{
				text = text + "serial3=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_serial3.SelectedItem));
				string text2 = Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_serial3.SelectedItem));
				if (Operators.CompareString(text2, "dummy", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem));
					}
				}
				else if (Operators.CompareString(text2, "modem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem));
					}
					if (CheckBox_PROFILE_SERIAL3_modem_listentoconnections.Checked)
					{
						text = text + " listenport:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL3_modem_listenport.Value));
					}
				}
				else if (Operators.CompareString(text2, "nullmodem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem));
					}
					text = text + " port:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL3_nullmodem_port.Value));
					if (RadioButton_PROFILE_SERIAL3_nullmodem_server.Checked)
					{
						text += " server:";
					}
					else
					{
						text = text + " server:" + Strings.LCase(TextBox_PROFILE_SERIAL3_nullmodem_server.Text);
					}
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL3_nullmodem_RXdelay.Value));
					text = text + " txdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL3_nullmodem_TXdelay.Value));
					if (CheckBox_PROFILE_SERIAL3_nullmodem_transparent.Checked)
					{
						text = text + " transparent:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL3_nullmodem_transparent.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL3_nullmodem_telnet.Checked)
					{
						text = text + " telnet:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL3_nullmodem_telnet.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL3_nullmodem_usedtr.Checked)
					{
						text = text + " usedtr:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL3_nullmodem_usedtr.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL3_nullmodem_inhsocket.Checked)
					{
						text = text + " inhsocket:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL3_nullmodem_inhsocket.Checked)));
					}
				}
				else if (Operators.CompareString(text2, "directserial", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_irq.SelectedItem));
					}
					text = text + " realport:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL3_directserial_realport.SelectedItem));
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL3_directserial_RXdelay.Value));
				}
				text += Environment.NewLine;
			}
			if (!CheckBox_PROFILE_SERIAL4_serial4_disabled.Checked)
			{
				text = text + "serial4=disabled" + Environment.NewLine;
			}
			else
			{
				text = text + "serial4=" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_serial4.SelectedItem));
				string text2 = Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_serial4.SelectedItem));
				if (Operators.CompareString(text2, "dummy", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem));
					}
				}
				else if (Operators.CompareString(text2, "modem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem));
					}
					if (CheckBox_PROFILE_SERIAL4_modem_listentoconnections.Checked)
					{
						text = text + " listenport:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL4_modem_listenport.Value));
					}
				}
				else if (Operators.CompareString(text2, "nullmodem", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem));
					}
					text = text + " port:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL4_nullmodem_port.Value));
					if (RadioButton_PROFILE_SERIAL4_nullmodem_server.Checked)
					{
						text += " server:";
					}
					else
					{
						text = text + " server:" + Strings.LCase(TextBox_PROFILE_SERIAL4_nullmodem_server.Text);
					}
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL4_nullmodem_RXdelay.Value));
					text = text + " txdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL4_nullmodem_TXdelay.Value));
					if (CheckBox_PROFILE_SERIAL4_nullmodem_transparent.Checked)
					{
						text = text + " transparent:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL4_nullmodem_transparent.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL4_nullmodem_telnet.Checked)
					{
						text = text + " telnet:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL4_nullmodem_telnet.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL4_nullmodem_usedtr.Checked)
					{
						text = text + " usedtr:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL4_nullmodem_usedtr.Checked)));
					}
					if (CheckBox_PROFILE_SERIAL4_nullmodem_inhsocket.Checked)
					{
						text = text + " inhsocket:" + Strings.LCase(Convert.ToString(Convert.ToByte(CheckBox_PROFILE_SERIAL4_nullmodem_inhsocket.Checked)));
					}
				}
				else if (Operators.CompareString(text2, "directserial", false) == 0)
				{
					if (Operators.CompareString(Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem)), "none", false) != 0)
					{
						text = text + " irq:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_irq.SelectedItem));
					}
					text = text + " realport:" + Strings.LCase(Convert.ToString(ComboBox_PROFILE_SERIAL4_directserial_realport.SelectedItem));
					text = text + " rxdelay:" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_SERIAL4_directserial_RXdelay.Value));
				}
				text += Environment.NewLine;
			}
			text += Environment.NewLine;
			text = text + "[dos]" + Environment.NewLine;
			text = text + "xms=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_DOS_xms.Checked)) + Environment.NewLine;
			text = text + "ems=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_DOS_ems.Checked)) + Environment.NewLine;
			text = text + "umb=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_DOS_umb.Checked)) + Environment.NewLine;
			// The keyboard layout item must be a ComboboxItem. Its Value is written, not its
			// display text; a selected item of any other type makes the cast return null and the
			// Value access throw.
			text = text + "keyboardlayout=" + Strings.LCase(Convert.ToString((ComboBox_PROFILE_DOS_keyboardlayout.SelectedItem as ComboboxItem).Value)) + Environment.NewLine;
			text += Environment.NewLine;
			text = text + "[ipx]" + Environment.NewLine;
			text = text + "ipx=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_IPX_ipx.Checked)) + Environment.NewLine;
			// text3 is recomputed from the same argument, so it gives the same profile/other
			// decision as the captures line above.
			text3 = Strings.LCase(TempFileNameExtension);
			if (Operators.CompareString(text3, ".gcon", false) == 0 || Operators.CompareString(text3, ".wte", false) == 0 || Operators.CompareString(text3, ".dte", false) == 0)
			{
				checked
				{
					// Everything in this branch runs in a checked context, so integer overflow in
					// the counters and index arithmetic throws instead of wrapping.
					int num = 0;
					text += Environment.NewLine;
					// Each line of the custom parameters box becomes its own
					// "customDOSBoxParameters=" entry, so line breaks survive a format that holds
					// one key per line. An empty box has an upper bound of -1, and the loop then
					// writes nothing.
					string[] lines = richTextBox_PROFILE_CustomDosboxParameters.Lines;
					num = 0;
					while (num <= lines.GetUpperBound(0))
					{
						text = text + "customDOSBoxParameters=" + lines[num] + Environment.NewLine;
						num++;
					}
					text += Environment.NewLine;
					// The [autoexec] block is stored as three prefixed key groups: autoexec_Start
					// for the variables box, autoexec for the main box, and autoexec_Finally for
					// the closing box. Their order here matches the order the boxes are read in.
					text = text + "[autoexec]" + Environment.NewLine;
					num = 0;
					lines = TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Lines;
					num = 0;
					while (num <= lines.GetUpperBound(0))
					{
						text = text + "autoexec_Start=" + lines[num] + Environment.NewLine;
						num++;
					}
					num = 0;
					lines = TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec.Lines;
					num = 0;
					while (num <= lines.GetUpperBound(0))
					{
						text = text + "autoexec=" + lines[num] + Environment.NewLine;
						num++;
					}
					num = 0;
					lines = TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Lines;
					num = 0;
					while (num <= lines.GetUpperBound(0))
					{
						text = text + "autoexec_Finally=" + lines[num] + Environment.NewLine;
						num++;
					}
					text += Environment.NewLine;
					text = text + "[more]" + Environment.NewLine;
					// An ipxnet command is written only when IPX is enabled and the connection box
					// is checked. In every other case the key is written empty.
					if (CheckBox_PROFILE_IPX_ipx.Checked && CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked)
					{
						// An empty client address is replaced in the form's own textbox with the
						// word "address". This happens before the server/client choice, so the
						// textbox is rewritten even in server mode.
						if (Operators.CompareString(TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text, string.Empty, false) == 0)
						{
							TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text = "address";
						}
						if (RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked)
						{
							if (RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked == flag)
							{
								// Server mode writes only the port, for example "ipxnet=IPXNET
								// STARTSERVER 213". Client mode writes the address first, for
								// example "ipxnet=IPXNET CONNECT host 213".
								text = text + "ipxnet=IPXNET STARTSERVER " + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_NETWORK_EstablishIpxConnection_Port.Value)) + Environment.NewLine;
							}
						}
						else
						{
							text = text + "ipxnet=IPXNET CONNECT " + Strings.LCase(TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text) + " " + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_NETWORK_EstablishIpxConnection_Port.Value)) + Environment.NewLine;
						}
					}
					else
					{
						text = text + "ipxnet=" + Environment.NewLine;
					}
					// When the checkbox is checked, the keyb line is built from the layout sign
					// label and the selected code page, for example "keyb=KEYB <sign> <codepage>",
					// both lowercased. When it is unchecked, an empty keyb key is written.
					if (!CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked)
					{
						text = text + "keyb=" + Environment.NewLine;
					}
					else if (CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked == flag)
					{
						text = text + "keyb=KEYB " + Strings.LCase(Label_PROFILE_DOS_keyboardlayout_sign.Text) + " " + Strings.LCase(Convert.ToString(ComboBox_PROFILE_DOS_codepage_code.SelectedItem)) + Environment.NewLine;
					}
					// loadfix carries a value only when its box is checked and the number is above
					// zero. Checked with 0, or unchecked, both write an empty key.
					if (!CheckBox_PROFILE_MEMORY_LoadFIX.Checked)
					{
						text = text + "loadfix=" + Environment.NewLine;
					}
					else if (CheckBox_PROFILE_MEMORY_LoadFIX.Checked == flag)
					{
						if (Convert.ToDouble(NumericUpDown_PROFILE_MEMORY_LoadFIX.Value) > 0.0)
						{
							text = text + "loadfix=" + Strings.LCase(Convert.ToString(NumericUpDown_PROFILE_MEMORY_LoadFIX.Value)) + Environment.NewLine;
						}
						else
						{
							text = text + "loadfix=" + Environment.NewLine;
						}
					}
					text = text + "dos32a=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_MEMORY_DOS32A.Checked)) + Environment.NewLine;
					text = text + "CloseOnExit=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked)) + Environment.NewLine;
					text = text + "closeOnExit_WaitForAKeyPress=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Checked)) + Environment.NewLine;
					text = text + "ShowConsoleWindow=" + Strings.LCase(Convert.ToString(CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked)) + Environment.NewLine;
					// Mixer volumes are raw slider positions, stored as separate left and right
					// keys for each sound source.
					text = text + "VolumeMaster_Left=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value)) + Environment.NewLine;
					text = text + "VolumeMaster_Right=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value)) + Environment.NewLine;
					text = text + "VolumeDisney_Left=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value)) + Environment.NewLine;
					text = text + "VolumeDisney_Right=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value)) + Environment.NewLine;
					text = text + "VolumeSpeaker_Left=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value)) + Environment.NewLine;
					text = text + "VolumeSpeaker_Right=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value)) + Environment.NewLine;
					text = text + "VolumeGUS_Left=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value)) + Environment.NewLine;
					text = text + "VolumeGUS_Right=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value)) + Environment.NewLine;
					text = text + "VolumeSB_Left=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value)) + Environment.NewLine;
					text = text + "VolumeSB_Right=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value)) + Environment.NewLine;
					text = text + "VolumeMPU401_Left=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value)) + Environment.NewLine;
					text = text + "VolumeMPU401_Right=" + Strings.LCase(Convert.ToString(TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value)) + Environment.NewLine;
					text = text + "volumeCDAUDIO_Left=" + Conversions.ToString(TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value) + Environment.NewLine;
					text = text + "volumeCDAUDIO_Right=" + Conversions.ToString(TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value) + Environment.NewLine;
					// Each mounted drive is stored in its item's Tag as one command line. With the
					// relative-paths option off, the Tag is copied unchanged; with it on, the Tag
					// is split into words and each path-like word is rewritten.
					if (ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count > 0)
					{
						byte b = 0;
						while ((int)b <= ListView_PROFILE_DRIVES_ListOfMountedDrives.Items.Count - 1)
						{
							if (CheckBox_OPTIONS_ApplicationPaths_MakeRelativePathsToGameDirectoryIfPossible.Checked == flag)
							{
								num = 0;
								// array starts with two slots and grows by one after each stored
								// word, so there is always a free slot at index num for the next
								// word.
								string[] array = new string[2];
								string text4 = Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[(int)b].Tag);
								bool flag2 = false;
								// A Tag that begins with "boot" starts in quoted mode, so the
								// first split is made at a double quote rather than at a space.
								if (Operators.CompareString(Strings.Left(Strings.LCase(text4), 4), "boot", false) == 0)
								{
									flag2 = true;
								}
								// This tokenizer splits on spaces but keeps a double-quoted part
								// whole, even when it contains spaces. Tracing c "C:\My Games" -t
								// cdrom: "c" is stored first and the quote turns on quoted mode.
								// The next pass finds nothing before the quote and skips it. The
								// following pass stores C:\My Games and skips its closing quote.
								// "-t" is split off next, and the final "cdrom" is taken after the
								// loop.
								while (Strings.InStr(text4, " ", CompareMethod.Binary) > 0)
								{
									if (!flag2)
									{
										if (Operators.CompareString(Strings.Left(text4, Strings.InStr(text4, " ", CompareMethod.Binary) - 1), string.Empty, false) != 0)
										{
											array[num] = Strings.Trim(Strings.Left(text4, Strings.InStr(text4, " ", CompareMethod.Binary) - 1));
											num++;
											Array.Resize<string>(ref array, num + 1);
										}
										// Everything up to and including the first space is
										// dropped and leading blanks are trimmed, so runs of
										// several spaces produce no empty words.
										text4 = Strings.LTrim(Strings.Right(text4, Strings.Len(text4) - Strings.InStr(text4, " ", CompareMethod.Binary)));
									}
									else if (Operators.CompareString(Strings.Left(text4, Strings.InStr(text4, "\"", CompareMethod.Binary) - 1), string.Empty, false) != 0)
									{
										array[num] = Strings.Trim(Strings.Left(text4, Strings.InStr(text4, "\"", CompareMethod.Binary) - 1));
										num++;
										Array.Resize<string>(ref array, num + 1);
										flag2 = false;
										text4 = Strings.LTrim(Strings.Right(text4, Strings.Len(text4) - Strings.InStr(text4, "\"", CompareMethod.Binary)));
									}
									else
									{
										text4 = Strings.LTrim(Strings.Right(text4, Strings.Len(text4) - Strings.InStr(text4, "\"", CompareMethod.Binary)));
									}
									// After each step, quoted mode is switched on if any double
									// quote is still left in the remaining text, and switched off
									// if none is.
									if (Strings.InStr(text4, "\"", CompareMethod.Binary) > 0)
									{
										flag2 = true;
									}
									else
									{
										flag2 = false;
									}
								}
								// The last word has no space after it, so it is stored here. Any
								// stray quote characters in it are removed.
								if (Operators.CompareString(Strings.Trim(text4), string.Empty, false) != 0)
								{
									array[num] = Strings.Trim(text4);
									array[num] = Strings.Replace(array[num], "\"", null, 1, -1, CompareMethod.Binary);
								}
								// The extra slot added here is not read by the loop below, which
								// stops at index num.
								Array.Resize<string>(ref array, num + 2);
								text += "mount=";
								byte b2 = 0;
								do
								{
									// A word counts as a path if its second character is ':' or it
									// starts with '\' or '/' (a Unix root). Such a word is made
									// relative to the default game directory where possible and
									// written in double quotes. Other words, such as the drive
									// letter or switches, are copied as they are.
									if (Operators.CompareString(Strings.Mid(array[(int)b2], 2, 1), ":", false) == 0 || Operators.CompareString(Strings.Left(array[(int)b2], 1), "\\", false) == 0 || Operators.CompareString(Strings.Left(array[(int)b2], 1), "/", false) == 0)
									{
										// The rewritten path is always wrapped in double quotes,
										// so paths containing spaces stay a single word when the
										// mount line is read back.
										text = text + Conversions.ToString('"') + MakePathRelativeOrFull_To_DefaultGameDirectory(array[(int)b2]) + "\" ";
									}
									else
									{
										text = text + array[(int)b2] + " ";
									}
									b2 += 1;
								}
								while ((int)b2 <= num);
								// Every word was followed by a space, so the one trailing space is
								// trimmed before the line ends. For the trace above the result is
								// mount=c "<path>" -t cdrom.
								text = Strings.RTrim(text);
								text += Environment.NewLine;
							}
							else
							{
								text = text + "mount=" + Convert.ToString(ListView_PROFILE_DRIVES_ListOfMountedDrives.Items[(int)b].Tag) + Environment.NewLine;
							}
							b += 1;
						}
					}
					text += Environment.NewLine;
					// The section text from SaveGcon_WINDOWS_ProfileSetup is added last, with the
					// lowercased extension passed through, so it always comes after the [more]
					// section.
					text = text + SaveGcon_WINDOWS_ProfileSetup(Strings.LCase(TempFileNameExtension)) + Environment.NewLine;
				}
			}
			else
			{
				text += Environment.NewLine;
				// For non-profile extensions the multi-line boxes are written as raw text rather
				// than as prefixed keys. The custom parameters land directly after the [ipx]
				// lines, under no header of their own.
				text = text + richTextBox_PROFILE_CustomDosboxParameters.Text + Environment.NewLine;
				text += Environment.NewLine;
				text = text + "[autoexec]" + Environment.NewLine;
				text = text + TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables.Text + Environment.NewLine;
				// The mount and launch lines returned by SaveConf_Mounting go between the
				// variables box and the closing box. They are appended as returned, with no line
				// break added here.
				text += SaveConf_Mounting(false, ExeFileWithPath, ExeParameters);
				text = text + TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd.Text + Environment.NewLine;
				// "@pause" is added only when the wait-for-key box is both enabled and checked. It
				// is written before EXIT, so the pause runs before the closing command.
				if (CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Enabled && CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Checked)
				{
					text = text + "@pause" + Environment.NewLine;
				}
				if (CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked)
				{
					text = text + "EXIT" + Environment.NewLine;
				}
			}
			return text;
		}
	}
}
