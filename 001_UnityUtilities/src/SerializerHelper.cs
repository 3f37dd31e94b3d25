using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// XML text to and from objects, for Storage and the config files.
/// </summary>
public static class SerializerHelper
{
    public static string Serialize(object value)
    {
        using (StringWriter writer = new StringWriter())
        {
            new XmlSerializer(value.GetType()).Serialize(writer, value);
            return writer.ToString();
        }
    }

    public static object Deserialize(Type type, string data)
    {
        using (StringReader reader = new StringReader(data))
        {
            return new XmlSerializer(type).Deserialize(reader);
        }
    }
}
