/*
 * Adds a customization dropdown to a toolbar and runs the customizer window behind it.
 * CustomizeMenuLink builds two menus inside a private holder: an options menu that contains a link
 * to an add/remove menu. Each time the add/remove menu opens, it rebinds to the toolbar's current
 * holder and uses CustomizeManager.CopyCommands to copy that holder's displayable commands into
 * the private holder. It then rebuilds a checkable list, and checking or unchecking an entry
 * inserts or removes the matching link on the toolbar. Reset and Customize entries call the
 * holder's ResetToolbar and CustomizeManager.ShowCustomizer. CustomizeManager keeps the attached
 * holder, its host form, the collected toolbars and the command categories, and the customizer
 * form reads them through index-based accessors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using C1.Win.Command;

/// <summary>
/// Link placed on a toolbar whose command is either the options menu or the add/remove menu, chosen
/// through BarReference.
/// </summary>
[ToolboxItem(false)]
[DesignTimeVisible(false)]
internal class CustomizeMenuLink : C1CommandLink
{
    internal Form OwnerForm;
    /// <summary>
    /// Holder currently bound to the toolbar; it is looked up again on every popup because the
    /// toolbar may move to another holder.
    /// </summary>
    private C1CommandHolder m_CommandHolder;
    /// <summary>
    /// Holder found at construction, kept as a fallback whenever the current holder has no
    /// commands.
    /// </summary>
    private C1CommandHolder m_DefaultCommandHolder;

    private C1ToolBar m_ToolBar;
    private C1CommandMenu m_RemoveMenu;
    private C1CommandMenu m_CustomizeMenu;
    private C1CommandLink m_RemoveMenuLink;
    private C1CommandLink m_ResetLink;
    private C1CommandLink m_CustomizeLink;

    /// <summary>
    /// Private holder that owns both menus and the command copies made by CopyCommands, so the
    /// copies never land in the application's own holder.
    /// </summary>
    private C1CommandHolder m_MenuHolder = new C1CommandHolder(true);
    private CustomizeManager m_CommandHolderCustomizer = new CustomizeManager();
    /// <summary>
    /// Backs BarReference; true means the link shows the options menu, false means it shows the
    /// add/remove menu directly.
    /// </summary>
    private bool m_ShowResetOption = true;

    // Constructor
    public CustomizeMenuLink(C1ToolBar bar)
    {
        // The toolbar must be stored before InitializeComponents, which looks up the holder from
        // it.
        m_ToolBar = bar;
        ButtonLook = ButtonLookFlags.Text;
        this.InitializeComponents();

        // Apply new Theme
        m_RemoveMenu.p_ApplyNewTheme(((IC1StyledControl)bar).StyleDescriptor);
        m_CustomizeMenu.p_ApplyNewTheme(((IC1StyledControl)bar).StyleDescriptor);

        // Placeholder entry for the add/remove menu; the first PopulateCommands clears it with
        // ClearAll.
        C1CommandLink l = new C1CommandLink();
        m_RemoveMenu.CommandLinks.Add(l);
    }

    private void InitializeComponents()
    {
        // GetHolder can yield null, which is why the UI string setup below is guarded.
        m_DefaultCommandHolder = m_CommandHolder = C1CommandHolder.GetHolder(m_ToolBar);

        m_RemoveMenu = new C1CommandMenu();
        m_RemoveMenu.Popup += new EventHandler(this.OnRemoveMenuPopup);

        // Keeps every entry visible rather than collapsing the less recent ones.
        m_RemoveMenu.HideNonRecentLinks = false;
        m_RemoveMenu.SeparateCheckBar = true;
        m_MenuHolder.Commands.Add(m_RemoveMenu);

        m_RemoveMenuLink = new C1CommandLink(m_RemoveMenu);
        m_RemoveMenuLink.ButtonLook = ButtonLookFlags.Text;

        m_CustomizeMenu= new C1CommandMenu();
        m_CustomizeMenu.HideNonRecentLinks = false;
        // Nests the add/remove menu as a submenu of the options menu.
        m_CustomizeMenu.CommandLinks.Add(m_RemoveMenuLink);
        m_CustomizeMenu.Popup += new EventHandler(this.OnCustomizeMenuPopup);

        ((C1Command)m_CustomizeMenu).ServiceState = TransferMode.Primary;
        m_MenuHolder.Commands.Add(m_CustomizeMenu);


        if (m_CommandHolder != null)
        {
            m_CustomizeMenu.Text = m_CommandHolder.UIStrings[
                                        UIStringsEnum.CustomizeToolbarOptions];

            m_RemoveMenu.Text = m_CommandHolder.UIStrings[
                                UIStringsEnum.CustomizeAddRemoveItems];

            // Subscribing keeps the menu texts in step when the holder's UI strings change later.
            m_CommandHolder.UIStrings.CollectionChanged += new EventHandler(UIStringsCollectionChanged);
        }
    }

    /// <summary>
    /// Updates all captions from the changed string collection. The reset and customize links exist
    /// only after the first PopulateCommands, so they are null-checked.
    /// </summary>
    private void UIStringsCollectionChanged(object sender, EventArgs e)
    {
        UIStrings uIStrings = (UIStrings)sender;
        m_CustomizeMenu.Text = uIStrings[UIStringsEnum.CustomizeToolbarOptions];
        m_RemoveMenu.Text = uIStrings[UIStringsEnum.CustomizeAddRemoveItems];

        if (m_ResetLink != null)
        {
            m_ResetLink.Command.Text = uIStrings[UIStringsEnum.CustomizeReset];
        }
        if (m_CustomizeLink != null)
        {
            m_CustomizeLink.Command.Text = uIStrings[UIStringsEnum.CustomizeCustomize];
        }
    }
    
    /// <summary>
    /// Hides the base member. Setting it swaps this link's Command between the options menu (true)
    /// and the add/remove menu (false).
    /// </summary>
    public new bool BarReference
    { 
        get
        {
            return m_ShowResetOption;
        }
        set
        {
            m_ShowResetOption = value;
            if (m_ShowResetOption)
            {
                this.Command = m_CustomizeMenu;
            }
            else
            {
                this.Command = m_RemoveMenu;
            }
        }
    }

    /// <summary>
    /// Hides the base member and returns the toolbar this link customizes.
    /// </summary>
    public new C1ToolBar Links
    {
        get
        {
            return m_ToolBar;
        }
    }

    /// <summary>
    /// Holder handed to the customizer. It falls back to the default holder when the current one
    /// has no commands, so the window still has something to list.
    /// </summary>
    private C1CommandHolder CommandHolder
    {
        get
        {
            if (m_CommandHolder.Commands.Count > 0)
            {
                return m_CommandHolder;
            }
            else
            {
                return m_DefaultCommandHolder;
            }
        }
    }

    /// <summary>
    /// Returns the first non-null link whose Command name or FallbackCommand name equals the given
    /// name, or null when nothing matches.
    /// </summary>
    private static C1CommandLink FindCommandLink(string name, C1CommandLinks links)
    {
        foreach (C1CommandLink link in links)
        {
            if (link != null)
            {
                if (link.Command.Name == name)
                {
                    return link;
                }
                if (link.FallbackCommand != null)
                {
                    if (link.FallbackCommand.Name == name)
                    {
                        return link;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Rebuilds the add/remove menu from scratch. It needs m_CommandHolder to be non-null and
    /// m_MenuHolder to be freshly filled by CopyCommands, and the Begin/EndUpdate pair defers
    /// layout until all entries are added.
    /// </summary>
    void PopulateCommands()
    {
        m_RemoveMenu.CommandLinks.BeginUpdate();
        m_RemoveMenu.CommandLinks.ClearAll();
        
        m_MenuHolder.DefaultLayout = m_CommandHolder.DefaultLayout;
        // Fills the menu with links for this toolbar, identified by its Text and Name, from the
        // private holder's layout after copying the real holder's default layout into it.
        m_MenuHolder.CommandXml.ApplyBarLinks(m_RemoveMenu, m_ToolBar.Text, m_ToolBar.Name);

        C1Command c;
        // Each real entry becomes a self-toggling check item that is checked when the toolbar
        // already shows a link with that command name. It is enabled only when the toolbar allows
        // add/remove.
        foreach (C1CommandLink link in m_RemoveMenu.CommandLinks)
        {
            if (link.Command != C1Command.Empty)
            {
                link.Command.CheckAutoToggle = true;
                link.Command.Checked = FindCommandLink(link.Command.Name, m_ToolBar.CommandLinks) != null;
                link.Command.CheckedChanged += new CheckedChangedEventHandler(CommandCheckedChanged);
                link.Command.Enabled = (m_ToolBar.CustomizeOptions & CustomizeOptionsFlags.AllowAddRemove) > 0;
                link.Command.ServiceState = TransferMode.Secondary;
                link.ButtonLook = ButtonLookFlags.TextAndImage;
            }
        }

        // Add Reset Command:
        c = m_MenuHolder.CreateCommand();
        c.Text = m_CommandHolder.UIStrings[UIStringsEnum.CustomizeReset];
        c.Click += new ClickEventHandler(ResetCommandClick);
        m_ResetLink = new C1CommandLink(c);
        // A separator appears only when command entries sit above Reset, so an otherwise empty
        // menu does not start with a delimiter.
        m_ResetLink.Delimiter = (m_RemoveMenu.CommandLinks.Count> 0);
        m_ResetLink.ButtonLook = ButtonLookFlags.Text;
        m_RemoveMenu.CommandLinks.Add(m_ResetLink);

        // Add Customize command:
        if ((m_ToolBar.CustomizeOptions & CustomizeOptionsFlags.HideCustomizeOption) == 0)
        {
            c = m_MenuHolder.CreateCommand();
            c.Text = m_CommandHolder.UIStrings[UIStringsEnum.CustomizeCustomize];
            c.Click += new ClickEventHandler(CustomizeCommandClick);
            m_CustomizeLink = new C1CommandLink(c);
            m_CustomizeLink.Delimiter = true;
            m_CustomizeLink.ButtonLook = ButtonLookFlags.Text;
            m_RemoveMenu.CommandLinks.Add(m_CustomizeLink);
        }
        m_RemoveMenu.CommandLinks.EndUpdate();
    }

    /// <summary>
    /// Applies a toggled check entry to the toolbar. The sender is a copy, and its UserData holds
    /// the original command set by CopyCommands, which is what gets placed on or taken off the
    /// toolbar.
    /// </summary>
    private void CommandCheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        C1Command sc = ((C1Command)sender).UserData as C1Command;
        if (e.NewValue)
        {
            // Prefers a link already described in the holder's layout for this toolbar, then one
            // in the command owner's layout, and creates a plain link only if neither exists.
            C1CommandLink link = m_CommandHolder.CommandXml.FindLinkForCommand(m_ToolBar.Text, m_ToolBar.Name, sc);
            if (link == null)
            {
                if (sc.Owner != null)
                {
                    link = sc.Owner.CommandXml.FindLinkForCommand(m_ToolBar.Text, m_ToolBar.Name, sc);
                }
                if (link == null)
                {
                    link = new C1CommandLink(sc);
                }
            }
            // Starts at -1 and rises by one for each checked entry met before the loop stops at
            // the sender. The toolbar position therefore follows the order of the checked entries
            // in the menu, and when the count stays at -1 the link is appended.
            int insertIndex = -1;
            foreach (C1CommandLink CommandLink in m_RemoveMenu.CommandLinks)
            {
                if (CommandLink.Command != C1Command.Empty && CommandLink.Command.Checked)
                {
                    insertIndex++;
                }
                if (CommandLink.Command == sender)
                {
                    break;
                }
            }
            if (insertIndex >=0)
            {
                m_ToolBar.CommandLinks.Insert(insertIndex, link);
            }
            else
            {
                m_ToolBar.CommandLinks.Add(link);
            }
            link.AttachNestedControl();
        }
        else
        {
            // Unchecking removes the first toolbar link that matches the original command's name.
            C1CommandLink link = FindCommandLink(sc.Name, m_ToolBar.CommandLinks);
            if (link != null)
            {
                m_ToolBar.CommandLinks.Remove(link);
            }
        }

        // Re-lays out whichever popup is open, either this link's menu or its parent menu, so the
        // changed item list shows without closing the menu.
        IBarInternal menu = Command as IBarInternal;
        if (menu != null)
        {
            if (menu.MenuForm != null)
            {
                ((MenuPopup)menu.MenuForm).p_RelayoutMenu();
            }
            else if (menu.ParentBar is C1CommandMenu)
            {
                ((MenuPopup)menu.ParentBar.MenuForm).p_RelayoutMenu();
            }
        }
    }

    private void ResetCommandClick(object sender, ClickEventArgs e)
    {
        // Resets the layout of the toolbar identified by its Text.
        m_CommandHolder.ResetToolbar(m_ToolBar.Text);
    }

    private void CustomizeCommandClick(object sender, ClickEventArgs e)
    {
        // Registers this link as the active one before the customizer window opens.
        ToolBarAddIn.ActiveDragLink = this;
        m_CommandHolderCustomizer.ShowCustomizer(CommandHolder);
    }

    /// <summary>
    /// Rebinding must come first because RefreshRemoveMenu reads the holder it sets.
    /// </summary>
    void OnRemoveMenuPopup(object sender, EventArgs e)
    {
        OnCustomizeMenuPopup(sender, e);
        RefreshRemoveMenu();
    }

    /// <summary>
    /// Order matters: AttachHolder sets the source holder that CopyCommands reads, and the commands
    /// CopyCommands recreates are what PopulateCommands lists.
    /// </summary>
    private void RefreshRemoveMenu()
    {
        m_CommandHolderCustomizer.AttachHolder(m_CommandHolder);
        m_CommandHolderCustomizer.CopyCommands(m_MenuHolder, m_DefaultCommandHolder);
        PopulateCommands();
    }

    /// <summary>
    /// Rebinds to the toolbar's current holder. It drops the string-change subscription on a holder
    /// that is no longer in use and shares the image list so the copied commands can resolve
    /// ImageIndex.
    /// </summary>
    private void OnCustomizeMenuPopup(object sender, EventArgs args)
    {
        C1CommandHolder formerHolder = m_CommandHolder;
        m_CommandHolder = C1CommandHolder.GetHolder(m_ToolBar);
        if (formerHolder != null && !(object.ReferenceEquals(formerHolder, m_CommandHolder)))
        {
            formerHolder.UIStrings.CollectionChanged -= new EventHandler(UIStringsCollectionChanged);
        }

        if (m_CommandHolder != null)
        {
            m_MenuHolder.ImageList = m_CommandHolder.ImageList;
            m_CommandHolder.UIStrings.CollectionChanged += new EventHandler(UIStringsCollectionChanged);
        }
        if (m_ToolBar != null)
        {
            m_RemoveMenu.ThemeChanged(m_ToolBar.Theme);
        }
    }
}

/// <summary>
/// Collects toolbars and command categories for one holder and makes the changes requested by the
/// customizer form: showing, adding, renaming and removing toolbars and toggling customize mode.
/// </summary>
internal class CustomizeManager
{
    Form m_ParentForm;
    C1CommandHolder m_CommandHolder;
    /// <summary>
    /// Dock where new toolbars are placed; it stays null when no dock was found, and new bars then
    /// go straight onto the host form.
    /// </summary>
    C1CommandDock m_CustomizerSector;
    /// <summary>
    /// Toolbars listed in the customizer; the index arguments of the methods below refer to
    /// positions in this list.
    /// </summary>
    ArrayList m_ToolBars = new ArrayList();
    ArrayList m_Categories = new ArrayList();

    public CustomizeManager()
    {
    }

    /// <summary>
    /// The host form is the outermost parent of the holder's owner; it is null when that parent is
    /// not a Form.
    /// </summary>
    public void AttachHolder(C1CommandHolder holder)
    {
        m_CommandHolder = holder;
        m_ParentForm = MiscHelper.MasterParent(m_CommandHolder.Owner) as Form;
    }

    /// <summary>
    /// Attaches the holder, collects toolbars and categories, creates the form from the holder's
    /// configured class name, binds it to this manager, switches the bars into customize mode and
    /// shows the form modelessly.
    /// </summary>
    public void ShowCustomizer(C1CommandHolder holder)
    {
        this.AttachHolder(holder);
        this.PopulateToolBarList();
        C1CustomizerForm customizeForm = C1CommandHolder.CreateInstanceByName(m_CommandHolder.CustomizerFormClassName, typeof(C1CustomizerForm), "Customizer form") as C1CustomizerForm;
        customizeForm.CompleteInit(this);
        this.SetCustomizeMode(true);
        customizeForm.Show();
    }

    public Form HostForm
    {
        get
        {
            return m_ParentForm;
        }
    }

    public C1CommandHolder Holder
    {
        get
        {
            return m_CommandHolder;
        }
    }



    public int ToolBarCount
    {
        get
        {
            return m_ToolBars.Count;
        }
    }

    /// <summary>
    /// Returns null for an out-of-range index, while SetToolBarVisible, RenameToolBar and
    /// RemoveToolBar index the list directly.
    /// </summary>
    public C1ToolBar GetToolBar(int index)
    {
        if (index >= 0 && index < m_ToolBars.Count)
        {
            return (C1ToolBar)m_ToolBars[index];
        }
        return null;
    }

    public int CategoryCount
    {
        get
        {
            return m_Categories.Count;
        }
    }

    /// <summary>
    /// Returns an empty string for an out-of-range index.
    /// </summary>
    public string GetCategory (int categoryIndex)
    {
        if (categoryIndex >= 0 && categoryIndex < m_Categories.Count)
        {
            return m_Categories[categoryIndex].ToString();
        }
        return string.Empty;
    }

    public bool HasLayoutKey
    {
        get
        {
            return (m_CommandHolder.LayoutKeyName.Length > 0);
        }
    }

    public bool HasDock
    {
        get
        {
            return m_CustomizerSector != null;
        }
    }

    /// <summary>
    /// Changes visibility only for toolbars that allow customizing, raising the added or removed
    /// event to match, and returns whether the change was allowed.
    /// </summary>
    public bool SetToolBarVisible(int index, bool visible)
    {
        C1ToolBar tb = (C1ToolBar)m_ToolBars[index];
        bool allow = ((tb.CustomizeOptions & CustomizeOptionsFlags.AllowCustomizing) > 0);
        if (allow)
        {
            tb.Visible = visible;
            if (visible)
            {
                m_CommandHolder.OnCustomizeToolBarAdded(new CustomizeToolBarEventArgs(tb));
            }
            else
            {
                m_CommandHolder.OnCustomizeToolBarRemoved(new CustomizeToolBarEventArgs(tb));
            }
        }
        return allow;
    }

    /// <summary>
    /// Creates a toolbar with a unique name, keeping the default colors and font when it is given
    /// empty colors or a null font. It is measured into the known dock, or added to the host form
    /// when no dock is known, and it starts in customize mode.
    /// </summary>
    public void AddToolBar(string text, Color backColor, Color foreColor, Font font)
    {
        C1ToolBar tbar = new C1ToolBar(true);
        tbar.Name = EnumerateNewToolbarName();
        tbar.Text = text;
        if (!backColor.IsEmpty)
        {
            tbar.BackColor = backColor;
        }
        if (!foreColor.IsEmpty)
        {
            tbar.ForeColor = foreColor;
        }
        if (font != null)
        {
            tbar.Font = font;
        }
        ((IBarInternal)tbar).SetHolderAndMasterForm(m_CommandHolder, m_ParentForm);
        if (m_CustomizerSector != null)
        {
            Rectangle rectNew = m_CustomizerSector.GetChildBounds(tbar.MeasureLayout(m_CustomizerSector.Bounds));
            if (!rectNew.IsEmpty)
            {
                tbar.Bounds = rectNew;
            }
            m_CustomizerSector.Controls.Add(tbar);
            m_CustomizerSector.RelayoutDock();
        }
        else
        {
            m_ParentForm.Controls.Add(tbar);
        }
        ((IBarInternal)tbar).CustomizeMode = true;
        m_ToolBars.Add(tbar);
    }

    public void RenameToolBar(int index, string text)
    {
        ((C1ToolBar)m_ToolBars[index]).Text = text;
    }

    /// <summary>
    /// The removal event fires while the bar is still intact. The floating parent is captured
    /// before Dispose, since disposing detaches the control, and the form is closed afterwards.
    /// </summary>
    public void RemoveToolBar(int index)
    {
        C1ToolBar tb = (C1ToolBar)m_ToolBars[index];
        m_CommandHolder.OnCustomizeToolBarRemoved(new CustomizeToolBarEventArgs(tb));
        FloatingBarForm parent = tb.Parent as FloatingBarForm;
        m_ToolBars.RemoveAt(index);
        tb.CustomizedBarInfo.SetCustomized(false);
        tb.Dispose();
        tb.CustomizedBarInfo.Release();
        if (parent != null)
        {
            parent.Close();
        }
    }
    public UIStrings UiStrings
    {
        get
        {
            return m_CommandHolder.UIStrings;
        }
    }

    // Clone commands to customizer:
    public void CopyCommands(C1CommandHolder holder, C1CommandHolder defaultHolder = null)
    {
        holder.Commands.Clear();
        holder.ImageList = m_CommandHolder.ImageList;


        C1CommandHolder cch = m_CommandHolder;
        if (m_CommandHolder.Commands.Count == 0 && defaultHolder != null)
        {
            cch = defaultHolder;
        }
        foreach (C1Command c in cch.Commands)
        {
            if (this.CanShowCommand(c))
            {
                C1Command sc = holder.CreateCommand();
                sc.Category = c.Category;
                sc.Name = c.Name;
                sc.Text = c.Text;
                if (c.Icon != null)
                {
                    sc.Icon = c.Icon;
                }
                else if (c.ImageIndex != -1)
                {
                    sc.ImageIndex = c.ImageIndex;
                }
                else if (c.Image != null)
                {
                    sc.Image = c.Image;
                }
                sc.ToolTipText = c.ToolTipText;
                sc.UserData = c;
                if (sc.Text == null || sc.Text.Length == 0)
                {
                    if (c is C1CommandControl && ((C1CommandControl)c).Control != null)
                    {
                        sc.Text = ((C1CommandControl)c).Control.Name;
                    }
                }
                sc.Visible = c.Visible;
            }
        }
    }

    /// <summary>
    /// Starts from the number of listed toolbars and counts up until no toolbar in the holder has
    /// the name. For example, with two listed bars and an existing "_cust_2", it tries "_cust_2",
    /// then returns "_cust_3".
    /// </summary>
    private string EnumerateNewToolbarName()
    {
        int customToolBarCount = m_ToolBars.Count;
        ArrayList barList = new ArrayList();
        m_CommandHolder.CollectToolBars(barList);
        List<C1ToolBar> toolbars = barList.ToArray().Cast<C1ToolBar>().ToList();

        string name = "_cust_" + customToolBarCount;

        while (toolbars.Count(x => x.Name == name) > 0)
        {
            customToolBarCount += 1;
            name = "_cust_" + customToolBarCount;
        }
        return name;
    }

    /// <summary>
    /// Keeps only the toolbars docked or floating in a dock, and walks backwards so that removing
    /// an entry does not skip the next one. Because the loop ends at the lowest index, the dock of
    /// the first kept toolbar becomes the sector. With no toolbars it takes a dock found under the
    /// holder's owner.
    /// </summary>
    private void PopulateToolBarList()
    {
        m_ToolBars.Clear();
        m_CommandHolder.CollectToolBars(m_ToolBars);

        if (m_ToolBars.Count == 0)
        {
            // Try to load customized toolbars
            C1Stack st = C1CommandDock.FindDockDescendants(m_CommandHolder.Owner, typeof(C1CommandDock), null);
            if (st.Count > 0)
            {
                m_CustomizerSector = (C1CommandDock)st.Pop();
            }
        }
        else
        {
            for (int i = m_ToolBars.Count - 1; i >= 0; i--)
            {
                C1ToolBar tb = (C1ToolBar)m_ToolBars[i];
                if (tb.Parent is C1CommandDock)
                {
                    m_CustomizerSector = tb.Parent as C1CommandDock;
                }
                else if (tb.Parent is FloatingBarForm)
                {
                    m_CustomizerSector = ((FloatingBarForm)tb.Parent).Dock;
                }
                else
                {
                    m_ToolBars.Remove(tb);
                }
            }
        }

        m_Categories.Clear();
        this.PopulateCategories();
    }

    // Commands can show if the command is not hidden and not in reserved category(MdiSysMenu and MDIListCommand category)
    private bool CanShowCommand(C1Command c)
    {
        if (c.Category == "MDISysMenu" || (c is C1CommandMdiList))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Adds each non-empty category once, in the order first met, reading only the attached holder.
    /// </summary>
    void PopulateCategories()
    {
        foreach (C1Command c in m_CommandHolder.Commands)
        {
            if (this.CanShowCommand(c) && c.Category.Length != 0)
            {
                string category = c.Category;
                if (!m_Categories.Contains(category))
                {
                    m_Categories.Add(category);
                }
            }
        }
    }
    
    /// <summary>
    /// Only movable or floating bars change mode.
    /// </summary>
    public void SetCustomizeMode(bool inCustomize)
    {
        for (int n = 0; n < ToolBarCount; n++)
        {
            C1ToolBar bar = this.GetToolBar(n);
            if (bar.Movable || bar.Floating)
            {
                ((IBarInternal)bar).CustomizeMode = inCustomize;
            }
        }
    }

    public void NotifyCustomizeStarted()
    {
        // Asks the holder to save its layout before the customizer makes changes.
        m_CommandHolder.RaiseLayoutSave(EventArgs.Empty);
    }

    public void NotifyCustomizeEnded()
    {
        // Reloads the layout and then collects the toolbars again, since the set of bars may have
        // changed.
        m_CommandHolder.RaiseLayoutLoad(EventArgs.Empty);
        this.PopulateToolBarList();
    }

    public void ResetLayout()
    {
        // Resets the layout and then collects the toolbars again to match it.
        m_CommandHolder.LayoutReset();
        this.PopulateToolBarList();
    }

    public C1NewToolbarForm CreateNewToolbarForm()
    {
        // The as-cast yields null when the created object is not a C1NewToolbarForm.
        return C1CommandHolder.CreateInstanceByName(
            m_CommandHolder.NewToolbarFormClassName, typeof(C1NewToolbarForm), "New toolbar form") 
            as C1NewToolbarForm;
    }
}
