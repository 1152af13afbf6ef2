/*
 * Collects every line starting with "comment=" (matched case-insensitively) from a configuration
 * file and joins their values with line breaks into the main comment rich text box. The joined
 * text is also stored as the original comment text, along with the current profile name taken from
 * the main list.
 */
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Resources;
using System.Runtime.Versioning;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;

namespace ValviLix
{
	public partial class MainForm : myForm
	{

		string Comment;
		string Remember_CurrentProfileName;
		string Remember_TextBox_MAIN_Comment_OriginalText;
		string SelectedCommentTextBox;

        internal richTextBox richTextBox_MAIN_Comment;

        /// <summary>
        /// Picks UTF-8 when FileIsEncodedInUTF8 reports true, and otherwise uses the system default
        /// encoding.
        /// </summary>
        private void ReadContentOfGconfFiles_CommentReader(string ConfFileWithPath)
		{
			bool ReturnValue = true;
			// Always holds one more slot than the number of comments found, so the next match has
			// a free slot to write into.
			string[] ReturnValue_COMMENT = new string[1];
			ushort CounterCommentLines = 0;
			ushort ReadCommentCounter = 0;


            string S_TextLine = null;


            try
			{
                System.Text.Encoding Encoding_From_File = Encoding.Default;

                var File_Encoded_In_UTF8 = FileIsEncodedInUTF8(ConfFileWithPath);

                if (File_Encoded_In_UTF8 == ReturnValue)
                {
					Encoding_From_File = Encoding.UTF8;
				}
				else
				{
					Encoding_From_File = Encoding.Default;
				}

                

                // Clears the main comment box when it is the selected one, and the profile box
                // otherwise.
                if (SelectedCommentTextBox == richTextBox_MAIN_Comment.Name)
				{
					Textbox_Comment_MAIN_Clear();
				}
				else
				{
					Textbox_Comment_PROFILE_Clear();
				}

				using (var ReadConfFiles = new StreamReader(ConfFileWithPath, Encoding_From_File))
				{
					while (!ReadConfFiles.EndOfStream)
					{
                        S_TextLine = Strings.Trim(ReadConfFiles.ReadLine());

                        // Lines are trimmed first, so leading spaces before the key still match.
                        if (Strings.Left(S_TextLine.ToLower(), Strings.Len("Comment=")) == "comment=")
						{
							ReturnValue_COMMENT[CounterCommentLines] = Strings.Right(S_TextLine, Strings.Len(S_TextLine) - Strings.Len("comment="));
							CounterCommentLines++;
							Array.Resize(ref ReturnValue_COMMENT, CounterCommentLines + 1);
						}
					}
				}  

				//Display gama comment text in dialog richtextbox
				richTextBox_MAIN_Comment.Clear();
				richTextBox_MAIN_Comment.ClearUndo();
                

                for (ReadCommentCounter = 0; ReadCommentCounter < CounterCommentLines - 1; ReadCommentCounter++)
				{
					if (ReadCommentCounter > 0)
					{
						ReturnValue_COMMENT[0] = ReturnValue_COMMENT[0] + ReturnValue_COMMENT[ReadCommentCounter] + System.Environment.NewLine;
					}
                    else
					{
						ReturnValue_COMMENT[0] = ReturnValue_COMMENT[0] + System.Environment.NewLine;
					}
				}

				// With a single comment the loop does not run, and slot 0 already holds it
				// unchanged.
				if (CounterCommentLines > 1)
				{
					ReturnValue_COMMENT[0] = ReturnValue_COMMENT[0] + ReturnValue_COMMENT[ReadCommentCounter];
				}

                richTextBox_MAIN_Comment.Text = ReturnValue_COMMENT[0];
				Remember_TextBox_MAIN_Comment_OriginalText = ReturnValue_COMMENT[0];
				Remember_CurrentProfileName = GetGconFileNameFrom_MAIN_LIST_Column1();




			}

			catch
			{

			}

		}
	}
}
