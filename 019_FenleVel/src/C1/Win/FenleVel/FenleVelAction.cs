using C1.Win.FenleVel.Localization;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
namespace C1.Win.FenleVel
{
    /// <summary>
    /// Holds information about an action.
    /// </summary>
    public class FenleVelAction
    {
        /// <summary>
        /// Tags are built by prefixing this string to the enum member name, and ActionFromTag
        /// strips it again, so changing it invalidates every tag already stored on toolbar items.
        /// </summary>
        private const string TAG_PREFIX = "FenleVelActionEnum.";
        private FenleVelActionEnum _action;
        private Image _image;
        private string _text = string.Empty;
        private string _tooltip = string.Empty;
        private FenleVelActionFlags _flags;
        private FenleVelAction()
        {
        }

        /// <summary>
        /// Keyed by boxed FenleVelActionEnum values. It is filled once in the static constructor
        /// and only read afterwards, so concurrent lookups do not race with writes.
        /// </summary>
        private static Hashtable _map = new Hashtable();
        /// <summary>
        /// Per-action defaults copied into each FenleVelAction. Text2 is always empty in the
        /// table, so actions carry a tooltip and flags but no caption text.
        /// </summary>
        private struct ActionInfo
        {
            public string Text2;
            public string ToolTip2;
            public FenleVelActionFlags Flags2;
            public ActionInfo(string text, string tooltip, FenleVelActionFlags flags)
            {
                Text2 = text;
                ToolTip2 = tooltip;
                Flags2 = flags;
            }
            /// <summary>
            /// Returned for actions missing from the table, so lookups never fail: an unknown
            /// action gets empty text and tooltip and FenleVelActionFlags.None.
            /// </summary>
            public static ActionInfo Empty = new ActionInfo(string.Empty, string.Empty, FenleVelActionFlags.None);
        }
        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so listing an action twice here makes the type
        /// initializer fail and every use of the class throw.
        /// </summary>
        static FenleVelAction()
        {
            // Tooltips are read from the localized strings once, when the type is first touched,
            // so a later change of UI culture does not update them.
            _map.Add(FenleVelActionEnum.FileOpen, new ActionInfo("", Strings.PreviewAction.ToolTipFileOpen, FenleVelActionFlags.FileOpen));
            _map.Add(FenleVelActionEnum.FileSave, new ActionInfo("", Strings.PreviewAction.ToolTipFileSave, FenleVelActionFlags.FileSave));
            _map.Add(FenleVelActionEnum.PageSetup, new ActionInfo("", Strings.PreviewAction.ToolTipPageSetup, FenleVelActionFlags.PageSetup));
            _map.Add(FenleVelActionEnum.Print, new ActionInfo("", Strings.PreviewAction.ToolTipPrint, FenleVelActionFlags.Print));
            _map.Add(FenleVelActionEnum.Reflow, new ActionInfo("", Strings.PreviewAction.ToolTipReflow, FenleVelActionFlags.Reflow));
            _map.Add(FenleVelActionEnum.PageSingle, new ActionInfo("", Strings.PreviewAction.ToolTipViewSinglePage, FenleVelActionFlags.PageSingle));
            _map.Add(FenleVelActionEnum.PageContinuous, new ActionInfo("", Strings.PreviewAction.ToolTipViewContinuous, FenleVelActionFlags.PageContinuous));
            _map.Add(FenleVelActionEnum.PageFacing, new ActionInfo("", Strings.PreviewAction.ToolTipViewFacing, FenleVelActionFlags.PageFacing));
            _map.Add(FenleVelActionEnum.PageFacingContinuous, new ActionInfo("", Strings.PreviewAction.ToolTipViewFacingContinuous, FenleVelActionFlags.PageFacingContinuous));
            _map.Add(FenleVelActionEnum.GoFirst, new ActionInfo("", Strings.PreviewAction.ToolTipGoToFirstPage, FenleVelActionFlags.GoFirst));
            _map.Add(FenleVelActionEnum.GoPrev, new ActionInfo("", Strings.PreviewAction.ToolTipGoToPrevPage, FenleVelActionFlags.GoPrev));
            _map.Add(FenleVelActionEnum.GoNext, new ActionInfo("", Strings.PreviewAction.ToolTipGoToNextPage, FenleVelActionFlags.GoNext));
            _map.Add(FenleVelActionEnum.GoLast, new ActionInfo("", Strings.PreviewAction.ToolTipGotoLastPage, FenleVelActionFlags.GoLast));
            _map.Add(FenleVelActionEnum.HistoryNext, new ActionInfo("", Strings.PreviewAction.ToolTipHistoryNext, FenleVelActionFlags.HistoryNext));
            _map.Add(FenleVelActionEnum.HistoryPrev, new ActionInfo("", Strings.PreviewAction.ToolTipHistoryPrev, FenleVelActionFlags.HistoryPrev));
            // The page label, number and count entries all share the GoPage flags, so they are
            // enabled and shown together. The label has no tooltip.
            _map.Add(FenleVelActionEnum.GoPageLabel, new ActionInfo("", "", FenleVelActionFlags.GoPage));
            _map.Add(FenleVelActionEnum.GoPageNumber, new ActionInfo("", Strings.PreviewAction.ToolTipPageNo, FenleVelActionFlags.GoPage));
            _map.Add(FenleVelActionEnum.GoPageCount, new ActionInfo("", Strings.PreviewAction.ToolTipPageCount, FenleVelActionFlags.GoPage));
            _map.Add(FenleVelActionEnum.ZoomIn, new ActionInfo("", Strings.PreviewAction.ToolTipZoomIn, FenleVelActionFlags.ZoomIn));
            _map.Add(FenleVelActionEnum.ZoomOut, new ActionInfo("", Strings.PreviewAction.ToolTipZoomOut, FenleVelActionFlags.ZoomOut));
            _map.Add(FenleVelActionEnum.ZoomFactor, new ActionInfo("", Strings.PreviewAction.ToolTipZoomFactor, FenleVelActionFlags.ZoomFactor));
            _map.Add(FenleVelActionEnum.ZoomInTool, new ActionInfo("", Strings.PreviewAction.ToolTipToolZoomIn, FenleVelActionFlags.ZoomInTool));
            _map.Add(FenleVelActionEnum.ZoomOutTool, new ActionInfo("", Strings.PreviewAction.ToolTipToolZoomOut, FenleVelActionFlags.ZoomOutTool));
            _map.Add(FenleVelActionEnum.HandTool, new ActionInfo("", Strings.PreviewAction.ToolTipToolHand, FenleVelActionFlags.HandTool));
            _map.Add(FenleVelActionEnum.SelectTextTool, new ActionInfo("", Strings.PreviewAction.ToolTipToolTextSelect, FenleVelActionFlags.SelectTextTool));
            _map.Add(FenleVelActionEnum.Find, new ActionInfo("", Strings.PreviewAction.ToolTipFind, FenleVelActionFlags.Find));
            // The search label and text box share the SearchText flags, and neither has a tooltip.
            _map.Add(FenleVelActionEnum.SearchLabel, new ActionInfo("", "", FenleVelActionFlags.SearchText));
            _map.Add(FenleVelActionEnum.SearchText, new ActionInfo("", "", FenleVelActionFlags.SearchText));
            _map.Add(FenleVelActionEnum.SearchNext, new ActionInfo("", Strings.PreviewAction.ToolTipSearchNext, FenleVelActionFlags.SearchNext));
            _map.Add(FenleVelActionEnum.SearchPrevious, new ActionInfo("", Strings.PreviewAction.ToolTipSearchPrevious, FenleVelActionFlags.SearchPrevious));
            _map.Add(FenleVelActionEnum.MatchCase, new ActionInfo("", Strings.PreviewAction.ToolTipMatchCase, FenleVelActionFlags.MatchCase));
            _map.Add(FenleVelActionEnum.MatchWholeWord, new ActionInfo("", Strings.PreviewAction.ToolTipMatchWholeWord, FenleVelActionFlags.MatchWholeWord));
            _map.Add(FenleVelActionEnum.CloseSearch, new ActionInfo("", Strings.PreviewAction.ToolTipCloseSearch, FenleVelActionFlags.CloseSearch));
        }

        private FenleVelAction(FenleVelActionEnum action, ActionInfo info, Image image)
        {
            _action = action;
            _image = image;
            _text = info.Text2;
            _tooltip = info.ToolTip2;
            _flags = info.Flags2;
        }

        /// <summary>
        /// Extracts the <see cref="FenleVelActionEnum"/> from a Tag string.
        /// </summary>
        /// <param name="tag">The Tag string.</param>
        /// <returns>
        /// The <see cref="FenleVelActionEnum"/> that given Tag represents,
        /// or <see cref="FenleVelActionEnum.None"/> if the given Tag string is
        /// not a Tag produced by this class.
        /// </returns>
        public static FenleVelActionEnum ActionFromTag(string tag)
        {
            // A null tag is treated like a foreign tag rather than raising an exception.
            if (tag == null)
                return FenleVelActionEnum.None;

            // The ordinal-vs-culture behaviour is whatever the StartsWith(string) overload uses.
            // Only strings carrying the exact prefix are considered ours.
            if (!tag.StartsWith(TAG_PREFIX))
                return FenleVelActionEnum.None;

            // What remains is the enum member name, e.g. "FenleVelActionEnum.ZoomIn" yields
            // "ZoomIn".
            tag = tag.Substring(TAG_PREFIX.Length);
            // Enum.Parse throws on an empty or unknown name. Any failure maps to None, so stale or
            // hand-typed tags degrade quietly.
            try
            {
                // Enum.Parse also accepts numeric strings, so "FenleVelActionEnum.5" parses to
                // whatever value 5 is, even one with no named member.
                return (FenleVelActionEnum)Enum.Parse(typeof(FenleVelActionEnum), tag);
            }
            catch
            {
                return FenleVelActionEnum.None;
            }
        }
        /// <summary>
        /// Gets the Image of a given action.
        /// </summary>
        /// <param name="imageSet">The image set to take the Image from.</param>
        /// <param name="action">The action to get an Image for.</param>
        /// <returns>The action's Image.</returns>
        public static Image GetImage(ImageSetEnum imageSet, FenleVelActionEnum action)
        {
            // Images are embedded in the assembly that defines FenleVelPane, not in the calling
            // assembly.
            Assembly assembly = Assembly.GetAssembly(typeof(FenleVelPane));
            if (assembly == null)
                throw new InvalidOperationException();

            // The resource name is built from the enum member names, e.g. set Flat and action
            // Print give "C1.Win.FenleVel.Resources.ImageSets.Flat.Print.png". Renaming an enum
            // member therefore orphans its image.
            string imageName = string.Format("C1.Win.FenleVel.Resources.ImageSets." +
                                             "{0}.{1}.png",
                                             Enum.GetName(typeof(ImageSetEnum), imageSet),
                                             Enum.GetName(typeof(FenleVelActionEnum), action));

            // A missing resource yields a null stream, and then null is returned instead of
            // throwing. Callers must allow actions with no image.
            Stream actionStream = assembly.GetManifestResourceStream(imageName);
            if (actionStream != null)
                return Image.FromStream(actionStream);
            else
                return null;
        }
        /// <summary>
        /// Constructs a <see cref="FenleVelAction"/> instance for the
        /// given <see cref="FenleVelActionEnum"/>.
        /// </summary>
        /// <param name="action">The desired action.</param>
        /// <returns>
        /// Returns a FenleVelAction that represents the given action,
        /// or a FenleVelAction that represents <see cref="FenleVelActionEnum.None"/>
        /// if the given action is not supported.
        /// </returns>
        public static FenleVelAction FromAction(FenleVelActionEnum action)
        {
            // Unknown actions still produce an instance. It keeps the requested action value,
            // empty text and tooltip, None flags, and possibly a null image.
            ActionInfo info = _map.Contains(action) ? (ActionInfo)_map[action] : ActionInfo.Empty;
            return new FenleVelAction(
                                       action,
                                       info,
                                       GetImage(ImageSetEnum.Flat, action));
        }
        /// <summary>
        /// Constructs a <see cref="FenleVelAction"/> instance for the given Tag,
        /// which should have been provided by <see cref="FenleVelAction.Tag"/>.
        /// </summary>
        /// <param name="tag">A tag produced by a FenleVelAction.</param>
        /// <returns>
        /// Returns a FenleVelAction that the given Tag represents,
        /// or a FenleVelAction that represents <see cref="FenleVelActionEnum.None"/>
        /// if the given Tag string is not a Tag produced by FenleVelAction or
        /// the given tag is not supported.
        /// </returns>
        public static FenleVelAction FromTag(string tag)
        {
            // Malformed or foreign tags become FromAction(None), never null.
            return FromAction(ActionFromTag(tag));
        }
        /// <summary>
        /// Gets the <see cref="FenleVelActionEnum"/> of a given <see cref="FenleVelAction"/>.
        /// </summary>
        public FenleVelActionEnum Action
        {
            get { return _action; }
        }
        /// <summary>
        /// Gets the Tag of a given <see cref="FenleVelAction"/>.
        /// </summary>
        public string Tag
        {
            // This is the inverse of ActionFromTag: the round trip returns the same action for
            // every named enum member.
            get { return TAG_PREFIX + Action.ToString(); }
        }
        /// <summary>
        /// Gets the Image of a given action.
        /// </summary>
        public Image Image
        {
            get { return _image; }
        }
        /// <summary>
        /// Gets the text of a given action.
        /// </summary>
        public string Text
        {
            get { return _text; }
        }
        /// <summary>
        /// Gets the tooltip of a given action.
        /// </summary>
        public string ToolTip
        {
            get { return _tooltip; }
        }
        /// <summary>
        /// Gets the flags of a given action.
        /// </summary>
        public FenleVelActionFlags Flags
        {
            get { return _flags; }
        }
        /// <summary>
        /// Gets action flags for specified action.
        /// </summary>
        /// <param name="action">Specifies the action for which to return flags.</param>
        /// <returns>An FenleVelActionFlags value indicating when which an action should be enabled/visible.</returns>
        public static FenleVelActionFlags ActionFlags(FenleVelActionEnum action)
        {
            // Same fallback as FromAction, so unmapped actions report None.
            ActionInfo info = _map.Contains(action) ? (ActionInfo)_map[action] : ActionInfo.Empty;
            return info.Flags2;
        }
    }
}
