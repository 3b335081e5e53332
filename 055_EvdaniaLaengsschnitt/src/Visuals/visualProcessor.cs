using System;
using System.Collections.Generic;
using System.Windows;
using Evdania.Extran.Data.DataObjects;
namespace Evdania.Laengsschnitt.Visuals
{
    //The vusualProcessor is used to create Drawlists that are the rendered by the IEvdaniaLaengsschnittDrawingAdapter.
    internal class VisualProcessor
    {
        /// <summary>
        /// Delegate which produces a list of draw calls.
        /// </summary>
        public delegate DrawCalls CreateDrawCallsDelegate();
        /// <summary>
        /// The delegates are fixed at construction and are not checked for null. Each call produces
        /// a new list of draw calls for the table or the graph.
        /// </summary>
        public CreateDrawCallsDelegate CreateTableDrawCalls { get; }
        public CreateDrawCallsDelegate CreateGraphDrawCalls { get; }



        /// <summary>
        /// Public Constructor which takes two delegates called when Table or graph drawcalls should be produced.
        /// </summary>
        /// <param name="createGraphDrawCallses"></param>
        /// <param name="createTableDrawCallses"></param>
        public VisualProcessor(CreateDrawCallsDelegate createGraphDrawCallses, CreateDrawCallsDelegate createTableDrawCallses)
        {
            // The graph delegate comes first in the parameter list, though the properties declare
            // the table delegate first. Keep this order in mind at call sites.
            CreateGraphDrawCalls = createGraphDrawCallses;
            CreateTableDrawCalls = createTableDrawCallses;
        }
    }

}
