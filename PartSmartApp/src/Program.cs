/*
 * Entry point that sets the Windows Forms visual-style and text-rendering defaults, passes the
 * command-line arguments to PartSmartTELLATIA.Execute and exits when it returns, without showing
 * any form.
 */
using System;
using System.Windows.Forms;

namespace PartSmartApp
{
    static class Program
    {
        /// <summary>
        ///  The main function to respond to PartSmartApp
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            PartSmartTELLATIA app = new PartSmartTELLATIA();
            app.Execute(args);
            System.Windows.Forms.Application.Exit();
        }
    }
}
