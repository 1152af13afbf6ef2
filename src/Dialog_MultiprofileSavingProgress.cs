namespace ValviLix
{
    /// <summary>
    /// Shows which profile is being saved while MainForm saves several profiles in a row. The
    /// saving loops fill it and leave it open when they end.
    /// </summary>
    public partial class Dialog_MultiprofileSavingProgress : myForm
    {
        private static Dialog_MultiprofileSavingProgress Dialog_MultiprofileSavingProgressRef;
        public static Dialog_MultiprofileSavingProgress dialog_MultiprofileSavingProgressRef
        {
            get
            {
                return Dialog_MultiprofileSavingProgressRef;
            }
        }
        public Dialog_MultiprofileSavingProgress()
            : base(true, true, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);

            Dialog_MultiprofileSavingProgressRef = this;
        }
        private void Cancel_Button_Click(System.Object sender, System.EventArgs e)
        {
            // The saving loops check this flag before each profile and reset it when they end.
            // It is set only while the bar is not full, so closing the dialog after the run
            // leaves no cancel request behind for the next save.
            if (ProgressBar__Dialog_MultiprofileSavingProgress.Value < ProgressBar__Dialog_MultiprofileSavingProgress.Maximum)
                MainForm.mainFormRef.backgroundWorkerIsCanceling = true;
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
