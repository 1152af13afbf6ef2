namespace ValviLix
{
    /// <summary>
    /// Looks up a game on MobyGames.com. MainForm fills the search box before showing it and,
    /// after Save, copies every enabled info box into the profile; a check box enables its box.
    /// </summary>
    public partial class MobyGames : myForm
    {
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
            MainForm.mainFormRef.applySelectedTheme(this);

            MobyGamesRef = this;
        }
        private void Button_SearchMobyGames_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void Button_GetInfoFromMobyGames_Click(System.Object sender, System.EventArgs e)
        {
        }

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
