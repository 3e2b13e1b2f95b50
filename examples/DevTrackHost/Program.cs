// The version-control client's part: creates the DevTrack plug-in as the client does and calls
// it the way the client does on check-in and when it shows or opens tasks.
using System;
using System.Collections.Generic;

using Codice.Client.Extension;
using Codice.Extensions.DevTrack;

namespace DevTrackHost
{
	class Program
	{
		static int Main(string[] args)
		{
			// Commands that need more arguments than were given fail when indexing args, and the
			// catch reports that with exit code 1.
			if ( args.Length<2 )
			{
				Console.WriteLine("usage: DevTrackHost.exe checkin <changeset> <branch> <owner> <comment> [file#version ...]");
				Console.WriteLine("       DevTrackHost.exe update <changeset> <task>[,<task>...] <owner> <comment> [file#version ...]");
				Console.WriteLine("       DevTrackHost.exe delete <changeset>");
				Console.WriteLine("       DevTrackHost.exe load <task> [<task> ...]");
				Console.WriteLine("       DevTrackHost.exe open <task>");
				return 2;
			}

			// Reads devtrackextension.conf from the current directory.
			DevTrackExtension extension = new DevTrackExtension();
			try
			{
				// Exit codes are 0 for success, 1 for any exception and 2 for usage or an unknown
				// command.
				switch ( args[0] )
				{
					case "checkin":
						// For checkin, args[2] is the branch.
						extension.Checkin(new PlasticChangeset[] { MakeChangeset(args, args[2]) });
						Console.WriteLine("Checked in changeset {0} on {1}", args[1], args[2]);
						break;
					case "update":
						// update passes no branch and splits args[2] on commas, so "12,15" becomes
						// the task ids "12" and "15".
						extension.UpdateChangesetTaskLink(MakeChangeset(args, null), args[2].Split(','));
						Console.WriteLine("Updated changeset {0}: tasks {1}", args[1], args[2]);
						break;
					case "delete":
						// A changeset id that long.Parse cannot read throws, and the catch reports
						// it.
						extension.DeleteChangesetTaskLink(long.Parse(args[1]));
						Console.WriteLine("Deleted changeset {0}", args[1]);
						break;
					case "load":
						int[] ids = new int[args.Length - 1];
						for ( int i = 0; i<ids.Length; i++ )
							ids[i] = int.Parse(args[i + 1]);
						// A single id uses the one-task overload wrapped in a one-element array;
						// otherwise the array overload is used. Print then pairs tasks[i] with
						// ids[i].
						PlasticTask[] tasks = ids.Length==1
							? new PlasticTask[] { extension.LoadTask(ids[0], "default") }
							: extension.LoadTask(ids, "default");
						for ( int i = 0; i<ids.Length; i++ )
							Print(ids[i], tasks[i]);
						break;
					case "open":
						extension.OpenTask(args[1], "default");
						Console.WriteLine("Opened task {0}", args[1]);
						break;
					default:
						Console.WriteLine("Unknown command {0}", args[0]);
						return 2;
				}
			}
			catch ( Exception e )
			{
				Console.WriteLine("Error: {0}", e.Message);
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// args[1] is the changeset id, args[3] the owner, args[4] the comment, and args[5] onward
		/// are items.
		/// </summary>
		static PlasticChangeset MakeChangeset(string[] args, string branch)
		{
			PlasticChangeset cs = new PlasticChangeset();
			cs.Id = long.Parse(args[1]);
			cs.Branch = branch;
			cs.Owner = args[3];
			cs.Comment = args[4];
			cs.Date = DateTime.Now;
			List<PlasticItem> items = new List<PlasticItem>();
			for ( int i = 5; i<args.Length; i++ )
			{
				PlasticItem item = new PlasticItem();
				// Splits at the last '#', so "a#b.txt#7" gives name "a#b.txt" and version "7";
				// without a '#' the version is "".
				int sep = args[i].LastIndexOf('#');
				item.Name = sep<0 ? args[i] : args[i].Substring(0, sep);
				item.Version = sep<0 ? "" : args[i].Substring(sep + 1);
				items.Add(item);
			}
			cs.Items = items.ToArray();
			return cs;
		}

		static void Print(int id, PlasticTask task)
		{
			if ( task==null )
			{
				Console.WriteLine("Task {0}: null", id);
				return;
			}
			Console.WriteLine("Task {0}", task.Id);
			Console.WriteLine("  Title:  {0}", task.Title);
			Console.WriteLine("  Owner:  {0}", task.Owner);
			Console.WriteLine("  Status: {0}", task.Status);
			// Shows whether the description uses CRLF, then indents every continuation line by
			// four spaces.
			Console.WriteLine("  Description (CRLF line ends: {0}):", task.Description.Contains("\r\n"));
			Console.WriteLine("    " + task.Description.Replace("\r\n", "\r\n    "));
		}
	}
}
