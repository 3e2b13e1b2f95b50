/*
 * Turns the incident service's XML reply into a list of DevTrackIssue objects, one for each child
 * of the first element under the document root. A null input, or a first element named Response,
 * gives an empty list.
 */
using System.Xml;
using System.Collections;

namespace Codice.Extensions.DevTrack
{
	/// <summary>
	/// Summary description for IncidentParser.
	/// </summary>
	public class IncidentParser
	{
		static string GetXmlElement(XmlNode node, string name)
		{
			// A missing child element gives "" rather than null, so callers such as GetTaskById
			// can call string methods on the fields without checking for null.
			XmlNode t = node.SelectSingleNode(name);
			if ( t!=null )
				return t.InnerText;
			return "";
		}

		public static IList Parse(string sourceXml)
		{
			ArrayList list = new ArrayList();

			if ( sourceXml!=null )
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, LoadXml does not fetch external DTDs or entities.
				doc.XmlResolver = null;
				doc.LoadXml(sourceXml);

				// The first element inside the wrapping element; a leading XML declaration, comments
				// and whitespace are passed over.
				XmlElement root = doc.DocumentElement.SelectSingleNode("*") as XmlElement;
				// A Response element is treated as no incidents. If the wrapper has no child
				// element, root is null and this line throws.
				if ( root.Name!="Response" )
				{
					for ( int i = 0; i<root.ChildNodes.Count; i++ )
					{
						DevTrackIssue task = new DevTrackIssue();

						// Fields are read by child element name, so <IncidentID>35</IncidentID>
						// inside a child node gives Id "35".
						XmlNode node = root.ChildNodes[i];
						task.Id = GetXmlElement(node, "IncidentID");
						task.SubprojectID = GetXmlElement(node, "SubprojectID"); 
						task.Title = GetXmlElement(node, "Title");
						task.Owner = GetXmlElement(node, "CreatedByPerson");
						task.Status = GetXmlElement(node, "ProgressStatus");
						task.DateAssigned = GetXmlElement(node, "DateAssigned");
						
		                task.DescriptionPgField1Text = GetXmlElement(node, "DescriptionPgField1Text");
						task.DescriptionPgField2Text = GetXmlElement(node, "DescriptionPgField2Text");
						task.DescriptionPgField3Text = GetXmlElement(node, "DescriptionPgField3Text");
						task.DescriptionPgField4Text = GetXmlElement(node, "DescriptionPgField4Text");
						task.DescriptionPgField5Text = GetXmlElement(node, "DescriptionPgField5Text");
						task.StatusPgField1Text = GetXmlElement(node, "StatusPgField1Text");
						
						task.AssignedByPerson = GetXmlElement(node, "AssignedByPerson");
						task.AssignedByAccount = GetXmlElement(node, "AssignedByAccount");

						task.Description = GetXmlElement(node, "ProblemDescription");
						task.PlanedStartDate = GetXmlElement(node, "PlanedStartDate");

						task.CustomPage1InXML = GetXmlElement(node, "CustomPage1InXML");
						list.Add(task);
					}
				}
			}

			return list;
		}
	}
}
