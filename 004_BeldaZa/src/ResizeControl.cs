/*
 * Wraps a bound control in a frame whose handles resize it and whose border strips move it with
 * the mouse. BindControl stores the control in MyCtr and places the frame 10 pixels outside it on
 * every side, then Ridimensiona lays the eight 8x8 handles and four 4-pixel strips along the
 * frame's edges. A left press on a handle copies the mouse reading and the control's bounds into
 * the shared Prev fields and sets mousePress. Each move recomputes the control's bounds from that
 * copy, and release fits the frame back around the control. A press on a strip or on the frame
 * itself stores a grab offset instead, and moves carry control and frame together.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BeldaZa
{
    public partial class ResizeControl : UserControl
    {
        /// <summary>
        /// Stays null until BindControl runs, so a press, move or release before that fails on the
        /// first access to it.
        /// </summary>
        private Control MyCtr;
        /// <summary>
        /// Shared by every handler here: a left press sets it, a release clears it, and each
        /// MouseMove handler does nothing while it is false.
        /// </summary>
        bool mousePress = false;
        /// <summary>
        /// For handles, PrevX and PrevY hold the raw mouse reading at the press, and the four
        /// bounds fields hold the control's bounds. For strips, PrevX and PrevY hold the grab
        /// offset, and the bounds fields are not touched.
        /// </summary>
        int PrevX = 0;
        int PrevY = 0;
        int PrevHeight = 0;
        int PrevWidth = 0;
        int PrevTop = 0;
        int PrevLeft = 0;

        public ResizeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run after every change to the frame's size, because handles and strips are placed
        /// from the frame's current Width and Height and do not move by themselves.
        /// </summary>
        private void Ridimensiona()
        {
            RicollocaNodi();
            RicollocaBordi();
        }

        /// <summary>
        /// Screen mouse X minus the parent's Location, so it needs Parent to be set. The resize
        /// handlers only subtract two of these readings from each other, so the subtracted offset
        /// cancels out there.
        /// </summary>
        private int AbosulteX()
        {
            return MousePosition.X - this.Parent.Location.X;
        }

        private int AbosulteY()
        {
            return MousePosition.Y - this.Parent.Location.Y;
        }
        
        /// <summary>
        /// The frame is 20 pixels wider and taller than the control. For example, a control at
        /// (100, 50) with size 80x30 gets a frame at (90, 40) with size 100x50.
        /// </summary>
        public void BindControl(Control Ctr)
        {
            // The later call wins, so when both share a parent the control ends up above the frame
            // and covers its middle. Only the 10-pixel margin with the handles and strips stays
            // exposed.
            this.BringToFront();
            Ctr.BringToFront();

            MyCtr = Ctr;
            
            // The frame is hidden while its four bounds are set one at a time, so the in-between
            // positions are never drawn.
            this.Visible = false;
            this.Left = Ctr.Left-10;
            this.Top = Ctr.Top-10;
            this.Width = Ctr.Width+20;
            this.Height = Ctr.Height+20;
            this.Visible = true;
            Ridimensiona();
        }

        /// <summary>
        /// Handles are 8 pixels square, so the middle ones are offset by half that and the far ones
        /// by all of it. With Width 171: TC Left is 81 (spanning 81 to 88), and TR Left is 163,
        /// flush with the right edge. With Height 166, ML Top is 79.
        /// </summary>
        private void RicollocaNodi()
        {
            NodeTL.Top = 0;
            NodeTL.Left = 0;
            NodeTC.Top = 0;
            NodeTC.Left = this.Width / 2 - 4;
            NodeTR.Top = 0;
            NodeTR.Left = this.Width - 8;
            NodeML.Top = this.Height/2 -4;
            NodeML.Left = 0;
            NodeMR.Top = this.Height / 2 - 4;
            NodeMR.Left = this.Width - 8;
            NodeBL.Top = this.Height - 8;
            NodeBL.Left = 0;
            NodeBC.Top = this.Height - 8;
            NodeBC.Left = this.Width / 2 - 4;
            NodeBR.Top = this.Height - 8;
            NodeBR.Left = this.Width - 8;
        }

        /// <summary>
        /// Strips are 4 pixels thick. With Width 171, the top and bottom strips are 167 wide and
        /// the right strip sits at Left 167, so the right strip covers the last 4 columns.
        /// </summary>
        private void RicollocaBordi()
        {
            pnlLineU.Top = 0;
            pnlLineU.Left = 0;
            pnlLineU.Width = this.Width - 4;
            
            pnlLineD.Top = this.Height - 4;
            pnlLineD.Left = 0;
            pnlLineD.Width = this.Width - 4;
            
            pnlLineR.Top = 0;
            pnlLineR.Left = this.Width - 4;
            pnlLineR.Height = this.Height - 4;

            pnlLineL.Top = 0;
            pnlLineL.Left = 0;
            pnlLineL.Height = this.Height - 4;
        }        

        /// <summary>
        /// All eight handles share this press logic. Only the left button starts a drag. Later
        /// moves compute bounds from this copy, not step by step, so rounding never builds up over
        /// a drag.
        /// </summary>
        private void NodeTC_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }

        }

        /// <summary>
        /// Moves the top edge and keeps the bottom edge fixed. Example: PrevTop 50, PrevHeight 100,
        /// mouse 20 up gives tmpdelta -20, Top 30, Height 120; the bottom stays at 150.
        /// </summary>
        private void NodeTC_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = AbosulteY() - PrevY;
                // The height must stay above zero. A move that fails this check leaves the last
                // accepted bounds in place rather than clamping them.
                if ((PrevHeight - tmpdelta) > 0)
                {
                    MyCtr.Top = PrevTop + tmpdelta;
                    MyCtr.Height = PrevHeight - tmpdelta;
                }
            }
        }

        /// <summary>
        /// Any button's release ends the drag and refits the frame. The frame and handles stay put
        /// during the drag and only catch up here.
        /// </summary>
        private void NodeTC_MouseUp(object sender, MouseEventArgs e)
        {
            mousePress = false;
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
        }

        private void NodeBC_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }


        }

        /// <summary>
        /// The sign is flipped compared with TC, so moving the mouse down makes tmpdelta negative.
        /// Example: PrevHeight 100, mouse 30 down gives tmpdelta -30 and Height 130. Top is not
        /// touched, so the top edge stays fixed.
        /// </summary>
        private void NodeBC_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = PrevY - AbosulteY();
                if ((PrevHeight - tmpdelta) > 0)                    
                {
                    MyCtr.Height = PrevHeight - tmpdelta;
                }
            }
        }

        private void NodeBC_MouseUp(object sender, MouseEventArgs e)
        {
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
            mousePress = false;
        }

        private void NodeMR_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }

        }

        /// <summary>
        /// Works like BC on the X axis: the right edge follows the mouse and Left stays fixed.
        /// </summary>
        private void NodeMR_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = PrevX - AbosulteX();
                if ((PrevWidth - tmpdelta) > 0)
                {
                    MyCtr.Width = PrevWidth - tmpdelta;
                }
            }
        }

    private void NodeMR_MouseUp(object sender, MouseEventArgs e)
        {
            mousePress = false;
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
        }

        private void NodeML_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }

        }

        /// <summary>
        /// The left edge follows the mouse while the right edge stays fixed. Example: PrevLeft 40,
        /// PrevWidth 60. Moving 59 right gives Left 99 and Width 1; moving 60 or more fails the
        /// check and keeps the last bounds.
        /// </summary>
        private void NodeML_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = AbosulteX() - PrevX;
                if ((PrevWidth - tmpdelta) > 0)
                {
                    MyCtr.Left = PrevLeft + tmpdelta;
                    MyCtr.Width = PrevWidth - tmpdelta;
                }
            }
        }

        private void NodeML_MouseUp(object sender, MouseEventArgs e)
        {
            mousePress = false;
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
        }

        private void NodeBR_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }


        }

        /// <summary>
        /// Width and height are checked separately, so one axis can keep changing after the other
        /// has reached its limit.
        /// </summary>
        private void NodeBR_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = PrevX - AbosulteX();
                if ((PrevWidth - tmpdelta) > 0)
                {
                    MyCtr.Width = PrevWidth - tmpdelta;
                }

                tmpdelta = PrevY - AbosulteY();
                if ((PrevHeight - tmpdelta) > 0)
                {
                    MyCtr.Height = PrevHeight - tmpdelta;
                }
            }
        }

        private void NodeBR_MouseUp(object sender, MouseEventArgs e)
        {
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
            mousePress = false;
        }

        private void NodeTL_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }
        }

        /// <summary>
        /// Combines the TC and ML rules, so the bottom-right corner stays fixed while both Top and
        /// Left shift.
        /// </summary>
        private void NodeTL_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = AbosulteY() - PrevY;
                if ((PrevHeight - tmpdelta) > 0)
                {
                    MyCtr.Top = PrevTop + tmpdelta;                    
                    MyCtr.Height = PrevHeight - tmpdelta;
                }

                tmpdelta = AbosulteX() - PrevX;
                if ((PrevWidth - tmpdelta) > 0)
                {
                    MyCtr.Left = PrevLeft + tmpdelta;
                    MyCtr.Width = PrevWidth - tmpdelta;
                }
            }
        }

        private void NodeTL_MouseUp(object sender, MouseEventArgs e)
        {
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
            mousePress = false;
        }

        private void NodeTR_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }
        }

        /// <summary>
        /// The top edge moves with Top adjusted, while the right edge only changes Width. The
        /// bottom-left corner stays fixed.
        /// </summary>
        private void NodeTR_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = AbosulteY() - PrevY;
                if ((PrevHeight - tmpdelta) > 0)
                {
                    MyCtr.Top = PrevTop + tmpdelta;
                    MyCtr.Height = PrevHeight - tmpdelta;
                }

                tmpdelta = PrevX - AbosulteX();
                if ((PrevWidth - tmpdelta) > 0)
                {                    
                    MyCtr.Width = PrevWidth - tmpdelta;
                }
            }
        }

        private void NodeTR_MouseUp(object sender, MouseEventArgs e)
        {
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
            mousePress = false;
        }

        private void NodeBL_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PrevX = AbosulteX();
                PrevY = AbosulteY();
                PrevHeight = MyCtr.Height;
                PrevWidth = MyCtr.Width;
                PrevTop = MyCtr.Top;
                PrevLeft = MyCtr.Left;
                mousePress = true;
            }
        }

        /// <summary>
        /// The left edge moves with Left adjusted, while the bottom edge only changes Height. The
        /// top-right corner stays fixed.
        /// </summary>
        private void NodeBL_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                int tmpdelta = AbosulteX() - PrevX;
                if ((PrevWidth - tmpdelta) > 0)
                {
                    MyCtr.Left = PrevLeft + tmpdelta;
                    MyCtr.Width = PrevWidth - tmpdelta;
                }

                tmpdelta = PrevY - AbosulteY();
                if ((PrevHeight - tmpdelta) > 0)
                {
                    MyCtr.Height = PrevHeight - tmpdelta;
                }
            }
        }

        private void NodeBL_MouseUp(object sender, MouseEventArgs e)
        {
            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            Ridimensiona();
            mousePress = false;
        }

        /// <summary>
        /// Per the designer, the four strips and the frame's own surface all share this handler and
        /// the matching move and release handlers. Here PrevX and PrevY store an offset rather than
        /// a raw reading.
        /// </summary>
        private void pnlLine_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The offset is taken from the same reading as the move handler, so the offset
                // cancels there too. Example: frame Left 90 and reading 150 give PrevX 50; a later
                // reading of 170 puts the control at X 120, which is the frame's Left + 10 + 20.
                PrevX = AbosulteX() - this.Left - 10;
                PrevY = AbosulteY() - this.Top - 10;
                mousePress = true;
            }
        }

        private void pnlLine_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousePress == true)
            {
                // The frame follows the control. Hiding it here lost the mouse capture under Mono, so
                // the move stopped after the first event.
                MyCtr.Location = new Point(AbosulteX() - PrevX, AbosulteY() - PrevY);
                // The frame is placed from the control's new position, keeping the 10-pixel
                // margin. A move never changes size, so Width and Height stay as they were.
                this.Location = new Point(MyCtr.Left - 10, MyCtr.Top - 10);
                Ridimensiona();
            }
        }

        /// <summary>
        /// Refits the frame around the control and makes sure it is shown. Ridimensiona is not
        /// needed here, because moving never changes the frame's size.
        /// </summary>
        private void pnlLine_MouseUp(object sender, MouseEventArgs e)
        {
            mousePress = false;

            this.Left = MyCtr.Left - 10;
            this.Top = MyCtr.Top - 10;
            this.Width = MyCtr.Width + 20;
            this.Height = MyCtr.Height + 20;
            this.Visible = true;
        }




    }
}
