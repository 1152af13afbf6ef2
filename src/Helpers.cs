using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;

namespace ValviLix
{
    /// <summary>An item of a combo box that shows Text and carries Value.</summary>
    public class ComboboxItem
    {
        public ComboboxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>Keeps list view items in the order of their indexes (drag and drop reordering).</summary>
    public class ListViewIndexComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((ListViewItem)x).Index - ((ListViewItem)y).Index;
        }
    }

    /// <summary>
    /// Sorts the filter trees: the top-level categories keep the order of their keys (MainForm
    /// names them "0", "1" and then by main-list column, in the order it adds them), the values
    /// under them are sorted by their text.
    /// </summary>
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode a = (TreeNode)x, b = (TreeNode)y;
            int keyA, keyB;
            if (a.Parent == null && b.Parent == null && int.TryParse(a.Name, out keyA) && int.TryParse(b.Name, out keyB))
                return keyA - keyB;
            return string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase);
        }
    }

    public static class DeleteFileToRecycleBin
    {
        public static void MoveToRecycleBin(string file)
        {
            FileSystem.DeleteFile(file, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
        }

        public static void Send(string path)
        {
            if (Directory.Exists(path))
                FileSystem.DeleteDirectory(path, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
            else
                MoveToRecycleBin(path);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NativeMessage
    {
        public IntPtr handle;
        public uint msg;
        public IntPtr wParam;
        public IntPtr lParam;
        public uint time;
        public Point p;
    }
}

namespace LiquidEngine.Tools
{
    /// <summary>
    /// An in-memory copy of a file. It stays readable after Close, because the profile reader
    /// closes it while testing its encoding and then reads it on from where the test stopped.
    /// </summary>
    public class MemoryTributary : MemoryStream
    {
        public MemoryTributary(byte[] buffer) : base(buffer)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }
    }
}
