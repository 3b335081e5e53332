/*
 * Saves and restores the toolbar layout of a C1CommandHolder as an XML string, and reads or writes
 * keys in the entry assembly's .config appSettings. GetConfigContent, reached through ToString,
 * walks every C1CommandDock under the holder's owner, including docks inside floating dock
 * windows. It writes the holder properties, one BarLayout element per toolbar with its links, and
 * recent-link click statistics. LoadLayoutXml parses that string back: it restores holder
 * properties and MRU data, then finds each saved dock by id and rebuilds or moves its toolbars,
 * finally disposing of movable toolbars the layout did not mention. ApplyBarLinks and
 * FindLinkForCommand read link data from the holder's DefaultLayout string instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using C1.Win.Command;
using C1.Win.Xml;

#region --- Layout works with file app.config

/// <summary>
/// Keeps no layout data between calls beyond the holder reference and the reset flag; every save
/// builds a fresh XmlDocument and every load parses the given string anew.
/// </summary>
[DesignTimeVisible(false), ToolboxItem(false)]
internal class LayoutStore
{
    /// <summary>
    /// Separates the numeric fields packed into one attribute, e.g. a floating bar's
    /// "left:top:width:height" or a font's "name:size:style".
    /// </summary>
    private const char c_separator = ':';
    /// <summary>
    /// Array form of the separator, passed to String.Split by the load methods.
    /// </summary>
    private static char[] c_separators = new char[] { c_separator };
    /// <summary>
    /// Holder whose commands, toolbars and owner control decide what is saved and where loaded bars
    /// are looked up; every save and load path dereferences it.
    /// </summary>
    private C1CommandHolder _holder;
    /// <summary>
    /// Backs ResetPending; when true, each toolbar restored by LoadCommandBarInfo raises its reset
    /// event after its layout has been applied.
    /// </summary>
    private bool _isAllowLoadStates = false;
    /// <summary>
    /// Orders the bars of a dock before they are written, so the BarLayout elements appear, and are
    /// later reapplied, in the comparer's order.
    /// </summary>
    private ControlPositionComparer _comparer = new ControlPositionComparer();

    #region --- Constructors

    internal LayoutStore(C1CommandHolder holder)
    {
        _holder = holder;
    }
    #endregion

    #region --- Properties

    internal bool ResetPending
    {
        get { return _isAllowLoadStates; }
        set { _isAllowLoadStates = value; }
    }

    #endregion

    /// <summary>
    /// Loads the entry assembly's configuration file, the assembly path with ".config" appended,
    /// and reports its full path through configPath so the caller can save back to the same file.
    /// Any failure, such as no entry assembly or a missing or malformed file, yields null. External
    /// resolution is turned off.
    /// </summary>
    private XmlDocument GetXmlDoc(ref string configPath)
    {
        try
        {
            Assembly myAssembly = Assembly.GetEntryAssembly();
            FileInfo appInfo = new FileInfo(myAssembly.Location + ".config");
            configPath = appInfo.FullName;
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            xdoc.LoadFile(configPath, null);
            return xdoc;
        }
        catch
        {
            return null;
        }
    }
    /// <summary>
    /// Returns the value attribute of the first appSettings add element whose key matches
    /// paramName. An absent key, an unreadable file or a null document from GetXmlDoc all end with
    /// an empty string, the null case through the catch.
    /// </summary>
    internal string GetAppSetting(string paramName)
    {
        try
        {
            string configPath = "";
            XmlNodeList nodes = GetXmlDoc(ref configPath)["configuration"]["appSettings"].ChildNodes;
            foreach (XmlNode node in nodes)
            {
                if (node.Name == "add" && node.Attributes.GetNamedItem("key").Value == paramName)
                {
                    return node.Attributes.GetNamedItem("value").Value;
                }
            }
        }
        catch
        {	// do nothing
        }
        return String.Empty;
    }

    /// <summary>
    /// Overwrites the value of the first matching add element and writes the whole document back to
    /// the path GetXmlDoc reported. A key that is not present is not added, so the file is then
    /// saved unchanged. All errors, including a missing file, are swallowed.
    /// </summary>
    internal void SetAppSetting(string paramName, string value)
    {
        try
        {
            string configPath = "";
            XmlDocument xdoc = GetXmlDoc(ref configPath);

            XmlNodeList nodes = xdoc["configuration"]["appSettings"].ChildNodes;
            foreach (XmlNode node in nodes)
            {
                if (node.Name == "add" && node.Attributes.GetNamedItem("key").Value == paramName)
                {
                    node.Attributes.GetNamedItem("value").Value = value;
                    break;
                }
            }
            xdoc.Save(configPath);
        }
        catch
        {	// do nothing
        }
    }

    /// <summary>
    /// Returns the current layout as XML, the same string LoadLayout accepts.
    /// </summary>
    public override string ToString()
    {
        return GetConfigContent();
    }

    /// <summary>
    /// Builds a root element with three parts in this order: HolderProps, AllCommandDocks (only
    /// when at least one dock exists under the owner), and RecentLinks (always written, possibly
    /// empty). The document serves only as an element factory; the root is never appended to it,
    /// and only its OuterXml is returned.
    /// </summary>
    private string GetConfigContent()
    {
        XmlDocument doc = new XmlDocument();
        XmlElement allChild = doc.CreateElement("root");

        #region Default holder's properties
        XmlElement holderChild = doc.CreateElement("HolderProps");
        holderChild.SetAttribute("smooth", _holder.SmoothImages.ToString());
        holderChild.SetAttribute("threshold", _holder.RecentLinksThreshold.ToString());
        // The run counter is static, so all holders share it; LoadHolderProps moves it past the
        // saved value.
        holderChild.SetAttribute("runcount", C1CommandHolder.s_runCount.ToString());
        allChild.AppendChild(holderChild);
        #endregion

        #region Dock and Dock's child
        C1Stack listDocker = C1CommandDock.FindDockDescendants(_holder.Owner, typeof(C1CommandDock), null);
        if (listDocker.Count > 0)
        {
            XmlElement docksChild = doc.CreateElement("AllCommandDocks");
            // Adds the docks hosted in floating dock windows, which are not descendants of the
            // owner, so their bars are saved too.
            listDocker.AddRange(GetCommandDocks(listDocker));
            foreach (C1CommandDock docker in listDocker)
            {
                XmlElement dockerChild = GetCommandDockConfig(doc, docker);
                docksChild.AppendChild(dockerChild);
            }
            allChild.AppendChild(docksChild);
        }
        #endregion

        #region Recent Links MRU
        XmlElement mruChild = doc.CreateElement("RecentLinks");
        foreach (var command in _holder.Commands)
        {
            if (command is C1CommandMenu)
            {
                var menu = (C1CommandMenu)command;
                // Statistics are kept only for menus that hide non-recent links while the
                // threshold is positive; LoadMRURecentLinks checks the same threshold before
                // restoring them.
                if (_holder.RecentLinksThreshold > 0 && menu.HideNonRecentLinks)
                {
                    XmlElement recordChild = GetMRURecentLinksConfig(doc, menu);
                    mruChild.AppendChild(recordChild);
                }
            } // if
        }
        allChild.AppendChild(mruChild);

        #endregion

        return allChild.OuterXml;
    }

    #region --- Save (XML get current state, XML info about state)

    /// <summary>
    /// Collects the dock's child controls together with its dock stack, sorts them, and writes one
    /// BarLayout per toolbar that belongs to this holder or to an associated holder. The element
    /// name embeds the dock id, e.g. id 3 gives "ID3.ToolBars", which LoadCommandDock parses back
    /// into 3.
    /// </summary>
    private XmlElement GetCommandDockConfig(XmlDocument doc, C1CommandDock dock)
    {
        ArrayList bars = new ArrayList();
        bars.AddRange(dock.Controls);
        bars.AddRange(dock.GetDockStack());
        bars.Sort(_comparer);
        XmlElement xmlElmDocker = doc.CreateElement("ID" + (dock).Id.ToString() + ".ToolBars");

        foreach (Control control in bars)
        {
            C1ToolBar toolBar = control as C1ToolBar;
            if (toolBar == null)
            {
                continue;
            }
            if (toolBar.CommandHolder == _holder || toolBar.CommandHolder.IsAssociatedWith(_holder))
            {
                xmlElmDocker.AppendChild(GetCommandBarConfig(toolBar, doc));
            }
        }
        return xmlElmDocker;
    }

    /// <summary>
    /// Writes one toolbar as a BarLayout element: name and title, position (either the floating
    /// form's bounds or the docker and bar bounds), visibility, display options, colors, font, and
    /// one child element per command link. LoadCommandBarInfo reads these attributes back under the
    /// same names.
    /// </summary>
    private XmlElement GetCommandBarConfig(C1ToolBar bar, XmlDocument xmlDoc)
    {
        XmlElement xmlBar = xmlDoc.CreateElement("BarLayout");

        XmlAttribute bu_name = xmlDoc.CreateAttribute("name");
        bu_name.Value = bar.Name;
        xmlBar.Attributes.Append(bu_name);

        XmlAttribute bu_title = xmlDoc.CreateAttribute("text");
        bu_title.Value = bar.Text;
        xmlBar.Attributes.Append(bu_title);

        Form parentForm = bar.FindForm();
        C1CommandDock parentDock = null;
        // A floating bar stores its form's bounds, and its dock is the one the form was created
        // for. A bar whose parent is neither a floating form nor a dock gets no position attribute
        // at all.
        if (parentForm is FloatingBarForm)
        {
            parentDock = ((FloatingBarForm)parentForm).dock;

            // floating
            XmlAttribute bu_floating = xmlDoc.CreateAttribute("floating");
            bu_floating.Value = ((Control)parentForm).Left.ToString() + c_separator + ((Control)parentForm).Top.ToString() + c_separator +
                    ((Control)parentForm).Width.ToString() + c_separator + ((Control)parentForm).Height.ToString();
            xmlBar.Attributes.Append(bu_floating);
        }
        else if (bar.Parent is C1CommandDock)
        {
            parentDock = bar.Parent as C1CommandDock;

            // docker
            XmlAttribute bu_docker = xmlDoc.CreateAttribute("docker");
            // Five fields: the dock id, then the dock's left, top, width and height, e.g.
            // "2:0:0:800:26". On load, any other field count leaves the bar where it is.
            bu_docker.Value = parentDock.Id.ToString() + c_separator + parentDock.Left.ToString() + c_separator + parentDock.Top.ToString() + c_separator +
                        parentDock.Width.ToString() + c_separator + parentDock.Height.ToString();
            xmlBar.Attributes.Append(bu_docker);

            // control
            XmlAttribute bu_control = xmlDoc.CreateAttribute("control");
            // The bar's bounds inside the dock, four fields.
            bu_control.Value = bar.Left.ToString() + c_separator + bar.Top.ToString() + c_separator + bar.Width.ToString() + c_separator + bar.Height.ToString();
            xmlBar.Attributes.Append(bu_control);
        }

        // visible / invisible
        XmlAttribute bu_visible = xmlDoc.CreateAttribute("Visible");
        bu_visible.Value = bar.VisibleState.ToString();
        xmlBar.Attributes.Append(bu_visible);

        IBarInternal barInternal = bar;
        XmlAttribute bu_buttonlook_hor = xmlDoc.CreateAttribute("ButtonLookHorz");
        bu_buttonlook_hor.Value = bar.ButtonLookHorz.ToString();
        xmlBar.Attributes.Append(bu_buttonlook_hor);

        XmlAttribute bu_buttonlook_vert = xmlDoc.CreateAttribute("ButtonLookVert");
        bu_buttonlook_vert.Value = bar.ButtonLookVert.ToString();
        xmlBar.Attributes.Append(bu_buttonlook_vert);

        XmlAttribute bu_buttonlayout_vert = xmlDoc.CreateAttribute("ButtonLayoutVert");
        bu_buttonlayout_vert.Value = bar.ButtonLayoutVert.ToString();
        xmlBar.Attributes.Append(bu_buttonlayout_vert);

        XmlAttribute bu_buttonlayout_hor = xmlDoc.CreateAttribute("ButtonLayoutHorz");
        bu_buttonlayout_hor.Value = bar.ButtonLayoutHorz.ToString();
        xmlBar.Attributes.Append(bu_buttonlayout_hor);

        XmlAttribute bu_align = xmlDoc.CreateAttribute("ButtonAlign");
        bu_align.Value = bar.ButtonAlign.ToString();
        xmlBar.Attributes.Append(bu_align);

        XmlAttribute bu_showcustbtn = xmlDoc.CreateAttribute("ShowCustBtn");
        bu_showcustbtn.Value = bar.CustomizeButton.ToString();
        xmlBar.Attributes.Append(bu_showcustbtn);

        XmlAttribute bu_tooltips = xmlDoc.CreateAttribute("ShowToolTips");
        bu_tooltips.Value = bar.ShowToolTips.ToString();
        xmlBar.Attributes.Append(bu_tooltips);

        XmlAttribute bu_backimginbar = xmlDoc.CreateAttribute("BackImgInBar");
        bu_backimginbar.Value = bar.BackImageInImageBar.ToString();
        xmlBar.Attributes.Append(bu_backimginbar);

        XmlAttribute bu_wrap = xmlDoc.CreateAttribute("Wrap");
        bu_wrap.Value = bar.Wrap.ToString();
        xmlBar.Attributes.Append(bu_wrap);

        XmlAttribute bu_wraptext = xmlDoc.CreateAttribute("WrapText");
        bu_wraptext.Value = bar.WrapText.ToString();
        xmlBar.Attributes.Append(bu_wraptext);

        XmlAttribute bu_btnwidth = xmlDoc.CreateAttribute("ButtonWidth");
        bu_btnwidth.Value = bar.ButtonWidth.ToString();
        xmlBar.Attributes.Append(bu_btnwidth);

        XmlAttribute bu_minbtnsize = xmlDoc.CreateAttribute("MinBtnSize");
        bu_minbtnsize.Value = bar.MinButtonSize.ToString();
        xmlBar.Attributes.Append(bu_minbtnsize);

        XmlAttribute bu_custOptions = xmlDoc.CreateAttribute("CustOptions");
        // Stored as the integer value of the flags, so LoadCommandBarInfo casts the parsed number
        // back to the enum.
        bu_custOptions.Value = ((int)bar.CustomizeOptions).ToString();
        xmlBar.Attributes.Append(bu_custOptions);

        XmlAttribute bu_backcolor = xmlDoc.CreateAttribute("BackColor");
        // A color equal to the style's default is stored as an empty string, and on load an empty
        // string resets the color instead of setting a fixed one.
        if (bar.BackColor == ((IC1StyledControl)barInternal).StyleDescriptor.DefaultBackColor)
        {
            bu_backcolor.Value = "";
        }
        else
        {
            bu_backcolor.Value = GetColorString(bar.BackColor);
        }
        xmlBar.Attributes.Append(bu_backcolor);

        XmlAttribute bu_forecolor = xmlDoc.CreateAttribute("ForeColor");
        if (bar.ForeColor == ((IC1StyledControl)barInternal).StyleDescriptor.DefaultForeColor)
        {
            bu_forecolor.Value = "";
        }
        else
        {
            bu_forecolor.Value = GetColorString(bar.ForeColor);
        }
        xmlBar.Attributes.Append(bu_forecolor);

        XmlAttribute bu_font = xmlDoc.CreateAttribute("Font");
        // The size uses the invariant culture so the decimal mark is a dot in any locale. The
        // style is the enum's text, e.g. "Bold, Italic", which contains no colon, so a font name
        // without a colon splits into exactly three parts.
        bu_font.Value = bar.Font.Name + c_separator + bar.Font.Size.ToString(CultureInfo.InvariantCulture) + c_separator + bar.Font.Style.ToString();
        xmlBar.Attributes.Append(bu_font);

        // CommandLinks
        foreach (C1CommandLink link in barInternal.CommandLinks)
        {
            XmlElement xmlCI = xmlDoc.CreateElement("C1CommandLink");

            // A fallback command takes precedence for the saved name, so that name is what
            // GetCommand has to find on load.
            if (link.FallbackCommand != null)
            {
                xmlCI.SetAttribute("Command", link.FallbackCommand.Name);
            }
            else
            {
                xmlCI.SetAttribute("Command", link.Command.Name);
            }
            
            // ButtonLook
            if (link.ButtonLook != ButtonLookFlags.Default)
            {
                xmlCI.SetAttribute("ButtonLook", link.ButtonLook.ToString());
            }

            if (!link.Text.Equals(link.Command.Text))
            {
                xmlCI.SetAttribute("Text", link.Text);
            }

            // Delimiter
            if (link.Delimiter)
            {
                xmlCI.SetAttribute("Delim", "true");
            }
            xmlBar.AppendChild(xmlCI);
        }
        return xmlBar;
    }

    /// <summary>
    /// Writes one attribute per link, "ID" plus the link index, holding click count, click order
    /// and run count, e.g. ID0="4:1:7". The element is named after the menu with ".Links" appended.
    /// </summary>
    private XmlElement GetMRURecentLinksConfig(XmlDocument doc, C1CommandMenu menu)
    {
        XmlElement xmlCommand = doc.CreateElement(menu.Name + ".Links");

        foreach (C1CommandLink link in menu.CommandLinks)
        {
            xmlCommand.SetAttribute("ID" + link.Index.ToString(), link.ClickCount.ToString() + c_separator + link.ClickOrder.ToString() + c_separator + link.RunCount.ToString());
        }
        return xmlCommand;
    }
    #endregion

    #region --- Apply (XML information to change state)

    /// <summary>
    /// Replaces the bar's links with those saved for the matching BarLayout in the holder's
    /// DefaultLayout; nothing changes when no match is found.
    /// </summary>
    internal void ApplyBarLinks(IBarInternal bar, string docker, string item)
    {
        XmlNode node = findNode(docker, item);
        if (node != null)
        {
            LoadCommandLinksInfo(node, bar, _holder);
        }
    }
    /// <summary>
    /// Looks in the DefaultLayout entry matching docker or item for a link that names the given
    /// command, and returns a new link for it carrying the saved look, text and delimiter. The link
    /// is not added to any bar; null means there was no entry or no link for that command.
    /// </summary>
    internal C1CommandLink FindLinkForCommand(string docker, string item, C1Command command)
    {
        XmlNode node = findNode(docker, item);
        if (node != null)
        {
            foreach (XmlElement xmlLink in node.ChildNodes)
            {
                string cmdName = xmlLink.Attributes["Command"].Value;
                C1Command cmd = GetCommand(cmdName, _holder);
                // GetCommand returns null for unknown names, so a saved link whose command no
                // longer exists never matches.
                if (cmd != null && cmd == command)
                {
                    var link = new C1CommandLink(cmd);
                    // ButtonLook
                    string text = xmlLink.GetAttribute("ButtonLook");
                    if (text.Length > 0)
                    {
                        link.ButtonLook = (ButtonLookFlags)Enum.Parse(typeof(ButtonLookFlags), text, true);
                    }
                    // Alternative text
                    text = xmlLink.GetAttribute("Text");
                    if (text.Length > 0)
                    {
                        link.Text = text;
                    }
                    // Delimiter
                    text = xmlLink.GetAttribute("Delim");
                    if (text.Length > 0)
                    {
                        link.Delimiter = true;
                    }
                    return link;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Parses the holder's DefaultLayout on every call and returns the first BarLayout whose text
    /// equals docker or whose name equals item, scanning docks and bars in saved order. It accepts
    /// both the root-wrapped format and a bare AllCommandDocks element.
    /// </summary>
    private XmlNode findNode(string docker, string item)
    {
        if (MiscHelper.IsEmptyString(_holder.DefaultLayout))
        {
            return null;
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        using (StringReader reader = new StringReader(_holder.DefaultLayout))
        {
            xmlDoc.LoadTextReader(reader, null);
        }

        XmlNode nodeDockers;
        try
        {
            // Indexing a missing root yields null and the second indexer then throws, which
            // selects the bare format.
            nodeDockers = xmlDoc["root"]["AllCommandDocks"];
        }
        catch
        {
            nodeDockers = xmlDoc["AllCommandDocks"];
        }

        if (nodeDockers != null)
        {
            foreach (XmlNode nodeDocker in nodeDockers)
            {
                // Each docker element is reparsed into its own document before its BarLayout
                // children are scanned.
                XmlDocument xmlDocInDocker = new XmlDocument();
                xmlDocInDocker.XmlResolver = null;
                using (StringReader reader = new StringReader(nodeDocker.OuterXml))
                {
                    xmlDocInDocker.LoadTextReader(reader, null);
                }
                foreach (XmlNode nodeAllBarLayouts in xmlDocInDocker.ChildNodes)
                {
                    foreach (XmlNode node in nodeAllBarLayouts.ChildNodes)
                    {
                        if (node.Name != "BarLayout")
                        {
                            continue;
                        }
                        // The text test comes first, so a bar whose title equals docker is
                        // returned even when a later bar matches item by name.
                        if (node.Attributes["text"].Value == docker)
                        {
                            return node;
                        }
                        else if (node.Attributes["name"].Value == item)
                        {
                            return node;
                        }
                    }
                }

            }
        }
        return null;
    }

    #endregion

    #region ApplyLayout methods

    /// <summary>
    /// Applies a full layout to every toolbar of the holder.
    /// </summary>
    public void LoadLayout(string layoutInformation)
    {
        LoadLayoutXml(layoutInformation, String.Empty);
    }

    /// <summary>
    /// Applies a saved layout string. "Default" or an empty string leaves everything unchanged.
    /// When currentBarName is not empty, only the toolbar with that title is updated and no toolbar
    /// is removed. Every error, from malformed XML to a bad number, is swallowed, so a layout can
    /// end up partly applied.
    /// </summary>
    internal void LoadLayoutXml(string layoutInformation, string currentBarName)
    {
        if (layoutInformation == "Default" || MiscHelper.IsEmptyString(layoutInformation))
        {
            // do nothing
            return;
        }
        try
        {
            XmlElement allChild;
            XmlNode xmlDockerRoot;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            using (StringReader reader = new StringReader(layoutInformation))
            {
                xmlDoc.LoadTextReader(reader, null);
            }

            // Holder properties and MRU data are applied before the bars, so the threshold and run
            // counter are already set when links are rebuilt.
            try
            {
                allChild = xmlDoc["root"];
                xmlDockerRoot = allChild["AllCommandDocks"];
                XmlElement holderChild = allChild["HolderProps"];
                LoadHolderProps(holderChild);

                // most recently used
                XmlNode mruRecentRoot = allChild["RecentLinks"];
                LoadMRURecentLinks(mruRecentRoot);
            }
            catch
            {

                // Fallback for a layout whose document element is AllCommandDocks and which
                // carries no holder properties.
                xmlDockerRoot = xmlDoc["AllCommandDocks"];
            }

            LoadCommandDock(xmlDockerRoot, currentBarName);
        }
        catch
        {
            // do nothing
        }
    }

    /// <summary>
    /// Restores bars in three phases: mark this holder's movable bars as not loaded, apply every
    /// saved BarLayout to its dock (which marks that bar as loaded), then, on a full load only,
    /// dispose of the bars still unmarked. Returns at once when the owner contains no dock.
    /// </summary>
    private void LoadCommandDock(XmlNode xmlDockerRoot, string currentBarName)
    {
        // current layout
        C1Stack currentCommandDocks = C1CommandDock.FindDockDescendants(_holder.Owner, typeof(C1CommandDock), null);
        if (currentCommandDocks.Count <= 0)
        {
            return;
        }
        currentCommandDocks.AddRange(GetCommandDocks(currentCommandDocks));

        // prepare for running algorithm
        ArrayList barsToRemove = new ArrayList();
        // Holds all toolbars collected from the holder; the list is used both for marking and, at
        // the end, for disposal.
        _holder.CollectToolBars(barsToRemove);
        foreach (C1ToolBar bar in barsToRemove)
        {
            if (bar.CommandHolder == _holder || bar.CommandHolder.IsAssociatedWith(_holder))
            {
                if (bar.Movable)
                {
                    bar.IsLayoutLoaded = false;
                }
            }
        }

        // removing unneccessary bars
        foreach (XmlNode xmlDocker in xmlDockerRoot)
        {
            string name = xmlDocker.Name;
            // Children without the ".ToolBars" suffix, or with the suffix at position 0, are
            // skipped.
            int index = name.IndexOf(".ToolBars");
            if (index <= 0)
            {
                continue;
            }
            // Drops the "ID" prefix: for "ID12.ToolBars" the index is 4, giving Substring(2, 2) =
            // "12". A name that is not a number makes int.Parse throw, which ends the load in
            // LoadLayoutXml's catch.
            name = name.Substring(2, index - 2);
            int id = int.Parse(name);
            C1CommandDock currentDock = null;
            foreach (C1CommandDock dock in currentCommandDocks)
            {
                if (dock.Id == id)
                {
                    currentDock = dock;
                    break;
                }
            }

            // sometimes we don't find dock in the list of currentCommandDock
            if (currentDock == null)
            {
                // When no listed dock has the id, the search is handed to the first dock's
                // FindDockById.
                currentDock = ((C1CommandDock)currentCommandDocks[0]).FindDockById(id);
            }

            if (currentDock != null)
            {
                try
                {
                    XmlDocument xmlDocInDocker = new XmlDocument();
                    xmlDocInDocker.XmlResolver = null;
                    using (StringReader reader = new StringReader(xmlDocker.OuterXml))
                    {
                        xmlDocInDocker.LoadTextReader(reader, null);
                    }

                    // The reparsed element keeps the saved name, so this indexer finds it and its
                    // BarLayout children are applied in saved order.
                    XmlNodeList nodes = xmlDocInDocker["ID" + currentDock.Id.ToString() + ".ToolBars"].ChildNodes;
                    foreach (XmlNode node in nodes)
                    {
                        LoadCommandBarInfo(node, currentDock, currentBarName);
                    }
                }
                catch
                {
                    // do nothing
                }
                ((Control)currentDock).Invalidate(true);
            }
        }

        // Removal happens only on a full load; a single-bar load must not dispose of the other
        // bars.
        if (MiscHelper.IsEmptyString(currentBarName))
        {
            // Bars the layout did not mention are disposed of: a movable bar directly, a floating
            // one after its floating form has been taken out of the dock manager, closed and
            // disposed. Visibility is set back to true before each disposal.
            for (int i = barsToRemove.Count - 1; i >= 0; --i)
            {
                var bar = barsToRemove[i] as C1ToolBar;
                if (bar.CommandHolder == _holder || bar.CommandHolder.IsAssociatedWith(_holder))
                {
                    if (!bar.IsLayoutLoaded)
                    {
                        if (bar.Movable)
                        {
                            // delete and dispose toolbar
                            bar.BarParams.SetVisible(true);
                            bar.Dispose();
                        }
                        else if (bar.Floating)
                        {
                            // delete, close and dispose toolbar
                            FloatingBarForm parent = bar.Parent as FloatingBarForm;

                            if (parent != null)
                            {
                                parent.EndMove();
                                C1CommandDock.DockManager.RemoveForm(parent);
                                parent.Controls.Remove(bar);
                                parent.Close();
                                parent.Dispose();
                            }
                            bar.BarParams.SetVisible(true);
                            bar.Dispose();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies one BarLayout element to the live toolbar found by name, or by title when the saved
    /// name is empty, searching from the holder's owner, or from its form when the owner is a user
    /// control on a form. A missing toolbar is created inside the given dock and assigned to this
    /// holder. Properties are applied between BeginUpdate and EndUpdate; then the bar is put into a
    /// floating form with the saved bounds or moved into the dock with the saved id.
    /// </summary>
    private void LoadCommandBarInfo(XmlNode bar, C1CommandDock dock, string currentBarName)
    {
        if (bar.Name != "BarLayout")
        {
            return;
        }
        Form oldForm = dock.FindForm();
        // oldForm later owns any floating form that is created and is the window reactivated
        // afterwards.
        if (oldForm == null)
        {
            // the dock may not be hosted on a form
            return;
        }

        string strBarName = bar.Attributes["name"].Value;
        if (MiscHelper.IsEmptyString(strBarName))
        {
            strBarName = bar.Attributes["text"].Value;
        }
        Control owner = _holder.Owner;
        if (_holder.Owner is UserControl && _holder.Owner.FindForm() != null)
        {
            owner = _holder.Owner.FindForm();
        }
        Control control = FindControl(owner, strBarName, typeof(C1ToolBar));

        // added for support few holder with one toolbar
        if (currentBarName != "")
        {
            if (control == null || control.Text != currentBarName)
            {
                return;
            }
        }
        C1ToolBar tb;
        if (control == null)
        {
            // create new control
            tb = new C1ToolBar(true);
            dock.Controls.Add(tb);
            tb.Name = strBarName;
            tb.CommandHolder = _holder;
            control = tb;
        }
        tb = control as C1ToolBar;
        if (tb != null)
        {
            ((IBarInternal)tb).BarAddIn.BeginUpdate();

            // Bar params
            // title
            tb.Text = bar.Attributes["text"].Value;

            // visible / invisible
            XmlAttribute attrFloating = bar.Attributes["floating"];
            string strBool = bar.Attributes["Visible"].Value.ToLower();
            // A floating bar is always shown, whatever its saved visibility.
            control.Visible = (strBool == "true") || attrFloating != null;

            // enums
            strBool = bar.Attributes["ButtonLookHorz"].Value;
            tb.ButtonLookHorz = (ButtonLookFlags)Enum.Parse(typeof(ButtonLookFlags), strBool, true);

            strBool = bar.Attributes["ButtonLookVert"].Value;
            tb.ButtonLookVert = (ButtonLookFlags)Enum.Parse(typeof(ButtonLookFlags), strBool, true);

            strBool = bar.Attributes["ButtonLayoutVert"].Value;
            tb.ButtonLayoutVert = (ButtonLayoutEnum)Enum.Parse(typeof(ButtonLayoutEnum), strBool, true);

            strBool = bar.Attributes["ButtonLayoutHorz"].Value;
            tb.ButtonLayoutHorz = (ButtonLayoutEnum)Enum.Parse(typeof(ButtonLayoutEnum), strBool, true);

            // These attributes share one try block: the first missing or unparsable one leaves the
            // block, and the attributes after it keep their current values.
            try
            {
                strBool = bar.Attributes["ButtonAlign"].Value;
                tb.ButtonAlign = (StringAlignment)Enum.Parse(typeof(StringAlignment), strBool, true);

                strBool = bar.Attributes["BackColor"].Value;
                if (!MiscHelper.IsEmptyString(strBool))
                {
                    tb.BackColor = GetColor(strBool);
                }
                else
                {
                    tb.ResetBackColor();
                }
                strBool = bar.Attributes["ForeColor"].Value;
                if (!MiscHelper.IsEmptyString(strBool))
                {
                    tb.ForeColor = GetColor(strBool);
                }
                else
                {
                    tb.ResetForeColor();
                }

                strBool = bar.Attributes["ShowToolTips"].Value.ToLower();
                tb.ShowToolTips = (strBool == "true");

                strBool = bar.Attributes["BackImgInBar"].Value.ToLower();
                tb.BackImageInImageBar = (strBool == "true");

                strBool = bar.Attributes["WrapText"].Value.ToLower();
                tb.WrapText = (strBool == "true");

                strBool = bar.Attributes["ButtonWidth"].Value;
                tb.ButtonWidth = int.Parse(strBool);

                strBool = bar.Attributes["MinBtnSize"].Value;
                tb.MinButtonSize = int.Parse(strBool);

                strBool = bar.Attributes["CustOptions"].Value;
                tb.CustomizeOptions = (CustomizeOptionsFlags)int.Parse(strBool);
            }
            catch
            {
                // do nothing
            }

            // The customize button is hidden while the links are rebuilt and is set from the saved
            // value afterwards.
            tb.CustomizeButton = false;

            // Commands
            LoadCommandLinksInfo(bar, tb, _holder);

            strBool = bar.Attributes["ShowCustBtn"].Value.ToLower();
            tb.CustomizeButton = (strBool == "true");

            string[] font_params = bar.Attributes["Font"].Value.Split(c_separators);
            // Wrap and font are applied only when the font attribute splits into exactly three
            // parts; a font name containing a colon gives more parts, and then both keep their
            // current values.
            if (font_params.Length == 3)
            {
                try
                {
                    // Layout
                    strBool = bar.Attributes["Wrap"].Value.ToLower();
                    tb.Wrap = (strBool == "true");

                    // Font
                    FontStyle font_style = 0;
                    if (font_params[2].IndexOf("Bold") >= 0)
                    {
                        font_style = font_style | FontStyle.Bold;
                    }
                    if (font_params[2].IndexOf("Italic") >= 0)
                    {
                        font_style = font_style | FontStyle.Italic;
                    }
                    if (font_params[2].IndexOf("Strikeout") >= 0)
                    {
                        font_style = font_style | FontStyle.Strikeout;
                    }
                    if (font_params[2].IndexOf("Underline") >= 0)
                    {
                        font_style = font_style | FontStyle.Underline;
                    }
                    // Accepts a comma decimal mark too: "8,25" becomes "8.25", which parses as
                    // 8.25 under the invariant culture.
                    var fontSize = font_params[1].Replace(',', '.');
                    tb.Font = new Font(font_params[0], float.Parse(fontSize, CultureInfo.InvariantCulture), font_style);
                }
                catch
                {
                    // do nothing
                }
            }
            // Marks the bar as present in the layout so LoadCommandDock does not dispose of it.
            tb.IsLayoutLoaded = true;
            ((IBarInternal)tb).BarAddIn.EndUpdate();
            if (attrFloating != null)
            {
                string[] rect = attrFloating.Value.Split(c_separators);
                // A position without exactly four fields ends the method here, after the
                // properties were applied, leaving the bar where it was and raising no reset.
                if (rect.Length != 4)
                {
                    return;
                }

                var form = tb.Parent as FloatingBarForm;
                // A bar that is not yet floating is detached from its parent and given a new
                // floating form owned by the dock's form.
                if (form == null)
                {
                    tb.Parent.Controls.Remove(tb);
                    form = new FloatingBarForm(oldForm, Point.Empty, dock);
                }
                form.SuspendLayout();
                form.Controls.Add(tb);
                form.ResumeLayout(true);
                form.ShowFloatingWindow();
                // The bounds are set after the window is shown, from the saved left, top, width
                // and height.
                form.Bounds = new Rectangle(int.Parse(rect[0]), int.Parse(rect[1]), int.Parse(rect[2]), int.Parse(rect[3]));

                // Gives focus back to the main window, the MDI parent for an MDI child, after the
                // floating window was shown.
                if (oldForm.IsMdiChild && oldForm.MdiParent != null)
                {
                    oldForm.MdiParent.Activate();
                }
                else
                {
                    oldForm.Activate();
                }
                // Registers the floating form with the dock manager; LoadCommandDock calls
                // RemoveForm when such a bar is removed.
                C1CommandDock.DockManager.AddForm(dock, form);
            }
            else
            {
                string[] dock_params = bar.Attributes["docker"].Value.Split(c_separators);
                string[] control_params = bar.Attributes["control"].Value.Split(c_separators);
                // Both attributes must be present, since a missing one throws; a wrong field count
                // ends the method with the bar unmoved.
                if (dock_params.Length != 5 || control_params.Length != 4)
                {
                    return;
                }
                // The target dock is looked up by the saved id through the given dock; when it is
                // not found, the bar stays where it is.
                var trueParent = dock.FindDockById(int.Parse(dock_params[0]));
                if (trueParent != null)
                {
                    trueParent.SuspendLayout();
                    Control oldParent = tb.Parent;
                    // Only a bar that changes parent is moved, and only then does the target dock
                    // get the saved dock bounds. A floating form left behind is closed and
                    // disposed of.
                    if (oldParent != trueParent)
                    {
                        oldParent.Controls.Remove(tb);
                        if (oldParent is FloatingBarForm)
                        {
                            ((FloatingBarForm)oldParent).Close();
                            oldParent.Dispose();
                        }

                        ((Control)trueParent).Bounds = new Rectangle(int.Parse(dock_params[1]), int.Parse(dock_params[2]), int.Parse(dock_params[3]), int.Parse(dock_params[4]));
                        trueParent.Controls.Add(tb);
                    }

                    Rectangle parentRectangle = new Rectangle(int.Parse(control_params[0]), int.Parse(control_params[1]), int.Parse(control_params[2]), int.Parse(control_params[3]));
                    tb.PositionBeforeFloat = parentRectangle.Location;

                    // When the bounds already match, assigning them would not start a layout pass,
                    // so the bar's layout is run directly.
                    if (!tb.Bounds.Equals(parentRectangle))
                    {
                        tb.Bounds = parentRectangle;
                    }
                    else
                    {
                        ((IBarInternal)tb).BarAddIn.OnLayout();
                    }
                    trueParent.ResumeLayout();
                }
            }
            // Set through ResetPending.
            if (_isAllowLoadStates)
            {
                tb.OnReset(EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Clears all links of the bar and recreates them in saved order between one
    /// BeginUpdate/EndUpdate pair. Each command name is looked up in the given holder first, then
    /// in the bar's own holder if that differs. A name found in neither still yields an empty link,
    /// so the count and order of links match the saved layout.
    /// </summary>
    private void LoadCommandLinksInfo(XmlNode bar, IBarInternal barInternal, C1CommandHolder holder)
    {
        barInternal.CommandLinks.BeginUpdate();
        barInternal.CommandLinks.ClearAll();
        string text = String.Empty;
        foreach (XmlElement link in bar.ChildNodes)
        {
            // Retrieving C1Command
            string cmdName = link.Attributes["Command"].Value;
            C1Command cmd = GetCommand(cmdName, holder);
            if (cmd == null && barInternal.CommandHolder != null && barInternal.CommandHolder != holder)
            {
                cmd = GetCommand(cmdName, barInternal.CommandHolder);
            }
            C1CommandLink ci = null;
            if (cmd != null)
            {
                ci = new C1CommandLink(cmd);
            }
            else
            {
                ci = new C1CommandLink();
            }
            barInternal.CommandLinks.Add(ci);

            // ButtonLook
            text = link.GetAttribute("ButtonLook");
            if (text.Length > 0)
            {
                ci.ButtonLook = (ButtonLookFlags)Enum.Parse(typeof(ButtonLookFlags), text, true);
            }

            // Alternative text
            text = link.GetAttribute("Text");
            if (text.Length > 0)
            {
                ci.Text = text;
            }

            // Delimiter
            text = link.GetAttribute("Delim");
            // Any non-empty value sets the delimiter; the save side writes only "true".
            if (text.Length > 0)
            {
                ci.Delimiter = true;
            }

            // Called once the link has been added and its look set, with the bar it belongs to.
            ci.UpdateImageCapability(barInternal);
        }
        barInternal.CommandLinks.EndUpdate();
    }

    /// <summary>
    /// Restores smoothing, the recent-links threshold and the run counter. A missing or non-numeric
    /// threshold throws to LoadLayoutXml, which then takes its fallback path.
    /// </summary>
    private void LoadHolderProps(XmlElement holderProps)
    {
        string text = holderProps.GetAttribute("look");

        // smooth images
        text = holderProps.GetAttribute("smooth").ToLower();
        _holder.SmoothImages = text == "true";

        // recent links threshold
        text = holderProps.GetAttribute("threshold");
        _holder.RecentLinksThreshold = int.Parse(text);

        // Run count
        text = holderProps.GetAttribute("runcount");
        int runCount = 0;
        try
        {
            runCount = int.Parse(text);
        }
        catch
        {
            // do nothing
        }
        // Moves the shared counter past the saved one: with saved 5 and current 3 it becomes 6;
        // with saved 2 and current 3 it stays 3. An unreadable run count counts as 0, which never
        // changes a counter at 1 or above.
        if (runCount >= C1CommandHolder.s_runCount)
        {
            C1CommandHolder.s_runCount = runCount + 1;
        }

        // Non-recent links are shown while the holder's configured run count is still above the
        // counter.
        _holder.ShowNonRecentLinks = _holder.RecentLinksRunCount > C1CommandHolder.s_runCount;
    }

    /// <summary>
    /// Restores click statistics for each "&lt;menuName&gt;.Links" element whose prefix names a
    /// command of this holder, and only while the threshold is positive. The menu's links are
    /// matched by position, attribute ID0 to the first link; a value that does not split into three
    /// parts is skipped. The links are resorted afterwards.
    /// </summary>
    private void LoadMRURecentLinks(XmlNode xmlItems)
    {
        foreach (XmlElement item in xmlItems)
        {
            string strID = item.Name;
            int pos = strID.IndexOf(".Links");
            if (pos <= 0)
            {
                continue;
            }
            strID = strID.Substring(0, pos);

            // The cast throws if the name belongs to a command that is not a menu; LoadLayoutXml
            // catches that and takes its fallback path.
            C1CommandMenu menu = (C1CommandMenu)GetCommand(strID, _holder);
            if (menu != null && _holder.RecentLinksThreshold > 0)
            {
                menu.HideNonRecentLinks = true;
                for (int i = 0; i < menu.CommandLinks.Count; i++)
                {
                    C1CommandLink link = menu.CommandLinks[i];
                    string[] mru = item.GetAttribute("ID" + i.ToString()).Split(c_separators);
                    if (mru.Length == 3)
                    {
                        try
                        {
                            link.ClickCount = int.Parse(mru[0]);
                            link.ClickOrder = int.Parse(mru[1]);
                            link.RunCount = int.Parse(mru[2]);
                        }
                        catch
                        {
                            // do nothing
                        }
                    }
                }
                menu.CommandLinks.SortIfNeeded();
            }
        }
    }


    #endregion

    #region Service methods

    /// <summary>
    /// Returns the docks found inside each dock's floating dock windows; the caller appends them,
    /// so its list holds the owner's docks followed by the floating ones.
    /// </summary>
    private ICollection GetCommandDocks(C1Stack docks)
    {
        ArrayList res = new ArrayList();
        foreach (C1CommandDock dock in docks)
        {
            foreach (FloatingDockForm floatingForm in dock.FloatingWindowList)
            {
                res.AddRange(C1CommandDock.FindDockDescendants(floatingForm, typeof(C1CommandDock), null));
            }
        }
        return res;
    }

    /// <summary>
    /// Encodes a color for the BackColor and ForeColor attributes. Empty and transparent colors
    /// give an empty string. A known color is rebuilt from its ARGB value, and such a color's Name
    /// is its eight-digit hex value, e.g. Red gives "ffff0000"; an unnamed color already has that
    /// form. GetColor parses this back.
    /// </summary>
    private string GetColorString(Color color)
    {
        if (color.IsEmpty || color.Name == "Transparent")
        {
            return "";
        }
        string colorName;
        if (color.IsNamedColor)
        {
            colorName = Color.FromArgb(color.ToArgb()).Name;
        }
        else
        {
            colorName = color.Name;
        }
        return colorName;
    }

    /// <summary>
    /// Parses an eight-digit hex ARGB string into a color: "ffff0000" parses to -65536 as an int
    /// and gives opaque red. A string that is not hex yields 0, which is transparent black.
    /// </summary>
    private Color GetColor(string name)
    {
        int argb = 0;
        try
        {
            argb = int.Parse(name, NumberStyles.HexNumber);
        }
        catch
        {
            // do nothing
        }
        return Color.FromArgb(argb);
    }

    /// <summary>
    /// Depth-first search for the first control assignable to type whose Text or Name equals name.
    /// For a C1CommandDock it checks the dock stack, then the first child of each floating dock
    /// window when that child is a C1DockingTab, then the dock's own children. Other controls are
    /// searched recursively, except MDI client areas. An empty name returns null.
    /// </summary>
    private Control FindControl(Control ctrl, string name, Type type)
    {
        if (MiscHelper.IsEmptyString(name))
        {
            return null;
        }
        foreach (Control control in ctrl.Controls)
        {
            if (type.IsAssignableFrom(control.GetType()))
            {
                if (control.Text == name || control.Name == name)
                {
                    return control;
                }
            }
            Control found = null;
            if (control is C1CommandDock)
            {
                C1CommandDock dock = (C1CommandDock)control;
                foreach (Control c in dock.GetDockStack())
                {
                    if (type.IsAssignableFrom(c.GetType()))
                    {
                        if (c.Text == name || c.Name == name)
                        {
                            return c;
                        }
                    }
                }
                foreach (FloatingDockForm floatingForm in dock.FloatingWindowList)
                {
                    if (floatingForm.Controls.Count > 0 && floatingForm.Controls[0] is C1DockingTab)
                    {
                        found = FindControl(floatingForm.Controls[0], name, type);
                        if (found != null)
                        {
                            break;
                        }
                    }
                }
                if (found == null)
                {
                    found = FindControl(control, name, type);
                }
            }
            else if (!(control is MdiClient) && control.Controls.Count > 0)
            {
                found = FindControl(control, name, type);
            }
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Linear search by Name through the holder's commands; the first match wins, and null means
    /// none.
    /// </summary>
    private C1Command GetCommand(string name, C1CommandHolder holder)
    {
        foreach (C1Command cmd in holder.Commands)
        {
            if (cmd.Name == name)
            {
                return cmd;
            }
        }
        return null;
    }

    private bool ContainsCommand(IBarInternal bar, C1Command command)
    {
        foreach (C1CommandLink link in bar.CommandLinks)
        {
            if (link.Command == command)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
}
#endregion
