using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Printing;
using C1.FenleVel.Localization;
using System.Net.Http;
using C1.FenleVel.Scripting;
using C1.FenleVel.Scripting.NetScript;
using C1.FenleVel.DataBinding;
using C1.FenleVel.Compatibility;
using C1.FenleVel.PI;

namespace C1.FenleVel
{
    #region Exceptions
    /// <summary>
    /// Represents warning of error in generated document.
    /// </summary>
    /// <remarks>
    /// <para>Warning may arise while generating document process if wrong property values are assigned or expressions are evaluated the wrong way in Script Text properties. See <see cref="Warning"></see> class for possible warning reasons.</para>
    /// <para>Warning is added to <see cref="C1PrintDocument.Warnings"/> collection if <see cref="C1PrintDocument.AddWarningsWhenErrorInScript"/> property is true.</para>
    /// </remarks>
    /// <include file='Documentation/FenleVel.xml' path='docs/Warning/*'/>
    public class Warning
    {
        /// <summary>
        /// Fields are set once in the public constructor and exposed read-only, so a warning never
        /// changes after it is created.
        /// </summary>
        private GenerateErrorEnum _code;
        private string _description;
        private object _source;

        private Warning() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Warning"/> class.
        /// </summary>
        /// <param name="code"><see cref="GenerateErrorEnum">Warning</see> code.</param>
        /// <param name="description">Warning description string.</param>
        /// <param name="source">Object that caused warning.</param>
        public Warning(GenerateErrorEnum code, string description, object source)
            : this()
        {
            _code = code;
            _description = description;
            _source = source;
        }

        /// <summary>
        /// Gets error code.
        /// </summary>
        public GenerateErrorEnum Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets error description.
        /// </summary>
        public string Description
        {
            // A null description reads as an empty string, so consumers can format or concatenate
            // it without a null check.
            get { return _description != null ? _description : string.Empty; }
        }

        /// <summary>
        /// Gets object that caused warning.
        /// </summary>
        public object Source
        {
            // May be null when the warning has no originating object.
            get { return _source; }
        }
    }
    #endregion

    #region WarningCollection class
    /// <summary>
    /// Represents a strongly typed collection of <see cref="C1.FenleVel.Warning"/>.
    /// </summary>
    /// <include file='Documentation/FenleVel.xml' path='docs/WarningCollection/*'/>
    public class WarningCollection : CollectionBase
    {
        /// <summary>
        /// Adds an <see cref="C1.FenleVel.Warning"/> with the specified value to the <see cref="C1.FenleVel.WarningCollection"/>.
        /// </summary>
        /// <param name="item">A <see cref="C1.FenleVel.Warning"/> to add to the <see cref="C1.FenleVel.WarningCollection"/>.</param>
        public int Add(Warning item)
        {
            // Returns the zero-based index at which the warning was stored.
            return InnerList.Add(item);
        }

        /// <summary>
        /// Gets the <see cref="C1.FenleVel.Warning"/> at the specified index.
        /// </summary>
        public Warning this[int index]
        {
            get
            {
                // The cast cannot fail for items added through Add, because only Warning instances
                // go in that way.
                return ((Warning)(InnerList[index]));
            }
        }
    }
    #endregion
}
