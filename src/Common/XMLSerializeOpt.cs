/*
 * Reads and writes an object of type T as an XML file through XmlSerializer, building a new
 * serializer on each call. Deserialize returns default(T) on any failure, such as a missing file
 * or malformed XML. Serialize returns false on failure, and only a null object makes it throw.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace WifiC4Config.Common
{
    public class XMLSerializeOpt<T>
    {
        public T Deserialize(string xmlFile)
        {
            T obj;
            obj = default(T);
            FileStream fs=null;
            try
            {
                XmlSerializer format = new XmlSerializer(typeof(T));

                fs = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                obj = (T)format.Deserialize(fs);
                fs.Close();
            }
            catch (Exception)
            {
                if (fs != null)
                    fs.Close();
            }
            return obj;
        }

        public bool Serialize(T cls, string xmlFile)
        {
            bool isStatus = false;
            if (cls == null)
                throw new Exception("参数错误");

            FileStream fs = null;
            try
            {
                XmlSerializer format = new XmlSerializer(typeof(T));
                // FileMode.Create replaces an existing file before writing, so a failure inside
                // Serialize can leave a truncated file behind.
                fs = new FileStream(xmlFile, FileMode.Create, FileAccess.Write);

                format.Serialize(fs, cls);
                fs.Close();

                isStatus = true;

            }
            catch (Exception)
            {
                if (fs != null)
                    fs.Close();
            }
            return isStatus;
        }
    }
}
