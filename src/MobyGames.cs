/*
 * Search sends the title and platform and fills ListView1 with the games found, keeping each id in
 * the item's Tag. Get Info fetches the record for that id and fills the seven boxes. Both go
 * through Download, which returns the non-empty lines of the answer. Both report any failure
 * through Tell and leave the boxes as they were. OK and Cancel only set DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace ValviLix
{
    /// <summary>
    /// Looks up a game on MobyGames.com. MainForm fills the search box before showing it and,
    /// after Save, copies every enabled info box into the profile; a check box enables its box.
    /// The service at Address answers "/search?title=T&amp;platform=P" with lines "id\tname" and
    /// "/game/id" with lines "key=value".
    /// </summary>
    public partial class MobyGames : myForm
    {
        /// <summary>The service's address, the key MobyGamesAddress of ValviLix.ini.</summary>
        internal static string Address = "https://www.mobygames.com";

        private static MobyGames MobyGamesRef;
        public static MobyGames mobyGamesRef
        {
            get
            {
                return MobyGamesRef;
            }
        }
        public MobyGames()
            : base(true, true, true)
        {
            InitializeComponent();
            // Theming goes through MainForm.mainFormRef, so this dialog must be created after the
            // main form.
            MainForm.mainFormRef.applySelectedTheme(this);

            MobyGamesRef = this;
        }
        private void Button_SearchMobyGames_Click(System.Object sender, System.EventArgs e)
        {
            string title = TextBox_GetInfoFromMobyGames_Searchbox.Text.Trim();
            if (title == string.Empty)
            {
                Tell("Please enter the name of a game.");
                return;
            }
            // Index 0 of the filter sends an empty platform. Any other entry sends its text in
            // lower case, so "DOS" becomes "dos".
            string platform = ComboBox_GetInfoFromMobyGames_Filter.SelectedIndex > 0 ? ComboBox_GetInfoFromMobyGames_Filter.Text.ToLower() : string.Empty;
            var found = new List<ListViewItem>();
            try
            {
                // The title is URL-escaped, so "Doom II" is sent as "Doom%20II". The platform is
                // added as it is.
                foreach (string line in Download("/search?title=" + Uri.EscapeDataString(title) + "&platform=" + platform))
                {
                    string[] fields = line.Split('\t');
                    // A line without a tab throws here, and the catch below reports it as a failed
                    // search.
                    found.Add(new ListViewItem(fields[1]) { Tag = fields[0] });
                }
            }
            catch (Exception ex)
            {
                Tell("The search failed: " + ex.Message);
                return;
            }
            if (found.Count == 0)
            {
                Tell("No game was found.");
                return;
            }
            // Old results are replaced only when the new search found something. A failed or empty
            // search leaves them in place.
            ListView1.Items.Clear();
            ListView1.Items.AddRange(found.ToArray());
        }

        private void Button_GetInfoFromMobyGames_Click(System.Object sender, System.EventArgs e)
        {
            if (ListView1.SelectedItems.Count == 0)
            {
                Tell("Please select a game.");
                return;
            }
            string[] values;
            try
            {
                // Each line is split at its first '=', so a value may itself contain '='. For
                // example, "www=a?b=c" gives key www and value "a?b=c". A line without '=', a
                // repeated key or any missing key below throws, and the catch reports it.
                var info = Download("/game/" + ListView1.SelectedItems[0].Tag).ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1));
                values = new[] { info["name"], info["genre"], info["developer"], info["publisher"], info["year"], info["www"], info["description"] };
            }
            catch (Exception ex)
            {
                Tell("The game information could not be fetched: " + ex.Message);
                return;
            }
            // The boxes are filled whether or not their check boxes are ticked.
            TextBox_GetInfoFromMobyGames_GameName.Text = values[0];
            TextBox_GetInfoFromMobyGames_Genre.Text = values[1];
            TextBox_GetInfoFromMobyGames_Developer.Text = values[2];
            TextBox_GetInfoFromMobyGames_Publisher.Text = values[3];
            TextBox_GetInfoFromMobyGames_Year.Text = values[4];
            TextBox_GetInfoFromMobyGames_www.Text = values[5];
            TextBox_GetInfoFromMobyGames_Comment.Text = values[6];
        }

        private static string[] Download(string request)
        {
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                // Trailing slashes are trimmed so that Address and the request join with a single
                // slash. Splitting on both CR and LF, with empty entries removed, handles either
                // line ending and skips blank lines.
                return client.DownloadString(Address.TrimEnd('/') + request).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        private void Tell(string text)
        {
            new ShowMessage().Show(text, Text, enumMessageButton.OK, enumMessageIcon.Information);
        }

        /// <summary>
        /// Every box takes its Enabled state from its own check box, whichever one changed.
        /// </summary>
        private void CheckBox_GetInfoFromMobyGames_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            TextBox_GetInfoFromMobyGames_GameName.Enabled = CheckBox_GetInfoFromMobyGames_GameName.Checked;
            TextBox_GetInfoFromMobyGames_Genre.Enabled = CheckBox_GetInfoFromMobyGames_Genre.Checked;
            TextBox_GetInfoFromMobyGames_Developer.Enabled = CheckBox_GetInfoFromMobyGames_Developer.Checked;
            TextBox_GetInfoFromMobyGames_Publisher.Enabled = CheckBox_GetInfoFromMobyGames_Publisher.Checked;
            TextBox_GetInfoFromMobyGames_Year.Enabled = CheckBox_GetInfoFromMobyGames_Year.Checked;
            TextBox_GetInfoFromMobyGames_www.Enabled = CheckBox_GetInfoFromMobyGames_www.Checked;
            TextBox_GetInfoFromMobyGames_Comment.Enabled = CheckBox_GetInfoFromMobyGames_Comment.Checked;
        }

        private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void OK_Button_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
