/*
 * Loads color themes from .ini files in themesDirectory and applies them to the form. getThemes
 * lists the available theme names. applyTheme reads one file line by line into ThemedColors, then
 * calls loadControlColors, which copies those colors into the form's color fields and recolors the
 * embedded skin bitmaps, and finally calls applySelectedTheme. CustomizeButton reads those fields
 * to style a button, and WndProc puts the themed selection colors into the system highlight colors
 * while the application is active and restores the startup values when it is not. While
 * backgroundWorkerIsWorking or prolongedOperationIsRunning is set, ProcessCmdKey and WndProc
 * swallow key presses, the maximize command and mouse activation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Resources;

namespace ValviLix
{
    public partial class MainForm : myForm
    {
        //THEMES ######################################################################################
        //THEMES ######################################################################################
        //THEMES ######################################################################################
        //THEMES ######################################################################################
        public void getThemes()
        {
            // Fills listBox_OPTIONS_Themes with one entry per .ini file directly inside
            // themesDirectory, showing the file name without its extension. Subfolders are not
            // searched, and the list is rebuilt from scratch on each call.
            string[] themesToBeParsed;

            // Directory.GetFiles throws DirectoryNotFoundException when the folder does not exist;
            // nothing here catches it, so the exception reaches the caller.
            themesToBeParsed = Directory.GetFiles(themesDirectory + @"\", "*.ini", SearchOption.TopDirectoryOnly);

            // Clearing first stops entries from an earlier call from piling up when the list is
            // refreshed.
            listBox_OPTIONS_Themes.Items.Clear();

            foreach (var item in themesToBeParsed)
            {
                // Keeping the left Len - 4 characters drops the four-character ".ini" suffix, e.g.
                // "Dark.ini" (8 characters) becomes "Dark"; only the bare name is stored, not the
                // path.
                listBox_OPTIONS_Themes.Items.Add(Strings.Left(GetFileNameFromPath(item), Strings.Len(GetFileNameFromPath(item)) - 4));
            }
            // Setting Sorted after adding makes the listbox order the entries alphabetically,
            // whatever order GetFiles returned them in.
            listBox_OPTIONS_Themes.Sorted = true;
        }

        /// <summary>
        /// Splits stringToBeParsed on delimiter, skipping empty pieces and left-trimming what
        /// remains after each delimiter; applyTheme uses it to break an "R,G,B" value into parts.
        /// Input with no delimiter gives a one-entry array holding the trimmed input, or
        /// string.Empty if that is blank. Once a piece has been stored, the array carries spare
        /// null slots at the end, so callers should only index the parts they expect.
        /// </summary>
        string[] getStringArray(string stringToBeParsed, string delimiter = ",")
        {
            // thiscount is both the number of pieces stored so far and the index the next piece
            // goes into.
            int thiscount = 0;
            // Starts with one slot so a single undelimited value can be stored at index 0 without
            // resizing.
            string[] thisarray = new string[] { string.Empty };

            // The loop treats InStr as a 1-based position with 0 for not found, so it runs while
            // at least one delimiter remains in what is left of the input.
            while (Strings.InStr(stringToBeParsed, delimiter) > 0)
            {
                // Empty pieces, such as between two adjacent delimiters or before a leading one,
                // are skipped without advancing thiscount.
                if (Strings.Left(stringToBeParsed, Strings.InStr(stringToBeParsed, delimiter) - 1) != string.Empty)
                {
                    // Left(..., InStr - 1) takes the text before the first delimiter; the piece
                    // keeps any trailing spaces, so "10 ,20" stores "10 ".
                    thisarray[thiscount] = Strings.Replace(Strings.Left(stringToBeParsed, Strings.InStr(stringToBeParsed, delimiter) - 1), delimiter, null);
                    thiscount += 1;
                    // Resizing to thiscount + 2 keeps a free slot ahead of the next write, e.g.
                    // after storing "10" and "20" from "10,20,30" the array has 4 entries, "30"
                    // then fills index 2 and index 3 stays null.
                    Array.Resize(ref thisarray, thiscount + 2);
                }
                // Drops everything through the first delimiter and left-trims the rest: for "10,
                // 20", Len 6 minus InStr 3 keeps " 20", which becomes "20".
                stringToBeParsed = Strings.LTrim(Strings.Right(stringToBeParsed, Strings.Len(stringToBeParsed) - Strings.InStr(stringToBeParsed, delimiter)));
            }
            // The text after the last delimiter is stored only if it is not blank, so a trailing
            // delimiter adds nothing.
            if (Strings.Trim(stringToBeParsed) != string.Empty)
            {
                thisarray[thiscount] = Strings.Replace(Strings.Trim(stringToBeParsed), delimiter, null);
            }
            // For "10,20" the result is {"10", "20", null}; ",," gives the untouched {""}.
            return thisarray;
        }

        /// <summary>
        /// Reads a theme file line by line and stores each recognised key=value color in
        /// ThemedColors, then refreshes the form from those values. A missing file returns at once
        /// with nothing changed. Keys are matched case-sensitively at the start of the trimmed
        /// line, so a space before "=" stops a key from matching. Lines that match no key are
        /// ignored. Keys the file does not mention leave their ThemedColors value as it was, so the
        /// color an earlier theme set for that key stays in effect.
        /// </summary>
        public void applyTheme(string themeNameWithPath)
        {
            // done is only a true constant that the encoding check below is compared against.
            bool done = true;

            if (!File.Exists(themeNameWithPath)) return;

            string lineRead = string.Empty;
            string lineTrim = string.Empty;

            Encoding streamReaderEncoding = Encoding.UTF8;

            // FileIsEncodedInUTF8 chooses between UTF-8 and Encoding.Default, which on .NET
            // Framework is the system ANSI code page; this StreamReader constructor still honours
            // a byte order mark if the file has one.
            var fileEncoded = FileIsEncodedInUTF8(themeNameWithPath);

            if (fileEncoded == done)
            {
                streamReaderEncoding = Encoding.UTF8;
            }
            else
            {
                streamReaderEncoding = Encoding.Default;
            }

            // The local named File shadows System.IO.File inside this block, so File here is the
            // reader, not the static class used above.
            using (StreamReader File = new StreamReader(themeNameWithPath, streamReaderEncoding))
            {
                while (!File.EndOfStream)
                {
                    lineRead = File.ReadLine();
                    // Trimming lets keys be indented and leaves no trailing spaces on the value.
                    lineTrim = Strings.Trim(lineRead);

                    #region backColor
                    // Each region has the same shape. The prefix test matches the key, and the
                    // length test, which counts characters after removing double quotes, needs at
                    // least one non-quote character after "=". The value is either a known color
                    // name such as "Red" or comma-separated red, green and blue numbers such as
                    // "240,240,240". Once the try is entered, the finally block runs on every
                    // exit, so the key is assigned either the parsed color or this region's
                    // default; "300,0,0", which Color.FromArgb rejects, gives the default. The
                    // continue also means one line sets at most one key.
                    if (Strings.Left(lineTrim, "backColor=".Length) == "backColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "backColor=".Length) > 0)
                    {
                        // This is the color backColor gets when the name is not a known color or
                        // the numbers fail to parse.
                        Color colorFromCode = Color.FromArgb(250, 247, 240);
                        // Right(len - key length) takes everything after "=", e.g.
                        // "backColor=250,247,240" gives "250,247,240".
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "backColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            // A value without a comma is tried as a color name; Color.FromName
                            // returns a color whose IsKnownColor is false for unrecognised names,
                            // so the default is kept.
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                // Only the first three parts are used, so a fourth number is
                                // ignored; with only two parts, the third entry is the null spare
                                // slot that getStringArray leaves.
                                string[] thisArray = getStringArray(stringColorCode);
                                // FromArgb with three arguments gives an opaque color and throws
                                // ArgumentException for any part outside 0 to 255; the catch below
                                // then leaves the default in place.
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            // continue inside try still runs the finally block first, and that
                            // block is where the key is actually stored.
                            continue;
                        }
                        catch
                        {
                            // A parse failure is swallowed here; the finally block still assigns
                            // the untouched default.
                            continue;
                        }
                        finally
                        {
                            // Assigning in finally covers both the success and the failure path
                            // with one statement.
                            ThemedColors.BackColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region foreColor
                    if (Strings.Left(lineTrim, "foreColor=".Length) == "foreColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "foreColor=".Length) > 0)
                    {
                        // foreColor falls back to Black when the value is unusable; parsing is the
                        // same as for backColor.
                        Color colorFromCode = Color.Black;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "foreColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.ForeColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region selectionColor
                    if (Strings.Left(lineTrim, "selectionColor=".Length) == "selectionColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "selectionColor=".Length) > 0)
                    {
                        // selectionColor falls back to DimGray when the value is unusable.
                        Color colorFromCode = Color.DimGray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "selectionColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            // Forcing alpha to 255 keeps only RGB, so a name like Transparent
                            // (ARGB 0,255,255,255) ends up opaque white; WndProc later passes this
                            // color to the system highlight.
                            ThemedColors.SelectionColor = Color.FromArgb(255, colorFromCode.R, colorFromCode.G, colorFromCode.B);
                        }
                    }
                    #endregion
                    #region menuColor
                    if (Strings.Left(lineTrim, "menuColor=".Length) == "menuColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "menuColor=".Length) > 0)
                    {
                        // menuColor falls back to Beige; CustomizeButton uses it as a skinned
                        // button's normal background.
                        Color colorFromCode = Color.Beige;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "menuColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.MenuColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region menuTextColor
                    if (Strings.Left(lineTrim, "menuTextColor=".Length) == "menuTextColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "menuTextColor=".Length) > 0)
                    {
                        // menuTextColor falls back to DarkSlateGray when the value is unusable.
                        Color colorFromCode = Color.DarkSlateGray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "menuTextColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.MenuTextColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region disabledMenuTextColor
                    if (Strings.Left(lineTrim, "disabledMenuTextColor=".Length) == "disabledMenuTextColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "disabledMenuTextColor=".Length) > 0)
                    {
                        // disabledMenuTextColor falls back to DarkGray when the value is unusable.
                        Color colorFromCode = Color.DarkGray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "disabledMenuTextColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.DisabledMenuTextColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region windowColor
                    if (Strings.Left(lineTrim, "windowColor=".Length) == "windowColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "windowColor=".Length) > 0)
                    {
                        // windowColor falls back to LightGoldenrodYellow; loadControlColors later
                        // recolors the command and header bitmaps with it.
                        Color colorFromCode = Color.LightGoldenrodYellow;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "windowColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.WindowColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region selectionForeColor
                    if (Strings.Left(lineTrim, "selectionForeColor=".Length) == "selectionForeColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "selectionForeColor=".Length) > 0)
                    {
                        // selectionForeColor shares windowColor's LightGoldenrodYellow default.
                        Color colorFromCode = Color.LightGoldenrodYellow;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "selectionForeColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            // As with selectionColor, alpha is forced to 255; WndProc hands this
                            // color to the system highlight text color.
                            ThemedColors.SelectionForeColor = Color.FromArgb(255, colorFromCode.R, colorFromCode.G, colorFromCode.B);
                        }
                    }
                    #endregion
                    #region windowTextColor
                    if (Strings.Left(lineTrim, "windowTextColor=".Length) == "windowTextColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "windowTextColor=".Length) > 0)
                    {
                        // windowTextColor and labelColor share the dark default 22,22,44.
                        Color colorFromCode = Color.FromArgb(22, 22, 44);
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "windowTextColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.WindowTextColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region labelColor
                    if (Strings.Left(lineTrim, "labelColor=".Length) == "labelColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "labelColor=".Length) > 0)
                    {
                        Color colorFromCode = Color.FromArgb(22, 22, 44);
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "labelColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.LabelColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region tabPageBorderColor
                    if (Strings.Left(lineTrim, "tabPageBorderColor=".Length) == "tabPageBorderColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "tabPageBorderColor=".Length) > 0)
                    {
                        // tabPageBorderColor, gridColor and controlsColor all fall back to
                        // LightGray.
                        Color colorFromCode = Color.LightGray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "tabPageBorderColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.TabPageBorderColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region gridColor
                    if (Strings.Left(lineTrim, "gridColor=".Length) == "gridColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "gridColor=".Length) > 0)
                    {
                        Color colorFromCode = Color.LightGray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "gridColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.GridColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region controlsColor
                    if (Strings.Left(lineTrim, "controlsColor=".Length) == "controlsColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "controlsColor=".Length) > 0)
                    {
                        Color colorFromCode = Color.LightGray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "controlsColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.ControlsColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region windowFrameColor
                    if (Strings.Left(lineTrim, "windowFrameColor=".Length) == "windowFrameColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "windowFrameColor=".Length) > 0)
                    {
                        // windowFrameColor and sliderColor fall back to Gray; CustomizeButton uses
                        // windowFrameColor for every border state.
                        Color colorFromCode = Color.Gray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "windowFrameColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.WindowFrameColor = colorFromCode;
                        }
                    }
                    #endregion
                    #region sliderColor
                    if (Strings.Left(lineTrim, "sliderColor=".Length) == "sliderColor=" & (Strings.Len(lineTrim.Replace("\"", null)) - "sliderColor=".Length) > 0)
                    {
                        // sliderColor drives the recoloring of the scrollbar and slider thumb
                        // bitmaps in loadControlColors.
                        Color colorFromCode = Color.Gray;
                        string stringColorCode = Strings.Right(lineTrim, Strings.Len(lineTrim) - "sliderColor=".Length);
                        if (string.IsNullOrEmpty(stringColorCode)) continue;
                        try
                        {
                            if (!stringColorCode.Contains(","))
                            {
                                if (Color.FromName(stringColorCode).IsKnownColor) colorFromCode = Color.FromName(stringColorCode);
                            }
                            else
                            {
                                string[] thisArray = getStringArray(stringColorCode);
                                colorFromCode = Color.FromArgb((int)Strings.Val(thisArray[0]), (int)Strings.Val(thisArray[1]), (int)Strings.Val(thisArray[2]));
                            }
                            continue;
                        }
                        catch
                        {
                            continue;
                        }
                        finally
                        {
                            ThemedColors.SliderColor = colorFromCode;
                        }
                    }
                    #endregion
                }
            }
            // Runs only after the whole file is read, so the form's color fields and recolored
            // bitmaps reflect every key the file set; applySelectedTheme is then called with null.
            loadControlColors();
            applySelectedTheme(null);
        }

        /// <summary>
        /// While a background job or long operation runs, key-down and system key-down messages are
        /// reported as handled, so the key press is not processed further. All other messages, and
        /// every key when idle, go to the base handler. Any exception while checking is swallowed
        /// and the key is processed normally.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //THIS IS FOR THE BACKGROUNDWORKERS - NOT IDEAL SOLUTION
            try
            {
                // The single | evaluates both flags; either one set is enough to block keys.
                if ((backgroundWorkerIsWorking | prolongedOperationIsRunning))
                {
                    // Only WM_KEYDOWN and WM_SYSKEYDOWN are filtered; other keyboard messages fall
                    // through to the base call.
                    if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
                    {
                        return true;
                    }
                }
            }
            catch { }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region MOUSE AND MESSAGES
        /// <summary>
        /// Handles two jobs: it swaps the system-wide highlight colors when the application gains
        /// or loses activation, and while work is running it drops the maximize system command and
        /// refuses mouse activation. Every message that is not returned early still reaches
        /// base.WndProc.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_ACTIVATEAPP:
                    // For WM_ACTIVATEAPP a nonzero wParam means this application is being
                    // activated, and zero means another application is.
                    this.appActive = ((int)m.WParam != 0);
                    if (this.appActive)
                    {
                        // The themed colors are rebuilt with alpha 255 and converted through Rgb
                        // to the uint form that SetSysColors takes.
                        myCOLOR_HIGHLIGHT = (uint)new Rgb(Color.FromArgb(255, ThemedColors.SelectionColor.R, ThemedColors.SelectionColor.G, ThemedColors.SelectionColor.B)).ToInt32();
                        myCOLOR_HIGHLIGHTTEXT = (uint)new Rgb(Color.FromArgb(255, ThemedColors.SelectionForeColor.R, ThemedColors.SelectionForeColor.G, ThemedColors.SelectionForeColor.B)).ToInt32();
                        // SetSysColors changes the colors for every application on the desktop,
                        // which is why the startup values are put back whenever this application
                        // loses activation.
                        SetSysColors(1, new int[] { COLOR_HIGHLIGHT }, new uint[] { myCOLOR_HIGHLIGHT });
                        SetSysColors(1, new int[] { COLOR_HIGHLIGHTTEXT }, new uint[] { myCOLOR_HIGHLIGHTTEXT });
                    }
                    else
                    {
                        // startUpSystemColor_COLOR_HIGHLIGHT and
                        // startUpSystemColor_COLOR_HIGHLIGHTTEXT hold the values to restore; this
                        // branch runs whenever another application becomes active.
                        SetSysColors(1, new int[] { COLOR_HIGHLIGHT }, new uint[] { startUpSystemColor_COLOR_HIGHLIGHT });
                        SetSysColors(1, new int[] { COLOR_HIGHLIGHTTEXT }, new uint[] { startUpSystemColor_COLOR_HIGHLIGHTTEXT });
                    }
                    // break leaves only the switch; WM_ACTIVATEAPP still goes on to base.WndProc
                    // below.
                    break;
            }

            #region backgroundworker managing for form movement/resize + disabling maximihze and mouse over
            try
            {
                if ((backgroundWorkerIsWorking | prolongedOperationIsRunning))
                {
                    switch (m.Msg)
                    {
                        // 0x0112 is WM_SYSCOMMAND; Win32 uses the low four bits of its wParam
                        // internally, so the mask leaves just the command.
                        case 0x0112:
                            int sc = m.WParam.ToInt32() & 0xfff0;
                            // 0xF030 is SC_MAXIMIZE: returning before base.WndProc drops the
                            // maximize request while work runs, while other system commands carry
                            // on.
                            if (sc == 0xF030) return;
                            break;
                    }
                    if (m.Msg == WM_MOUSEACTIVATE)
                    {
                        // A result of 4 is MA_NOACTIVATEANDEAT: the window is not activated and
                        // the mouse message is discarded, so clicks do nothing while work runs.
                        m.Result = new IntPtr(4);
                        return;
                    }
                }
            }
            catch { }
            #endregion
            // Every message not returned above gets default handling, including those seen while
            // an exception was caught.
            base.WndProc(ref m);
        }
        #endregion


        /// <summary>
        /// Returns every control below control, at any depth, whose runtime type is exactly type;
        /// controls of a subclass of type are not included, and control itself is never in the
        /// result. control must be a Control, or the as-cast gives null and reading Controls throws
        /// NullReferenceException at once. The rest of the query is lazy: deeper levels are walked,
        /// and Cast&lt;T&gt; checks each child, only when the result is enumerated.
        /// </summary>
        public IEnumerable<T> GetAllControls<T>(T control, Type type)
        {
            var controls = (control as Control).Controls.Cast<T>();

            // Each child is recursed into before the direct children are matched, e.g. a panel
            // holding a button yields the button from the panel's recursion first and then the
            // panel, if the panel matches type.
            return controls.SelectMany(ctrl => this.GetAllControls(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        #region THEMES
        /// <summary>
        /// Copies each ThemedColors entry into the form's own color field, then rebuilds the skin
        /// bitmaps by passing each embedded resource image with one themed color to
        /// cColorBalance.colorBalance. The fields are set first because the bitmap calls read them:
        /// sliderColor for the scrollbar parts and thumb, controlsColor for combo, checkbox, spin,
        /// radio button and track, windowColor for command and header, foreColor for progress and
        /// fader, and tabPageBorderColor for tabs.
        /// </summary>
        public void loadControlColors()
        {
            // Rebuilding with alpha 255 keeps the RGB but makes each field opaque even if the
            // theme named a transparent known color.
            backColor = Color.FromArgb(255, ThemedColors.BackColor.R, ThemedColors.BackColor.G, ThemedColors.BackColor.B);
            foreColor = Color.FromArgb(255, ThemedColors.ForeColor.R, ThemedColors.ForeColor.G, ThemedColors.ForeColor.B);
            selectionColor = Color.FromArgb(255, ThemedColors.SelectionColor.R, ThemedColors.SelectionColor.G, ThemedColors.SelectionColor.B);
            menuColor = Color.FromArgb(255, ThemedColors.MenuColor.R, ThemedColors.MenuColor.G, ThemedColors.MenuColor.B);
            windowColor = Color.FromArgb(255, ThemedColors.WindowColor.R, ThemedColors.WindowColor.G, ThemedColors.WindowColor.B);
            selectionForeColor = Color.FromArgb(255, ThemedColors.SelectionForeColor.R, ThemedColors.SelectionForeColor.G, ThemedColors.SelectionForeColor.B);
            windowTextColor = Color.FromArgb(255, ThemedColors.WindowTextColor.R, ThemedColors.WindowTextColor.G, ThemedColors.WindowTextColor.B);
            menuTextColor = Color.FromArgb(255, ThemedColors.MenuTextColor.R, ThemedColors.MenuTextColor.G, ThemedColors.MenuTextColor.B);
            labelColor = Color.FromArgb(255, ThemedColors.LabelColor.R, ThemedColors.LabelColor.G, ThemedColors.LabelColor.B);
            tabPageBorderColor = Color.FromArgb(255, ThemedColors.TabPageBorderColor.R, ThemedColors.TabPageBorderColor.G, ThemedColors.TabPageBorderColor.B);
            gridColor = Color.FromArgb(255, ThemedColors.GridColor.R, ThemedColors.GridColor.G, ThemedColors.GridColor.B);
            controlsColor = Color.FromArgb(255, ThemedColors.ControlsColor.R, ThemedColors.ControlsColor.G, ThemedColors.ControlsColor.B);
            windowFrameColor = Color.FromArgb(255, ThemedColors.WindowFrameColor.R, ThemedColors.WindowFrameColor.G, ThemedColors.WindowFrameColor.B);
            sliderColor = Color.FromArgb(255, ThemedColors.SliderColor.R, ThemedColors.SliderColor.G, ThemedColors.SliderColor.B);

            // The results replace the bitmaps held in these fields each time a theme is applied.
            vienna_ScrollHorzShaft = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_ScrollHorzShaft,sliderColor);
            vienna_ScrollHorzArrow = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_ScrollHorzArrow,sliderColor);
            vienna_ScrollHorzThumb = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_ScrollHorzThumb,sliderColor);
            vienna_ScrollVertShaft = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_ScrollVertShaft,sliderColor);
            vienna_ScrollVertArrow = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_ScrollVertArrow,sliderColor);
            vienna_ScrollVertThumb = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_ScrollVertThumb,sliderColor);
            vienna_combo = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_combo, controlsColor);
            vienna_command = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_command,windowColor);
            vienna_checkbox = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_checkbox,controlsColor);
            vienna_header = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_header,windowColor);

            vienna_Progress = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_Progress,foreColor);
            vienna_spin = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_spin,controlsColor);
            vienna_radiobutton = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_radiobutton,controlsColor);
            vienna_Tab = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_Tab, tabPageBorderColor);
            vienna_thumb = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_thumb,sliderColor);
            vienna_Track = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.vienna_Track,controlsColor);
            fader = ValviLix.cColorBalance.colorBalance(global::ValviLix.Properties.Resources.fader,foreColor);
        }

        /// <summary>
        /// Styles a myButton from the current theme fields: standard flat style with a visual-style
        /// back color, this form's backColor and foreColor and, when mainFormRef's skin-on-controls
        /// checkbox is checked, a CustomButtonUIAppearance with per-state colors taken from
        /// mainFormRef.
        /// </summary>
        public void CustomizeButton(ref myButton button)
        {

            button.EnableCustomAppearance = mainFormRef.checkBox_OPTIONS_Themes_UseSkinOnControls.Checked;
            button.EnableCustomAppearance = checkBox_OPTIONS_Themes_UseSkinOnControls.Checked;
            button.FlatStyle = FlatStyle.Standard;
            button.UseVisualStyleBackColor = true;

            button.BackColor = backColor;
            button.ForeColor = foreColor;

            // The custom appearance is attached only when this checkbox is checked; otherwise
            // CustomAppearance is not assigned here and keeps its existing value.
            if (mainFormRef.checkBox_OPTIONS_Themes_UseSkinOnControls.Checked)
            {
                var customAppProp = new CustomButtonUIAppearance(button);
                customAppProp.EnableAntiAlias = true;
                // Border thickness 2 applies to every state, and every state uses windowFrameColor
                // for the border.
                customAppProp.BorderThicness = 2;
                                        
                // The normal state uses menuColor; hover and checked use selectionColor with
                // backColor as text, and pressed uses windowColor with foreColor as text.
                customAppProp.BackColor = mainFormRef.menuColor;
                customAppProp.CheckedForeColor = mainFormRef.backColor;
                customAppProp.BorderColor = mainFormRef.windowFrameColor;
                customAppProp.CheckedBackColor = mainFormRef.selectionColor;
                customAppProp.CheckedBorderColor = mainFormRef.windowFrameColor;                
                customAppProp.MouseDownBackColor = mainFormRef.windowColor;
                customAppProp.MouseDownBorderColor = mainFormRef.windowFrameColor;
                customAppProp.MouseDownForeColor = mainFormRef.foreColor;
                customAppProp.MouseHoverBackColor = mainFormRef.selectionColor;
                customAppProp.MouseHoverBorderColor = mainFormRef.windowFrameColor;
                customAppProp.MouseHoverForeColor = mainFormRef.backColor;

                // The appearance is assigned only after all its colors are set, so the button
                // receives a fully configured object.
                button.CustomAppearance = customAppProp;
            }
        }
        #endregion

    }
}
