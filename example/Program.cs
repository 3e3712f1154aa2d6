/*
 * Prints the Mach3 version, then asks an update manager built over this executable whether an
 * update check is due, passing the first argument as the stored time. A message loop is kept only
 * while the update form is shown.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ZennoRix.Tools;

namespace Example
{
    /// <summary>
    /// Does the host's part: reads Mach3's version and runs the update check.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine("Mach3 version: " + Mach3Ver.getMach3Version());
            UpdReleaseManager manager = new UpdReleaseManager(Assembly.GetExecutingAssembly());
            UpdateForm.OnMachCloseRequest += delegate { Console.WriteLine("The host was asked to close."); };
            // With no argument the stored time is 0, and a non-numeric argument makes int.Parse
            // throw.
            int remTime = args.Length > 0 ? int.Parse(args[0]) : 0;
            Console.WriteLine("Time to store for the next check: " + manager.UpdReleaseNeeded(DateTime.Now, remTime));
            if (manager.GetUpdForm.Visible)
                Application.Run(manager.GetUpdForm);
        }
    }
}
