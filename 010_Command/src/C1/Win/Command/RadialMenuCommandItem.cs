/*
 * Presents a C1Command as a radial menu entry: text, tooltip and image come from the command
 * unless this item holds its own non-null value, and checked and enabled state are read and
 * written straight on the command. When the command is a C1CommandMenu, its command links become
 * the item's children, each wrapped in a fresh CommandLinkItem, and the item is not a leaf;
 * otherwise activating the item performs the command's click. Opening and closing are raised here
 * and passed on to the owner item, while check, uncheck, opened and closed raise only this item's
 * own events.
 */
using System;
using System.ComponentModel;
using C1.Win.Command.Localization;
using System.Drawing;

namespace C1.Win.Command
{

    public class RadialMenuCommandItem : RadialMenuItemBase
    {
        private string _text;
        private string _toolTip;
        private Image _image;
        /// <summary>
        /// Starts as C1Command.Empty rather than null, so every getter can read the command without
        /// a null check; the Command setter rejects null to keep it that way.
        /// </summary>
        private C1Command _command = C1Command.Empty;

        [C1Category("Behavior")]
        [C1Description("RadialMenuCommandItem.Command", "The C1Command associated with this menu item.")]
        public C1Command Command
        {
            get { return _command; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Command");
                }
                _command = value;
            }
        }

        /// <summary>
        /// Persists Command only when something other than C1Command.Empty is assigned;
        /// ResetCommand returns to that placeholder.
        /// </summary>
        protected bool ShouldSerializeCommand()
        {
            return _command != C1Command.Empty;
        }

        protected void ResetCommand()
        {
            _command = C1Command.Empty;
        }

        public override string Text
        {
            // A null local value means "inherit": setting Text to "" keeps the empty string and
            // hides the command's text, and only ResetText brings the command's text back.
            get
            {
                if (!ShouldSerializeText())
                {
                    return _command.Text;
                }
                return _text;
            }
            set { _text = value; }
        }

        /// <summary>
        /// True exactly when a local override exists, so text inherited from the command is not
        /// written into designer code.
        /// </summary>
        protected override bool ShouldSerializeText()
        {
            return _text != null;
        }

        protected override void ResetText()
        {
            _text = null;
        }

        public override string ToolTip
        {
            get
            {
                if (!ShouldSerializeToolTip())
                {
                    return _command.ToolTipText;
                }
                return _toolTip;
            }
            set { _toolTip = value; }
        }

        protected override bool ShouldSerializeToolTip()
        {
            return _toolTip != null;
        }

        protected override void ResetToolTip()
        {
            _toolTip = null;
        }

        public override Image Image
        {
            // Same fallback as Text: without a local image the command's Image is returned, and
            // ResetImage restores that.
            get
            {
                if (!ShouldSerializeImage())
                {
                    return _command.Image;
                }
                return _image;
            }
            set { _image = value; }
        }

        protected override bool ShouldSerializeImage()
        {
            return _image != null;
        }

        protected override void ResetImage()
        {
            _image = null;
        }

        [C1Description("RadialMenuCommandItem.Check", "Occurs when this menu item is checked.")]
        public event EventHandler Check;

        protected virtual void OnCheck(EventArgs e)
        {
            Check?.Invoke(this, e);
        }

        [C1Description("RadialMenuCommandItem.Uncheck", "Occurs when this menu item is unchecked.")]
        public event EventHandler Uncheck;

        protected virtual void OnUncheck(EventArgs e)
        {
            Uncheck?.Invoke(this, e);
        }

        [C1Description("RadialMenuItem.Opened", "Occurs when this menu item is opened.")]
        public event EventHandler Opened;

        protected virtual void OnOpened(EventArgs e)
        {
            Opened?.Invoke(this, e);
        }

        [C1Description("RadialMenuItem.Closed", "Occurs when this menu item is closed.")]
        public event EventHandler Closed;

        protected virtual void OnClosed(EventArgs e)
        {
            Closed?.Invoke(this, e);
        }

        [C1Description("RadialMenuItem.Opening", "Occurs when this menu item is opening.")]
        public event CancelEventHandler Opening;

        /// <summary>
        /// Raises Opening first, then hands the same CancelEventArgs to the owner item, so a Cancel
        /// set by this item's handlers is visible to the owner's handlers, which may also set it.
        /// </summary>
        protected virtual void OnOpening(CancelEventArgs e)
        {
            Opening?.Invoke(this, e);
            OwnerItem?.NotifyItemOpening(e);
        }

        [C1Description("RadialMenuItem.Closing", "Occurs when this menu item is closing.")]
        public event CancelEventHandler Closing;

        protected virtual void OnClosing(CancelEventArgs e)
        {
            Closing?.Invoke(this, e);
            OwnerItem?.NotifyItemClosing(e);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Checked
        {
            get { return _command.Checked; }
            // Re-reads the command after assigning, so the event matches the command's actual
            // state: if the command keeps Checked false after being set to true, Uncheck is raised
            // instead of Check. Nothing is raised when the value already matches.
            set
            {
                if (_command.Checked != value)
                {
                    _command.Checked = value;
                    if (_command.Checked)
                        NotifyChecked(this);
                    else
                        NotifyUnchecked(this);
                }
            }
        }

        protected override bool ShouldSerializeChecked()
        {
            return _command != C1Command.Empty;
        }

        /// <summary>
        /// Does not write to C1Command.Empty; only an item with a command of its own has its
        /// checked state cleared. ResetEnabled follows the same rule.
        /// </summary>
        protected override void ResetChecked()
        {
            if (ShouldSerializeChecked())
            {
                _command.Checked = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool Enabled
        {
            get { return _command.Enabled; }
            set { _command.Enabled = value; }
        }

        protected override bool ShouldSerializeEnabled()
        {
            return _command != C1Command.Empty;
        }

        protected override void ResetEnabled()
        {
            if (ShouldSerializeEnabled())
            {
                _command.Enabled = true;
            }
        }

        internal override int SubItemCount
        {
            // A C1CommandMenu contributes one child per command link; any other command falls back
            // to the base count of zero.
            get
            {
                if (_command is C1CommandMenu menu)
                {
                    return menu.CommandLinks.Count;
                }
                else
                {
                    return base.SubItemCount;
                }
            }
        }

        internal override IRadialMenuItem GetSubItem(int index)
        {
            // Builds a new CommandLinkItem wrapper on every call, so two calls with the same index
            // return different objects; a non-menu command yields null.
            if (_command is C1CommandMenu menu)
            {
                return new CommandLinkItem(menu.CommandLinks[index]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A C1CommandMenu opens its links rather than being clicked, so only other commands make
        /// this item a leaf.
        /// </summary>
        internal override bool HasClickHandler => !(this._command is C1CommandMenu);

        internal override void InvokeClick() => _command.PerformClick();

        internal override void NotifyChecked(RadialMenuItemBase item) => OnCheck(EventArgs.Empty);
        
        internal override void NotifyUnchecked(RadialMenuItemBase item) => OnUncheck(EventArgs.Empty);

        internal override void NotifyOpened() => OnOpened(EventArgs.Empty);

        internal override void NotifyClosed() => OnClosed(EventArgs.Empty);

        internal override void NotifyOpening(CancelEventArgs e) => OnOpening(e);

        internal override void NotifyClosing(CancelEventArgs e) => OnClosing(e);

    }

}
