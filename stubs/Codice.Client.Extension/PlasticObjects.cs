// Stand-in for the version-control client's extension API (Codice.Client.Extension): the
// changeset, item and task data the host passes to and takes from a plug-in.
using System;

namespace Codice.Client.Extension
{
	public class PlasticItem
	{
		public string Name;
		public string Version;
	}

	public class PlasticChangeset
	{
		public long Id;
		public string Owner;
		public DateTime Date;
		public string Comment;
		public PlasticItem[] Items;
		public string Branch;
	}

	public class PlasticTask
	{
		public string Id;
		public string Title;
		public string Owner;
		public string Status;
		public string Description;
	}
}
