/*
 * Holds one clause of a composition: its input, output and reading strings.
 */
using System;
using System.Diagnostics;

[DebuggerDisplay("Input={Input}, Output={Output}, Reading={Reading}")]
class ImeClause
{
	public String Input;
	public String Output;
	public String Reading;
}
