using System;

public static class XmlHelper
{
	/// <summary>Loads a property list document and returns its plist element; the DTD it names is never fetched.</summary>
	public static System.Xml.XmlNode ParseXmlBytes(byte[] xmldata)
	{
		System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
		settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
		settings.XmlResolver = null;
		settings.IgnoreComments = true;
		settings.IgnoreWhitespace = true;
		System.Xml.XmlDocument document = new System.Xml.XmlDocument();
		using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.MemoryStream(xmldata), settings)) {
			document.Load(reader);
		}
		if (document.DocumentElement == null || document.DocumentElement.Name != "plist") {
			throw new System.Xml.XmlException("No plist element");
		}
		return document.DocumentElement;
	}
}
