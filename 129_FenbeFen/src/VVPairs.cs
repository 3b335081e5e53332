using System;
using System.Collections;
using System.Collections.Generic;

namespace FenbeFen
{
	/// <summary>
	/// Splits command-line arguments into name-value pairs, which are unique by name with the last
	/// value winning, and simple arguments. Dispose before discarding.
	/// </summary>
	public class ArgParser : IDisposable
	{
		/// <summary>
		/// Indiziert, dass ein Argument auf eine externe Datei verweist der Argumente
		/// </summary>
		private const string FILE_SPECIFIER = "@";

		/// <summary>
		/// Name-Wert-Paare
		/// </summary>
		private VVPairs _pairs = new();

		/// <summary>
		/// Einfache Argumente (nicht in Name-Wert-Form)
		/// </summary>
		private List<string> simpleArgs = [];

		public List<string> SimpleArgs => simpleArgs;

		/// <summary>
		/// Die Anordnungsmöglichkeiten von Name-Wert-Paaren
		/// </summary>
		public enum ArgumentMode
		{
			/// <summary>
			/// Argumente befinden sich am Anfang der Argumentliste
			/// </summary>
			Front
		}

		/// <summary>
		/// Initialisiert den Parser
		/// </summary>
		/// <param name="args"></param>
		/// <param name="mode"></param>
		public ArgParser(string[] args, ArgumentMode mode)
		{
			// Every argument is taken as a name with its first character dropped. The following
			// argument becomes its value unless it starts with '-'. Example: ["-a","1","-b"] gives
			// a=1 and b="".
			string variable, value;
			if (args.Length > 0)
			{
				for (int i = 0; i < args.Length; i++)
				{
					variable = string.Empty;
					value = string.Empty;
					variable = args[i][1..];
					// A value is consumed only if one exists and is not itself a switch. i++ skips
					// it so it is not also read as a name.
					if ((i + 1 < args.Length) && (args[i + 1].IndexOf('-') != 0))
					{
						value = args[i + 1];
						i++;
					}
					_pairs.Add(variable, value);
				}
			}
		}

		/// <summary>
		/// Initialisiert den Parser mit Standard-Argument- und -Wert-Begrenzern
		/// </summary>
		/// <param name="args"></param>
		public ArgParser(string[] args) : this(args, "/-", ":")
		{
		}

		/// <summary>
		/// Initialisiert den Parser mit einem Argument-Begrenzer und einem Char
		///	als Wert-Begrenzer
		/// </summary>
		/// <param name="args"></param>
		/// <param name="strArgDelimiter"></param>
		/// <param name="valueDelimiter"></param>
		public ArgParser(string[] args, string strArgDelimiter, char valueDelimiter) : 
			this(args, strArgDelimiter, valueDelimiter.ToString())
		{
		}

		/// <summary>
		/// Init
		/// </summary>
		/// <param name="args"></param>
		/// <param name="chrArgDelimiter"></param>
		/// <param name="valueDelimiter"></param>
		public ArgParser(string[] args, char chrArgDelimiter, char valueDelimiter) :
			this(args, chrArgDelimiter.ToString(), valueDelimiter.ToString())
		{
		}


		/// <summary>
		/// Initialisiert den Parser mit einem Argument-Begrenzer und einem Char
		///	als Wert-Begrenzer
		/// </summary>
		/// <param name="args"></param>
		/// <param name="strArgDelimiter"></param>
		/// <param name="strValueDelimiter"></param>
		public ArgParser(string[] args, string strArgDelimiter, string strValueDelimiter)
		{
			// Runs in two passes. The first sorts each argument into file, pair or simple
			// argument. The second splits each pair at the first value delimiter.
			char[] chrAra, valAra;
			string tmp = string.Empty;
			string variable = string.Empty;
			string value = string.Empty;
			List<string> parameters = [];
			chrAra = strArgDelimiter.ToCharArray();
			valAra = strValueDelimiter.ToCharArray();
			if (args.Length > 0)
			{
				//
				//-- Die einzelnen Argumente einsammeln und prüfen, ob es 
				//--		(a) eine externe Datei oder
				//--		(b) ein Name-Wert-Paar oder
				//--		(c) ein einfaches Argument
				//-- enthält
				foreach (string str in args)
				{
					//-- Externe Datei
					if (str.IndexOf(FILE_SPECIFIER) == 0)
					{
						// "@name" reads further arguments from that file. A file that does not
						// exist is silently ignored.
						tmp = str[1..];
						if (System.IO.File.Exists(tmp))
						{
							ParseFile(tmp, chrAra, parameters);
						}
					}
					//-- Name-Wert-Paar
					//-- Argumente mit Trimm, weil es zwar notwendig ist, dass
					//-- das Name-Wert-Paar mit dem Argument-Trenner zu beginnen hat
					//-- sich aber der Benutzer möglicherweise nicht daran hält
					else if (str.Trim().IndexOfAny(chrAra) == 0)
					{
						// The leading delimiter is removed here, so the second pass sees
						// "user:max" rather than "/user:max".
						parameters.Add(str[1..]);
					}
					else
					{
						simpleArgs.Add(str);
					}
				}

				//-- jetzt haben wir eine Argumentliste. Das alle Argumente Name-Wert-Paare enthalten
				//-- zerlegen
				foreach (string str in parameters)
				{
					if (str.Length > 0)
					{
						// idx > 0 is required, so a delimiter at position 0 does not split. "/:x"
						// yields the name ":x" with an empty value.
						int idx = str.IndexOfAny(valAra);
						variable = string.Empty;
						value = string.Empty;
						if (idx > 0)
						{
							variable = str[..idx];
							// A trailing delimiter leaves the value empty. Example: "/a:" gives
							// a="".
							if (idx + 1 < str.Length)
							{
								value = str[(idx + 1)..];
							}
						}
						else
						{
							variable = str;
						}
						// A repeated name overwrites the earlier value instead of adding a second
						// pair.
						_pairs.Add(variable, value);
					}
				}
			}
		}

		/// <summary>
		/// Prüft, ob das angegebene Argument in der Liste vorhanden ist.
		/// Funktioniert nur, wenn das Argument eine eindeutige Name-Wert-Form aufweist.
		/// </summary>
		/// <param name="variable"></param>
		/// <returns></returns>
		public bool Exists(string variable)
		{
			// The comparison is exact and case-sensitive, so "Debug" and "debug" are different
			// names.
			foreach (VVPair pair in _pairs)
			{
				if (pair.Variable == variable)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Zerlegt eine externe Datei und fügt die enthaltenen Argumente
		/// der Parameterliste hinzu
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="argDelimiter"></param>
		/// <param name="parameters"></param>
		private void ParseFile(string fileName, char[] argDelimiter, List<string> parameters)
		{
			string[] parms;
			string temp;
			System.IO.StreamReader sr = new(fileName);
			// Lines are split on '\n' only. The Trim below removes a remaining '\r'. Blank lines
			// are added to SimpleArgs as empty strings.
			parms = sr.ReadToEnd().Split('\n');
			sr.Close();
			//-- Leerraum entfernen und jede Zeile auf mögliche Argumente prüfen
			foreach (string fileParm in parms)
			{
				temp = fileParm.Trim();
				if (temp.IndexOfAny(argDelimiter) == 0)
				{
					parameters.Add(temp[1..]);
				}
				else
				{
					simpleArgs.Add(temp);
				}
			}
		}

		/// <summary>
		/// Zugriff auf Werte über ein VVPairs-Objekt
		/// </summary>
		public VVPair this[string variable]
		{
			get
			{
				// An unknown name returns an empty VVPair, never null.
				return _pairs[variable];
			}
		}

		/// <summary>
		/// Zugriff auf Werte über einen Index
		///	Indexer
		/// </summary>
		public VVPair this[int index]
		{
			get
			{
				// An index out of range throws ArgumentOutOfRangeException from the underlying
				// list.
				return _pairs[index];
			}
		}

		/// <summary>
		/// Verwendete Ressourcen freigeben
		/// </summary>
		public void Dispose()
		{
			// _pairs is null afterwards, so the indexers and Exists must not be called after
			// Dispose.
			_pairs.Dispose();
			_pairs = null;
		}
	}

	/// <summary>
	/// Variable-Value-Paar
	/// </summary>
	public class VVPair : IDisposable
	{
		/// <summary>
		/// Variablenname
		/// </summary>
		private string _variable = string.Empty;

		/// <summary>
		/// Variablenwert
		/// </summary>
		private string _value = string.Empty;

		/// <summary>
		/// Initialisiert die Klasse VVPair
		/// </summary>
		internal VVPair()
		{
		}

		/// <summary>
		/// Initialisiert die Klasse VVPair
		/// </summary>
		internal VVPair(string variable, string value) : this()
		{
			_variable = variable;
			_value = value;
		}

		/// <summary>
		/// Variablenname
		/// </summary>
		public string Variable => _variable;

		/// <summary>
		/// Variablenwert
		/// </summary>
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Verwendete Ressourcen freigeben
		/// </summary>
		public void Dispose()
		{
			// No resources held to release in this implementation
		}
	}

	/// <summary>
	/// Sammlung von VVPair-Objekten
	/// </summary>
	internal class VVPairs : CollectionBase, IDisposable
	{
		/// <summary>
		/// Initialisiert die Klasse VVPairs
		/// </summary>
		internal VVPairs()
		{
		}

		/// <summary>
		/// Fügt ein neues VVPair-Objekt zur Liste hinzu
		/// </summary>
		/// <param name="variable"></param>
		/// <param name="value"></param>
		public void Add(string variable, string value)
		{
			// The linear scan keeps names unique. An existing pair is updated in place and keeps
			// its position.
			VVPair pairConst;
			foreach (VVPair pair in List)
			{
				if (pair.Variable == variable)
				{
					pair.Value = value;
					return;
				}
			}
			pairConst = new VVPair(variable, value);
			List.Add(pairConst);
		}

		/// <summary>
		/// Indexer
		/// </summary>
		public VVPair this[string variable]
		{
			get
			{
				foreach (VVPair pair in List)
				{
					if (pair.Variable == variable)
					{
						return pair;
					}
				}
				// The fallback pair is not added to the list, so setting its Value does not change
				// the parsed arguments.
				return new VVPair();
			}
		}

		/// <summary>
		/// Indexer
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public VVPair this[int index]
		{
			get
			{
				return (VVPair)List[index];
			}
		}

		/// <summary>
		/// Verwendete Ressourcen freigeben
		/// </summary>
		public void Dispose()
		{
			foreach (VVPair pair in List)
			{
				pair.Dispose();
			}
			List.Clear();
		}
	}
}
