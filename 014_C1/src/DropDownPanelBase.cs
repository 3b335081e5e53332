/*
 * Defines a popup form that hosts a DropDownView showing an element tree built by derived classes,
 * sizes itself from that tree's layout and supports Alt+key mnemonics. The constructor creates the
 * view and root element and installs the view as the form's Control. Mnemonic handling keeps a
 * lazy enumerator and the last key pressed, so repeated presses of the same key cycle through
 * matching elements. RefreshBounds drops that enumerator so the next press starts over.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Input.Base.Views;
using C1.Win.Input.Styles;
using C1.Win.Input.Styles.Primitives;
using C1.Win.Themes;

internal abstract class DropDownPanelBase : C1.Framework.DropDownFormBase
{
    /// <summary>
    /// Lazy walk over matching mnemonic elements, resumed on repeated presses of m_MnemonicChar;
    /// null means the next press restarts from the root.
    /// </summary>
    private IEnumerator<IMnemonicElement> m_MnemonicEnum;
    private char m_MnemonicChar;

    /// <summary>
    /// Creates the root element shown in the popup.
    /// </summary>
    protected abstract Element CreateRootElement();

    /// <summary>
    /// Base form for drop-down editor
    /// </summary>
    /// <param name="owner">Parent editor of this form</param>
    public DropDownPanelBase(IDropDownOwner owner) : base(owner)
    {
        this.SetStyle(ControlStyles.Opaque, true);
        // CreateView and CreateRootElement are virtual calls made from the base constructor, so
        // overrides run before the derived constructor body and must not rely on its fields.
        m_XView = CreateView();
        ((DropDownView)m_XView).Host = this;
        m_XView.BorderStyle = BorderStyle.None;
        m_XView.Cursor = Cursors.Default;
        m_XView.ScrollBars = ScrollBars.None;
        m_XView.Element = CreateRootElement();
        this.Control = m_XView;
    }

    /// <summary>
    /// Releases unmanaged resources
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // A second Dispose call returns here without reaching base.
        if (IsDisposed) return;
        base.Dispose(disposing);
    }

    private readonly XView m_XView;
    /// <summary>
    /// Gets the XView of this popup element.
    /// </summary>
    public XView View
    {
        get { return m_XView; }
    }

    private bool m_HasBeenSetSize;
    internal bool IsContentReady
    {
        get { return m_HasBeenSetSize; }
        set { m_HasBeenSetSize = value; }
    }

    /// <summary>
    /// Applies the given style.
    /// </summary>
    /// <param name="newStyle">The new style to apply.</param>
    /// <param name="applyType">The apply type.</param>
    public override void ApplyStyle(BaseStyle newStyle, int applyType)
    {
        // Only styles exposing a DropDownStyle change anything here; the corner shape is copied
        // from it.
        if (newStyle is IDropDownStyleSupport<DropDownStyle> dropDownStyle)
        {
            Corners = dropDownStyle.DropDown.Corners;
        }
    }

    /// <summary>
    /// Refresh the content.
    /// </summary>
    protected override void RefreshBounds()
    {
        // Invalidate Mnemonic Enumerators
        m_MnemonicEnum = null;

        base.RefreshBounds();
    }

    /// <summary>
    /// Gets the content size of popup form.
    /// </summary>
    protected override Size GetContentSize()
    {
        Element content = m_XView.Element;
        // Marking the root dirty before Layout makes it measure again with the view's Graphics;
        // the resulting Size becomes the popup content size.
        content.SetDirty();
        using (Graphics g = m_XView.CreateGraphics())
        {
            content.Layout(g);
        }
        return content.Size;
    }

    internal virtual XView CreateView()
    {
        return new DropDownView();
    }

    internal virtual AccessibleRole DefaultAccessibleRole
    {
        get
        {
            return AccessibleRole.MenuPopup;
        }
    }

    protected override void CheckHover()
    {
        m_XView.CheckHover();
    }

    /// <summary>
    /// Raises the ItemClicked event.
    /// </summary>
    /// <param name="clickedItem">Element of contents near which mouse click happened.</param>
    public void SelectItem(Element clickedItem)
    {
        // A null item still posts changes when AlwaysPostChanges is set.
        ItemClicked(clickedItem, clickedItem != null || AlwaysPostChanges, false);
    }

    protected override bool ProcessMnemonic(char charCode)
    {
        // Mnemonics are handled only while Alt is held; returning false otherwise lets normal
        // processing continue.
        if ((ModifierKeys & Keys.Alt) != 0)
        {
            IMnemonicElement elem = NextMnemonicElement(View.Element, charCode);
            if (elem != null)
            {
                return elem.HandleMnemonic();
            }
        }
        return false;
    }

    private IMnemonicElement NextMnemonicElement(Element root, char c)
    {
        // A new key or a dropped enumerator starts a fresh walk from the root.
        if ((m_MnemonicChar != c) || (m_MnemonicEnum == null))
        {
            m_MnemonicChar = c;
            m_MnemonicEnum = NextMnemonicElementStartingThere(root, c).GetEnumerator();
        }
        while (m_MnemonicEnum.MoveNext())
        {
            if (((Element)m_MnemonicEnum.Current).IsVisible)
            {
                return m_MnemonicEnum.Current;
            }
        }
        // When the walk runs out it wraps to the start. For example, with elements A and B
        // matching 'f', Alt+F gives A, then B, then A again. Null is returned only when a full
        // fresh walk finds no visible match.
        m_MnemonicEnum = NextMnemonicElementStartingThere(root, c).GetEnumerator();
        while (m_MnemonicEnum.MoveNext())
        {
            if (((Element)m_MnemonicEnum.Current).IsVisible)
            {
                return m_MnemonicEnum.Current;
            }
        }
        return null;
    }

    private IEnumerable<IMnemonicElement> NextMnemonicElementStartingThere(Element element, char mnemonicChar)
    {
        // The walk is depth-first, visiting a parent before its children; a hidden or disabled
        // element skips its whole subtree.
        if (element.IsVisible && element.IsEnabled)
        {
            ContentElement contentElement = (element as ContentElement);
            if (contentElement != null && contentElement.RenderStyle.HotkeyPrefix != HotkeyPrefix.None)
            {
                string content = contentElement.GetValue() as string;
                // Only string content whose hotkey prefix is enabled can match. The yielded item
                // is the IMnemonicElement parent found by GetParentOfType, so two matching texts
                // under one parent yield that parent twice.
                if (content != null && Control.IsMnemonic(mnemonicChar, content))
                {
                    IMnemonicElement mnemonicElement = contentElement.GetParentOfType(typeof(IMnemonicElement)) as IMnemonicElement;
                    if (mnemonicElement != null)
                    {
                        yield return mnemonicElement;
                    }
                }
            }
            if (element.HasChildren)
            {
                foreach (Element child in element.Children)
                {
                    foreach(IMnemonicElement result in NextMnemonicElementStartingThere(child, mnemonicChar))
                    {
                        yield return result;
                    }
                }
            }
        }
        yield break;
    }
}
