/*
 * Parses XML text, returning null on any parse error, and reads elements by tag name. External
 * resources are not resolved because XmlResolver is null.
 */
using UnityEngine;
using System.Xml;

public class NoXML {
	public static XmlDocument GetXml(string inText)
	{
		XmlDocument xml = new XmlDocument();
		xml.XmlResolver = null;
		
		try{
			xml.LoadXml(inText);
		}
		catch
		{
			return null;
		}
		
		return xml;
		
	}
	
	public static string GetXmlNodeString(string inTagName, XmlDocument inXml)
	{
		if (IsTagInXML(inTagName, inXml))
		{
			return inXml.GetElementsByTagName(inTagName)[0].InnerText;
		}
		
		return string.Empty;
	}
	
	public static XmlNodeList GetXmlNodeList(string inTagName, XmlDocument inXml)
	{

		return inXml.GetElementsByTagName(inTagName);
	}
	
	public static bool IsTagInXML(string inTagName ,XmlDocument inXml)
	{
		// An absent tag gives an empty node list, whose indexer returns null at 0.
		if(inXml.GetElementsByTagName(inTagName)[0] == null)
		{
			return false;
		}
		
		return true;
	}
}
