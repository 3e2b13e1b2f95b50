/*
 * Helpers for reading service replies. GetReader reads a string without external resolution, and
 * ParseBoolset reads the three status fields and throws the message unless ErrorType is "0".
 */
using System;
using System.IO;
using System.Xml;

namespace Codice.Extensions.DevTrack
{
	public class ResultParser
	{
		static string GetXmlElement(XmlNode node, string name)
		{
			XmlNode t = node.SelectSingleNode(name);
			if ( t!=null )
				return t.InnerText;
			return "";
		}

		protected static XmlReader GetReader(string sourceXml)
		{
			StringReader sr = new StringReader(sourceXml);
			XmlTextReader r = new XmlTextReader(sr);
			r.XmlResolver = null;
			return r;
		}

		protected static Boolset ParseBoolset(XmlReader r)
		{
			Boolset result = new Boolset();

			// ReadElementString expects these three elements next and in this exact order; a
			// missing or reordered element throws XmlException.
			result.ErrorType = r.ReadElementString("ErrorType");
			result.ErrorId = r.ReadElementString("ErrorID");
			result.ReturnMessage = r.ReadElementString("ReturnMessage");
			if ( result.ErrorType!="0" )
				throw new Exception(result.ReturnMessage);
			return result;
		}
	}
}
