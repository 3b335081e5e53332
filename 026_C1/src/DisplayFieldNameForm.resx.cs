/*
 * Cell content for the Actions column of the DisplayFieldName chain: a centered row of 16-pixel
 * delete, up and down buttons that move or remove the row's node. Each move assumes every
 * collection in the chain holds a single node. Layout hides any button whose move would lack the
 * nodes it needs.
 */
using System.Drawing;
using System.Resources;
using C1.Framework;
using C1.Win.TreeView;

internal class NodeActionsPresenter : CustomContentPresenter
{
	ButtonElement btnDelete, btnUp, btnDown;

	public NodeActionsPresenter()
	{
		RowPanel rp;
		rp = new RowPanel();
		rp.Style = new C1.Framework.Style();
		rp.Style.VerticalAlignment = C1.Framework.Alignment.MiddleCenter;
		
		ResourceManager resources = new ResourceManager(typeof(C1.Win.TreeView.Design.DisplayFieldNameForm));			
		
		btnDelete = new ButtonElement();
		btnDelete.Width = 16;
		btnDelete.Height = 16;
		btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
		btnDelete.Image = (Image)resources.GetObject("delete.Image");
		rp.Children.Add(btnDelete);

		btnUp = new ButtonElement();
		btnUp.Width = 16;
		btnUp.Height = 16;
		btnUp.Click += new System.EventHandler(this.btnUp_Click);
		btnUp.Image = (Image)resources.GetObject("up.Image");
		rp.Children.Add(btnUp);

		btnDown = new ButtonElement();
		btnDown.Width = 16;
		btnDown.Height = 16;
		btnDown.Click += new System.EventHandler(this.btnDown_Click);
		btnDown.Image = (Image)resources.GetObject("down.Image");
		rp.Children.Add(btnDown);

		this.Child = rp;
		ShowFocusRectangle = false;
	}

	/// <summary>
	/// Swaps this node with its first child: P &gt; C &gt; G becomes C &gt; P &gt; G, with C in P's
	/// old collection. Adding before removing leaves C as that collection's only node.
	/// </summary>
	private void btnDown_Click(object sender, System.EventArgs e)
	{			
		C1TreeNodeCollection coll = this.Node.ParentCollection;
		C1TreeNode parent = this.Node;
		C1TreeNode child = this.Node.Nodes[0];
		C1TreeNode grandChild = child.Nodes[0];
		parent.Nodes.Remove(child);
		coll.Add(child);
		child.Nodes.Remove(grandChild);
		parent.Nodes.Add(grandChild);
		coll.Remove(parent);
		child.Nodes.Add(parent);

	}

	/// <summary>
	/// Swaps this node with its parent: P &gt; C &gt; G becomes C &gt; P &gt; G. This needs a
	/// parent and a child, which Layout ensures by showing Up only below the root on non-leaf rows.
	/// </summary>
	private void btnUp_Click(object sender, System.EventArgs e)
	{
		C1TreeNodeCollection coll = this.Node.ParentCollection.Parent.ParentCollection;
		C1TreeNode parent = this.Node.ParentCollection.Parent;
		C1TreeNode child = this.Node;
		C1TreeNode grandChild = child.Nodes[0];

		parent.Nodes.Remove(child);
		coll.Add(child);
		coll.Remove(parent);
		child.Nodes.Add(parent);
		child.Nodes.Remove(grandChild);
		parent.Nodes.Add(grandChild);

	}

	private void btnDelete_Click(object sender, System.EventArgs e)
	{		
		if (System.Windows.Forms.MessageBox.Show(C1.Win.TreeView.Localization.DesignStrings.RemoveFieldDialogText, C1.Win.TreeView.Localization.DesignStrings.RemoveFieldDialogCaption, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
		{
			//value for this node equals value of parent node
			C1TreeNodeCollection coll = this.Node.ParentCollection;
			// Detaches this node with the levels below it, then closes the chain with a new leaf
			// copying the parent's value, or an empty node at the root. Example: A > B > C >
			// C(leaf), deleting B, leaves A > A(leaf).
			coll.Remove(Node);
			if (coll.Parent != null)
			{
				coll.Add(coll.Parent.GetValue(0));
			}
			else
			{
				coll.Add( string.Empty );
			}
		}
	}

	public override string ToolTipText
	{
		get 
		{
			return string.Empty;
		}
	}

	public override void SetFormat(string format)
	{
	}

	public override void SetStyle(TreeNodeCellStyles styles)
	{			
	}

	/// <summary>
	/// These overrides do nothing; the buttons are set up only in the constructor and in Layout.
	/// </summary>
	public override void SetValue(object value)
	{
	}

	public override void Layout(System.Drawing.Graphics g)
	{
		// Leaf rows, the grayed copy, get no buttons; Down needs a real node below, meaning a
		// child that itself has children.
		this.Child.Visible = Node != null && Node.HasChildren;
		btnUp.Visible = Node != null && Node.Level != 0;
		btnDown.Visible = Node != null && Node.HasChildren && Node.Nodes[0].HasChildren;
		base.Layout (g);
	}

}
