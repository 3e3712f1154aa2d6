// Stand-in for the release's installer: reports that it ran by writing installer-ran.txt beside
// itself.
using System;
using System.IO;

class Installer
{
    static void Main()
    {
        string report = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installer-ran.txt");
        File.WriteAllText(report, DateTime.Now.ToString());
        Console.WriteLine("Installer stand-in ran and wrote " + report);
    }
}
