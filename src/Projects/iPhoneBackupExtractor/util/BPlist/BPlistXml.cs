using System;
using System.Collections.Generic;

public sealed partial class XmlValueParser
{
	public XmlValueParser()
	{
	}
	
	private static readonly byte[] PlistXmlFileTag = System.Text.Encoding.ASCII.GetBytes(@"<?xml");
	private static readonly byte[] PlistBinaryFileTag = System.Text.Encoding.ASCII.GetBytes(@"bplist00");
	
	public static TaggedValue ReadXml(byte[] xmldata)
	{
		if(!IsXmlFormat(xmldata)) {
			throw new DataFormatException("Invalid Plist File Format");
		}
		System.Xml.XmlNode	xnAllData;
		try {
			xnAllData = XmlHelper.ParseXmlBytes(xmldata);
		} catch (System.Xml.XmlException e) 
		{
			throw new DataFormatException("Invalid XML Format", e); 
		}
		return ReadXml(xnAllData.ChildNodes[0]);
	}
	
	/// <summary>Checks a byte array for the XML declaration that starts an XML property list, and no 'bplist00' header.</summary>
	public static bool IsXmlFormat(byte[] plistData)
	{
		return ((StringHelper.IndexOfBytes(plistData,PlistXmlFileTag,0) == 0)
		     && (StringHelper.IndexOfBytes(plistData,PlistBinaryFileTag,0) == -1));
	}
	
	protected static Dictionary<string,TaggedValue> ParseChildren(System.Xml.XmlNode node)
	{
		Dictionary<string,TaggedValue> returnDictionary = new Dictionary<string,TaggedValue>();
		for (int i=0; i<node.ChildNodes.Count; i += 2) {
			if (node.ChildNodes[i].Name != "key") {
				throw new DataFormatException("Invalid XML Format - Dictionary should contain pair of Key-Value pairs");
			}
			string key = node.ChildNodes[i].InnerText.Trim();
			TaggedValue pValue = ReadXml(node.ChildNodes[i+1]);
			returnDictionary.Add ( key, pValue );
		}
		return returnDictionary;
	}
}
