/*
 * Wraps a session report location as a document source context whose equality and hash code follow
 * that location, so two contexts holding equal locations compare as equal.
 */
using System;
using System.Security.Cryptography;
using C1.Document;
using DS.Utils;

internal class SessionReportLocationContext : C1DocumentSourceContext
{
	public readonly SSRSSessionReportLocation Location;

	public SessionReportLocationContext(SSRSSessionReportLocation location)
	{
		this.Location = location;
	}

	public override int GetHashCode()
	{
		if (Location != null)
		{
			return Location.GetHashCode();
		}

		// A null location hashes to zero.
		return 0;
	}

	public override bool Equals(object obj)
	{
		SessionReportLocationContext other = obj as SessionReportLocationContext;

		if (other == null)
		{
			return false;
		}

		// object.Equals treats two null locations as equal, and otherwise defers to the location's
		// own Equals.
		return object.Equals(this.Location, other.Location);
	}
}
