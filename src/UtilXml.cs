/*
 * Turns XML into objects from a Resources text asset, a byte array, a string or a file path, and
 * writes objects to a file. All readers prohibit DTDs. The Resources and file-path loaders require
 * a top element named root, while the byte and string loaders and both savers use the serializer's
 * default root for the type.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class UtilXml
{
    public static T Load<T>(string filename)
    {
        // Resources.Load returns null when no text asset has that name, and reading ta.text then
        // throws.
        TextAsset ta = Resources.Load<TextAsset>(filename);

        StringReader sr = new StringReader(ta.text);

        XmlTextReader reader = new XmlTextReader(sr);
        reader.DtdProcessing = DtdProcessing.Prohibit;

        // With this attribute the top element must be <root>, whatever T is called.
        XmlSerializer ser = new XmlSerializer(typeof(T), new XmlRootAttribute("root"));

        T target = (T)(ser.Deserialize(reader));

        reader.Dispose();

        reader.Close();

        return target;
    }

    public static T Load<T>(byte[] bytes)
    {
        XmlTextReader reader = new XmlTextReader(new MemoryStream(bytes));
        reader.DtdProcessing = DtdProcessing.Prohibit;

        // Default root: the top element must match T's own XML name.
        XmlSerializer ser = new XmlSerializer(typeof(T));

        T target = (T)(ser.Deserialize(reader));

        reader.Dispose();

        reader.Close();

        return target;
    }

    public static T LoadString<T>(string bytes)
    {
        StringReader sr = new StringReader(bytes);
        XmlTextReader reader = new XmlTextReader(sr);
        reader.DtdProcessing = DtdProcessing.Prohibit;

        XmlSerializer ser = new XmlSerializer(typeof(T));

        T target = (T)(ser.Deserialize(reader));

        reader.Dispose();

        reader.Close();

        return target;
    }

    /// <summary>
    /// filename is a file system path or URI here, not a Resources name.
    /// </summary>
    public static object LoadFromXml(Type type, string filename)
    {
        using XmlTextReader reader = new XmlTextReader(filename);
        reader.DtdProcessing = DtdProcessing.Prohibit;
        XmlSerializer ser = new XmlSerializer(type, new XmlRootAttribute("root"));
        object target = ser.Deserialize(reader);
        reader.Close();
        return target;
    }

    public static void Save<T>(string filename, T target)
    {
        FileInfo file = new FileInfo(filename);

        if (file.Exists)
        {
            // Any existing file at the path is replaced.
            file.Delete();

        }

        using StreamWriter sw = file.CreateText();

        // Output uses the default root, so Load<T>(filename) and LoadFromXml read it back only if
        // T's root element is named root.
        XmlSerializer ser = new XmlSerializer(typeof(T));
        ser.Serialize(sw, target);

        sw.Close();


    }
    public static void SaveToXml(string filename, Type type, object target)
    {
        FileInfo file = new FileInfo(filename);

        if (file.Exists)
        {
            file.Delete();

        }

        using StreamWriter sw = file.CreateText();

        XmlSerializer ser = new XmlSerializer(type);
        ser.Serialize(sw, target);

        sw.Close();
    }
}
