/*
 * Tree Saving
 */
using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Util;
using C1.Win.TreeView;
using System.Collections.Generic;

// limitations:
// - allow only serializable objects: null, string, primitives and other objects have a valid type converter
// - other objects how implement IDictinary interface
// - also images
// - no events

/// <summary>
/// Writes an object's public properties into a XmlTextWriter object from the source <see cref="C1TreeView"/> object.
/// </summary>
internal class TreeViewXmlWriter : ControlSerializerBase
{
    #region private fields
    /// <summary>
    /// Index tables rebuilt by each WriteTreeView call. An Image or TreeNodeCellStyles property is
    /// written as its position in these lists. The lists themselves go at the end of the C1TreeView
    /// element, and the reader resolves the positions against them.
    /// </summary>
    private UniqueList<Image> _images;
    private UniqueList<TreeNodeCellStyles> _styles;
    /// <summary>
    /// Caches keyed by PropertyInfo that live as long as the writer: each property's DefaultValue
    /// (null when it has none), and the properties _IsValidProperty rejected.
    /// </summary>
    private Hashtable _propertyDefaults;
    private Hashtable _ignoredPropCache;
    #endregion private fields

    #region private static fields
    /// <summary>
    /// Property names never written for columns and for the control; each WriteTreeView call copies
    /// them into a fresh ignore list.
    /// </summary>
    private static string[] _lockedColumnProps;
    private static string[] _lockedTreeProps;
    #endregion private static fields

    #region static constructor
    static TreeViewXmlWriter()
    {
        // column properties that are ignored while writing data to Xml.
        _lockedColumnProps = new string[] {
            "Editor",
        };

        // control properties that are ignored while writing data to Xml.
        _lockedTreeProps = new string[] {
            "Element",
            "DataSource",
            "Anchor",
            "Dock",
            "Location",
            "Name",
            "Size",
            "TabIndex",
            "TabStop",
            "Enabled",
            "Visible"
        };
    }
    #endregion static constructor

    #region public
    /// <summary>
    /// Initializes a new instnace of the <see cref="TreeViewXmlWriter"/> class.
    /// </summary>
    /// <param name="t">Source C1TreeView control.</param>
    public TreeViewXmlWriter(C1TreeView t)
        : base(t)
    {
        _propertyDefaults = new Hashtable();
        _ignoredPropCache = new Hashtable();
    }

    /// <summary>
    /// Writes an object's public properties into a XmlTextWriter object from the source <see cref="C1TreeView"/> object.
    /// </summary>
    /// <param name="w">An XmlTextWriter object the data to be written to.</param>
    public void WriteTreeView(XmlTextWriter w, bool writeStyles = true, bool writeNodes = true)
    {
        // Styles and images are gathered before anything is written, because every reference
        // written below needs its index already fixed.
        _styles = _GetStyles();
        _images = _GetImages();

        w.WriteStartElement("C1TreeView");
        // The reader rejects a C1TreeView element that has no version attribute.
        w.WriteAttributeString("version", TreeView.GetType().Assembly.GetName().Version.ToString());

        List<string> ignores = new List<string>();
        ignores.AddRange(_lockedTreeProps);

        // Without styles, the Styles property is skipped on the control and on the columns, and
        // the style table is not written.
        if (!writeStyles)
            ignores.Add("Styles");

        // createElement is true, so the Control element and each Column element appear even when
        // no property differs from its default. This keeps one Column element per column for the
        // reader to recreate.
        _WriteXml("Control", TreeView, w, true, ignores, null, null);

        // write columns
        w.WriteStartElement("Columns");
        List<string> ignores2 = new List<string>();
        ignores2.AddRange(_lockedColumnProps);
        if (!writeStyles)
            ignores2.Add("Styles");
        foreach (C1TreeColumn c in TreeView.Columns)
        {
            _WriteXml("Column", c, w, true, ignores2, null, null);
        }
        w.WriteEndElement();

        // write nodes
        w.WriteStartElement("Nodes");
        foreach (C1TreeNode n in TreeView.Nodes)
        {
            // Each top-level node is written with its whole subtree nested inside it.
            _WriteXml(n, w, writeStyles, writeNodes);
        }
        w.WriteEndElement();

        if (writeStyles)
        {
            // write styles
            w.WriteStartElement("Styles");
            foreach (TreeNodeCellStyles s in _styles)
            {
                // Name carries the runtime type, such as TreeViewStyles or TreeColumnStyles, which
                // the reader switches on to pick the class to create. The elements land under
                // Styles/Styles, the path the reader selects.
                string[] ss = new string[] { "Name", s.GetType().Name };
                _WriteXml("Styles", s, w, true, null, null, ss);
            }
            w.WriteEndElement();
        }
        // write images
        if (_images.Count > 0)
        {
            w.WriteStartElement("Images");
            foreach (Image img in _images)
            {
                w.WriteStartElement("Image");
                BinarySerializer.SaveImage(w, img);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
        w.WriteEndElement();

        // clean up
        _images.Clear(); _images = null;
        // The tables are dropped so they don't hold styles and images between calls; the next call
        // rebuilds them.
        _styles.Clear(); _styles = null;
    }
    #endregion public

    #region private
    /// <summary>
    /// Writes one Node element with its changed properties, its value and a nested Nodes element
    /// for its children, recursing depth-first.
    /// </summary>
    private void _WriteXml(C1TreeNode node, XmlTextWriter w, bool writeStyles, bool writeNodes)
    {
        IList ignores = new List<string>();
        // When nodes are not written in full, the expanded state is left out; the selected state
        // is never written.
        if (!writeNodes)
            ignores.Add("Expanded");

        ignores.Add("Selected");

        IList props = _GetProperties(node, ignores, null);

        w.WriteStartElement("Node");
        _WriteProperties(node, props, w);
        // The value is always written with a type attribute unless it is a string, so the reader
        // can convert it back; a null value is not written.
        object nodeValue = node.GetValue();
        if (nodeValue != null)
            _WriteXml("Value", nodeValue, w, true);

        // Children go into a nested Nodes element, which the reader walks through the Nodes/Node
        // path.
        if (node.HasChildren)
        {
            w.WriteStartElement("Nodes");
            foreach (C1TreeNode tnd in node.Nodes)
            {
                _WriteXml(tnd, w, writeStyles, writeNodes);
            }
            w.WriteEndElement();
        }
        w.WriteEndElement();
    }

    /// <summary>
    /// Writes each property according to its kind: style objects as nested elements, images and
    /// style collections as table indexes, check box info as a HeaderCheckBox element, object-typed
    /// values with a type attribute, and everything else as the converter's invariant string.
    /// </summary>
    private void _WriteProperties(object c, IList props, XmlTextWriter w)
    {
        // write properties for both C1TreeView element and C1TreeColumn(s)
        foreach (PropertyInfo p in props)
        {
            object o = p.GetValue(c, null);

            //write NodeCellStyle
            if (IsPropertyOfType(p, typeof(NodeCellStyle)))
            {
                // createElement is false, so a style with no non-default property produces no
                // element. Name lets the reader choose HeaderStyle or NodeCellStyle, and
                // PropertyName tells it which property to assign.
                _WriteXml("Style", o, w, false, null, null, new string[] { "Name", p.PropertyType.Name, "PropertyName", p.Name });
            }
            else
            {
                if (p.PropertyType == typeof(Image))
                {
                    // IndexOf compares with Equals, which for Image is reference identity, so only
                    // the exact instance collected by _GetImages finds its table position.
                    int n = _images.IndexOf((Image)o);
                    w.WriteElementString(p.Name, n.ToString());
                }
                else if (IsPropertyOfType(p, typeof(TreeNodeCellStyles)))
                {
                    int n = _styles.IndexOf((TreeNodeCellStyles)o);
                    w.WriteElementString(p.Name, n.ToString());
                }
                else if (IsPropertyOfType(p, typeof(CheckBoxInfo)))
                {
                    // The element name is fixed, because the reader loads a CheckBoxInfo element
                    // on the tree into its HeaderCheckBox.
                    _WriteXml("HeaderCheckBox", o, w, false, null, null, null);
                }
                else if (p.PropertyType == typeof(Object))
                {
                    _WriteXml(p.Name, o, w);
                }
                else
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(p.PropertyType);
                    string val = tc.ConvertToInvariantString(o);
                    w.WriteElementString(p.Name, val);
                }
            }
        }
    }

    private void _WriteXml(string name, object value, XmlTextWriter w)
    {
        _WriteXml(name, value, w, true);
    }

    /// <summary>
    /// For example, an int 5 becomes a Value element with type attribute System.Int32 and text 5,
    /// while a string gets no type attribute. The reader resolves FullName through Type.GetType and
    /// then through the loaded assemblies.
    /// </summary>
    private void _WriteXml(string name, object value, XmlTextWriter w, bool writeType)
    {
        // value must not be null here: the node value is checked by the caller, and property
        // values come from _GetProperties, which skips nulls.
        Type t = value.GetType();
        TypeConverter tc = TypeDescriptor.GetConverter(t);
        string val = tc.ConvertToInvariantString(value);
        w.WriteStartElement(name);
        if (writeType && t != typeof(string))
            w.WriteAttributeString("type", t.FullName);
        w.WriteString(val);
        w.WriteEndElement();
    }

    /// <summary>
    /// Filters run in this order: needs (a whitelist when given), then ignores. Style and check box
    /// properties are taken at once with no further test. Every other property must be readable,
    /// writable, non-indexed and not hidden from serialization. It must also be non-null and differ
    /// from its DefaultValue, and it must be an Image, an IDictionary or convertible to a nonempty
    /// string.
    /// </summary>
    private IList _GetProperties(object owner, IList ignores, IList needs)
    {
        ArrayList lst = new ArrayList();
        PropertyInfo[] props = owner.GetType().GetProperties();
        foreach (PropertyInfo p in props)
        {
            if (needs != null && !needs.Contains(p.Name))
                continue;

            if (ignores != null && ignores.Contains(p.Name))
                continue;

            if (IsPropertyOfType(p, typeof(TreeNodeCellStyles)))
            {
                lst.Add(p);
                continue;
            }

            if (IsPropertyOfType(p, typeof(CheckBoxInfo)))
            {
                lst.Add(p);
                continue;
            }

            // Rejected properties are cached, so their attributes are read only once per writer.
            if (_ignoredPropCache.Contains(p))
                continue;

            if (!_IsValidProperty(p))
            {
                _ignoredPropCache[p] = true;
                continue;
            }

            object pval = p.GetValue(owner, null);
            // null value is not serializable
            if (ReferenceEquals(pval, null))
                continue;

            // ContainsKey is used rather than a null test, because a property without DefaultValue
            // is cached as null.
            if (!this._propertyDefaults.ContainsKey(p))
            {
                object[] defaults = p.GetCustomAttributes(typeof(DefaultValueAttribute), true);
                this._propertyDefaults[p] = defaults.Length != 0 ? ((DefaultValueAttribute)defaults[0]).Value : null;
            }

            // For example, a property marked DefaultValue(true) that holds true is skipped. A
            // property with no attribute has a null default, and since its value is non-null here,
            // it is kept at this step.
            if (object.Equals(this._propertyDefaults[p], pval))
                continue;

            // only images and IDictionary (for example: C1DataSourceCollection) must be processed in the different ways.
            // all other objects must have valid type converter
            var isValidImageType = p.PropertyType == typeof(Image);
            var isValidDictionaryPropType = p.PropertyType == typeof(IDictionary);
            if (isValidImageType || isValidDictionaryPropType)
            {
                lst.Add(p);
            }
            else
            {
                TypeConverter tc = TypeDescriptor.GetConverter(p.PropertyType);
                if (tc != null && tc.CanConvertTo(typeof(string)))
                {
                    try
                    {
                        string sval = tc.ConvertToInvariantString(pval);
                        // An empty converted string is treated as nothing to write. A converter
                        // that throws leaves the property out through the catch.
                        if (sval.Length == 0)
                            continue;

                        lst.Add(p);
                    }
                    catch
                    {
                        // some converters can't convert to string for technical reasons
                    }
                }
            }
        }

        return lst;
    }

    /// <summary>
    /// Writes obj's selected properties inside an element named name. attrs is read as name/value
    /// pairs, so Name, X, PropertyName, Y gives two attributes.
    /// </summary>
    private void _WriteXml(string name, object obj, XmlTextWriter w, bool createElement, IList ignores, IList needs, string[] attrs)
    {
        IList props = _GetProperties(obj, ignores, needs);

        // write only element with children
        if ((props.Count > 0) | createElement)
        {
            w.WriteStartElement(name);

            // write attributes if any 
            if (attrs != null)
            {
                for (int i = 0; i < attrs.Length; i += 2)
                    w.WriteAttributeString(attrs[i], attrs[i + 1]);
            }

            _WriteProperties(obj, props, w);
            w.WriteEndElement();
        }
    }

    /// <summary>
    /// The control's styles are added first, then each column's, then each node's in pre-order.
    /// AddUnique drops nulls and repeats, so an instance shared by several owners is written once
    /// and all of them refer to the same index.
    /// </summary>
    private UniqueList<TreeNodeCellStyles> _GetStyles()
    {
        UniqueList<TreeNodeCellStyles> lst = new UniqueList<TreeNodeCellStyles>();
        lst.AddUnique(TreeView.Styles);
        foreach (C1TreeColumn c in TreeView.Columns)
        {
            lst.AddUnique(c.Styles);
        }
        foreach (C1TreeNode n in TreeView.Nodes)
        {
            _GetNodeStyles(n, lst);
        }
        return lst;
    }

    private void _GetNodeStyles(C1TreeNode node, UniqueList<TreeNodeCellStyles> lst)
    {
        // Each node contributes its own styles object plus one per column index.
        lst.AddUnique(node._GetStyles());
        for (int i = 0; i < TreeView.Columns.Count; i++)
        {
            lst.AddUnique(node._GetStyle(i));
        }
        foreach (C1TreeNode n in node.Nodes)
            _GetNodeStyles(n, lst);
    }

    private UniqueList<Image> _GetImages()
    {
        UniqueList<Image> lst = new UniqueList<Image>();
        // Only the control's BackgroundImage enters the table, read through the Control base class
        // property.
        lst.AddUnique(((Control)TreeView).BackgroundImage);
        return lst;
    }

    /// <summary>
    /// Only the first DesignerSerializationVisibility attribute is checked; Hidden excludes the
    /// property.
    /// </summary>
    private bool _IsValidProperty(PropertyInfo ownerProp)
    {
        if (!ownerProp.CanRead || !ownerProp.CanWrite)
            return false;
        if (ownerProp.GetIndexParameters().Length != 0)
            return false;

        object[] arr = ownerProp.GetCustomAttributes(typeof(DesignerSerializationVisibilityAttribute), true);
        if (arr.Length > 0)
        {
            if (((DesignerSerializationVisibilityAttribute)arr[0]).Visibility == DesignerSerializationVisibility.Hidden)
                return false;
        }

        return true;
    }
    #endregion private
}
