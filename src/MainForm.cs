/*
 * Starts the program and builds its main window. Main refuses to start while another copy is
 * running. It finds copies by process name, or under Mono by each process's /proc command line,
 * and then runs the form. The constructor recolours the skin images and theme colours, picks the
 * data directory (the executable's folder when isPortable.txt is beside it, otherwise a ValviLix
 * folder under the user's documents), builds the controls, shows the splash and hooks StartUp to
 * Application.Idle. StartUp runs once on the first idle pass: it does the program start-up while
 * the form is hidden, then closes the splash and shows the form.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Principal;
using System.Windows.Forms;

namespace ValviLix
{
	public partial class MainForm : myForm
	{
		/// <summary>
		/// Static accessor for the instance the constructor stores in MainFormRef, so other code
		/// can reach the main form without holding a reference to it.
		/// </summary>
		public static MainForm mainFormRef
		{
			get { return MainFormRef; }
		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the clipboard, drag-and-drop and
		/// common dialogs.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Guarantee one instance only:
			string thisprocessname = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
			// The result includes the current process itself, so one other running copy gives an
			// array of two.
			System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(thisprocessname);
			// Under Mono every other program's process is named after the runtime, so the copies
			// of this program are found by their command line there.
			if (Type.GetType("Mono.Runtime") != null)
				processes = System.Diagnostics.Process.GetProcesses().Where(p => RunsUnderMono(p.Id, thisprocessname + ".exe")).ToArray();
			// More than one match means another copy already runs, so this one exits before any
			// window is created.
			if (processes.Length > 1)
				return;

			// Both settings must be made before the first window is created, and Application.Run
			// then blocks until the main form closes.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}

		/// <summary>True when the process is the Mono runtime running the given program.</summary>
		private static bool RunsUnderMono(int processId, string program)
		{
			try
			{
				// /proc/<pid>/cmdline holds the arguments separated by NUL bytes, with a trailing
				// NUL, so the split ends with an empty element.
				string[] arguments = File.ReadAllText("/proc/" + processId + "/cmdline").Split('\0');
				// For example "/usr/bin/mono\0/opt/x/App.exe\0" splits into ["/usr/bin/mono",
				// "/opt/x/App.exe", ""], which matches when program is "App.exe". The current
				// process matches too, so the count test in Main still applies.
				return Path.GetFileName(arguments[0]).StartsWith("mono") && arguments.Any(a => Path.GetFileName(a) == program);
			}
			catch (IOException)
			{
				// A process that has exited, or whose command line can't be read as a file, counts
				// as not being a copy.
				return false;
			}
		}

		protected void ShowSplashScreen()
		{
			// Only one live splash at a time: the constructor and StartUp both call this, and the
			// second call returns early unless the first splash was closed or disposed.
			if ((splash != null) && (!splash.IsDisposed))
				return;

			splash = new SplashScreen();
			Cursor.Current = Cursors.Arrow;

			splash.TopMost = true;
			splash.StartPosition = FormStartPosition.CenterScreen;
			splash.Show();
			// Refresh paints the splash at once, since in the constructor the message loop isn't
			// running yet to paint it.
			splash.Refresh();

			// OnLoaded closes the splash on the next idle pass, once queued messages have been
			// handled.
			Application.Idle += OnLoaded;
		}

		private void OnLoaded(object sender, EventArgs e)
		{
			// Idle fires on every pass through the message loop, so the handler unhooks itself
			// first to run only once.
			Application.Idle -= OnLoaded;
			splash.Close();
		}

		private void StartUp(object sender, EventArgs e)
		{
			// Holds back layout of the form while messages are still queued, before the hidden
			// start-up work begins.
			IsApplicationIdle(this);

			// Run the start-up only once
			Application.Idle -= StartUp;

			// make form not visible
			Visible = false;

			// Load Splashscreen on application startup
			ShowSplashScreen();

			// Start program
			startUp();

			// Set Multiple categories edit pictures.
			Update_PictureBoxesVisibilityMultiEditCategories();

			// Select the first Category page.
			TreeView_OPTIONS_OptionCategories.SelectedNode = TreeView_OPTIONS_OptionCategories.Nodes["Node_OPTIONS_ApplicationPaths"];

			// Close SplashScreen that was loaded previously
			SplashScreen.splashScreenRef.Invoke(new MethodInvoker(SplashScreen.splashScreenRef.Close));

			// Show the main form
			this.Opacity = 1;
			// Opacity was raised just before, so the form appears fully drawn. Dropping TopMost
			// after showing lets other windows cover it again, and Activate gives it focus.
			this.Show();
			this.TopMost = false;
			this.Activate();
		}

		public void IsApplicationIdle(Control control)
		{
			NativeMessage msg;
			// PeekMessage with flag 0 only looks at the queue and leaves any message in it; a
			// return of 0 means the queue is empty.
			bool isIdle = PeekMessage(out msg, IntPtr.Zero, 0, 0, 0) == 0;
			try
			{
				if (!isIdle)
				{
					control.SuspendLayout();
					// Layout is resumed and the control repainted on an idle pass, after the
					// pending messages are handled.
					Application.Idle += (s, e) =>
					{
						control.ResumeLayout(true);
						control.Update();
					};
				}
			}
			catch { }
		}

		/// <summary>
		/// MainFormRef is set first, so code run during construction can already reach this
		/// instance.
		/// </summary>
		public MainForm() : base(true, true, true)
		{
			MainFormRef = this;

			// Colorize..
			#region Colorize images

			vista_ScrollHorzShaft = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_ScrollHorzShaft, TargetColor);
			// Each skin bitmap is swapped for the copy cColorBalance.colorBalance returns for
			// TargetColor. This happens before InitializeComponent, so these fields are filled
			// before the controls are built.
			vista_ScrollHorzArrow = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_ScrollHorzArrow, TargetColor);
			vista_ScrollHorzThumb = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_ScrollHorzThumb, TargetColor);

			vista_ScrollVertShaft = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_ScrollVertShaft, TargetColor);
			vista_ScrollVertArrow = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_ScrollVertArrow, TargetColor);
			vista_ScrollVertThumb = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_ScrollVertThumb, TargetColor);

			vista_combo = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_combo, TargetColor);
			vista_command = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_command, TargetColor);
			vista_checkbox = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_checkbox, TargetColor);
			vista_header = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_header, TargetColor);
			vista_spin = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_spin, TargetColor);
			vista_radiobutton = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_radiobutton, TargetColor);
			vista_Tab = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_Tab, TargetColor);
			vista_thumb = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_thumb, TargetColor);
			vista_Track = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_Track, TargetColor);

			// The same recolouring is applied to the vienna image set, which includes a progress
			// image the vista set lacks.
			vienna_ScrollHorzShaft = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_ScrollHorzShaft, TargetColor);
			vienna_ScrollHorzArrow = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_ScrollHorzArrow, TargetColor);
			vienna_ScrollHorzThumb = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_ScrollHorzThumb, TargetColor);

			vienna_ScrollVertShaft = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_ScrollVertShaft, TargetColor);
			vienna_ScrollVertArrow = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_ScrollVertArrow, TargetColor);
			vienna_ScrollVertThumb = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_ScrollVertThumb, TargetColor);

			vienna_combo = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_combo, TargetColor);
			vienna_command = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_command, TargetColor);
			vienna_checkbox = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_checkbox, TargetColor);
			vienna_header = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_header, TargetColor);
			vienna_Progress = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_Progress, TargetColor);
			vienna_spin = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_spin, TargetColor);
			vienna_radiobutton = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_radiobutton, TargetColor);
			vienna_Tab = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_Tab, TargetColor);
			vienna_thumb = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_thumb, TargetColor);
			vienna_Track = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_Track, TargetColor);

			// Frame and fader images go through the same recolouring as the control images above.
			fader = cColorBalance.colorBalance(ValviLix.Properties.Resources.fader, TargetColor);
			WindowFrame = cColorBalance.colorBalance(ValviLix.Properties.Resources.Border, TargetColor);
			vista_FrameLeft = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_FrameLeft, TargetColor);
			vista_FrameRight = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_FrameRight, TargetColor);
			vista_FrameTop = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_FrameTop, TargetColor);
			vista_FrameBottom = cColorBalance.colorBalance(ValviLix.Properties.Resources.vista_FrameBottom, TargetColor);
			vienna_FrameLeft = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_FrameLeft, TargetColor);
			vienna_FrameRight = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_FrameRight, TargetColor);
			vienna_FrameTop = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_FrameTop, TargetColor);
			vienna_FrameBottom = cColorBalance.colorBalance(ValviLix.Properties.Resources.vienna_FrameBottom, TargetColor);
			#endregion Colorize images

			#region Colorize theme colors.

			// Each theme colour is rebuilt with alpha forced to 255, so a translucent entry such
			// as (128, 10, 20, 30) becomes the opaque (255, 10, 20, 30).
			this.backColor = Color.FromArgb(255, ThemedColors.BackColor.R, ThemedColors.BackColor.G, ThemedColors.BackColor.B);
			this.foreColor = Color.FromArgb(255, ThemedColors.ForeColor.R, ThemedColors.ForeColor.G, ThemedColors.ForeColor.B);
			this.selectionColor = Color.FromArgb(255, ThemedColors.SelectionColor.R, ThemedColors.SelectionColor.G, ThemedColors.SelectionColor.B);
			this.menuColor = Color.FromArgb(255, ThemedColors.MenuColor.R, ThemedColors.MenuColor.G, ThemedColors.MenuColor.B);
			this.windowColor = Color.FromArgb(255, ThemedColors.WindowColor.R, ThemedColors.WindowColor.G, ThemedColors.WindowColor.B);
			this.selectionForeColor = Color.FromArgb(255, ThemedColors.SelectionForeColor.R, ThemedColors.SelectionForeColor.G, ThemedColors.SelectionForeColor.B);
			this.windowTextColor = Color.FromArgb(255, ThemedColors.WindowTextColor.R, ThemedColors.WindowTextColor.G, ThemedColors.WindowTextColor.B);
			this.menuTextColor = Color.FromArgb(255, ThemedColors.MenuTextColor.R, ThemedColors.MenuTextColor.G, ThemedColors.MenuTextColor.B);
			this.labelColor = Color.FromArgb(255, ThemedColors.LabelColor.R, ThemedColors.LabelColor.G, ThemedColors.LabelColor.B);
			this.tabPageBorderColor = Color.FromArgb(255, ThemedColors.TabPageBorderColor.R, ThemedColors.TabPageBorderColor.G, ThemedColors.TabPageBorderColor.B);
			this.gridColor = Color.FromArgb(255, ThemedColors.GridColor.R, ThemedColors.GridColor.G, ThemedColors.GridColor.B);
			this.controlsColor = Color.FromArgb(255, ThemedColors.ControlsColor.R, ThemedColors.ControlsColor.G, ThemedColors.ControlsColor.B);
			this.windowFrameColor = Color.FromArgb(255, ThemedColors.WindowFrameColor.R, ThemedColors.WindowFrameColor.G, ThemedColors.WindowFrameColor.B);
			this.sliderColor = Color.FromArgb(255, ThemedColors.SliderColor.R, ThemedColors.SliderColor.G, ThemedColors.SliderColor.B);
			#endregion Colorize theme colors.


			// Set CustomPortable or Default directories for Windows XP, Vista, Win7, Win8 and Win10
			applicationIsPortable = false;

			// Check if file "isPortable.txt" exists. If yes, it is installed in portable mode.
			string applicationIsPortableIndicatorFile = System.Windows.Forms.Application.StartupPath + "\\isPortable.txt";

			// Set default directory
			string DefaultAppDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ValviLix";

			// Check if file exists and save state
			try
			{
				// Portable mode keeps all data beside the executable. If the check throws, the
				// empty catch keeps the documents folder.
				if (System.IO.File.Exists(applicationIsPortableIndicatorFile))
				{
					DefaultAppDir = System.Windows.Forms.Application.StartupPath;
					applicationIsPortable = true;
				}
			}
			catch { }


			// Every data folder hangs off DefaultAppDir; a portable start from D:\Apps\X gives
			// D:\Apps\X\Groups, D:\Apps\X\Themes and so on.
			ApplicationDirectory = DefaultAppDir;
			GroupsDirectory = DefaultAppDir + "\\Groups";
			LanguagesDirectory = DefaultAppDir + "\\Languages";
			themesDirectory = DefaultAppDir + "\\Themes";
			TemplatesDirectory = DefaultAppDir + "\\Templates";



			// The colour fields and data directories set above already hold their values when the
			// designer code runs.
			InitializeComponent();

			// Splashscreen - Do it Again, because it doesn't show on certain computers
			ShowSplashScreen();

			// Register handlers
			Handlers();

			// Set the Event to the temporary "Stare Up" at startup only
			// because we need the complete window to be loaded
			// before it get rendered and this Idle event provides
			// exactly that.
			Application.Idle += new EventHandler(StartUp);
		}
	}
}
