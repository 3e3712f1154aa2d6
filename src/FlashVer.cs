/*
 * Packs a dotted three-part version into one uint and back: the string constructor and Find parse
 * through Str2Int, and VerStr decodes the stored number with Int2Str. The first two parts go in
 * the top two bytes and the third in the low 16 bits, with 0 meaning unparsed.
 */
using System;
using System.Text.RegularExpressions;

namespace ZennoRix.Tools
{
    /// <summary>
    /// 按Flash方式的Int类型的版本号，如 9,0,0,0
    /// </summary>
    public class FlashVer
    {
        #region 属性
        /// <summary>
        /// Packed value; 0 when parsing failed, which VerStr shows as an empty string.
        /// </summary>
        private uint FVersion;

        /// <summary>
        /// 版本整数格式
        /// </summary>
        public uint VerInt
        {
            get { return FVersion; }
        }

        /// <summary>
        /// 字符串形式的版本信息，如11.1.200
        /// </summary>
        public string VerStr
        {
            get { return Int2Str(FVersion); }
        }
        #endregion
        #region 构造函数
        public FlashVer(uint aVer) {
            FVersion = aVer;
        }
        public FlashVer(string aVer)
        {
            FVersion = Str2Int(aVer);
        }
        #endregion
        #region Find 从字符串中查找版本号
        public static FlashVer Find(string StrWithVersion)
        {
            Regex RE = new Regex(@"\d+[.]\d+[.]\d+", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match MT = RE.Match(StrWithVersion);
            if(MT.Value != null)
                return new FlashVer(MT.Value);
            else
                return new FlashVer(0);
        }
        #endregion

        #region 静态函数
        public static uint Str2Int(string aVersion)
        {
            uint v1,v2,v3;
            try {
                int StartPos = 0;
                // Without any dot the result is 0; a missing second dot makes Substring throw, and
                // the catch, like null input, also yields 0.
                int DotPos = aVersion.IndexOf('.');
                if (DotPos != -1) {
                    if (!uint.TryParse (aVersion.Substring (StartPos, DotPos - StartPos), out v1))
                        goto DoErr;

                    StartPos = DotPos + 1;
                    DotPos = aVersion.IndexOf ('.', StartPos);
                    if (!uint.TryParse (aVersion.Substring (StartPos, DotPos - StartPos), out v2))
                        goto DoErr;

                    StartPos = DotPos + 1;
                    if (!uint.TryParse (aVersion.Substring (StartPos), out v3))
                        goto DoErr;

                    // Example: "11.1.200" gives (11<<24)+(1<<16)+200 = 184615112; decoding
                    // restores it only when the first two parts are at most 255 and the third at
                    // most 65535.
                    return (v1<<24) + (v2<<16) + v3;
                }
            }
            catch {
                goto DoErr;
            }
            DoErr:
            return 0;
        }

        public static string Int2Str(uint aVersion)
        {
            if (aVersion != 0)
                return string.Format("{0}.{1}.{2}", (aVersion >> 24) & 0xff, (aVersion >> 16) & 0xff, (aVersion & 0xffff));
            else
                return "";
        }
        #endregion
    }
}
