using System.Drawing;
using System.Windows.Forms;

namespace ValviLix
{
    /// <summary>
    /// Base of the main form and of every dialog. It takes the theme colours when it is built and
    /// keeps the window's normal bounds and maximized state as settable values, so that the
    /// settings file can restore them before the window is shown.
    /// </summary>
    public class myForm : Form
    {
        private Rectangle restoreBounds;

        // The three flags of the callers carry no behaviour of their own here; the look of each
        // form comes from its designer and from applySelectedTheme.
        public myForm(bool flag1, bool flag2, bool flag3)
        {
            BackColor = ThemedColors.BackColor;
            ForeColor = ThemedColors.ForeColor;
        }

        public bool IsMaximized
        {
            get { return WindowState == FormWindowState.Maximized; }
            set { WindowState = value ? FormWindowState.Maximized : FormWindowState.Normal; }
        }

        /// <summary>
        /// The bounds of the window in its normal state, also while it is maximized or minimized.
        /// </summary>
        public new Rectangle RestoreBounds
        {
            get { return WindowState == FormWindowState.Normal || restoreBounds.IsEmpty ? Bounds : restoreBounds; }
            set { restoreBounds = value; }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            if (WindowState == FormWindowState.Normal && Visible)
                restoreBounds = Bounds;
        }
    }
}
