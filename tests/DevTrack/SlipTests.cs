/*
 * Checks that checking in a changeset on a branch with no task number succeeds, yet the server's
 * record of it links no issue; the extension and server come from the shared fixture.
 */
using Codice.Client.Extension;
using Xunit;

namespace Tests.DevTrack
{
	// Shares the job tests' collection, so the two fixtures never write devtrackextension.conf at once.
	[Collection("Test collection for Tests.DevTrack.DevTrackJobTests")]
	public class SlipTests : IClassFixture<DevTrackServerFixture>
	{
		DevTrackServerFixture mF;

		public SlipTests(DevTrackServerFixture fixture)
		{
			mF = fixture;
		}

		[Fact]
		public void CheckinOnBranchWithoutTaskNumberLinksNoIssue()
		{
			PlasticChangeset cs = new PlasticChangeset();
			cs.Id = 601;
			cs.Branch = "/main";
			cs.Owner = "alice";

			Assert.True(mF.Extension.Checkin(new PlasticChangeset[] { cs }));
			// The record is looked up by the changeset's id as a string and must exist before its
			// content is checked.
			string xml = mF.Server.GetChange("601");
			Assert.NotNull(xml);
			Assert.DoesNotContain("LinkedIssues", xml);
		}
	}
}
