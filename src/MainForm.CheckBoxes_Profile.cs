/*
 * Keeps the profile editor's dependent controls in step with the check boxes and combo boxes that
 * govern them, by enabling or disabling settings, mirroring paired check boxes and rearranging the
 * drive-image layout. Most handlers read one box's Checked state and copy it onto the Enabled
 * property of the controls that belong to it. Six boxes have a twin with the _MAIN_WINDOW suffix,
 * and each side of a pair copies its state onto the other, while the main box also drives its
 * settings. The nosound handler sits above the device boxes: changing it sets each device box,
 * which then runs that device's own handler. The image-file layout method is shared with the
 * drive-letter handler and takes its decisions from the selector's Tag and selected item.
 */
using System;
using System.Windows.Forms;


namespace ValviLix
{
    public partial class MainForm : myForm
    {
        /// <summary>
        /// When the gus box changes, its state is copied to the main-window twin, and the rate,
        /// base, irq and dma selectors, the ultradir text box and button, and both GravisUltrasound
        /// mixer track bars are enabled only while it is checked. Setting the twin runs the twin's
        /// handler, which writes the same value back. A CheckBox raises CheckedChanged only when
        /// its state actually changes, so if both handlers are attached the exchange ends after one
        /// round trip instead of looping.
        /// </summary>
        private void CheckBox_PROFILE_GUS_gus_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_GUS_gus.Checked == false)
            {
                CheckBox_PROFILE_GUS_gus_MAIN_WINDOW.Checked = false;
                ComboBox_PROFILE_GUS_gusrate.Enabled = false;
                ComboBox_PROFILE_GUS_gusbase.Enabled = false;
                ComboBox_PROFILE_GUS_irq.Enabled = false;
                ComboBox_PROFILE_GUS_dma.Enabled = false;
                TextBox_PROFILE_GUS_ultradir.Enabled = false;
                Button_PROFILE_GUS_ultradir.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Enabled = false;
            }
            else
            {
                CheckBox_PROFILE_GUS_gus_MAIN_WINDOW.Checked = true;
                ComboBox_PROFILE_GUS_gusrate.Enabled = true;
                ComboBox_PROFILE_GUS_gusbase.Enabled = true;
                ComboBox_PROFILE_GUS_irq.Enabled = true;
                ComboBox_PROFILE_GUS_dma.Enabled = true;
                TextBox_PROFILE_GUS_ultradir.Enabled = true;
                Button_PROFILE_GUS_ultradir.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundLEFT.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_GravisUltrasoundRIGHT.Enabled = true;
            }
        }

        /// <summary>
        /// Pushes the main-window box's state onto the gus box, so toggling either box runs the gus
        /// handler above and updates the dependent controls.
        /// </summary>
        private void CheckBox_PROFILE_GUS_gus_MAIN_WINDOW_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_GUS_gus_MAIN_WINDOW.Checked == false)
            {
                CheckBox_PROFILE_GUS_gus.Checked = false;
            }
            else
            {
                CheckBox_PROFILE_GUS_gus.Checked = true;
            }
        }

        /// <summary>
        /// The network setup panel is enabled only when both the ipx box and the connection box are
        /// checked. Unchecking ipx disables the connection box but leaves its Checked value alone,
        /// so the previous choice is still there when ipx is checked again.
        /// </summary>
        private void CheckBox_PROFILE_IPX_ipx_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_IPX_ipx.Checked)
            {
                CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Enabled = true;
                // Example: with ipx checked and the connection box unchecked, the connection box
                // becomes usable but the panel stays disabled until that box is checked too.
                if (CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked)
                {
                    Panel_PROFILE_NETWORK_NetworkSetup.Enabled = true;
                }
                else
                {
                    Panel_PROFILE_NETWORK_NetworkSetup.Enabled = false;
                }
            }
            else
            {
                Panel_PROFILE_NETWORK_NetworkSetup.Enabled = false;
                CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Enabled = false;
            }
        }

        /// <summary>
        /// While checked, the joystick type selector and the timed, autofire, swap34 and buttonwrap
        /// boxes are enabled; unchecking only disables them and keeps their values.
        /// </summary>
        private void CheckBox_PROFILE_JOYSTICK_joysticktype_none_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_JOYSTICK_joysticktype_none.Checked == false)
            {
                ComboBox_PROFILE_JOYSTICK_joystictype.Enabled = false;
                CheckBox_PROFILE_JOYSTICK_timed.Enabled = false;
                CheckBox_PROFILE_JOYSTICK_autofire.Enabled = false;
                CheckBox_PROFILE_JOYSTICK_swap34.Enabled = false;
                CheckBox_PROFILE_JOYSTICK_buttonwrap.Enabled = false;
            }
            else
            {
                ComboBox_PROFILE_JOYSTICK_joystictype.Enabled = true;
                CheckBox_PROFILE_JOYSTICK_timed.Enabled = true;
                CheckBox_PROFILE_JOYSTICK_autofire.Enabled = true;
                CheckBox_PROFILE_JOYSTICK_swap34.Enabled = true;
                CheckBox_PROFILE_JOYSTICK_buttonwrap.Enabled = true;
            }
        }

        /// <summary>
        /// Disabling a panel also disables every control inside it, so this single assignment locks
        /// or unlocks all the code-page settings placed in that panel.
        /// </summary>
        private void CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_KEYBOARD_UseDefaultCodePage.Checked == false)
            {
                Panel_PROFILE_KEYBOARD_UseDefaultCodePage.Enabled = false;
            }
            else
            {
                Panel_PROFILE_KEYBOARD_UseDefaultCodePage.Enabled = true;
            }
        }

        /// <summary>
        /// The LoadFIX number field can be edited only while its box is checked; its value is kept
        /// while disabled.
        /// </summary>
        private void CheckBox_PROFILE_MEMORY_LoadFIX_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_MEMORY_LoadFIX.Checked)
            {
                NumericUpDown_PROFILE_MEMORY_LoadFIX.Enabled = true;
            }
            else
            {
                NumericUpDown_PROFILE_MEMORY_LoadFIX.Enabled = false;
            }
        }

        /// <summary>
        /// Follows the gus pattern: checked enables the mpu401 and device selectors, the config
        /// text box and both mpu401 mixer track bars, and the main-window twin is set to match.
        /// </summary>
        private void CheckBox_PROFILE_MIDI_mpu401_none_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_MIDI_mpu401_none.Checked == false)
            {
                CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW.Checked = false;
                ComboBox_PROFILE_MIDI_mpu401.Enabled = false;
                ComboBox_PROFILE_MIDI_device.Enabled = false;
                TextBox_PROFILE_MIDI_config.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Enabled = false;
            }
            else
            {
                CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW.Checked = true;
                ComboBox_PROFILE_MIDI_mpu401.Enabled = true;
                ComboBox_PROFILE_MIDI_device.Enabled = true;
                TextBox_PROFILE_MIDI_config.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401LEFT.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_mpu401RIGHT.Enabled = true;
            }
        }

        /// <summary>
        /// Pushes the twin's state onto the mpu401 box so its handler above updates the dependent
        /// MIDI controls.
        /// </summary>
        private void CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW.Checked == false)
            {
                CheckBox_PROFILE_MIDI_mpu401_none.Checked = false;
            }
            else
            {
                CheckBox_PROFILE_MIDI_mpu401_none.Checked = true;
            }
        }

        /// <summary>
        /// Forwards the copy box to the primary nosound box; the primary handler writes the value
        /// straight back, which changes nothing once the two agree.
        /// </summary>
        private void CheckBox_PROFILE_MIXER_nosoundCopy_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox_PROFILE_MIXER_nosound.Checked = CheckBox_PROFILE_MIXER_nosoundCopy.Checked;
        }

        private void CheckBox_PROFILE_MIXER_nosound_CheckedChanged(object sender, EventArgs e)
        {
            // Syncs the copy first, so both boxes already agree before the device cascade below
            // starts.
            CheckBox_PROFILE_MIXER_nosoundCopy.Checked = CheckBox_PROFILE_MIXER_nosound.Checked;

            // Unchecked state: the mixer rate, blocksize and prebuffer selectors and the master
            // track bars are disabled. Each device box is then set Checked false before Enabled
            // false; that Checked change runs the device's own handler, which disables its
            // settings and clears its twin, so the twin assignment that follows usually finds the
            // value already set.
            if (CheckBox_PROFILE_MIXER_nosound.Checked == false)
            {
                ComboBox_PROFILE_MIXER_rate.Enabled = false;
                ComboBox_PROFILE_MIXER_blocksize.Enabled = false;
                ComboBox_PROFILE_MIXER_prebuffer.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Enabled = false;
                CheckBox_PROFILE_MIDI_mpu401_none.Checked = false;
                CheckBox_PROFILE_MIDI_mpu401_none.Enabled = false;
                CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW.Checked = false;
                CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW.Enabled = false;
                CheckBox_PROFILE_SBLASTER_sbtype_none.Checked = false;
                CheckBox_PROFILE_SBLASTER_sbtype_none.Enabled = false;
                CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW.Checked = false;
                CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW.Enabled = false;
                CheckBox_PROFILE_SPEAKER_pcspeaker.Checked = false;
                CheckBox_PROFILE_SPEAKER_pcspeaker.Enabled = false;
                CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW.Checked = false;
                CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW.Enabled = false;
                CheckBox_PROFILE_SPEAKER_tandy.Checked = false;
                CheckBox_PROFILE_SPEAKER_tandy.Enabled = false;
                CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW.Checked = false;
                CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW.Enabled = false;
                CheckBox_PROFILE_SPEAKER_disney.Checked = false;
                CheckBox_PROFILE_SPEAKER_disney.Enabled = false;
                CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW.Checked = false;
                CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW.Enabled = false;
                CheckBox_PROFILE_GUS_gus.Checked = false;
                CheckBox_PROFILE_GUS_gus.Enabled = false;
                CheckBox_PROFILE_GUS_gus_MAIN_WINDOW.Checked = false;
                CheckBox_PROFILE_GUS_gus_MAIN_WINDOW.Enabled = false;
                // The cdaudio track bars have no device box of their own here, so they are moved
                // to their lowest position instead of being disabled.
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Minimum;
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Minimum;
            }
            else
            {
                // Checked state: every device box is unlocked and turned on, whatever state it had
                // before; through their own handlers this re-enables each device's settings and
                // twin.
                ComboBox_PROFILE_MIXER_rate.Enabled = true;
                ComboBox_PROFILE_MIXER_blocksize.Enabled = true;
                ComboBox_PROFILE_MIXER_prebuffer.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_MasterLEFT.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_MasterRIGHT.Enabled = true;
                CheckBox_PROFILE_MIDI_mpu401_none.Checked = true;
                CheckBox_PROFILE_MIDI_mpu401_none.Enabled = true;
                CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW.Checked = true;
                CheckBox_PROFILE_MIDI_mpu401_none_MAIN_WINDOW.Enabled = true;
                CheckBox_PROFILE_SBLASTER_sbtype_none.Checked = true;
                CheckBox_PROFILE_SBLASTER_sbtype_none.Enabled = true;
                CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW.Checked = true;
                CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW.Enabled = true;
                CheckBox_PROFILE_SPEAKER_pcspeaker.Checked = true;
                CheckBox_PROFILE_SPEAKER_pcspeaker.Enabled = true;
                CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW.Checked = true;
                CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW.Enabled = true;
                CheckBox_PROFILE_SPEAKER_tandy.Checked = true;
                CheckBox_PROFILE_SPEAKER_tandy.Enabled = true;
                CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW.Checked = true;
                CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW.Enabled = true;
                CheckBox_PROFILE_SPEAKER_disney.Checked = true;
                CheckBox_PROFILE_SPEAKER_disney.Enabled = true;
                CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW.Checked = true;
                CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW.Enabled = true;
                CheckBox_PROFILE_GUS_gus.Checked = true;
                CheckBox_PROFILE_GUS_gus.Enabled = true;
                CheckBox_PROFILE_GUS_gus_MAIN_WINDOW.Checked = true;
                CheckBox_PROFILE_GUS_gus_MAIN_WINDOW.Enabled = true;
                // Pushes both cdaudio track bars to their top position, the counterpart of the
                // minimum used when sound is switched off.
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Value = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioLEFT.Maximum;
                TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Value = TrackBar_PROFILE_SOUNDS_MIXER_cdaudioRIGHT.Maximum;
            }
        }

        /// <summary>
        /// Only the panel follows this box. While ipx is off this box is disabled, and the ipx
        /// handler above keeps the panel disabled as well.
        /// </summary>
        private void CheckBox_PROFILE_NETWORK_EstablishIpxConnection_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_NETWORK_EstablishIpxConnection.Checked)
            {
                Panel_PROFILE_NETWORK_NetworkSetup.Enabled = true;
            }
            else
            {
                Panel_PROFILE_NETWORK_NetworkSetup.Enabled = false;
            }
        }

        /// <summary>
        /// Both the box and isRunningXPOrLater must be true; for example, a checked box while
        /// isRunningXPOrLater is false leaves the compatibility selector and its panel disabled.
        /// The non-short-circuit &amp; gives the same result as &amp;&amp; for these two bools.
        /// </summary>
        private void CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_PROFILESETUP_ProgramFiles_ProgramUNINSTALL_RunInWindows.Checked & isRunningXPOrLater)
            {
                ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.Enabled = true;
                Panel_PROFILE_PROFILESETUP_Misc_OSVersionCompatibility.Enabled = true;
            }
            else
            {
                ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityWINDOWS.Enabled = false;
                Panel_PROFILE_PROFILESETUP_Misc_OSVersionCompatibility.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as gus, covering the widest set: the type, base, irq, dma and hdma
        /// selectors, the three opl selectors, the mixer box and both SoundBlaster track bars, plus
        /// the main-window twin.
        /// </summary>
        private void CheckBox_PROFILE_SBLASTER_sbtype_none_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SBLASTER_sbtype_none.Checked == false)
            {
                CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW.Checked = false;
                ComboBox_PROFILE_SBLASTER_sbtype.Enabled = false;
                ComboBox_PROFILE_SBLASTER_sbbase.Enabled = false;
                ComboBox_PROFILE_SBLASTER_irq.Enabled = false;
                ComboBox_PROFILE_SBLASTER_dma.Enabled = false;
                ComboBox_PROFILE_SBLASTER_hdma.Enabled = false;
                ComboBox_PROFILE_SBLASTER_oplmode.Enabled = false;
                ComboBox_PROFILE_SBLASTER_oplrate.Enabled = false;
                CheckBox_PROFILE_SBLASTER_mixer.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Enabled = false;
                ComboBox_PROFILE_SBLASTER_oplemu.Enabled = false;
            }
            else
            {
                CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW.Checked = true;
                ComboBox_PROFILE_SBLASTER_sbtype.Enabled = true;
                ComboBox_PROFILE_SBLASTER_sbbase.Enabled = true;
                ComboBox_PROFILE_SBLASTER_irq.Enabled = true;
                ComboBox_PROFILE_SBLASTER_dma.Enabled = true;
                ComboBox_PROFILE_SBLASTER_hdma.Enabled = true;
                ComboBox_PROFILE_SBLASTER_oplmode.Enabled = true;
                ComboBox_PROFILE_SBLASTER_oplrate.Enabled = true;
                CheckBox_PROFILE_SBLASTER_mixer.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterLEFT.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_SoundBlasterRIGHT.Enabled = true;
                ComboBox_PROFILE_SBLASTER_oplemu.Enabled = true;
            }
        }

        /// <summary>
        /// Pushes the twin's state onto the sbtype box so its handler above updates every
        /// SoundBlaster control.
        /// </summary>
        private void CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SBLASTER_sbtype_none_MAIN_WINDOW.Checked == false)
            {
                CheckBox_PROFILE_SBLASTER_sbtype_none.Checked = false;
            }
            else
            {
                CheckBox_PROFILE_SBLASTER_sbtype_none.Checked = true;
            }
        }

        /// <summary>
        /// The mapperfile panel, text box and button are set together from the box, so all three
        /// are always either usable or locked at once.
        /// </summary>
        private void CheckBox_PROFILE_SDL_mapperfile_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SDL_mapperfile.Checked)
            {
                Panel_PROFILE_SDL_mapperfile.Enabled = true;
                TextBox_PROFILE_SDL_mapperfile.Enabled = true;
                Button_PROFILE_SDL_mapperfile.Enabled = true;
            }
            else
            {
                Panel_PROFILE_SDL_mapperfile.Enabled = false;
                TextBox_PROFILE_SDL_mapperfile.Enabled = false;
                Button_PROFILE_SDL_mapperfile.Enabled = false;
            }
        }

        /// <summary>
        /// The listen-port field is editable only while listening is checked; the port value is
        /// kept when the field is disabled.
        /// </summary>
        private void CheckBox_PROFILE_SERIAL1_modem_listentoconnections_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL1_modem_listentoconnections.Checked)
            {
                NumericUpDown_PROFILE_SERIAL1_modem_listenport.Enabled = true;
            }
            else
            {
                NumericUpDown_PROFILE_SERIAL1_modem_listenport.Enabled = false;
            }
        }

        private void CheckBox_PROFILE_SERIAL1_nullmodem_transparent_CheckedChanged(object sender, EventArgs e)
        {
            // While any of telnet, usedtr or inhsocket is checked, the transparent box is forced
            // back on, so it cannot stay unchecked alongside them. Example: telnet is checked and
            // transparent gets unchecked; this line re-checks it, the nested CheckedChanged finds
            // the same condition and changes nothing, and the block below is then skipped because
            // transparent is checked again.
            if (CheckBox_PROFILE_SERIAL1_nullmodem_telnet.Checked || CheckBox_PROFILE_SERIAL1_nullmodem_usedtr.Checked || CheckBox_PROFILE_SERIAL1_nullmodem_inhsocket.Checked)
            {
                CheckBox_PROFILE_SERIAL1_nullmodem_transparent.Checked = true;
            }

            if (CheckBox_PROFILE_SERIAL1_nullmodem_transparent.Checked == false)
            {
                CheckBox_PROFILE_SERIAL1_nullmodem_telnet.Checked = false;
                CheckBox_PROFILE_SERIAL1_nullmodem_usedtr.Checked = false;
                CheckBox_PROFILE_SERIAL1_nullmodem_inhsocket.Checked = false;
            }
        }

        /// <summary>
        /// Same rule as the first port: the second port's listen-port field follows its listening
        /// box.
        /// </summary>
        private void CheckBox_PROFILE_SERIAL2_modem_listentoconnections_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL2_modem_listentoconnections.Checked)
            {
                NumericUpDown_PROFILE_SERIAL2_modem_listenport.Enabled = true;
            }
            else
            {
                NumericUpDown_PROFILE_SERIAL2_modem_listenport.Enabled = false;
            }
        }

        private void CheckBox_PROFILE_SERIAL2_nullmodem_transparent_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the first port, applied to the second port's telnet, usedtr, inhsocket
            // and transparent boxes.
            if (CheckBox_PROFILE_SERIAL2_nullmodem_telnet.Checked || CheckBox_PROFILE_SERIAL2_nullmodem_usedtr.Checked || CheckBox_PROFILE_SERIAL2_nullmodem_inhsocket.Checked)
            {
                CheckBox_PROFILE_SERIAL2_nullmodem_transparent.Checked = true;
            }

            if (CheckBox_PROFILE_SERIAL2_nullmodem_transparent.Checked == false)
            {
                CheckBox_PROFILE_SERIAL2_nullmodem_telnet.Checked = false;
                CheckBox_PROFILE_SERIAL2_nullmodem_usedtr.Checked = false;
                CheckBox_PROFILE_SERIAL2_nullmodem_inhsocket.Checked = false;
            }
        }

        /// <summary>
        /// The third port's listen-port field follows its listening box.
        /// </summary>
        private void CheckBox_PROFILE_SERIAL3_modem_listentoconnections_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL3_modem_listentoconnections.Checked)
            {
                NumericUpDown_PROFILE_SERIAL3_modem_listenport.Enabled = true;
            }
            else
            {
                NumericUpDown_PROFILE_SERIAL3_modem_listenport.Enabled = false;
            }
        }

        private void CheckBox_PROFILE_SERIAL3_nullmodem_transparent_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the first port, applied to the third port's boxes.
            if (CheckBox_PROFILE_SERIAL3_nullmodem_telnet.Checked || CheckBox_PROFILE_SERIAL3_nullmodem_usedtr.Checked || CheckBox_PROFILE_SERIAL3_nullmodem_inhsocket.Checked)
            {
                CheckBox_PROFILE_SERIAL3_nullmodem_transparent.Checked = true;
            }

            if (CheckBox_PROFILE_SERIAL3_nullmodem_transparent.Checked == false)
            {
                CheckBox_PROFILE_SERIAL3_nullmodem_telnet.Checked = false;
                CheckBox_PROFILE_SERIAL3_nullmodem_usedtr.Checked = false;
                CheckBox_PROFILE_SERIAL3_nullmodem_inhsocket.Checked = false;
            }
        }

        /// <summary>
        /// The fourth port's listen-port field follows its listening box.
        /// </summary>
        private void CheckBox_PROFILE_SERIAL4_modem_listentoconnections_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SERIAL4_modem_listentoconnections.Checked)
            {
                NumericUpDown_PROFILE_SERIAL4_modem_listenport.Enabled = true;
            }
            else
            {
                NumericUpDown_PROFILE_SERIAL4_modem_listenport.Enabled = false;
            }
        }

        private void CheckBox_PROFILE_SERIAL4_nullmodem_transparent_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the first port, applied to the fourth port's boxes.
            if (CheckBox_PROFILE_SERIAL4_nullmodem_telnet.Checked || CheckBox_PROFILE_SERIAL4_nullmodem_usedtr.Checked || CheckBox_PROFILE_SERIAL4_nullmodem_inhsocket.Checked)
            {
                CheckBox_PROFILE_SERIAL4_nullmodem_transparent.Checked = true;
            }

            if (CheckBox_PROFILE_SERIAL4_nullmodem_transparent.Checked == false)
            {
                CheckBox_PROFILE_SERIAL4_nullmodem_telnet.Checked = false;
                CheckBox_PROFILE_SERIAL4_nullmodem_usedtr.Checked = false;
                CheckBox_PROFILE_SERIAL4_nullmodem_inhsocket.Checked = false;
            }
        }

        /// <summary>
        /// Mirrors the disney box onto its main-window twin and enables both DisneySoundSource
        /// mixer track bars only while it is checked.
        /// </summary>
        private void CheckBox_PROFILE_SPEAKER_disney_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SPEAKER_disney.Checked == false)
            {
                CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW.Checked = false;
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Enabled = false;
            }
            else
            {
                CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW.Checked = true;
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceLEFT.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_DisneySoundSourceRIGHT.Enabled = true;
            }
        }

        /// <summary>
        /// Pushes the twin's state onto the disney box so its handler above updates the track bars.
        /// </summary>
        private void CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SPEAKER_disney_MAIN_WINDOW.Checked == false)
            {
                CheckBox_PROFILE_SPEAKER_disney.Checked = false;
            }
            else
            {
                CheckBox_PROFILE_SPEAKER_disney.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors the pcspeaker box onto its twin; pcrate and both PcSpeaker track bars are usable
        /// only while it is checked.
        /// </summary>
        private void CheckBox_PROFILE_SPEAKER_pcspeaker_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SPEAKER_pcspeaker.Checked == false)
            {
                CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW.Checked = false;
                ComboBox_PROFILE_SPEAKER_pcrate.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Enabled = false;
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Enabled = false;
            }
            else
            {
                CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW.Checked = true;
                ComboBox_PROFILE_SPEAKER_pcrate.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerLEFT.Enabled = true;
                TrackBar_PROFILE_SOUNDS_MIXER_PcSpeakerRIGHT.Enabled = true;
            }
        }

        /// <summary>
        /// Pushes the twin's state onto the pcspeaker box so its handler above updates its
        /// controls.
        /// </summary>
        private void CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SPEAKER_pcspeaker_MAIN_WINDOW.Checked == false)
            {
                CheckBox_PROFILE_SPEAKER_pcspeaker.Checked = false;
            }
            else
            {
                CheckBox_PROFILE_SPEAKER_pcspeaker.Checked = true;
            }
        }

        /// <summary>
        /// Unchecking disables tandyrate and the tandy_auto box but leaves tandy_auto's Checked
        /// value unchanged. Checking re-enables both and also forces tandy_auto on, so any earlier
        /// choice made in that box is replaced.
        /// </summary>
        private void CheckBox_PROFILE_SPEAKER_tandy_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SPEAKER_tandy.Checked == false)
            {
                CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW.Checked = false;
                ComboBox_PROFILE_SPEAKER_tandyrate.Enabled = false;
                CheckBox_PROFILE_SPEAKER_tandy_auto.Enabled = false;
            }
            else
            {
                CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW.Checked = true;
                ComboBox_PROFILE_SPEAKER_tandyrate.Enabled = true;
                CheckBox_PROFILE_SPEAKER_tandy_auto.Enabled = true;
                CheckBox_PROFILE_SPEAKER_tandy_auto.Checked = true;
            }
        }

        /// <summary>
        /// Pushes the twin's state onto the tandy box so its handler above updates its controls.
        /// </summary>
        private void CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PROFILE_SPEAKER_tandy_MAIN_WINDOW.Checked == false)
            {
                CheckBox_PROFILE_SPEAKER_tandy.Checked = false;
            }
            else
            {
                CheckBox_PROFILE_SPEAKER_tandy.Checked = true;
            }
        }

        /// <summary>
        /// Applies a checked state and a matching icon to the children and grandchildren of node.
        /// Image index 2 goes with checked and 3 with unchecked, and it is set on both ImageIndex
        /// and SelectedImageIndex so the icon stays the same when a node is selected. Setting
        /// Checked raises the TreeView's BeforeCheck and AfterCheck events for each node.
        /// </summary>
        private void CheckOrUncheckAllChildNodes(TreeNode node, bool Checked)
        {
            // A node with no children has nothing to update, so the method returns at once.
            if (node.Nodes.Count == 0)
                return;

            foreach (TreeNode childNode in node.Nodes)
            {
                if (Checked == true)
                {
                    childNode.ImageIndex = 2;
                    childNode.SelectedImageIndex = 2;
                }
                else
                {
                    childNode.ImageIndex = 3;
                    childNode.SelectedImageIndex = 3;
                }

                // Assigned after the icon, so anything reacting to the check event already sees
                // the new image index.
                childNode.Checked = Checked;
                // The second level is handled inline rather than by recursion, so nodes three or
                // more levels below node keep their current state and icon.
                foreach (TreeNode node3 in childNode.Nodes)
                {
                    if (Checked == true)
                    {
                        node3.ImageIndex = 2;
                        node3.SelectedImageIndex = 2;
                    }
                    else
                    {
                        node3.ImageIndex = 3;
                        node3.SelectedImageIndex = 3;
                    }

                    node3.Checked = Checked;
                }
            }
        }

        private void ComboBox_DRIVES_CDROM_CdRomType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the last item in the type list makes the SDL option available. With an empty
            // list and no selection, SelectedIndex -1 equals Count - 1 and also takes this branch.
            if (ComboBox_DRIVES_CDROM_CdRomType.SelectedIndex == ComboBox_DRIVES_CDROM_CdRomType.Items.Count - 1)
            {
                CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Enabled = true;
                // The SDL selector follows the current state of its box instead of being enabled
                // outright.
                ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Enabled = CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked;
            }
            else
            {
                // Clears the SDL box before disabling it, so switching to any other type never
                // keeps SDL support selected.
                CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Checked = false;
                CheckBox_DRIVES_CDROM_UseSDLCdromSupport.Enabled = false;
                ComboBox_DRIVES_CDROM_UseSDLCdromSupport.Enabled = false;
            }
        }

        /// <summary>
        /// Shows or hides the geometry panels and resizes the image list according to the
        /// master/slave selector. The hint and the selector are made visible first, and the else
        /// branch hides the hint again when it does not apply.
        /// </summary>
        private void ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout()
        {
            Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = true;
            ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Visible = true;

            // Convert.ToString turns a null Tag into an empty string, so a null or empty Tag takes
            // this branch, as does the exact text BOOT/PCjr.
            if ((string.IsNullOrEmpty( Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag) ) == true) | (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.Tag) == "BOOT/PCjr" ) )
            {
                Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                // Makes the list height a whole multiple of one row (ItemHeight + 3) that does not
                // exceed 184 pixels. Example: ItemHeight 13 gives rows of 16, 184 / 16 = 11 by
                // integer division, so the height becomes 176.
                ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3) * ( (184) / (ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 3) );
                ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = false;
                Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;
            }
            else
            {
                Label_DRIVES_IMAGEFILE_ImagesToMountHINT.Visible = false;

                // SelectedItem must be a string or null for this cast. No selection, or any text
                // other than the four cases, matches nothing and leaves the geometry panels and
                // list height as they were.
                switch ( (string) ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave.SelectedItem)
                {
                    case "Floppy A":
                    case "Floppy B":
                        {
                            Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = false;
                            Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = true;
                            // Shrinks the list to a single row, ItemHeight plus 4 pixels, because
                            // a floppy position takes one image.
                            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = false;
                            Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;

                            break;
                        }
                    case "Master":
                    case "Slave":
                        {
                            Panel_DRIVES_IMAGEFILE_FloppyGeometry.Visible = false;
                            Panel_DRIVES_IMAGEFILE_HarddiskCHSGeometry.Visible = true;
                            // A master or slave position also takes one image, so the list shrinks
                            // to one row, and the disk geometry panel replaces the floppy one.
                            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Height = ListBox_DRIVES_IMAGEFILE_ImagesToMount.ItemHeight + 4;
                            ComboBox_DRIVES_IMAGEFILE_DriveLetter.Visible = false;
                            Label_DRIVES_IMAGEFILE_DriveLetter.Visible = true;

                            break;
                        }
                }
            }
        }

        private void ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToString gives an empty string when nothing is selected, so an empty
            // image-type selection also returns here, and only the Boot type reacts to the
            // selector.
            if (Convert.ToString(ComboBox_DRIVES_IMAGEFILE_ImageType.SelectedItem) != "Boot")
            {
                return;
            }

            // The images queued for the previous position are dropped and both size labels are
            // reset to zero before the layout is rebuilt for the new selection.
            ListBox_DRIVES_IMAGEFILE_ImagesToMount.Items.Clear();
            Label_DRIVES_IMAGEFILE_HDDImageFileSize.Text = "0 [B]";
            Label_DRIVES_IMAGEFILE_FloppyImageFileSize.Text = "0 [B]";
            ComboBox_DRIVES_IMAGEFILE_DriveLetter_Master_Slave_ResetLayout();
        }
    }
}
