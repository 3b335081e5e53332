/*
 * Turns a loosely written script into C# text through a fixed chain of regex replacements and then
 * a Roslyn pass. Steps run in this order: array declarations, remaining `Array(...)` expressions,
 * optional for-loop variable typing, `elseif`, untyped `catch`, and finally
 * FirstAssignmentVarInserter. Each step works on the text the previous one produced.
 * InferTypeFromValues supplies the element type for both array steps.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace evdania.Control.Core.ScriptEngine
{
	public class ScriptConverter
	{
		private static readonly Regex embeddedArrayPattern = new(
			@"\bArray\s*\((.*?)\)",
			RegexOptions.Multiline | RegexOptions.Singleline
		);

		private static readonly Regex forLoopPattern =
			new(@"for\s*\(\s*(?<var>\w+)\s*=");
		private static readonly Regex elseifPattern =
			new(@"\belseif\s*\(");
		private static readonly Regex catchPattern =
			new(@"catch\s*\(\s*(?<name>\w+)\s*\)");

		private static readonly Regex arrayWithNoVar = new(
			@"(?<indent>^\s*)(?<!var\s)(?<name>\w+)\s*=\s*Array\s*\((?<values>[\s\S]*?)\)\s*;",
			RegexOptions.Multiline);

		private static readonly Regex arrayWithVar = new(
			@"(?<indent>^\s*)var\s+(?<name>\w+)\s*=\s*Array\s*\((?<values>[\s\S]*?)\)\s*;",
			RegexOptions.Multiline);

		public static ScriptConversionResult Convert(string rawScript, bool convertForLoop)
		{
			var result = new ScriptConversionResult();

			// Blank input yields a result with one error and a null TransformedScript; no other
			// path adds errors.
			if (string.IsNullOrWhiteSpace(rawScript))
			{
				result.Errors.Add("Kein Skriptcode eingegeben.");
				return result;
			}

			// 1. Array-Zeilen vorformatieren (VORHER!)
			string preparedScript = ConvertSimpleArrayDeclarations(rawScript);

			// 2. Eingebettete Array-Ausdrücke: Array(...) → new T[] { ... }
			string embeddedConvertedScript = embeddedArrayPattern.Replace(preparedScript, match =>
			{
				// Example: `f(Array(1, 2.5))` becomes `f(new double[] { 1, 2.5 })`.
				string valuesInside = match.Groups[1].Value;
				string type = InferTypeFromValues(valuesInside);
				return $"new {type}[] {{ {valuesInside} }}";
			});

			// 3. For-Schleifen-Transformation (for (a = x; ...) → for (int a = x; ...))
			string transformed = embeddedConvertedScript;
			if (convertForLoop)
			{
				var sb = new StringBuilder();
				int lastIndex = 0;

				// Text between matches is copied unchanged, and each match is replaced by `for
				// (int name`. Copying resumes right after the name, so `=` and the rest of the
				// header stay. Example: `for (i = 0; i < 3; i++)` becomes `for (int i = 0; i < 3;
				// i++)`. `for (var i = 0; ...)` does not match because a second word comes before
				// `=`.
				foreach (Match match in forLoopPattern.Matches(transformed))
				{
					string varName = match.Groups["var"].Value;

					// Ersetze exakt das gematchte Variablenvorkommen
					string @var = $"int {varName}";
					int matchIndex = match.Index;
					int nameLength = match.Groups["var"].Length;

					// Text vor der Ersetzung
					sb.Append(transformed.Substring(lastIndex, matchIndex - lastIndex));

					// Ersetzter Teil mit ungefährlichem Format
					sb.Append("for (");
					sb.Append(@var);

					// Merke dir, wo wir weitermachen: nach dem Originalvarnamen
					lastIndex = match.Groups["var"].Index + nameLength;
				}

				// Restlichen Text anhängen
				sb.Append(transformed.Substring(lastIndex));

				transformed = sb.ToString();
			}


			// 4. ElseIf: elseif ( -> else if (
			transformed = elseifPattern.Replace(transformed, "else if (");

			// 5. Catch: catch (e) -> catch (Exception e)
			transformed = catchPattern.Replace(transformed, match =>
			{
				string name = match.Groups["name"].Value;
				return $"catch (Exception {name})";
			});

			// 6. VAR-Einfügung (NACH ALLEN ANDEREN ÄNDERUNGEN)
			transformed = FirstAssignmentVarInserter.InsertVarDeclarations(transformed);

			result.TransformedScript = transformed;
			return result;
		}

		public static string ConvertSimpleArrayDeclarations(string script)
		{
			// Both passes share this set, so only the first untyped assignment of a name gets
			// `var`. For example, `x = Array(1, 2);` becomes `var x = new int[] { 1, 2 };`, and a
			// later `x = Array(3);` gets no prefix.
			var declaredNames = new HashSet<string>();

			// Handle mit var
			script = arrayWithVar.Replace(script, match =>
			{
				string indent = match.Groups["indent"].Value;
				string identifier = match.Groups["name"].Value;
				string values = match.Groups["values"].Value;
				declaredNames.Add(identifier);

				string type = InferTypeFromValues(values);
				string csharp =
					$"{indent}var {identifier} = new {type}[] {{ {values.Trim()} }};";
				return csharp;
			});

			// Handle ohne var
			script = arrayWithNoVar.Replace(script, match =>
			{
				string indent = match.Groups["indent"].Value;
				string identifier = match.Groups["name"].Value;
				string values = match.Groups["values"].Value;

				string type = InferTypeFromValues(values);
				string varPrefix = declaredNames.Add(identifier) ? "var " : "";
				string csharp =
					$"{indent}{varPrefix}{identifier} = new {type}[] {{ {values.Trim()} }};";
				return csharp;
			});

			return script;
		}

		private static string InferTypeFromValues(string values)
		{
			// Empty input splits into one empty item, which fails every test and yields `object`.
			// Integers are tried before doubles, so `1, 2` gives int while `1, 2.5` gives double.
			// Strings need quotes at both ends of every item.
			var items = values.Split(',').Select(v => v.Trim()).ToList();

			if (items.All(x => int.TryParse(x, out _)))
				return "int";
			if (items.All(x => double.TryParse(x, out _)))
				return "double";
			if (items.All(x => x.StartsWith("\"") && x.EndsWith("\"")))
				return "string";

			// Fallback
			return "object";
		}

	}
}
