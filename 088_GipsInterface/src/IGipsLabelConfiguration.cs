/*
 * Settings of one label on a configured object: content, layer, color and two sets of text
 * properties. The MTP-prefixed ones are typed with EGipsMTextAttachment and the TP-prefixed ones
 * with EGipsTextAttachment. Properties ending in Eff have only getters and sit beside a settable
 * value of the same stem, so implementations derive them.
 */
using System;
using System.Collections.Generic;

namespace Gips.Interface
{
    public interface IGipsLabelConfiguration
    {
        string Name { get; set; }
        string Kommentar { get; set; }
        Int16 ColorIndex { get; set; }

        string Content { get; set; }
        string ContentType { get; set; }


        bool IsMText { get; set; }
        string Layer { get; set; }
        EGipsMTextAttachment MTPAttachment { get; set; }
        bool MTPBackgroundFill { get; set; }
        /// <summary>
        /// Nullable, unlike ColorIndex, so an unset value can be stored apart from every color
        /// index.
        /// </summary>
        Int16? MTPBackgroundFillColor { get; set; }
        bool MTPNotUseBackgroundColor { get; set; }  

        double? MTPBackgroundScaleFactor { get; set; }
        Int16? MTPBackgroundTransparency { get; set; }

        double MTPLineSpacingFactor { get; set; }
        Int16 MTPLineSpacingStyle { get; set; }
        double MTPTextHeight { get; set; }
        double MTPTextHeightEff { get; }
        string MTPTextStyle { get; set; }

        Int16? Nr { get; set; }

        EGipsColoringPart ColoringPart { get; set; }
        string Objektkonfiguration { get; set; }
        Int32? ObjektkonfigurationId { get; set; }
        /// <summary>
        /// Read-only here, while IGipsObjectConfiguration and IGipsLayer let callers set Objekttyp.
        /// </summary>
        Gips7Classes Objekttyp { get; }

        Int16 PositionNo { get; set; }

        EGipsTextAttachment TPAttachment { get; set; }
        double TPHeight { get; set; }
        double TPHeightEff { get; }
        string TPTextStyle { get; set; }

        double TPWidthFactor { get; set; }

        double XOffset { get; set; }
        double YOffset { get; set; }
        double XOffsetEff { get; }
        double YOffsetEff { get; }

        List<LabelContent> ListLabelContent { get; set; }

        /// <summary>
        /// Two nullable angle properties of different types, int and double, both part of the
        /// contract.
        /// </summary>
        int? Winkel { get; set; }
        double? Angle { get; set; }

        bool Rahmen { get; set; }
    }
}
