/*
 * A list of project results with lookups by display name or by database name. It also has a
 * pruning step that keeps only results whose database appears in a given list.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gips.Properties;

namespace Evdania.Gips {
    public class ProjectResults : List<ProjectResult> {

        public List<string> ResultNames {
            get {
                List<string> names = new List<string>();
                ForEach(delegate(ProjectResult projectResult) {
                    names.Add(projectResult.Name);
                });
                return names;
            }
        }

        public ProjectResult GetByName(string name) {
            // Find returns the first match in list order, or null when nothing matches.
            return Find(delegate(ProjectResult projectResult) {
                return projectResult.Name == name;
            });
        }

        public ProjectResult GetByDatabaseName(string name) {
            return Find(delegate(ProjectResult projectResult) {
                return projectResult.DatabaseName == name;
            });
        }

        public void RemoveUnused(List<string> resultDBs) {
            // Comparison is exact and case-sensitive; an empty list removes every entry.
            RemoveAll(pr => !resultDBs.Contains(pr.DatabaseName));
        }
    }
}
