/*
 * Round-trips objects through BinaryFormatter as Base64 text. Serializing writes into a memory
 * stream and encodes its bytes, and deserializing decodes the string back into bytes and reads one
 * object from them.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public static class BinaryFormatterExtensions
{
    public static string SerializeToString<T>(this BinaryFormatter formatter, T value) 
    {
        using(var stream = new MemoryStream()) 
        {
            formatter.Serialize(stream, value);
            stream.Flush();
            return Convert.ToBase64String(stream.ToArray());
        }
    }
 
     public static T DeserializeFromString<T>(this BinaryFormatter formatter,string data)
    {
        // Invalid Base64 throws from Convert before any deserializing starts.
        return (T)formatter.DeserializeFromString(data);
    }
 
    public static object DeserializeFromString(this BinaryFormatter formatter, string data) 
    {
        var bytes = Convert.FromBase64String(data);
        using(var stream = new MemoryStream(bytes)) 
        {
            return formatter.Deserialize(stream);
        }
    }
}
