/*
 * Compiles a user script into an in-memory assembly with Roslyn and runs it. WrapScript puts the
 * code inside the Run method of a generated class Scripte. It also declares a local variable for
 * each element name the code mentions. CompileCodeAsync compiles that text against a filtered set
 * of runtime assemblies plus this assembly, and maps diagnostic positions back to user-code lines.
 * Evaluate compiles on the first call, or on every call when the host is simple, and keeps the
 * resulting assembly. It then runs Run through reflection with the ControlEnvironment and the
 * element dictionary, while console output is captured for GetOutput.
 */
using evdania.Control.Core.Interfaces;
using evdania.Control.Core.Model;
using evdania.Control.Core.ScriptEngine.Wrapper;

using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Emit;

using System.Reflection;

namespace evdania.Control.Core.ScriptEngine
{
    public class CSharpHost : IExpressionHost
    {
        private ControlEnvironment _environment;
        private ControlParameter _controlParameter;
        /// <summary>
        /// Maps each element name to its wrapper and is built once in the constructor. It is passed
        /// to every Run call, and its keys decide which locals WrapScript declares.
        /// </summary>
        private readonly Dictionary<string, ElementWrapper> variablen;
        private readonly bool _withReturn;
        private readonly bool _simple;

        /// <summary>
        /// The compiled script, reused by later Evaluate calls unless _simple is set.
        /// </summary>
        private Assembly? _assembly;

        /// <summary>
        /// Each compilation clears this list and then refills it with every diagnostic, warnings
        /// included. GetErrorMessages returns this same list instance.
        /// </summary>
        private List<ErrorMessage> _errorMessages = [];
        private string _output = string.Empty;

        public CSharpHost(ControlParameter controlpar, bool withreturn, bool simple = false)
        {
            _controlParameter = controlpar;
            _withReturn = withreturn;
            _environment = new ControlEnvironment(controlpar);
            _simple = simple;

            variablen = [];
            foreach (Element element in _controlParameter.Regelinterpreter.ElementListe)
            {
                // When several elements share a name, the first one is kept.
                if (!variablen.ContainsKey(element.Name))
                {
                    variablen.Add(element.Name, new ElementWrapper(element));
                }
            }
        }

        /// <summary>
        /// Line is 1-based and counted within the user code. Column is the 1-based character
        /// position in the wrapped line.
        /// </summary>
        public class ErrorMessage(string severity, string message, int line, int column)
        {
            public string Severity { get; set; } = severity;
            public int Line { get; set; } = line;
            public int Column { get; set; } = column;
            public string Message { get; set; }= message;
        }

        public List<ErrorMessage> GetErrorMessages()
        {
            return _errorMessages;
        }

        public object Evaluate(string script)
        {
            // Without _simple, the script passed on later calls is not compiled and the first
            // compiled assembly runs again. With _simple, every call recompiles the given script.
            if ((_assembly == null) || _simple)
            {
                // Compilation errors throw from here, after their messages have been stored in
                // _errorMessages.
                _assembly = CompileCodeAsync(script, variablen, _withReturn, _errorMessages).GetAwaiter().GetResult();
            }

            if (_assembly != null)
            {
                return EvaluateAsync().GetAwaiter().GetResult();
            }
            return null;
        }

        public void Evaluate(BerechnetesElementFormel formel)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the generated source that CompileCodeAsync would compile for this script; the
        /// header line count is discarded.
        /// </summary>
        public string GetFullScript(string script)
        {
            int d;
            return WrapScript(script, variablen.Keys, _withReturn, out d);
        }

        private static string WrapScript(string userCode, IEnumerable<string> variableNames, bool withReturn, out int anzahl)
        {
            // Only identifiers that appear in the user code get a local declaration, so unused
            // elements add no lines to the template.
            var usedNames = ExtractUsedVariableNames(userCode);

            // Names starting with '~' are skipped because '~' cannot appear in a C# identifier.
            var relevantVars = variableNames
                .Where(name => usedNames.Contains(name) && !name.StartsWith("~"))
                .ToList();

            anzahl = 14 + Math.Max(1, relevantVars.Count());

            var declarations = string.Join("\r\n", relevantVars.Select(name =>
                $"        var {name} = vars[\"{name}\"];"));

            // With a return value, the user code must return an object on every path or
            // compilation fails.
            var returnType = withReturn ? "object " : "void";

            return $@"
using System;
using evdania.Control.Core.ScriptEngine.Wrapper;
using System.Collections.Generic;
using static System.Math;
using static evdania.Control.Core.ScriptEngine.ScriptMathExtensions;

public class Scripte
{{
    public {returnType} Run(evdania.Control.Core.ScriptEngine.CSharpHost.ControlEnvironment _Environment, Dictionary<string, ElementWrapper> vars)
    {{
{declarations}

        // Benutzer-Scripte
        {userCode}
    }}
}}";
        }

        /// <summary>
        /// Parses the user code on its own and collects every simple identifier, which can include
        /// names that are not elements. WrapScript intersects this set with the element names.
        /// </summary>
        private static HashSet<string> ExtractUsedVariableNames(string code)
        {
            var tree = CSharpSyntaxTree.ParseText(code);
            var root = tree.GetRoot();

            return new HashSet<string>(
                root.DescendantNodes()
                    .OfType<IdentifierNameSyntax>()
                    .Select(id => id.Identifier.Text)
            );
        }

        private async Task<object?> EvaluateAsync()
        {
            if (_assembly != null)
            {
                _output = string.Empty;
                object? result;
                // Console.Out is redirected while Run executes, so anything the script writes with
                // Console goes into the capture.
                using (ConsoleCapture capture = new())
                {
                    _Output.Clear();
                    result = ExecuteMethod(_assembly, "Scripte", "Run", _environment, variablen);
                    // After Run, the captured console text is appended to _Output and the combined
                    // text is stored for GetOutput.
                    _Output.Write(capture.GetOutput());
                    _output = _Output.Get();
                }

                return result;
            }
            return null;
        }

        private static async Task<Assembly?> CompileCodeAsync(string code, Dictionary<string, ElementWrapper> variablen, bool withReturn, List<ErrorMessage> errorMessages)
        {
            errorMessages.Clear();

            int wrapCount;
            string wrapped = WrapScript(code, variablen.Keys, withReturn, out wrapCount);
            // Counts the user-code lines: total lines minus the header and the two closing-brace
            // lines. For three user lines and no variables the wrapped text has 14 + 3 + 2 = 19
            // lines, and 19 - 15 - 1 = 3.
            int userCodeLength = wrapped.Split('\n').Length - wrapCount - 1;
            SyntaxTree syntaxTree = CSharpSyntaxTree.ParseText(wrapped);

            // Finde alle .NET Referenzen
            var trustedPath = (string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")!;
            // TRUSTED_PLATFORM_ASSEMBLIES holds the full paths of the runtime's assemblies,
            // separated by the platform path separator. Only paths containing one of the listed
            // names are referenced.
            var references = trustedPath
                .Split(Path.PathSeparator)
                .Where(path =>
                    path.Contains("System.Runtime") ||
                    path.Contains("System.Private.CoreLib") ||
                    path.Contains("netstandard") ||
                    path.Contains("System.Console") ||
                    path.Contains("System.Linq") ||
                    path.Contains("System.Collections") ||
                    path.Contains("System.Private.Uri") ||
                    path.Contains("mscorlib") ||
                    path.Contains("System.Private.Xml") ||
                    path.Contains("System.ObjectModel"))
                .Select(path => MetadataReference.CreateFromFile(path))
                .ToList();

            // Füge die eigene Assembly hinzu
            PortableExecutableReference evdaniaReference = MetadataReference.CreateFromFile(typeof(CSharpHost).Assembly.Location);
            // Referencing this assembly lets the script use ElementWrapper,
            // CSharpHost.ControlEnvironment and ScriptMathExtensions, which the template names.
            references.Add(evdaniaReference);

            // Compilation erstellen
            CSharpCompilation compilation = CSharpCompilation.Create("DynamicAssembly")
                .WithOptions(new CSharpCompilationOptions(
                    OutputKind.DynamicallyLinkedLibrary))
                    .AddSyntaxTrees(syntaxTree)
                    .AddReferences(references);

            // Code kompilieren und als Stream ausgeben
            using (MemoryStream ms = new())
            {
                EmitResult result = compilation.Emit(ms);

                if (!result.Success)
                {
                    int errors = 0;

                    // Every diagnostic is recorded, warnings too, but only errors count toward the
                    // exception.
                    foreach (var v in result.Diagnostics.ToList())
                    {
                        if (v.Severity == DiagnosticSeverity.Error)
                        {
                            ++errors;
                        }

                        var ls = v.Location.GetLineSpan();

                        // Converts the 0-based wrapped line to a 1-based user line, using the
                        // header count from WrapScript.
                        var line = ls.StartLinePosition.Line + 2 - wrapCount;
                        // Positions after the user code, in the closing braces, are reported on
                        // the last user line.
                        if (line > userCodeLength)
                        {
                            line = userCodeLength;
                        }
                        var col = ls.StartLinePosition.Character + 1;
                        ErrorMessage error = new ErrorMessage(v.Severity.ToString(), v.GetMessage(), line, col);
                        errorMessages.Add(error);
                    }

                    if (errors > 0)
                    {
                        throw new Exception($"Compilation failed with {errors} errors.");
                    }
                }

                ms.Seek(0, SeekOrigin.Begin);

                // Loads the emitted image from its bytes, so each recompilation loads one more
                // assembly.
                return Assembly.Load(ms.ToArray());
            }
        }

        /// <summary>
        /// Returns null when the type or method is missing. Otherwise it creates a fresh instance
        /// on each call and passes the environment and the element dictionary as Run's two
        /// arguments. An exception thrown inside Run arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static object? ExecuteMethod(Assembly assembly, string typeName, string methodName, object context, Dictionary<string, ElementWrapper> elementWrappers)
        {
            var type = assembly.GetType(typeName);
            if (type == null)
            {
                return null;
            }

            var instance = Activator.CreateInstance(type);

            var method = type.GetMethod(methodName);
            return method?.Invoke(instance, [context, elementWrappers]);
        }

        /// <summary>
        /// Exposed to the script as the _Environment parameter of Run. Each property reads the
        /// ControlParameter when accessed, so a cached assembly still sees the current step and
        /// time.
        /// </summary>
        public class ControlEnvironment
        {
            private readonly ControlParameter _controlParameter;

            public ControlEnvironment(ControlParameter controlParameter)
            {
                _controlParameter = controlParameter;
            }

            public int Step => _controlParameter.Regelinterpreter.Step;

            public bool IsSimulation => _controlParameter.IsSimulation;

            public DateTime CurrentTime => _controlParameter.Regelinterpreter.AktuellerZeitpunkt;

            public override string ToString()
            {
                return string.Format("IsSimulation={0}  CurrentTime={1} Step={2}", IsSimulation, CurrentTime, Step);
            }
        }

        public object? Variable(string name)
        {
            return null;
        }

        public List<KeyValuePair<string, string>> GetVariables()
        {
            return [];
        }

        /// <summary>
        /// Returns the text captured during the most recent run; it is empty before the first run.
        /// </summary>
        public string GetOutput()
        {
            return _output;
        }
    }
}
