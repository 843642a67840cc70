/*
 * Appends one tab-separated line of local time, uid, account and message to log.txt in the
 * DataDirectory folder, or in BaseDirectory/App_Data when that is unset.
 */
using System;
using System.IO;

namespace ElreVio
{
    /// <summary>
    /// 操作日志，在网站的 App_Data/log.txt
    /// </summary>
    public static class LogHelp
    {
        static readonly object logFileLock = new object();

        public static void setLog(string message, string account, int uid)
        {
            string folder = (string)AppDomain.CurrentDomain.GetData("DataDirectory") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            // The lock makes appends from this AppDomain run one at a time, so concurrent calls
            // neither interleave nor collide on the open file.
            lock (logFileLock)
                File.AppendAllText(Path.Combine(folder, "log.txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + uid + "\t" + account + "\t" + message + Environment.NewLine);
        }
    }
}
