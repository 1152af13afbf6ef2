/*
 * Fills the profile-setup information combo boxes and the dropdown cells of the game-info grid
 * from Information.ini, and lists the key/value lines of default.ini and Information.ini in two
 * options list views. ProgramInitialization_Information_ini writes Information.ini from an
 * embedded resource when it is absent. It then splits the comma-separated values of seven keys
 * into the combo boxes and copies each entry into a fixed row of DataGridView_MAIN_GameInfo. The
 * two Load…_Ini methods share one parser: they choose UTF-8 or Encoding.Default through
 * FileIsEncodedInUTF8, tag each key with the section header before it, and attach a TextChanged
 * handler last. LoadInformation_Ini opens Information.ini without the resource step, so it needs
 * the file to exist already.
 */
#pragma warning disable CS0108, CS0114, CS0169, CS0219, CS0414

namespace ValviLix
{
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Drawing;
	using global::System.IO;
	using global::System.Reflection;
	using global::System.Runtime.CompilerServices;
	using global::System.Text;
	using global::System.Windows.Forms;

	public partial class MainForm : myForm
	{
		/// <summary>
		/// The combo boxes are cleared first, so each call rebuilds them from the file. The grid
		/// cells filled at the end are never cleared, so they only gain entries across calls.
		/// </summary>
		private void ProgramInitialization_Information_ini()
		{
			string line = string.Empty;
			string trimmedLine = string.Empty;
			ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items.Clear();
			ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Items.Clear();
			ComboBox_PROFILE_PROFILESETUP_Information_Language1.Items.Clear();
			ComboBox_PROFILE_PROFILESETUP_Information_Location1.Items.Clear();
			ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Items.Clear();
			ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Items.Clear();
			ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items.Clear();
			// A failed write is swallowed, so if the file is still missing the StreamReader below
			// throws FileNotFoundException.
			if (!File.Exists(ApplicationDirectory + "\\Information.ini"))
			{
				try
				{
					File.WriteAllBytes(ApplicationDirectory + "\\Information.ini", Properties.Resources.Information_ini);
				}
				catch (Exception)
				{
				}
			}
			Encoding encoding = Encoding.Default;
			// Any file that FileIsEncodedInUTF8 does not report as UTF-8 is read with
			// Encoding.Default.
			if (FileIsEncodedInUTF8(ApplicationDirectory + "\\Information.ini") == true)
			{
				encoding = Encoding.UTF8;
			}
			else
			{
				encoding = Encoding.Default;
			}
			using (StreamReader streamReader = new StreamReader(ApplicationDirectory + "\\Information.ini", encoding))
			{
				while (!streamReader.EndOfStream)
				{
					line = Convert.ToString(streamReader.ReadLine());
					trimmedLine = Strings.Trim(line);
					// The key match ignores case. The position of "=" within "Genre=" is 6, the
					// key length, so Left compares the first 6 characters of the line. The second
					// test requires at least one character after the "=". Only the first matching
					// branch of the else-if chain runs for a line, and lines with other keys or
					// section headers are ignored.
					if (Strings.Left(trimmedLine, Strings.InStr("Genre=", "=")).ToLower() == "genre=" && Strings.Len(trimmedLine) - Strings.InStr("Genre=", "=") > 0)
					{
						// Right with Len minus 6 keeps everything after "Genre=", e.g.
						// "Genre=Action, RPG" gives "Action, RPG".
						string genres = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr("Genre=", "="));
						if (!(genres == string.Empty))
						{
							// Trace for "Action, RPG,,Puzzle": "Action" is added, and the rest
							// becomes "RPG,,Puzzle" once TrimStart drops the space. "RPG" is
							// added, and the empty piece before the second comma is skipped. The
							// loop stops at "Puzzle", which the check below adds trimmed. Pieces
							// taken before a comma keep any trailing spaces of their own.
							while (Strings.InStr(genres, ",") > 0)
							{
								if (Strings.Left(genres, Strings.InStr(genres, ",") - 1) != string.Empty)
								{
									ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items.Add(Strings.Left(genres, Strings.InStr(genres, ",") - 1));
								}
								// TrimStart with an empty char array removes leading whitespace.
								genres = Strings.Right(genres, Strings.Len(genres) - Strings.InStr(genres, ",")).TrimStart(new char[0]);
							}
							// A key repeated on another line appends its values again, because the
							// combo boxes are not de-duplicated here.
							if (genres != string.Empty)
							{
								ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items.Add(genres.Trim());
							}
						}
					}
					else if (Strings.Left(trimmedLine, Strings.InStr("Developer=", "=")).ToLower() == "Developer=".ToLower() && Strings.Len(trimmedLine) - Strings.InStr("Developer=", "=") > 0)
					{
						// Same splitting as Genre, feeding the developer box. The Publisher,
						// Language, Location, Rating and www branches below repeat it, each for
						// its own box.
						string developers = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr("Developer=", "="));
						if (!(developers == string.Empty))
						{
							while (Strings.InStr(developers, ",") > 0)
							{
								if (Strings.Left(developers, Strings.InStr(developers, ",") - 1) != string.Empty)
								{
									ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Items.Add(Strings.Left(developers, Strings.InStr(developers, ",") - 1));
								}
								developers = Strings.Right(developers, Strings.Len(developers) - Strings.InStr(developers, ",")).TrimStart(new char[0]);
							}
							if (developers != string.Empty)
							{
								ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Items.Add(developers.Trim());
							}
						}
					}
					else if (Strings.Left(trimmedLine, Strings.InStr("Publisher=", "=")).ToLower() == "Publisher=".ToLower() && Strings.Len(trimmedLine) - Strings.InStr("Publisher=", "=") > 0)
					{
						string publishers = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr("Publisher=", "="));
						if (!(publishers == string.Empty))
						{
							while (Strings.InStr(publishers, ",") > 0)
							{
								if (Strings.Left(publishers, Strings.InStr(publishers, ",") - 1) != string.Empty)
								{
									ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Items.Add(Strings.Left(publishers, Strings.InStr(publishers, ",") - 1));
								}
								publishers = Strings.Right(publishers, Strings.Len(publishers) - Strings.InStr(publishers, ",")).TrimStart(new char[0]);
							}
							if (publishers != string.Empty)
							{
								ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Items.Add(publishers.Trim());
							}
						}
					}
					else if (Strings.Left(trimmedLine, Strings.InStr("Language=", "=")).ToLower() == "Language=".ToLower() && Strings.Len(trimmedLine) - Strings.InStr("Language=", "=") > 0)
					{
						string languages = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr("Language=", "="));
						if (!(languages == string.Empty))
						{
							while (Strings.InStr(languages, ",") > 0)
							{
								if (Strings.Left(languages, Strings.InStr(languages, ",") - 1) != string.Empty)
								{
									ComboBox_PROFILE_PROFILESETUP_Information_Language1.Items.Add(Strings.Left(languages, Strings.InStr(languages, ",") - 1));
								}
								languages = Strings.Right(languages, Strings.Len(languages) - Strings.InStr(languages, ",")).TrimStart(new char[0]);
							}
							if (languages != string.Empty)
							{
								ComboBox_PROFILE_PROFILESETUP_Information_Language1.Items.Add(languages.Trim());
							}
						}
					}
					else if (Strings.Left(trimmedLine, Strings.InStr("Location=", "=")).ToLower() == "Location=".ToLower() && Strings.Len(trimmedLine) - Strings.InStr("Location=", "=") > 0)
					{
						string locations = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr("Location=", "="));
						if (!(locations == string.Empty))
						{
							while (Strings.InStr(locations, ",") > 0)
							{
								if (Strings.Left(locations, Strings.InStr(locations, ",") - 1) != string.Empty)
								{
									ComboBox_PROFILE_PROFILESETUP_Information_Location1.Items.Add(Strings.Left(locations, Strings.InStr(locations, ",") - 1));
								}
								locations = Strings.Right(locations, Strings.Len(locations) - Strings.InStr(locations, ",")).TrimStart(new char[0]);
							}
							if (locations != string.Empty)
							{
								ComboBox_PROFILE_PROFILESETUP_Information_Location1.Items.Add(locations.Trim());
							}
						}
					}
					else if (Strings.Left(trimmedLine, Strings.InStr("Rating=", "=")).ToLower() == "Rating=".ToLower() && Strings.Len(trimmedLine) - Strings.InStr("Rating=", "=") > 0)
					{
						string ratings = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr("Rating=", "="));
						if (!(ratings == string.Empty))
						{
							while (Strings.InStr(ratings, ",") > 0)
							{
								if (Strings.Left(ratings, Strings.InStr(ratings, ",") - 1) != string.Empty)
								{
									ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Items.Add(Strings.Left(ratings, Strings.InStr(ratings, ",") - 1));
								}
								ratings = Strings.Right(ratings, Strings.Len(ratings) - Strings.InStr(ratings, ",")).TrimStart(new char[0]);
							}
							if (ratings != string.Empty)
							{
								ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Items.Add(ratings.Trim());
							}
						}
					}
					else if (Strings.Left(trimmedLine, Strings.InStr("www=", "=")).ToLower() == "www=".ToLower() && Strings.Len(trimmedLine) - Strings.InStr("www=", "=") > 0)
					{
						// The match ignores case like the other keys, so "WWW=" also fills the
						// website box.
						string websites = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr("www=", "="));
						if (!(websites == string.Empty))
						{
							while (Strings.InStr(websites, ",") > 0)
							{
								if (Strings.Left(websites, Strings.InStr(websites, ",") - 1) != string.Empty)
								{
									ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items.Add(Strings.Left(websites, Strings.InStr(websites, ",") - 1));
								}
								websites = Strings.Right(websites, Strings.Len(websites) - Strings.InStr(websites, ",")).TrimStart(new char[0]);
							}
							if (websites != string.Empty)
							{
								ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items.Add(websites.Trim());
							}
						}
					}
				}
			}
			// Each combo list is merged into the dropdown of Cells[0] in a fixed grid row: www 2,
			// genre 3, rating 6, developer 7, publisher 8, location 9, language 10. The cast
			// throws InvalidCastException if that cell is not a DataGridViewComboBoxCell, and a
			// missing row throws ArgumentOutOfRangeException.
			foreach (object website in ComboBox_PROFILE_PROFILESETUP_Information_WWW1.Items)
			{
				// The Contains test keeps the dropdown free of repeats, even when the combo box
				// holds duplicates or the method runs again.
				if (((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[2].Cells[0]).Items.Contains(RuntimeHelpers.GetObjectValue(website)) == false)
				{
					((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[2].Cells[0]).Items.Add(RuntimeHelpers.GetObjectValue(website));
				}
			}
			foreach (object genre in ComboBox_PROFILE_PROFILESETUP_Information_Genre1.Items)
			{
				if (((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[3].Cells[0]).Items.Contains(RuntimeHelpers.GetObjectValue(genre)) == false)
				{
					((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[3].Cells[0]).Items.Add(RuntimeHelpers.GetObjectValue(genre));
				}
			}
			foreach (object rating in ComboBox_PROFILE_PROFILESETUP_Information_Rating1.Items)
			{
				if (((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[6].Cells[0]).Items.Contains(RuntimeHelpers.GetObjectValue(rating)) == false)
				{
					((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[6].Cells[0]).Items.Add(RuntimeHelpers.GetObjectValue(rating));
				}
			}
			foreach (object developer in ComboBox_PROFILE_PROFILESETUP_Information_Developer1.Items)
			{
				if (((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[7].Cells[0]).Items.Contains(RuntimeHelpers.GetObjectValue(developer)) == false)
				{
					((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[7].Cells[0]).Items.Add(RuntimeHelpers.GetObjectValue(developer));
				}
			}
			foreach (object publisher in ComboBox_PROFILE_PROFILESETUP_Information_Publisher1.Items)
			{
				if (((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[8].Cells[0]).Items.Contains(RuntimeHelpers.GetObjectValue(publisher)) == false)
				{
					((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[8].Cells[0]).Items.Add(RuntimeHelpers.GetObjectValue(publisher));
				}
			}
			foreach (object location in ComboBox_PROFILE_PROFILESETUP_Information_Location1.Items)
			{
				if (((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[9].Cells[0]).Items.Contains(RuntimeHelpers.GetObjectValue(location)) == false)
				{
					((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[9].Cells[0]).Items.Add(RuntimeHelpers.GetObjectValue(location));
				}
			}
			// Language is the last row to be filled.
			foreach (object language in ComboBox_PROFILE_PROFILESETUP_Information_Language1.Items)
			{
				if (((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[10].Cells[0]).Items.Contains(RuntimeHelpers.GetObjectValue(language)) == false)
				{
					((DataGridViewComboBoxCell)DataGridView_MAIN_GameInfo.Rows[10].Cells[0]).Items.Add(RuntimeHelpers.GetObjectValue(language));
				}
			}
		}

		/// <summary>
		/// Lists each key=value line of default.ini in three columns: the section, shown only on
		/// the first key after its header; the key including "="; and the value with commas turned
		/// into line breaks. The file is never created here, so a missing default.ini makes the
		/// StreamReader throw.
		/// </summary>
		private void ProgramInitialization_LoadDefault_Ini()
		{
			string line = string.Empty;
			string trimmedLine = string.Empty;
			string section = string.Empty;
			string fileName = "default.ini";
			listView listView = ListView_OPTIONS_Variables_VariablesLEFT;
			Encoding encoding = Encoding.Default;
			if (FileIsEncodedInUTF8(ApplicationDirectory + "\\" + fileName) == true)
			{
				encoding = Encoding.UTF8;
			}
			else
			{
				encoding = Encoding.Default;
			}
			TextBox_OPTIONS_Variables_VariablesRIGHT.Clear();
			listView.Items.Clear();
			using (StreamReader streamReader = new StreamReader(ApplicationDirectory + "\\" + fileName, encoding))
			{
				while (!streamReader.EndOfStream)
				{
					line = Convert.ToString(streamReader.ReadLine());
					trimmedLine = Strings.Trim(line);
					// A header such as "[Paths]" becomes "Paths". Every bracket in the line is
					// removed, not only the outer pair.
					if (Strings.Left(trimmedLine, 1) == "[")
					{
						section = trimmedLine;
						section = section.Replace("[", null);
						section = section.Replace("]", null);
					}
					// Blank lines are skipped. The EndOfStream test lets only a final blank line
					// fall through, and the "=" check below then ignores it.
					if (trimmedLine == string.Empty && !streamReader.EndOfStream)
					{
						continue;
					}
					// The split is at the first "=", so any later "=" stays in the value.
					if (Strings.InStr(trimmedLine, "=") > 0)
					{
						// For "Path=C:\a,b", the length is 11 and the "=" is at 5, so the value is
						// the last 6 characters, "C:\a,b". The key column gets the first 5,
						// "Path=", and the value column shows "C:\a" and "b" on two lines.
						string value = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr(trimmedLine, "="));
						listView.Items.Add(section);
						listView.Items[listView.Items.Count - 1].SubItems.Add(string.Empty);
						listView.Items[listView.Items.Count - 1].SubItems.Add(string.Empty);
						listView.Items[listView.Items.Count - 1].SubItems[1].Text = Strings.Left(trimmedLine, Strings.Len(trimmedLine) - Strings.Len(value));
						listView.Items[listView.Items.Count - 1].SubItems[2].Text = value.Replace(",", Environment.NewLine);
						// Resetting the section here leaves the first column empty for the later
						// keys of the same section, and for keys that appear before any header.
						section = string.Empty;
					}
				}
			}
			// Selecting row 0 throws when no key lines were found, and the catch leaves the list
			// with nothing selected.
			try
			{
				listView.Items[0].Selected = true;
			}
			catch (Exception)
			{
			}
			try
			{
				// The handler is attached after the text box was cleared above, so that Clear does
				// not reach the handler through this subscription.
				TextBox_OPTIONS_Variables_VariablesRIGHT.TextChanged += TextBox_OPTIONS_Variables_VariablesRIGHT_TextChanged;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same layout as the default.ini listing, but reads Information.ini into the information
		/// page.
		/// </summary>
		private void ProgramInitialization_LoadInformation_Ini()
		{
			string line = string.Empty;
			string trimmedLine = string.Empty;
			string section = string.Empty;
			// This is the file that ProgramInitialization_Information_ini restores from resources;
			// that restore is not repeated here.
			string fileName = "Information.ini";
			listView listView = ListView_OPTIONS_Information_InformationLEFT;
			Encoding encoding = Encoding.Default;
			if (FileIsEncodedInUTF8(ApplicationDirectory + "\\" + fileName) == true)
			{
				encoding = Encoding.UTF8;
			}
			else
			{
				encoding = Encoding.Default;
			}
			// The right-hand box and the list are cleared before reading, so the page shows only
			// this file's entries.
			TextBox_OPTIONS_Information_InformationRIGHT.Clear();
			listView.Items.Clear();
			using (StreamReader streamReader = new StreamReader(ApplicationDirectory + "\\" + fileName, encoding))
			{
				while (!streamReader.EndOfStream)
				{
					line = Convert.ToString(streamReader.ReadLine());
					trimmedLine = Strings.Trim(line);
					// Section names lose all brackets, as in the default.ini listing.
					if (Strings.Left(trimmedLine, 1) == "[")
					{
						section = trimmedLine;
						section = section.Replace("[", null);
						section = section.Replace("]", null);
					}
					if (trimmedLine == string.Empty && !streamReader.EndOfStream)
					{
						continue;
					}
					if (Strings.InStr(trimmedLine, "=") > 0)
					{
						// As with default.ini, the first "=" splits key from value, and commas in
						// the value become line breaks in the third column.
						string value = Strings.Right(trimmedLine, Strings.Len(trimmedLine) - Strings.InStr(trimmedLine, "="));
						listView.Items.Add(section);
						listView.Items[listView.Items.Count - 1].SubItems.Add(string.Empty);
						listView.Items[listView.Items.Count - 1].SubItems.Add(string.Empty);
						listView.Items[listView.Items.Count - 1].SubItems[1].Text = Strings.Left(trimmedLine, Strings.Len(trimmedLine) - Strings.Len(value));
						listView.Items[listView.Items.Count - 1].SubItems[2].Text = value.Replace(",", Environment.NewLine);
						// Only the first key after a header carries the section name.
						section = string.Empty;
					}
				}
			}
			try
			{
				// Selection fails when no key lines were read, and the exception is ignored.
				listView.Items[0].Selected = true;
			}
			catch (Exception)
			{
			}
			try
			{
				// The handler is attached after the box was cleared and filled, matching the order
				// used for default.ini.
				TextBox_OPTIONS_Information_InformationRIGHT.TextChanged += TextBox_OPTIONS_Information_InformationRIGHT_TextChanged;
			}
			catch (Exception)
			{
			}
		}
	}
}
