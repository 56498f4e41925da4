using System;
using System.Collections.Generic;

public sealed partial class XmlValueParser
{
	/// <summary>Reads one value element of an XML property list.</summary>
	public static TaggedValue ReadXml(System.Xml.XmlNode node)
	{
		string text = node.InnerText.Trim();
		try {
			switch (node.Name) {
			case "dict":
				return new TaggedValue(TaggedValue.DictionaryTag, ParseChildren(node));
			case "array":
				object[] items = new object[node.ChildNodes.Count];
				for (int i = 0; i < items.Length; i++) {
					items[i] = ReadXml(node.ChildNodes[i]);
				}
				return new TaggedValue(TaggedValue.ArrayTag, items);
			case "string":
				return new TaggedValue(TaggedValue.StringTag, node.InnerText);
			case "integer":
				long number = Int64.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
				return new TaggedValue(TaggedValue.IntegerTag, (number >= Int32.MinValue && number <= Int32.MaxValue) ? (object)(int)number : number);
			case "real":
				return new TaggedValue(TaggedValue.RealTag, Double.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
			case "date":
				return new TaggedValue(TaggedValue.DateTag, System.Xml.XmlConvert.ToDateTime(text, System.Xml.XmlDateTimeSerializationMode.Utc));
			case "true":
			case "false":
				return new TaggedValue(TaggedValue.BooleanTag, node.Name == "true");
			case "data":
				return new TaggedValue(TaggedValue.DataTag, Convert.FromBase64String(text));
			}
		} catch (FormatException e) {
			throw new DataFormatException("Invalid XML Format - Bad " + node.Name + " value", e);
		} catch (OverflowException e) {
			throw new DataFormatException("Invalid XML Format - Bad " + node.Name + " value", e);
		}
		throw new DataFormatException("Invalid XML Format - Unknown element " + node.Name);
	}
}
