using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>Lays out iTunes backups in a folder of the test's own: binary and XML plists, and both package kinds.</summary>
sealed class Backups : IDisposable
{
    public readonly String Root = Path.Combine(Path.GetTempPath(), "ibe-test-" + Guid.NewGuid().ToString("N"));

    public Backups()
    {
        Directory.CreateDirectory(Root);
        AppSettings.BackupPath = Path.Combine(Root, "Backup");
    }

    public String Folder(String relative)
    {
        String iPath = Path.Combine(Root, relative);
        Directory.CreateDirectory(iPath);
        return iPath;
    }

    /// <summary>A backup under AppSettings.BackupPath with its Manifest.plist and, for a device name, its Info.plist.</summary>
    public String Backup(String id, String deviceName, Boolean passcode)
    {
        String iFolder = Folder(Path.Combine("Backup", id));
        Dictionary<String, Object> iManifest = new Dictionary<String, Object>();
        iManifest["IsEncrypted"] = false;
        iManifest["WasPasscodeSet"] = passcode ? 1 : 0;
        iManifest["BackupKeyBag"] = new Byte[] { 1, 2, 3 };
        File.WriteAllBytes(Path.Combine(iFolder, "Manifest.plist"), Plist.Binary(iManifest));
        if (deviceName != null)
        {
            File.WriteAllText(Path.Combine(iFolder, "Info.plist"), Plist.Xml(
                "<key>Device Name</key><string>" + deviceName + "</string>" +
                "<key>Last Backup Date</key><date>2009-07-15T10:20:30Z</date>" +
                "<key>Product Type</key><string>iPhone1,2</string>" +
                "<key>Product Version</key><string>3.0</string>" +
                "<key>Serial Number</key><string>SERIAL-" + id + "</string>" +
                "<key>Unique Identifier</key><string>" + id + "</string>"));
        }
        return iFolder;
    }

    /// <summary>An iPhone OS 2 package: the device path and the contents in one binary plist.</summary>
    public static String MdBackup(String folder, String name, String devicePath, Byte[] data)
    {
        Dictionary<String, Object> iPackage = new Dictionary<String, Object>();
        iPackage["Path"] = devicePath;
        iPackage["Domain"] = "HomeDomain";
        iPackage["Data"] = data;
        iPackage["Greylist"] = false;
        iPackage["Version"] = "3.0";
        String iPath = Path.Combine(folder, name + ".mdbackup");
        File.WriteAllBytes(iPath, Plist.Binary(iPackage));
        return iPath;
    }

    /// <summary>An iPhone OS 3 package: the contents as they are, the device path in the .mdinfo beside them.</summary>
    public static String MdData(String folder, String name, String devicePath, Byte[] data)
    {
        Dictionary<String, Object> iMetadata = new Dictionary<String, Object>();
        iMetadata["Path"] = devicePath;
        iMetadata["Domain"] = "HomeDomain";
        iMetadata["Version"] = "3.0";
        Dictionary<String, Object> iInfo = new Dictionary<String, Object>();
        iInfo["Metadata"] = Plist.Binary(iMetadata);
        File.WriteAllBytes(Path.Combine(folder, name + ".mdinfo"), Plist.Binary(iInfo));
        String iPath = Path.Combine(folder, name + ".mddata");
        File.WriteAllBytes(iPath, data);
        return iPath;
    }

    public void Dispose()
    {
        AppSettings.LowLevel = false;
        Directory.Delete(Root, true);
    }
}

/// <summary>Writes property lists for the tests.</summary>
static class Plist
{
    public static String Xml(String dictBody)
    {
        return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
               "<!DOCTYPE plist PUBLIC \"-//Apple//DTD PLIST 1.0//EN\" \"http://www.apple.com/DTDs/PropertyList-1.0.dtd\">\n" +
               "<plist version=\"1.0\">\n<dict>\n" + dictBody + "\n</dict>\n</plist>\n";
    }

    /// <summary>A binary plist ('bplist00') of dictionaries, arrays, strings, numbers, dates, data, booleans and null.</summary>
    public static Byte[] Binary(Object root)
    {
        List<Byte[]> iObjects = new List<Byte[]>();
        Add(root, iObjects);
        MemoryStream iStream = new MemoryStream();
        iStream.Write(Encoding.ASCII.GetBytes("bplist00"), 0, 8);
        List<Int64> iOffsets = new List<Int64>();
        foreach (Byte[] iObject in iObjects)
        {
            iOffsets.Add(iStream.Position);
            iStream.Write(iObject, 0, iObject.Length);
        }
        Int64 iTable = iStream.Position;
        foreach (Int64 iOffset in iOffsets)
        {
            Write(iStream, iOffset, 4);
        }
        iStream.Write(new Byte[] { 0, 0, 0, 0, 0, 0, 4, 2 }, 0, 8);
        Write(iStream, iObjects.Count, 8);
        Write(iStream, 0, 8);
        Write(iStream, iTable, 8);
        return iStream.ToArray();
    }

    private static Int32 Add(Object value, List<Byte[]> objects)
    {
        Int32 iIndex = objects.Count;
        objects.Add(null);
        MemoryStream iStream = new MemoryStream();
        if (value == null)
        {
            iStream.WriteByte(0x00);
        }
        else if (value is Boolean)
        {
            iStream.WriteByte((Boolean)value ? (Byte)0x09 : (Byte)0x08);
        }
        else if (value is Int32 || value is Int64)
        {
            Int64 iNumber = Convert.ToInt64(value);
            Int32 iPower = iNumber < 0 ? 3 : iNumber < 0x100 ? 0 : iNumber < 0x10000 ? 1 : iNumber < 0x100000000 ? 2 : 3;
            iStream.WriteByte((Byte)(0x10 | iPower));
            Write(iStream, iNumber, 1 << iPower);
        }
        else if (value is Double)
        {
            iStream.WriteByte(0x23);
            Write(iStream, BitConverter.DoubleToInt64Bits((Double)value), 8);
        }
        else if (value is DateTime)
        {
            iStream.WriteByte(0x33);
            Double iSeconds = ((DateTime)value - new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            Write(iStream, BitConverter.DoubleToInt64Bits(iSeconds), 8);
        }
        else if (value is Byte[])
        {
            Byte[] iData = (Byte[])value;
            Marker(iStream, 0x40, iData.Length);
            iStream.Write(iData, 0, iData.Length);
        }
        else if (value is String)
        {
            String iText = (String)value;
            Boolean iAscii = Encoding.UTF8.GetByteCount(iText) == iText.Length;
            Byte[] iBytes = iAscii ? Encoding.ASCII.GetBytes(iText) : Encoding.BigEndianUnicode.GetBytes(iText);
            Marker(iStream, iAscii ? 0x50 : 0x60, iText.Length);
            iStream.Write(iBytes, 0, iBytes.Length);
        }
        else if (value is Object[])
        {
            Object[] iItems = (Object[])value;
            Marker(iStream, 0xA0, iItems.Length);
            foreach (Object iItem in iItems)
            {
                Write(iStream, Add(iItem, objects), 2);
            }
        }
        else
        {
            Dictionary<String, Object> iDictionary = (Dictionary<String, Object>)value;
            Marker(iStream, 0xD0, iDictionary.Count);
            foreach (KeyValuePair<String, Object> iPair in iDictionary)
            {
                Write(iStream, Add(iPair.Key, objects), 2);
            }
            foreach (KeyValuePair<String, Object> iPair in iDictionary)
            {
                Write(iStream, Add(iPair.Value, objects), 2);
            }
        }
        objects[iIndex] = iStream.ToArray();
        return iIndex;
    }

    private static void Marker(Stream stream, Int32 kind, Int32 count)
    {
        if (count < 15)
        {
            stream.WriteByte((Byte)(kind | count));
            return;
        }
        stream.WriteByte((Byte)(kind | 0x0F));
        stream.WriteByte(0x12);
        Write(stream, count, 4);
    }

    private static void Write(Stream stream, Int64 value, Int32 size)
    {
        for (Int32 i = size - 1; i >= 0; i--)
        {
            stream.WriteByte((Byte)(value >> (8 * i)));
        }
    }
}
