/*
 * Reduces Environment.OSVersion to one short label: the platform name when it is not Windows NT,
 * otherwise a name built from the version numbers.
 */
using System;

namespace RalleRex.WindowSystem
{
    /// <summary>
    /// 操作系统信息
    /// </summary>
    public class SystemObj
    {
        /// <summary>
        /// 操作系统版本的简称：Windows 10 为 "Win10"，其它 Windows 为 "WinNT主版本.次版本"，其它系统为平台名称
        /// </summary>
        public string GetOperationSystemVersionInfo()
        {
            OperatingSystem OS = Environment.OSVersion;
            if (OS.Platform != PlatformID.Win32NT)
            {
                return OS.Platform.ToString();
            }
            // Major 6 and minor 1 give "WinNT6.1"; major 10 gives "Win10" whatever the minor.
            return OS.Version.Major == 10 ? "Win10" : "WinNT" + OS.Version.Major + "." + OS.Version.Minor;
        }
    }
}
