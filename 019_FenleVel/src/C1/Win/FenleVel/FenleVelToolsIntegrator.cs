/*
 * Connects a FenleVelPane to the ToolStrip items, thumbnail and outline views, search panel,
 * progress bar and status label found in the same window. Item clicks, key presses and drop-down
 * choices become pane calls, and pane state is reflected back onto the items. AttachTools walks
 * from the root control. AttachToolStrip and AttachItem subscribe to strips and to items whose Tag
 * maps to an action other than None, recording them in m_toolstrips and m_actionItems, and
 * DetachTools reverses all of it. Pane PropertyChanged and LongOperation events drive StateUpdate,
 * the progress bar and the status text, and most user actions first pass through IsActionCanceled
 * so the pane's user-action event can veto them. Text search keeps its query, filters, result
 * array and current index in fields shared by the search methods.
 */
namespace C1.Win.FenleVel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Globalization;
    using System.Windows.Forms;

    public partial class FenleVelToolsIntegrator
    {
        // 快速回顾：
        // 有預覽元件：目前作業由預覽元件負責。
        // 尚未有預覽元件：目前作業被暫時保留。

        #region 常數宣告

        static readonly string c_zoomItemFmtClean = C1.Win.FenleVel.Localization.Strings.ToolsIntegrator.ZoomPercentItemFmt;
        /// <summary>
        /// Both formats are filled with a zoom factor: BuildZoomMenu uses the item format for each
        /// zoom step, and ZoomFactorText uses the text format for the current factor.
        /// value_from_zoomItemText parses such texts back by cutting at the first '%' and dividing
        /// by 100, and OnDropDownOpening compares the text-format result with menu item texts as
        /// plain strings.
        /// </summary>
        static readonly string c_zoomTextFmtClean = C1.Win.FenleVel.Localization.Strings.ToolsIntegrator.ZoomPercentTextFmt;

        /// <summary>
        /// 用來識別進度列的「tag 字串」，它可用於「在編輯時期，標記設計階段警示卡(Smart tag)中物件選擇 ListBox 應該顯示的物件」。
        /// </summary>
        public const string c_PreviewProgressBarTag = "FenleVelProgressBar";

        /// <summary>
        /// 用來識別狀態列的「tag 字串」，它可用於「在編輯時期，標記設計階段警示卡(Smart tag)中物件選擇 ListBox 應該顯示的物件」。
        /// </summary>
        public const string c_PreviewStatusLabelTag = "FenleVelStatusLabel";

        /// <summary>
        /// 用來識別搜尋工具列的「tag 字串」，它可用於「在編輯時期，標記設計階段警示卡(Smart tag)中物件選擇 ListBox 應該顯示的物件」，也可用來隱藏搜尋工具列。
        /// </summary>
        public const string c_PreviewSearchToolStripTag = "FenleVelSearchToolStrip";
        #endregion

        #region 私用欄位

        /// <summary>
        /// The pane every action is sent to. It is set only through PreviewPane, whose setter moves
        /// the ParentChanged, PropertyChanged and LongOperation subscriptions from the old pane to
        /// the new one.
        /// </summary>
        private FenleVelPane m_pane;

        /// <summary>
        /// Ancestors of the pane, from its Parent upward, that OnPaneParentChanged subscribed to,
        /// so a re-parenting anywhere up the chain re-runs the attachment. The PreviewPane setter
        /// and OnPaneParentChanged unsubscribe and clear them.
        /// </summary>
        private List<System.Windows.Forms.Control> m_parents = new List<Control>();

        private FenleVelTextSearchPanel m_textsearchpanel;

        private FenleVelThumbnailView m_thumbnailView;
        /// <summary>
        /// The TabPage that directly holds the thumbnail view, or null when its parent is not a
        /// TabPage. UpdateNavigationPanel uses it together with m_outlineViewTabPage to find a
        /// shared TabControl.
        /// </summary>
        private TabPage m_thumbnailViewTabPage;

        private FenleVelOutlineView m_outlineView;
        private TabPage m_outlineViewTabPage;

        /// <summary>
        /// Requested visibility of the navigation panel. The value is kept even when no panel is
        /// found, but UpdateNavigationPanelVisibility only acts on an existing panel.
        /// </summary>
        private bool m_naviPanelVisible = true;
        private TabControl m_naviPanel;
        private Splitter m_splitter;

        /// <summary>
        /// Strips and items currently subscribed to. An item enters m_actionItems only if its Tag
        /// maps to an action other than None, and AttachItem and DetachItem test Contains, so each
        /// item is listed once.
        /// </summary>
        private List<ToolStrip> m_toolstrips = new List<ToolStrip>();
        private List<ToolStripItem> m_actionItems = new List<ToolStripItem>();

        private ToolStripProgressBar m_progressbar;
        private ToolStripStatusLabel m_statustext;

        /// <summary>
        /// True while the search toolbar is shown. Only ShowSearchToolBar and HideSearchToolBar
        /// change it, and the search text box's TextChanged handler ignores edits while it is
        /// false.
        /// </summary>
        private bool m_toolbarSearchVisible;
        private string m_searchText = string.Empty;

        private ToolStripTextBox m_searchTextBox;

        /// <summary>
        /// The match-case and whole-word toggles flipped by their buttons. SearchAll passes the
        /// first, inverted, as IgnoreCase and the second as WholeWord.
        /// </summary>
        private bool m_wholeWordFilter;
        private bool m_matchCaseFilter;
        /// <summary>
        /// Results of the last SearchAll and the index of the selected match. An index of -1 means
        /// no usable results, which makes the next SearchNext or SearchPrev rerun the whole search;
        /// ClearSearchResults resets both whenever the query or a filter changes.
        /// </summary>
        private C1TextFragment[] m_searchA;
        private int m_searchIc = -1;

        /// <summary>
        /// Action flags whose items stay visible. It starts at All, and both the
        /// AvailablePreviewActions setter and LayoutVisibleStrips test each item's ActionFlags
        /// against it.
        /// </summary>
        private FenleVelActionFlags m_availablePreviewActions = FenleVelActionFlags.All;

        private bool m_statusbarVisible = true;

        private TextSearchUIStyle m_searchUIStyle = TextSearchUIStyle.ToolBar;

        private bool m_dropMenuChecked;

        /// <summary>
        /// Set while Enter is handled in a page-number or zoom text box. The LostFocus raised when
        /// focus moves to the pane then does not apply the same text a second time.
        /// </summary>
        private bool m_ignoreKey;

        private ImageSetEnum m_imageSet = ImageSetEnum.Flat;

        /// <summary>
        /// The temporary checked item that OnDropDownOpening inserts into the zoom drop-down when
        /// the current factor matches no step. It is removed and recreated each time the drop-down
        /// opens.
        /// </summary>
        private ToolStripMenuItem m_cstZoomMenuItem = null;

        /// <summary>
        /// Used by value_from_zoomItemText. Surrounding blanks and a decimal point are allowed, but
        /// no sign, so text such as "-5" fails to parse and that method returns 0.
        /// </summary>
        private static readonly System.Globalization.NumberStyles m_sp_ctrl_paste_numberStyles =
            System.Globalization.NumberStyles.AllowLeadingWhite
            | System.Globalization.NumberStyles.AllowTrailingWhite
            | System.Globalization.NumberStyles.AllowDecimalPoint;
        #endregion
        //-------------------------------------------------------------------
        #region 建構函式/解構函式

        /// <summary> 建立「FenleVelToolsIntegrator」實體。 </summary>
        public FenleVelToolsIntegrator()
        {
        } /* FenleVelToolsIntegrator.FenleVelToolsIntegrator() */


        #endregion
        //-------------------------------------------------------------------
        #region 一般方法

        /// <summary>
        /// 監聽 <paramref name="control"/> 同一視窗階層下所有 <b>ToolStrip</b> (含其下的子控制項) 與 <b>FenleVelPane</b> 元件的相關事件。
        /// </summary>
        /// <param name="control">
        /// 要繫附工具的控制項；會在其所在的視窗階層中尋找工具。
        /// <list type="bullet">
        /// <item>
        ///   <description>此函數允許重複執行，執行前會先解除與原有工具的綁定。</description>
        /// </item>
        /// <item>
        ///   <description>若對某個 <b>ToolStrip</b> 作新增或移除動作，可呼叫此函數二次更新集成工具。</description>
        /// </item>
        /// </list>
        /// </param>
        public void AttachTools(Control control)
        {
            // 先解除與原有元件的綁定事件。
            DetachTools();

            // 沒有設定預覽控制項，不繼續執行。
            if (control == null)
            {
                // Detaching happens first, so a null control leaves the integrator unbound from
                // every tool while the pane itself stays set.
                return;
            }

            // A pane that is already set wins. The control becomes the pane only when none is set
            // and the control is one; if that pane is still initializing, the method returns with
            // nothing attached and the pane left unset.
            FenleVelPane cp = PreviewPane;
            if (cp == null && control is FenleVelPane)
            {
                cp = (FenleVelPane)control;
                if (cp.IsInitializing == true)
                {   // 初始化中，不監聽預覽元件。
                    return;
                }
                PreviewPane = cp;
            }

            // 若控制項帶有 ToolStrip 則處理之
            Control cn = control.TopLevelControl;
            // TopLevelControl is null for a control not yet placed in a form, so the Parent chain
            // is climbed by hand to its root. Every search below starts from that root, so tools
            // anywhere in the same window hierarchy are found.
            if (cn == null)
            {
                cn = control;
                while (cn.Parent != null) cn = cn.Parent;
            }
            // Each ToolStrip found goes through AttachToolStrip, which itself skips strips that
            // belong to another group or are already attached.
            foreach (ToolStrip ts in Util.FindChildren(cn, typeof(ToolStrip)))
            {
                AttachToolStrip(ts);
            }


            // 在可以之範圍內，尋找「繫附至 control 相同 FenleVelPane」的元件：FenleVelThumbnailView, FenleVelOutlineView, FenleVelTextSearchPanel
            // 在此傳入 cn 而不是傳入 control。
            foreach (FenleVelThumbnailView pt in Util.FindChildren(cn, typeof(FenleVelThumbnailView)))
            {
                // 尋找同一群組的物件
                if (!IsSameGroup(pt)) continue;

                // Only the first view of the same group is taken. Assigning it also binds the view
                // to the pane and refreshes the navigation panel lookup.
                PreviewThumbnailView = pt;
                break;
            }

            foreach (FenleVelOutlineView po in Util.FindChildren(cn, typeof(FenleVelOutlineView)))
            {
                // 尋找同一群組的物件
                if (!IsSameGroup(po)) continue;

                // The same rule as for the thumbnail view: the first outline view in the group is
                // used, and its setter binds it to the pane.
                PreviewOutlineView = po;
                break;
            }

            foreach (FenleVelTextSearchPanel ps in Util.FindChildren(cn, typeof(FenleVelTextSearchPanel)))
            {
                // 尋找同一群組的物件
                if (!IsSameGroup(ps)) continue;

                // The first search panel in the group becomes the search panel, and its setter
                // sets UsePanelForSearch from the current TextSearchUIStyle.
                PreviewTextSearchPanel = ps;
                break;
            }

            // 在可以之範圍內，尋找「繫附至 control 相同 FenleVelPane」的元件：ToolStripProgressBar, ToolStripStatusLabel
            // 在此傳入 cn 而不是傳入 control。
            foreach (ToolStripProgressBar pg in Util.FindToolStripItems(cn, typeof(ToolStripProgressBar)))
            {
                // 尋找同一群組的物件
                if (!IsSameGroup(pg.Owner)) continue;

                // 進度列的 Tag = "FenleVelProgressBar"。
                if ((pg.Tag as string) == c_PreviewProgressBarTag)
                {
                    // A progress bar qualifies only when its owning strip is in the same group and
                    // its Tag string equals c_PreviewProgressBarTag. The first such bar is used.
                    PreviewProgressBar = pg;
                    break;
                }
            }

            foreach (ToolStripStatusLabel sl in Util.FindToolStripItems(cn, typeof(ToolStripStatusLabel)))
            {
                // 尋找同一群組的物件
                if (!IsSameGroup(sl.Owner)) continue;

                // 狀態列的 Tag = "FenleVelStatusLabel"。
                if ((sl.Tag as string) == c_PreviewStatusLabelTag)
                {
                    // The status label is matched the same way, using c_PreviewStatusLabelTag, and
                    // its setter immediately copies the pane's StatusText into it.
                    PreviewStatusText = sl;
                    break;
                }
            }
        } /* FenleVelToolsIntegrator.AttachTools() */

        /// <summary> 解除與「已繫附的工具」間的綁定事件。 </summary>
        public void DetachTools()
        {
            // 因為 DetachToolStrip 會自 m_toolstrips 移除項目，因此倒序移除已繫附的 ToolStrip。
            while (m_toolstrips.Count > 0)
            {
                // The last entry is always taken because DetachToolStrip removes it from
                // m_toolstrips. A foreach over the list would throw once the list is modified,
                // while this loop ends when the list is empty.
                DetachToolStrip(m_toolstrips[m_toolstrips.Count - 1]);
            }
            // 倒序移除 m_actionItems 內剩餘的項目。
            while (m_actionItems.Count > 0)
            {
                // Whatever m_actionItems still holds after the strips are detached is released
                // here the same way. DetachItem removes each entry, so the loop ends.
                DetachItem(m_actionItems[m_actionItems.Count - 1]);
            }

            // Clearing each tool through its setter also unbinds the views from the pane and
            // empties the navigation panel and splitter references.
            PreviewThumbnailView = null;
            PreviewOutlineView = null;
            PreviewTextSearchPanel = null;
            PreviewProgressBar = null;
            PreviewStatusText = null;
        } /* FenleVelToolsIntegrator.DetachTools() */

        /// <summary>
        /// Decides whether a control belongs with the pane by comparing the C1PrintPreviewControl
        /// that Util.GetParentPreviewControl returns for each. When the pane has none, every
        /// control is accepted; otherwise the control must have the very same one. Example: a pane
        /// inside preview control A rejects a strip inside preview control B and a strip outside
        /// any preview control.
        /// </summary>
        private bool IsSameGroup(Control a)
        {
            C1PrintPreviewControl ppc1 = Util.GetParentPreviewControl(PreviewPane);
            if (ppc1 == null) return true;
            C1PrintPreviewControl ppc2 = Util.GetParentPreviewControl(a);
            if (ppc2 == null) return false;
            return (ppc1 == ppc2);
        }

        /// <summary> 監聽功能項目表 <paramref name="toolstrip"/> 上之項目。 </summary>
        /// <param name="toolstrip">要監聽的功能項目表。</param>
        public void AttachToolStrip(System.Windows.Forms.ToolStrip toolstrip)
        {
            // A strip is attached at most once, and only when it passes IsSameGroup. Its four
            // events keep the lists current when the strip moves, is disposed, or gains or loses
            // items.
            if (toolstrip != null && !m_toolstrips.Contains(toolstrip) && IsSameGroup(toolstrip))
            {
                m_toolstrips.Add(toolstrip);
                toolstrip.ParentChanged += OnToolStripParentChanged;
                toolstrip.Disposed += OnToolStripDisposed;
                toolstrip.ItemAdded += OnToolStripItemAdded;
                toolstrip.ItemRemoved += OnToolStripItemRemoved;

                // Each existing item goes through AttachItem, which keeps only items whose Tag
                // maps to an action.
                foreach (ToolStripItem item in toolstrip.Items) AttachItem(item);
            }
        } /* FenleVelToolsIntegrator.AttachToolStrip() */
        private void OnToolStripParentChanged(object sender, EventArgs e)
        {
            // A strip taken out of its parent is detached. A strip given a new parent is
            // re-attached, which AttachToolStrip ignores while the strip is still listed.
            ToolStrip ts = sender as ToolStrip;
            if (ts != null)
            {
                if (ts.Parent == null)
                {
                    DetachToolStrip(ts);
                }
                else
                {
                    AttachToolStrip(ts);
                }
            }
        }
        /// <summary>停止監聽功能項目表 <paramref name="toolstrip"/> 上之項目。</summary>
        /// <param name="toolstrip">要解除綁定的功能項目表。</param>
        public void DetachToolStrip(System.Windows.Forms.ToolStrip toolstrip)
        {
            if (toolstrip != null && m_toolstrips.Contains(toolstrip))
            {
                // The strip is removed from the list first, which is what lets the last-element
                // loop in DetachTools terminate.
                m_toolstrips.Remove(toolstrip);
                toolstrip.ParentChanged -= OnToolStripParentChanged;
                toolstrip.Disposed -= OnToolStripDisposed;
                toolstrip.ItemAdded -= OnToolStripItemAdded;
                toolstrip.ItemRemoved -= OnToolStripItemRemoved;

                foreach (ToolStripItem item in toolstrip.Items)
                {
                    DetachItem(item);
                }

                // 配合子選單的移除作業，重新掃描管理中的元件，若失效則移除與之有關資料。
                for (int i = m_actionItems.Count - 1; i >= 0; i--)
                {
                    // Walking backward lets DetachItem remove entries without skipping any. Listed
                    // items that are already disposed are released here too, whichever strip they
                    // came from.
                    if (m_actionItems[i].IsDisposed)
                    {
                        DetachItem(m_actionItems[i]);
                    }

                }
            }
        } /* FenleVelToolsIntegrator.DetachToolStrip() */
        /// <summary>
        /// Disposal detaches the strip and its items. DetachToolStrip ignores a sender that is null
        /// or not attached.
        /// </summary>
        private void OnToolStripDisposed(object sender, EventArgs e) { DetachToolStrip(sender as ToolStrip); }

        /// <summary> 當 <paramref name="item"/> 為有作用之操作元件時，開始監聽它。 </summary>
        /// <param name="item">要監聽的按鈕或功能項目。</param>
        /// <remarks>此函數會避免重複掛接相同之項目。</remarks>
        private void AttachItem(System.Windows.Forms.ToolStripItem item)
        {
            // Guarded by Contains because both AttachToolStrip and the ItemAdded handler can reach
            // the same item. Items whose Tag yields no action are never listed.
            if (m_actionItems.Contains(item)) return;

            FenleVelActionEnum a = FenleVelAction.ActionFromTag(item.Tag as string);
            if (a == FenleVelActionEnum.None) return;

            m_actionItems.Add(item);
            // Every listed item gets Click. Split buttons, text boxes and drop-down buttons also
            // get the extra events their kind raises.
            item.Click += OnItemClick;

            System.Windows.Forms.ToolStripSplitButton qSplitButton = item as System.Windows.Forms.ToolStripSplitButton;
            if (qSplitButton != null)
            {
                qSplitButton.ButtonClick += OnSplitButtonClick;
                qSplitButton.DropDownItemClicked += OnSplitButtonDropDownItemClicked;
                qSplitButton.DropDownOpening += OnSplitButtonDropDownOpening;
            }

            ToolStripTextBox qTextBox = item as ToolStripTextBox;
            if ((object)qTextBox != null)
            {
                qTextBox.LostFocus += OnTextBoxLostFocus;
                qTextBox.KeyPress += OnTextBoxKeyPress;
                qTextBox.TextChanged += OnTextBoxTextChanged;

                // The SearchText text box becomes m_searchTextBox, which ShowSearchToolBar focuses
                // and HideSearchToolBar empties. A later SearchText box replaces an earlier one.
                if (a == FenleVelActionEnum.SearchText)
                {
                    m_searchTextBox = qTextBox;
                }
            }

            ToolStripDropDownButton qDropDownButton = item as ToolStripDropDownButton;
            if ((object)qDropDownButton != null)
            {
                qDropDownButton.DropDownItemClicked += OnDropDownItemClicked;
                qDropDownButton.DropDownOpening += OnDropDownOpening;

                // A ZoomFactor drop-down gets its menu built at once from the pane's ZoomSteps.
                // With no pane the menu stays empty until RebuildZoomMenus runs from the
                // PreviewPane setter or from a ZoomSteps change.
                if (FenleVelAction.ActionFromTag(qDropDownButton.Tag as string) == FenleVelActionEnum.ZoomFactor)
                {
                    BuildZoomMenu(qDropDownButton);
                }
            }
        }
        /// <summary> 當 <paramref name="item"/> 不被所需時，停止監聽它。 </summary>
        /// <param name="item">要停止監聽的按鈕或功能項目。</param>
        /// <remarks>未受監聽的項目會被略過。</remarks>
        private void DetachItem(System.Windows.Forms.ToolStripItem item)
        {
            if (!m_actionItems.Contains(item)) return;

            // The action is read before removal so the SearchText box reference can be cleared.
            // Unlisted items return early, so a second call for the same item does nothing.
            FenleVelActionEnum a = FenleVelAction.ActionFromTag(item.Tag as string);
            m_actionItems.Remove(item);
            item.Click -= OnItemClick;

            System.Windows.Forms.ToolStripSplitButton qSplitButton = item as System.Windows.Forms.ToolStripSplitButton;
            if (qSplitButton != null)
            {
                qSplitButton.ButtonClick -= OnSplitButtonClick;
                qSplitButton.DropDownItemClicked -= OnSplitButtonDropDownItemClicked;
                qSplitButton.DropDownOpening -= OnSplitButtonDropDownOpening;
            }

            ToolStripTextBox qTextBox = item as ToolStripTextBox;
            if ((object)qTextBox != null)
            {
                qTextBox.LostFocus -= OnTextBoxLostFocus;
                qTextBox.KeyPress -= OnTextBoxKeyPress;
                qTextBox.TextChanged -= OnTextBoxTextChanged;

                if (a == FenleVelActionEnum.SearchText)
                {
                    m_searchTextBox = null;
                }
            }

            ToolStripDropDownButton qDropDownButton = item as ToolStripDropDownButton;
            if ((object)qDropDownButton != null)
            {
                qDropDownButton.DropDownItemClicked -= OnDropDownItemClicked;
                qDropDownButton.DropDownOpening -= OnDropDownOpening;
            }
        }

        /// <summary>
        /// Paired with ResumeToolStripsLayout around bulk item changes, so each strip lays out
        /// once; ResumeLayout(true) then forces the pending layout.
        /// </summary>
        private void SuspendToolStripsLayout()
        {
            for (int i = 0; i < m_toolstrips.Count; i++)
            {
                m_toolstrips[i].SuspendLayout();
            }
        }
        private void ResumeToolStripsLayout()
        {
            for (int i = 0; i < m_toolstrips.Count; i++)
            {
                m_toolstrips[i].ResumeLayout(true);
            }
        }

        #endregion

        #region 公用屬性

        #region 工作對象

        /// <summary> 取得或設定預覽工具集的核心元件。 </summary>
        public FenleVelPane PreviewPane
        {
            get
            {
                return m_pane;
            }
            set
            {
                // The old pane and every ancestor recorded in m_parents lose their handlers before
                // the field changes, so events from a replaced pane no longer reach this
                // integrator. The new pane's ancestors are not subscribed here;
                // OnPaneParentChanged does that.
                if (m_pane != null)
                {
                    foreach (System.Windows.Forms.Control c in m_parents)
                    {
                        c.ParentChanged -= OnPaneParentChanged;
                    }
                    m_parents.Clear();
                    m_pane.ParentChanged -= OnPaneParentChanged;
                    m_pane.PropertyChanged -= OnPanePropertyChanged;
                    m_pane.LongOperation -= OnPaneLongOperation;
                }
                m_pane = value;
                if (m_pane != null)
                {
                    m_pane.ParentChanged += OnPaneParentChanged;
                    m_pane.PropertyChanged += OnPanePropertyChanged;
                    m_pane.LongOperation += OnPaneLongOperation;
                }
                // Bound views follow the pane, then the zoom menus are rebuilt from the new pane's
                // ZoomSteps and every item is refreshed. With a null pane, BuildZoomMenu leaves
                // the menus empty and StateUpdate disables the tagged items.
                if (PreviewThumbnailView != null)
                {
                    PreviewThumbnailView.PreviewPane = m_pane;
                }
                if (PreviewOutlineView != null)
                {
                    PreviewOutlineView.PreviewPane = m_pane;
                }
                RebuildZoomMenus();
                StateUpdate();
            }
        }
        private void OnPaneParentChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Rebuilds the ancestor subscriptions from scratch on every change. Old ancestors
                // are unsubscribed and the tools detached; then the new Parent chain is subscribed
                // and AttachTools searches the new window. Any exception raised during this is
                // caught and ignored.
                foreach (System.Windows.Forms.Control c in m_parents)
                {
                    c.ParentChanged -= OnPaneParentChanged;
                }
                m_parents.Clear();
                DetachTools();
                if (PreviewPane != null)
                {
                    for (System.Windows.Forms.Control c2 = PreviewPane.Parent; c2 != null; c2 = c2.Parent)
                    {
                        c2.ParentChanged += OnPaneParentChanged;
                        m_parents.Add(c2);
                    }
                    // AttachTools detaches once more first; because PreviewPane is already set, it
                    // keeps that pane instead of replacing it.
                    AttachTools(m_pane);
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary> 取得或設定縮圖視圖元件。 </summary>
        public FenleVelThumbnailView PreviewThumbnailView
        {
            get
            {
                return m_thumbnailView;
            }
            set
            {
                // The old view is unbound only if it still points at this pane, so a view already
                // rebound to another pane keeps that binding.
                if (m_thumbnailView != null && m_thumbnailView.PreviewPane == PreviewPane)
                {
                    m_thumbnailView.PreviewPane = null;
                }
                m_thumbnailView = value;
                if (m_thumbnailView != null)
                {
                    // The TabPage is captured at assignment. Moving the view to another page later
                    // is not noticed until the view is assigned again.
                    m_thumbnailViewTabPage = m_thumbnailView.Parent as TabPage;
                    m_thumbnailView.PreviewPane = PreviewPane;
                }
                else
                {
                    m_thumbnailViewTabPage = null;
                }
                UpdateNavigationPanel();
            }
        } /* fenleVelToolsIntegrator.PreviewThumbnailView */

        /// <summary> 取得或設定大綱視圖元件。 </summary>
        public FenleVelOutlineView PreviewOutlineView
        {
            get
            {
                return m_outlineView;
            }
            set
            {
                if (m_outlineView != null && m_outlineView.PreviewPane == PreviewPane)
                {
                    m_outlineView.PreviewPane = null;
                }
                m_outlineView = value;
                if (m_outlineView != null)
                {
                    m_outlineViewTabPage = m_outlineView.Parent as TabPage;
                    m_outlineView.PreviewPane = PreviewPane;
                }
                else
                {
                    m_outlineViewTabPage = null;
                }
                UpdateNavigationPanel();
            }
        } /* fenleVelToolsIntegrator.PreviewOutlineView */

        /// <summary>取得或設定搜尋面板類型。</summary>
        public TextSearchUIStyle TextSearchUIStyle
        {
            get
            {
                return m_searchUIStyle;
            }
            set
            {
                // An equal value returns early, so neither the panel nor the toolbar is touched.
                if (m_searchUIStyle == value)
                {
                    return;
                }

                m_searchUIStyle = value;
                // Switching to ToolBar turns off the panel's own search and hides the search
                // toolbar. Switching away turns the panel's search on, resets its DesiredVisible
                // to false, and shows the search toolbar only when the pane is in design mode.
                if (value == TextSearchUIStyle.ToolBar)
                {
                    if (m_textsearchpanel != null)
                    {
                        // The toolbar style is paired with UsePanelForSearch set false on the
                        // panel.
                        m_textsearchpanel.UsePanelForSearch = false;
                    }
                    HideSearchToolBar();
                }
                else
                {
                    if (m_textsearchpanel != null)
                    {
                        m_textsearchpanel.UsePanelForSearch = true;
                        if (m_textsearchpanel.DesiredVisible)
                        {
                            m_textsearchpanel.DesiredVisible = false;
                        }
                    }
                    // ShowSearchToolBar reads PreviewPane.IsDesignMode itself; this branch reaches
                    // it only with a non-null pane.
                    FenleVelPane p = PreviewPane;
                    if ((object)p != null && p.IsDesignMode == true)
                    {
                        ShowSearchToolBar();
                    }
                }
            }
        }
        /// <summary>
        /// <para>取得或設定「切換顯示集成工具上的文字搜尋工具」。</para>
        /// <para>僅在搜尋面板類型為工具列時有作用。</para>
        /// </summary>
        public bool SearchToolBarVisible
        {
            get
            {
                return m_toolbarSearchVisible;
            }
            set
            {
                // The value is ignored unless the style is ToolBar and it differs from the current
                // one. ShowSearchToolBar and HideSearchToolBar change m_toolbarSearchVisible
                // themselves, so this setter never writes the field directly.
                if (m_searchUIStyle != TextSearchUIStyle.ToolBar || m_toolbarSearchVisible == value)
                {
                    return;
                }

                if (value)
                {
                    ShowSearchToolBar();
                }
                else
                {
                    HideSearchToolBar();
                }
            }
        }

        /// <summary> 取得或設定內文搜尋面板。 </summary>
        public FenleVelTextSearchPanel PreviewTextSearchPanel
        {
            get
            {
                return m_textsearchpanel;
            }
            set
            {
                // The old panel's handlers are removed before it is replaced. The new panel gets
                // UsePanelForSearch from the style and handlers for VisibleChanged and
                // DesiredVisibleChanged, which refresh item states and show or collapse the panel.
                if (m_textsearchpanel != null)
                {
                    m_textsearchpanel.VisibleChanged -= OnSearchPanelVisibleChanged;
                    m_textsearchpanel.DesiredVisibleChanged -= OnSearchPanelDesiredVisibleChanged;
                }
                m_textsearchpanel = value;
                if (m_textsearchpanel != null)
                {
                    m_textsearchpanel.UsePanelForSearch = (TextSearchUIStyle == TextSearchUIStyle.Panel);
                    m_textsearchpanel.VisibleChanged += OnSearchPanelVisibleChanged;
                    m_textsearchpanel.DesiredVisibleChanged += OnSearchPanelDesiredVisibleChanged;
                }
            }
        }

        /// <summary> 在 <b>FenleVelToolsIntegrator</b> 中運作的 <b>ToolStripProgressBar</b>。 </summary>
        public System.Windows.Forms.ToolStripProgressBar PreviewProgressBar
        {
            get
            {
                return m_progressbar;
            }
            set
            {
                // Only stored here. OnPanePropertyChanged and OnPaneLongOperation read it on each
                // Busy change and each progress report.
                m_progressbar = value;
            }
        } /* fenleVelToolsIntegrator.PreviewProgressBar */


        /// <summary> 在 <b>FenleVelToolsIntegrator</b> 中運作的 <b>ToolStripStatusLabel</b>。 </summary>
        /// <remarks> 設定時會顯示預覽元件目前的狀態文字。 </remarks>
        public System.Windows.Forms.ToolStripStatusLabel PreviewStatusText
        {
            get
            {
                return m_statustext;
            }

            set
            {
                // The label is filled right away only when a pane exists. After that, each
                // StatusText property change updates it.
                m_statustext = value;
                if (m_statustext != null && PreviewPane != null)
                {
                    m_statustext.Text = PreviewPane.StatusText;
                }
            }
        } /* fenleVelToolsIntegrator.PreviewStatusText */
        #endregion

        #region 工具集作業功能旗標

        /// <summary> 具備的 FenleVelPane 工具集作業功能旗標。 </summary>
        public FenleVelActionFlags AvailablePreviewActions
        {
            get
            {
                return m_availablePreviewActions;
            }
            set
            {
                // Each listed item's action flags are ANDed with the new mask: any shared bit
                // shows the item, and no shared bit sets its Visible and Available to false.
                // LayoutVisibleStrips then hides strips left without a qualifying item.
                m_availablePreviewActions = value;
                SuspendToolStripsLayout();
                foreach (System.Windows.Forms.ToolStripItem item in m_actionItems)
                {
                    FenleVelActionEnum action = FenleVelAction.ActionFromTag(item.Tag as string);
                    if (action != FenleVelActionEnum.None)
                    {
                        bool btemp = ((FenleVelAction.ActionFlags(action) & m_availablePreviewActions) != 0L);
                        item.Visible = btemp;
                        item.Available = btemp;
                    }
                }
                ResumeToolStripsLayout();
                LayoutVisibleStrips();
            } /* fenleVelToolsIntegrator.AvailablePreviewActions.set */
        }

        #endregion

        #region 圖示集設定

        /// <summary>指定預覽工具中按鈕之 <b>Image</b> 所使用的圖示集。</summary>
        public ImageSetEnum ImageSet
        {
            get
            {
                return m_imageSet;
            }
            set
            {
                // Every listed item gets the image for its action from the new set. Then the zoom
                // tool drop-down images are refreshed and the pane applies the set itself. An
                // unchanged value does nothing.
                if (m_imageSet != value)
                {
                    m_imageSet = value;

                    SuspendToolStripsLayout();
                    foreach (ToolStripItem i in m_actionItems)
                    {
                        FenleVelActionEnum action = FenleVelAction.ActionFromTag(i.Tag as string);
                        i.Image = FenleVelAction.GetImage(m_imageSet, action);
                    }
                    ResumeToolStripsLayout();

                    UpdateZoomToolImages(value);

                    if (m_pane != null)
                    {
                        m_pane.ApplyImageSet(value);
                    }
                }
            }
        } /* FenleVelToolsIntegrator.ImageSet.set() */

        internal void ApplyImageSetToPane(ImageSetEnum img)
        {
            // Records the set and passes it to the pane without touching any item images, unlike
            // the ImageSet setter.
            m_imageSet = img;
            if ((object)m_pane != null) m_pane.ApplyImageSet(img);
        } /* FenleVelToolsIntegrator.ApplyImageSetToPane() */

        /// <summary>
        /// 在設計時期更動圖示集配項。
        /// </summary>
        /// <param name="img">設計圖示集。</param>
        /// <param name="csc">元件變更通知服務。</param>
        internal void ApplyImageSetDesigner(ImageSetEnum img, System.ComponentModel.Design.IComponentChangeService csc)
        {
            // Designer variant: each image change is wrapped in OnComponentChanging and
            // OnComponentChanged, using the Image property descriptor taken from the first item.
            // Zoom tool split buttons also have their zoom drop-down items updated, here for every
            // such button. csc is used only when items are listed.
            m_imageSet = img;
            if (m_actionItems.Count > 0)
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(m_actionItems[0])["Image"];
                SuspendToolStripsLayout();
                foreach (ToolStripItem i in m_actionItems)
                {
                    csc.OnComponentChanging(i, prop);
                    FenleVelActionEnum action = FenleVelAction.ActionFromTag(i.Tag as string);
                    i.Image = FenleVelAction.GetImage(m_imageSet, action);
                    csc.OnComponentChanged(i, prop, null, null);

                    // 設計階段下
                    if (action == FenleVelActionEnum.ZoomInTool
                        || action == FenleVelActionEnum.ZoomOutTool)
                    {
                        if (i is ToolStripSplitButton)
                        {
                            foreach (ToolStripItem j in ((ToolStripSplitButton)i).DropDownItems)
                            {
                                FenleVelActionEnum action2 = FenleVelAction.ActionFromTag(j.Tag as string);
                                if (action2 == FenleVelActionEnum.ZoomInTool
                                    || action2 == FenleVelActionEnum.ZoomOutTool)
                                {
                                    csc.OnComponentChanging(j, prop);
                                    j.Image = FenleVelAction.GetImage(img, action2);
                                    csc.OnComponentChanged(j, prop, null, null);
                                }
                            }
                        }
                    }
                }
                ResumeToolStripsLayout();
            }
        } /* FenleVelToolsIntegrator.ApplyImageSetDesigner() */

        #endregion

        #region Navigation Tools

        /// <summary> 在此控制項內工作之導引面板。 </summary>
        public System.Windows.Forms.Control PreviewNavigationPanel
        {
            get
            {
                return m_naviPanel;
            }
        } /* fenleVelToolsIntegrator.PreviewNavigationPanel */

        /// <summary>
        /// 顯示或隱藏瀏覽索引面板。
        /// </summary>
        public bool NavigationPanelVisible
        {
            get
            {
                return m_naviPanelVisible;
            }

            set
            {
                m_naviPanelVisible = value;
                UpdateNavigationPanelVisibility(value);
            }
        }
        private void UpdateNavigationPanelVisibility(bool visible)
        {
            // 顯示狀態改變時，也要同時修改拆分控制項。
            if (m_naviPanel != null)
            {
                // The splitter follows the panel's visibility. When shown, it is brought to the
                // front of its parent's z-order, which affects the docking order of the parent's
                // controls.
                m_naviPanel.Visible = visible;

                if (m_splitter != null)
                {
                    m_splitter.Visible = visible;

                    // 顯示時將拆分控制項移至最前，使其正常編排。
                    if (visible) m_splitter.BringToFront();
                }
            }
        } /* fenleVelToolsIntegrator.UpdateNavigationPanelVisibility() */

        private void UpdateNavigationPanel()
        {
            // The navigation panel is found only when both views sit on TabPages of the same
            // TabControl. Otherwise it and the splitter stay null, and NavigationPanelVisible has
            // no visible effect.
            m_naviPanel = null;

            if (m_thumbnailViewTabPage != null && m_outlineViewTabPage != null)
            {
                m_naviPanel = m_thumbnailViewTabPage.Parent as TabControl;
            }
            if (m_naviPanel != null && m_outlineViewTabPage.Parent != m_naviPanel)
            {
                m_naviPanel = null;
            }

            m_splitter = null;

            // The splitter is the control just before the panel in the parent's Controls
            // collection. Example: a panel at index 2 means index 1 is checked. A panel at index 0
            // gets no splitter, and a non-Splitter control at that index gives null.
            if (m_naviPanel != null && m_naviPanel.Parent != null)
            {
                int index = m_naviPanel.Parent.Controls.IndexOf(m_naviPanel) - 1;
                if (index >= 0)
                {
                    m_splitter = m_naviPanel.Parent.Controls[index] as Splitter;
                }
            }
        } /* FenleVelToolsIntegrator.UpdateNavigationPanel() */

        #endregion

        #region Status bar 系列

        /// <summary> 同時容納進度列與狀態文字的 Status bar 物件。 </summary>
        public System.Windows.Forms.Control PreviewStatusBar
        {
            get
            {
                // A status bar is reported only when both the tagged progress bar and the status
                // label exist and share the same owner strip; otherwise the result is null.
                if (PreviewProgressBar == null || PreviewProgressBar.Owner == null) { return null; }
                if (PreviewStatusText == null || PreviewStatusText.Owner != PreviewProgressBar.Owner) { return null; }
                return PreviewStatusText.Owner;
            }
        } /* fenleVelToolsIntegrator.PreviewStatusBar */

        /// <summary> 顯示或隱藏 <see cref="C1.Win.FenleVel.FenleVelToolsIntegrator.PreviewStatusBar"/>。 </summary>
        public bool StatusBarVisible
        {
            get
            {
                return m_statusbarVisible;
            }
            set
            {
                // With no status bar, the value is not stored, so the getter keeps returning the
                // previous value.
                System.Windows.Forms.Control c = PreviewStatusBar;
                if (c != null)
                {
                    m_statusbarVisible = value;
                    c.Visible = m_statusbarVisible;
                }
            }
        } /* fenleVelToolsIntegrator.StatusBarVisible.set */
        #endregion

        #endregion

        #region 公用方法

        /// <summary>取得與指定作業對應的工具項目。</summary>
        /// <param name="action">要尋找的作業。</param>
        /// <returns>找到的項目，否則為 null。</returns>
        public ToolStripItem ToolStripItemByAction(FenleVelActionEnum action)
        {
            // Returns the first listed item, in attach order, whose current Tag maps to the
            // action. Zoom tool split buttons change their Tag when a drop-down item is chosen, so
            // their match can change.
            foreach (ToolStripItem item in m_actionItems)
            {
                if (FenleVelAction.ActionFromTag(item.Tag as string) == action)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>更新工具狀態。</summary>
        /// <remarks>此方法會重整工具的啟用與勾選狀態。</remarks>
        public void StateUpdate()
        {
            // In design mode every listed item is enabled and every button unchecked, whatever
            // state the pane is in.
            FenleVelPane p = PreviewPane;
            if ((object)p != null && p.IsDesignMode == true)
            {
                foreach (ToolStripItem i in m_actionItems)
                {
                    i.Enabled = true;

                    ToolStripButton _btn = i as ToolStripButton;
                    if ((object)_btn != null) _btn.Checked = false;
                }
            }
            else
                foreach (ToolStripItem i in m_actionItems)
                {
                    FenleVelActionEnum action = FenleVelAction.ActionFromTag(i.Tag as string);
                    // Without a pane, every tagged item is disabled. Items that reach the switch
                    // without a pane have action None, which no case handles, so the pane is never
                    // read there while null.
                    if (p == null && action != FenleVelActionEnum.None)
                    {
                        i.Enabled = false;
                    }
                    else
                    {
                        ToolStripButton btn = i as ToolStripButton;

                        switch (action)
                        {
                            case FenleVelActionEnum.FileOpen:
                                i.Enabled = !p.Busy;
                                break;
                            case FenleVelActionEnum.FileSave:
                                i.Enabled = !p.Busy && p.Document != null;
                                break;
                            case FenleVelActionEnum.Print:
                                // Print and page setup are disabled whenever the static
                                // FenleVelPane.PrinterSettingsMode equals PrinterSettingsMode.c or
                                // the pane is busy. Otherwise they depend on a loaded document,
                                // and page setup also needs Reflowable and CanSetPageSettings.
                                if (FenleVelPane.PrinterSettingsMode == global::PrinterSettingsMode.c || p.Busy)
                                {
                                    i.Enabled = false;
                                }
                                else
                                {
                                    i.Enabled = (p.Document != null);
                                }
                                break;
                            case FenleVelActionEnum.PageSetup:
                                if (FenleVelPane.PrinterSettingsMode == global::PrinterSettingsMode.c || p.Busy)
                                {
                                    i.Enabled = false;
                                }
                                else
                                {
                                    i.Enabled = (p.Document != null && p.Reflowable && p.CanSetPageSettings);
                                }
                                break;
                            case FenleVelActionEnum.Reflow:
                                i.Enabled = !p.Busy && p.Document != null && p.Reflowable;
                                break;

                            // The four layout buttons form one group, and each is checked for
                            // exactly one combination of Continuous and PageLayout. Example:
                            // Continuous true with Facing checks only PageFacingContinuous. Any
                            // other PageLayout value checks none of them.
                            case FenleVelActionEnum.PageSingle:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = !p.Continuous && p.PageLayout == PageLayoutEnum.Normal;
                                }
                                break;
                            case FenleVelActionEnum.PageContinuous:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = p.Continuous && p.PageLayout == PageLayoutEnum.Normal;
                                }
                                break;
                            case FenleVelActionEnum.PageFacing:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = !p.Continuous && p.PageLayout == PageLayoutEnum.Facing;
                                }
                                break;
                            case FenleVelActionEnum.PageFacingContinuous:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = p.Continuous && p.PageLayout == PageLayoutEnum.Facing;
                                }
                                break;

                            case FenleVelActionEnum.GoFirst:
                            case FenleVelActionEnum.GoPrev:
                                // Navigation uses the zero-based StartPageIdx. Example with 10
                                // pages: at index 0, first and previous are off; at index 9, 9 <
                                // 10 - 1 is false, so next and last are off. With no pages, Count
                                // - 1 is -1, so next and last are off as well.
                                i.Enabled = (p.StartPageIdx > 0);
                                break;
                            case FenleVelActionEnum.GoNext:
                            case FenleVelActionEnum.GoLast:
                                i.Enabled = (p.StartPageIdx < p.Pages.Count - 1);
                                break;
                            case FenleVelActionEnum.GoPageLabel:
                                i.Enabled = p.Pages.Count > 0;
                                break;
                            case FenleVelActionEnum.GoPageNumber:
                                i.Enabled = p.Pages.Count > 0;
                                // The page-number box shows the one-based page, so index 4 shows
                                // "5". GoToPageFromTextBox performs the reverse conversion.
                                i.Text = (p.StartPageIdx + 1).ToString();
                                break;
                            case FenleVelActionEnum.GoPageCount:
                                i.Enabled = p.Pages.Count > 0;
                                // Util.StringWithNumberToFmt turns the item's current text into a
                                // format string, and the page count is formatted into it, so the
                                // text is rebuilt from itself on every update.
                                i.Text = string.Format(Util.StringWithNumberToFmt(i.Text), p.Pages.Count);
                                break;

                            case FenleVelActionEnum.HistoryNext:
                                // History buttons are enabled when entries exist on that side of
                                // CurrentHistoryEntryIndex. Example: index 0 of 3 entries enables
                                // only next.
                                i.Enabled = !p.Busy && (p.CurrentHistoryEntryIndex < p.ViewHistory.Count - 1);
                                break;
                            case FenleVelActionEnum.HistoryPrev:
                                i.Enabled = !p.Busy && (p.CurrentHistoryEntryIndex > 0);
                                break;

                            case FenleVelActionEnum.ZoomInTool:
                            case FenleVelActionEnum.ZoomOutTool:
                                i.Enabled = !p.Busy;
                                break;
                            case FenleVelActionEnum.ZoomOut:
                                // Both factors are rounded to two decimals before comparing.
                                // Example: a factor of 1.499 against a maximum of 1.5 rounds to
                                // 1.5 and 1.5, so ZoomIn is disabled.
                                i.Enabled = System.Math.Round(p.ZoomFactor, 2) > System.Math.Round(p.MinZoomFactor, 2);
                                break;
                            case FenleVelActionEnum.ZoomIn:
                                i.Enabled = System.Math.Round(p.ZoomFactor, 2) < System.Math.Round(p.MaxZoomFactor, 2);
                                break;
                            case FenleVelActionEnum.ZoomFactor:
                                i.Enabled = !p.Busy;
                                if (i is ToolStripTextBox)
                                {
                                    // Only a ZoomFactor text box has its text rewritten. A
                                    // ZoomFactor drop-down button keeps its text, and its list is
                                    // refreshed when it opens.
                                    i.Text = ZoomFactorText;
                                }
                                break;
                            case FenleVelActionEnum.HandTool:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = (p.MouseMode == MouseModeEnum.Hand);
                                }
                                break;
                            case FenleVelActionEnum.SelectTextTool:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = (p.MouseMode == MouseModeEnum.Select);
                                }
                                break;

                            case FenleVelActionEnum.Find:
                                // Find needs a search panel even in ToolBar style. Its checked
                                // state follows the toolbar in ToolBar style and the panel's
                                // DesiredVisible otherwise.
                                i.Enabled = !p.Busy && m_textsearchpanel != null;
                                if (btn != null)
                                {
                                    if (this.TextSearchUIStyle == TextSearchUIStyle.ToolBar)
                                    {
                                        btn.Checked = m_toolbarSearchVisible;
                                    }
                                    else
                                    {
                                        btn.Checked = m_textsearchpanel != null && m_textsearchpanel.DesiredVisible;
                                    }
                                }
                                break;
                            case FenleVelActionEnum.MatchCase:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = m_matchCaseFilter;
                                }
                                break;
                            case FenleVelActionEnum.MatchWholeWord:
                                i.Enabled = !p.Busy;
                                if (btn != null)
                                {
                                    btn.Checked = m_wholeWordFilter;
                                }
                                break;
                            case FenleVelActionEnum.SearchNext:
                            case FenleVelActionEnum.SearchPrevious:
                                // Next and previous are enabled only while m_searchText holds
                                // text, and the search box updates m_searchText only while the
                                // toolbar is shown.
                                i.Enabled = !p.Busy && !String.IsNullOrEmpty(m_searchText);
                                break;
                            case FenleVelActionEnum.CloseSearch:
                                i.Enabled = !p.Busy;
                                break;

                        } /* switch */

                    }

                } /* foreach */
        } /* fenleVelToolsIntegrator.StateUpdate() */

        internal void ShowSearchToolBar()
        {
            // Visibility and item states change only on a transition, but the text box is focused
            // on every call outside design mode. The pane must be set when a search text box is
            // registered, since IsDesignMode is read from it.
            if (!m_toolbarSearchVisible)
            {
                m_toolbarSearchVisible = true;
                UpdateSearchToolStripVisibility();
                StateUpdate();
            }

            if (m_searchTextBox != null
                 && (!PreviewPane.IsDesignMode))
            {
                m_searchTextBox.Focus();
            }
        }

        internal void HideSearchToolBar()
        {
            if (m_toolbarSearchVisible)
            {
                // The flag is cleared before the text box is emptied, so the TextChanged that
                // clearing raises is ignored by OnTextBoxTextChanged, and m_searchText is then
                // cleared directly. Results are dropped and focus returns to the pane.
                m_toolbarSearchVisible = false;
                UpdateSearchToolStripVisibility();
                ClearSearchResults();
                if (m_searchTextBox != null)
                {
                    m_searchTextBox.Text = String.Empty;
                }
                m_searchText = String.Empty;

                PreviewPane.Focus();

                StateUpdate();
            }
        }

        internal void ExitSearchMode()
        {
            // Leaves every search UI: hides the toolbar, hides the panel through DesiredVisible,
            // and puts the pane back into hand mode.
            HideSearchToolBar();

            FenleVelTextSearchPanel viz = PreviewTextSearchPanel;
            if (viz != null)
            {
                if (viz.DesiredVisible) viz.DesiredVisible = false;
            }

            PreviewPane.MouseMode = MouseModeEnum.Hand;
        }

        /// <summary>
        /// A next value of true moves forward and false moves backward. Both start a full search
        /// when no results are held.
        /// </summary>
        internal void NavigateSearch(bool next)
        {
            if (next)
            {
                SearchNext();
            }
            else
            {
                SearchPrev();
            }
        }

        private void ClearSearchResults()
        {
            // Setting the index to -1 is what makes the next SearchNext or SearchPrev run
            // SearchAll again. The pane's selection and status text are cleared too.
            m_searchA = null;
            PreviewPane.SelectionClear();
            PreviewPane.StatusText = String.Empty;
            m_searchIc = -1;
        }

        private void SearchAll(bool usePane)
        {
            // Searches the whole document from the top, forward, using the current query and
            // filters, and shows the match count in the status text. Example: 3 matches set the
            // index to 0 and, with usePane, select and scroll to the first. A null or empty result
            // sets the index to -1 and shows the not-found text.
            C1TextSearchArgs args = new C1TextSearchArgs();
            args.FromTop = true;
            args.Text = m_searchText;
            args.IgnoreCase = !m_matchCaseFilter;
            args.WholeWord = m_wholeWordFilter;
            args.Forward = true;

            FenleVelPane c1p = PreviewPane;

            m_searchA = c1p.TextSearchAll(args);

            if (m_searchA != null && m_searchA.Length > 0)
            {
                c1p.StatusText = String.Format(C1.Win.FenleVel.Localization.Strings.TextSearch.InstancesFoundFmt, m_searchA.Length);
                m_searchIc = 0;

                if (usePane)
                {
                    c1p.SelectTextFragment(m_searchA[0]);
                    c1p.GoToSelection();
                }
            }
            else
            {
                m_searchIc = -1;
                c1p.StatusText = C1.Win.FenleVel.Localization.Strings.TextSearch.NoInstancesFound;
            }
        }

        private void SearchNext()
        {
            if (m_searchIc < 0)
            {
                SearchAll(true);
                return;
            }

            // Advances with wraparound. Example with 3 matches: index 2 becomes 3, which is reset
            // to 0, so the first match is selected again.
            m_searchIc++;

            if (m_searchIc >= m_searchA.Length)
            {
                m_searchIc = 0;
            }

            PreviewPane.SelectTextFragment(m_searchA[m_searchIc]);
            PreviewPane.GoToSelection();
        }

        private void SearchPrev()
        {
            // A fresh search here selects nothing and leaves the index at 0, so the decrement
            // below wraps to the last match. Example with 4 matches: 0 becomes -1, then 3. If
            // nothing is found, the index stays -1 and nothing is selected.
            if (m_searchIc < 0)
            {
                SearchAll(false);
            }

            if (m_searchIc >= 0)
            {
                m_searchIc--;

                if (m_searchIc < 0)
                {
                    m_searchIc = m_searchA.Length - 1;
                }

                PreviewPane.SelectTextFragment(m_searchA[m_searchIc]);
                PreviewPane.GoToSelection();
            }
        } /* fenleVelToolsIntegrator.SearchPrev() */

        private void UpdateSearchToolStripVisibility()
        {
            foreach (ToolStrip p in m_toolstrips)
            {
                // Only the first attached strip tagged c_PreviewSearchToolStripTag is shown or
                // hidden.
                if ((p.Tag as string) == c_PreviewSearchToolStripTag)
                {
                    p.Visible = m_toolbarSearchVisible;

                    break;
                }
            }
        } /* fenleVelToolsIntegrator.UpdateSearchToolStripVisibility() */

        // Use UI disassembly to get around a problem with .NET's ToolStrip.
        // Walks through all toolstrips and ensures that they get disassembled and reassembled
        // to trigger Layout and cut off blank spaces.

        internal void LayoutVisibleStrips()
        {
            // Status strips and the search strip are left as they are. Every other strip is
            // hidden, and those containing at least one non-separator item whose Tag maps to no
            // action, or whose flags meet m_availablePreviewActions, are shown again. A strip
            // holding only separators or only unavailable actions stays hidden.
            List<ToolStrip> visibleStrip = new List<ToolStrip>();

            foreach (ToolStrip p in m_toolstrips)
            {
                // Skip status strip.
                if (p is StatusStrip) continue;
                // Skip search toolstrip.
                if ((p.Tag as string) == c_PreviewSearchToolStripTag) continue;

                bool hasVisibleItem = false;
                foreach (ToolStripItem ic in p.Items)
                {
                    if (ic is ToolStripSeparator) continue;

                    FenleVelActionEnum ce = FenleVelAction.ActionFromTag(ic.Tag as string);

                    if (ce == FenleVelActionEnum.None || (FenleVelAction.ActionFlags(ce) & m_availablePreviewActions) != 0L)
                    {
                        hasVisibleItem = true;
                        break;
                    }
                }

                p.Visible = false;

                if (hasVisibleItem) visibleStrip.Add(p);
            }

            for (int _x = 0; _x < visibleStrip.Count; _x++)
            {
                // Strips are re-shown in the order of m_toolstrips, each hidden and then shown at
                // the same location (3, 0).
                Control _t = visibleStrip[_x];

                _t.Location = new System.Drawing.Point(3, 0);
                _t.Visible = true;
            }
        } /* fenleVelToolsIntegrator.LayoutVisibleStrips() */

        private bool IsActionCanceled(FenleVelActionEnum action)
        {
            // Without a pane nothing can veto, so the action counts as allowed. Otherwise a new
            // UserActionEventArgs is passed to the pane's OnUserAction, and its Cancel flag after
            // the call decides.
            if (PreviewPane == null)
            {
                return false;
            }

            UserActionEventArgs e = new UserActionEventArgs(action);
            PreviewPane.OnUserAction(e);

            return e.Cancel;
        } /* FenleVelToolsIntegrator.IsActionCanceled() */

        private void OnPanePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            FenleVelPane c1 = PreviewPane;

            // Events from a disposed pane are ignored. Property names are matched as plain
            // strings, and names not listed do nothing.
            if (c1.IsDisposed)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "Document":
                case "RplGenerateCompleted":
                case "RplMode":
                case "PageCountChanged":
                    StateUpdate();
                    break;
                // When Busy starts, the bar is reset to Minimum and shown, and the wait cursor is
                // set. When Busy ends, the bar is filled to Maximum and hidden except in design
                // mode. Item states are refreshed afterward, and Application.DoEvents pumps
                // messages when the pane is visible, not in design mode, and has DoEvents set.
                case "Busy":
                    if (PreviewProgressBar != null)
                    {
                        if (c1.Busy)
                        {
                            PreviewProgressBar.Value = PreviewProgressBar.Minimum;

                            PreviewProgressBar.Visible = true;
                            c1.UseWaitCursor = true;
                        }
                        else
                        {
                            PreviewProgressBar.Value = PreviewProgressBar.Maximum;

                            if (!c1.IsDesignMode)
                            {
                                PreviewProgressBar.Visible = false;
                            }
                            c1.UseWaitCursor = false;
                        }
                    }

                    StateUpdate();

                    if (c1.Visible && !c1.IsDesignMode && c1.DoEvents)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }

                    break;
                case "ZoomSteps":
                    // New zoom steps mean the zoom drop-downs are rebuilt before item states are
                    // refreshed.
                    RebuildZoomMenus();
                    StateUpdate();
                    break;
                case "StatusText":
                    if (PreviewStatusText != null)
                    {
                        PreviewStatusText.Text = c1.StatusText;
                    }
                    StateUpdate();
                    break;
                case "MouseMode":
                case "Continuous":
                case "PageLayout":
                case "ZoomFactor":
                case "StartPageIdx":
                case "MinZoomFactor":
                case "MaxZoomFactor":
                case "CurrentVisitedDocument":
                case "CurrentHistoryEntry":
                case "PreviewScrollPosition":
                    StateUpdate();
                    break;
            }
        } /* FenleVelToolsIntegrator.OnPanePropertyChanged() */

        private void OnPaneLongOperation(object sender, LongOperationEventArgs e)
        {
            FenleVelPane c1 = PreviewPane;
            if (c1 != null && !c1.IsDisposed)
            {
                if (PreviewProgressBar != null)
                {
                    // Complete is scaled by 100 and rounded with Math.Round's default banker's
                    // rounding, so 0.425 becomes 42 and 0.5 becomes 50. The bar's Minimum to
                    // Maximum range must contain the result, since ToolStripProgressBar rejects
                    // values outside it.
                    PreviewProgressBar.Value = (int)Math.Round(e.Complete * 100);
                }

                if (c1.Visible && !c1.IsDesignMode && c1.DoEvents)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        private void OnSearchPanelDesiredVisibleChanged(object sender, System.EventArgs e)
        {
            // 預覽元件尚未設定，或在設計模式下且不屬於 C1PrintPreviewControl 時，不處理。
            if ((PreviewPane == null) || (PreviewPane.IsDesignMode && PreviewPane.PrintPreviewControl == null))
            {
                return;
            }

            FenleVelTextSearchPanel z = sender as FenleVelTextSearchPanel;
            if (z == null)
            {
                return;
            }

            // 搜尋面板單獨位於 SplitContainer 的面板中時，以收合該面板的方式顯示或隱藏。
            if (z.Parent is SplitterPanel && z.Parent.Controls.Count == 1)
            {
                // A panel that sits alone in a SplitterPanel is shown or hidden by collapsing that
                // half of the SplitContainer: Panel2 when the panel is in Panel2, Panel1
                // otherwise.
                SplitContainer s = z.Parent.Parent as SplitContainer;
                if (s != null)
                {
                    if (z.Parent == s.Panel2)
                    {
                        s.Panel2Collapsed = !z.DesiredVisible;
                    }
                    else
                    {
                        s.Panel1Collapsed = !z.DesiredVisible;
                    }
                }
            }
            else
            {
                // Otherwise the panel itself is toggled, together with the first Splitter in the
                // same parent whose Dock equals the panel's.
                z.Visible = z.DesiredVisible;

                if (z.Parent != null)
                {
                    foreach (Control c in z.Parent.Controls)
                    {
                        if (c is Splitter && c.Dock == z.Dock)
                        {
                            c.Visible = z.DesiredVisible;
                            break;
                        }
                    }
                }
            }

            StateUpdate();
        }

        /// <summary>
        /// Any change in the panel's visibility refreshes item states, such as the Find button's
        /// checked state.
        /// </summary>
        private void OnSearchPanelVisibleChanged(object sender, System.EventArgs e)
        {
            StateUpdate();
        }

        private void OnDropDownOpening(object sender, EventArgs e)
        {
            ToolStripDropDownButton drop = sender as ToolStripDropDownButton;
            FenleVelActionEnum action = FenleVelAction.ActionFromTag(drop.Tag as string);
            FenleVelPane pane = PreviewPane;

            if (action == FenleVelActionEnum.ZoomFactor)
            {
                // The custom item from the previous opening is removed first, so at most one is
                // present. Every menu item is then unchecked and made visible, and separators fail
                // the ToolStripMenuItem test and are skipped. Each menu item's Tag is cast to
                // ZoomModeEnum, which holds for items built by BuildZoomMenu and for the custom
                // item.
                int index = drop.DropDownItems.IndexOf(m_cstZoomMenuItem);
                if (index >= 0)
                {
                    drop.DropDownItems.RemoveAt(index);
                }
                m_cstZoomMenuItem = null;

                string value = ZoomFactorText;
                double dval = value_from_zoomItemText(value);

                bool foundit = false;

                for (int i = 0; i < drop.DropDownItems.Count; i++)
                {
                    ToolStripMenuItem tm = drop.DropDownItems[i] as ToolStripMenuItem;
                    if (tm != null)
                    {
                        tm.Checked = false;
                        tm.Visible = true;

                        if ((object)pane != null)
                        {
                            ZoomModeEnum zm = (ZoomModeEnum)tm.Tag;
                            switch (zm)
                            {
                                case ZoomModeEnum.Custom:
                                    if (foundit) break;
                                    // A step whose text equals the current zoom text is checked.
                                    // Otherwise, if the current value lies strictly between this
                                    // step and the next item's value, a checked custom item with
                                    // the current text is inserted after this step. Example: steps
                                    // parsing to 2.0 and 1.0 around a current 1.25 get the new
                                    // item between them. A next item that does not parse, such as
                                    // the separator, counts as 0, so a zoom below the smallest
                                    // step is inserted after that step.
                                    if (tm.Text == value)
                                    {
                                        tm.Checked = true;
                                        foundit = true;
                                        break;
                                    }
                                    // 現行縮放值是否落在此項與下一項之間？
                                    double d1 = value_from_zoomItemText(tm.Text);
                                    string nextvalue = (i + 1) < drop.DropDownItems.Count ? drop.DropDownItems[i + 1].Text : String.Empty;
                                    double d2 = value_from_zoomItemText(nextvalue);
                                    if (isBetween(dval, d1, d2) && value != nextvalue)
                                    {
                                        // 插入代表現行縮放值的項目。
                                        m_cstZoomMenuItem = new ToolStripMenuItem();
                                        m_cstZoomMenuItem.Text = value;
                                        m_cstZoomMenuItem.Checked = true;
                                        m_cstZoomMenuItem.Tag = ZoomModeEnum.Custom;
                                        // Pre-incrementing i makes the loop skip the inserted
                                        // item. foundit stops later steps from being checked or
                                        // inserted, while the mode items below are still
                                        // evaluated.
                                        drop.DropDownItems.Insert(++i, m_cstZoomMenuItem);
                                        foundit = true;
                                    }

                                    break;

                                case ZoomModeEnum.ActualSize:
                                    // Mode items are checked from the pane's ZoomMode,
                                    // independently of the custom steps.
                                    tm.Checked = pane.ZoomMode == ZoomModeEnum.ActualSize;
                                    break;

                                case ZoomModeEnum.PageWidth:
                                    tm.Checked = pane.ZoomMode == ZoomModeEnum.PageWidth;
                                    break;

                                case ZoomModeEnum.TextWidth:
                                    tm.Checked = pane.ZoomMode == ZoomModeEnum.TextWidth;
                                    break;

                                case ZoomModeEnum.WholePage:
                                    tm.Checked = pane.ZoomMode == ZoomModeEnum.WholePage;
                                    break;

                            } /* switch */

                        }
                    }
                }
            }
        }

        private void OnDropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            ToolStripDropDownButton db = sender as ToolStripDropDownButton;

            if (PreviewPane == null)
            {
                return;
            }

            FenleVelActionEnum action = FenleVelAction.ActionFromTag(db.Tag as string);
            switch (action)
            {

                case FenleVelActionEnum.ZoomFactor:
                    // The veto is asked before the clicked item is examined. A Custom item applies
                    // its text as a zoom factor, and any other item sets the pane's ZoomMode to
                    // its Tag.
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    ToolStripMenuItem mi = e.ClickedItem as ToolStripMenuItem;
                    if (mi != null)
                    {
                        ZoomModeEnum zm = (ZoomModeEnum)mi.Tag;
                        if (zm == ZoomModeEnum.Custom)
                        {
                            ApplyZoomText(e.ClickedItem.Text);
                        }
                        else
                        {
                            PreviewPane.ZoomMode = zm;
                        }
                    }
                    break;

            }
        }

        private void OnTextBoxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (PreviewPane == null)
            {
                return;
            }

            ToolStripTextBox t = sender as ToolStripTextBox;
            // A KeyChar of 6 in the SearchText box hides the search toolbar and returns focus to
            // the pane.
            if (e.KeyChar == 6)
            {
                FenleVelActionEnum action = FenleVelAction.ActionFromTag(t.Tag as string);
                if (action == FenleVelActionEnum.SearchText)
                {
                    // Hide toolbar search panel.
                    HideSearchToolBar();
                    PreviewPane.Focus();
                    e.Handled = true;
                }
            }
            if (e.KeyChar == (char)Keys.Enter)
            {
                FenleVelActionEnum action = FenleVelAction.ActionFromTag(t.Tag as string);
                switch (action)
                {
                    case FenleVelActionEnum.GoPageNumber:
                        if (IsActionCanceled(action))
                        {
                            break;
                        }
                        // m_ignoreKey stays set while focus moves to the pane, so the LostFocus
                        // raised then skips the text that Enter already applied. The finally block
                        // clears it even if applying throws.
                        m_ignoreKey = true;
                        try
                        {
                            GoToPageFromTextBox(t);
                            PreviewPane.Focus();
                        }
                        finally
                        {
                            m_ignoreKey = false;
                        }
                        e.Handled = true;
                        break;
                    case FenleVelActionEnum.ZoomFactor:
                        if (IsActionCanceled(action))
                        {
                            break;
                        }
                        m_ignoreKey = true;
                        try
                        {
                            ApplyZoomText(t.Text);
                            PreviewPane.Focus();
                        }
                        finally
                        {
                            m_ignoreKey = false;
                        }
                        e.Handled = true;
                        break;
                    case FenleVelActionEnum.SearchText:
                        if (IsActionCanceled(action))
                        {
                            break;
                        }

                        // Enter in the search box runs a full search and selects the first match,
                        // but only when the query is not empty. Once the action is allowed, the
                        // key is marked handled either way.
                        if (!String.IsNullOrEmpty(m_searchText))
                        {
                            SearchAll(true);
                            PreviewPane.Focus();
                        }
                        e.Handled = true;
                        break;
                }
            }
        }

        private void OnTextBoxTextChanged(object sender, System.EventArgs e)
        {
            ToolStripTextBox t = sender as ToolStripTextBox;
            FenleVelActionEnum action = FenleVelAction.ActionFromTag(t.Tag as string);
            // Edits count only while the toolbar is shown: the query is stored, earlier results
            // are dropped and item states refreshed.
            if (action == FenleVelActionEnum.SearchText && m_toolbarSearchVisible)
            {
                m_searchText = t.Text;
                ClearSearchResults();
                StateUpdate();
            }
        }

        private void OnTextBoxLostFocus(object sender, System.EventArgs e)
        {
            ToolStripTextBox t = sender as ToolStripTextBox;
            FenleVelActionEnum action = FenleVelAction.ActionFromTag(t.Tag as string);
            switch (action)
            {
                case FenleVelActionEnum.GoPageNumber:
                    // The veto is asked on every focus loss before m_ignoreKey is checked, so it
                    // is raised even during Enter handling, where the apply step is then skipped.
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    if (!m_ignoreKey)
                    {
                        GoToPageFromTextBox(t);
                    }
                    break;
                case FenleVelActionEnum.ZoomFactor:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    if (!m_ignoreKey)
                    {
                        ApplyZoomText(t.Text);
                    }
                    break;
            }
        }

        private void OnToolStripItemAdded(object sender, System.Windows.Forms.ToolStripItemEventArgs e)
        {
            // Items added to or removed from an attached strip are attached or detached at once.
            // AttachItem skips items with no action and items already listed.
            AttachItem(e.Item);
        }

        private void OnToolStripItemRemoved(object sender, System.Windows.Forms.ToolStripItemEventArgs e)
        {
            DetachItem(e.Item);
        }

        private void OnItemClick(object sender, System.EventArgs e)
        {
            ToolStripItem tsim = sender as ToolStripItem;
            FenleVelPane pane = PreviewPane;
            if (pane == null)
            {
                return;
            }

            FenleVelActionEnum action = FenleVelAction.ActionFromTag(tsim.Tag as string);
            switch (action)
            {
                case FenleVelActionEnum.FileOpen:
                    // A FileOpen split button is left to OnSplitButtonClick, which handles its
                    // button part, so the file is not opened from both handlers.
                    if ((tsim is ToolStripSplitButton))
                    {
                        break;
                    }
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.FileOpen();
                    break;

                case FenleVelActionEnum.FileSave:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.FileSave();
                    break;

                case FenleVelActionEnum.PageSetup:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.PageSetup();
                    break;

                // Print() passes a null printer name and the thumbnail view's selected indexes as
                // one-based page numbers. It does nothing when the pane is busy or has no
                // document.
                case FenleVelActionEnum.Print:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    // 由於 Print 程序會觸發 LongOperation 事件，事件中已經有 DoEvents 了。於此不另外增加。
                    Print();
                    break;

                case FenleVelActionEnum.Reflow:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    if (pane.Reflowable)
                    {
                        pane.Reflow();
                    }
                    break;

                case FenleVelActionEnum.Stop:
                    // Stop only raises the user-action event. Its result is not used, and nothing
                    // else happens here.
                    IsActionCanceled(action);
                    break;

                case FenleVelActionEnum.PageSingle:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    // Each layout change sets Continuous and PageLayout inside a
                    // FenleVelPane.LayoutSection created with HistorySavedActionsEnum.PageLayout
                    // and disposed by the using block.
                    using (FenleVelPane.LayoutSection l1 = new FenleVelPane.LayoutSection(PreviewPane, HistorySavedActionsEnum.PageLayout))
                    {
                        pane.Continuous = false;
                        pane.PageLayout = PageLayoutEnum.Normal;
                    }
                    break;
                case FenleVelActionEnum.PageContinuous:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    using (FenleVelPane.LayoutSection l2 = new FenleVelPane.LayoutSection(PreviewPane, HistorySavedActionsEnum.PageLayout))
                    {
                        pane.Continuous = true;
                        pane.PageLayout = PageLayoutEnum.Normal;
                    }
                    break;
                case FenleVelActionEnum.PageFacing:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    using (FenleVelPane.LayoutSection l3 = new FenleVelPane.LayoutSection(PreviewPane, HistorySavedActionsEnum.PageLayout))
                    {
                        pane.Continuous = false;
                        pane.PageLayout = PageLayoutEnum.Facing;
                    }
                    break;
                case FenleVelActionEnum.PageFacingContinuous:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    using (FenleVelPane.LayoutSection l4 = new FenleVelPane.LayoutSection(PreviewPane, HistorySavedActionsEnum.PageLayout))
                    {
                        pane.Continuous = true;
                        pane.PageLayout = PageLayoutEnum.Facing;
                    }
                    break;

                case FenleVelActionEnum.GoFirst:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.StartPageIdx = 0;
                    break;
                case FenleVelActionEnum.GoPrev:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    // Previous and next move StartPageIdx by one, and last assigns int.MaxValue.
                    // The pane's StartPageIdx setter decides which page results.
                    pane.StartPageIdx--;
                    break;
                case FenleVelActionEnum.GoNext:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.StartPageIdx++;
                    break;
                case FenleVelActionEnum.GoLast:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.StartPageIdx = int.MaxValue;
                    break;

                case FenleVelActionEnum.ZoomIn:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.DoZoomIn();
                    break;

                case FenleVelActionEnum.ZoomOut:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.DoZoomOut();
                    break;

                case FenleVelActionEnum.HandTool:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    // The hand tool toggles between Hand and None, while the select tool always
                    // sets Select.
                    if (pane.MouseMode == MouseModeEnum.Hand)
                    {
                        pane.MouseMode = MouseModeEnum.None;
                    }
                    else
                    {
                        pane.MouseMode = MouseModeEnum.Hand;
                    }
                    break;

                case FenleVelActionEnum.SelectTextTool:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }
                    pane.MouseMode = MouseModeEnum.Select;
                    break;

                case FenleVelActionEnum.Find:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    // In ToolBar style, Find toggles the search toolbar. In panel style it flips
                    // the panel's DesiredVisible, which OnSearchPanelDesiredVisibleChanged turns
                    // into showing or collapsing the panel.
                    if (this.TextSearchUIStyle == TextSearchUIStyle.ToolBar)
                    {
                        if (m_toolbarSearchVisible)
                        {
                            HideSearchToolBar();
                        }
                        else
                        {
                            ShowSearchToolBar();
                        }
                    }
                    else
                    {
                        if (PreviewTextSearchPanel != null)
                        {
                            PreviewTextSearchPanel.DesiredVisible = !PreviewTextSearchPanel.DesiredVisible;
                        }
                    }
                    break;

                case FenleVelActionEnum.CloseSearch:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    // Close hides the toolbar when it is shown, and only otherwise hides the
                    // panel.
                    if (m_toolbarSearchVisible)
                    {
                        HideSearchToolBar();
                    }
                    else
                    {
                        if (PreviewTextSearchPanel != null && PreviewTextSearchPanel.DesiredVisible)
                        {
                            PreviewTextSearchPanel.DesiredVisible = false;
                        }
                    }
                    break;

                case FenleVelActionEnum.MatchCase:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    // Flipping a filter invalidates the held results, so the next navigation
                    // reruns SearchAll with the new filter.
                    m_matchCaseFilter = !m_matchCaseFilter;
                    ClearSearchResults();
                    StateUpdate();
                    break;

                case FenleVelActionEnum.MatchWholeWord:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    m_wholeWordFilter = !m_wholeWordFilter;
                    ClearSearchResults();
                    StateUpdate();
                    break;

                case FenleVelActionEnum.SearchNext:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    // Navigation is skipped while the query is empty. With no held results,
                    // SearchNext starts a search that selects the first match.
                    if (!String.IsNullOrEmpty(m_searchText))
                    {
                        SearchNext();
                        PreviewPane.Focus();
                    }
                    break;

                case FenleVelActionEnum.SearchPrevious:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    if (!String.IsNullOrEmpty(m_searchText))
                    {
                        SearchPrev();
                        PreviewPane.Focus();
                    }
                    break;
            }
        }

        private void OnSplitButtonDropDownOpening(object sender, EventArgs e)
        {
            ToolStripSplitButton ssb = sender as ToolStripSplitButton;
            FenleVelActionEnum action = FenleVelAction.ActionFromTag(ssb.Tag as string);

            // 不論是否有預覽元件，都先清空這些下拉清單。
            switch (action)
            {
                // These three lists are rebuilt on every opening, so they are cleared first; with
                // no pane set, the list then stays empty.
                case FenleVelActionEnum.FileOpen:
                case FenleVelActionEnum.HistoryPrev:
                case FenleVelActionEnum.HistoryNext:
                    ssb.DropDownItems.Clear();
                    break;
            }

            if (PreviewPane == null)
            {
                return;
            }

            switch (action)
            {
                case FenleVelActionEnum.FileOpen:
                    // Lists at most 10 visited documents, newest first, starting from the end of
                    // VisitedDocuments. Example with 15 entries: indexes 14 down to 5. The current
                    // document is checked, and each item keeps its VisitedDocument in Tag for the
                    // click handler.
                    for (int i = PreviewPane.VisitedDocuments.Count - 1, j = 0; i >= 0 && j < 10; i--, j++)
                    {
                        VisitedDocument vd = PreviewPane.VisitedDocuments[i];
                        ToolStripMenuItem mi = new ToolStripMenuItem(vd.GetFullDocumentCaption());
                        mi.Checked = (vd == PreviewPane.CurrentVisitedDocument);
                        mi.Tag = vd;

                        ssb.DropDownItems.Add(mi);
                    }

                    break;

                case FenleVelActionEnum.HistoryPrev:
                    // Back history lists up to 10 entries before the current one, nearest first,
                    // and forward history lists up to 10 after it. Example: a current index of 3
                    // gives back items for 2, 1 and 0.
                    for (int i = PreviewPane.CurrentHistoryEntryIndex - 1, j = 0; i >= 0 && j < 10; i--, j++)
                    {
                        ViewHistoryItem vhi = PreviewPane.ViewHistory[i];
                        ToolStripMenuItem mi = new ToolStripMenuItem(vhi.Caption);
                        mi.Tag = vhi;

                        ssb.DropDownItems.Add(mi);
                    }

                    break;

                case FenleVelActionEnum.HistoryNext:
                    for (int i = PreviewPane.CurrentHistoryEntryIndex + 1, j = 0; i < m_pane.ViewHistory.Count && j < 10; i++, j++)
                    {
                        ViewHistoryItem vhi = PreviewPane.ViewHistory[i];
                        ToolStripMenuItem mi = new ToolStripMenuItem(vhi.Caption);
                        mi.Tag = vhi;

                        ssb.DropDownItems.Add(mi);
                    }

                    break;

                case FenleVelActionEnum.ZoomInTool:
                case FenleVelActionEnum.ZoomOutTool:

                    MouseModeEnum mme = PreviewPane.MouseMode;
                    // Items are checked only while the pane is in a zoom mouse mode, and then only
                    // the item whose Tag object is the button's current Tag. The reference
                    // comparison holds because choosing an item copies its Tag onto the button.
                    bool b1 = mme == MouseModeEnum.Zoom || mme == MouseModeEnum.ZoomOut;

                    foreach (ToolStripMenuItem i in ssb.DropDown.Items)
                    {
                        i.Checked = b1 && (i.Tag == ssb.Tag);
                    }

                    break;
            } /* switch */

        }

        private void OnSplitButtonDropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            FenleVelPane pane = PreviewPane;

            // Nothing happens while the pane is missing or busy; both checks come before the veto
            // is asked.
            if (pane == null) return;

            if (pane.Busy) return;

            ToolStripSplitButton b1 = sender as ToolStripSplitButton;
            FenleVelActionEnum action = FenleVelAction.ActionFromTag(b1.Tag as string);

            switch (action)
            {
                case FenleVelActionEnum.FileOpen:
                    // 被中止
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    b1.HideDropDown();

                    VisitedDocument vd = e.ClickedItem.Tag as VisitedDocument;
                    if (vd != null)
                    {
                        PreviewPane.CurrentVisitedDocument = vd;
                    }
                    break;

                case FenleVelActionEnum.HistoryPrev:
                case FenleVelActionEnum.HistoryNext:
                    // 被中止
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    b1.HideDropDown();

                    ViewHistoryItem item = e.ClickedItem.Tag as ViewHistoryItem;
                    if (item != null)
                    {
                        pane.CurrentHistoryEntry = item;
                    }
                    break;

                case FenleVelActionEnum.ZoomInTool:
                case FenleVelActionEnum.ZoomOutTool:

                    // 被中止
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    b1.Owner.SuspendLayout();

                    // Choosing a zoom tool turns the split button into that tool by copying the
                    // item's Tag, image and tooltip. It then runs the tool through
                    // OnSplitButtonClick, which reads the new Tag, with the owning strip's layout
                    // suspended around the change.
                    b1.Tag = e.ClickedItem.Tag;
                    b1.Image = e.ClickedItem.Image;
                    b1.ToolTipText = e.ClickedItem.ToolTipText;

                    // OnSplitButtonClick 內會再檢查一次作業是否被取消。
                    OnSplitButtonClick(b1, EventArgs.Empty);

                    b1.Owner.ResumeLayout(true);
                    break;
            } /* switch */
        }

        private void OnSplitButtonClick(object sender, EventArgs e)
        {
            FenleVelPane pane = PreviewPane;
            if (pane == null)
            {
                return;
            }

            ToolStripSplitButton b1 = (sender as ToolStripSplitButton);

            // The action comes from the button's current Tag, so a zoom split button retagged from
            // its drop-down runs the newly chosen tool.
            FenleVelActionEnum action = FenleVelAction.ActionFromTag(b1.Tag as string);
            switch (action)
            {
                case FenleVelActionEnum.FileOpen:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    PreviewPane.FileOpen();

                    break;

                case FenleVelActionEnum.ZoomInTool:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    pane.MouseMode = MouseModeEnum.Zoom;

                    break;

                case FenleVelActionEnum.ZoomOutTool:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    pane.MouseMode = MouseModeEnum.ZoomOut;

                    break;

                case FenleVelActionEnum.HistoryPrev:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    pane.HistoryBack();

                    break;

                case FenleVelActionEnum.HistoryNext:
                    if (IsActionCanceled(action))
                    {
                        break;
                    }

                    pane.HistoryForward();

                    break;
            } /* switch */
        }

        private void UpdateZoomToolImages(ImageSetEnum img)
        {
            // Refreshes the drop-down images of the first listed zoom tool split button only; the
            // break ends the search after it.
            foreach (ToolStripItem i in m_actionItems)
            {
                if (i is ToolStripSplitButton)
                {
                    FenleVelActionEnum act = FenleVelAction.ActionFromTag(i.Tag as string);
                    if (act == FenleVelActionEnum.ZoomInTool || act == FenleVelActionEnum.ZoomOutTool)
                    {
                        foreach (ToolStripItem j in ((ToolStripSplitButton)i).DropDownItems)
                        {
                            FenleVelActionEnum act2 = FenleVelAction.ActionFromTag(j.Tag as string);
                            if (act2 == FenleVelActionEnum.ZoomInTool || act2 == FenleVelActionEnum.ZoomOutTool)
                            {
                                j.Image = FenleVelAction.GetImage(img, act2);
                            }
                        }

                        break;
                    }
                }
            }
        }

        private void RebuildZoomMenus()
        {
            // Every ZoomFactor drop-down button among the listed items is rebuilt.
            foreach (ToolStripItem i in m_actionItems)
            {
                if (i is ToolStripDropDownButton)
                {
                    FenleVelActionEnum action = FenleVelAction.ActionFromTag(i.Tag as string);
                    if (action == FenleVelActionEnum.ZoomFactor)
                    {
                        BuildZoomMenu(i as ToolStripDropDownButton);
                    }
                }
            }
        }

        private void BuildZoomMenu(ToolStripDropDownButton drop)
        {
            // The list is cleared first, so a missing pane leaves it empty. Steps are added from
            // the last ZoomSteps entry to the first, each tagged Custom and formatted with
            // c_zoomItemFmtClean, then come a separator and the four mode items tagged with their
            // ZoomModeEnum. Example: steps {0.5, 1, 2} appear in the order 2, 1, 0.5.
            drop.DropDownItems.Clear();
            if (PreviewPane == null)
            {
                return;
            }

            ToolStripMenuItem mi;

            for (int i = PreviewPane.ZoomSteps.Length - 1; i >= 0; i--)
            {
                mi = new ToolStripMenuItem();
                mi.Tag = ZoomModeEnum.Custom;
                mi.Text = string.Format(c_zoomItemFmtClean, PreviewPane.ZoomSteps[i]);

                drop.DropDownItems.Add(mi);
            }
            drop.DropDownItems.Add(new ToolStripSeparator());

            mi = new ToolStripMenuItem();
            mi.Tag = ZoomModeEnum.ActualSize;
            mi.Text = C1.Win.FenleVel.Localization.Strings.ToolsIntegrator.ZoomItemActualSize;
            drop.DropDownItems.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Tag = ZoomModeEnum.PageWidth;
            mi.Text = C1.Win.FenleVel.Localization.Strings.ToolsIntegrator.ZoomItemPageWidth;
            drop.DropDownItems.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Tag = ZoomModeEnum.TextWidth;
            mi.Text = C1.Win.FenleVel.Localization.Strings.ToolsIntegrator.ZoomItemTextWidth;
            drop.DropDownItems.Add(mi);

            mi = new ToolStripMenuItem();
            mi.Tag = ZoomModeEnum.WholePage;
            mi.Text = C1.Win.FenleVel.Localization.Strings.ToolsIntegrator.ZoomItemWholePage;
            drop.DropDownItems.Add(mi);
        }

        private double value_from_zoomItemText(string ics_expr)
        {
            try
            {
                // Cuts the text at the first '%', parses the rest in the current culture with
                // m_sp_ctrl_paste_numberStyles, and divides by 100. Example: " 150% " gives 1.5
                // and "75" gives 0.75. Any failure, including null or empty text, returns 0.
                int _field = ics_expr.IndexOf('%');
                if (_field >= 0) ics_expr = ics_expr.Substring(0, _field);
                return double.Parse(ics_expr, m_sp_ctrl_paste_numberStyles) / 100;
            }
            catch
            {
                return 0;
            }
        }

        private void ApplyZoomText(string value)
        {
            if (PreviewPane == null)
            {
                return;
            }
            // Text equal to the formatted current factor is ignored, so reapplying the displayed
            // value leaves the factor unchanged. Any other text is converted and assigned, and
            // text that does not parse gives 0.
            if (value == ZoomFactorText)
            {
                return;
            }
            PreviewPane.ZoomFactor = value_from_zoomItemText(value);
        }

        private string ZoomFactorText
        {
            get
            {
                // Empty without a pane. ApplyZoomText and OnDropDownOpening compare texts against
                // this value.
                return (PreviewPane != null) ? string.Format(c_zoomTextFmtClean, PreviewPane.ZoomFactor) : string.Empty;
            }
        }

        private static bool isBetween(double obj, double b1, double b2)
        {
            // True only strictly inside the range, with the bounds given in either order. Example:
            // isBetween(1.25, 2.0, 1.0) is true, while 2.0 or 1.0 itself is false.
            double l = Math.Min(b1, b2);
            double r = Math.Max(b1, b2);
            return obj > l && obj < r;
        }

        private void GoToPageFromTextBox(ToolStripTextBox t)
        {
            FenleVelPane p = PreviewPane;

            if (p != null && t != null)
            {
                try
                {
                    // Converts the one-based text to StartPageIdx; for example, "5" sets index 4.
                    // Text that does not parse is caught and ignored. In every case the box is
                    // rewritten from the page the pane settled on, so invalid input reverts.
                    int pnum = int.Parse(t.Text);
                    p.StartPageIdx = pnum - 1;
                }
                catch
                {
                    ;
                }
                t.Text = (p.StartPageIdx + 1).ToString();
            }
        }

        #endregion

    }
} // C1.Win.FenleVel
