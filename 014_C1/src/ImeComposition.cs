/*
 * Holds a composition's input, output and reading, with its clauses kept in order in a list that
 * starts empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

[DebuggerDisplay("Input={Input}, Output={Output}, Reading={Reading}")]
class ImeComposition
{
	public String Input;
	public String Output;
	public String Reading;
	public List<ImeClause> Clauses = new List<ImeClause>();
}
