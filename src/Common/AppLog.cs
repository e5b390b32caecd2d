/*
 * Appends text to daily log files in a log folder under the application base directory, creating
 * the folder when it is missing. The single-argument Write puts a short time and a tab before the
 * content. The other overload writes the given lines to a file whose name starts with fileName.
 * Both end each entry with a dashed separator and swallow every exception, so a logging failure
 * never reaches the caller.
 */
using System;
using System.Text;
using System.IO;
namespace WifiC4Config.Common
{
    public class AppLog
    {
        public static void Write(string content)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // The file is named by the date in yyyyMMdd form, so a new file starts when the
                // date changes.
                string path = Path.Combine(dir, string.Format("{0}.log", DateTime.Now.ToString("yyyyMMdd")));
                StreamWriter sw = new StreamWriter(path, true, Encoding.UTF8);
                sw.WriteLine(DateTime.Now.ToShortTimeString() + "\t" + content);
                sw.WriteLine("------------------------------------------------------------------------------");
                sw.Close();
            }
            catch
            {
            }
        }
        public static void Write(string fileName, string[] lines)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // fileName is joined to the date with no separator, so "err" gives a name of the
                // form erryyyyMMdd.log.
                string path = Path.Combine(dir, string.Format("{0}{1}.log", fileName, DateTime.Now.ToString("yyyyMMdd")));
                StreamWriter sw = new StreamWriter(path, true, Encoding.UTF8);
                foreach (string line in lines)
                    sw.WriteLine(line);
                sw.WriteLine("------------------------------------------------------------------------------");
                sw.Close();
            }
            catch
            {
            }
        }
    }
}
