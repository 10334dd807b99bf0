/*
 * Declares a callback type whose handlers receive only the object raising it, with no event
 * arguments.
 */
using System.ComponentModel;
using System.Windows.Forms;

internal delegate void RefreshEventHandler(object source);
