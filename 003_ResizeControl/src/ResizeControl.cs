/*
 * Draws a hatched, optionally flashing selection frame with up to eight square grab handles, and
 * lets the user move or resize it with the mouse or the arrow keys while an attached control is
 * kept laid out inside it. BindControl sizes the frame around a control with a margin of 10 pixels
 * plus the frame thickness on every side, and every later move or resize calls aggiornaBindControl
 * to apply the inverse of that layout back to the control. OnPaint draws the frame and handles,
 * stores each handle's hit region, and then sets the window Region so that only the frame strips
 * and handles remain part of the control. OnMouseDown records the grab point and size, OnMouseMove
 * hit-tests the stored handle regions while no button is down, and with the left button held
 * applies one drag step for whichever handle or move mode was picked while hovering. A timer swaps
 * the two hatch colors on each tick to animate the frame.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ResizeControl{
    [ToolboxBitmap(@"C:\MyDev\InterfacciaGrafica\ICONE\SELVAVAN\IconeApplicazioni\selvavan_resizecontrol.bmp")]
    public class ResizeControl : System.Windows.Forms.UserControl
    {

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Builds the timer and the default size through InitializeComponent; every feature field
        /// keeps its type default until a property sets it, so all handle flags start false and no
        /// handle is drawn or can be grabbed until one is switched on.
        /// </summary>
        public ResizeControl() : base()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();

        }

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes Timer1, because InitializeComponent creates
            // the timer with this container as its owner; this happens before the base control
            // releases its own resources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Backing field for Timer1; assign it only through the property so that the Tick handler
        /// moves along with the timer.
        /// </summary>
        [AccessedThroughProperty("Timer1")]
        private Timer _Timer1;

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Assigning a timer here detaches Timer1_Tick from the previous instance and attaches it
        /// to the new one, so only the current timer drives the color animation; the setter is
        /// synchronized on the instance.
        /// </summary>
        private Timer Timer1 {
            get { return _Timer1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Timer1 != null)
                {
                    _Timer1.Tick -= Timer1_Tick;
                }
                _Timer1 = value;
                if (_Timer1 != null)
                {
                    _Timer1.Tick += Timer1_Tick;
                }
            }
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            //
            //Timer1
            //
            this.Timer1.Interval = 300;
            //
            //ResizeControl
            //
            this.Name = "ResizeControl";
            this.Size = new System.Drawing.Size(184, 128);
        }

        #endregion

        /// <summary>
        /// The control attached by BindControl, or null after ReleaseBindControl or before any
        /// bind; it is read-only, so attaching and detaching go through those methods.
        /// </summary>
        [Browsable(false)]
        public Control BindedControl {
            get { return this._BindControl; }
        }

        /// <summary>
        /// Outline color of the handle squares; OnPaint builds a one-pixel pen from it, and setting
        /// it repaints at once.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public Color handlesForeColor {
            get { return this._handleForeColor; }
            set
            {
                this._handleForeColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Fill color of the handle squares, used through a solid brush in OnPaint.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public Color handlesBackColor {
            get { return this._handlesBackColor; }
            set
            {
                this._handlesBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gates horizontal resizing by mouse drag only; the Control-arrow keys change Width
        /// without checking it.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool allowHorizontalResize {
            get { return this._allowHorizontalResize; }
            set { this._allowHorizontalResize = value; }
        }

        /// <summary>
        /// Gates vertical resizing by mouse drag only; the Control-arrow keys change Height without
        /// checking it.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool allowVerticalResize {
            get { return this._allowVerticalResize; }
            set { this._allowVerticalResize = value; }
        }

        /// <summary>
        /// When true, hovering over the frame body shows the SizeAll cursor, and that cursor is
        /// what turns a left-button drag into a move; it also gates the plain and Shift arrow keys.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool allowMove {
            get { return this._allowMove; }
            set { this._allowMove = value; }
        }

        /// <summary>
        /// Left-edge handle, kept in Handle_8. Each handle flag decides whether OnPaint draws that
        /// handle and gives it a hit region; a false flag stores an empty region, so the handle
        /// cannot be grabbed.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_W {
            get { return this._handle_W; }
            set
            {
                this._handle_W = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Bottom-left handle, kept in Handle_7; dragging it moves the left edge and sets the
        /// height from the size recorded at mouse down.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_SW {
            get { return this._handle_SW; }
            set
            {
                this._handle_SW = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Bottom-edge handle, kept in Handle_6; dragging it changes only Height.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_S {
            get { return this._handle_S; }
            set
            {
                this._handle_S = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Bottom-right handle, kept in Handle_5; dragging it changes Width and Height while Left
        /// and Top stay fixed.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_SE {
            get { return this._handle_SE; }
            set
            {
                this._handle_SE = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Right-edge handle, kept in Handle_4; dragging it changes only Width.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_E {
            get { return this._handle_E; }
            set
            {
                this._handle_E = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Top-right handle, kept in Handle_3; dragging it moves the top edge and sets the width
        /// from the size recorded at mouse down.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_NE {
            get { return this._handle_NE; }
            set
            {
                this._handle_NE = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Top-edge handle, kept in Handle_2; dragging it moves Top and changes Height by opposite
        /// amounts.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_N {
            get { return this._handle_N; }
            set
            {
                this._handle_N = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Top-left handle, kept in Handle_1; dragging it moves both the top and left edges.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool handle_NW {
            get { return this._handle_NW; }
            set
            {
                this._handle_NW = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Passes the value straight to the timer, whose Interval must be at least 1 millisecond.
        /// The field only mirrors what was set here and reads 0 until this setter runs, even though
        /// the timer starts at 300.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public int animationInterval {
            get { return this._animationInterval; }
            set
            {
                this._animationInterval = value;
                this.Timer1.Interval = value;
            }
        }

        /// <summary>
        /// Starts or stops the timer; while it runs, each tick swaps the two selection colors.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public bool animationEnabled {
            get { return this._animationEnabled; }
            set
            {
                this._animationEnabled = value;
                this.Timer1.Enabled = value;
            }
        }

        /// <summary>
        /// Lower bound checked before each mouse or keyboard resize. Most checks need the new size
        /// to be strictly larger, while the top-left handle also accepts a size equal to it. A
        /// rejected step is skipped rather than clamped, so a fast drag can stop some pixels above
        /// the bound.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public Size MinSize {
            get { return this._MinSize; }
            set { this._MinSize = value; }
        }

        /// <summary>
        /// Chooses the hatch pattern that OnPaint maps to a HatchStyle for the frame brush.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public enumSelectionStyle selectionStyle {
            get { return this._selectionStyle; }
            set
            {
                this._selectionStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Thickness of the frame strips and part of the bound control's margin. Values below 1
        /// become 1, so the strips never vanish. Changing it repaints but does not move the bound
        /// control; RebindControl re-applies the margin.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public int selectionRectanglePenWidth {
            get { return this._selectionRectanglePenWidth; }
            set
            {
                if (value < 1)
                {
                    _selectionRectanglePenWidth = 1;
                }
                else
                {
                    _selectionRectanglePenWidth = value;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hatch line color; Timer1_Tick swaps it with the back color, so while the animation runs
        /// the two properties trade values on every tick.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public Color selectionRectangleForeColor {
            get { return this._selectionRectangleForeColor; }
            set
            {
                this._selectionRectangleForeColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hatch background color, the second color the timer swaps.
        /// </summary>
        [CategoryAttribute("Selvavan ResizeControl")]
        public Color selectionRectangleBackColor {
            get { return this._selectionRectangleBackColor; }
            set
            {
                this._selectionRectangleBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Paints the frame strips and the enabled handles, rebuilds all eight handle regions that
        /// OnMouseMove tests, and finally replaces the window Region. Any exception during painting
        /// is discarded, which leaves whatever handle regions and window region were there before.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.Drawing2D.GraphicsPath gp;

            Pen p;
            System.Drawing.Drawing2D.HatchBrush b;
            SolidBrush handleBrush;

            Rectangle r1;
            Rectangle r2;
            Rectangle r3;
            Rectangle r4;

            Region rg;

            try
            {
                // Maps the style enum to a HatchStyle; ForwardDiagonal is the starting value, so a
                // style that matches none of the checks still gets a pattern.
                var Type = System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal;
                if (selectionStyle == enumSelectionStyle.BackwardDiagonal)
                {
                    Type = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
                }
                if (selectionStyle == enumSelectionStyle.DarkDownwardDiagonal)
                {
                    Type = System.Drawing.Drawing2D.HatchStyle.DarkDownwardDiagonal;
                }
                if (selectionStyle == enumSelectionStyle.DarkUpwardDiagonal)
                {
                    Type = System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal;
                }
                if (selectionStyle == enumSelectionStyle.ForwardDiagonal)
                {
                    Type = System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal;
                }
                if (selectionStyle == enumSelectionStyle.Percent25)
                {
                    Type = System.Drawing.Drawing2D.HatchStyle.Percent25;
                }
                if (selectionStyle == enumSelectionStyle.SmallCheckerBoard)
                {
                    Type = System.Drawing.Drawing2D.HatchStyle.SmallCheckerBoard;
                }

                b = new System.Drawing.Drawing2D.HatchBrush(Type, selectionRectangleForeColor, selectionRectangleBackColor);
                p = new Pen(b, selectionRectanglePenWidth);
                p.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
                // From here p is a solid one-pixel pen in handlesForeColor, and it is used only
                // for the handle outlines.
                p = new Pen(this.handlesForeColor);

                // The handle fill comes from handlesBackColor, while the outline above comes from
                // handlesForeColor.
                handleBrush = new SolidBrush(this.handlesBackColor);

                // Four strips inset 10 pixels from each edge, each as thick as the pen width. For
                // example, Width 184, Height 128 and pen width 3 give a top strip at (10,10) sized
                // 164 by 3, a right strip at x 171 sized 3 by 108 and a bottom strip at y 115.
                r1 = new Rectangle(10, 10, this.Width - 20, selectionRectanglePenWidth);
                r2 = new Rectangle(this.Width - 10 - selectionRectanglePenWidth, 10, selectionRectanglePenWidth, this.Height - 20);
                r3 = new Rectangle(10, this.Height - 10 - selectionRectanglePenWidth, this.Width - 20, selectionRectanglePenWidth);
                r4 = new Rectangle(10, 10, selectionRectanglePenWidth, this.Height - 20 + selectionRectanglePenWidth);

                gp = new System.Drawing.Drawing2D.GraphicsPath();
                gp.AddRectangle(r1);
                gp.AddRectangle(r2);
                gp.AddRectangle(r3);
                gp.AddRectangle(r4);

                rg = new Region(gp);

                // Only the fill is drawn here; the clickable frame comes from createControlRegion,
                // which builds its own strips.
                e.Graphics.FillRectangle(b, r1);
                e.Graphics.FillRectangle(b, r2);
                e.Graphics.FillRectangle(b, r3);
                e.Graphics.FillRectangle(b, r4);

                // Every handle is an 8 by 8 square; the corner ones sit flush with the control
                // edges and the edge ones are centered on their side.
                Rectangle HandleBoundingBox = new Rectangle();

                HandleBoundingBox.X = 0;
                HandleBoundingBox.Y = 0;
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                // A drawn handle stores its square as its region; a hidden one stores an empty
                // region, so IsVisible never matches it during hit testing.
                if (handle_NW == true)
                {
                    Handle_1 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_1);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_1 = new Region();
                    Handle_1.MakeEmpty();
                }

                // Centered on the top edge: Width 184 gives 184 / 2 - 4 = 88, so the square covers
                // x 88 to 95 around the center 92.
                HandleBoundingBox.X = (int)Math.Round(this.Width / 2.0 - 4.0);
                HandleBoundingBox.Y = 0;
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                if (handle_N == true)
                {
                    Handle_2 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_2);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_2 = new Region();
                    Handle_2.MakeEmpty();
                }

                // Width - 9 leaves room for the outline: DrawRectangle on an 8 by 8 square with a
                // one-pixel pen reaches one pixel past the fill, so the outline ends on the last
                // column, x = Width - 1.
                HandleBoundingBox.X = this.Width - 9;
                HandleBoundingBox.Y = 0;
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                if (handle_NE == true)
                {
                    Handle_3 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_3);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_3 = new Region();
                    Handle_3.MakeEmpty();
                }

                HandleBoundingBox.X = this.Width - 9;
                // Centered on the right edge: Height 128 gives 128 / 2 - 4 = 60, a square spanning
                // y 60 to 67.
                HandleBoundingBox.Y = (int)Math.Round(this.Height / 2.0 - 4.0);
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                if (handle_E == true)
                {
                    Handle_4 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_4);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_4 = new Region();
                    Handle_4.MakeEmpty();
                }

                HandleBoundingBox.X = this.Width - 9;
                // Height - 9 keeps the bottom outline on the last row, as Width - 9 does for the
                // right column.
                HandleBoundingBox.Y = this.Height - 9;
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                if (handle_SE == true)
                {
                    Handle_5 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_5);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_5 = new Region();
                    Handle_5.MakeEmpty();
                }

                HandleBoundingBox.X = (int)Math.Round(this.Width / 2.0 - 4.0);
                HandleBoundingBox.Y = this.Height - 9;
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                if (handle_S == true)
                {
                    Handle_6 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_6);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_6 = new Region();
                    Handle_6.MakeEmpty();
                }

                HandleBoundingBox.X = 0;
                HandleBoundingBox.Y = this.Height - 9;
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                if (handle_SW == true)
                {
                    Handle_7 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_7);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_7 = new Region();
                    Handle_7.MakeEmpty();
                }

                HandleBoundingBox.X = 0;
                HandleBoundingBox.Y = (int)Math.Round(this.Height / 2.0 - 4.0);
                HandleBoundingBox.Width = 8;
                HandleBoundingBox.Height = 8;

                if (handle_W == true)
                {
                    Handle_8 = new Region(HandleBoundingBox);
                    e.Graphics.FillRegion(handleBrush, Handle_8);
                    e.Graphics.DrawRectangle(p, HandleBoundingBox);
                }
                else
                {
                    Handle_8 = new Region();
                    Handle_8.MakeEmpty();
                }
                ControlRegion.MakeEmpty();
                // The window region is built from the handle regions assigned just above, so this
                // must come after all eight are set. Setting Region clips both drawing and mouse
                // input to the frame and handles, leaving the inside see-through and letting
                // clicks there reach whatever lies underneath.
                this.Region = this.createControlRegion(e.Graphics);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds the window region as the union of the four frame strips and the bounding boxes of
        /// the eight handle regions, each box grown by one pixel in width and height to take in the
        /// outline that DrawRectangle adds. It reads Handle_1 to Handle_8 as OnPaint last set them,
        /// so it needs at least one prior paint.
        /// </summary>
        private Region createControlRegion(Graphics gr)
        {

            System.Drawing.Drawing2D.GraphicsPath gp;

            Rectangle r1;
            Rectangle r2;
            Rectangle r3;
            Rectangle r4;

            Region rg;

            gp = new System.Drawing.Drawing2D.GraphicsPath();

            // The strips meet without gaps: the right strip covers the bottom-right corner and the
            // bottom strip covers the bottom-left corner.
            r1 = new Rectangle(10, 10, this.Width - 20, selectionRectanglePenWidth);
            r2 = new Rectangle(this.Width - 10 - selectionRectanglePenWidth, 10, selectionRectanglePenWidth, this.Height - 20);
            r3 = new Rectangle(10, this.Height - 10 - selectionRectanglePenWidth, this.Width - 20 - selectionRectanglePenWidth, selectionRectanglePenWidth);
            r4 = new Rectangle(10, 10, selectionRectanglePenWidth, this.Height - 20 - selectionRectanglePenWidth);

            gp.AddRectangle(r1);
            gp.AddRectangle(r2);
            gp.AddRectangle(r3);
            gp.AddRectangle(r4);

            // Starts from an empty region so the union holds exactly the strips and the handles.
            rg = new Region();
            rg.MakeEmpty();
            rg.Union(new Region(r1));
            rg.Union(new Region(r2));
            rg.Union(new Region(r3));
            rg.Union(new Region(r4));

            // A handle square at (0,0) sized 8 by 8 becomes 9 by 9, matching the pixels its fill
            // and outline cover.
            RectangleF RF = Handle_1.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            RF = Handle_2.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            RF = Handle_3.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            RF = Handle_4.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            RF = Handle_5.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            RF = Handle_6.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            RF = Handle_7.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            RF = Handle_8.GetBounds(gr);
            RF.Width += 1;
            RF.Height += 1;
            rg.Union(new Region(RF));

            return rg;
        }

        private Region ControlRegion = new Region();

        /// <summary>
        /// Hit regions for the handles in the order NW, N, NE, E, SE, S, SW, W. They are null until
        /// the first OnPaint assigns them, and they are replaced on every paint.
        /// </summary>
        private Region Handle_1;
        private Region Handle_2;
        private Region Handle_3;
        private Region Handle_4;
        private Region Handle_5;
        private Region Handle_6;
        private Region Handle_7;
        private Region Handle_8;

        /// <summary>
        /// Mouse-down state: the grab point in client coordinates and the size at that moment.
        /// Drags that keep the control's origin fixed either read the new size from the recorded
        /// size or move the grab point forward on each step.
        /// </summary>
        private Point _MousePosition;
        private int _MouseControlWidth;
        private int _MouseControlHeight;

        /// <summary>
        /// Handle the cursor was over during the last button-free mouse move; the numbers follow
        /// the Handle_1 to Handle_8 order, and None means the frame body or no handle.
        /// </summary>
        private enum EnumHandles
        {
            Handle1 = 0,
            Handle2 = 1,
            Handle3 = 2,
            Handle4 = 3,
            Handle5 = 4,
            Handle6 = 5,
            Handle7 = 6,
            Handle8 = 7,
            None = 8
        }
        private Control _BindControl;

        /// <summary>
        /// Set only while no button is pressed, so it stays fixed for the rest of a drag even if
        /// the cursor leaves the handle.
        /// </summary>
        private EnumHandles _currentHandle;

        /// <summary>
        /// With no button pressed, picks the cursor and the current handle by hit testing. With the
        /// left button held, applies one step of the drag chosen while hovering. Coordinates are
        /// client-relative, so for drags that shift Left or Top the control moves under the cursor
        /// and the grab point stays valid without being updated.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point p;
            try
            {

                p = new Point(e.X, e.Y);

                // The cursor for the body is set first and replaced if a handle matches; where
                // regions overlap, the first match in the fixed NW-to-W order wins.
                if (e.Button == MouseButtons.None)
                {
                    //vedere se il mouse Š su uno degli handle
                    if (allowMove == true)
                    {
                        this.Cursor = Cursors.SizeAll;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                    }

                    // Reset before testing so that a cursor outside every handle leaves None.
                    this._currentHandle = EnumHandles.None;
                    if (Handle_1.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeNWSE;
                        _currentHandle = EnumHandles.Handle1;
                        return;
                    }
                    if (Handle_2.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeNS;
                        _currentHandle = EnumHandles.Handle2;
                        return;
                    }
                    if (Handle_3.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeNESW;
                        _currentHandle = EnumHandles.Handle3;
                        return;
                    }
                    if (Handle_4.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeWE;
                        _currentHandle = EnumHandles.Handle4;
                        return;
                    }
                    if (Handle_5.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeNWSE;
                        _currentHandle = EnumHandles.Handle5;
                        return;
                    }
                    if (Handle_6.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeNS;
                        _currentHandle = EnumHandles.Handle6;
                        return;
                    }
                    if (Handle_7.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeNESW;
                        _currentHandle = EnumHandles.Handle7;
                        return;
                    }
                    if (Handle_8.IsVisible(p) == true)
                    {
                        this.Cursor = Cursors.SizeWE;
                        _currentHandle = EnumHandles.Handle8;
                        return;
                    }
                }
                if (e.Button == MouseButtons.Left)
                {
                    // Move mode is chosen from the cursor set while hovering, not from a flag.
                    // Because the control follows the mouse, the cursor returns to the same client
                    // point, so each offset is only the movement since the previous event.
                    if (this.Cursor == Cursors.SizeAll)
                    {
                        Point P1;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;

                        this.Left += P1.X;
                        this.Top += P1.Y;

                        aggiornaBindControl();
                        return;
                    }
                    // Top-left handle: the offset is negated so that dragging up or left gives
                    // positive growth. Example: grab at (3,3), mouse at (0,1) gives P1 = (3,2);
                    // Left falls by 3 and Width grows by 3, so the right edge stays put. Unlike
                    // the other handles, a new size equal to MinSize is accepted.
                    if (_currentHandle == EnumHandles.Handle1)
                    {
                        Point P1;
                        int W;
                        int XX;
                        int H;
                        int YY;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;
                        P1.X *= -1;
                        P1.Y *= -1;

                        W = this.Width + P1.X;
                        if (!(W < this.MinSize.Width))
                        {
                            XX = P1.X * -1;
                            if (allowHorizontalResize)
                            {
                                this.Left += XX;
                                this.Width += P1.X;
                            }
                        }

                        H = this.Height + P1.Y;
                        if (!(H < this.MinSize.Height))
                        {
                            YY = P1.Y * -1;
                            if (allowVerticalResize)
                            {
                                this.Top += YY;
                                this.Height += P1.Y;
                            }
                        }

                        aggiornaBindControl();
                        return;
                    }
                    // Top-edge handle: Top moves by the vertical offset and Height changes by the
                    // opposite amount, so the bottom edge stays fixed; the horizontal offset is
                    // ignored.
                    if (_currentHandle == EnumHandles.Handle2)
                    {
                        Point P1;
                        int H;
                        int YY;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;
                        P1.X *= -1;
                        P1.Y *= -1;


                        H = Height + P1.Y;
                        if (H > MinSize.Height)
                        {
                            YY = P1.Y * -1;
                            if (allowVerticalResize)
                            {
                                this.Top += YY;
                                this.Height += P1.Y;
                            }
                        }

                        aggiornaBindControl();
                        return;
                    }
                    // Top-right handle: the width is computed absolutely from the width recorded
                    // at mouse down plus the horizontal offset, because the left edge and thus the
                    // grab point stay fixed. The height works like the top handle and moves Top by
                    // the vertical offset.
                    if (_currentHandle == EnumHandles.Handle3)
                    {
                        Point P1;
                        int W;
                        int H;
                        int YY;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;
                        P1.Y *= -1;

                        W = _MouseControlWidth + P1.X;
                        if (W > MinSize.Width)
                        {
                            if (allowHorizontalResize)
                            {
                                this.Width = (_MouseControlWidth + P1.X);
                            }
                        }

                        H = Height + P1.Y;
                        if (H > MinSize.Height)
                        {
                            YY = P1.Y * -1;
                            if (allowVerticalResize)
                            {
                                this.Top += YY;
                                this.Height += P1.Y;
                            }
                        }

                        aggiornaBindControl();
                        return;
                    }
                    // Right-edge handle: Left stays fixed, so the cursor's client X grows as the
                    // drag goes on. The grab point is advanced to the current position so that the
                    // next step adds only the new movement.
                    if (_currentHandle == EnumHandles.Handle4)
                    {
                        Point P1;
                        int W;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;

                        W = Width + P1.X;
                        if (W > MinSize.Width)
                        {
                            if (allowHorizontalResize)
                            {
                                this.Width += P1.X;
                            }
                        }
                        _MousePosition = p;
                        aggiornaBindControl();
                        return;
                    }
                    // Bottom-right handle: with MinSize 50 by 50, size 100 by 100, grab at (95,95)
                    // and mouse at (100,97), P1 = (5,2), so the size becomes 105 by 102 and the
                    // grab point becomes (100,97).
                    if (_currentHandle == EnumHandles.Handle5)
                    {
                        Point P1;
                        int W;
                        int H;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;

                        W = Width + P1.X;
                        if (W > MinSize.Width)
                        {
                            if (allowHorizontalResize)
                            {
                                this.Width += P1.X;
                            }
                        }
                        H = Height + P1.Y;
                        if (H > MinSize.Height)
                        {
                            if (allowVerticalResize)
                            {
                                this.Height += P1.Y;
                            }
                        }
                        _MousePosition = p;
                        aggiornaBindControl();
                        return;
                    }
                    // Bottom-edge handle: only Height changes, and the grab point is advanced as
                    // with the right handle.
                    if (_currentHandle == EnumHandles.Handle6)
                    {
                        Point P1;
                        int H;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;

                        H = Height + P1.Y;
                        if (H > MinSize.Height)
                        {
                            if (allowVerticalResize)
                            {
                                this.Height += P1.Y;
                            }
                        }
                        _MousePosition = p;
                        aggiornaBindControl();
                        return;
                    }
                    // Bottom-left handle: the left edge moves like the left handle does. The
                    // height is set from the recorded height plus the vertical offset, since Top
                    // stays fixed and the grab point is not advanced.
                    if (_currentHandle == EnumHandles.Handle7 & _currentHandle == EnumHandles.Handle7)
                    {
                        Point P1;
                        int W;
                        int XX;
                        int H;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;
                        P1.X *= -1;

                        W = Width + P1.X;

                        if (W > MinSize.Width)
                        {
                            XX = P1.X * -1;
                            if (allowHorizontalResize)
                            {
                                this.Left += XX;
                                this.Width += P1.X;
                            }
                        }

                        H = _MouseControlHeight + P1.Y;
                        if (H > MinSize.Height)
                        {
                            if (allowVerticalResize)
                            {
                                this.Height = _MouseControlHeight + P1.Y;
                            }
                        }
                        aggiornaBindControl();
                        return;
                    }
                    // Left-edge handle: Width grows by the negated horizontal offset while Left
                    // moves by the offset itself, so the right edge stays fixed.
                    if (_currentHandle == EnumHandles.Handle8)
                    {
                        Point P1;
                        int W;
                        int XX;

                        P1 = new Point();
                        P1.X = p.X - _MousePosition.X;
                        P1.Y = p.Y - _MousePosition.Y;

                        P1.X *= -1;

                        W = Width + P1.X;
                        if (W > MinSize.Width)
                        {
                            XX = P1.X * -1;
                            if (allowHorizontalResize)
                            {
                                this.Width += P1.X;
                                this.Left += XX;
                            }
                        }
                        aggiornaBindControl();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Records the grab point and the current size. OnMouseMove measures drag steps from these
        /// values, so each button press starts a new drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point p;
            try
            {
                p = new Point(e.X, e.Y);
                _MousePosition = p;
                _MouseControlHeight = this.Height;
                _MouseControlWidth = this.Width;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Attaches ctrl and places the frame around it with a margin m = 10 + pen width on every
        /// side. Example: pen width 3 and a control at (100,50) sized 80 by 20 give a frame at
        /// (87,37) sized 106 by 46, so the strips drawn 10 pixels in end exactly at the control's
        /// edge. Positions are copied directly, so the two line up only when they share a parent.
        /// </summary>
        public void BindControl(Control ctrl)
        {
            try
            {
                this._BindControl = ctrl;
                this.Left = ctrl.Left - 10 - selectionRectanglePenWidth;
                this.Top = ctrl.Top - 10 - selectionRectanglePenWidth;
                this.Width = ctrl.Width + (10 + selectionRectanglePenWidth) + (10 + selectionRectanglePenWidth);
                this.Height = ctrl.Height + (10 + selectionRectanglePenWidth) + (10 + selectionRectanglePenWidth);
                // Focusing the frame sends the following key presses to OnKeyDown.
                this.Focus();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Detaches the control without moving or resizing either one; later moves and resizes no
        /// longer touch it.
        /// </summary>
        public void ReleaseBindControl()
        {
            try
            {
                this._BindControl = null;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Re-applies the BindControl layout to the attached control's current bounds, for example
        /// after the control or the pen width changed; it does nothing when no control is attached.
        /// </summary>
        public void RebindControl()
        {
            try
            {
                if (this.BindedControl == null)
                {
                    return;
                }
                Control ctrl = this.BindedControl;
                this.Left = ctrl.Left - 10 - selectionRectanglePenWidth;
                this.Top = ctrl.Top - 10 - selectionRectanglePenWidth;
                this.Width = ctrl.Width + (10 + selectionRectanglePenWidth) + (10 + selectionRectanglePenWidth);
                this.Height = ctrl.Height + (10 + selectionRectanglePenWidth) + (10 + selectionRectanglePenWidth);
                this.Focus();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Inverse of the BindControl layout: insets the bound control by 10 + pen width from each
        /// side of the frame. Example: a frame at (87,37) sized 106 by 46 with pen width 3 puts the
        /// control at (100,50) sized 80 by 20. It runs after every move or resize by mouse or keys.
        /// </summary>
        private void aggiornaBindControl()
        {
            try
            {
                if (_BindControl == null)
                {
                    return;
                }
                Control ctrl = this._BindControl;
                ctrl.Left = this.Left + 10 + selectionRectanglePenWidth;
                ctrl.Top = this.Top + 10 + selectionRectanglePenWidth;
                ctrl.Width = this.Width - (10 + selectionRectanglePenWidth) - (10 + selectionRectanglePenWidth);
                ctrl.Height = this.Height - (10 + selectionRectanglePenWidth) - (10 + selectionRectanglePenWidth);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Swaps the two hatch colors through their properties, so each tick exchanges the
        /// pattern's colors and repaints, which makes the frame flash; the time between swaps is
        /// the timer interval.
        /// </summary>
        private void Timer1_Tick(System.Object sender, System.EventArgs e)
        {
            try
            {

                Color c;

                c = selectionRectangleBackColor;
                Color d;
                d = selectionRectangleForeColor;

                selectionRectangleBackColor = d;
                selectionRectangleForeColor = c;

                this.Invalidate();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hatch patterns the frame can use; OnPaint maps each one to the HatchStyle of the same
        /// name.
        /// </summary>
        public enum enumSelectionStyle
        {
            ForwardDiagonal = 0,
            BackwardDiagonal = 1,
            Percent25 = 2,
            DarkDownwardDiagonal = 3,
            DarkUpwardDiagonal = 4,
            SmallCheckerBoard = 5
        }

        /// <summary>
        /// Backing fields for the properties above; the setters that affect drawing also call
        /// Invalidate.
        /// </summary>
        private bool _animationEnabled;
        private int _animationInterval;
        private bool _handle_NW;
        private bool _handle_N;
        private bool _handle_NE;
        private bool _handle_E;
        private bool _handle_SE;
        private bool _handle_S;
        private bool _handle_SW;
        private bool _handle_W;
        private bool _allowMove;
        private bool _allowVerticalResize;
        private bool _allowHorizontalResize;
        private Color _handlesBackColor;
        private Color _handleForeColor;

        private Color _selectionRectangleForeColor;
        private Color _selectionRectangleBackColor;
        private int _selectionRectanglePenWidth;
        private enumSelectionStyle _selectionStyle;

        private Size _MinSize;

        /// <summary>
        /// Arrow keys alone move the frame by 1 pixel and with Shift by 5, in both cases only when
        /// allowMove is set. With Control they resize by 1 and with Control and Shift by 5.
        /// Modifier state is compared exactly, so any other combination does nothing.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if (Control.ModifierKeys == Keys.None)
                {
                    if (e.KeyCode == Keys.Left)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        this.Left -= 1;
                        aggiornaBindControl();
                        return;
                    }
                    if (e.KeyCode == Keys.Right)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        this.Left += 1;
                        aggiornaBindControl();
                        return;
                    }
                    if (e.KeyCode == Keys.Down)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        this.Top += 1;
                        aggiornaBindControl();
                        return;
                    }
                    if (e.KeyCode == Keys.Up)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        this.Top -= 1;
                        aggiornaBindControl();
                        return;
                    }
                }
                // Shift moves the frame 5 pixels per press; moving never checks MinSize because
                // the size does not change.
                if (Control.ModifierKeys == Keys.Shift)
                {
                    if (e.KeyCode == Keys.Left)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        Left -= 5;
                        aggiornaBindControl();
                        return;
                    }
                    if (e.KeyCode == Keys.Right)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        Left += 5;
                        aggiornaBindControl();
                        return;
                    }
                    if (e.KeyCode == Keys.Down)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        Top += 5;
                        aggiornaBindControl();
                        return;
                    }
                    if (e.KeyCode == Keys.Up)
                    {
                        if (this.allowMove == false)
                        {
                            return;
                        }
                        Top -= 5;
                        aggiornaBindControl();
                        return;
                    }
                }
                // Left and Up shrink Width or Height while Right and Down grow them, with Left and
                // Top fixed. The new size must be strictly above MinSize, and the resize flags are
                // not checked. Example: Width 60 with a minimum width of 59 makes Control+Left
                // give 59, which is not above 59, so nothing changes.
                if ((Control.ModifierKeys == Keys.Control))
                {
                    int i;
                    int j;
                    int k;
                    int l;

                    i = 1;
                    if (e.KeyCode == Keys.Left)
                    {
                        j = this.Width;
                        j = j - i;
                        if (j > MinSize.Width)
                        {
                            this.Width = j;
                            aggiornaBindControl();
                        }
                        return;
                    }
                    if (e.KeyCode == Keys.Right)
                    {
                        k = this.Width;
                        k = k + i;
                        if (k > MinSize.Width)
                        {
                            this.Width = k;
                            aggiornaBindControl();
                        }
                        return;
                    }
                    if (e.KeyCode == Keys.Down)
                    {
                        k = this.Height;
                        k = k + i;
                        if (k > MinSize.Height)
                        {
                            this.Height = k;
                            aggiornaBindControl();
                        }
                        return;
                    }
                    if (e.KeyCode == Keys.Up)
                    {
                        l = this.Height;
                        l = l - i;
                        if (l > MinSize.Height)
                        {
                            this.Height = l;
                            aggiornaBindControl();
                        }
                        return;
                    }
                }
                // Same rules with a step of 5: Width 60 and a minimum width of 57 make
                // Control+Shift+Left yield 55, which is rejected, so the width stays 60.
                if (Control.ModifierKeys == (Keys.Control | Keys.Shift))
                {
                    int i;
                    int j;
                    int k;
                    int l;

                    i = 5;

                    if (e.KeyCode == Keys.Left)
                    {
                        j = this.Width;
                        j = j - i;
                        if (j > MinSize.Width)
                        {
                            this.Width = j;
                            aggiornaBindControl();
                        }
                        return;
                    }
                    if (e.KeyCode == Keys.Right)
                    {
                        k = this.Width;
                        k = k + i;
                        if (k > MinSize.Width)
                        {
                            this.Width = k;
                            aggiornaBindControl();
                        }
                        return;
                    }
                    if (e.KeyCode == Keys.Down)
                    {
                        k = this.Height;
                        k = k + i;
                        if (k > MinSize.Height)
                        {
                            this.Height = k;
                            aggiornaBindControl();
                        }
                        return;
                    }
                    if (e.KeyCode == Keys.Up)
                    {
                        l = this.Height;
                        l = l - i;
                        if (l > MinSize.Height)
                        {
                            this.Height = l;
                            aggiornaBindControl();
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Compares the message's LParam, written as a decimal string, with a fixed value, and on a
        /// match moves focus to the next tab-stop control on the parent form, searching forward
        /// through nested controls and wrapping at the end. ret is never assigned, so the method
        /// returns false for every message and normal processing goes on.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            bool ret = default(bool);
            try
            {
                if (Strings.StrComp(msg.LParam.ToString(), "983041", CompareMethod.Binary) == 0)
                {
                    this.ParentForm.SelectNextControl((Control)this, true, true, true, true);
                }
            }
            catch (Exception ex)
            {
            }
            return ret;
        }
    }
}
