/*
 * Wraps two DevTrack web services: the incident service, which reads tasks, and the version-link
 * service, which records changesets. The constructor creates each client and sets it to null if
 * setup throws. Every method checks for null first, so a service that cannot be reached makes
 * calls do nothing or return null. Link calls send XML built by ChangeGenerator and pass the reply
 * to BoolsetParser, which throws when the reply reports an error.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

using Codice.Client.Extension;

using Codice.Extensions.DevTrack;
using Codice.Extensions.DevTrack.DevTrackLink;
using Codice.Extensions.DevTrack.DevTrackSCM;

namespace Codice.Extensions.DevTrack
{
	internal class DevTrackHandler
	{
		private WSDTIncident mDevTrackService;
		private VersionLinkService mDevTrackScmService;
		private DevTrackExtensionConfiguration mConfig;

		// Initialization
		public DevTrackHandler(DevTrackExtensionConfiguration config)
		{
			try
			{
				mDevTrackService = new WSDTIncident();
				mDevTrackService.Url = config.DTLinkPlusUrl;
				mDevTrackService.Discover();
			}
			catch
			{
				mDevTrackService = null;
			}

			mConfig = config;
			// When this URL is empty, no version-link client is created and every link method does
			// nothing.
			if ( mConfig.VersionLinkServiceUrl!="" )
			{
				try
				{
					mDevTrackScmService = new VersionLinkService();
					mDevTrackScmService.Url = mConfig.VersionLinkServiceUrl;
					mDevTrackScmService.Discover();
				}
				catch
				{
					mDevTrackScmService = null;
				}
			}
		}

		// IScmExtension Methods
		public PlasticTask GetTaskById(int id)
		{
			if ( mDevTrackService!=null )
			{
				try 
				{
					string r = mDevTrackService.GetIncidentByID(mConfig.SystemId, mConfig.ProjectId, id);

					IList tasks = IncidentParser.Parse(r);

					// A task is returned only when exactly one incident is parsed. Zero or several
					// incidents, or any exception from the service or the parser, give null.
					if ( tasks!=null && tasks.Count == 1 )
					{
						DevTrackIssue task = tasks[0] as DevTrackIssue;
						{
							if ( r!=null )
							{
								// Each "\r" is removed first and then each "\n" becomes "\r\n".
								// This way both "a\r\nb" and "a\nb" end up as "a\r\nb" without a
								// doubled "\r". Description is never null here because
								// IncidentParser stores "" for a missing element.
								task.Description = task.Description.Replace("\r", "");
							    task.Description = task.Description.Replace("\n", "\r\n");
							}
						}

						return task;
					}
				}
				catch
				{
				}
			}

			return null;
		}
		
		public void CreateChangesetTaskLink(IList changesets, IList taskIds)
		{
			// Checkin event will trigger this
			if ( changesets!=null && mDevTrackScmService!=null )
			{
				string result = ChangeGenerator.GenerateXmlForChangesets(changesets, taskIds, mConfig);

				string r = mDevTrackScmService.AddChange(result);
				// The parsed result is discarded; the call matters only because it throws on an
				// error reply.
				BoolsetParser.Parse(r);
			}
		}
		
		public void UpdateChangesetTaskLink(
			PlasticChangeset changeset,
			IList taskIds)
		{
			if ( mDevTrackScmService!=null )
			{
				string result = ChangeGenerator.GenerateXmlForChangesets(new PlasticChangeset[]{changeset}, taskIds, mConfig);

				string r = mDevTrackScmService.UpdateChange(result);
				BoolsetParser.Parse(r);
			}
		}

		public void DeleteChangesetTaskLink(long changesetId)
		{
			if ( mDevTrackScmService!=null )
			{
				// In the default unchecked context, the cast keeps only the low 32 bits of
				// changesetId.
				string r = mDevTrackScmService.DeleteChange((int)changesetId);
				BoolsetParser.Parse(r);
			}
		}
	}
}
