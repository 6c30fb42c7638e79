/*
 * Runs ServerForm's message loop on an STA thread after setting invariant culture.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ServerGUICore
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Makes number and date formatting on this UI thread ignore the machine's regional
            // settings.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            ApplicationConfiguration.Initialize();
            Application.Run(new ServerForm());
        }
    }
}
