using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DeepSound.Properties;

namespace DeepSound
{
    static class Program
    {
        /// <summary>
        /// The saved language becomes the UI culture before any window loads its texts.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.CurrentLanguage);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new GuiF());
        }
    }
}
