/*
 * Wraps a session report location as a document source context whose equality and hash come from
 * that location.
 */
using C1.Document.Serialization;

internal class SessionReportSourceContext : C1.Document.C1DocumentSourceContext
{
    /// <exclude/>
    public readonly C1.Document.SSRSSessionReportLocation ReportLocation;

    /// <exclude/>
    public SessionReportSourceContext(C1.Document.SSRSSessionReportLocation ra)
    {
        ReportLocation = ra;
    }

    /// <exclude/>
    public override int GetHashCode()
    {
        if (ReportLocation != null)
        {
            return ReportLocation.GetHashCode();
        }
        return 0;
    }

    /// <exclude/>
    public override bool Equals(object obj)
    {
        SessionReportSourceContext other = obj as SessionReportSourceContext;
        if (other == null)
        {
            return false;
        }
        // object.Equals treats two null locations as equal and otherwise defers to the location's
        // Equals.
        return object.Equals(ReportLocation, other.ReportLocation);
    }
}
