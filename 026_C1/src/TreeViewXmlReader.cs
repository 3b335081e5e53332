using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Xml;
using System.Drawing;
using C1.Win.Util;
using C1.Win.TreeView;
using C1.Win.TreeView.Localization;

/// <summary>
/// Reads data from an <see cref="XmlNode"/> object into the <see cref="C1TreeView"/> control.
/// </summary>
internal class TreeViewXmlReader : ControlSerializerBase
{
    private UniqueList<Image> _images;
    private UniqueList<TreeNodeCellStyles> _styles;

    /// <summary>
    /// Initializes a new instance of the <see cref="TreeViewXmlReader"/> class.
    /// </summary>
    /// <param name="t">Tree object that will be used to load XML data.</param>
    public TreeViewXmlReader(C1TreeView t)
        : base(t)
    { }

    /// <summary>
    /// Reads an <see cref="XmlNode"/> object into the <see cref="C1TreeView"/> control.
    /// </summary>
    /// <param name="root">XmlNode object that contains the data.</param>
    public void LoadFromXml(XmlNode root)
    {
        // method implementation is put into a separate private method, because if there is not enough
        // memory 'finally' may not be executed, here is TreeView.EndUpdate() call.
        // Additionally, XmlNode may be 'big object' - it will be locked into memory till exit from current scope.
        try
        {
            TreeView.BeginUpdate();

            // read data
            ReadXml(root);
        }
        finally
        {
            TreeView.EndUpdate();
        }

        // clean up
        if (TreeView.Styles != null)
            TreeView.Styles.CopyStylesFrom(TreeView.Styles, true);
    }

    private void ReadXml(XmlNode root)
    {
        // Fails before anything is cleared, so a document without a versioned C1TreeView element
        // leaves the existing columns and nodes untouched.
        XmlNode c1TreeView = root.SelectSingleNode("C1TreeView");
        if (c1TreeView == null || c1TreeView.Attributes["version"] == null)
            throw new FileLoadException(Strings.Errors.NoTreeViewInXml);

        // Columns and nodes are cleared so the loaded ones replace the current ones instead of
        // being appended.
        TreeView.Columns.Clear();
        TreeView.Nodes.Clear();

        // read images
        _images = new UniqueList<Image>();
        XmlNodeList xnl = root.SelectNodes("C1TreeView/Images/Image");
        if (xnl != null)
        {
            foreach (XmlNode xn in xnl)
            {
                Image img = BinarySerializer.LoadImage(xn);
                // Plain Add rather than AddUnique keeps positions equal to the indexes written in
                // the file, even if two entries load alike.
                _images.Add(img);
            }
        }

        // read styles
        _styles = new UniqueList<TreeNodeCellStyles>();
        xnl = root.SelectNodes("C1TreeView/Styles/Styles");
        if (xnl != null)
        {
            foreach (XmlNode xn in xnl)
            {
                _styles.Add(LoadTreeNodeCellStyles(xn));
            }
        }

        // read the control
        XmlNode xt = root.SelectSingleNode("C1TreeView/Control");
        if (xt != null)
        {
            // Control properties are set before columns and nodes are added.
            LoadChildXml(xt.ChildNodes, TreeView);
        }

        // column collection
        xnl = root.SelectNodes("C1TreeView/Columns/Column");
        if (xnl != null)
        {
            foreach (XmlNode xn in xnl)
            {
                C1TreeColumn col = new C1TreeColumn();
                // The column is added to the tree before its properties are loaded.
                TreeView.Columns.Add(col);
                LoadChildXml(xn.ChildNodes, col);
            }
        }

        // node collection
        xnl = root.SelectNodes("C1TreeView/Nodes/Node");
        if (xnl != null)
        {
            foreach (XmlNode xn in xnl)
            {
                // Each node is added with an empty value first; its properties, value and children
                // are then read into it.
                C1TreeNode n = TreeView.Nodes.Add("");
                LoadNodeXml(xn, n);
            }
        }

        // The lists are dropped so the loaded images and styles are held only by the tree.
        _images = null;
        _styles = null;
    }

    private void LoadChildXml(XmlNodeList xnl, object o)
    {
        foreach (XmlNode xn in xnl)
        {
            PropertyInfo pi = o.GetType().GetProperty(xn.Name);
            // Unknown element names are skipped; Nodes is skipped because child nodes are read
            // separately by LoadNodeXml.
            if (pi == null || pi.Name == "Nodes")
                continue;

            if (pi.PropertyType == typeof(Image))
            {
                // The text is an index into the images read earlier; a bad index or non-numeric
                // text throws and aborts the load.
                int index = int.Parse(xn.InnerText);
                pi.SetValue(o, _images[index], null);
            }
            else if (IsPropertyOfType(pi, typeof(TreeNodeCellStyles)))
            {
                int index = int.Parse(xn.InnerText);
                pi.SetValue(o, _styles[index], null);
            }
            else if (o is C1TreeView && IsPropertyOfType(pi, typeof(CheckBoxInfo)))
            {
                C1TreeView tv = (C1TreeView)o;
                // The header checkbox is reset to Unchecked so a CheckState left at its default,
                // and so not written, loads as Unchecked.
                tv.HeaderCheckBox.CheckState = CheckState.Unchecked;
                LoadChildXml(xn.ChildNodes, tv.HeaderCheckBox);
            }
            else if (pi.PropertyType == typeof(object))
            {
                // extra object
                object ext = GetValue(xn);
                pi.SetValue(o, ext, null);
            }
            else if (pi.PropertyType == typeof(Type))
            {
                // .net type
                object ext = Type.GetType(xn.InnerText);
                pi.SetValue(o, ext, null);
            }
            else
            {
                // Conversion failures are swallowed, so a property whose converter rejects the
                // text keeps its current value.
                try
                {
                    // use the type converter to convert string to typed value,
                    // this works great for simple data like strings, numbers, enums,
                    // if new type is used, it may throw an exception.
                    object v = TypeDescriptor.GetConverter(pi.PropertyType).ConvertFromInvariantString(xn.InnerText);
                    pi.SetValue(o, v, null);
                }
                catch (Exception)
                {
                    // ignore
                }
            }
        }
    }

    private void LoadNodeXml(XmlNode xn, C1TreeNode node)
    {
        LoadChildXml(xn.ChildNodes, node);

        //Node value
        if (xn.SelectNodes("Value").Count > 0)
        {
            // GetValue turns a DBNull type marker into null before it is stored as the value of
            // column 0.
            object val = GetValue(xn.SelectNodes("Value")[0]);//To deal with the DBNull type.
            node.SetValue(val, 0);
        }

        // child nodes
        foreach (XmlNode xcn in xn.SelectNodes("Nodes/Node"))
        {
            C1TreeNode nd = node.Nodes.Add("");
            LoadNodeXml(xcn, nd);
        }
    }

    private TreeNodeCellStyles LoadTreeNodeCellStyles(XmlNode xn)
    {
        TreeNodeCellStyles styles;
        // The Name attribute selects the concrete styles class; any unrecognized name gives the
        // base TreeNodeCellStyles.
        string styleName = xn.Attributes["Name"].Value;
        switch (styleName)
        {
            case "TreeViewStyles":
                styles = new TreeViewStyles();
                break;
            case "TreeColumnStyles":
                styles = new TreeColumnStyles();
                break;
            default:
                styles = new TreeNodeCellStyles();
                break;
        }
        LoadChildXml(xn.ChildNodes, styles);
        foreach (XmlNode xstyle in xn.SelectNodes("Style"))
        {
            NodeCellStyle ns;
            if (xstyle.Attributes["Name"].Value == "HeaderStyle")
                ns = new HeaderStyle();
            else
                ns = new NodeCellStyle();
            LoadChildXml(xstyle.ChildNodes, ns);
            // Non-public properties are searched as well, so a Style element can set a style the
            // public API does not expose.
            PropertyInfo pi = styles.GetType().GetProperty(xstyle.Attributes["PropertyName"].Value, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            if (pi != null && pi.CanWrite)
                pi.SetValue(styles, ns, null);
        }
        return styles;
    }

    private object GetValue(XmlNode node)
    {
        object value = node.InnerText;
        XmlAttribute attr = node.Attributes["type"];
        if (attr != null)
        {
            // Type.GetType only finds types in the calling assembly or the core library without an
            // assembly-qualified name, so loaded assemblies are searched next.
            Type type = Type.GetType(attr.Value);

            if (type == null)
            {
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = asm.GetType(attr.Value);
                    if (type != null)
                        break;
                }
            }

            // If the type cannot be found or converted, the raw string text is returned.
            if (type != null)
            {
                if (type == typeof(DBNull))
                {
                    value = null;
                }
                else
                {
                    try
                    {
                        TypeConverter tc = TypeDescriptor.GetConverter(type);
                        if (tc != null && tc.CanConvertFrom(typeof(string)))
                            value = tc.ConvertFromInvariantString(node.InnerText);
                    }
                    catch (Exception) { }
                }
            }
        }

        return value;
    }
}
