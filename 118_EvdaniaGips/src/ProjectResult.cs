/*
 * Describes one project result for display: its database name, result types and a function with
 * its abbreviation, plus a display name derived from the database name.
 */
using Gips;
using Evdania.Gis.WFSClient.GT1;
using System.Collections.Generic;
using System.Windows;

namespace Evdania.Gips
{
    public class ProjectResult
    {
        private string databaseName;

        public string Name { get; set; }
        public string DatabaseName
        {
            get
            {
                return databaseName;
            }
            set
            {
                databaseName = value;
                // Setting DatabaseName also overwrites Name with the viewer's tree-view name.
                Name = GipsManager.Manager.ViewerManager.GetTreeViewName(value);
            }
        }
        public List<string> ResultTypes { get; set; }
        public string ResultFunction { get; set; }
        public string ResultFunctionKuerzel { get; set; }

        public ProjectResult()
        {
        }

        public string NameAndFunction
        {
            get
            {
                // A whitespace-only function counts as absent, giving Name alone.
                if(!string.IsNullOrWhiteSpace(ResultFunction))
                    return Name + " - " + ResultFunction;
                return Name;
            }
        }
    }
}
