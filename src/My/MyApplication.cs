using Microsoft.VisualBasic.ApplicationServices;

namespace vbdemo.My
{
    /// <summary>
    /// The program's start, as VB's application framework makes it: Main runs the application,
    /// whose main form comes from the default instance in MyProject.Forms.
    /// </summary>
    internal class MyApplication : WindowsFormsApplicationBase
    {
        [System.STAThread()]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = MyProject.Forms.Form1;
        }
    }

    internal class MyComputer : Microsoft.VisualBasic.Devices.Computer
    {
    }
}
