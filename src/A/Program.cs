/*
 * Puts the main window in OrderBookForm.globalObj before running it, so the other windows can
 * reach it.
 */
using System;
using System.Windows.Forms;

namespace A
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            MainForm form = new MainForm();
            OrderBookForm.globalObj = form;
            Application.Run(form);
        }
    }
}
