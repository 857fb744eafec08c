using System;
using System.Windows.Forms;

namespace A
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            A form = new A();
            G.globalObj = form;
            Application.Run(form);
        }
    }
}
