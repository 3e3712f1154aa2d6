/*
 * Checks that Mach3Ver reads the Version value under the Mach3 key in HKLM, and that it reports a
 * Can't find Mach3 message once the key is gone.
 */
using System;
using Microsoft.Win32;
using Xunit;
using ZennoRix.Tools;

namespace ZennoRix.Tools.Tests
{
    public class Mach3VerTests
    {
        /// <summary>
        /// On a 64-bit system the 32-bit registry view lives under Wow6432Node, so the test writes
        /// to the path that matches the system.
        /// </summary>
        static readonly string Key = Environment.Is64BitOperatingSystem
            ? @"Software\Wow6432Node\Newfangled Solutions\Mach3" : @"Software\Newfangled Solutions\Mach3";

        [Fact]
        public void ReadsTheVersionThatMach3LeavesInTheRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Key))
                key.SetValue("Version", "3.043.066");
            try
            {
                Assert.Equal("3.043.066", Mach3Ver.getMach3Version());
            }
            finally
            {
                // Removal sits in finally so a failed assertion leaves no key behind; false keeps
                // an already missing key from throwing.
                Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            }
            Assert.StartsWith("Can't find Mach3", Mach3Ver.getMach3Version());
        }
    }
}
