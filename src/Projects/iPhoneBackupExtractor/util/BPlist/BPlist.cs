using System;
using System.Collections.Generic;

public sealed partial class BinaryCodec
{
	public BinaryCodec()
	{
	}

	// Plist file header tags
	private static readonly byte[] PlistXmlFileTag = System.Text.Encoding.ASCII.GetBytes(@"<?xml");
	private static readonly byte[] PlistBinaryFileTag = System.Text.Encoding.ASCII.GetBytes(@"bplist00");

	// Constant Epoch for iPhone time conversion
	private readonly static DateTime PlistDateTimeEpoch = new DateTime(2001,01,01,0,0,0,DateTimeKind.Utc);
	
	// Constants for binary file decoding
	private readonly static Dictionary< byte[], Int32 > PlistReferenceSize = new Dictionary<byte[], Int32>();
}

public struct TaggedValue
{
	public readonly static string StringTag = "XML_STR";
	public readonly static string IntegerTag = "XML_INT";
	public readonly static string ByteArrayTag = "XML_BYTES";
	public readonly static string DictionaryTag = "XML_DICT";
	public readonly static string ArrayTag = "XML_ARRAY";
	public readonly static string DateTag = "XML_DATE";
	public readonly static string BooleanTag = "XML_BOOLEAN";
	public readonly static string RealTag = "XML_REAL";
	public readonly static string NullTag = "XML_NULL";
	public readonly static string DataTag = "XML_DATA";

	public string typeTag;
	public object Value;
	
	public TaggedValue(string type, object val)
	{
		typeTag = type;
		Value = val;
	}
	
	public static TaggedValue Read (string filePath)
	{			
		// Determine file type and create a plist instance
		byte[] plistData = System.IO.File.ReadAllBytes( filePath ); // Whole file into memory
		if ( BinaryCodec.IsBinaryPlistFile( plistData )) {
			return BinaryCodec.ReadBinary( plistData );
		}
		if ( XmlValueParser.IsXmlFormat( plistData )) {
			return XmlValueParser.ReadXml( plistData );
		}
		throw new DataFormatException("Invalid Plist File Format");
	}
	
	public Dictionary<string,TaggedValue> RetrieveData()
	{
		return (Dictionary<string,TaggedValue>)Value;
	}

	public override string ToString()
	{
		return (typeTag + " = " + Value);
	}

	public string FormatTree()
	{
		System.Text.StringBuilder s;
		if (this.typeTag == TaggedValue.DictionaryTag) {
			s = new System.Text.StringBuilder();
			s.Append(typeTag).Append(" = ");
			Dictionary<string,TaggedValue> d;
			d = (Dictionary<string,TaggedValue>)Value;
			foreach (string key in d.Keys) {
				if (d[key].GetType() == typeof(TaggedValue)) {
					s.Append("\n\t").Append(d[key].FormatTree()).Append('\n');
				} else {
					s.Append('\t').Append(d[key]).Append('\n');
				}
			}
			return s.ToString();
		} else if (this.typeTag == TaggedValue.ArrayTag) {
			s = new System.Text.StringBuilder();
			foreach (object o in (object[])Value) {
				if (o.GetType() == typeof(TaggedValue)) {
					s.Append('\t').Append(((TaggedValue)o).FormatTree()).Append('\n');
				} else {
					s.Append('\t').Append(o).Append('\n');
				}
			}
			return s.ToString();
		} else {
			return typeTag + " = " + Value;
		}
	}
}
