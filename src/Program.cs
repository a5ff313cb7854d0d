using System;
using System.IO;
using System.Windows.Forms;

namespace WSBuilder
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Card pictures, data files and setting.xml are read from the program's own folder.
            Directory.SetCurrentDirectory(Application.StartupPath);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
