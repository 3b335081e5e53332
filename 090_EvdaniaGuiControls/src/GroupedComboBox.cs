// Written for the build from its callers (056's GIS data transfer dialogs: UcAttributZuordnung,
// UCDatenuebernahmeAttributZuordnung): a combo box whose items are ordered by a group and whose
// drop-down shows the group's name above the first item of each group.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Auswahlliste, deren Einträge nach einer Gruppe sortiert und mit Gruppenüberschrift angezeigt werden
    /// </summary>
    public class GroupedComboBox : ComboBox
    {
        private string groupMember = string.Empty;
        private object source;

        public GroupedComboBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>
        /// Eigenschaft der Einträge, nach der gruppiert wird
        /// </summary>
        public string GroupMember
        {
            get { return groupMember; }
            set { groupMember = value ?? string.Empty; }
        }

        /// <summary>
        /// Das Mausrad wechselt den Eintrag nicht
        /// </summary>
        public bool DisableScrolling { get; set; }

        /// <summary>
        /// Die Einträge, nach der Gruppe geordnet (innerhalb einer Gruppe in der gegebenen Reihenfolge)
        /// </summary>
        public new object DataSource
        {
            get { return source; }
            set
            {
                source = value;
                if (value is IEnumerable liste && !(value is string) && GroupMember.Length > 0)
                {
                    base.DataSource = liste.Cast<object>()
                        .Select((item, index) => new { item, index })
                        .OrderBy(x => GetGroup(x.item), StringComparer.CurrentCulture)
                        .ThenBy(x => x.index)
                        .Select(x => x.item)
                        .ToList();
                }
                else
                {
                    base.DataSource = value;
                }
            }
        }

        private string GetGroup(object item)
        {
            if (item == null || GroupMember.Length == 0)
                return string.Empty;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item)[GroupMember];
            return Convert.ToString(property?.GetValue(item)) ?? string.Empty;
        }

        private bool StartsGroup(int index)
        {
            if (GroupMember.Length == 0 || index < 0 || index >= Items.Count)
                return false;
            string group = GetGroup(Items[index]);
            return group.Length > 0 && (index == 0 || GetGroup(Items[index - 1]) != group);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            e.ItemHeight = Font.Height + 2;
            if (StartsGroup(e.Index))
                e.ItemHeight *= 2;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= Items.Count)
                return;

            Rectangle bounds = e.Bounds;
            bool inEditPart = (e.State & DrawItemState.ComboBoxEdit) != 0;
            if (!inEditPart && StartsGroup(e.Index))
            {
                int hoeheGruppe = bounds.Height / 2;
                using (var bold = new Font(Font, FontStyle.Bold))
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, bounds.X, bounds.Y, bounds.Width, hoeheGruppe);
                    TextRenderer.DrawText(e.Graphics, GetGroup(Items[e.Index]), bold,
                        new Rectangle(bounds.X, bounds.Y, bounds.Width, hoeheGruppe), SystemColors.WindowText, TextFormatFlags.Left);
                }
                bounds = new Rectangle(bounds.X, bounds.Y + hoeheGruppe, bounds.Width, bounds.Height - hoeheGruppe);
            }

            bool selected = (e.State & DrawItemState.Selected) != 0;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, bounds);
            int einzug = inEditPart || GroupMember.Length == 0 ? 0 : 10;
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font,
                new Rectangle(bounds.X + einzug, bounds.Y, bounds.Width - einzug, bounds.Height),
                selected ? SystemColors.HighlightText : SystemColors.WindowText, TextFormatFlags.Left);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (DisableScrolling && !DroppedDown)
            {
                if (e is HandledMouseEventArgs handled)
                    handled.Handled = true;
                return;
            }
            base.OnMouseWheel(e);
        }
    }
}
