/*
 * Saves any object to an XML file and reads one back with XmlSerializer. CreateText replaces an
 * existing file, and each stream closes when its call ends. WriteToXml serializes by the object's
 * runtime type, so ReadFromXml should be given that same type as T.
 */
using System.IO;
using System.Xml.Serialization;

namespace Darklands.Common
{
    public class Helpers
    {
        public static void WriteToXml(object obj, string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            FileInfo fileInfo = new FileInfo(fileName);
            using (StreamWriter outputStream = fileInfo.CreateText())
            {
                serializer.Serialize(outputStream, obj);
            }
        }

        public static T ReadFromXml<T>(string fileName)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(T));
            FileInfo fileInfo = new FileInfo(fileName);

            T returnedObject;

            using (FileStream inputStream = fileInfo.OpenRead())
            {
                returnedObject = (T)deserializer.Deserialize(inputStream);
            }

            return returnedObject;
        }
    }
}
