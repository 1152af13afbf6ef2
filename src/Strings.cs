/*
 * Each method forwards its arguments unchanged to Microsoft.VisualBasic, so callers keep VB's
 * 1-based positions and lenient handling of odd input. ResizeArray grows or shrinks an array while
 * keeping its items, and the extension methods let a string call Left, Mid and InStr on itself.
 * TrimAtLeft is built on Left.
 */
using System;
using Microsoft.VisualBasic;
using VB = Microsoft.VisualBasic;

namespace ValviLix
{
    /// <summary>
    /// The VB-style string functions the program is written with: 1-based positions and the
    /// semantics of Microsoft.VisualBasic, to which they hand on, plus Val, IsNumeric and ReDim
    /// Preserve.
    /// </summary>
    public static class Strings
    {
        public static int Len(string s) { return VB.Strings.Len(s); }
        public static string LCase(string s) { return VB.Strings.LCase(s); }
        public static string UCase(string s) { return VB.Strings.UCase(s); }
        /// <summary>
        /// VB InStr gives the 1-based position of the first match and 0 when there is no match, so
        /// callers test for 0 rather than -1.
        /// </summary>
        public static int InStr(string s, string find) { return VB.Strings.InStr(s, find); }
        public static int InStr(string s, string find, CompareMethod compare) { return VB.Strings.InStr(s, find, compare); }
        public static string Left(string s, int length) { return VB.Strings.Left(s, length); }
        public static string Right(string s, int length) { return VB.Strings.Right(s, length); }
        /// <summary>
        /// start counts from 1, so Mid("abcdef", 3) gives "cdef".
        /// </summary>
        public static string Mid(string s, int start) { return VB.Strings.Mid(s, start); }
        public static string Mid(string s, int start, int length) { return VB.Strings.Mid(s, start, length); }
        public static string Trim(string s) { return VB.Strings.Trim(s); }
        public static string LTrim(string s) { return VB.Strings.LTrim(s); }
        public static string RTrim(string s) { return VB.Strings.RTrim(s); }
        public static string Replace(string expression, string find, string replacement) { return VB.Strings.Replace(expression, find, replacement); }
        public static string Replace(string expression, string find, string replacement, int start, int count, CompareMethod compare) { return VB.Strings.Replace(expression, find, replacement, start, count, compare); }
        /// <summary>
        /// Val reads only the leading number and stops at the first character that cannot continue
        /// it, so "12abc" gives 12.
        /// </summary>
        public static double Val(string s) { return Conversion.Val(s); }
        public static double Val(object o) { return Conversion.Val(o); }
        public static bool IsNumeric(object o) { return Information.IsNumeric(o); }

        /// <summary>ReDim Preserve: the array with the new length, keeping its items.</summary>
        public static T[] ResizeArray<T>(T[] array, int newLength)
        {
            // Array.Resize builds a new array and copies the items that fit. New slots hold the
            // type's default value, which is null for strings. The caller's variable is not
            // changed, so the returned array must be used.
            Array.Resize(ref array, newLength);
            return array;
        }

        public static string[] ResizeStringArray(string[] array, int newLength)
        {
            // Same as ResizeArray, typed for string arrays.
            return ResizeArray(array, newLength);
        }
    }

    public static class StringExtensions
    {
        public static string Left(this string s, int length) { return Strings.Left(s, length); }
        public static string Mid(this string s, int start) { return Strings.Mid(s, start); }
        public static int InStr(this string s, string find) { return Strings.InStr(s, find); }

        /// <summary>The text before the 1-based position pos; the whole text when pos is 0 or less.</summary>
        public static string TrimAtLeft(this string s, int pos)
        {
            // Example: with s = "key=value" and pos = 4 (the 1-based place of "="), Left(s, 3)
            // gives "key".
            return pos <= 0 ? s : Strings.Left(s, pos - 1);
        }
    }
}
