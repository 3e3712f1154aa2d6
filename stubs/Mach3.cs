// Stand-in for an installed Mach3: sets the registry value Version where
// Mach3Ver.getMach3Version reads it (HKLM, under Wow6432Node on a 64-bit system); with no
// argument it removes the key again, as an uninstall would. Mono keeps this registry as files.
using System;
using Microsoft.Win32;

class Mach3
{
    static void Main(string[] args)
    {
        string key = Environment.Is64BitOperatingSystem ? @"Software\Wow6432Node\Newfangled Solutions\Mach3" : @"Software\Newfangled Solutions\Mach3";
        if (args.Length == 0)
        {
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
            return;
        }
        using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            k.SetValue("Version", args[0]);
    }
}
