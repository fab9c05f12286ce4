// Stand-in for Windows Notepad, which can't run here: a window titled with the file name it is given
// that shows the file's text read-only.
using System;
using System.IO;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Form window = new Form();
        window.Text = Path.GetFileName(args[0]);
        window.ClientSize = new System.Drawing.Size(640, 480);

        TextBox text = new TextBox();
        text.Multiline   = true;
        text.ReadOnly    = true;
        text.ScrollBars  = ScrollBars.Both;
        text.Dock        = DockStyle.Fill;
        text.Text        = File.ReadAllText(args[0]);
        window.Controls.Add(text);

        Application.Run(window);
    }
}
