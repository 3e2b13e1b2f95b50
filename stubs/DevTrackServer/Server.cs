// Stand-in for DevTrack's two web services (VersionLinkService and WSDTIncident): a small SOAP
// server on a loopback port. It keeps the changes it is sent and answers incidents from its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace DevTrackServer
{
	public class Server
	{
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		const string VersionLinkPath = "/VersionLinkService/VersionLinkService.asmx";
		const string IncidentPath = "/LinkPlusWebService/WSDTIncident.asmx";

		HttpListener mListener = new HttpListener();
		Dictionary<string, XmlElement> mIncidents = new Dictionary<string, XmlElement>();
		Dictionary<string, string> mChanges = new Dictionary<string, string>();

		public Server(int port, string incidentsFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(incidentsFile);
			foreach ( XmlElement incident in doc.DocumentElement.SelectNodes("Incident") )
				mIncidents[incident["IncidentID"].InnerText.Trim()] = incident;

			mListener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
		}

		public void Start()
		{
			mListener.Start();
			Thread t = new Thread(Run);
			t.IsBackground = true;
			t.Start();
		}

		public void Stop()
		{
			mListener.Close();
		}

		public string GetChange(string id)
		{
			lock ( mChanges )
			{
				string xml;
				return mChanges.TryGetValue(id, out xml) ? xml : null;
			}
		}

		void Run()
		{
			while ( true )
			{
				HttpListenerContext ctx;
				try
				{
					ctx = mListener.GetContext();
				}
				catch
				{
					return;
				}
				Handle(ctx);
			}
		}

		void Handle(HttpListenerContext ctx)
		{
			string path = ctx.Request.Url.AbsolutePath;
			string binding = path==VersionLinkPath ? "VersionLinkService" : path==IncidentPath ? "WSDTIncident" : null;
			string text;
			ctx.Response.ContentType = "text/xml; charset=utf-8";

			if ( binding==null )
			{
				ctx.Response.StatusCode = 404;
				text = "";
			}
			else if ( ctx.Request.HttpMethod=="GET" )
			{
				// The clients' Discover() reads the service address for their binding from this.
				text = string.Format(
					"<discovery xmlns=\"http://schemas.xmlsoap.org/disco/\"><soap address=\"{0}\" xmlns:q1=\"http://www.techexcel.com/{1}\" binding=\"q1:{1}Soap\" xmlns=\"http://schemas.xmlsoap.org/disco/soap/\" /></discovery>",
					ctx.Request.Url.GetLeftPart(UriPartial.Path), binding);
			}
			else
			{
				string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
				XmlDocument doc = new XmlDocument();
				string op = null, ns = "", result = null, fault = null;
				try
				{
					doc.LoadXml(body);
					XmlElement call = (XmlElement)doc.DocumentElement["Body", SoapNs].FirstChild;
					op = call.LocalName;
					ns = call.NamespaceURI;
					result = Call(binding, op, call);
				}
				catch ( Exception e )
				{
					fault = e.Message;
					ctx.Response.StatusCode = 500;
					Console.WriteLine("{0} failed: {1}", op, fault);
				}
				text = Envelope(op, ns, result, fault);
			}

			byte[] bytes = Encoding.UTF8.GetBytes(text);
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		static string Arg(XmlElement call, string name)
		{
			foreach ( XmlNode n in call.ChildNodes )
				if ( n.LocalName==name )
					return n.InnerText;
			throw new Exception("Missing argument " + name);
		}

		string Call(string binding, string op, XmlElement call)
		{
			if ( binding=="WSDTIncident" && op=="GetIncidentByID" )
				return GetIncidentByID(Arg(call, "systemId"), Arg(call, "projectId"), Arg(call, "id").Trim());
			if ( binding=="VersionLinkService" && op=="DeleteChange" )
				return DeleteChange(Arg(call, "changeID").Trim());
			if ( binding=="VersionLinkService" && (op=="AddChange" || op=="UpdateChange") )
				return StoreChanges(op, Arg(call, "xmlData"));
			throw new Exception("Unknown operation " + op);
		}

		string GetIncidentByID(string systemId, string projectId, string id)
		{
			XmlElement incident;
			bool known = mIncidents.TryGetValue(id, out incident);
			Console.WriteLine("GetIncidentByID {0} (system {1}, project {2}): {3}", id, systemId, projectId, known ? "found" : "unknown");
			if ( !known )
				return "<IncidentSet><Response>Incident " + id + " not found</Response></IncidentSet>";
			return "<IncidentSet><Incidents>" + incident.OuterXml + "</Incidents></IncidentSet>";
		}

		string StoreChanges(string op, string xmlData)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xmlData);
			XmlNodeList changes = doc.DocumentElement.SelectNodes("Change");

			lock ( mChanges )
			{
				// Check the whole batch first, so a rejected batch stores nothing.
				List<string> ids = new List<string>();
				foreach ( XmlElement change in changes )
				{
					string id = change["ChangeID"].InnerText.Trim();
					bool exists = mChanges.ContainsKey(id) || ids.Contains(id);
					if ( op=="AddChange" && exists )
						return BoolSet(op, 1, id, "Change " + id + " already exists");
					if ( op=="UpdateChange" && !exists )
						return BoolSet(op, 2, id, "Change " + id + " does not exist");
					foreach ( XmlNode issue in change.SelectNodes("LinkedIssues/Issue/IssueID") )
						if ( !mIncidents.ContainsKey(issue.InnerText.Trim()) )
							return BoolSet(op, 3, issue.InnerText, "Linked issue " + issue.InnerText + " is not an incident");
					ids.Add(id);
				}

				for ( int i = 0; i<ids.Count; i++ )
				{
					mChanges[ids[i]] = changes[i].OuterXml;
					Console.WriteLine("{0} {1}:", op, ids[i]);
					Console.WriteLine(Indented(changes[i]));
				}
			}
			return BoolSet(op, 0, "0", "");
		}

		string DeleteChange(string id)
		{
			lock ( mChanges )
			{
				if ( !mChanges.Remove(id) )
					return BoolSet("DeleteChange", 2, id, "Change " + id + " does not exist");
			}
			Console.WriteLine("DeleteChange {0}", id);
			return BoolSet("DeleteChange", 0, "0", "");
		}

		static string BoolSet(string op, int errorType, string errorId, string message)
		{
			if ( errorType!=0 )
				Console.WriteLine("{0} rejected: {1}", op, message);
			StringBuilder sb = new StringBuilder();
			using ( XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }) )
			{
				w.WriteStartElement("BoolSet");
				w.WriteElementString("ErrorType", errorType.ToString());
				w.WriteElementString("ErrorID", errorId);
				w.WriteElementString("ReturnMessage", message);
				w.WriteEndElement();
			}
			return sb.ToString();
		}

		static string Indented(XmlNode node)
		{
			StringBuilder sb = new StringBuilder();
			using ( XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }) )
				node.WriteTo(w);
			return sb.ToString();
		}

		static string Envelope(string op, string ns, string result, string fault)
		{
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			// Keeps CR characters of the answer, which a reader would otherwise fold into LF.
			settings.NewLineHandling = NewLineHandling.Entitize;
			using ( XmlWriter w = XmlWriter.Create(sb, settings) )
			{
				w.WriteStartElement("soap", "Envelope", SoapNs);
				w.WriteStartElement("soap", "Body", SoapNs);
				if ( fault!=null )
				{
					w.WriteStartElement("soap", "Fault", SoapNs);
					w.WriteElementString("faultcode", "soap:Server");
					w.WriteElementString("faultstring", fault);
					w.WriteEndElement();
				}
				else
				{
					w.WriteStartElement(op + "Response", ns);
					w.WriteElementString(op + "Result", ns, result);
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return sb.ToString();
		}
	}
}
