/*
 * Rewrites a C# script so that the first plain assignment to each bare name becomes a `var`
 * declaration. The text is parsed with Roslyn, a rewriter walks the tree in document order, and
 * the rewritten tree is printed back. The rewriter keeps one set of names for the whole script,
 * ignoring scope. Both existing local declarations and the assignments it converts fill that set,
 * so later assignments to a known name stay unchanged.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System.Collections.Generic;
using System.Linq;

namespace evdania.Control.Core.ScriptEngine
{
    public static class FirstAssignmentVarInserter
    {
        public static string InsertVarDeclarations(string script)
        {
            var tree = CSharpSyntaxTree.ParseText(script);
            var root = tree.GetRoot();
            // A new rewriter per call keeps names seen in one script out of the next.
            var rewriter = new VarRewriter();
            var newRoot = rewriter.Visit(root);
            return newRoot.ToFullString();
        }

        private class VarRewriter : CSharpSyntaxRewriter
        {
            private readonly HashSet<string> declaredVariables = new();

            /// <summary>
            /// Only `name = value;` statements qualify. Compound assignments such as `a += 1`,
            /// member or index targets, and for-loop initializers (which are not expression
            /// statements) pass through unchanged. Example: `a = 1; a = 2;` becomes `var a = 1; a =
            /// 2;`.
            /// </summary>
            public override Microsoft.CodeAnalysis.SyntaxNode? VisitExpressionStatement(ExpressionStatementSyntax node)
            {
                // Prüfe, ob ein einfaches Assignment (`a = ...`)
                if (node.Expression is AssignmentExpressionSyntax assignment &&
                    assignment.IsKind(SyntaxKind.SimpleAssignmentExpression) &&
                    assignment.Left is IdentifierNameSyntax identifier)
                {
                    string varName = identifier.Identifier.Text;

                    if (!declaredVariables.Contains(varName))
                    {
                        // The new declaration is returned directly, so the right-hand side is not
                        // visited further.
                        declaredVariables.Add(varName);

                        // Statt `a = ...` → `var a = ...;`
                        return SyntaxFactory.LocalDeclarationStatement(
                                   SyntaxFactory.VariableDeclaration(
                                       SyntaxFactory.IdentifierName("var"))
                                   .WithVariables(
                                       SyntaxFactory.SingletonSeparatedList(
                                           SyntaxFactory.VariableDeclarator(varName)
                                           .WithInitializer(
                                               SyntaxFactory.EqualsValueClause(assignment.Right)))))
                               .WithLeadingTrivia(node.GetLeadingTrivia())
                               .WithTrailingTrivia(node.GetTrailingTrivia())
                               .NormalizeWhitespace();
                    }
                }

                return base.VisitExpressionStatement(node);
            }

            /// <summary>
            /// Every name declared here, including each one in `var a = 1, b = 2;`, is recorded, so
            /// a later `a = ...` is not turned into a second declaration.
            /// </summary>
            public override Microsoft.CodeAnalysis.SyntaxNode VisitLocalDeclarationStatement(LocalDeclarationStatementSyntax node)
            {
                // Wenn das Skript schon `var a = ...` hat, MERKEN
                foreach (var variable in node.Declaration.Variables)
                {
                    declaredVariables.Add(variable.Identifier.Text);
                }

                return base.VisitLocalDeclarationStatement(node);
            }
        }
    }
}
