/*
 * Extends SplitContainer so its splitter bar shows a centered arrow: a click there collapses one
 * panel against an edge, and a later click restores it. The docked flag, the stored distance
 * ratio, the hover and pressed flags and the current arrow bitmap are shared by the size,
 * visibility, mouse and paint handlers. Mouse moves hit-test the arrow band to pick the cursor and
 * arrow image. A click sets the docked flag from the splitter position, and the next paint applies
 * it through panel minimum sizes and SplitterDistance. Dragging is done by hand: mouse down sets
 * IsSplitterFixed, and mouse moves set SplitterDistance and record its ratio, which resizes then
 * reapply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Splitter
{
    using ValviLix;
    using ValviLix.Properties;

    public class mySplitter : SplitContainer
    {
        /// <summary>
        /// True while one panel is collapsed. OnMouseClick sets it, and evaluateIfIsDockedOrNot
        /// turns it into panel minimum sizes and a splitter position at 0 or the full client size.
        /// </summary>
        public bool splitterIsDocked = false;
        /// <summary>
        /// Set between OnMouseDown and OnMouseUp. While set, OnMouseMove moves the splitter to the
        /// pointer and skips its forced repaint.
        /// </summary>
        private bool mouseIsDown = false;
        private bool mouseHover = false;
        /// <summary>
        /// Last pointer position from OnMouseMove, in client coordinates, used by chooseBitmapImage
        /// for hit-testing the arrow band.
        /// </summary>
        private int mousePositionX = 0, mousePositionY = 0;
        /// <summary>
        /// Size of the arrow along the bar, taken from the bitmap in OnPaint. Until the first paint
        /// both are 0, so the clickable band shrinks to the bar's midpoint.
        /// </summary>
        private int arrowRectangleHeight, arrowRectangleWidth;
        private Bitmap backImage = Resources.Arrow_Disabled;
        private Direction startDirection = Direction.Left;
        /// <summary>
        /// Splitter position as a fraction of the client height (horizontal) or width (vertical).
        /// With 0.35 and a width of 1000, an undocked resize places the splitter at 350.
        /// </summary>
        private double SplitterDistanceRatio = 0.35;
        /// <summary>
        /// Fractions of the client size along the split axis. The minimum gives each panel's
        /// minimum size and the lowest drag position; the pair also sets the range in which a click
        /// docks the splitter.
        /// </summary>
        private double splitterPanelMinSize1 = 0.25;
        private double splitterPanelMaxSize1 = 0.75;


        public mySplitter()
        {
            // ResizeRedraw repaints the whole control on every resize, so the centered arrow never
            // leaves stale pixels. The buffering styles below reduce flicker from the frequent
            // Refresh calls.
            ResizeRedraw = true;

            BackColor = ThemedColors.BackColor;
            ForeColor = ThemedColors.ForeColor;
            mouseHover = false;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Direction splitterDirection
        {
            get { return startDirection; }
            set { startDirection = value; }
        }

        public double splitterDistanceRatio
        {
            get { return SplitterDistanceRatio; }
            set { SplitterDistanceRatio = value; }
        }

        public double splitterPanelMinSize
        {
            get { return splitterPanelMinSize1; }
            set { splitterPanelMinSize1 = value; }
        }

        public double splitterPanelMaxSize
        {
            get { return splitterPanelMaxSize1; }
            set { splitterPanelMaxSize1 = value; }
        }

        /// <summary>
        /// The direction is normalized first, so evaluateIfIsDockedOrNot only sees a direction that
        /// suits the current orientation.
        /// </summary>
        public void setSplitterParrameters()
        {
            changeDirectionAfterChangingOrientation();
            evaluateIfIsDockedOrNot();
        }

        /// <summary>
        /// Builds the dimmed arrow for a collapsed splitter, rotated to point toward the side
        /// given. Only Up and Down are handled for a horizontal bar, and only Left and Right for a
        /// vertical one, so any other pair returns null.
        /// </summary>
        public Bitmap splitterArrowIsDockedAndDisabled(Docked direction)
        {
            Bitmap back = null;

            if (Orientation == Orientation.Horizontal)
            {
                if (direction == Docked.Up)
                {
                    back = Resources.Arrow_Disabled;
                    back.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
                if (direction == Docked.Down)
                {
                    back = Resources.Arrow_Disabled;
                    back.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
            }
            else
            {
                if (direction == Docked.Right)
                {
                    back = Resources.Arrow_Disabled;
                }
                if (direction == Docked.Left)
                {
                    back = Resources.Arrow_Disabled;
                    back.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }

            }
            return back;
        }

        /// <summary>
        /// Same as splitterArrowIsDockedAndDisabled, but built from the highlighted arrow shown
        /// while the pointer is over the arrow band.
        /// </summary>
        public Bitmap splitterArrowIsDockedAndEnabled(Docked direction)
        {
            Bitmap back = null;

            if (Orientation == Orientation.Horizontal)
            {
                if (direction == Docked.Up)
                {
                    back = Resources.Arrow;
                    back.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
                if (direction == Docked.Down)
                {
                    back = Resources.Arrow;
                    back.RotateFlip(RotateFlipType.Rotate90FlipNone);

                }
            }
            else
            {
                if (direction == Docked.Right)
                {
                    back = Resources.Arrow;
                }
                if (direction == Docked.Left)
                {
                    back = Resources.Arrow;
                    back.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            }
            return back;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            sizeChanged();
        }

        /// <summary>
        /// Called on size and visibility changes. It reapplies direction and docking, then, if
        /// undocked, rescales SplitterDistance from the stored ratio. Example: ratio 0.4 and a
        /// height that grows from 600 to 800 moves the splitter from 240 to 320.
        /// </summary>
        private void sizeChanged()
        {
            // SplitContainer throws when SplitterDistance falls outside the range its panel
            // minimum sizes allow, such as in a very small client area. The empty catch drops that
            // and leaves the current layout.
            try
            {
                if (this.Visible)
                {
                    // This runs before the ratio is applied, so panel minimum sizes already match
                    // the new client size when SplitterDistance changes.
                    setSplitterParrameters();

                    if (Orientation == Orientation.Horizontal)
                    {
                        if (!splitterIsDocked)
                            SplitterDistance = (int)(ClientSize.Height * splitterDistanceRatio);

                        backImage = getBitmapWithDirection_Disabled(splitterDirection);
                        Cursor.Current = Cursors.HSplit;
                    }
                    else
                    {
                        if (!splitterIsDocked)
                            SplitterDistance = (int)(ClientSize.Width * splitterDistanceRatio);

                        backImage = getBitmapWithDirection_Disabled(splitterDirection);
                        Cursor.Current = Cursors.VSplit;
                    }
                }
            }
            catch
            {
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            sizeChanged();
        }

        /// <summary>
        /// Picks the dimmed arrow for a direction. When undocked, the arrow points the way the
        /// splitter will collapse; when docked, it points back the other way. Example: Right
        /// undocked is the plain arrow, while Right docked asks for Docked.Left, which is turned
        /// 180 degrees.
        /// </summary>
        private Bitmap getBitmapWithDirection_Disabled(Direction direction)
        {
            Bitmap back = null;

            if (direction == Direction.Right)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndDisabled(Docked.Left);
                else
                    back = Resources.Arrow_Disabled;
            }
            if (direction == Direction.Left)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndDisabled(Docked.Right);
                else
                {
                    back = Resources.Arrow_Disabled;
                    back.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            }
            if (direction == Direction.Up)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndDisabled(Docked.Down);
                else
                {
                    back = Resources.Arrow_Disabled;
                    back.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
            }
            if (direction == Direction.Down)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndDisabled(Docked.Up);
                else
                {
                    back = Resources.Arrow_Disabled;
                    back.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
            }
            return back;
        }

        /// <summary>
        /// Mirror of getBitmapWithDirection_Disabled using the highlighted arrow. Its pairing of
        /// directions to Docked values is the same, so both images point the same way.
        /// </summary>
        private Bitmap getBitmapWithDirection_Enabled(Direction direction)
        {
            Bitmap back = null;

            if (direction == Direction.Right)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndEnabled(Docked.Left);
                else
                    back = Resources.Arrow;
            }
            if (direction == Direction.Left)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndEnabled(Docked.Right);
                else
                {
                    back = Resources.Arrow;
                    back.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            }
            if (direction == Direction.Up)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndEnabled(Docked.Down);
                else
                {
                    back = Resources.Arrow;
                    back.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
            }
            if (direction == Direction.Down)
            {
                if (splitterIsDocked)
                    back = splitterArrowIsDockedAndEnabled(Docked.Up);
                else
                {
                    back = Resources.Arrow;
                    back.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
            }
            return back;
        }

        /// <summary>
        /// Keeps the direction on the axis of the current orientation. Left or Right becomes Down
        /// when the bar is horizontal, and Up or Down becomes Left when it is vertical. Without
        /// this, the docked arrow lookups would find no match and return null.
        /// </summary>
        private void changeDirectionAfterChangingOrientation()
        {
            if (Orientation == Orientation.Horizontal)
            {
                if (splitterDirection == Direction.Left || splitterDirection == Direction.Right)
                    splitterDirection = Direction.Down;
            }
            else
            {
                if (splitterDirection == Direction.Up || splitterDirection == Direction.Down)
                    splitterDirection = Direction.Left;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Setting IsSplitterFixed turns off SplitContainer's own dragging, so OnMouseMove
            // moves the splitter by hand while the button is held.
            IsSplitterFixed = true;
            mouseIsDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mouseIsDown = false;
            // The pointer is still over the control when the button comes up, so the bar stays
            // highlighted and normal dragging is allowed again.
            mouseHover = true;
            IsSplitterFixed = false;
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            mouseHover = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseHover = false;
            // Puts back the dimmed arrow so the bar does not stay highlighted once the pointer
            // leaves.
            backImage = getBitmapWithDirection_Disabled(splitterDirection);

            if (this.Visible)
                Refresh();
        }

        /// <summary>
        /// Hit-tests the last pointer position against a band centered on the bar's length, as wide
        /// or tall as the arrow. Example: a horizontal bar 400 wide with a 20-pixel arrow gives a
        /// band from x 190 to 210; inside it the cursor is Hand with the highlighted arrow, outside
        /// it is a split cursor with the dimmed arrow.
        /// </summary>
        private void chooseBitmapImage()
        {
            if (Orientation == Orientation.Horizontal)
            {
                if (mousePositionX >= SplitterRectangle.X + SplitterRectangle.Width / 2 - arrowRectangleWidth / 2)
                {
                    if (mousePositionX <= SplitterRectangle.X + SplitterRectangle.Width / 2 + arrowRectangleWidth / 2)
                    {
                        Cursor.Current = Cursors.Hand;
                        backImage = getBitmapWithDirection_Enabled(splitterDirection);
                    }
                    else
                    {
                        Cursor.Current = Cursors.HSplit;
                        backImage = getBitmapWithDirection_Disabled(splitterDirection);
                    }
                }
                else
                {
                    Cursor.Current = Cursors.HSplit;
                    backImage = getBitmapWithDirection_Disabled(splitterDirection);
                }
            }
            else
            {
                if (mousePositionY >= SplitterRectangle.Y + SplitterRectangle.Height / 2 - arrowRectangleHeight / 2)
                {
                    if (mousePositionY <= SplitterRectangle.Y + SplitterRectangle.Height / 2 + arrowRectangleHeight / 2)
                    {
                        Cursor.Current = Cursors.Hand;
                        backImage = getBitmapWithDirection_Enabled(splitterDirection);
                    }
                    else
                    {
                        Cursor.Current = Cursors.VSplit;
                        backImage = getBitmapWithDirection_Disabled(splitterDirection);
                    }
                }
                else
                {
                    Cursor.Current = Cursors.VSplit;
                    backImage = getBitmapWithDirection_Disabled(splitterDirection);
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs paintEvent)
        {
            base.OnPaintBackground(paintEvent);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Manual drag, active only while IsSplitterFixed is set by OnMouseDown. Positions at
            // or beyond the control's edges are ignored. If the left button is no longer held, the
            // fixed state is cleared instead.
            if (IsSplitterFixed)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (Orientation == Orientation.Vertical)
                    {
                        if (e.X > 0 && e.X < Width)
                            SplitterDistance = e.X;
                    }
                    else
                    {
                        if (e.Y > 0 && e.Y < Height)
                            SplitterDistance = e.Y;
                    }
                }
                else
                    IsSplitterFixed = false;
            }

            // Orientation may have changed since the last call, so the direction is normalized
            // before chooseBitmapImage picks an image for it.
            changeDirectionAfterChangingOrientation();
            mousePositionX = e.X;
            mousePositionY = e.Y;
            chooseBitmapImage();

            // Second drag path, used only while undocked. Once the splitter is below the minimum
            // fraction it snaps back to it instead of following the pointer; otherwise it follows
            // the pointer, and the new ratio is stored for later resizes. Example: Y 240 in a
            // height of 600 stores 0.4.
            if (mouseIsDown)
            {
                if (!splitterIsDocked)
                {
                    if (Orientation == Orientation.Horizontal)
                    {
                        if (SplitterDistance >= (int)(ClientSize.Height * splitterPanelMinSize))
                        {
                            if (mousePositionY >= 0)
                            {
                                // An assignment SplitContainer rejects is dropped, and the ratio
                                // keeps its previous value.
                                try
                                {
                                    SplitterDistance = mousePositionY;
                                    splitterDistanceRatio = (double)SplitterDistance / (double)ClientSize.Height;
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                            SplitterDistance = (int)(ClientSize.Height * splitterPanelMinSize);
                    }
                    else
                    {
                        if (SplitterDistance >= (int)(ClientSize.Width * splitterPanelMinSize))
                        {
                            if (mousePositionX >= 0)
                            {
                                try
                                {
                                    SplitterDistance = mousePositionX;
                                    splitterDistanceRatio = (double)SplitterDistance / (double)ClientSize.Width;
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                            SplitterDistance = (int)(ClientSize.Width * splitterPanelMinSize);
                    }
                }
            }
            // The forced repaint is skipped during a drag, so the arrow image only updates once
            // the button is released.
            mouseHover = true;

            if (this.Visible && !mouseIsDown)
                Refresh();
        }

        /// <summary>
        /// A click inside the arrow band sets the docked flag. It becomes true only when the
        /// splitter sits between the min and max fractions, so a docked splitter at 0 or the full
        /// size reads as outside and undocks. Example: width 1000 with fractions 0.25 and 0.75
        /// docks only when the distance is between 250 and 750.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (Orientation == Orientation.Horizontal)
            {
                if (e.X >= SplitterRectangle.X + SplitterRectangle.Width / 2 - arrowRectangleWidth / 2)
                {
                    if (e.X <= SplitterRectangle.X + SplitterRectangle.Width / 2 + arrowRectangleWidth / 2)
                    {
                        if (SplitterDistance >= (int)(ClientSize.Height * splitterPanelMinSize) && SplitterDistance <= (int)(ClientSize.Height * splitterPanelMaxSize))
                            splitterIsDocked = true;
                        else
                            splitterIsDocked = false;
                    }
                }
            }
            else
            {
                if (e.Y >= SplitterRectangle.Y + SplitterRectangle.Height / 2 - arrowRectangleHeight / 2)
                {
                    if (e.Y <= SplitterRectangle.Y + SplitterRectangle.Height / 2 + arrowRectangleHeight / 2)
                    {
                        if (SplitterDistance >= (int)(ClientSize.Width * splitterPanelMinSize) && SplitterDistance <= (int)(ClientSize.Width * splitterPanelMaxSize))
                            splitterIsDocked = true;
                        else
                            splitterIsDocked = false;
                    }
                }
            }

            // The repaint calls evaluateIfIsDockedOrNot from OnPaint, which is what actually moves
            // the splitter for the new docked state.
            if (this.Visible)
                Refresh();
        }

        /// <summary>
        /// Turns the direction and docked flag into panel minimum sizes and a splitter position.
        /// Right and Down collapse panel 2 by moving the splitter to the far edge; Left and Up
        /// collapse panel 1 by moving it to 0. When undocked, a splitter left past the limit on the
        /// collapsing side is reset to the stored ratio, and both panels get the minimum fraction.
        /// </summary>
        private void evaluateIfIsDockedOrNot()
        {
            Direction direction_x = splitterDirection;
            try
            {
                if (direction_x == Direction.Right)
                {
                    if (splitterIsDocked)
                    {
                        // The collapsing panel's minimum is set to 0 before the splitter moves, so
                        // SplitContainer's minimum-size check does not block moving it to the
                        // edge.
                        Panel1MinSize = (int)(ClientSize.Width * splitterPanelMinSize);
                        Panel2MinSize = 0;
                        SplitterDistance = ClientSize.Width;
                    }
                    else
                    {
                        // Example: width 1000, max 0.75 and ratio 0.35: a distance of 800 after
                        // undocking is past 750, so it is reset to 350 before the panel minimums
                        // of 250 are applied.
                        if (SplitterDistance > (int)(ClientSize.Width * splitterPanelMaxSize))
                            SplitterDistance = (int)(ClientSize.Width * splitterDistanceRatio);
                        Panel1MinSize = (int)(ClientSize.Width * splitterPanelMinSize);
                        Panel2MinSize = (int)(ClientSize.Width * splitterPanelMinSize);
                    }
                }
                if (direction_x == Direction.Left)
                {
                    if (splitterIsDocked)
                    {
                        Panel1MinSize = 0;
                        Panel2MinSize = (int)(ClientSize.Width * splitterPanelMinSize);
                        SplitterDistance = 0;
                    }
                    else
                    {
                        if (SplitterDistance < (int)(ClientSize.Width * splitterPanelMinSize))
                            SplitterDistance = (int)(ClientSize.Width * splitterDistanceRatio);
                        Panel1MinSize = (int)(ClientSize.Width * splitterPanelMinSize);
                        Panel2MinSize = (int)(ClientSize.Width * splitterPanelMinSize);
                    }
                }
                if (direction_x == Direction.Up)
                {
                    if (splitterIsDocked)
                    {
                        Panel1MinSize = 0;
                        Panel2MinSize = (int)(ClientSize.Height * splitterPanelMinSize);
                        SplitterDistance = 0;
                    }
                    else
                    {
                        if (SplitterDistance < (int)(ClientSize.Height * splitterPanelMinSize))
                            SplitterDistance = (int)(ClientSize.Height * splitterDistanceRatio);
                        Panel1MinSize = (int)(ClientSize.Height * splitterPanelMinSize);
                        Panel2MinSize = (int)(ClientSize.Height * splitterPanelMinSize);
                    }
                }
                if (direction_x == Direction.Down)
                {
                    if (splitterIsDocked)
                    {
                        Panel1MinSize = (int)(ClientSize.Height * splitterPanelMinSize);
                        Panel2MinSize = 0;
                        SplitterDistance = ClientSize.Height;
                    }
                    else
                    {
                        if (SplitterDistance > (int)(ClientSize.Height * splitterPanelMaxSize))
                            SplitterDistance = (int)(ClientSize.Height * splitterDistanceRatio);
                        Panel1MinSize = (int)(ClientSize.Height * splitterPanelMinSize);
                        Panel2MinSize = (int)(ClientSize.Height * splitterPanelMinSize);
                    }
                }
            }
            catch
            {
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;

            // Docking is reapplied on every paint, so a click's Refresh takes effect here. This
            // also keeps the panel minimum sizes up to date with the client size.
            evaluateIfIsDockedOrNot();

            // The bar is filled with the selection color while hovered and with the background
            // color otherwise, drawn over the default splitter.
            using (var b = mouseHover ? new SolidBrush(ThemedColors.SelectionColor) : new SolidBrush(ThemedColors.BackColor))
            {
                var r = SplitterRectangle;
                if (mouseHover)
                {
                    g.FillRectangle(b, r);
                }
                else
                {
                    mouseHover = false;
                    g.FillRectangle(b, r);
                }
            }

            // The arrow is centered along the bar and stretched across its thickness. Its length
            // along the bar is saved for the hit-tests in chooseBitmapImage and OnMouseClick.
            // Example: a 400-wide bar at x 0 with a 20-pixel arrow draws it from x 190.
            if (Orientation == Orientation.Horizontal)
            {
                arrowRectangleWidth = backImage.Width;
                Rectangle imageRectangle = new Rectangle(SplitterRectangle.X + SplitterRectangle.Width / 2 - arrowRectangleWidth / 2, SplitterRectangle.Y, arrowRectangleWidth, SplitterRectangle.Height);
                g.DrawImage(backImage, imageRectangle);
            }
            else
            {
                arrowRectangleHeight = backImage.Height;
                Rectangle imageRectangle = new Rectangle(SplitterRectangle.X, SplitterRectangle.Y + SplitterRectangle.Height / 2 - arrowRectangleHeight / 2, SplitterRectangle.Width, arrowRectangleHeight);
                g.DrawImage(backImage, imageRectangle);
            }
        }
    }
}
