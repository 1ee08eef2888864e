using System;
using System.IO;
using System.Windows.Forms;

namespace db
{
    public class galnera_debug
    {
        /// <summary>
        /// Appends a CRLF line break so each message ends its own line in the log.
        /// </summary>
        public static void showline(string msg)
        {
            show(msg + "\r\n");
        }

        public static void show(string msg)
        {
            // Zero is a lasting off state: once the setting is found off, later calls return
            // without touching any file.
            if(db_switch == 0)
                return;

            StreamReader sr = null;
            int iRead;

            // -1 means unchecked, so the setting file is read only on the first call.
            if (db_switch == -1)
            {
                try
                {
                    sr = new StreamReader(filepath + "galnera_debug_setting.txt");
                    iRead = sr.Read();

                    if (iRead != -1)
                    {
                        // Any first character other than '0' turns logging on; an empty file turns
                        // it off.
                        if (iRead != 0x30)
                            db_switch = 1; //For ON
                        else
                            db_switch = 0; //For OFF. 
                    }
                    else
                    {
                        db_switch = 0; //For OFF. 
                    }

                    sr.Close();
                }
                catch
                {
                    Console.WriteLine("Please create the folder '" + filepath + "' dleedebug.");
                    // If the setting file can't be read, logging defaults to on.
                    db_switch = 1;
                }
            }

            // The lock keeps concurrent callers from interleaving writes to the message file.
            lock (lock_on)
            {
                try
                {
                    // Re-reading on each call lets an edit to '0' stop writing without a restart;
                    // a failed read sets iRead to 1, which still writes.
                    sr = new StreamReader(filepath + "galnera_debug_setting.txt");
                    iRead = sr.Read();
                }
                catch
                {
                    iRead = 1;
                }

                try
                {
                    if (iRead != -1 && iRead != 0x30)
                    {
                        // The true argument appends rather than overwrites.
                        using (StreamWriter sw = new StreamWriter(filepath + "galnera_debug_message.txt", true))
                            sw.Write(msg);
                    }
                }
                catch
                {
                    Console.WriteLine("Please create the folder '" + filepath + "' dleedebug.");
                }
                finally
                {
                    if (sr != null)
                        sr.Close();
                }
            }
        }

        /// <summary>
        /// -1 unchecked, 0 off, 1 on.
        /// </summary>
        private static int db_switch = -1;
        private const string filepath = @"c:\temp\";
        static Object lock_on = new Object();
    }
}
