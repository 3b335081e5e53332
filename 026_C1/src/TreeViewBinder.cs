/*
 * Abstract base for objects that fill a TreeViewAdapter's nodes from a data source. Bind stores
 * both and then calls the derived Initialize, while derived classes implement the loading and node
 * edits. Unbind clears the nodes and drops both references.
 */
using System.Collections;
using System.Reflection;
using C1.Win.TreeView;

#region ** TreeViewBinder

internal abstract class TreeViewBinder : TreeViewComponent
{
	#region ** fields & properties
	object _dataSource;
	TreeViewAdapter _treeModel;
	bool _suppressEvents;
	bool _isUpdating;

	protected bool SuppressEvents
	{
		get
		{
			return _suppressEvents;
		}
		set
		{
			_suppressEvents = value;
		}
	}

	public bool IsUpdating
	{
		get
		{
			return _isUpdating;
		}
		set
		{
			_isUpdating = value;
		}
	}

	protected object DataSource
	{
		get { return _dataSource; }
	}

	protected TreeViewAdapter TreeModel
	{
		get { return _treeModel; }
	}
	#endregion
	#region ** methods

	#region public methods
	public virtual void Bind(object dataSource, TreeViewAdapter treeModel)
	{
		_dataSource = dataSource;
		_treeModel = treeModel;
		// Initialize runs after both fields are set, so DataSource and TreeModel are already
		// available to it.
		Initialize();
	}
	public virtual void Unbind()
	{
		if (_treeModel != null)
		{
			// SuppressEvents is true only while Clear runs, so derived code can read it to tell
			// these removals apart.
			SuppressEvents = true;
			_treeModel.Nodes.Clear();
			SuppressEvents = false;
		}

		_treeModel = null;
		_dataSource = null;
	}
	public abstract void RefreshNode(C1TreeNode node);
	public abstract void SetNodeIndex(C1TreeNode parent, int index);
	public abstract void InsertNodeAfter(C1TreeNode node, C1TreeNode newParent);
	public abstract void AddNodes(C1TreeNode parent, C1TreeNode[] nodes);
	public abstract void MoveNode(C1TreeNode parent, int index, int newIndex);
	#endregion
	#region not public methods
	protected abstract void Initialize();
	protected abstract void LoadNodes(IEnumerable dataSource, C1TreeNodeCollection nodes);
	protected abstract object GetFieldValue(object obj, string member);

	protected PropertyInfo FindProperty(object obj, string propertyName)
	{
		if (obj == null)
			return null;
		// Returns null for a null object, or when the runtime type has no public property with
		// that name.
		return obj.GetType().GetProperty(propertyName);
	}
	protected TreeViewBinder()
	{
	}
	#endregion
	#endregion
}
#endregion
