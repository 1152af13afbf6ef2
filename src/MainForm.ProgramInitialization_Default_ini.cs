/*
 * Fills the form's option ComboBoxes from default.ini, and first writes that file from an embedded
 * resource if it is missing. ProgramInitialization_Default_ini clears each list and reads the file
 * line by line, in UTF-8 or the default encoding. It matches each trimmed line against a fixed set
 * of key= prefixes and splits the value on commas into list items. Section headers are skipped,
 * not tracked, so a key is recognised in whatever section it sits. After the read, each list that
 * is still empty gets a built-in set of values, and the language list is built from the .lng files
 * in DOSBoxDirectory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SD = System.Drawing;

namespace ValviLix
{
	partial class MainForm
	{
		/// <summary>
		/// Rebuilds the lists from scratch on each call, because every list is cleared first. It
		/// needs ApplicationDirectory and DOSBoxDirectory to be set, and it touches WinForms
		/// controls, so it has to run on the thread that owns the form. A failure to open
		/// default.ini is not caught here and reaches the caller. Failures while writing the file,
		/// splitting keyboard and codepage entries, selecting drive letters or listing language
		/// files are swallowed.
		/// </summary>
		private void ProgramInitialization_Default_ini ()
		{
			// The detection call below overwrites this initial value before it is read, so it has
			// no say in which encoding is used.
			bool isDefaultIniInUTF8Encoding = true;
			// IniLine holds each raw line as read. The keyboardlayout and codepage branches cut
			// their values from it instead of from the trimmed copy.
			string IniLine = string.Empty;
			// This trimmed copy is what every key test is run against, so indented keys still
			// match. It is also the source of the values for all keys except keyboardlayout and
			// codepage.
			string IniBackupLine = string.Empty;
			// Clearing before parsing keeps repeated calls from appending to old items. It also
			// means the Count == 0 fallbacks further down see only what this run added.
			ComboBox_PROFILE_SDL_fullresolution.Items.Clear ();
			ComboBox_PROFILE_SDL_windowresolution.Items.Clear ();
			ComboBox_PROFILE_SDL_output.Items.Clear ();

			// The machine and memsize lists are filled from the machine= and memsize= keys, which
			// each feed just one list.
			ComboBox_PROFILE_DOSBOX_machine.Items.Clear ();
			ComboBox_PROFILE_DOSBOX_memsize.Items.Clear ();

			// Frame skip and scaler each have their own key and list.
			ComboBox_PROFILE_RENDER_frameskip.Items.Clear ();
			ComboBox_PROFILE_RENDER_scaler.Items.Clear ();
			
			// Both cycles lists are filled from the single cycles= key, with identical items in
			// the same order. Their empty-list fallbacks, though, are checked one by one.
			ComboBox_PROFILE_CPU_cycles_value.Items.Clear ();
			ComboBox_PROFILE_CPU_RMStartCycles.Items.Clear ();
			ComboBox_PROFILE_CPU_cputype.Items.Clear ();

			// The three mixer lists are fed by rate=, blocksize= and prebuffer=. Note that rate=
			// is tested by prefix only, so gusrate=, pcrate=, tandyrate= and oplrate= do not land
			// here.
			ComboBox_PROFILE_MIXER_rate.Items.Clear ();
			ComboBox_PROFILE_MIXER_blocksize.Items.Clear ();
			ComboBox_PROFILE_MIXER_prebuffer.Items.Clear ();
			
			// mpu401= and mididevice= fill these two MIDI lists.
			ComboBox_PROFILE_MIDI_mpu401.Items.Clear ();
			ComboBox_PROFILE_MIDI_device.Items.Clear ();
			
			// The sound card lists come from sbtype=, sbbase=, irq=, dma=, hdma=, oplmode=,
			// oplemu= and oplrate=. The bare irq= and dma= keys go only to these lists.
			ComboBox_PROFILE_SBLASTER_sbtype.Items.Clear ();
			ComboBox_PROFILE_SBLASTER_sbbase.Items.Clear ();
			ComboBox_PROFILE_SBLASTER_irq.Items.Clear ();
			ComboBox_PROFILE_SBLASTER_dma.Items.Clear ();
			ComboBox_PROFILE_SBLASTER_hdma.Items.Clear ();
			ComboBox_PROFILE_SBLASTER_oplmode.Items.Clear ();
			ComboBox_PROFILE_SBLASTER_oplemu.Items.Clear ();
			ComboBox_PROFILE_SBLASTER_oplrate.Items.Clear ();
			
			// The GUS lists use prefixed keys (gusrate=, gusbase=, gusirq=, gusdma=), so they
			// never collide with the sound card's irq= and dma=.
			ComboBox_PROFILE_GUS_gusrate.Items.Clear ();
			ComboBox_PROFILE_GUS_gusbase.Items.Clear ();
			ComboBox_PROFILE_GUS_irq.Items.Clear ();
			ComboBox_PROFILE_GUS_dma.Items.Clear ();
			
			// pcrate= and tandyrate= each fill one speaker list.
			ComboBox_PROFILE_SPEAKER_pcrate.Items.Clear ();
			ComboBox_PROFILE_SPEAKER_tandyrate.Items.Clear ();
			
			// Filled from joysticktype=. The control name is spelled differently from the key, and
			// both names must stay as they are.
			ComboBox_PROFILE_JOYSTICK_joystictype.Items.Clear ();
			
			// All four port-mode lists take the same items from the one serial= key.
			ComboBox_PROFILE_SERIAL1_serial1.Items.Clear ();
			ComboBox_PROFILE_SERIAL2_serial2.Items.Clear ();
			ComboBox_PROFILE_SERIAL3_serial3.Items.Clear ();
			ComboBox_PROFILE_SERIAL4_serial4.Items.Clear ();

			// All four IRQ lists take the same items from serialirq=.
			ComboBox_PROFILE_SERIAL1_irq.Items.Clear ();
			ComboBox_PROFILE_SERIAL2_irq.Items.Clear ();
			ComboBox_PROFILE_SERIAL3_irq.Items.Clear ();
			ComboBox_PROFILE_SERIAL4_irq.Items.Clear ();
			
			// All four realport lists take the same items from realport=.
			ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Clear ();	
			ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Clear ();	
			ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Clear ();	
			ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Clear ();	
			ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Clear ();	
			
			// The keyboard layout list holds ComboboxItem objects built from name/layout pairs.
			// The two codepage lists are parallel string lists, a description and a code, added in
			// step so that equal indexes belong together.
			ComboBox_PROFILE_DOS_keyboardlayout.Items.Clear ();
			ComboBox_PROFILE_DOS_codepage.Items.Clear ();
			ComboBox_PROFILE_DOS_codepage_code.Items.Clear ();
			
			// The four drive letter lists share the driveletter= values. Their SelectedIndex is
			// set right after those values are parsed, or in the fallback if none were.
			ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Clear ();
			ComboBox_DRIVES_CDROM_DriveLetter.Items.Clear ();
			ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Clear ();
			ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Clear ();
			
			// Filled from ReportedDOSVersion=, with "DOS " put in front of each entry.
			ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Clear ();
            // Nothing in the INI feeds this list. It is filled at the end of the method from .lng
            // files.
            ComboBox_PROFILE_DOSBOX_language.Items.Clear();
            
            //Create default.ini if it does not exist
			if (!File.Exists (ApplicationDirectory + @"\default.ini")) {
				// Writes the embedded Default_ini bytes when the file is missing. Any write
				// failure, such as an unwritable directory, is swallowed here. The StreamReader
				// below then fails to open the still-missing file, and that error is not caught in
				// this method.
				try {
					File.WriteAllBytes (ApplicationDirectory + @"\default.ini", ValviLix.Properties.Resources.Default_ini);
                } catch {}
			}

			// Only a starting value; the branch below always replaces it based on the detection
			// result.
			System.Text.Encoding textEncoding = System.Text.Encoding.Default;
			// FileIsEncodedInUTF8 inspects the file on disk. A true result reads it as UTF-8, and
			// false falls back to Encoding.Default, so non-UTF-8 files are decoded with the
			// process's default code page.
			isDefaultIniInUTF8Encoding = FileIsEncodedInUTF8 (ApplicationDirectory + @"\default.ini");
			
			if (isDefaultIniInUTF8Encoding == true) { textEncoding = System.Text.Encoding.UTF8; }
			else { textEncoding = System.Text.Encoding.Default; }
			
			 // The using block disposes the reader on every exit from the loop, including break
			 // and an exception thrown inside it.
			 using (StreamReader reader = new StreamReader (ApplicationDirectory + @"\default.ini", textEncoding)) {
				// The loop has two exits. One is the blank-or-section test at the top when the
				// reader is at end of stream. The other is the end-of-stream test at the bottom,
				// which only lines that matched no key ever reach.
				while(true) {//Continuously do ths check for all lines.				
					// One line per pass. Convert.ToString is applied to the result of ReadLine
					// before it is trimmed.
					IniLine = Convert.ToString (reader.ReadLine ());
                    // Trimming both ends lets "  machine=cga  " match the machine= prefix. It also
                    // keeps outer blanks out of the first and last values.
                    IniBackupLine = Strings.Trim(IniLine);
					// Section headers such as "[sblaster]" and blank lines carry no data and are
					// skipped, so no section state is kept. Comment lines are not filtered here;
					// they simply fail every prefix test below.
					if (Strings.Left (IniBackupLine, 1) == "[" || string.IsNullOrEmpty (IniBackupLine)) {
						// At end of stream this skip turns into loop exit. After a matched key's
						// continue, this is where the loop finally stops once the last line has
						// been handled.
						if (!reader.EndOfStream)
							continue;
						else
							break;
					}
						
					//Setting Full Resolution.
					if (Strings.Left (IniBackupLine, Strings.InStr ("Resolution=", "=")).ToLower () == "resolution=" && Strings.Len (IniBackupLine) - Strings.InStr ("Resolution=", "=") > 0) {//found "resolution="
						// InStr("Resolution=", "=") gives 11, the key's length including '=', so
						// Right keeps everything after it. For "Resolution=original, 640x480" (28
						// chars), 28 − 11 = 17 gives Backup = "original, 640x480". The test above
						// compared the lowercased first 11 characters and required at least one
						// character after '='.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("Resolution=", "="));
						// Cannot be empty after the length test above, but an empty value would
						// simply move on to the next line.
						if (Backup == string.Empty)
							continue;
						// Peels off one comma-separated entry per pass. InStr gives the 1-based
						// comma position, so Left(Backup, pos − 1) is the entry before it. For
						// "original, 640x480" the comma is at 9, giving "original". The remainder
						// is Right(17 − 9 = 8) = " 640x480", trimmed at the start. No comma is
						// left, so the loop stops with "640x480" to be added as the last entry.
						while (Strings.InStr(Backup, ",") > 0) {
							// An empty entry, such as one between ",," or one that was only blanks
							// (TrimStart leaves the comma first), is skipped. Text before a comma
							// is added untrimmed, so a blank right before a comma stays in the
							// item.
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								// Full-screen and windowed resolution lists receive the same
								// entry. If resolution= appears on more than one line, the lists
								// simply grow, because nothing removes duplicates.
								ComboBox_PROFILE_SDL_fullresolution.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SDL_windowresolution.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							}
							
							// Drops the entry and its comma, plus the blanks after the comma, so
							// the next entry starts at position 1.
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						
						// A trailing comma, as in "a,b,", leaves an empty remainder, and nothing
						// more is added for this line.
						if (Backup == string.Empty)
							continue;
						else {
							// The text after the last comma, or the whole value when there was no
							// comma, goes to both resolution lists.
							ComboBox_PROFILE_SDL_fullresolution.Items.Add (Backup.TrimEnd ());
							ComboBox_PROFILE_SDL_windowresolution.Items.Add (Backup.TrimEnd ());
						}
						// Jumping back to read the next line skips the other key tests, which is
						// why a line feeds at most one key branch. It also skips the end-of-stream
						// test at the bottom.
						continue;
					}
						
					//Setting Fullscreen Output.
					if (Strings.Left (IniBackupLine, Strings.InStr ("output=", "=")).ToLower () == "output=" && Strings.Len (IniBackupLine) - Strings.InStr ("output=", "=") > 0) {//found "output="
						// The key length is 7 ("output="), so for "output=surface,opengl" the
						// value is "surface,opengl". The split yields "surface" in the loop, then
						// "opengl" as the tail.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("output=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SDL_output.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SDL_output.Items.Add (Backup.TrimEnd ());
						continue;
					}
						
					//Setting the Machine Type.
					if (Strings.Left (IniBackupLine, Strings.InStr ("machine=", "=")).ToLower () == "machine=" && Strings.Len (IniBackupLine) - Strings.InStr ("machine=", "=") > 0) {//found "machine="
						// Worked through: "machine=hercules, cga,tandy" has a key length of 8, so
						// Backup = "hercules, cga,tandy" (19 chars). The first comma at 9 gives
						// "hercules" and leaves "cga,tandy". The comma at 4 gives "cga" and leaves
						// "tandy". "tandy" is then added after the loop, trimmed at both ends.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("machine=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_DOSBOX_machine.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_DOSBOX_machine.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting the Pre-Allocated Memory.
					if (Strings.Left (IniBackupLine, Strings.InStr ("memsize=", "=")).ToLower () == "memsize=" && Strings.Len (IniBackupLine) - Strings.InStr ("memsize=", "=") > 0) {//found "memsize="
						// The memsize values stay strings; nothing here parses them as numbers, so
						// any text between commas becomes an item.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("memsize=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_DOSBOX_memsize.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_DOSBOX_memsize.Items.Add (Backup.Trim());
						continue;
					}
				
					//Setting the Frame Skip.
					if (Strings.Left (IniBackupLine, Strings.InStr ("frameskip=", "=")).ToLower () == "frameskip=" && Strings.Len (IniBackupLine) - Strings.InStr ("frameskip=", "=") > 0) {//found "frameskip="
						// Same split as the other keys. An empty value after "frameskip=" fails
						// the length test and never reaches this branch.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("frameskip=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_RENDER_frameskip.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_RENDER_frameskip.Items.Add (Backup.Trim());
						continue;
					}
				
					//Setting the Scaler.
					if (Strings.Left (IniBackupLine, Strings.InStr ("scaler=", "=")).ToLower () == "scaler=" && Strings.Len (IniBackupLine) - Strings.InStr ("scaler=", "=") > 0) {//found"scaler="
						// The scaler names are copied as written apart from the blanks around
						// commas. Letter case from the file is kept, because only the key, not the
						// value, is lowercased.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("scaler=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_RENDER_scaler.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_RENDER_scaler.Items.Add (Backup.Trim());
						continue;
					}
				
					//Setting the CPU CPU Speed.
					if (Strings.Left (IniBackupLine, Strings.InStr ("cycles=", "=")).ToLower () == "cycles=" && Strings.Len (IniBackupLine) - Strings.InStr ("cycles=", "=") > 0) {//found "cycles="
						// Each cycles entry is added to both the cycles list and the RMStartCycles
						// list, so the two end up with identical contents whenever the INI has
						// this key.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("cycles=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								ComboBox_PROFILE_CPU_cycles_value.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_CPU_RMStartCycles.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							}
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else {
							ComboBox_PROFILE_CPU_cycles_value.Items.Add (Backup.Trim());
							ComboBox_PROFILE_CPU_RMStartCycles.Items.Add (Backup.Trim());
						}
						continue;
					}
				
					//Setting the CPU Core.
					if (Strings.Left (IniBackupLine, Strings.InStr ("cputype=", "=")).ToLower () == "cputype=" && Strings.Len (IniBackupLine) - Strings.InStr ("cputype=", "=") > 0) {//found "cputype="
						// cputype= values go to one list. With several cputype= lines, their
						// entries are appended in file order.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("cputype=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_CPU_cputype.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_CPU_cputype.Items.Add (Backup.Trim());
						continue;
					}

					//Setting Mixer's Rate
					if (Strings.Left (IniBackupLine, Strings.InStr ("rate=", "=")).ToLower () == "rate=" && Strings.Len (IniBackupLine) - Strings.InStr ("rate=", "=") > 0) {//found "rate="
						// The prefix test uses the first five characters, so "gusrate=..." gives
						// "gusra" and is not taken here. For "rate=8000,44100" the value is
						// "8000,44100", which becomes two items.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("rate=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_MIXER_rate.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_MIXER_rate.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Mixer's Block Size
					if (Strings.Left (IniBackupLine, Strings.InStr ("blocksize=", "=")).ToLower () == "blocksize=" && Strings.Len (IniBackupLine) - Strings.InStr ("blocksize=", "=") > 0) {//found "blocksize="
						// The key length is 10; "blocksize=1024" yields the single item "1024"
						// through the after-loop tail, since there is no comma.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("blocksize=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_MIXER_blocksize.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_MIXER_blocksize.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Mixer's Pre-Buffer
					if (Strings.Left (IniBackupLine, Strings.InStr ("prebuffer=", "=")).ToLower () == "prebuffer=" && Strings.Len (IniBackupLine) - Strings.InStr ("prebuffer=", "=") > 0) {//found "prebuffer="
						// The same comma split feeds the prebuffer list. Entries keep their file
						// order.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("prebuffer=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_MIXER_prebuffer.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_MIXER_prebuffer.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting MIDI-MPU 401
					if (Strings.Left (IniBackupLine, Strings.InStr ("mpu401=", "=")).ToLower () == "mpu401=" && Strings.Len (IniBackupLine) - Strings.InStr ("mpu401=", "=") > 0) {//found "mpu401="
						// The key length is 7. The lowercased prefix comparison means "MPU401="
						// matches as well as "mpu401=".
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("mpu401=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_MIDI_mpu401.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_MIDI_mpu401.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting MIDI-Device
					if (Strings.Left (IniBackupLine, Strings.InStr ("mididevice=", "=")).ToLower () == "mididevice=" && Strings.Len (IniBackupLine) - Strings.InStr ("mididevice=", "=") > 0) {//found "mididevice="
						// The key length is 11 ("mididevice="). A line such as
						// "mididevice=default" adds one item, while an empty value after '=' is
						// not matched at all.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("mididevice=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_MIDI_device.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_MIDI_device.Items.Add (Backup.Trim());
						continue;
					}

					//Setting SoundBlaster Type
					if (Strings.Left (IniBackupLine, Strings.InStr ("sbtype=", "=")).ToLower () == "sbtype=" && Strings.Len (IniBackupLine) - Strings.InStr ("sbtype=", "=") > 0) {//found "sbtype="
						// sbtype= entries become items. Each sound card key has its own branch, so
						// ordering among these tests does not change which list a line feeds.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("sbtype=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_sbtype.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_sbtype.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting SoundBlaster SBBASE
					if (Strings.Left (IniBackupLine, Strings.InStr ("sbbase=", "=")).ToLower () == "sbbase=" && Strings.Len (IniBackupLine) - Strings.InStr ("sbbase=", "=") > 0) {//found "sbbase="
						// The values are stored as the exact text from the file, and no number
						// parsing takes place.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("sbbase=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_sbbase.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_sbbase.Items.Add (Backup.Trim());
						continue;
					}

					//Setting Sound Blaster IRQ
					if (Strings.Left (IniBackupLine, Strings.InStr ("irq=", "=")).ToLower () == "irq=" && Strings.Len (IniBackupLine) - Strings.InStr ("irq=", "=") > 0) {//found "irq="
						// Only lines that begin with "irq=" reach here. "gusirq=" and "serialirq="
						// differ in their first four characters and fall through to their own
						// branches, and all irq= items land in the sound card list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("irq=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_irq.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_irq.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Sound Blaster DMA
					if (Strings.Left (IniBackupLine, Strings.InStr ("dma=", "=")).ToLower () == "dma=" && Strings.Len (IniBackupLine) - Strings.InStr ("dma=", "=") > 0) {//found "dma="
						// The first four characters must be "dma=", so "hdma=" ("hdma") and
						// "gusdma=" ("gusd") are not taken by this branch.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("dma=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_dma.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_dma.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Sound Blaster HDMA
					if (Strings.Left (IniBackupLine, Strings.InStr ("hdma=", "=")).ToLower () == "hdma=" && Strings.Len (IniBackupLine) - Strings.InStr ("hdma=", "=") > 0) {//found "hdma="
						// The key length is 5. The items go only to the high DMA list, which
						// otherwise falls back to the same six values as the DMA list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("hdma=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_hdma.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_hdma.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Sound Blaster OPL-MODE
					if (Strings.Left (IniBackupLine, Strings.InStr ("oplmode=", "=")).ToLower () == "oplmode=" && Strings.Len (IniBackupLine) - Strings.InStr ("oplmode=", "=") > 0) {//found "oplmode="
						// oplmode= entries are split and added in file order.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("oplmode=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_oplmode.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_oplmode.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Sound Blaster OPL-EMU
					if (Strings.Left (IniBackupLine, Strings.InStr ("oplemu=", "=")).ToLower () == "oplemu=" && Strings.Len (IniBackupLine) - Strings.InStr ("oplemu=", "=") > 0) {//found "oplemu="
						// oplemu= entries are split the same way. A value with no comma becomes a
						// single item.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("oplemu=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_oplemu.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_oplemu.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Sound Blaster OPL-Rate
					if (Strings.Left (IniBackupLine, Strings.InStr ("oplrate=", "=")).ToLower () == "oplrate=" && Strings.Len (IniBackupLine) - Strings.InStr ("oplrate=", "=") > 0) {//found "oplrate="
						// The key is tested on its first eight characters; "oplrate=" does not
						// start with "rate=", so the mixer branch above does not take it.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("oplrate=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SBLASTER_oplrate.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SBLASTER_oplrate.Items.Add (Backup.Trim());
						continue;
					}

					//Setting Gravis UltraSound Speed
					if (Strings.Left (IniBackupLine, Strings.InStr ("gusrate=", "=")).ToLower () == "gusrate=" && Strings.Len (IniBackupLine) - Strings.InStr ("gusrate=", "=") > 0) {//found "gusrate="
						// gusrate= entries fill only the GUS rate list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("gusrate=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_GUS_gusrate.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_GUS_gusrate.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Gravis UltraSound BASE
					if (Strings.Left (IniBackupLine, Strings.InStr ("gusbase=", "=")).ToLower () == "gusbase=" && Strings.Len (IniBackupLine) - Strings.InStr ("gusbase=", "=") > 0) {//found "gusbase="
						// gusbase= entries are kept as text, exactly like sbbase=.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("gusbase=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_GUS_gusbase.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_GUS_gusbase.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Gravis UltraSound IRQ
					if (Strings.Left (IniBackupLine, Strings.InStr ("gusirq=", "=")).ToLower () == "gusirq=" && Strings.Len (IniBackupLine) - Strings.InStr ("gusirq=", "=") > 0) {//found "gusirq="
						// The key is gusirq=, but the target is the GUS IRQ list, so the items are
						// kept apart from the sound card's irq= list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("gusirq=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_GUS_irq.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_GUS_irq.Items.Add (Backup.Trim());
						continue;
					}

					//Setting Gravis UltraSound DMA
					if (Strings.Left (IniBackupLine, Strings.InStr ("gusdma=", "=")).ToLower () == "gusdma=" && Strings.Len (IniBackupLine) - Strings.InStr ("gusdma=", "=") > 0) {//found "gusdma="
						// gusdma= entries fill only the GUS DMA list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("gusdma=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_GUS_dma.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_GUS_dma.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Speaker PC Sample Rate
					if (Strings.Left (IniBackupLine, Strings.InStr ("pcrate=", "=")).ToLower () == "pcrate=" && Strings.Len (IniBackupLine) - Strings.InStr ("pcrate=", "=") > 0) {//found "pcrate="
						// pcrate= entries fill the speaker's PC rate list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("pcrate=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SPEAKER_pcrate.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SPEAKER_pcrate.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Speaker Tandy Sample Rate
					if (Strings.Left (IniBackupLine, Strings.InStr ("tandyrate=", "=")).ToLower () == "tandyrate=" && Strings.Len (IniBackupLine) - Strings.InStr ("tandyrate=", "=") > 0) {//found "tandyrate="
						// The key length is 10 ("tandyrate="). Its entries fill only the Tandy
						// rate list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("tandyrate=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Joystick Type
					if (Strings.Left (IniBackupLine, Strings.InStr ("joysticktype=", "=")).ToLower () == "joysticktype=" && Strings.Len (IniBackupLine) - Strings.InStr ("joysticktype=", "=") > 0) {//found "joysticktype="
						// The key is "joysticktype=", with a key length of 13.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("joysticktype=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add (Backup.Trim());
						continue;
					}
						
					//Setting Serial 1 - Serial 2 - Serial 3 - Serial 4
					if (Strings.Left (IniBackupLine, Strings.InStr ("serial=", "=")).ToLower () == "serial=" && Strings.Len (IniBackupLine) - Strings.InStr ("serial=", "=") > 0) {//found "serial="
						// The first seven characters must be "serial=". "serialirq=..." gives
						// "seriali" and goes to the next branch, which is why the two keys can
						// share a prefix.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("serial=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							// One entry is pushed to all four port lists at once, so the four
							// always hold the same items from the INI.
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								ComboBox_PROFILE_SERIAL1_serial1.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL2_serial2.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL3_serial3.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL4_serial4.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							}
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else {
							// The tail entry goes to all four lists too, keeping them the same
							// length.
							ComboBox_PROFILE_SERIAL1_serial1.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL2_serial2.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL3_serial3.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL4_serial4.Items.Add (Backup.Trim());
						}
						continue;
					}
						
					//Setting Serial 1 IRQ - Serial 2 IRQ - Serial 3 IRQ - Serial 4 IRQ
					if (Strings.Left (IniBackupLine, Strings.InStr ("serialirq=", "=")).ToLower () == "serialirq=" && Strings.Len (IniBackupLine) - Strings.InStr ("serialirq=", "=") > 0) {//found "serialirq="
						// The key length is 10 ("serialirq="). Its entries are copied into each of
						// the four serial IRQ lists.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("serialirq=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							// All four IRQ lists get every non-empty entry in the same order.
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								ComboBox_PROFILE_SERIAL1_irq.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL2_irq.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL3_irq.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL4_irq.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							}
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else {
							ComboBox_PROFILE_SERIAL1_irq.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL2_irq.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL3_irq.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL4_irq.Items.Add (Backup.Trim());
						}
						continue;
					}
						
					//Setting Serial 1 SERIAL1 realport - Serial 2 SERIAL2 realport - Serial 3 SERIAL3 realport - Serial 4 SERIAL4 realport
					if (Strings.Left (IniBackupLine, Strings.InStr ("realport=", "=")).ToLower () == "realport=" && Strings.Len (IniBackupLine) - Strings.InStr ("realport=", "=") > 0) {//found "realport="
						// realport= entries are shared by all four serial realport lists.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("realport=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							// Each non-empty entry goes to every one of the four lists, in the
							// same order.
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							}
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else {
							ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Add (Backup.Trim());
							ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add (Backup.Trim());
						}
						continue;
					}
						
					//Setting Keyboard Layout
					if (Strings.Left (IniBackupLine, Strings.InStr ("keyboardlayout=", "=")).ToLower () == "keyboardlayout=" && Strings.Len (IniBackupLine) - Strings.InStr ("keyboardlayout=", "=") > 0) {//found "keyboardlayout="
						// The value is taken from the raw IniLine with InStr("keyboardlayout=",
						// "=") = 15 and only trailing blanks trimmed. Each entry is either
						// "Name:layout" or a bare word.
						string Backup = Strings.Right (IniLine, Strings.Len (IniLine) - Strings.InStr ("keyboardlayout=", "=")).TrimEnd ();
						if (Backup == string.Empty)
							continue;
						// These three variables outlive the loop passes. If the split inside the
						// try throws, the Add after the catch uses whatever values the previous
						// entry left in them.
						string LanguageStr = string.Empty;
						string KeyboardLayoutStr = string.Empty;
						String LangData = string.Empty;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								// Only the entry before the comma is taken; the remainder is
								// peeled off at the end of the pass.
								LangData = Strings.Left (Backup, Strings.InStr (Backup, ",") - 1);
								try {
									if (Strings.InStr (LangData, ":") > 0) {
										// Everything before the first colon, trimmed, becomes the
										// language string; for "German:gr" that is "German".
										LanguageStr = Strings.Left (LangData, Strings.InStr (LangData, ":") - 1).Trim ();
										// Everything after the first colon, trimmed, becomes the
										// layout string; for "German:gr" that is "gr". Any later
										// colons stay in it.
										KeyboardLayoutStr = Strings.Right (LangData, Strings.Len (LangData) - Strings.InStr (LangData, ":")).Trim ();
									} else {
										// A bare entry equal to "auto" in any letter case gives
										// "auto" for both strings inside the loop.
										if (LangData.ToLower() == "auto" || LangData.ToLower() == "auto") {
											LanguageStr = "auto";
											KeyboardLayoutStr = "auto";
										} else
										{
										// Any other bare entry, such as "us", is used as both the
										// language and the layout.
										LanguageStr = LangData.Trim();
										KeyboardLayoutStr = LangData.Trim();
										}
									}
								} catch { }
								// The trimmed language string and the layout string are paired in
								// a ComboboxItem. Empty entries never get this far.
								ComboBox_PROFILE_DOS_keyboardlayout.Items.Add (new ComboboxItem (LanguageStr.Trim(), KeyboardLayoutStr));
							}
							// This drops the entry just handled plus its comma and leading blanks,
							// as in the other splits.
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						// A trailing comma leaves nothing to add for the last entry.
						if (Backup == string.Empty)
							continue;
						
						// The last entry is handled like the loop's, except that a bare "auto" or
						// "none" both become the pair ("auto", "auto").
						LangData = Backup;
						try {
							if (Strings.InStr (LangData, ":") > 0) {
								LanguageStr = Strings.Left (LangData, Strings.InStr (LangData, ":") - 1).Trim ();
								KeyboardLayoutStr = Strings.Right (LangData, Strings.Len (LangData) - Strings.InStr (LangData, ":")).Trim ();
							} else {
								if (LangData.ToLower() == "auto" || LangData.ToLower() == "none") {
									LanguageStr = "auto";
									KeyboardLayoutStr = "auto";
								} else
								{
								LanguageStr = LangData.Trim();
								KeyboardLayoutStr = LangData.Trim();
								}
							}
							// Adds the final pair and moves to the next line. An exception during
							// the split skips the Add and also moves on.
							ComboBox_PROFILE_DOS_keyboardlayout.Items.Add (new ComboboxItem (LanguageStr.Trim(), KeyboardLayoutStr));
							continue;
						} catch { continue; }
					}
					
					//Setting Codepage
					if (Strings.Left (IniBackupLine, Strings.InStr ("codepage=", "=")).ToLower () == "codepage=" && Strings.Len (IniBackupLine) - Strings.InStr ("codepage=", "=") > 0) {//found "codepage="
						// The value is taken from the raw IniLine with InStr("codepage=", "=") = 9
						// and only trailing blanks trimmed. Entries have the form
						// "code:description", the reverse of the keyboard layout order.
						string Backup = Strings.Right (IniLine, Strings.Len (IniLine) - Strings.InStr ("codepage=", "=")).TrimEnd ();
						if (Backup == string.Empty)
							continue;
						// DESCRIPTION and VALUE feed the two parallel lists. Like the keyboard
						// variables, they keep the previous entry's values if a split throws.
						string DESCRIPTION = string.Empty;
						string VALUE = string.Empty;
						string CPData = string.Empty;
						// Advancing Backup in the for header means the continue for "default" or
						// "none" still moves to the next entry. Put in the body of a while loop,
						// that skip would not advance Backup and the loop would not end.
						for (; Strings.InStr(Backup, ",") > 0; Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ()) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								CPData = Strings.Left (Backup, Strings.InStr (Backup, ",") - 1);
								try {
									if (Strings.InStr (CPData, ":") > 0) {
										// Text after the colon is the description. For "437:United
										// States" (17 chars, colon at 4), Right(13) is "United
										// States".
										DESCRIPTION = Strings.Right (CPData, Strings.Len (CPData) - Strings.InStr (CPData, ":")).Trim ();
										// Text before the colon is the code; Left(3) gives "437".
										VALUE = Strings.Left (CPData, Strings.InStr (CPData, ":") - 1).Trim ();
									} else {
										// Bare "default" or "none" entries are dropped from both
										// lists, so the lists stay aligned.
										if (CPData.ToLower() == "default" || CPData.ToLower() == "none") continue;
										DESCRIPTION = CPData.Trim();
										VALUE = CPData.Trim();
									}
								} catch { }
								// The description and code are added together, so index n of one
								// list always belongs with index n of the other.
								ComboBox_PROFILE_DOS_codepage.Items.Add (DESCRIPTION);
								ComboBox_PROFILE_DOS_codepage_code.Items.Add (VALUE);
							}
						}
						// A trailing comma leaves no last entry.
						if (Backup == string.Empty)
							continue;
						// For "437:United States, none" the loop has already added the pair. The
						// tail "none" then hits the skip below, which continues the outer read
						// loop, and nothing more is added.
						CPData = Backup;
						try {
							if (Strings.InStr (CPData, ":") > 0) {
								DESCRIPTION = Strings.Right (CPData, Strings.Len (CPData) - Strings.InStr (CPData, ":")).Trim ();
								VALUE = Strings.Left (CPData, Strings.InStr (CPData, ":") - 1).Trim ();
							} else {
								if (CPData.ToLower() == "default" || CPData.ToLower() == "none") continue;
								DESCRIPTION = CPData.Trim();
								VALUE = CPData.Trim();
							}
							// The last pair is added to both lists together, keeping them the same
							// length.
							ComboBox_PROFILE_DOS_codepage.Items.Add (DESCRIPTION.Trim ());
							ComboBox_PROFILE_DOS_codepage_code.Items.Add (VALUE.Trim ());
							continue;
						} catch { continue; }
					}
				
					//Setting Default Drive Letter
					if (Strings.Left (IniBackupLine, Strings.InStr ("driveletter=", "=")).ToLower () == "driveletter=" && Strings.Len (IniBackupLine) - Strings.InStr ("driveletter=", "=") > 0) {//found "driveletter="
						// The key length is 12 ("driveletter="). Entries are usually "A:" style,
						// and any entry whose first character is z or Z is left out of every drive
						// list.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("driveletter=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty) {
								// Only the first character of the entry is checked, lowercased, so
								// "Z:" and "z:" are both dropped.
								if (Strings.Left(Strings.Left (Backup, Strings.InStr (Backup, ",") - 1), 1).ToLower() != "z")
								{
								// The same entry goes into all four drive lists, so a given index
								// means the same letter in each.
								ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_DRIVES_CDROM_DriveLetter.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Add (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
								}
							}
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						// The tail entry is subject to the same z check as those inside the loop.
						if (Backup != string.Empty && Strings.Left(Backup.ToLower(), 1) != "z")
						{
							ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Add (Backup.Trim());
							ComboBox_DRIVES_CDROM_DriveLetter.Items.Add (Backup.Trim());
							ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Add (Backup.Trim());
							ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Add (Backup.Trim());
						}
						//Default Driver Letters
						try {
							// These indexes assume the INI lists A:, B:, C: and D: first. With
							// fewer than four entries, an index is out of range and throws. The
							// catch then leaves the selections already made and skips the rest,
							// and the fallback selections never run, because the lists are not
							// empty.
							ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = 2;		//c
							ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = 3;			//d
							ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = 0;			//a
							ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = 3;		//d
							continue;}
						catch { continue; }
					}

					//Setting Reported DOS Version
					if (Strings.Left (IniBackupLine, Strings.InStr ("ReportedDOSVersion=", "=")).ToLower () == "reporteddosversion=" && Strings.Len (IniBackupLine) - Strings.InStr ("ReportedDOSVersion=", "=") > 0) {//found "reporteddosversion="
						// The key length is 19 ("ReportedDOSVersion="). The lowercased prefix is
						// compared, so any casing of the key matches.
						string Backup = Strings.Right (IniBackupLine, Strings.Len (IniBackupLine) - Strings.InStr ("ReportedDOSVersion=", "="));
						if (Backup == string.Empty)
							continue;
						while (Strings.InStr(Backup, ",") > 0) {
							// Each entry gets "DOS " in front, so "6.2,5.0" yields "DOS 6.2" and
							// "DOS 5.0". Every INI entry is prefixed, while the fallback's
							// "default" item is not.
							if (Strings.Left (Backup, Strings.InStr (Backup, ",") - 1) != string.Empty)
								ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("DOS " + Strings.Left (Backup, Strings.InStr (Backup, ",") - 1));
							Backup = Strings.Right (Backup, Strings.Len (Backup) - Strings.InStr (Backup, ",")).TrimStart ();
						}
						if (Backup == string.Empty)
							continue;
						else
							ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("DOS " + Backup.Trim());
						continue;
					}

					// Only lines that match no key get here, including a key with nothing after
					// '='. This ends the loop after such a final line. A matched final line ends
					// the loop instead at the blank-or-section test on the next pass.
					if (reader.EndOfStream) {//Detect EOF
						break;
					}
				}//End While
			}//End Using
			
			// Each list gets its built-in values only when the INI gave none. A list with even one
			// parsed item keeps only the parsed items, and each list is checked on its own.
			if (ComboBox_PROFILE_SDL_fullresolution.Items.Count == 0) {
				ComboBox_PROFILE_SDL_fullresolution.Items.Add("default");
				ComboBox_PROFILE_SDL_fullresolution.Items.Add("original");
				ComboBox_PROFILE_SDL_fullresolution.Items.Add("640x480");
				ComboBox_PROFILE_SDL_fullresolution.Items.Add("800x600");
				ComboBox_PROFILE_SDL_fullresolution.Items.Add("1024x768");
			}
			// The windowed list is checked apart from the full-screen list, though resolution=
			// fills both or neither.
			if (ComboBox_PROFILE_SDL_windowresolution.Items.Count == 0) {
				ComboBox_PROFILE_SDL_windowresolution.Items.Add("default");
				ComboBox_PROFILE_SDL_windowresolution.Items.Add("original");
				ComboBox_PROFILE_SDL_windowresolution.Items.Add("640x480");
				ComboBox_PROFILE_SDL_windowresolution.Items.Add("800x600");
				ComboBox_PROFILE_SDL_windowresolution.Items.Add("1024x768");
			}
			// Used only when output= supplied no entries.
			if (ComboBox_PROFILE_SDL_output.Items.Count == 0) {
				ComboBox_PROFILE_SDL_output.Items.Add("surface");
				ComboBox_PROFILE_SDL_output.Items.Add("overlay");
				ComboBox_PROFILE_SDL_output.Items.Add("opengl");
				ComboBox_PROFILE_SDL_output.Items.Add("openglnb");
				ComboBox_PROFILE_SDL_output.Items.Add("ddraw");
			}

			// Twelve machine names, in display order, when machine= is absent or empty.
			if (ComboBox_PROFILE_DOSBOX_machine.Items.Count == 0) {
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("hercules");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("cga");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("tandy");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("pcjr");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("ega");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("vgaonly");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("svga_s3");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("svga_et3000");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("svga_et4000");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("svga_paradise");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("vesa_nolfb");
				ComboBox_PROFILE_DOSBOX_machine.Items.Add("vesa_oldvbe");
			}
			// The memsize fallback values are plain strings, added in this order.
			if (ComboBox_PROFILE_DOSBOX_memsize.Items.Count == 0) {
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("0");
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("1");
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("2");
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("4");
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("8");
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("16");
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("32");
				ComboBox_PROFILE_DOSBOX_memsize.Items.Add("63");
			}
			
			// Eleven frame skip choices, "0" through "10".
			if (ComboBox_PROFILE_RENDER_frameskip.Items.Count == 0) {
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("0");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("1");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("2");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("3");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("4");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("5");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("6");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("7");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("8");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("9");
				ComboBox_PROFILE_RENDER_frameskip.Items.Add ("10");
			}
			// Eighteen scaler names, used when scaler= gave none.
			if (ComboBox_PROFILE_RENDER_scaler.Items.Count == 0) {
				ComboBox_PROFILE_RENDER_scaler.Items.Add("none");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("normal2x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("normal3x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("advmame2x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("advmame3x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("advinterp2x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("advinterp3x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("hq2x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("hq3x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("2xsai");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("super2xsai");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("supereagle");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("tv2x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("tv3x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("rgb2x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("rgb3x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("scan2x");
				ComboBox_PROFILE_RENDER_scaler.Items.Add("scan3x");
			}
			
			// Forty-four cycles values. This fallback runs only when the cycles list is empty,
			// independent of RMStartCycles below.
			if (ComboBox_PROFILE_CPU_cycles_value.Items.Count == 0) {
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("50");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("100");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("200");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("300");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("400");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("500");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("1000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("1500");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("2000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("2500");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("3000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("3500");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("4000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("4500");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("5000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("6000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("7000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("8000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("9000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("10000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("11000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("12000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("13000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("14000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("15000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("16000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("17000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("18000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("19000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("20000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("21000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("22000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("23000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("24000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("25000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("30000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("35000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("40000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("45000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("50000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("55000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("60000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("65000");
				ComboBox_PROFILE_CPU_cycles_value.Items.Add("70000");
			}
			// The same forty-four values for RMStartCycles, in the same order as the cycles list.
			if (ComboBox_PROFILE_CPU_RMStartCycles.Items.Count == 0) {
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("50");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("100");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("200");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("300");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("400");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("500");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("1000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("1500");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("2000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("2500");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("3000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("3500");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("4000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("4500");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("5000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("6000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("7000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("8000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("9000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("10000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("11000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("12000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("13000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("14000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("15000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("16000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("17000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("18000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("19000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("20000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("21000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("22000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("23000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("24000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("25000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("30000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("35000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("40000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("45000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("50000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("55000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("60000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("65000");
				ComboBox_PROFILE_CPU_RMStartCycles.Items.Add("70000");					
			}
			// Six CPU type names when cputype= is missing.
			if (ComboBox_PROFILE_CPU_cputype.Items.Count == 0) {
				ComboBox_PROFILE_CPU_cputype.Items.Add("auto");
				ComboBox_PROFILE_CPU_cputype.Items.Add("386");
				ComboBox_PROFILE_CPU_cputype.Items.Add("386_slow");
				ComboBox_PROFILE_CPU_cputype.Items.Add("486_slow");
				ComboBox_PROFILE_CPU_cputype.Items.Add("pentium_slow");
				ComboBox_PROFILE_CPU_cputype.Items.Add("386_prefetch");
			}

			// Mixer rates used when rate= gives nothing, in the order written.
			if (ComboBox_PROFILE_MIXER_rate.Items.Count == 0) {
				ComboBox_PROFILE_MIXER_rate.Items.Add("8000");
				ComboBox_PROFILE_MIXER_rate.Items.Add("11025");
				ComboBox_PROFILE_MIXER_rate.Items.Add("16000");
				ComboBox_PROFILE_MIXER_rate.Items.Add("32000");
				ComboBox_PROFILE_MIXER_rate.Items.Add("22050");
				ComboBox_PROFILE_MIXER_rate.Items.Add("32000");
				ComboBox_PROFILE_MIXER_rate.Items.Add("44100");
				ComboBox_PROFILE_MIXER_rate.Items.Add("48000");
				ComboBox_PROFILE_MIXER_rate.Items.Add("49716");
			}			
			// Seven block sizes, used when blocksize= is absent.
			if (ComboBox_PROFILE_MIXER_blocksize.Items.Count == 0) {
				ComboBox_PROFILE_MIXER_blocksize.Items.Add("256");
				ComboBox_PROFILE_MIXER_blocksize.Items.Add("512");
				ComboBox_PROFILE_MIXER_blocksize.Items.Add("1024");
				ComboBox_PROFILE_MIXER_blocksize.Items.Add("2048");
				ComboBox_PROFILE_MIXER_blocksize.Items.Add("3072");
				ComboBox_PROFILE_MIXER_blocksize.Items.Add("4096");
				ComboBox_PROFILE_MIXER_blocksize.Items.Add("8192");
			}			
			// Six prebuffer values, "5" to "30" in steps of five.
			if (ComboBox_PROFILE_MIXER_prebuffer.Items.Count == 0) {
				ComboBox_PROFILE_MIXER_prebuffer.Items.Add("5");
				ComboBox_PROFILE_MIXER_prebuffer.Items.Add("10");
				ComboBox_PROFILE_MIXER_prebuffer.Items.Add("15");
				ComboBox_PROFILE_MIXER_prebuffer.Items.Add("20");
				ComboBox_PROFILE_MIXER_prebuffer.Items.Add("25");
				ComboBox_PROFILE_MIXER_prebuffer.Items.Add("30");
			}
			
			// Three MPU-401 modes when mpu401= supplied none.
			if (ComboBox_PROFILE_MIDI_mpu401.Items.Count == 0) {
				ComboBox_PROFILE_MIDI_mpu401.Items.Add("none");
				ComboBox_PROFILE_MIDI_mpu401.Items.Add("intelligent");
				ComboBox_PROFILE_MIDI_mpu401.Items.Add("uart");
			}
			// Seven MIDI device names when mididevice= supplied none.
			if (ComboBox_PROFILE_MIDI_device.Items.Count == 0) {
				ComboBox_PROFILE_MIDI_device.Items.Add("none");
				ComboBox_PROFILE_MIDI_device.Items.Add("default");
				ComboBox_PROFILE_MIDI_device.Items.Add("alsa");
				ComboBox_PROFILE_MIDI_device.Items.Add("oss");
				ComboBox_PROFILE_MIDI_device.Items.Add("win32");
				ComboBox_PROFILE_MIDI_device.Items.Add("coreaudio");
				ComboBox_PROFILE_MIDI_device.Items.Add("coremidi");
			}
			
			// Seven sound card types when sbtype= supplied none.
			if (ComboBox_PROFILE_SBLASTER_sbtype.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_sbtype.Items.Add("none");
				ComboBox_PROFILE_SBLASTER_sbtype.Items.Add("sb1");
				ComboBox_PROFILE_SBLASTER_sbtype.Items.Add("sb2");
				ComboBox_PROFILE_SBLASTER_sbtype.Items.Add("sbpro1");
				ComboBox_PROFILE_SBLASTER_sbtype.Items.Add("sbpro2");
				ComboBox_PROFILE_SBLASTER_sbtype.Items.Add("sb16");
				ComboBox_PROFILE_SBLASTER_sbtype.Items.Add("gb");
			}
			// Eight base values, kept as text exactly as written.
			if (ComboBox_PROFILE_SBLASTER_sbbase.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("220");
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("240");
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("260");
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("280");
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("2a0");
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("2c0");
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("2e0");
				ComboBox_PROFILE_SBLASTER_sbbase.Items.Add("300");
			}
			// Seven IRQ choices for the sound card list alone.
			if (ComboBox_PROFILE_SBLASTER_irq.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_irq.Items.Add("3");
				ComboBox_PROFILE_SBLASTER_irq.Items.Add("5");
				ComboBox_PROFILE_SBLASTER_irq.Items.Add("7");
				ComboBox_PROFILE_SBLASTER_irq.Items.Add("9");
				ComboBox_PROFILE_SBLASTER_irq.Items.Add("10");
				ComboBox_PROFILE_SBLASTER_irq.Items.Add("11");
				ComboBox_PROFILE_SBLASTER_irq.Items.Add("12");
			}
			// Six DMA choices. The high DMA list below gets the same six.
			if (ComboBox_PROFILE_SBLASTER_dma.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_dma.Items.Add("0");
				ComboBox_PROFILE_SBLASTER_dma.Items.Add("1");
				ComboBox_PROFILE_SBLASTER_dma.Items.Add("3");
				ComboBox_PROFILE_SBLASTER_dma.Items.Add("5");
				ComboBox_PROFILE_SBLASTER_dma.Items.Add("6");
				ComboBox_PROFILE_SBLASTER_dma.Items.Add("7");
			}
			if (ComboBox_PROFILE_SBLASTER_hdma.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_hdma.Items.Add("0");
				ComboBox_PROFILE_SBLASTER_hdma.Items.Add("1");
				ComboBox_PROFILE_SBLASTER_hdma.Items.Add("3");
				ComboBox_PROFILE_SBLASTER_hdma.Items.Add("5");
				ComboBox_PROFILE_SBLASTER_hdma.Items.Add("6");
				ComboBox_PROFILE_SBLASTER_hdma.Items.Add("7");						
			}
			// Six OPL mode names.
			if (ComboBox_PROFILE_SBLASTER_oplmode.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_oplmode.Items.Add("auto");
				ComboBox_PROFILE_SBLASTER_oplmode.Items.Add("cms");
				ComboBox_PROFILE_SBLASTER_oplmode.Items.Add("opl2");
				ComboBox_PROFILE_SBLASTER_oplmode.Items.Add("dualopl2");
				ComboBox_PROFILE_SBLASTER_oplmode.Items.Add("opl3");
				ComboBox_PROFILE_SBLASTER_oplmode.Items.Add("none");
			}
			// Four OPL emulation names.
			if (ComboBox_PROFILE_SBLASTER_oplemu.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_oplemu.Items.Add("default");
				ComboBox_PROFILE_SBLASTER_oplemu.Items.Add("compat");
				ComboBox_PROFILE_SBLASTER_oplemu.Items.Add("fast");
				ComboBox_PROFILE_SBLASTER_oplemu.Items.Add("old");
			}
			// The same rate list as the mixer fallback, added to the OPL rate list.
			if (ComboBox_PROFILE_SBLASTER_oplrate.Items.Count == 0) {
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("8000");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("11025");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("16000");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("32000");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("22050");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("32000");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("44100");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("48000");
				ComboBox_PROFILE_SBLASTER_oplrate.Items.Add("49716");
			}
			
			// The GUS rate list falls back to that same sequence of rates.
			if (ComboBox_PROFILE_GUS_gusrate.Items.Count == 0) {
				ComboBox_PROFILE_GUS_gusrate.Items.Add("8000");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("11025");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("16000");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("32000");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("22050");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("32000");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("44100");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("48000");
				ComboBox_PROFILE_GUS_gusrate.Items.Add("49716");
			}
			// The GUS base fallback repeats the sound card base values.
			if (ComboBox_PROFILE_GUS_gusbase.Items.Count == 0) {
				ComboBox_PROFILE_GUS_gusbase.Items.Add("220");
				ComboBox_PROFILE_GUS_gusbase.Items.Add("240");
				ComboBox_PROFILE_GUS_gusbase.Items.Add("260");
				ComboBox_PROFILE_GUS_gusbase.Items.Add("280");
				ComboBox_PROFILE_GUS_gusbase.Items.Add("2a0");
				ComboBox_PROFILE_GUS_gusbase.Items.Add("2c0");
				ComboBox_PROFILE_GUS_gusbase.Items.Add("2e0");
				ComboBox_PROFILE_GUS_gusbase.Items.Add("300");
			}
			// The GUS IRQ fallback repeats the sound card IRQ values.
			if (ComboBox_PROFILE_GUS_irq.Items.Count == 0) {
				ComboBox_PROFILE_GUS_irq.Items.Add("3");
				ComboBox_PROFILE_GUS_irq.Items.Add("5");
				ComboBox_PROFILE_GUS_irq.Items.Add("7");
				ComboBox_PROFILE_GUS_irq.Items.Add("9");
				ComboBox_PROFILE_GUS_irq.Items.Add("10");
				ComboBox_PROFILE_GUS_irq.Items.Add("11");
				ComboBox_PROFILE_GUS_irq.Items.Add("12");
			}
			// The GUS DMA fallback repeats the sound card DMA values.
			if (ComboBox_PROFILE_GUS_dma.Items.Count == 0) {
				ComboBox_PROFILE_GUS_dma.Items.Add("0");
				ComboBox_PROFILE_GUS_dma.Items.Add("1");
				ComboBox_PROFILE_GUS_dma.Items.Add("3");
				ComboBox_PROFILE_GUS_dma.Items.Add("5");
				ComboBox_PROFILE_GUS_dma.Items.Add("6");
				ComboBox_PROFILE_GUS_dma.Items.Add("7");
			}
			
			// The PC speaker rate fallback reuses the shared rate sequence.
			if (ComboBox_PROFILE_SPEAKER_pcrate.Items.Count == 0) {
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("8000");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("11025");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("16000");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("32000");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("22050");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("32000");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("44100");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("48000");
				ComboBox_PROFILE_SPEAKER_pcrate.Items.Add("49716");
			}
			// The Tandy rate fallback uses that same sequence.
			if (ComboBox_PROFILE_SPEAKER_tandyrate.Items.Count == 0) {
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("8000");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("11025");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("16000");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("32000");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("22050");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("32000");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("44100");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("48000");
				ComboBox_PROFILE_SPEAKER_tandyrate.Items.Add("49716");
			}
			
			// Seven joystick types, with "none" first.
			if (ComboBox_PROFILE_JOYSTICK_joystictype.Items.Count == 0) {
				ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add("none");
				ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add("auto");
				ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add("2axis");
				ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add("4axis");
				ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add("4axis_2");
				ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add("fcs");
				ComboBox_PROFILE_JOYSTICK_joystictype.Items.Add("ch");
			}

			// Each serial port list is checked on its own and gets the same five modes, with
			// "disabled" first.
			if (ComboBox_PROFILE_SERIAL1_serial1.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL1_serial1.Items.Add("disabled");
				ComboBox_PROFILE_SERIAL1_serial1.Items.Add("dummy");
				ComboBox_PROFILE_SERIAL1_serial1.Items.Add("modem");
				ComboBox_PROFILE_SERIAL1_serial1.Items.Add("nullmodem");
				ComboBox_PROFILE_SERIAL1_serial1.Items.Add("directserial");
			}
			if (ComboBox_PROFILE_SERIAL2_serial2.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL2_serial2.Items.Add("disabled");
				ComboBox_PROFILE_SERIAL2_serial2.Items.Add("dummy");
				ComboBox_PROFILE_SERIAL2_serial2.Items.Add("modem");
				ComboBox_PROFILE_SERIAL2_serial2.Items.Add("nullmodem");
				ComboBox_PROFILE_SERIAL2_serial2.Items.Add("directserial");
			}
			if (ComboBox_PROFILE_SERIAL3_serial3.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL3_serial3.Items.Add("disabled");
				ComboBox_PROFILE_SERIAL3_serial3.Items.Add("dummy");
				ComboBox_PROFILE_SERIAL3_serial3.Items.Add("modem");
				ComboBox_PROFILE_SERIAL3_serial3.Items.Add("nullmodem");
				ComboBox_PROFILE_SERIAL3_serial3.Items.Add("directserial");
			}
			if (ComboBox_PROFILE_SERIAL4_serial4.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL4_serial4.Items.Add("disabled");
				ComboBox_PROFILE_SERIAL4_serial4.Items.Add("dummy");
				ComboBox_PROFILE_SERIAL4_serial4.Items.Add("modem");
				ComboBox_PROFILE_SERIAL4_serial4.Items.Add("nullmodem");
				ComboBox_PROFILE_SERIAL4_serial4.Items.Add("directserial");
			}

			// The IRQ lists start with "none", followed by eight numeric choices, repeated for
			// each port.
			if (ComboBox_PROFILE_SERIAL1_irq.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("none");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("3");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("5");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("6");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("7");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("9");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("10");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("11");
				ComboBox_PROFILE_SERIAL1_irq.Items.Add("15");
			}
			if (ComboBox_PROFILE_SERIAL2_irq.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("none");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("3");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("5");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("6");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("7");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("9");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("10");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("11");
				ComboBox_PROFILE_SERIAL2_irq.Items.Add("15");
			}
			if (ComboBox_PROFILE_SERIAL3_irq.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("none");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("3");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("5");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("6");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("7");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("9");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("10");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("11");
				ComboBox_PROFILE_SERIAL3_irq.Items.Add("15");
			}
			if (ComboBox_PROFILE_SERIAL4_irq.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("none");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("3");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("5");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("6");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("7");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("9");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("10");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("11");
				ComboBox_PROFILE_SERIAL4_irq.Items.Add("15");
			}
			
			// Each realport list falls back to COM1 through COM4.
			if (ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Add("COM1");
				ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Add("COM2");
				ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Add("COM3");
				ComboBox_PROFILE_SERIAL1_directserial_realport.Items.Add("COM4");
			}
			if (ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Add("COM1");
				ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Add("COM2");
				ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Add("COM3");
				ComboBox_PROFILE_SERIAL2_directserial_realport.Items.Add("COM4");
			}
			if (ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Add("COM1");
				ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Add("COM2");
				ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Add("COM3");
				ComboBox_PROFILE_SERIAL3_directserial_realport.Items.Add("COM4");
			}
			if (ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM1");
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM2");
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM3");
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM4");
			}
			if (ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Count == 0) {
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM1");
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM2");
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM3");
				ComboBox_PROFILE_SERIAL4_directserial_realport.Items.Add("COM4");
			}
			
			// A single ("auto", "auto") item, the same pair the parser builds for a bare auto
			// entry.
			if (ComboBox_PROFILE_DOS_keyboardlayout.Items.Count == 0) {
				ComboBox_PROFILE_DOS_keyboardlayout.Items.Add(new ComboboxItem ("auto", "auto"));
			}
			// The description and code fallbacks are each a single item. When both lists were
			// empty they line up at index 0.
			if (ComboBox_PROFILE_DOS_codepage.Items.Count == 0) {
				ComboBox_PROFILE_DOS_codepage.Items.Add("United States");
			}
			if (ComboBox_PROFILE_DOS_codepage_code.Items.Count == 0) {
				ComboBox_PROFILE_DOS_codepage_code.Items.Add("437");
			}
			
			// Twenty-four letters without Z:, matching the parser's dropping of z entries.
			// SelectedIndex 2 is "C:" in this list, and it is set only when this fallback fills
			// the list.
			if (ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.Count == 0) {
				ComboBox_DRIVES_HARDDRIVE_DriveLetter.Items.AddRange(new object[] { "A:", "B:", "C:", "D:", "E:", "F:", "G:", "H:", "I:", "J:", "K:", "L:", "M:", "N:", "O:", "P:", "Q:", "R:", "S:", "T:", "U:", "V:", "X:", "Y:"});
				ComboBox_DRIVES_HARDDRIVE_DriveLetter.SelectedIndex = 2;
			}
			// Index 3 in this list is "D:".
			if (ComboBox_DRIVES_CDROM_DriveLetter.Items.Count == 0) {
				ComboBox_DRIVES_CDROM_DriveLetter.Items.AddRange(new object[] { "A:", "B:", "C:", "D:", "E:", "F:", "G:", "H:", "I:", "J:", "K:", "L:", "M:", "N:", "O:", "P:", "Q:", "R:", "S:", "T:", "U:", "V:", "X:", "Y:"});
				ComboBox_DRIVES_CDROM_DriveLetter.SelectedIndex = 3;
			}
			// Index 0 in this list is "A:".
			if (ComboBox_DRIVES_FLOPPY_DriveLetter.Items.Count == 0) {
				ComboBox_DRIVES_FLOPPY_DriveLetter.Items.AddRange(new object[] { "A:", "B:", "C:", "D:", "E:", "F:", "G:", "H:", "I:", "J:", "K:", "L:", "M:", "N:", "O:", "P:", "Q:", "R:", "S:", "T:", "U:", "V:", "X:", "Y:"});
				ComboBox_DRIVES_FLOPPY_DriveLetter.SelectedIndex = 0;
			}
			// Index 3 is "D:", the same starting choice as the CD-ROM list.
			if (ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.Count == 0) {
				ComboBox_DRIVES_IMAGEFILE_DriveLetter.Items.AddRange(new object[] { "A:", "B:", "C:", "D:", "E:", "F:", "G:", "H:", "I:", "J:", "K:", "L:", "M:", "N:", "O:", "P:", "Q:", "R:", "S:", "T:", "U:", "V:", "X:", "Y:"});
				ComboBox_DRIVES_IMAGEFILE_DriveLetter.SelectedIndex = 3;
			}
			// "default" comes first without the "DOS " prefix, followed by five prefixed versions.
			if (ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Count == 0) {
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("default");
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("DOS 6.2");
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("DOS 6.0");
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("DOS 5.0");
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("DOS 4.0");
				ComboBox_PROFILE_PROFILESETUP_Misc_OSVersionCompatibilityDOS.Items.Add ("DOS 3.3");
			}

			// The whole language scan is wrapped so that a missing or unreadable DOSBoxDirectory
			// leaves just the "default" item.
			try {
                // Added before the directory is listed, so index 0 exists even when listing
                // throws.
                ComboBox_PROFILE_DOSBOX_language.Items.Add("default");
				string[] ListOfFiles = null;
				string FileNameWithoutExtension = string.Empty;
				// Only the top level of DOSBoxDirectory is searched for *.lng files. GetFiles
				// throws for a missing directory, and the catch below absorbs it.
				ListOfFiles = System.IO.Directory.GetFiles (DOSBoxDirectory, "*.lng", SearchOption.TopDirectoryOnly);
				foreach (string CurrentLngFile in ListOfFiles) {
					if (ListOfFiles.Length == 0) break;
					// Each path goes through GetFileNameFromPath and then
					// GetFileNamePathWithoutFileNameExtension, and the result becomes the item.
					// Files are added in the order GetFiles returns them.
					FileNameWithoutExtension = GetFileNamePathWithoutFileNameExtension (GetFileNameFromPath (CurrentLngFile));
					ComboBox_PROFILE_DOSBOX_language.Items.Add (FileNameWithoutExtension);
				}
			} catch { }
			// Selects the "default" entry added at the top of the try, whatever the scan found.
			ComboBox_PROFILE_DOSBOX_language.SelectedIndex = 0;
        }
	}
}
