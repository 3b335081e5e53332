/*
 * Exception type with only a parameterless constructor, carrying no message or data.
 */
using System;
namespace Evdania.Extran.Data.DataObjects
{
	public class HaltungsflaechenAnsatzNichtAnwendbarException : Exception
	{
		public HaltungsflaechenAnsatzNichtAnwendbarException(){}
	}

}
