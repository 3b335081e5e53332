/*
 * Describes one result database of a project: its database name, a display name derived from it
 * through the viewer manager, its result types and an optional result function with its
 * abbreviation.
 */
using System;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;

namespace Evdania.Gips {
    public class ProjectResult {
        string databaseName;

        public string Name { get; set; }
        public string DatabaseName {
            get {
                return databaseName;
            }
            set {
                // Setting DatabaseName always overwrites Name, so a Name assigned earlier is
                // replaced by the viewer's tree name.
                databaseName = value;
                Name = GipsManager.Manager.ViewerManager.GetTreeViewName(value);
            }
        }

        public List<string> ResultTypes { get; set; }
        public string ResultFunction { get; set; }
        public string ResultFunctionKuerzel { get; set; }

        public ProjectResult() {
        }

        public string NameAndFunction {
            get {
                // A whitespace-only function counts as absent; for example Name "A" and function
                // "Max" yield "A - Max".
                if (!String.IsNullOrWhiteSpace(ResultFunction)) {
                    return string.Format("{0} - {1}", Name, ResultFunction);
                } else {
                    return Name;
                }
            }
        }
    }
}
