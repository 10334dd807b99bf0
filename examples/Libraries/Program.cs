// Esempio delle quattro librerie: le due cornici (003, 004) legate a un pulsante, FormApplet (008), FormImages (006).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Libraries
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its main thread for dialogs, so
        /// ShowDialog and the common dialogs work.
        /// </summary>
        [STAThread]
        static void Main()
        {
            var f = new Form { Text = "Librerie: trascinare bordi e maniglie", ClientSize = new Size(520, 320) };
            var b3 = new Button { Text = "003 ResizeControl", Location = new Point(40, 50), Size = new Size(140, 30) };
            var b4 = new Button { Text = "004 BeldaZa", Location = new Point(300, 50), Size = new Size(140, 30) };
            // 003 è inerte finché non si impostano le proprietà, come farebbe il designer.
            var r3 = new ResizeControl.ResizeControl { allowMove = true, allowHorizontalResize = true, allowVerticalResize = true,
                handle_N = true, handle_NE = true, handle_E = true, handle_SE = true, handle_S = true, handle_SW = true, handle_W = true, handle_NW = true,
                selectionRectanglePenWidth = 2, handlesForeColor = Color.Black, handlesBackColor = Color.White,
                selectionRectangleForeColor = Color.Black, selectionRectangleBackColor = Color.Yellow };
            // The 004 frame is used with its defaults, with none of the properties set that the
            // 003 frame above needs.
            var r4 = new BeldaZa.ResizeControl();
            var esito = new Label { Location = new Point(20, 250), Size = new Size(490, 60) };
            var bApplet = new Button { Text = "008 FormApplet...", Location = new Point(40, 180), Size = new Size(140, 30) };
            bApplet.Click += (s, e) =>
            {
                // App and param are set before ShowDialog, which blocks until the form closes;
                // only then is Applet copied to the label, so a Cancel leaves the label empty.
                var fa = new TheHtmlEditor.FormApplet { App = new[] { "300", "200", "Orologio.class", "applet" } };
                fa.param.Add(new[] { "colore", "Data", "rosso" });
                fa.ShowDialog(f);
                esito.Text = fa.Applet;
            };
            var bImmagini = new Button { Text = "006 FormImages...", Location = new Point(300, 180), Size = new Size(140, 30) };
            bImmagini.Click += (s, e) =>
            {
                // StartPosition Manual makes Location count, which places the window 10 pixels
                // right of the main form's right edge, level with its top.
                var fi = new Personal.FormImages { ClientSize = new Size(400, 300), StartPosition = FormStartPosition.Manual, Location = new Point(f.Right + 10, f.Top) };
                // Show is not modal and returns at once, so the label reports the images the form
                // holds as soon as it opens; passing f makes the main form its owner, which keeps
                // it above the main form.
                fi.Show(f);
                esito.Text = "FormImages: Centrale1 " + fi.Centrale1.Image.Size + ", imageList1 " + fi.imageList1.Images.Count + ", imageList2 " + fi.imageList2.Images.Count + " immagini";
            };
            f.Controls.AddRange(new Control[] { b3, r3, b4, r4, bApplet, bImmagini, esito });
            r3.BindControl(b3);
            r4.BindControl(b4);
            // Run blocks until the main form closes, and that ends the program.
            Application.Run(f);
        }
    }
}
