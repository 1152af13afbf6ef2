namespace ValviLix
{
    /// <summary>
    /// Tells the DOSBox special keys before a profile starts. Close_Button returns OK, after which
    /// MainForm reads checkBox_DoNotShowThisMessageAgain.
    /// </summary>
    public partial class Dialog_CloseDosboxShortcut : myForm
    {
        private static Dialog_CloseDosboxShortcut Dialog_CloseDosboxShortcutRef;
        public static Dialog_CloseDosboxShortcut dialog_CloseDosboxShortcutRef
        {
            get
            {
                return Dialog_CloseDosboxShortcutRef;
            }
        }
        public Dialog_CloseDosboxShortcut()
            : base(true, true, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);

            Dialog_CloseDosboxShortcutRef = this;
        }
        private void Close_Button_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
