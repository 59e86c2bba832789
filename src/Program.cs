/*
 * Opens the Indonetwork setting dialog on a fresh session. After each OK it prints every
 * AppSettings property with its value, and it reopens the dialog until it is cancelled or closed.
 */
using System;
using System.Windows.Forms;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var session = new AppSession("indonetwork", "Indonetwork.co.id", new AppSettings());
            while (new FrmIndonetworkCoIdSetting(session).ShowDialog() == DialogResult.OK)
            {
                foreach (var property in typeof(AppSettings).GetProperties())
                    Console.WriteLine(property.Name + " = " + property.GetValue(session.Cfg));
            }
        }
    }
}
