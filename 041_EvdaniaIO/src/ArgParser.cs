/*
 * Splits command-line arguments into named variable/value pairs and plain positional arguments. A
 * named argument starts with one of the argument delimiter characters, and the text after the
 * first value delimiter character becomes its value. An argument starting with "@" names a file
 * whose lines are read as further arguments. Pairs are kept in a VVPairs list, where a repeated
 * variable overwrites the earlier value in place, and results are read back through the two
 * indexers, Exists and SimpleArgs.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.IO
{
    public class ArgParser : IDisposable
    {
        public enum ArgumentMode
        {
            Front
        }

        /// <summary>
        /// Holds the arguments that did not start with an argument delimiter, in input order; the
        /// constructor taking a mode leaves it empty.
        /// </summary>
        public List<string> SimpleArgs
        {
            get { return simpleArgs; }
        }

        private VVPairs _pairs = new VVPairs();

        private const string FILE_SPECIFIER = "@";

        private List<string> simpleArgs = new List<string>();

        /// <summary>
        /// Pairs each argument with the one after it. The first character of every argument is
        /// dropped to form the variable, whatever that character is. The next argument becomes the
        /// value and is skipped unless it starts with '-', so {"-out", "a.txt", "-v"} gives out =
        /// "a.txt" and v = "".
        /// </summary>
        public ArgParser(string[] args, ArgumentMode mode)
        {
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string variable = string.Empty;
                    string value = string.Empty;

                    variable = args[i].Substring(1);
                    if ((i + 1) < args.Length && args[i + 1].IndexOf('-') != 0)
                    {
                        value = args[i + 1];
                        i++;
                    }

                    _pairs.Add(variable, value);
                }
            }
        }

        /// <summary>
        /// Uses '/' or '-' as argument delimiters and ':' as value delimiter, so "/out:a.txt" and
        /// "-out:a.txt" both give out = "a.txt".
        /// </summary>
        public ArgParser(string[] args)
            : this(args, "/-", ":")
        {
        }

        public ArgParser(string[] args, string strArgDelimiter, char valueDelimiter)
            : this(args, strArgDelimiter, valueDelimiter.ToString())
        {
        }

        public ArgParser(string[] args, char chrArgDelimiter, char valueDelimiter)
            : this(args, chrArgDelimiter.ToString(), valueDelimiter.ToString())
        {
        }

        /// <summary>
        /// Works in two passes: the first sorts each argument into delimited parameters (delimiter
        /// removed), file contents or plain arguments; the second splits each parameter at its
        /// first value delimiter character.
        /// </summary>
        public ArgParser(string[] args, string strArgDelimiter, string strValueDelimiter)
        {
            char[] argDlmtr = strArgDelimiter.ToCharArray();
            char[] valDlmtr = strValueDelimiter.ToCharArray();

            if (args.Length > 0)
            {
                List<string> parameters = new List<string>();

                // normale Parameter und evt-Dateien mit Parametern einlesen
                foreach (string arg in args)
                {
                    string strArg = arg;
                    // An "@" argument whose file does not exist is dropped and appears neither as
                    // a pair nor in SimpleArgs.
                    if (strArg.IndexOf(FILE_SPECIFIER) == 0)
                    {
                        string fileName = strArg.Substring(1);
                        if (File.Exists(fileName) == true)
                        {
                            ParseFile(fileName, argDlmtr, parameters);
                        }
                    }
                    else if (strArg.Trim().IndexOfAny(argDlmtr) == 0)
                    {
                        parameters.Add(strArg.Substring(1));
                    }
                    else
                    {
                        simpleArgs.Add(strArg);
                    }
                }

                // Variable-Wert-Paare erzeugen
                foreach (string parameter in parameters)
                {
                    string strParameter = parameter;
                    // A bare delimiter such as "-" leaves an empty parameter, which adds no pair.
                    if (strParameter.Length > 0)
                    {
                        int index = strParameter.IndexOfAny(valDlmtr);
                        string var = string.Empty;
                        string val = string.Empty;
                        // Only a delimiter after the first character splits: "level:3" gives level
                        // = "3", "x:" gives x = "", "flag" gives flag = "", and ":abc" stays whole
                        // as the variable.
                        if (index > 0)
                        {
                            var = strParameter.Substring(0, index);
                            if (index + 1 < strParameter.Length)
                            {
                                val = strParameter.Substring(index + 1);
                            }
                        }
                        else
                        {
                            var = strParameter;
                        }
                        _pairs.Add(var, val);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search with case-sensitive ordinal comparison, so "Out" does not find "out".
        /// </summary>
        public bool Exists(string variable)
        {
            foreach (VVPair pair in _pairs)
            {
                if (pair.Variable == variable) return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the whole file and splits it on '\n'; trimming each line also strips the '\r' of
        /// CRLF endings. Lines starting with a delimiter become parameters, and all other lines,
        /// empty ones and "@" lines included, go to SimpleArgs, so files are not expanded
        /// recursively.
        /// </summary>
        private void ParseFile(string fileName, char[] argDelimiter, List<string> parameters)
        {
            StreamReader sr = new StreamReader(fileName);
            string[] args = sr.ReadToEnd().Split('\n');
            sr.Close();

            foreach (string arg in args)
            {
                string strArg = arg.Trim();
                if (strArg.IndexOfAny(argDelimiter) == 0)
                {
                    parameters.Add(strArg.Substring(1));
                }
                else
                {
                    simpleArgs.Add(strArg);
                }
            }
        }

        /// <summary>
        /// Never returns null: an unknown variable yields a new pair with empty Variable and Value.
        /// </summary>
        public VVPair this[string variable]
        {
            get { return _pairs[variable]; }
        }

        public VVPair this[int index]
        {
            get { return _pairs[index]; }
        }

        /// <summary>
        /// Sets _pairs to null, so Exists and the indexers throw NullReferenceException after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            _pairs.Dispose();
            _pairs = null;
        }
    }

    public class VVPair : IDisposable
    {
        private string _variable = string.Empty;
        private string _value = string.Empty;

        internal VVPair()
        {
        }
        internal VVPair(string variable, string value)
            : this()
        {
            _variable = variable;
            _value = value;
        }

        public string Variable { get { return _variable; } }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public void Dispose()
        {
        }
    }

    internal class VVPairs : System.Collections.CollectionBase, IDisposable
    {
        internal VVPairs()
        {
        }

        /// <summary>
        /// A variable already present keeps its position and only gets the new value, so the last
        /// occurrence wins.
        /// </summary>
        public void Add(string variable, string value)
        {
            foreach (VVPair pair in this.List)
            {
                if (pair.Variable == variable)
                {
                    pair.Value = value;
                    return;
                }
            }

            VVPair newPair = new VVPair(variable, value);
            this.List.Add(newPair);
        }

        public VVPair this[string variable]
        {
            get
            {
                foreach (VVPair pair in this.List)
                {
                    if (pair.Variable == variable) return pair;
                }

                return new VVPair();
            }
        }

        public VVPair this[int index]
        {
            get { return (VVPair)this.List[index]; }
        }

        public void Dispose()
        {
            foreach (VVPair pair in this.List)
            {
                pair.Dispose();
            }
            this.List.Clear();
        }
    }
}
