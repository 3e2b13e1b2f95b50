/*
 * Builds the XML sent to the version-link service: one ChangeSet root with a Change element for
 * each changeset. GenerateXmlForChangesets opens each Change and then calls WriteGlobals,
 * WriteFiles and WriteIssues in turn. Each helper appends its section inside the Change that is
 * currently open, so it must run between that element's start and end. Every Change receives the
 * same list of issues. GenerateXmlForChangesets2 returns a fixed document in which only the
 * changeset id varies.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Codice.Client.Extension;

namespace Codice.Extensions.DevTrack
{
	public class ChangeGenerator
	{
		/// <summary>
		/// Writes the scalar fields of one Change; config is not read. ChangeName joins the owner
		/// and the date text, so owner "dev" gives "Change by dev - " followed by the date. The
		/// ID-type fields and SCMOperation are constant strings written the same way for every
		/// change.
		/// </summary>
		static void WriteGlobals(XmlWriter w, PlasticChangeset changeset, DevTrackExtensionConfiguration config)
		{
			w.WriteElementString("ChangeID", changeset.Id.ToString());
			w.WriteElementString("LinkedSystemID", "106");
			w.WriteElementString("LinkedChangeID", "0");
			w.WriteElementString("ChangeName", string.Format("Change by {0} - {1}", changeset.Owner, changeset.Date.ToString()));
			w.WriteElementString("ChangeDescription", changeset.Comment);
			
			w.WriteElementString("CreatedByUserID" , "0");
			w.WriteElementString("CreatedByUserText" , changeset.Owner);
			w.WriteElementString("CreatedByClient" , System.Environment.MachineName);
			w.WriteElementString("SCMOperation" , "0");
			w.WriteElementString("VersionLinkUserName" , changeset.Owner);
		}
		static void WriteFiles(XmlWriter w, PlasticChangeset changeset, DevTrackExtensionConfiguration config)
		{
			// A null or empty Items array leaves out the LinkedFiles element entirely rather than
			// writing an empty one.
			if (changeset.Items == null || changeset.Items.Length == 0)
				return;

			w.WriteStartElement("LinkedFiles");
			
			foreach(PlasticItem item in changeset.Items)
			{
				w.WriteStartElement("File");
				w.WriteElementString("ProjectID" , "1");
				// The item name is written unchanged as the file name, the server path and the
				// local path.
				w.WriteElementString("FileName", item.Name);
				w.WriteElementString("ServerFilePath", item.Name);
				w.WriteElementString("LocalFilePath", item.Name);
				w.WriteElementString("FileServerVersion", item.Version);
				w.WriteEndElement();
			}

			w.WriteEndElement();
		}

		public static void WriteIssues(XmlWriter w, IList taskIds, DevTrackExtensionConfiguration config)
		{
			// As in WriteFiles, a null or empty list writes no LinkedIssues element at all.
			if (taskIds == null || taskIds.Count == 0)
				return;

			w.WriteStartElement("LinkedIssues");
			
			// The foreach casts each element to string, so a list that holds a non-string element
			// throws InvalidCastException here.
			foreach(string taskid in taskIds)
			{
				w.WriteStartElement("Issue");
				w.WriteElementString("ProjectID" , "1");
				w.WriteElementString("IssueID", taskid);
				w.WriteElementString("IsTransition", "0");
				w.WriteElementString("ActionID", "0");
				w.WriteEndElement();
			}

			w.WriteEndElement();
		}

		// Create change set XML
		public static string GenerateXmlForChangesets(IList changesets, IList taskIds, DevTrackExtensionConfiguration config)
		{
			StringWriter sw = new StringWriter();
			XmlTextWriter w = new XmlTextWriter(sw);

			// Writes a declaration that carries only the version, with no encoding attribute.
			w.WriteProcessingInstruction("xml", "version=\"1.0\"");
			w.WriteStartElement("ChangeSet");
			foreach(PlasticChangeset cs in changesets)
			{
				w.WriteStartElement("Change");
				WriteGlobals(w, cs, config);
				WriteFiles(w, cs, config);
				// The full taskIds list goes into every change. With two changesets and tasks
				// {"35"}, both Change elements link issue 35.
				WriteIssues(w, taskIds, config);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			// Closing the writer flushes its buffered output into sw, so sw.ToString() returns the
			// complete document only after this call.
			w.Close();

			return sw.ToString();
		}

		/// <summary>
		/// Create change set XML
		/// </summary>
		/// <param name="changesetId"></param>
		/// <param name="taskIds"></param>
		/// <returns></returns>
		public static string GenerateXmlForChangesets2(long changesetId, IList taskIds)
		{
			// Only changesetId is inserted; taskIds is not read, and the name, description and
			// issue entries are fixed text.
			return "<?xml version=\"1.0\"?><ChangeSet>" +
				"    <Change>" +
				"        <ChangeID>" + changesetId + "</ChangeID>" +
				"        <ChangeName>Change by sample-dev - 04/03/2008 19:44:14 - 3</ChangeName>" +
				"        <ChangeDescription>Change comments</ChangeDescription>" +
				"        <LinkedIssues>" +
				"            <Issue>" +
				"                <IssueID>35</IssueID>" +
				"                <IsTransition>0</IsTransition>" +
				"                <NewOwnerID>5</NewOwnerID>" +
				"                <NewStateID>3</NewStateID>" +
				"                <ActionID>0</ActionID>" +
				"            </Issue>" +
				"            <Issue>" +
				"                <IssueID>36</IssueID>" +
				"                <IsTransition>0</IsTransition>" +
				"                <NewOwnerID>5</NewOwnerID>" +
				"                <NewStateID>3</NewStateID>" +
				"                <ActionID>0</ActionID>" +
				"            </Issue>" +
				"        </LinkedIssues>" +
				"    </Change>" +
				"</ChangeSet>";
		}
	}
}
