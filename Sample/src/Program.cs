/*
 * Starts the Windows Forms application with a SampleForm as its main window.
 */
using System;
using System.Windows.Forms;

namespace Sample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new SampleForm());
        }
    }
}
