// Written for the build from its users (ActionAsAcadCommand's methods): the mark of a GIPS action that the CAD host
// can call as a command, which no part held. It keeps its three values; nothing in the tree reads them.
using System;

namespace Evdania.Gips
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ActionAsCadAttribute : Attribute
    {
        public ActionAsCadAttribute(string commandName, string description, bool asCommand)
        {
            CommandName = commandName;
            Description = description;
            AsCommand = asCommand;
        }

        /// <summary>Name of the command (GIPS_…).</summary>
        public string CommandName { get; }

        public string Description { get; }

        /// <summary>The action is offered as a command.</summary>
        public bool AsCommand { get; }
    }
}
