/*
 * Sets the Windows clock from a date-time string by parsing it, copying each part into a
 * SystemTime struct and passing that to the Win32 SetLocalTime call.
 */
using System;
using System.Runtime.InteropServices; 
using System.Security.Permissions;
using System.Security;
using System.Security.AccessControl; 


namespace NVRCsharpDemo
{
    public  class SetSystemDateTime
    {
        // 设置系统时间
        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(ref SystemTime sysTime);

        /// <summary>
        /// 设置系统时间
        /// </summary> 
        /// <param name="timestr">输入日期</param>
        public static bool SetLocalTimeByStr(string timestr)
        {
            bool bresult = false; 
            SystemTime st = default(SystemTime);
            // Parsing uses the current culture and sits outside the try, so a malformed string
            // throws to the caller instead of returning false.
            DateTime dt = Convert.ToDateTime(timestr);
            st.wYear = Convert.ToUInt16(dt.Year);
            st.wMonth = Convert.ToUInt16(dt.Month);
            st.wDay = Convert.ToUInt16(dt.Day);
            st.wHour = Convert.ToUInt16(dt.Hour);
            st.wMinute = Convert.ToUInt16(dt.Minute);
            st.wSecond = Convert.ToUInt16(dt.Second);
            st.wMiliseconds = Convert.ToUInt16(dt.Millisecond);

            try
            {
                // The struct is read as local time. The call returns false when it is refused, for
                // example without the privilege to change the clock.
                bresult = SetLocalTime(ref st);
            }
            catch (Exception ex)
            {
                Console.WriteLine("SetSystemDateTime函数执行异常" + ex.Message); 
            }
            return bresult;
        }

    }

}
