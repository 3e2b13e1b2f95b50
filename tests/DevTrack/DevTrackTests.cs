using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Codice.Client.Extension;
using Codice.Extensions.DevTrack;
using Xunit;

namespace Tests.DevTrack
{
	// Starts the DevTrack stand-in on a free loopback port and creates the plug-in the way the
	// client does, from a devtrackextension.conf in the current directory pointing at it.
	public class DevTrackServerFixture : IDisposable
	{
		public DevTrackServer.Server Server;
		public DevTrackExtension Extension;
		/// <summary>
		/// A GUID in the name keeps each fixture's page directory apart; Dispose deletes it with
		/// its contents.
		/// </summary>
		public string PageDir = Path.Combine(Path.GetTempPath(), "devtrack-page-" + Guid.NewGuid().ToString("N"));
		const string ConfigFile = "devtrackextension.conf";

		public DevTrackServerFixture()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			string dir = AppDomain.CurrentDomain.BaseDirectory;
			Server = new DevTrackServer.Server(port, Path.Combine(dir, "incidents.xml"));
			Server.Start();

			Directory.CreateDirectory(PageDir);
			DevTrackExtensionConfiguration config = new DevTrackExtensionConfiguration();
			config.DTLinkPlusUrl = "http://127.0.0.1:" + port + "/LinkPlusWebService/WSDTIncident.asmx";
			config.VersionLinkServiceUrl = "http://127.0.0.1:" + port + "/VersionLinkService/VersionLinkService.asmx";
			// The bug-info page is a local path inside PageDir, so OpenTaskStartsPageUrlWithId can
			// place a file where the page URL points.
			config.DTBugInfoBrowserUrl = Path.Combine(PageDir, "buginfo");
			config.BranchPrefix = "task";
			DevTrackExtensionConfiguration.Save(ConfigFile, config);
			Extension = new DevTrackExtension();
		}

		public void Dispose()
		{
			Server.Stop();
			File.Delete(ConfigFile);
			Directory.Delete(PageDir, true);
		}
	}

	public class DevTrackJobTests : IClassFixture<DevTrackServerFixture>
	{
		DevTrackServerFixture mF;

		public DevTrackJobTests(DevTrackServerFixture fixture)
		{
			mF = fixture;
		}

		static PlasticChangeset Changeset(long id, string branch, string comment)
		{
			PlasticChangeset cs = new PlasticChangeset();
			cs.Id = id;
			cs.Branch = branch;
			cs.Owner = "alice";
			cs.Comment = comment;
			cs.Date = DateTime.Now;
			PlasticItem item = new PlasticItem();
			item.Name = "src/Dialog.cs";
			item.Version = "7";
			cs.Items = new PlasticItem[] { item };
			return cs;
		}

		/// <summary>
		/// Gives null when the server holds no change with this id; otherwise it parses the stored
		/// Change element.
		/// </summary>
		XmlElement StoredChange(string id)
		{
			string xml = mF.Server.GetChange(id);
			if ( xml==null )
				return null;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc.DocumentElement;
		}

		[Fact]
		public void CheckinOnTaskBranchSendsChangeLinkedToIncident()
		{
			// With prefix "task", branch /main/task1 gives task number 1, which the last assert
			// expects as the linked IssueID.
			Assert.True(mF.Extension.Checkin(new PlasticChangeset[] { Changeset(501, "/main/task1", "Keep the comment") }));

			XmlElement change = StoredChange("501");
			Assert.Equal("Keep the comment", change["ChangeDescription"].InnerText);
			Assert.Equal("src/Dialog.cs", change.SelectSingleNode("LinkedFiles/File/FileName").InnerText);
			Assert.Equal("7", change.SelectSingleNode("LinkedFiles/File/FileServerVersion").InnerText);
			Assert.Equal("1", change.SelectSingleNode("LinkedIssues/Issue/IssueID").InnerText);
		}

		[Fact]
		public void CheckinLinkingUnknownIncidentThrowsBoolSetMessage()
		{
			Exception e = Assert.Throws<Exception>(() =>
				mF.Extension.Checkin(new PlasticChangeset[] { Changeset(502, "/main/task77", "x") }));
			Assert.Contains("77", e.Message);
			Assert.Null(mF.Server.GetChange("502"));
		}

		[Fact]
		public void UpdateAndDeleteWorkAndFailForUnknownChangeset()
		{
			mF.Extension.Checkin(new PlasticChangeset[] { Changeset(503, "/main/task1", "first") });

			// The server keeps each change's XML whole under its id, so the update replaces the
			// earlier link to 1 with links to 2 and 3, giving two Issue elements.
			mF.Extension.UpdateChangesetTaskLink(Changeset(503, null, "second"), new string[] { "2", "3" });
			XmlElement change = StoredChange("503");
			Assert.Equal("second", change["ChangeDescription"].InnerText);
			Assert.Equal(2, change.SelectNodes("LinkedIssues/Issue").Count);
			// Changeset 599 was never added, so UpdateChange is refused.
			Assert.Throws<Exception>(() => mF.Extension.UpdateChangesetTaskLink(Changeset(599, null, "x"), new string[] { "1" }));

			mF.Extension.DeleteChangesetTaskLink(503);
			Assert.Null(mF.Server.GetChange("503"));
			// 503 was removed by the delete just above, so a second delete is refused.
			Assert.Throws<Exception>(() => mF.Extension.DeleteChangesetTaskLink(503));
		}

		[Fact]
		public void LoadTasksGivesIncidentFieldsAndNullForUnknownId()
		{
			PlasticTask task = mF.Extension.LoadTask(1, "default");
			Assert.Equal("1", task.Id);
			Assert.Equal("Check-in dialog loses the comment", task.Title);
			Assert.Equal("alice", task.Owner);
			Assert.Equal("Open", task.Status);
			// The expected text keeps its \r\n, so the CR has to survive the trip through the SOAP
			// reply.
			Assert.Equal("The comment typed in the dialog is gone.\r\nSteps: open the dialog, type, check in.", task.Description);

			// One slot per requested id, in order; the unknown id 999 gives null in the second
			// slot.
			PlasticTask[] tasks = mF.Extension.LoadTask(new int[] { 2, 999 }, "default");
			Assert.Equal("Branch explorer is slow", tasks[0].Title);
			Assert.Null(tasks[1]);
		}

		[Fact]
		public void OpenTaskStartsPageUrlWithId()
		{
			// Mono starts the URL as a program when one has that name; this one marks that it ran.
			string marker = Path.Combine(mF.PageDir, "opened");
			// The file name has to match, character for character, the URL that OpenTask builds
			// for id 42 from DTBugInfoBrowserUrl.
			string page = Path.Combine(mF.PageDir, "buginfo?1&5&42&-1&-1&1&0&39&96&1&1&0");
			File.WriteAllText(page, "#!/bin/sh\ntouch '" + marker + "'\n");
			Process.Start("chmod", "+x \"" + page + "\"").WaitForExit();

			mF.Extension.OpenTask("42", "default");

			// Waits at most 50 × 100 ms, about five seconds, for the script to create the marker.
			for ( int i = 0; i<50 && !File.Exists(marker); i++ )
				Thread.Sleep(100);
			Assert.True(File.Exists(marker));
		}
	}

	public class DevTrackRuleTests
	{
		[Theory]
		[InlineData("/main/task12", 12)]
		[InlineData("/main/task", -1)]
		[InlineData("/main/taskabc", -1)]
		public void TaskNumberComesFromLastBranchNameAfterPrefix(string branch, int expected)
		{
			// The task number is read after the prefix in the last branch name: "task12" gives 12,
			// while "task" alone or "taskabc" gives -1.
			Assert.Equal(expected, Util.GetTaskNumberFromBranch(branch, "task"));
		}

		[Fact]
		public void IncidentReplyWithDeclarationAndCommentIsParsed()
		{
			// The reply starts with an XML declaration and has a comment node ahead of Incidents;
			// both must be skipped.
			IList tasks = IncidentParser.Parse("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<IncidentSet>" +
				"<!-- reply --><Incidents><Incident><IncidentID>5</IncidentID><Title>t</Title></Incident></Incidents></IncidentSet>");
			Assert.Single(tasks);
			Assert.Equal("5", ((DevTrackIssue)tasks[0]).Id);
		}

		[Fact]
		public void ChangeWithoutItemsOrTasksLeavesOutFilesAndIssues()
		{
			PlasticChangeset cs = new PlasticChangeset();
			cs.Id = 7;
			cs.Owner = "bob";
			XmlDocument doc = new XmlDocument();
			// With no items and null tasks, the generated Change should have neither a LinkedFiles
			// nor a LinkedIssues element.
			doc.LoadXml(ChangeGenerator.GenerateXmlForChangesets(new PlasticChangeset[] { cs }, null, new DevTrackExtensionConfiguration()));

			Assert.Equal("7", doc.SelectSingleNode("ChangeSet/Change/ChangeID").InnerText);
			Assert.Null(doc.SelectSingleNode("//LinkedFiles"));
			Assert.Null(doc.SelectSingleNode("//LinkedIssues"));
		}
	}
}
