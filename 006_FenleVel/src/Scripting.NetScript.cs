/*
 * Replaces tags in text with their evaluated values and runs tag scripts against a document
 * context. TagParserBase scans text for the document's open and close delimiters and escape
 * string, handles nesting and escapes, and sends each tag's text through TryResolveTag.
 * TryResolveTag skips tags that IsTagTracked reports, and otherwise calls the derived
 * TryEvaluateTag. ExpressionEvaluator looks tags up among system tags, then user tags, then by the
 * context's runtime type. TrackTagUsage records a script per context group and warns once; that
 * script is then skipped in the same group until Reset clears the record.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection.Emit;
using C1.FenleVel;
using C1.FenleVel.Localization;
using C1.FenleVel.Scripting;
using C1.FenleVel.Scripting.NetScript;
using System.Linq.Expressions;
using C1.FenleVel.DataBinding;

#region ExpressionEvaluator
/// <summary>
/// Evaluates tags and script expressions in document contexts. <seealso cref="IScriptContext"/>.
/// </summary>
internal class ExpressionEvaluator : TagParserBase
{
    /// <summary>
    /// Maps a context key produced by GetObject to the script texts already recorded for it; only
    /// the inner keys matter, and every value is null.
    /// </summary>
    private Dictionary<object, Dictionary<string, object>> _currentScripts;

    // scripting language
    internal static List<string> AggregateNames;
    /// <summary>
    /// Holds each distinct character of the aggregate names once, in first-seen order, and is built
    /// once by the static constructor.
    /// </summary>
    internal static string AggregateCharSet;

    static ExpressionEvaluator()
    {
        AggregateNames = new List<string>();
        AggregateNames.Add("Sum");
        AggregateNames.Add("Avg");
        AggregateNames.Add("Count");
        AggregateNames.Add("Min");
        AggregateNames.Add("Max");
        AggregateNames.Add("CountDistinct");
        AggregateNames.Add("First");
        AggregateNames.Add("Last");
        AggregateNames.Add("Var");
        AggregateNames.Add("VarP");
        AggregateNames.Add("StDev");
        AggregateNames.Add("StDevP");
        AggregateNames.Add("Previous");

        // Case-sensitive de-duplication: after Sum, Avg and Count the set reads SumAvgCont,
        // because the u of Count is already present.
        AggregateCharSet = "";
        foreach (string word in AggregateNames)
        {
            for (int i = 0; i < word.Length; i++)
            {
                char c = word[i];
                if (AggregateCharSet.IndexOf(c) < 0)
                {
                    AggregateCharSet += c;
                }
            }
        }
    }

    /// <summary>
    /// Collapses render objects, render fragments and paragraph contexts to the one key
    /// typeof(RenderObject), so a script recorded from any of them counts as recorded for all of
    /// them; any other context is its own key.
    /// </summary>
    private object GetObject(IScriptContext context)
    {
        if (context is RenderObject || context is RenderFragment || context is ParagraphObject.ParagraphContext)
            return typeof(RenderObject);
        return context;
    }

    /// <summary>
    /// Creates the tracking dictionary on first use, records the script under the context's group
    /// and issues the invalid-expression warning only the first time that script is recorded for
    /// that group.
    /// </summary>
    internal void TrackTagUsage(string script, IScriptContext context, string info)
    {
        if (_currentScripts == null)
            _currentScripts = new Dictionary<object, Dictionary<string, object>>();

        object obj = GetObject(context);

        Dictionary<string, object> scripts;
        if (!_currentScripts.TryGetValue(obj, out scripts))
        {
            scripts = new Dictionary<string, object>();
            _currentScripts.Add(obj, scripts);
        }

        if (!scripts.ContainsKey(script))
        {
            scripts.Add(script, null);
            // The location is null when the context does not implement IDocumentLocation.
            WarnInvalidExpression(context.Document, context as IDocumentLocation, script, info);
        }
    }

    /// <summary>
    /// Clearing the records lets scripts reported earlier be evaluated, and warned about, again.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        if (_currentScripts != null)
            _currentScripts.Clear();
    }

    /// <summary>
    /// True only when this exact script text was recorded for the context's group; TryResolveTag
    /// and RunTagScript then skip it.
    /// </summary>
    protected override bool IsTagTracked(string scriptExpression, IScriptContext outContext)
    {
        if (_currentScripts != null && _currentScripts.Count > 0)
        {
            Dictionary<string, object> scripts;
            return _currentScripts.TryGetValue(GetObject(outContext), out scripts) && scripts.ContainsKey(scriptExpression);
        }

        return false;
    }

    protected override bool TryEvaluateTag(string scriptText, IScriptContext context, out object parsedValue, out AccessFlags flags)
    {
        // System tags are looked up before user tags, so a user tag named like a system tag is
        // never reached here.
        TagBase tag = context.Document.SystemTags[scriptText];
        if (tag == null)
            tag = context.Document.Tags[scriptText];
        if (tag != null)
            return tag.GetValue(context, out parsedValue, out flags);

        // A paragraph context is swapped for its owning render object, so paragraph text resolves
        // against that object's expressions.
        ParagraphObject.ParagraphContext paraContext = context as ParagraphObject.ParagraphContext;
        if (paraContext != null)
            context = paraContext.RenderObj;
        // The type checks run in this fixed order and the first match wins; a context matching
        // none yields false, a null value and AccessFlags.None.
        RenderObject renderObject = context as RenderObject;
        if (renderObject != null)
            return RenderObjectExpression.Instance.GetValue(this, scriptText, renderObject, out parsedValue, out flags);
        RenderFragment renderFragment = context as RenderFragment;
        if (renderFragment != null)
            return RenderFragmentExpression.Instance.GetValue(this, scriptText, renderFragment, out parsedValue, out flags);
        C1DataBinding db = context as C1DataBinding;
        if (db != null)
            return DataBindingExpression.Instance.GetValue(this, scriptText, db, out parsedValue, out flags);
        IDBDataHandler idb = context as IDBDataHandler;
        if (idb != null)
            return DataSetFieldExpression.Instance.GetValue(this, scriptText, idb, out parsedValue, out flags);
        C1PrintDocument doc = context as C1PrintDocument;
        if (doc != null)
            return DocumentExpression.Instance.GetValue(this, scriptText, doc, out parsedValue, out flags);
        TableVector tableVector = context as TableVector;
        if (tableVector != null)
            return TableVectorExpression.Instance.GetValue(this, scriptText, tableVector, out parsedValue, out flags);
        TableCell tableCell = context as TableCell;
        if (tableCell != null)
            return TableCellExpression.Instance.GetValue(this, scriptText, tableCell, out parsedValue, out flags);
        TableVectorGroup tcGroup = context as TableVectorGroup;
        if (tcGroup != null)
            return TableVectorGroupExpression.Instance.GetValue(this, scriptText, tcGroup, out parsedValue, out flags);
        UserCellGroup cellGroup = context as UserCellGroup;
        if (cellGroup != null)
            return UserCellGroupExpression.Instance.GetValue(this, scriptText, cellGroup, out parsedValue, out flags);
        parsedValue = null;
        flags = AccessFlags.None;
        return false;
    }

    /// <summary>
    /// Only documents, render objects and render fragments run scripts; for any other context the
    /// call does nothing.
    /// </summary>
    protected override void ExecuteScript(string scriptExpression, IScriptContext context)
    {
        C1PrintDocument doc = context as C1PrintDocument;
        if (doc != null)
        {
            DocumentScript.Instance.FinishDocScript(this, scriptExpression, doc);
            return;
        }
        RenderObject renderObj = context as RenderObject;
        if (renderObj != null)
        {
            RenderObjectScript.Instance.FinishRenderObjScript(this, scriptExpression, renderObj);
            return;
        }
        RenderFragment renderFragment = context as RenderFragment;
        if (renderFragment != null)
        {
            RenderFragmentScript.Instance.FinishRenderFragmentScript(this, scriptExpression, renderFragment);
            return;
        }
    }
}
#endregion

#region TagParserBase
/// <summary>
/// Base class that replaces tags in text with their evaluated values.
/// </summary>
internal abstract class TagParserBase
{
    private IScriptContext _scriptContext;

    protected abstract bool TryEvaluateTag(string tagText, IScriptContext context, out object value, out AccessFlags flags);

    protected abstract void ExecuteScript(string scriptText, IScriptContext context);

    /// <summary>
    /// The expression and info are formatted into the localized message, and the warning is added
    /// only when the document's AddWarningsWhenErrorInScript is set.
    /// </summary>
    protected internal void WarnInvalidExpression(C1PrintDocument document, IDocumentLocation location, string expression, string info)
    {
        if (!document.AddWarningsWhenErrorInScript)
            return;
        document.AddWarning(GenerateErrorEnum.Scripting, location, string.Format(Strings.Script.Errors.InvalidExpression2, expression, info));
    }

    /// <summary>
    /// The base parser records nothing, so every tag reaches TryEvaluateTag unless a derived class
    /// overrides this.
    /// </summary>
    protected virtual bool IsTagTracked(string tagText, IScriptContext context)
    {
        return false;
    }

    internal IScriptContext ScriptContext
    {
        get { return _scriptContext; }
        set { _scriptContext = value; }
    }

    public virtual void Initialize(C1PrintDocument document)
    {
    }

    public virtual void Reset()
    {
    }

    /// <summary>
    /// Null or empty text and recorded tags fail at once with a null value and AccessFlags.None,
    /// without evaluation.
    /// </summary>
    public bool TryResolveTag(string tagText, IScriptContext context, out object value, out AccessFlags flags)
    {
        if (string.IsNullOrEmpty(tagText) || IsTagTracked(tagText, context))
        {
            value = null;
            flags = AccessFlags.None;
            return false;
        }
        return TryEvaluateTag(tagText, context, out value, out flags);
    }

    /// <summary>
    /// Ordinal, case-sensitive comparison of token against text from position on; a token that
    /// would run past the end never matches.
    /// </summary>
    private bool MatchesAt(string text, string token, int position)
    {
        if (position + token.Length > text.Length)
            return false;
        for (int i = 0; i < token.Length; i++)
        {
            if (text[position + i] != token[i])
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns only the text and drops the flags, the tag presence and whether all tags resolved.
    /// </summary>
    public string EvaluateText(string text, IScriptContext context, bool showPlaceholders)
    {
        string result;
        AccessFlags flags;
        bool hasTags;
        EvaluateTextWithFlags(text, context, showPlaceholders, out result, out flags, out hasTags);
        return result;
    }

    /// <summary>
    /// Copies text into a builder, replacing each closed tag by its value; returns true only if
    /// every tag resolved, ORs all tag flags into flags and sets hasTags once any closed tag is
    /// seen.
    /// </summary>
    public bool EvaluateTextWithFlags(string text, IScriptContext context, bool showPlaceholders, out string result, out AccessFlags flags, out bool hasTags)
    {
        flags = AccessFlags.None;
        hasTags = false;
        C1PrintDocument document = context.Document;
        // Delimiters and escape come from the document, so context and context.Document must be
        // non-null.
        string openParen = document.TagOpenParen;
        string closeParen = document.TagCloseParen;
        string escape = document.TagEscapeString;
        bool allResolved = true;
        int pos = 0;
        StringBuilder sb = new StringBuilder(text.Length);
        while (pos < text.Length)
        {
            if (MatchesAt(text, openParen, pos))
            {
                pos += openParen.Length;
                int tagStart = pos;
                // depth counts nested open delimiters so that only the matching close ends the
                // tag; with [ and ], the text [a[b]c] yields the tag text a[b]c.
                int depth = 0;
                bool closed = false;
                while (pos < text.Length)
                {
                    // When the open and close delimiters are equal, nesting cannot be detected, so
                    // the next delimiter closes the tag.
                    if (openParen != closeParen && MatchesAt(text, openParen, pos))
                    {
                        pos += openParen.Length;
                        depth++;
                    }
                    else if (MatchesAt(text, closeParen, pos))
                    {
                        pos += closeParen.Length;
                        if (depth > 0)
                        {
                            depth--;
                            continue;
                        }
                        hasTags = true;
                        // pos is already past the close delimiter, so its length is subtracted to
                        // keep only the inner text.
                        string tagText = text.Substring(tagStart, pos - tagStart - closeParen.Length);
                        object value;
                        AccessFlags tagFlags;
                        if (TryResolveTag(tagText, context, out value, out tagFlags))
                        {
                            sb.Append(value == null ? string.Empty : value.ToString());
                        }
                        else
                        {
                            allResolved = false;
                            // With placeholders on, a not-ready tag shows its value text, or ???
                            // when the value is null; otherwise the whole tag, delimiters
                            // included, is copied unchanged.
                            if (showPlaceholders && (tagFlags & AccessFlags.NotReady) != 0)
                                sb.Append(value == null ? "???" : value.ToString());
                            else
                                sb.Append(text, tagStart - openParen.Length, pos - tagStart + openParen.Length);
                        }
                        // Flags from failed tags are merged too.
                        flags |= tagFlags;
                        closed = true;
                        break;
                    }
                    else
                    {
                        pos++;
                    }
                }
                // An unterminated tag is copied as is from its open delimiter to the end of the
                // text and does not set hasTags.
                if (!closed)
                    sb.Append(text, tagStart - openParen.Length, pos - tagStart + openParen.Length);
            }
            else if (MatchesAt(text, escape, pos))
            {
                // An escape before an open, a close or another escape emits that sequence as plain
                // text and consumes both; with escape \ the text \[x] yields [x] and no tag. An
                // escape before anything else is kept.
                int next = pos + escape.Length;
                if (MatchesAt(text, openParen, next))
                {
                    sb.Append(openParen);
                    pos = next + openParen.Length;
                }
                else if (MatchesAt(text, closeParen, next))
                {
                    sb.Append(closeParen);
                    pos = next + closeParen.Length;
                }
                else if (MatchesAt(text, escape, next))
                {
                    sb.Append(escape);
                    pos = next + escape.Length;
                }
                else
                {
                    sb.Append(escape);
                    pos = next;
                }
            }
            else
            {
                // A close delimiter outside a tag also falls here and is copied as ordinary text.
                sb.Append(text[pos]);
                pos++;
            }
        }
        result = sb.ToString();
        // Any failed tag makes this false, even when a placeholder was written for it.
        return allResolved;
    }

    /// <summary>
    /// Skips null or empty scripts and scripts recorded for the context's group; everything else
    /// goes to the derived ExecuteScript.
    /// </summary>
    public void RunTagScript(string scriptText, IScriptContext context)
    {
        if (string.IsNullOrEmpty(scriptText) || IsTagTracked(scriptText, context))
            return;
        ExecuteScript(scriptText, context);
    }

    internal class ExpressionException : Exception
    {
    }

    internal class TagParseException : Exception
    {
    }

    internal class EvaluationException : Exception
    {
    }
}
#endregion
