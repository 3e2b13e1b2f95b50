/*
 * Reads a service reply whose root element is BoolSet and returns its status, throwing when the
 * reply reports an error.
 */
using System.Xml;

namespace Codice.Extensions.DevTrack
{
	/// <summary>
	/// Summary description for BoolsetParser.
	/// </summary>
	public class BoolsetParser : ResultParser
	{
		public static Boolset Parse(string sourceXml)
		{
			XmlReader r = GetReader(sourceXml);
			r.ReadStartElement("BoolSet");
			return ParseBoolset(r);
		}
	}
}
