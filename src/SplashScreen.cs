namespace ValviLix
{
    /// <summary>
    /// The window shown while the program starts and while it loads its lists.
    /// </summary>
    public partial class SplashScreen : myForm
    {
        private static SplashScreen SplashScreenRef;
        public static SplashScreen splashScreenRef
        {
            get
            {
                return SplashScreenRef;
            }
        }
        public SplashScreen()
            : base(true, true, true)
        {
            InitializeComponent();
            MainForm.mainFormRef.applySelectedTheme(this);

            SplashScreenRef = this;
        }
    }
}
