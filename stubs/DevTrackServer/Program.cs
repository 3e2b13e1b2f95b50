// Stand-in for DevTrack's web services: starts the SOAP server on 127.0.0.1 at the port given as
// the first argument, answering incidents from the file given second (incidents.xml beside it).
using System;
using System.IO;
using System.Threading;

namespace DevTrackServer
{
	class Program
	{
		static void Main(string[] args)
		{
			if ( args.Length<1 )
			{
				Console.WriteLine("usage: DevTrackServer.exe <port> [incidents.xml]");
				return;
			}
			string incidents = args.Length>1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "incidents.xml");
			Server server = new Server(int.Parse(args[0]), incidents);
			server.Start();
			Console.WriteLine("DevTrack stand-in listening on http://127.0.0.1:{0}/ (Ctrl+C stops it)", args[0]);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
