/*
 * Round-trips an object of type T through BinaryFormatter, either to a file or to a byte array.
 * Any failure turns into a return value: Deserialize returns default(T), the file Serialize
 * returns false and the array Serialize returns null. Callers therefore check results instead of
 * catching exceptions. Only a null object passed to Serialize throws.
 */
using System;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace WifiC4Config.Common
{
    public class BinarySerializeOpt<T>
    {
        public T Deserialize(string fileName)
        {
            T obj;
            obj = default(T);
            FileStream fStream = null;
            try
            {
                // FileShare.Read lets other readers open the file at the same time but keeps
                // writers out until it is closed.
                fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                BinaryFormatter formatter = new BinaryFormatter();
                // The cast throws when the stored object is not a T, and the catch turns that into
                // default(T).
                obj = (T)formatter.Deserialize(fStream);
                fStream.Close();
            }
            catch{
                if (fStream != null) fStream.Close();
            }
            return obj;
        }

        public bool Serialize(T cls, string fileName)
        {
            bool status = false;
            // A null object is rejected before any file is created or truncated.
            if (cls == null)
                throw new Exception("参数错误");

            FileStream fStream = null;
            try
            {
                // FileMode.Create truncates an existing file, so a failure during serialization
                // can leave that file empty or partly written.
                fStream = new FileStream(fileName, FileMode.Create);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fStream, cls);
                fStream.Close();
                status = true;
            }
            catch {
                if (fStream != null) fStream.Close();
            }
            return status;
        }

        public T Deserialize(byte[] data)
        {
            T obj;
            obj = default(T);
            MemoryStream mStream = null;
            try
            {
                // A null array throws here, and the method returns default(T).
                mStream = new MemoryStream(data);
                BinaryFormatter formatter = new BinaryFormatter();
                mStream.Seek(0, SeekOrigin.Begin);
                obj = (T)formatter.Deserialize(mStream);
                mStream.Close();
            }
            catch{
                if (mStream != null) mStream.Close();
            }
            return obj;
        }

        public byte[] Serialize(T cls)
        {
            byte[] data = null;
            if (cls == null)
                throw new Exception("参数错误");

            MemoryStream mStream = null;
            try
            {
                mStream = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(mStream, cls);
                // ToArray copies all written content regardless of the stream position. If
                // serialization fails, data stays null.
                data = mStream.ToArray();
                mStream.Close();
            }
            catch{
                if (mStream != null) mStream.Close();
            }
            return data;
        }
    }
}
