using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.CodeDom;

namespace C1.Win.TreeView.Design
{
	/// <summary>
	/// C1Node serializer
	/// </summary>
	/// <exclude/>
	internal class C1TreeNodeSerializer : CodeDomSerializer
	{
		/// <summary>
		/// Serializer
		/// </summary>
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			// default serializer
			object data = base.Serialize(manager, value);
			// The default statements are kept, and a SetValue call carrying the node's value is
			// appended to them.
			if (data != null)
			{
				// expecting an CodeStatementCollection as a default datatype
				CodeStatementCollection stmts = data as CodeStatementCollection;
				// get our serialized expression
				CodeExpression exp = base.SerializeToExpression(manager, value);
				if (exp != null)
				{
					// serialize row value
					C1TreeNode row = value as C1TreeNode;
					// Nodes whose value is null get no SetValue statement.
					if (row != null && row.GetValue() != null)
					{
						//serialize the Value property
						CodeMethodInvokeExpression rslt = new CodeMethodInvokeExpression(
							new CodeMethodReferenceExpression(
							exp, "SetValue"),
							new CodeExpression[] { new CodePrimitiveExpression(row.GetValue()) }
							);

						stmts.Add(rslt);
					}
				}
			}
			return data;

		}
	}
}
