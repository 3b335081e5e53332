using System;
using C1.Win.TreeView;

abstract class NodeSearchBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeSearchBase"/> class.
    /// </summary>
    /// <param name="model">The tree model to search in.</param>
    public NodeSearchBase(TreeViewAdapter model)
    {
        TreeModel = model;
    }

    private ComparisonType searchMethod = ComparisonType.StartsWith;
    private StringComparison searchStringComparison = StringComparison.CurrentCultureIgnoreCase;

    protected TreeViewAdapter TreeModel { get; }

    /// <summary>
    /// Gets or sets the search method for search node result.
    /// </summary>
    public ComparisonType ComparisonType
    {
        get { return searchMethod; }
        set { searchMethod = value; }
    }

    /// <summary>
    /// Gets or sets the StringComparison method to user defined Search method
    /// </summary>
    public StringComparison CultureComparison
    {
        get { return searchStringComparison; }
        set { searchStringComparison = value; }
    }

    /// <summary>
    /// Search node in TreeView.
    /// </summary>
    /// <param name="searchValue">Defines the string to compare with the node value.</param>
    /// <param name="columnIndex">Specified the column index where every searchValue needs to compare.</param>
    /// <returns>True if found, otherwise False.</returns>
    public abstract bool Find(string searchValue, int columnIndex = 0);

    /// <summary>
    /// Checks if the value is match with user search string with defined search method.
    /// </summary>
    /// <param name="cellValue">The text of the cell.</param>
    /// <param name="searchString">The text to search for.</param>
    /// <returns>True if the cell text matches the search text.</returns>
    protected bool Matches(string cellValue, string searchString)
    {
        // Cells without a value never match.
        if (cellValue == null)
            return false;

        switch (ComparisonType)
        {
            case ComparisonType.StartsWith:
                // StartsWith and IndexOf throw on a null search string; an empty string matches
                // every non-null cell.
                return cellValue.StartsWith(searchString, CultureComparison);
            case ComparisonType.Contains:
                return cellValue.IndexOf(searchString, CultureComparison) >= 0;
            // Any comparison type other than StartsWith or Contains is treated as an exact
            // equality test.
            default:
                return cellValue.Equals(searchString, CultureComparison);
        }
    }
    protected void RevealAndSelect(C1TreeNode node)
    {
        if (node != null) 
        {
            // Every ancestor up to the root is expanded so the node becomes visible before it is
            // selected.
            C1TreeNodeCollection coll = node.ParentCollection; // Get its owner collection.
            while (coll.Parent != null) 
            { // Loop while this collection has a parent node (look up tree).
                coll.Parent.Expand(false); // Expand the parent node of the tree.
                coll = coll.Parent.ParentCollection; // Get the next owner collection.
            }
            node.Selected = true; // Highlights the found node.
        }
    } // RevealAndSelect method.
}
