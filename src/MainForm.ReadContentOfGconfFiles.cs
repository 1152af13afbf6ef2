/*
 * Fills the profile editor from one profile or template file. ReadContentOfGconfFiles reads the
 * file line by line, sends each key's value to its controls and hands the multi-word values to
 * helpers: ReadContentOfGconfFiles_Cycles for cycles and ReadContentOfGconfFiles_Serial for each
 * serial port. Every list choice goes through ReadContentOfGconfFiles_SelectItem, which matches an
 * item's exact text. After the loop, the gathered multi-line texts are written, each with its undo
 * history restarted: the comment and custom-parameter arrays are set directly, and the three
 * autoexec boxes go through ReadContentOfGconfFiles_Autoexec with their own undo fields passed by
 * reference. The mount entries are handed last to the drive reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        /// <summary>
        /// Loads a profile or template, as SaveGconf writes it, into the profile editor. Each
        /// key=value line sets its controls; the repeated keys (Comment, customDOSBoxParameters,
        /// the three autoexec parts and mount) are gathered and set at the end, so keys that are
        /// missing clear their boxes and the drive list. The profile file name is taken from the
        /// selected list row, so reading a template never renames the profile it is read into.
        /// </summary>
        private void ReadContentOfGconfFiles(string gconFileWithPath)
        {
            // Each list gathers its key's values in file order, one entry per line, and they are
            // joined with Environment.NewLine after the loop; with no such line the box gets an
            // empty text.
            var comment = new List<string>();
            var customParameters = new List<string>();
            var autoexecStart = new List<string>();
            var autoexec = new List<string>();
            var autoexecFinally = new List<string>();
            var mounts = new List<string>();
            // A priority word's index in these arrays is its slider position, so "higher,pause"
            // puts the active slider at 3 and the minimized one at 0.
            string[] priorityActive = { "lowest", "lower", "normal", "higher", "highest" };
            string[] priorityMinimized = { "pause", "lowest", "lower", "normal", "higher", "highest" };
            // The core slider position is the word's index here: "dynamic" gives 2.
            string[] cores = { "auto", "normal", "dynamic", "simple" };
            // Index of the version word in the Windows compatibility list; a word not found gives
            // -1, which Math.Max turns into 0, the "default" item.
            string[] windowsVersions = { "default", "WIN95", "WIN98", "NT4SP5", "WIN2000" };

            // UTF-8 when FileIsEncodedInUTF8 says so, otherwise the runtime's Encoding.Default;
            // the same test is used when a text file is inserted into an autoexec box.
            Encoding encoding = FileIsEncodedInUTF8(gconFileWithPath) ? Encoding.UTF8 : Encoding.Default;
            foreach (string line in File.ReadAllLines(gconFileWithPath, encoding))
            {
                // Section headers such as "[sdl]" and blank lines have no "=" and are skipped; a
                // line starting with "=" gives an empty key, which matches no case.
                int equals = line.IndexOf('=');
                if (equals < 0)
                {
                    continue;
                }
                // Only the first "=" splits the line, so an autoexec line such as "SET PATH=Z:\"
                // keeps its own "=" in the value. The value is not trimmed, so it must follow the
                // "=" directly.
                string value = line.Substring(equals + 1);
                // Split at single spaces, so two spaces in a row give an empty word; the cycles,
                // serial, ipxnet, keyb and wincompatibility cases read these words.
                string[] words = value.Split(' ');
                // The key is trimmed and lower-cased before matching, so "FullScreen =" matches
                // "fullscreen"; keys with no case here are ignored.
                switch (line.Substring(0, equals).Trim().ToLower())
                {
                    // [sdl]
                    case "fullscreen":
                        // Only the exact lower-case "true" ticks a box; "True", "1" or an empty
                        // value untick it.
                        CheckBox_PROFILE_SDL_fullscreen.Checked = value == "true";
                        break;
                    case "fulldouble":
                        CheckBox_PROFILE_SDL_fulldouble.Checked = value == "true";
                        break;
                    case "fullresolution":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SDL_fullresolution, value);
                        break;
                    case "windowresolution":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SDL_windowresolution, value);
                        break;
                    case "output":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SDL_output, value);
                        break;
                    case "autolock":
                        CheckBox_PROFILE_SDL_autolock.Checked = value == "true";
                        break;
                    case "sensitivity":
                        // Values above the slider's range raise its maximum, as the maximum box does.
                        if (Convert.ToInt32(value) > TrackBar_PROFILE_SDL_sensitivity.Maximum)
                        {
                            // Setting the maximum box first lets the slider take a value above its
                            // old maximum, e.g. 150 when the maximum was 100.
                            NumericUpDown_PROFILE_SDL_max_sensitivity.Value = Convert.ToDecimal(value);
                        }
                        TrackBar_PROFILE_SDL_sensitivity.Value = Convert.ToInt32(value);
                        // Setting Value in code does not raise the TrackBar's Scroll event, so the
                        // handler is called directly to bring the controls that follow the slider
                        // up to date.
                        TrackBar_PROFILE_SDL_sensitivity_Scroll(null, null);
                        break;
                    case "waitonerror":
                        CheckBox_PROFILE_SDL_waitonerror.Checked = value == "true";
                        break;
                    case "priority":
                        // The same word sits one step higher on the minimized slider, which starts at "pause".
                        TrackBar_PROFILE_SDL_priority_active.Value = Array.IndexOf(priorityActive, value.Split(',')[0]);
                        // The second word after the comma is read on the minimized slider's own
                        // scale: "higher,normal" gives 3 on both sliders. A value with no comma
                        // has no second part.
                        TrackBar_PROFILE_SDL_priority_minimized.Value = Array.IndexOf(priorityMinimized, value.Split(',')[1]);
                        // As for sensitivity, the Scroll handlers are called directly because
                        // setting Value in code does not raise them.
                        TrackBar_PROFILE_SDL_priority_active_Scroll(null, null);
                        TrackBar_PROFILE_SDL_priority_minimized_Scroll(null, null);
                        break;
                    case "mapperfile":
                        // Any non-empty path ticks the box; the text box always takes the value,
                        // so an empty value also empties it.
                        CheckBox_PROFILE_SDL_mapperfile.Checked = value != string.Empty;
                        TextBox_PROFILE_SDL_mapperfile.Text = value;
                        break;
                    case "usescancodes":
                        CheckBox_PROFILE_SDL_usescancodes.Checked = value == "true";
                        break;

                    // [dosbox]
                    case "language":
                        // Empty is the "default" item; otherwise the file name without folder and ".lng".
                        if (value == string.Empty)
                        {
                            ComboBox_PROFILE_DOSBOX_language.SelectedIndex = 0;
                        }
                        else
                        {
                            // A value such as "lang\german.lng" is looked up as "german" among the
                            // list's items.
                            ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_DOSBOX_language, GetFileNamePathWithoutFileNameExtension(GetFileNameFromPath(value)));
                        }
                        break;
                    case "machine":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_DOSBOX_machine, value);
                        break;
                    case "captures":
                        TextBox_PROFILE_DOSBOX_captures.Text = value;
                        break;
                    case "memsize":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_DOSBOX_memsize, value);
                        break;

                    // [render]
                    case "frameskip":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_RENDER_frameskip, value);
                        break;
                    case "aspect":
                        CheckBox_PROFILE_RENDER_aspect.Checked = value == "true";
                        break;
                    case "scaler":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_RENDER_scaler, value);
                        break;

                    // [cpu]
                    case "core":
                        // A word not in the cores array gives -1 here.
                        TrackBar_PROFILE_CPU_core.Value = Array.IndexOf(cores, value);
                        break;
                    case "cputype":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_CPU_cputype, value);
                        break;
                    case "cycles":
                        // The whole value, split at spaces, goes to the cycles reader, e.g. "auto
                        // 3000 limit 20000" as four words.
                        ReadContentOfGconfFiles_Cycles(words);
                        break;
                    case "cycleup":
                        // The cycle step boxes take the number as written, e.g. "10" gives 10; a
                        // value outside the box's Minimum and Maximum is refused by the
                        // NumericUpDown.
                        NumericUpDown_PROFILE_CPU_cycleUP.Value = Convert.ToDecimal(value);
                        break;
                    case "cycledown":
                        NumericUpDown_PROFILE_CPU_cycleDOWN.Value = Convert.ToDecimal(value);
                        break;

                    // [mixer]: the box means "sound on"
                    case "nosound":
                        // So "nosound=false" ticks the box and "nosound=true" unticks it.
                        CheckBox_PROFILE_MIXER_nosound.Checked = value == "false";
                        break;
                    case "rate":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_MIXER_rate, value);
                        break;
                    case "blocksize":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_MIXER_blocksize, value);
                        break;
                    case "prebuffer":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_MIXER_prebuffer, value);
                        break;

                    // [midi]: "none" unticks the device box and leaves the list as it is
                    case "mpu401":
                        CheckBox_PROFILE_MIDI_mpu401_none.Checked = value != "none";
                        if (value != "none")
                        {
                            // A value not among the items leaves the list with no selection (see
                            // ReadContentOfGconfFiles_SelectItem).
                            ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_MIDI_mpu401, value);
                        }
                        break;
                    case "mididevice":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_MIDI_device, value);
                        break;
                    case "midiconfig":
                        TextBox_PROFILE_MIDI_config.Text = value;
                        break;

                    // [sblaster]
                    case "sbtype":
                        // As for mpu401: the box is ticked for any type but "none", and only then
                        // is the list set.
                        CheckBox_PROFILE_SBLASTER_sbtype_none.Checked = value != "none";
                        if (value != "none")
                        {
                            ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_sbtype, value);
                        }
                        break;
                    case "sbbase":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_sbbase, value);
                        break;
                    case "irq":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_irq, value);
                        break;
                    case "dma":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_dma, value);
                        break;
                    case "hdma":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_hdma, value);
                        break;
                    case "mixer":
                        CheckBox_PROFILE_SBLASTER_mixer.Checked = value == "true";
                        break;
                    case "oplmode":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_oplmode, value);
                        break;
                    case "oplemu":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_oplemu, value);
                        break;
                    case "oplrate":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SBLASTER_oplrate, value);
                        break;

                    // [gus]
                    case "gus":
                        CheckBox_PROFILE_GUS_gus.Checked = value == "true";
                        break;
                    case "gusrate":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_GUS_gusrate, value);
                        break;
                    case "gusbase":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_GUS_gusbase, value);
                        break;
                    case "gusirq":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_GUS_irq, value);
                        break;
                    case "gusdma":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_GUS_dma, value);
                        break;
                    case "ultradir":
                        TextBox_PROFILE_GUS_ultradir.Text = value;
                        break;

                    // [speaker]: ticking Tandy ticks its "auto" box, so "on" unticks it afterwards
                    case "pcspeaker":
                        CheckBox_PROFILE_SPEAKER_pcspeaker.Checked = value == "true";
                        break;
                    case "pcrate":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SPEAKER_pcrate, value);
                        break;
                    case "tandy":
                        CheckBox_PROFILE_SPEAKER_tandy.Checked = value != "off";
                        if (value != "off")
                        {
                            // "auto" ticks the auto box and "on" unticks it; "off" unticks Tandy
                            // and leaves the auto box as it was.
                            CheckBox_PROFILE_SPEAKER_tandy_auto.Checked = value == "auto";
                        }
                        break;
                    case "tandyrate":
                        ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_SPEAKER_tandyrate, value);
                        break;
                    case "disney":
                        CheckBox_PROFILE_SPEAKER_disney.Checked = value == "true";
                        break;

                    // [joystick]
                    case "joysticktype":
                        // Same pattern as mpu401 and sbtype: "none" unticks the box and keeps the
                        // last chosen type in the list.
                        CheckBox_PROFILE_JOYSTICK_joysticktype_none.Checked = value != "none";
                        if (value != "none")
                        {
                            ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_JOYSTICK_joystictype, value);
                        }
                        break;
                    case "timed":
                        CheckBox_PROFILE_JOYSTICK_timed.Checked = value == "true";
                        break;
                    case "autofire":
                        CheckBox_PROFILE_JOYSTICK_autofire.Checked = value == "true";
                        break;
                    case "swap34":
                        CheckBox_PROFILE_JOYSTICK_swap34.Checked = value == "true";
                        break;
                    case "buttonwrap":
                        CheckBox_PROFILE_JOYSTICK_buttonwrap.Checked = value == "true";
                        break;

                    // [serial]
                    case "serial1":
                        // The four serial ports share one reader; each case passes its own port's
                        // controls, in the order the reader's parameters expect.
                        ReadContentOfGconfFiles_Serial(words, CheckBox_PROFILE_SERIAL1_serial1_disabled, ComboBox_PROFILE_SERIAL1_serial1, ComboBox_PROFILE_SERIAL1_irq, CheckBox_PROFILE_SERIAL1_modem_listentoconnections, NumericUpDown_PROFILE_SERIAL1_modem_listenport,
                            NumericUpDown_PROFILE_SERIAL1_nullmodem_port, RadioButton_PROFILE_SERIAL1_nullmodem_server, RadioButton_PROFILE_SERIAL1_nullmodem_server_name, TextBox_PROFILE_SERIAL1_nullmodem_server, NumericUpDown_PROFILE_SERIAL1_nullmodem_RXdelay, NumericUpDown_PROFILE_SERIAL1_nullmodem_TXdelay,
                            CheckBox_PROFILE_SERIAL1_nullmodem_transparent, CheckBox_PROFILE_SERIAL1_nullmodem_telnet, CheckBox_PROFILE_SERIAL1_nullmodem_usedtr, CheckBox_PROFILE_SERIAL1_nullmodem_inhsocket, ComboBox_PROFILE_SERIAL1_directserial_realport, NumericUpDown_PROFILE_SERIAL1_directserial_RXdelay);
                        break;
                    case "serial2":
                        ReadContentOfGconfFiles_Serial(words, CheckBox_PROFILE_SERIAL2_serial2_disabled, ComboBox_PROFILE_SERIAL2_serial2, ComboBox_PROFILE_SERIAL2_irq, CheckBox_PROFILE_SERIAL2_modem_listentoconnections, NumericUpDown_PROFILE_SERIAL2_modem_listenport,
                            NumericUpDown_PROFILE_SERIAL2_nullmodem_port, RadioButton_PROFILE_SERIAL2_nullmodem_server, RadioButton_PROFILE_SERIAL2_nullmodem_server_name, TextBox_PROFILE_SERIAL2_nullmodem_server, NumericUpDown_PROFILE_SERIAL2_nullmodem_RXdelay, NumericUpDown_PROFILE_SERIAL2_nullmodem_TXdelay,
                            CheckBox_PROFILE_SERIAL2_nullmodem_transparent, CheckBox_PROFILE_SERIAL2_nullmodem_telnet, CheckBox_PROFILE_SERIAL2_nullmodem_usedtr, CheckBox_PROFILE_SERIAL2_nullmodem_inhsocket, ComboBox_PROFILE_SERIAL2_directserial_realport, NumericUpDown_PROFILE_SERIAL2_directserial_RXdelay);
                        break;
                    case "serial3":
                        ReadContentOfGconfFiles_Serial(words, CheckBox_PROFILE_SERIAL3_serial3_disabled, ComboBox_PROFILE_SERIAL3_serial3, ComboBox_PROFILE_SERIAL3_irq, CheckBox_PROFILE_SERIAL3_modem_listentoconnections, NumericUpDown_PROFILE_SERIAL3_modem_listenport,
                            NumericUpDown_PROFILE_SERIAL3_nullmodem_port, RadioButton_PROFILE_SERIAL3_nullmodem_server, RadioButton_PROFILE_SERIAL3_nullmodem_server_name, TextBox_PROFILE_SERIAL3_nullmodem_server, NumericUpDown_PROFILE_SERIAL3_nullmodem_RXdelay, NumericUpDown_PROFILE_SERIAL3_nullmodem_TXdelay,
                            CheckBox_PROFILE_SERIAL3_nullmodem_transparent, CheckBox_PROFILE_SERIAL3_nullmodem_telnet, CheckBox_PROFILE_SERIAL3_nullmodem_usedtr, CheckBox_PROFILE_SERIAL3_nullmodem_inhsocket, ComboBox_PROFILE_SERIAL3_directserial_realport, NumericUpDown_PROFILE_SERIAL3_directserial_RXdelay);
                        break;
                    case "serial4":
                        ReadContentOfGconfFiles_Serial(words, CheckBox_PROFILE_SERIAL4_serial4_disabled, ComboBox_PROFILE_SERIAL4_serial4, ComboBox_PROFILE_SERIAL4_irq, CheckBox_PROFILE_SERIAL4_modem_listentoconnections, NumericUpDown_PROFILE_SERIAL4_modem_listenport,
                            NumericUpDown_PROFILE_SERIAL4_nullmodem_port, RadioButton_PROFILE_SERIAL4_nullmodem_server, RadioButton_PROFILE_SERIAL4_nullmodem_server_name, TextBox_PROFILE_SERIAL4_nullmodem_server, NumericUpDown_PROFILE_SERIAL4_nullmodem_RXdelay, NumericUpDown_PROFILE_SERIAL4_nullmodem_TXdelay,
                            CheckBox_PROFILE_SERIAL4_nullmodem_transparent, CheckBox_PROFILE_SERIAL4_nullmodem_telnet, CheckBox_PROFILE_SERIAL4_nullmodem_usedtr, CheckBox_PROFILE_SERIAL4_nullmodem_inhsocket, ComboBox_PROFILE_SERIAL4_directserial_realport, NumericUpDown_PROFILE_SERIAL4_directserial_RXdelay);
                        break;

                    // [dos]
                    case "xms":
                        CheckBox_PROFILE_DOS_xms.Checked = value == "true";
                        break;
                    case "ems":
                        CheckBox_PROFILE_DOS_ems.Checked = value == "true";
                        break;
                    case "umb":
                        CheckBox_PROFILE_DOS_umb.Checked = value == "true";
                        break;
                    case "keyboardlayout":
                        // The layout code is the Value of a list item, not its text.
                        foreach (ComboboxItem item in ComboBox_PROFILE_DOS_keyboardlayout.Items)
                        {
                            // Only the item's Value is lower-cased, so the file's code must be
                            // lower case to match. The loop does not stop at a match, so the last
                            // matching item is the one selected.
                            if (Convert.ToString(item.Value).ToLower() == value)
                            {
                                ComboBox_PROFILE_DOS_keyboardlayout.SelectedItem = item;
                            }
                        }
                        break;

                    // [ipx]
                    case "ipx":
                        CheckBox_PROFILE_IPX_ipx.Checked = value == "true";
                        break;

                    case "customdosboxparameters":
                        // Each customDOSBoxParameters line becomes one line of the custom
                        // parameters box.
                        customParameters.Add(value);
                        break;

                    // [autoexec]
                    case "autoexec_start":
                        // The three autoexec parts each collect their own lines: autoexec_start
                        // for the DOS variables box, autoexec for the main box, autoexec_finally
                        // for the "at the end" box.
                        autoexecStart.Add(value);
                        break;
                    case "autoexec":
                        autoexec.Add(value);
                        break;
                    case "autoexec_finally":
                        autoexecFinally.Add(value);
                        break;

                    // [more]
                    case "ipxnet":
                        // "IPXNET STARTSERVER <port>" or "IPXNET CONNECT <address> <port>"
                        CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked = value != string.Empty;
                        // words[0] is "IPXNET" and words[1] chooses the mode; an empty value
                        // unticks the box and leaves the mode and port as they were.
                        if (value != string.Empty)
                        {
                            if (words[1] == "CONNECT")
                            {
                                RadioButton_PROFILE_NETWORK_EstablishIpxConnection_CLIENT.Checked = true;
                                // The client address is the third word, e.g. "IPXNET CONNECT
                                // <address> 213" gives the address text and port 213.
                                TextBox_PROFILE_NETWORK_EstablishIpxConnection_CLIENTaddress.Text = words[2];
                            }
                            else
                            {
                                RadioButton_PROFILE_NETWORK_EstablishIpxConnection_SERVER.Checked = true;
                            }
                            // The port is always the last word, so "IPXNET STARTSERVER 213" gives
                            // 213 in server mode.
                            NumericUpDown_PROFILE_NETWORK_EstablishIpxConnection_Port.Value = Convert.ToDecimal(words[words.Length - 1]);
                        }
                        break;
                    case "keyb":
                        // "KEYB <layout> <code page>"; the layout is the one of keyboardlayout=.
                        CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked = value != string.Empty;
                        if (value != string.Empty)
                        {
                            // Only the code page, the last word, is read here: "KEYB sv 437"
                            // selects "437".
                            ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_DOS_codepage_code, words[words.Length - 1]);
                        }
                        break;
                    case "loadfix":
                        CheckBox_PROFILE_MEMORY_LoadFIX.Checked = value != string.Empty;
                        if (value != string.Empty)
                        {
                            // The value is the number itself, e.g. "64" gives 64; an empty value
                            // unticks the box and keeps the number it had.
                            NumericUpDown_PROFILE_MEMORY_LoadFIX.Value = Convert.ToDecimal(value);
                        }
                        break;
                    case "dos32a":
                        CheckBox_PROFILE_MEMORY_DOS32A.Checked = value == "true";
                        break;
                    case "closeonexit":
                        CheckBox_PROFILE_DOSBOX_CloseOnExit.Checked = value == "true";
                        break;
                    case "closeonexit_waitforakeypress":
                        CheckBox_PROFILE_DOSBOX_CloseOnExit_WaitForAKeyPress.Checked = value == "true";
                        break;
                    case "showconsolewindow":
                        CheckBox_PROFILE_DOSBOX_ShowConsoleWindow.Checked = value == "true";
                        break;
                    case "volumemaster_left":
                        // The volume sliders take the number as written; it has to lie within the
                        // slider's Minimum and Maximum, which the TrackBar enforces.
                        TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Value = Convert.ToInt32(value);
                        break;
                    case "volumemaster_right":
                        TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Value = Convert.ToInt32(value);
                        break;
                    case "volumedisney_left":
                        TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Value = Convert.ToInt32(value);
                        break;
                    case "volumedisney_right":
                        TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Value = Convert.ToInt32(value);
                        break;
                    case "volumespeaker_left":
                        TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Value = Convert.ToInt32(value);
                        break;
                    case "volumespeaker_right":
                        TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Value = Convert.ToInt32(value);
                        break;
                    case "volumegus_left":
                        TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Value = Convert.ToInt32(value);
                        break;
                    case "volumegus_right":
                        TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Value = Convert.ToInt32(value);
                        break;
                    case "volumesb_left":
                        TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Value = Convert.ToInt32(value);
                        break;
                    case "volumesb_right":
                        TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Value = Convert.ToInt32(value);
                        break;
                    case "volumempu401_left":
                        TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Value = Convert.ToInt32(value);
                        break;
                    case "volumempu401_right":
                        TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Value = Convert.ToInt32(value);
                        break;
                    case "volumecdaudio_left":
                        TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value = Convert.ToInt32(value);
                        break;
                    case "volumecdaudio_right":
                        TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = Convert.ToInt32(value);
                        break;
                    case "mount":
                        // Mount lines are kept in file order and read after the loop.
                        mounts.Add(value);
                        break;

                    // [profile]; OS= is the list's column 3, which the list reader fills
                    case "gamename":
                        // These values go straight into the program-file fields; when a template
                        // is read, the remembered program files are applied afterwards
                        // (PreparationToReadFromTemplate), so a template's values here do not
                        // last.
                        TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileNAME.Text = value;
                        break;
                    case "gamepath":
                        Label_PROFILE_PROFILESETUP_ProgramFiles_ProgramDirectory.Text = value;
                        break;
                    case "gameexe":
                        ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileNAME.Text = value;
                        break;
                    case "gamesetup":
                        ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileName.Text = value;
                        break;
                    case "gameuninstall":
                        ComboBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileName.Text = value;
                        break;
                    case "gameuninstall_runinwindows":
                        CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked = value == "true";
                        break;
                    case "gameparameters":
                        TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramExeFileParameters.Text = value;
                        break;
                    case "gamesetupparameters":
                        TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramSETUPFileParameters.Text = value;
                        break;
                    case "gameuninstallparameters":
                        TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALLFileParameters.Text = value;
                        break;
                    case "gameicon":
                        // The icon path is relative to the default game folder, the picture's to the application folder.
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Tag = value;
                        PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image = GetIconFromFile(MakePath_Full_FromPathRelativeTo_DefaultGameDirectory(value)).ToBitmap();
                        // The icon is shown in two places: the program-files page and the
                        // picture-and-icon page use the same image.
                        PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Icon.Image = PictureBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileICON.Image;
                        break;
                    case "gamepicture":
                        PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Tag = value;
                        // An empty value clears the picture instead of loading a file; the Tag
                        // takes the relative path either way.
                        PictureBox_PROFILE_PROFILESETUP_PictureAndIcon_Picture.Image = value == string.Empty ? null : GetPictureFromFile(MakePath_Full_FromPathRelativeTo_ApplicationDirectory(value));
                        break;
                    case "gamelanguage":
                        ComboBox_PROFILE_PROFILESETUP_Information_Language1.Text = value;
                        break;
                    case "gamelocation":
                        ComboBox_PROFILE_PROFILESETUP_Information_Location1.Text = value;
                        break;
                    case "genre":
                        ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Text = value;
                        break;
                    case "developer":
                        ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Text = value;
                        break;
                    case "publisher":
                        ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Text = value;
                        break;
                    case "year":
                        // The year is read as a number, e.g. "1994" gives 1994; it has to lie
                        // within the box's range.
                        NumericUpDown_PROFILE_PROFILESETUP_Information_Year.Value = Convert.ToDecimal(value);
                        break;
                    case "rating":
                        ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Text = value;
                        break;
                    case "www":
                        ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Text = value;
                        break;
                    case "comment":
                        // Each comment line is one line of the comment box, joined after the loop.
                        comment.Add(value);
                        break;
                    case "favorite":
                        CheckBox_PROFILE_PROFILESETUP_Information_Favourite.Checked = value == "true";
                        break;
                    case "readmefile":
                        TextBox_PROFILE_PROFILESETUP_ProgramFiles_ReadMeFile.Text = value;
                        break;
                    case "doscompatibility":
                        // The items carry a "DOS " prefix that the file leaves out; item 0 is "default".
                        if (value == "default")
                        {
                            // "default" has no "DOS " item, so it is chosen by index.
                            ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.SelectedIndex = 0;
                        }
                        else
                        {
                            // Any other value is looked up with the prefix added: a value X
                            // selects the item "DOS X".
                            ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS, "DOS " + value);
                        }
                        break;
                    case "wincompatibility":
                        // "<version> [256COLOR] [640X480] [DISABLETHEMES] [DISABLECICERO]"
                        ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.SelectedIndex = Math.Max(0, Array.IndexOf(windowsVersions, words[0]));
                        // "> 0" rather than ">= 0": index 0 holds the version, so only a flag
                        // after it counts. "WIN98 256COLOR" ticks this box; a flag left out
                        // unticks its box.
                        CheckBox_PROFILE_PROFILESETUP_Misc_Compatibility256Colors.Checked = Array.IndexOf(words, "256COLOR") > 0;
                        CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityRunIn640X480.Checked = Array.IndexOf(words, "640X480") > 0;
                        CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityDisableVisualThemes.Checked = Array.IndexOf(words, "DISABLETHEMES") > 0;
                        CheckBox_PROFILE_PROFILESETUP_Misc_CompatibilityTurnOffAdvancedTextServices.Checked = Array.IndexOf(words, "DISABLECICERO") > 0;
                        break;
                }
            }

            // The name comes from the selected row, with its extension removed: "Game.gcon" gives
            // "Game".
            TextBox_PROFILE_PROFILESETUP_ProgramFiles_ProfileFileNAME.Text = GetFileNamePathWithoutFileNameExtension(GetGconFileNameFrom_MAIN_LIST_Column1());
            // The text boxes' undo histories start again at the text read, which is not an edit.
            richTextBox_PROFILE_PROFILESETUP_Information_Comment.TextChanged -= TextBox_Comment_PROFILE_TextChanged;
            // Detached while the text is set, the handler adds no undo entry for the loaded text;
            // it is attached again so later edits are recorded.
            richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text = string.Join(Environment.NewLine, comment);
            richTextBox_PROFILE_PROFILESETUP_Information_Comment.TextChanged += TextBox_Comment_PROFILE_TextChanged;
            // The history restarts with one entry, the loaded text, and the redo list is emptied.
            Textbox_Comment_PROFILE_Undo = new[] { richTextBox_PROFILE_PROFILESETUP_Information_Comment.Text };
            Textbox_Comment_PROFILE_Redo = new string[0];
            richTextBox_PROFILE_CustomDosboxParameters.TextChanged -= TextBox_CustomDosboxParameters_TextChanged;
            // Same handling for the custom DOSBox parameters box: handler detached, text set,
            // handler attached, history of one entry.
            richTextBox_PROFILE_CustomDosboxParameters.Text = string.Join(Environment.NewLine, customParameters);
            richTextBox_PROFILE_CustomDosboxParameters.TextChanged += TextBox_CustomDosboxParameters_TextChanged;
            Textbox_CustomDosboxParameters_Undo = new[] { richTextBox_PROFILE_CustomDosboxParameters.Text };
            Textbox_CustomDosboxParameters_Redo = new string[0];
            // Each autoexec box passes its own flag, index and history by reference, so the helper
            // restarts that box's undo state itself.
            ReadContentOfGconfFiles_Autoexec(TextBox_PROFILE_DOSBOX_AUTOEXEC_DOSVariables, autoexecStart, ref UndoOrRedoIsUpdatingText_DosVariables, ref UndoIndex_DosVariables, ref UndoText_DosVariables);
            ReadContentOfGconfFiles_Autoexec(TextBox_PROFILE_DOSBOX_AUTOEXEC_Autoexec, autoexec, ref UndoOrRedoIsUpdatingText_Autoexec, ref UndoIndex_Autoexec, ref UndoText_Autoexec);
            ReadContentOfGconfFiles_Autoexec(TextBox_PROFILE_DOSBOX_AUTOEXEC_AtTheEnd, autoexecFinally, ref UndoOrRedoIsUpdatingText_AtTheEnd, ref UndoIndex_AtTheEnd, ref UndoText_AtTheEnd);
            // The mount reader stops at the first empty entry.
            mounts.Add(null);
            // Reading starts at entry 0; with no mount line the array is just { null }.
            ReadContentOfGconFiles_Mount(0, mounts.ToArray());
        }

        /// <summary>
        /// The flag is true only while the text is set, for whoever reads it during that change.
        /// The history then restarts: a new 54-slot array with the loaded text in slot 1, slot 0
        /// left null, and the index at 1.
        /// </summary>
        private void ReadContentOfGconfFiles_Autoexec(TextBox textBox, List<string> lines, ref bool undoOrRedoIsUpdatingText, ref int undoIndex, ref string[] undoText)
        {
            undoOrRedoIsUpdatingText = true;
            textBox.Text = string.Join(Environment.NewLine, lines);
            undoOrRedoIsUpdatingText = false;
            undoIndex = 1;
            undoText = new string[54];
            undoText[1] = textBox.Text;
        }

        /// <summary>
        /// FindStringExact matches an item's whole text, ignoring case, and returns -1 when no item
        /// matches; setting SelectedIndex to -1 leaves the list with no selection, so an unknown
        /// value clears the choice.
        /// </summary>
        private void ReadContentOfGconfFiles_SelectItem(ComboBox comboBox, string item)
        {
            comboBox.SelectedIndex = comboBox.FindStringExact(item);
        }

        /// <summary>
        /// "auto [start cycles] [percent%] limit value", "max [limit value] [percent%]" or a value.
        /// The advanced setup is ticked when anything follows auto or max. In max mode the start
        /// cycles only decide whether the limit is written: "none" when it is not.
        /// </summary>
        private void ReadContentOfGconfFiles_Cycles(string[] cycles)
        {
            // A plain value such as "3000" chooses the fixed-cycles mode and selects "3000" in the
            // value list; the advanced setup is left as it was.
            if (cycles[0] != "auto" && cycles[0] != "max")
            {
                RadioButton_PROFILE_CPU_value.Checked = true;
                ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_CPU_cycles_value, cycles[0]);
                return;
            }
            (cycles[0] == "auto" ? RadioButton_PROFILE_CPU_cycles_auto : RadioButton_PROFILE_CPU_cycles_max).Checked = true;
            // "auto" or "max" alone unticks the advanced setup and returns, leaving the advanced
            // fields as they were.
            CheckBox_PROFILE_CPU_AdvancedSetup.Checked = cycles.Length > 1;
            if (cycles.Length == 1)
            {
                return;
            }
            // In auto mode with no start-cycles word, the start list gets "none"; e.g. "auto limit
            // 20000" selects "none" there.
            string startCycles = "none";
            // The percentage is reset first, so a line without a "%" word shows 0.
            NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value = 0;
            for (int i = 1; i < cycles.Length; i++)
            {
                if (cycles[i] == "limit")
                {
                    // The word after "limit" is the limit itself; i is moved past it so it is not
                    // read again as start cycles.
                    i++;
                    ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_CPU_cycles_value, cycles[i]);
                    if (cycles[0] == "max")
                    {
                        // In max mode a limit means the start list is not set from this line; a
                        // plain word that comes after the limit sets startCycles again, so of the
                        // two the later one counts.
                        startCycles = null;
                    }
                }
                else if (cycles[i].EndsWith("%"))
                {
                    // "80%" gives 80.
                    NumericUpDown_PROFILE_CPU_PMStartPercentMAX.Value = Convert.ToDecimal(cycles[i].TrimEnd('%'));
                }
                else
                {
                    // Any other word is the start-cycles value: "auto 3000 50% limit 20000" gives
                    // start 3000, 50 percent and limit 20000.
                    startCycles = cycles[i];
                }
            }
            // "max 80%" reaches here with "none" and selects it; "max limit 50000" comes with
            // null.
            if (startCycles != null)
            {
                ReadContentOfGconfFiles_SelectItem(ComboBox_PROFILE_CPU_RMStartCycles, startCycles);
            }
            else if (Convert.ToString(ComboBox_PROFILE_CPU_RMStartCycles.SelectedItem) == "none")
            {
                // With null, a start list still showing "none" is emptied and any other choice is
                // kept.
                ComboBox_PROFILE_CPU_RMStartCycles.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// "disabled" or "type [name:value ...]"; the box means the port is in use. Options that
        /// the line leaves out are off ("none" for irq); rxdelay belongs to the type's own panel.
        /// </summary>
        private void ReadContentOfGconfFiles_Serial(string[] words, CheckBox inUse, ComboBox type, ComboBox irq, CheckBox listen, NumericUpDown listenPort,
            NumericUpDown port, RadioButton server, RadioButton client, TextBox serverName, NumericUpDown rxDelay, NumericUpDown txDelay,
            CheckBox transparent, CheckBox telnet, CheckBox useDtr, CheckBox inhSocket, ComboBox realPort, NumericUpDown directRxDelay)
        {
            // For "disabled" the box is unticked and the other controls keep what they showed.
            inUse.Checked = words[0] != "disabled";
            if (!inUse.Checked)
            {
                return;
            }
            // words[0] is the type, e.g. "nullmodem" in "nullmodem port:23 server:".
            ReadContentOfGconfFiles_SelectItem(type, words[0]);
            // Only irq, listen and the four flags are reset before the options are read; port, the
            // delays, the server name and the real port keep their earlier values when the line
            // leaves them out.
            ReadContentOfGconfFiles_SelectItem(irq, "none");
            listen.Checked = false;
            // The three flags first: unticking "transparent" while one of them is ticked ticks it again.
            telnet.Checked = false;
            useDtr.Checked = false;
            inhSocket.Checked = false;
            transparent.Checked = false;
            // The type word has no colon and is skipped, as is any other word without one.
            foreach (string word in words)
            {
                int colon = word.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                // The option is everything after the first colon: "listenport:5000" gives "5000".
                string option = word.Substring(colon + 1);
                switch (word.Substring(0, colon))
                {
                    case "irq":
                        ReadContentOfGconfFiles_SelectItem(irq, option);
                        break;
                    case "listenport":
                        listen.Checked = true;
                        // A listen port ticks listening; a line without it leaves listening
                        // unticked by the reset above.
                        listenPort.Value = Convert.ToDecimal(option);
                        break;
                    case "port":
                        port.Value = Convert.ToDecimal(option);
                        break;
                    case "server":
                        // An empty server is the server mode; a name is the client's.
                        (option == string.Empty ? server : client).Checked = true;
                        // The name box takes the option even when it is empty.
                        serverName.Text = option;
                        break;
                    // "directserial rxdelay:100" sets the direct-serial delay to 100; any other
                    // type sets the nullmodem delay.
                    case "rxdelay":
                        (words[0] == "directserial" ? directRxDelay : rxDelay).Value = Convert.ToDecimal(option);
                        break;
                    case "txdelay":
                        txDelay.Value = Convert.ToDecimal(option);
                        break;
                    case "transparent":
                        // The flags can only be ticked here; they were all unticked before the
                        // loop, so a flag left out of the line stays off.
                        transparent.Checked = true;
                        break;
                    case "telnet":
                        telnet.Checked = true;
                        break;
                    case "usedtr":
                        useDtr.Checked = true;
                        break;
                    case "inhsocket":
                        inhSocket.Checked = true;
                        break;
                    case "realport":
                        // As with irq, a real port not in the list leaves it with no selection.
                        ReadContentOfGconfFiles_SelectItem(realPort, option);
                        break;
                }
            }
        }
    }
}
