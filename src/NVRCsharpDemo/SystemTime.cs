/*
 * Holds only the data layout passed to SetLocalTime. Nothing here converts or checks values, and
 * Windows ignores wDayOfWeek when it sets the time.
 */
using System.Runtime.InteropServices;

namespace NVRCsharpDemo
{
    /// <summary>
    /// Kernel32 SetLocalTime 的参数：Win32 SYSTEMTIME 结构，八个 16 位字段，顺序不可改变。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SystemTime
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMiliseconds;
    }
}
