// Stand-in for the SMS sender, which cannot be had here: it sends nothing and records each message
// it is given, one line per message (time, mobiles, text), in sms.txt in the database's folder
// (App_Data).
using System;
using System.Collections.Generic;
using System.IO;

namespace ServiceHelper.psaService
{
    public class SendObject
    {
        public void SendMessage(List<string> mobiles, string text)
        {
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(Stubs.Store.FilePath), "sms.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + string.Join(",", mobiles) + "\t" + text + Environment.NewLine);
        }
    }
}
