/*
 * Checks two resize-frame controls with real windows and pointer drags from Puntatore: each must
 * move and resize the control bound to it. It also checks that the applet dialog builds its tag
 * from its fields and from a modal parameter dialog, and that the images form loads its images.
 * Each test shows its form, calls Pump before reading layout, and disposes the form through using.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static SmartLook.Tests.Puntatore;

// The frame tests drive the real X pointer; no other test may show windows meanwhile.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartLook.Tests
{
    public class LibrariesTests
    {
        static Form Host(Control bound, Control frame)
        {
            // The form sits at the screen origin. The bound control starts at (100,100), 100 wide
            // and 30 tall, and is added before the frame.
            var f = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(500, 400) };
            bound.Location = new Point(100, 100); bound.Size = new Size(100, 30);
            f.Controls.Add(bound); f.Controls.Add(frame);
            return f;
        }

        [Fact]
        public void Frame003_MovesAndResizesBoundControl()
        {
            var b = new Button();
            var r = new ResizeControl.ResizeControl { allowMove = true, allowHorizontalResize = true, allowVerticalResize = true,
                handle_SE = true, selectionRectanglePenWidth = 2, handlesForeColor = Color.Black, handlesBackColor = Color.White,
                selectionRectangleForeColor = Color.Black, selectionRectangleBackColor = Color.White };
            using (var f = Host(b, r))
            {
                r.BindControl(b); f.Show(); Pump();
                // la cornice dipinta è solo bordo e maniglie: il controllo legato resta cliccabile
                Assert.False(r.Region.IsVisible(r.Width / 2, r.Height / 2));
                // Dragging from 5 pixels inside the bottom-right corner by (30,20) grows the
                // button from 100x30 to 130x50 without moving it.
                Drag(r.PointToScreen(new Point(r.Width - 5, r.Height - 5)), 30, 20);
                Assert.Equal(new Rectangle(100, 100, 130, 50), b.Bounds);
                // The second drag starts inside the frame, away from the bottom-right corner, and
                // moves by (20,30). The button goes from (100,100) to (120,130) and keeps its
                // 130x50 size.
                Drag(r.PointToScreen(new Point(40, 11)), 20, 30);
                Assert.Equal(new Rectangle(120, 130, 130, 50), b.Bounds);
            }
        }

        [Fact]
        public void Frame004_ResizesAndMovesBoundControl()
        {
            var b = new Button();
            var r = new BeldaZa.ResizeControl();
            using (var f = Host(b, r))
            {
                r.BindControl(b); f.Show(); Pump();
                Drag(r.Controls["NodeBR"].PointToScreen(new Point(4, 4)), 30, 20);
                Assert.Equal(new Rectangle(100, 100, 130, 50), b.Bounds);
                Drag(r.Controls["pnlLineU"].PointToScreen(new Point(40, 2)), 20, 30);
                Assert.Equal(new Rectangle(120, 130, 130, 50), b.Bounds);
                Assert.True(r.Visible);
                // The frame surrounds the button by 10 pixels on each side: x 120-10, y 130-10,
                // width 130+20, height 50+20.
                Assert.Equal(new Rectangle(110, 120, 150, 70), r.Bounds);
            }
        }

        [Fact]
        public void FormApplet_BuildsAppletTagFromEnteredValues()
        {
            using (var f = new TheHtmlEditor.FormApplet())
            {
                f.Show(); Pump();
                f.Controls["txtWidth"].Text = "300"; f.Controls["txtHeight"].Text = "200";
                f.Controls["txtCode"].Text = "A.class"; f.Controls["txtUrl"].Text = "lib";
                // Add opens FormValue modally: fill it and press its OK from a timer tick.
                var t = new System.Windows.Forms.Timer { Interval = 50 };
                // btAdd opens FormValue modally, so this tick fills it and presses its OK. The
                // timer is stopped first so that it acts only once.
                t.Tick += (s, e) =>
                {
                    foreach (Form o in Application.OpenForms)
                        if (o is TheHtmlEditor.FormValue)
                        {
                            t.Stop();
                            o.Controls["txtNome"].Text = "p1"; ((ComboBox)o.Controls["cmbTipo"]).SelectedIndex = 0; o.Controls["txtValue"].Text = "v1";
                            ((Button)o.Controls["btOk"]).PerformClick();
                            return;
                        }
                };
                t.Start();
                ((Button)f.Controls["btAdd"]).PerformClick();
                // The parameter's second column is expected to read "Data" for the first cmbTipo
                // entry.
                Assert.Equal("Data", f.listParm.Items[0].SubItems[1].Text);
                ((Button)f.Controls["btOk"]).PerformClick();
                Assert.Equal("<APPLET WIDTH=300 HEIGHT=200 CODE=\"A.class\" CODEBASE=\"lib\" ><param name=\"p1\" value=\"v1\"></APPLET>", f.Applet);
            }
        }

        [Fact]
        public void FormImages_OpensWithItsImages()
        {
            using (var f = new Personal.FormImages())
            {
                f.Show(); Pump();
                Assert.NotNull(f.Centrale5.Image);
                Assert.Equal(2, f.imageList1.Images.Count);
                Assert.Equal("SmallAntintrusione.bmp", f.imageList2.Images.Keys[1]);
            }
        }
    }
}
