/*
 * Option enums for the expression evaluator: which inline namespaces are allowed, and what a
 * script without a return keyword yields.
 */
namespace CodingSeb.ExpressionEvaluator
{
    public enum InlineNamespacesEvaluationRule
    {
        AllowAll = 0,
        AllowOnlyInlineNamespacesList = 1,
        BlockOnlyInlineNamespacesList = 2,
        BlockAll = 3,
    }

    public enum OptionOnNoReturnKeywordFoundInScriptAction
    {
        ReturnAutomaticallyLastEvaluatedExpression = 0,
        ReturnNull = 1,
        ThrowSyntaxException = 2,
    }
}
