/*
 * Holds the instance state that the other partial parts of the main form share: folder paths,
 * theme colours and tinted skin bitmaps, the saved and themed system highlight colours,
 * background-work flags, main-list icons, per-box undo histories, the Remember_* values for
 * multi-edit, the main-list column indexes and assorted UI flags. No logic runs here beyond field
 * initializers, so each field's meaning comes from the order in which the form's handlers write
 * and read it. For example, TabControl_PROFILE_ProfileParameters_VisibilityTabPages rebuilds the
 * TempTabPages_* arrays. The comment-box TextChanged handlers append snapshots to the undo arrays,
 * and the Clear methods reset those arrays to empty. The initializers run when the form object is
 * created, before the constructor body, which is when the user's highlight colours and UI culture
 * are captured.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ValviLix
{
    public partial class MainForm
    {
        #region References
        // Backing field of mainFormRef and module_TranslationRef; set first in the constructor.
        private static MainForm MainFormRef;

        private SplashScreen splash;
        #endregion References

        #region Directories
        /// <summary>
        /// None of the directory paths has an initializer, so each is null until something assigns
        /// it.
        /// </summary>
        internal string ApplicationDirectory;
        internal string CapturesDirectory;
        internal string DOSBoxDirectory;
        internal string FreeDosDirectory;
        internal string GroupsDirectory;
        internal string LanguagesDirectory;
        internal string ProfilesDirectory;
        internal string TemplatesDirectory;
        internal string themesDirectory;
        internal string ReadmeViewerType3_ProgramPathName;

        internal bool applicationIsPortable;
        #endregion Directories

        #region Theme colours and skin images
        // Copies of ThemedColors with alpha 255, set in the constructor and by loadControlColors.
        internal Color backColor;
        internal Color foreColor;
        internal Color selectionColor;
        internal Color menuColor;
        internal Color windowColor;
        internal Color selectionForeColor;
        internal Color windowTextColor;
        internal Color menuTextColor;
        internal Color labelColor;
        internal Color tabPageBorderColor;
        internal Color gridColor;
        internal Color controlsColor;
        internal Color windowFrameColor;
        internal Color sliderColor;

        // The tint of the skin images made in the constructor, before any theme file is read.
        private Color TargetColor = ThemedColors.ControlsColor;

        /// <summary>
        /// The vista skin set has nineteen bitmaps: six scroll-bar parts, nine control images and
        /// four frame edges.
        /// </summary>
        internal Bitmap vista_ScrollHorzShaft;
        internal Bitmap vista_ScrollHorzArrow;
        internal Bitmap vista_ScrollHorzThumb;
        internal Bitmap vista_ScrollVertShaft;
        internal Bitmap vista_ScrollVertArrow;
        internal Bitmap vista_ScrollVertThumb;
        internal Bitmap vista_combo;
        internal Bitmap vista_command;
        internal Bitmap vista_checkbox;
        internal Bitmap vista_header;
        internal Bitmap vista_spin;
        internal Bitmap vista_radiobutton;
        internal Bitmap vista_Tab;
        internal Bitmap vista_thumb;
        internal Bitmap vista_Track;
        internal Bitmap vista_FrameLeft;
        internal Bitmap vista_FrameRight;
        internal Bitmap vista_FrameTop;
        internal Bitmap vista_FrameBottom;

        /// <summary>
        /// The vienna set matches the vista set field for field and adds vienna_Progress.
        /// </summary>
        internal Bitmap vienna_ScrollHorzShaft;
        internal Bitmap vienna_ScrollHorzArrow;
        internal Bitmap vienna_ScrollHorzThumb;
        internal Bitmap vienna_ScrollVertShaft;
        internal Bitmap vienna_ScrollVertArrow;
        internal Bitmap vienna_ScrollVertThumb;
        internal Bitmap vienna_combo;
        internal Bitmap vienna_command;
        internal Bitmap vienna_checkbox;
        internal Bitmap vienna_header;
        internal Bitmap vienna_Progress;
        internal Bitmap vienna_spin;
        internal Bitmap vienna_radiobutton;
        internal Bitmap vienna_Tab;
        internal Bitmap vienna_thumb;
        internal Bitmap vienna_Track;
        internal Bitmap vienna_FrameLeft;
        internal Bitmap vienna_FrameRight;
        internal Bitmap vienna_FrameTop;
        internal Bitmap vienna_FrameBottom;

        internal Bitmap fader;
        internal Bitmap WindowFrame;
        #endregion Theme colours and skin images

        #region System highlight colours
        // The user's own highlight colours, put back whenever the program is left or closed.
        private uint startUpSystemColor_COLOR_HIGHLIGHT = GetSysColor(COLOR_HIGHLIGHT);
        /// <summary>
        /// A field initializer can only call static members, so GetSysColor and COLOR_HIGHLIGHT are
        /// static here. Both values are read when the form object is created, before the
        /// constructor body runs, so they hold the colours in effect at that moment, not any theme
        /// colour applied later.
        /// </summary>
        private uint startUpSystemColor_COLOR_HIGHLIGHTTEXT = GetSysColor(COLOR_HIGHLIGHTTEXT);
        // The theme's highlight colours, set while the program is active.
        private uint myCOLOR_HIGHLIGHT;
        private uint myCOLOR_HIGHLIGHTTEXT;
        private bool appActive;
        #endregion System highlight colours

        #region Background work
        private BackgroundWorker backgroundWorker;
        private BackgroundWorker backgroundWorker2;
        /// <summary>
        /// The first worker's flags and prolongedOperationIsRunning are internal, so other classes
        /// in the assembly can test them, while the second worker's flags stay private to the form.
        /// </summary>
        internal bool backgroundWorkerIsWorking;
        internal bool backgroundWorkerIsCanceling;
        private bool backgroundWorker2IsWorking;
        private bool backgroundWorker2IsCanceling;
        internal bool prolongedOperationIsRunning;
        private bool savedSuccessfully;
        // The .conf copies SaveGconf wrote to the temp folder; the closing deletes these alone.
        private readonly System.Collections.Generic.HashSet<string> tempConfFiles = new System.Collections.Generic.HashSet<string>();
        private LiquidEngine.Tools.MemoryTributary[] inMemoryCopy;
        #endregion Background work

        #region Main list icons, captures and tab pages
        // The three icon arrays always grow together; they start empty, not null.
        private Icon[] Icon_MainList = new Icon[0];
        private Icon[] SortedIcon_MainList = new Icon[0];
        private int[] IconNumbers = new int[0];
        private Icon TempIcon;

        // Capture files of the selected profile, shown in turn by Timer1.
        private string[] Picture;
        /// <summary>
        /// Timer1 is started only when the All Programs page is selected, and every other page
        /// selection stops it. That includes a profile page selection cancelled because no profile
        /// is selected, which leaves the timer stopped on the page that stays shown.
        /// </summary>
        private int PictureNumber;

        /// <summary>
        /// TabControl_PROFILE_ProfileParameters_VisibilityTabPages resets these four to one-slot
        /// arrays and grows them page by page: four profile-info pages go to ProfileSetup, five
        /// sound pages to Sounds, four to DOSBOX and the other nine to Hardware. With several rows
        /// selected, a page whose Tag is non-empty is left out. An array that got no page still has
        /// Length 1 with a null entry, so Length cannot tell one page from none; the method's own
        /// counters decide that.
        /// </summary>
        private TabPage[] TempTabPages_PROFILE_ProfileSetup;
        private TabPage[] TempTabPages_PROFILE_Sounds;
        private TabPage[] TempTabPages_PROFILE_DOSBOX;
        private TabPage[] TempTabPages_PROFILE_Hardware;
        #endregion Main list icons, captures and tab pages

        #region Undo and redo
        // Name of the selected autoexec box: "Dos variables", "Autoexec", "At the end",
        // "Autogenerated" or "Program start".
        private string SelectedAutoexecTextBox;

        // Each autoexec box starts as its Clear method leaves it: index 1, stop point 2 and an
        // empty history of 54 entries.
        private bool UndoIsGreaterThanUndoArray_DosVariables;
        /// <summary>
        /// The same seven-field set (four flags, index, stop point and history) is repeated below
        /// for the Autoexec and At the end boxes.
        /// </summary>
        private bool UndoOrRedoIsUpdatingText_DosVariables;
        private bool UndoArrayIsFilledUp_DosVariables;
        private bool UndoButtonWasPressed_DosVariables;
        private int UndoIndex_DosVariables = 1;
        private int UndoStopPoint_DosVariables = 2;
        /// <summary>
        /// As created, the history holds 54 null strings at indexes 0 to 53.
        /// </summary>
        private string[] UndoText_DosVariables = new string[54];

        private bool UndoIsGreaterThanUndoArray_Autoexec;
        private bool UndoOrRedoIsUpdatingText_Autoexec;
        private bool UndoArrayIsFilledUp_Autoexec;
        private bool UndoButtonWasPressed_Autoexec;
        private int UndoIndex_Autoexec = 1;
        private int UndoStopPoint_Autoexec = 2;
        private string[] UndoText_Autoexec = new string[54];

        private bool UndoIsGreaterThanUndoArray_AtTheEnd;
        private bool UndoOrRedoIsUpdatingText_AtTheEnd;
        private bool UndoArrayIsFilledUp_AtTheEnd;
        private bool UndoButtonWasPressed_AtTheEnd;
        private int UndoIndex_AtTheEnd = 1;
        private int UndoStopPoint_AtTheEnd = 2;
        private string[] UndoText_AtTheEnd = new string[54];

        // Snapshot lists of the comment boxes; empty, not null, because CanUndo/CanRedo read Length.
        private string[] Textbox_Comment_MAIN_Undo = new string[0];
        /// <summary>
        /// Each recorded TextChanged appends the box's full text and replaces the redo list with an
        /// empty one. CanUndo needs Length greater than 1, so after Clear (Length 0) or a single
        /// change (Length 1) undo stays disabled, and it becomes available on the second recorded
        /// change.
        /// </summary>
        private string[] Textbox_Comment_MAIN_Redo = new string[0];
        private string[] Textbox_Comment_PROFILE_Undo = new string[0];
        private string[] Textbox_Comment_PROFILE_Redo = new string[0];
        /// <summary>
        /// Unlike the main comment box, the DOSBox parameters box records a snapshot on every
        /// TextChanged without checking SelectedCommentTextBox.
        /// </summary>
        private string[] Textbox_CustomDosboxParameters_Undo = new string[0];
        private string[] Textbox_CustomDosboxParameters_Redo = new string[0];
        #endregion Undo and redo

        #region Multi-edit memory (Remember_*)
        // One value per profile setting, filled by TreeView_MultiEditCategories_RememberCategories.

        // Profile setup: information, compatibility, picture and icon
        private string Remember_Genre;
        private string Remember_Developer;
        private string Remember_Publisher;
        private string Remember_WWW;
        private string Remember_Comment;
        /// <summary>
        /// A ushort year can range from 0 to 65535 and cannot be negative.
        /// </summary>
        private ushort Remember_Year;
        private string Remember_GameLocation;
        private string Remember_Gamelanguage;
        private bool Remember_Favorite;
        private string Remember_Rating;
        private string Remember_DosCompatibility;
        private string Remember_WinCompatibility;
        private bool Remember_WinCompatibilityCompatibility256Colors;
        private bool Remember_WinCompatibilityCompatibilityRunIn640X480;
        private bool Remember_WinCompatibilityCompatibilityDisableVisualThemes;
        private bool Remember_WinCompatibilityCompatibilityTurnOffAdvancedTextServices;
        private string Remember_GamePicture;
        private string Remember_GameIcon;

        // Display
        private string Remember_fullresolution;
        private string Remember_windowresolution;
        private bool Remember_aspect;
        private string Remember_output;
        private bool Remember_fullscreen;
        private bool Remember_fulldouble;
        private string Remember_frameskip;
        private string Remember_machine;
        private string Remember_scaler;

        // Memory
        private string Remember_memsize;
        private bool Remember_xms;
        private bool Remember_ems;
        private bool Remember_umb;
        /// <summary>
        /// The loadfix flag and its ushort value are separate fields, so the value keeps whatever
        /// was remembered regardless of the flag.
        /// </summary>
        private bool Remember_loadfix_Checked;
        private ushort Remember_loadfix;
        private bool Remember_dos32a;

        // CPU
        private byte Remember_core;
        private string Remember_cputype;
        /// <summary>
        /// This holds a reference to a RadioButton control rather than a mode value, and it stays
        /// null until something assigns it.
        /// </summary>
        private RadioButton Remember_cycles_mode;
        private bool Remember_cycles_AdvancedSetup;
        private byte Remember_cycles_PMStartPercentMAX;
        private string Remember_cycles_RMStartCycles;
        private string Remember_cycles;
        private ushort Remember_cycleup;
        private ushort Remember_cycledown;

        // Keyboard
        private string Remember_keyboardlayout;
        private bool Remember_usescancodes;
        private string Remember_mapperfile;
        /// <summary>
        /// The keyb fields follow the same flag-plus-value pattern as loadfix.
        /// </summary>
        private bool Remember_keyb_Checked;
        private string Remember_keyb;

        // Sounds
        private bool Remember_nosound;
        private string Remember_blocksize;
        private string Remember_prebuffer;
        private string Remember_rate;
        /// <summary>
        /// Each channel level is a byte, so a remembered volume stays within 0 to 255, left and
        /// right kept apart for every device.
        /// </summary>
        private byte Remember_volumeMASTER_left;
        private byte Remember_volumeMASTER_right;
        private byte Remember_volumeSB_TANDY_left;
        private byte Remember_volumeSB_TANDY_right;
        private byte Remember_volumeGUS_left;
        private byte Remember_volumeGUS_right;
        private byte Remember_volumeSPEAKER_left;
        private byte Remember_volumeSPEAKER_right;
        private byte Remember_volumeDISNEY_left;
        private byte Remember_volumeDISNEY_right;
        private byte Remember_volumeMPU401_left;
        private byte Remember_volumeMPU401_right;
        private byte Remember_volumeCDAUDIO_left;
        private byte Remember_volumeCDAUDIO_right;
        private bool Remember_sbtypeNONE;
        private bool Remember_gus;
        private bool Remember_pcspeaker;
        private bool Remember_mpu401NONE;
        private bool Remember_tandy;
        private bool Remember_mixer;
        private string Remember_sbtype;
        private string Remember_sbbase;
        private string Remember_irq;
        private string Remember_dma;
        private string Remember_hdma;
        private string Remember_oplmode;
        private string Remember_oplemu;
        private string Remember_oplrate;
        private string Remember_gusrate;
        private string Remember_gusbase;
        private string Remember_gusirq;
        private string Remember_gusdma;
        private string Remember_ultradir;
        private string Remember_pcrate;
        private bool Remember_tandy_AUTO;
        private string Remember_tandyrate;
        private bool Remember_disney;
        private string Remember_mpu401;
        private string Remember_device;
        private string Remember_config;

        // Joystick
        private bool Remember_joysticktype_NONE;
        private string Remember_joysticktype;
        private bool Remember_timed;
        private bool Remember_autofire;
        private bool Remember_swap34;
        private bool Remember_buttonwrap;

        // SerialPorts
        private bool Remember_serial1Disabled;
        private string Remember_serial1;
        private string Remember_serial1_irq;
        private bool Remember_serial1_modem_listentoconnections;
        /// <summary>
        /// Listen ports, null-modem ports and RX/TX delays are ushort, 0 to 65535. The
        /// serverOrClient field, like Remember_cycles_mode, keeps a RadioButton reference instead
        /// of a value.
        /// </summary>
        private ushort Remember_serial1_modem_listenport;
        private ushort Remember_serial1_nullmodem_port;
        private RadioButton Remember_serial1_nullmodem_serverOrClient_Checked;
        private string Remember_serial1_nullmodem_server;
        private ushort Remember_serial1_nullmodem_RXdelay;
        private ushort Remember_serial1_nullmodem_TXdelay;
        private bool Remember_serial1_nullmodem_transparent;
        private bool Remember_serial1_nullmodem_telnet;
        private bool Remember_serial1_nullmodem_usedtr;
        private bool Remember_serial1_nullmodem_inhsocket;
        private string Remember_serial1_directserial_realport;
        private ushort Remember_serial1_directserial_RXdelay;
        /// <summary>
        /// Ports 2, 3 and 4 each repeat the same sixteen fields as port 1, in the same order.
        /// </summary>
        private bool Remember_Serial2Disabled;
        private string Remember_Serial2;
        private string Remember_Serial2_irq;
        private bool Remember_Serial2_modem_listentoconnections;
        private ushort Remember_Serial2_modem_listenport;
        private ushort Remember_Serial2_nullmodem_port;
        private RadioButton Remember_serial2_nullmodem_serverOrClient_Checked;
        private string Remember_Serial2_nullmodem_server;
        private ushort Remember_Serial2_nullmodem_RXdelay;
        private ushort Remember_Serial2_nullmodem_TXdelay;
        private bool Remember_Serial2_nullmodem_transparent;
        private bool Remember_Serial2_nullmodem_telnet;
        private bool Remember_Serial2_nullmodem_usedtr;
        private bool Remember_Serial2_nullmodem_inhsocket;
        private string Remember_Serial2_directserial_realport;
        private ushort Remember_Serial2_directserial_RXdelay;
        private bool Remember_Serial3Disabled;
        private string Remember_Serial3;
        private string Remember_Serial3_irq;
        private bool Remember_Serial3_modem_listentoconnections;
        private ushort Remember_Serial3_modem_listenport;
        private ushort Remember_Serial3_nullmodem_port;
        private RadioButton Remember_serial3_nullmodem_serverOrClient_Checked;
        private string Remember_Serial3_nullmodem_server;
        private ushort Remember_Serial3_nullmodem_RXdelay;
        private ushort Remember_Serial3_nullmodem_TXdelay;
        private bool Remember_Serial3_nullmodem_transparent;
        private bool Remember_Serial3_nullmodem_telnet;
        private bool Remember_Serial3_nullmodem_usedtr;
        private bool Remember_Serial3_nullmodem_inhsocket;
        private string Remember_Serial3_directserial_realport;
        private ushort Remember_Serial3_directserial_RXdelay;
        private bool Remember_Serial4Disabled;
        private string Remember_Serial4;
        private string Remember_Serial4_irq;
        private bool Remember_Serial4_modem_listentoconnections;
        private ushort Remember_Serial4_modem_listenport;
        private ushort Remember_Serial4_nullmodem_port;
        private RadioButton Remember_serial4_nullmodem_serverOrClient_Checked;
        private string Remember_Serial4_nullmodem_server;
        private ushort Remember_Serial4_nullmodem_RXdelay;
        private ushort Remember_Serial4_nullmodem_TXdelay;
        private bool Remember_Serial4_nullmodem_transparent;
        private bool Remember_Serial4_nullmodem_telnet;
        private bool Remember_Serial4_nullmodem_usedtr;
        private bool Remember_Serial4_nullmodem_inhsocket;
        private string Remember_Serial4_directserial_realport;
        private ushort Remember_Serial4_directserial_RXdelay;

        // Network
        private bool Remember_ipx;
        private bool Remember_ipxNET;
        private string Remember_ipxNETClientAddress;
        private bool Remember_ipxNETCLIENTSelected;
        private bool Remember_ipxNETSERVERSelected;
        private ushort Remember_ipxNETPORT;

        // Mouse
        private bool Remember_autolock;
        private ushort Remember_sensitivityMAX;
        private ushort Remember_sensitivity;

        // DOSBox
        private bool Remember_closeOnExit;
        private bool Remember_closeOnExit_WaitForAKeyPress;
        private bool Remember_showConsoleWindow;
        private bool Remember_waitonerror;
        private byte Remember_priorityACTIVE;
        private byte Remember_priorityMINIMIZED;
        private string Remember_language;
        private string Remember_captures;

        // Drives
        private ListViewItem[] Remember_mount;

        // Autoexec
        private string Remember_Autoexec_DOSVariables;
        private string Remember_Autoexec;
        private string Remember_Autoexec_Finally;

        // The program-file fields kept across a template load (Remember_PROFILE_ProgramFiles).
        private string Remember_PROFILE_ProgramFiles_ProfileNAME;
        private string Remember_PROFILE_ProgramFiles_ProgramDirectory;
        private string Remember_PROFILE_ProgramFiles_ProgramExeFileNAME;
        private string Remember_PROFILE_ProgramFiles_ProgramExeFileParameters;
        private string Remember_PROFILE_ProgramFiles_ProgramSETUPFileName;
        private string Remember_PROFILE_ProgramFiles_ProgramSETUPFileParameters;
        private string Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileName;
        private string Remember_PROFILE_ProgramFiles_ProgramUNINSTALLFileParameters;
        private bool Remember_PROFILE_ProgramFiles_ProgramUNINSTALL_RunInWindows;
        private string Remember_PROFILE_ProgramFiles_ReadMeFile;
        private Image Remember_PROFILE_ProgramFiles_ProfileICON;
        private object Remember_PROFILE_ProgramFiles_ProfileICONTag;
        #endregion Multi-edit memory (Remember_*)

        #region Main list columns
        // Indexes of the DataGridView_MAIN_LIST columns the settings file keeps (its ColumnN keys).
        internal static class MAIN_LIST
        {
            /// <summary>
            /// Members are raw grid column indexes with gaps, so a cast such as (int)COLUMN.PATH
            /// gives 10, the column's index in DataGridView_MAIN_LIST, not its position among these
            /// twelve members.
            /// </summary>
            internal enum COLUMN
            {
                NAME = 2,
                OS = 3,
                PATH = 10,
                YEAR = 14,
                GENRE = 15,
                LANGUAGE = 16,
                RATING = 17,
                DEVELOPER = 18,
                PUBLISHER = 19,
                FAVORITE = 20,
                WWW = 21,
                LOCATION = 22
            }
        }
        #endregion Main list columns

        #region Other state
        // Prompts during drive handling; cleared only while drives are added or removed in bulk.
        private bool AskMeOnErrorOrADecisionIsNeeded = true;
        // The Windows compatibility options (AppCompatFlags) exist from Windows XP on.
        private bool isRunningXPOrLater = Environment.OSVersion.Version >= new Version(5, 1);
        // The user's language, for the first choice of a translation (DetectLanguage).
        private string DetectedLanguage = CultureInfo.CurrentUICulture.Name;
        private bool DialogDOSBoxPathHasBeenShowedWhenProgramStarted;
        private bool FormIsClosing;
        private int FormWidth;
        private int FormHeight;
        private bool WizardIsRestoringLayout;
        private int TempRememberComboBoxIndexDOS;
        private int TempRememberComboBoxIndexWINDOWS;

        private listView AcitiveGroupListView;
        private TreeNode CompareNode;
        private string EXPLORER_RememberComboboxItemAfterRefreshing;

        // Main list and game-info grid.
        private string DataGridView_MAIN_GameInfo_EnteredValue;
        private bool DataGridView_MAIN_Groups_EnterPressed;
        private bool EnterPressed;
        private int FirstDisplayedProfileIndex;
        /// <summary>
        /// As a byte this can hold column indexes 0 to 255. Entering the profile page re-sorts
        /// DataGridView_MAIN_LIST by this column with "nochange".
        /// </summary>
        private byte MainListCurrentlySortedColumn;
        private bool TemporaryDoNotSelectProfile;
        /// <summary>
        /// DataGridView row indexes start at 0, so the initial -1 cannot match a real row and
        /// stands for no stored row.
        /// </summary>
        private int oldRowIndex = -1;

        // Dragging in the icon view and the drive list; -1 is no dragged item.
        private bool ListviewDrop_Icons;
        private bool ListviewDrop_Details;
        private ListViewItem DraggedItem;
        private int DraggedItemIndex = -1;
        private Point MouseHeldDownPoint;
        #endregion Other state
    }
}
