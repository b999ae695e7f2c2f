/*
 * Starts the Windows Forms app, sets the UI language automatically, then runs the main form's
 * message loop.
 */
using LANVEVEL.Business.MultiLanguage;
using System;
using System.Windows.Forms;

namespace LANVEVEL
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must be called before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs before MainForm is constructed.
            LanguageDataObj.Instance.AutoSetLanguage();
            Application.Run(new MainForm());
        }
    }
}
