using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

public class PlistTests
{
    private static Dictionary<String, TaggedValue> Read(Byte[] file)
    {
        String iPath = Path.GetTempFileName();
        try
        {
            File.WriteAllBytes(iPath, file);
            return TaggedValue.Read(iPath).RetrieveData();
        }
        finally
        {
            File.Delete(iPath);
        }
    }

    private static void AssertValue(Dictionary<String, TaggedValue> values, String key, String tag, Object value)
    {
        Assert.Equal(tag, values[key].typeTag);
        Assert.Equal(value, values[key].Value);
    }

    [Fact]
    public void BinaryPlistReadsEveryValueKind()
    {
        DateTime iDate = new DateTime(2009, 7, 15, 10, 20, 30, DateTimeKind.Utc);
        Dictionary<String, Object> iInner = new Dictionary<String, Object>();
        iInner["deep"] = "value";
        Dictionary<String, Object> iRoot = new Dictionary<String, Object>();
        iRoot["null"] = null;
        iRoot["yes"] = true;
        iRoot["no"] = false;
        iRoot["byte"] = 200;
        iRoot["short"] = 40000;
        iRoot["int"] = 3000000000L;
        iRoot["negative"] = -5;
        iRoot["real"] = 2.5;
        iRoot["date"] = iDate;
        iRoot["data"] = new Byte[] { 0, 1, 2, 255 };
        iRoot["ascii"] = "A string longer than fifteen characters";
        iRoot["unicode"] = "\u00C9t\u00E9 \u2603";
        iRoot["array"] = new Object[] { 1, "two" };
        iRoot["dict"] = iInner;

        Dictionary<String, TaggedValue> iValues = Read(Plist.Binary(iRoot));

        AssertValue(iValues, "null", TaggedValue.NullTag, null);
        AssertValue(iValues, "yes", TaggedValue.BooleanTag, true);
        AssertValue(iValues, "no", TaggedValue.BooleanTag, false);
        AssertValue(iValues, "byte", TaggedValue.IntegerTag, 200);
        AssertValue(iValues, "short", TaggedValue.IntegerTag, 40000);
        AssertValue(iValues, "int", TaggedValue.IntegerTag, 3000000000L);
        AssertValue(iValues, "negative", TaggedValue.IntegerTag, -5);
        AssertValue(iValues, "real", TaggedValue.RealTag, 2.5);
        AssertValue(iValues, "date", TaggedValue.DateTag, iDate);
        AssertValue(iValues, "data", TaggedValue.DataTag, new Byte[] { 0, 1, 2, 255 });
        AssertValue(iValues, "ascii", TaggedValue.StringTag, "A string longer than fifteen characters");
        AssertValue(iValues, "unicode", TaggedValue.StringTag, "\u00C9t\u00E9 \u2603");
        Object[] iArray = (Object[])iValues["array"].Value;
        Assert.Equal(TaggedValue.ArrayTag, iValues["array"].typeTag);
        Assert.Equal(1, ((TaggedValue)iArray[0]).Value);
        Assert.Equal("two", ((TaggedValue)iArray[1]).Value);
        Assert.Equal("value", iValues["dict"].RetrieveData()["deep"].Value);
    }

    [Fact]
    public void XmlPlistReadsEveryValueKindWithoutFetchingItsDtd()
    {
        Dictionary<String, TaggedValue> iValues = Read(Encoding.UTF8.GetBytes(Plist.Xml(
            "<key>string</key><string> spaced </string>" +
            "<key>integer</key><integer>42</integer>" +
            "<key>long</key><integer>5000000000</integer>" +
            "<key>real</key><real>2.5</real>" +
            "<key>date</key><date>2009-07-15T10:20:30Z</date>" +
            "<key>yes</key><true/>" +
            "<key>no</key><false/>" +
            "<key>data</key><data>\n\tAAEC/w==\n\t</data>" +
            "<key>array</key><array><integer>1</integer><string>two</string></array>" +
            "<key>dict</key><dict><key>deep</key><string>value</string></dict>")));

        AssertValue(iValues, "string", TaggedValue.StringTag, " spaced ");
        AssertValue(iValues, "integer", TaggedValue.IntegerTag, 42);
        AssertValue(iValues, "long", TaggedValue.IntegerTag, 5000000000L);
        AssertValue(iValues, "real", TaggedValue.RealTag, 2.5);
        AssertValue(iValues, "date", TaggedValue.DateTag, new DateTime(2009, 7, 15, 10, 20, 30, DateTimeKind.Utc));
        AssertValue(iValues, "yes", TaggedValue.BooleanTag, true);
        AssertValue(iValues, "no", TaggedValue.BooleanTag, false);
        AssertValue(iValues, "data", TaggedValue.DataTag, new Byte[] { 0, 1, 2, 255 });
        Object[] iArray = (Object[])iValues["array"].Value;
        Assert.Equal(1, ((TaggedValue)iArray[0]).Value);
        Assert.Equal("two", ((TaggedValue)iArray[1]).Value);
        Assert.Equal("value", iValues["dict"].RetrieveData()["deep"].Value);
    }

    [Fact]
    public void FileThatIsNoPlistIsRejected()
    {
        Assert.Throws<DataFormatException>(() => Read(Encoding.ASCII.GetBytes("SQLite format 3\0")));
        Assert.Throws<DataFormatException>(() => Read(Encoding.ASCII.GetBytes("<?xml version=\"1.0\"?><plist><dict>")));
    }

    [Fact]
    public void TruncatedBinaryPlistIsCorrupt()
    {
        Dictionary<String, Object> iRoot = new Dictionary<String, Object>();
        iRoot["Path"] = "Library/SMS/sms.db";
        Byte[] iWhole = Plist.Binary(iRoot);
        Assert.Throws<CorruptDataException>(() => Read(Encoding.ASCII.GetBytes("bplist00")));
        Byte[] iCut = new Byte[iWhole.Length - 40];
        Array.Copy(iWhole, iCut, iCut.Length - 32);
        Array.Copy(iWhole, iWhole.Length - 32, iCut, iCut.Length - 32, 32);
        Assert.Throws<CorruptDataException>(() => Read(iCut));
    }
}
