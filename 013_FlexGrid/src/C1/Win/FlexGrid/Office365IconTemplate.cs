/*
 * Builds a set of shared 18 by 18 vector icons from path data held on C1IconTemplate and exposes
 * them as static properties. Each property is assigned once, in its initializer, a C1IconTemplate
 * that wraps a factory delegate building the icon. Checked, Collapsed and Expanded are composites.
 * Each layers the same light gray Office365Unchecked shape that Unchecked uses under a darker
 * second shape. Unchecked and Grayed are single path icons.
 */
using C1.Framework;
using System.Security.Cryptography;

namespace C1.Win.FlexGrid
{
    internal class Office365IconTemplate
    {
        #region ctor
        /// <summary>
        /// Instances carry no state, and every member is static, so the templates are reached
        /// through the type itself.
        /// </summary>
        public Office365IconTemplate() { }
        #endregion
        #region public
        /// <summary>
        /// The private setter leaves the initializer as the only assignment in this class, so every
        /// reader gets the same template object.
        /// </summary>
        public static C1IconTemplate Checked { get; private set; } = new C1IconTemplate(() =>
        {
            C1CompositeIcon compositeIcon = new C1CompositeIcon("C1IconTemplate_Сhecked");
            compositeIcon.Size = new System.Drawing.Size(18, 18);

            // Both layers share an 18 by 18 size and the same view box, so their path coordinates
            // cover the same area and the upper shape needs no offset.
            var icon = new C1PathIcon()
            {
                Size = new System.Drawing.Size(18, 18),
                Data = C1IconTemplate.Office365Unchecked,
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Color = System.Drawing.Color.FromArgb(176, 176, 176)
            };

            // The darker gray (115 per channel against 176) keeps the upper shape distinct from
            // the lighter base shape.
            C1PathIcon icon2 = new C1PathIcon() 
            { 
                Size = new System.Drawing.Size(18, 18), 
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Data = C1IconTemplate.Office365Check,
                Color = System.Drawing.Color.FromArgb(115, 115, 115)
            };

            // The base shape is added first and the mark second, the same order that Collapsed and
            // Expanded use.
            compositeIcon.Icons.Add(icon);
            compositeIcon.Icons.Add(icon2);

            return compositeIcon;
        });
        /// <summary>
        /// Gets the Unchecked icon.
        /// </summary>
        public static C1IconTemplate Unchecked { get; private set; } = new C1IconTemplate(() =>
        {
            // Only the single-layer icons pass a name to C1PathIcon. The composites give the name
            // to the C1CompositeIcon and leave their layers unnamed.
            var icon = new C1PathIcon("C1IconTemplate_Unchecked")
            {
                Size = new System.Drawing.Size(18, 18),
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Data = C1IconTemplate.Office365Unchecked,
                Color = System.Drawing.Color.FromArgb(176, 176, 176)
            };

            return icon;
        });

        /// <summary>
        /// Gets the Grayed icon.
        /// </summary>
        public static C1IconTemplate Grayed { get; private set; } = new C1IconTemplate(() =>
        {
            // Grayed uses the same size, view box and light gray as Unchecked, and only its path
            // data differs.
            var icon = new C1PathIcon("C1IconTemplate_Grayed")
            {
                Size = new System.Drawing.Size(18, 18),
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Data = C1IconTemplate.Office365Grayed,
                Color = System.Drawing.Color.FromArgb(176, 176, 176)
            };

            return icon;
        });

        /// <summary>
        /// Gets the Collapsed icon.
        /// </summary>
        public static C1IconTemplate Collapsed { get; private set; } = new C1IconTemplate(() =>
        {
            // Collapsed is built the same way as Checked, with Office365Plus as the upper layer in
            // place of Office365Check.
            C1CompositeIcon compositeIcon = new C1CompositeIcon("C1IconTemplate_Collapsed");
            compositeIcon.Size = new System.Drawing.Size(18, 18);

            var icon = new C1PathIcon() 
            { 
                Size = new System.Drawing.Size(18, 18), 
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Data = C1IconTemplate.Office365Unchecked,
                Color = System.Drawing.Color.FromArgb(176, 176, 176)
            };
            C1PathIcon icon2 = new C1PathIcon() 
            { 
                Size = new System.Drawing.Size(18, 18), 
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Data = C1IconTemplate.Office365Plus,
                Color = System.Drawing.Color.FromArgb(115, 115, 115)
            };
            compositeIcon.Icons.Add(icon);
            compositeIcon.Icons.Add(icon2);

            return compositeIcon;
        });

        /// <summary>
        /// Gets the Expanded icon.
        /// </summary>
        public static C1IconTemplate Expanded { get; private set; } = new C1IconTemplate(() =>
        {
            // Expanded matches Collapsed except that the upper layer uses Office365Minus.
            C1CompositeIcon compositeIcon = new C1CompositeIcon("C1IconTemplate_Expanded");
            compositeIcon.Size = new System.Drawing.Size(18, 18);

            var icon = new C1PathIcon() 
            { 
                Size = new System.Drawing.Size(18, 18), 
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Data = C1IconTemplate.Office365Unchecked,
                Color = System.Drawing.Color.FromArgb(176, 176, 176)
            };
            C1PathIcon icon2 = new C1PathIcon() 
            { 
                Size = new System.Drawing.Size(18, 18), 
                ViewBox = new System.Drawing.Rectangle(0, 0, 18, 18),
                Data = C1IconTemplate.Office365Minus,
                Color = System.Drawing.Color.FromArgb(115, 115, 115)
            };

            compositeIcon.Icons.Add(icon);
            compositeIcon.Icons.Add(icon2);

            return compositeIcon;
        });
        #endregion
    }
}
