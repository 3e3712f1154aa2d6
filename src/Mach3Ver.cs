/*
 * Reads the Mach3 version from the Version value in the local-machine registry, using the
 * Wow6432Node path on 64-bit Windows; on failure it returns an error message text instead.
 */
using System;
using Microsoft.Win32;

namespace ZennoRix.Tools
{
    /// <summary>
    /// Mach3进程工具
    /// </summary>
    public class Mach3Ver
    {
        #region 内部核心
        /// <summary>
        /// Shared across calls, so a later failure leaves the last read version stored here.
        /// </summary>
        static string FVersion;
        static bool IsWin64;
        #endregion

        #region METHODS

        #region getMach3Version
        /// <summary>
        /// 获取Mach3的版本号
        /// </summary>
        public static string getMach3Version() {
            IsWin64 = Environment.Is64BitOperatingSystem;
            try {
                RegistryKey MyRegKey;
                if (IsWin64)
                    MyRegKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Newfangled Solutions\Mach3");
                else
                    MyRegKey = Registry.LocalMachine.OpenSubKey(@"Software\Newfangled Solutions\Mach3");

                // A missing key leaves MyRegKey null and throws here; a missing value gives an
                // empty string.
                FVersion = (string)MyRegKey.GetValue("Version", "");
                MyRegKey.Close();
            }
            catch (Exception Err) {
                return String.Format("Can't find Mach3软件!{0},{1},{2}.{3}", Err.Message, Err.Source, Err.TargetSite, Err.StackTrace);
            }
            return FVersion;
        }
        #endregion
        #endregion
    }
}
