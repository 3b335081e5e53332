/*
 * Builds the text of tooltips for network elements from a view description. The constructor reads
 * one tooltip definition and finds the named view in the description document. It turns each shown
 * column of that view into a TooltipRow with a label, unit, number format and optional value
 * translation. String then looks up the element's data row by name and writes one line for each
 * row that has a value; the rows are loaded once from the TooltipMaster on first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Handles the generation of tooltips.
    /// It requires a valid view description.
    /// </summary>
    public class Tooltip
    {
        private Dictionary<string, DataRow> dictTooltipData = null;

        /// <summary>
        /// Loads the rows of the view from the master on first access and keeps the dictionary for
        /// the lifetime of this tooltip.
        /// </summary>
        private Dictionary<string, DataRow> DictTooltipData
        {
            get
            {
                if( dictTooltipData == null )
                {
                    dictTooltipData = master.GetDataDictionary( ansicht );
                }
                return dictTooltipData;
            }
        }
        private XmlNode xmlAnsicht = null;
        private string ansicht;
        // attribute
        public int ElementtypNr { get; private set; }
        private List<TooltipRow> tooltipRows = new List<TooltipRow>();
        private TooltipMaster master;

        public Tooltip( XmlNode xml, XmlDocument xmlDoc, ViewModus modus, TooltipMaster master )
        {
            this.master = master;
            // A missing ElementtypNummer counts as 0, and a non-numeric value makes int.Parse
            // throw. The Ansicht attribute is required, and if the view is not in the document,
            // construction aborts with an exception.
            XmlNode cn = xml.SelectSingleNode( "@ElementtypNummer" );
            ElementtypNr = 0;
            if( cn != null )
            {
                string szElementtypNummer = xml.SelectSingleNode( "@ElementtypNummer" ).Value;
                ElementtypNr = int.Parse( szElementtypNummer );
            }
            ansicht = xml.SelectSingleNode( "@Ansicht" ).Value;
            string searchExpr2 = string.Format( "/Viewdefinition/Ansicht[@Name=\"{0}\"]", ansicht );
            xmlAnsicht = xmlDoc.SelectSingleNode( searchExpr2 );
            if( xmlAnsicht == null )
                throw new Exception( string.Format( "Ansicht '{0}' für Tooltip nicht gefunden.", ansicht ) );

            XmlNodeList columnNodes = xmlAnsicht.SelectNodes( "Spalte" );
            foreach( XmlNode columnNode in columnNodes )
            {
                string name = columnNode.SelectSingleNode( "@Name" ).Value;
                // Skips the NAME column and any column with Visible false; columns marked
                // InternalUse are kept only when HE7intern returns true.
                if( name == "NAME" )
                    continue;

                XmlNode xmlAttr = columnNode.SelectSingleNode( "@Visible" );
                bool visible = true;
                if( xmlAttr != null )
                    visible = bool.Parse( xmlAttr.Value );

                if( !visible )
                    continue;

                xmlAttr = columnNode.SelectSingleNode( "@InternalUse" );
                if( xmlAttr != null && bool.Parse( xmlAttr.Value ))
                {
                    visible = Basestructures.HelperClassBase.HE7intern();
                    if( !visible )
                        continue;
                }

                TooltipRow row = new TooltipRow();
                row.SQL = name;
                xmlAttr = columnNode.SelectSingleNode( "@DisplayName" );
                if( xmlAttr != null )
                    row.Display = xmlAttr.Value;
                else
                    row.Display = string.Empty;
                row.Unit = string.Empty;
                row.Format = string.Empty;

                // Unit and format are taken from a unit reference first and are then overridden by
                // explicit Unit and Format attributes, so a column may take its format from the
                // reference and set its own unit.
                xmlAttr = columnNode.SelectSingleNode( "@UnitReference" );
                if( xmlAttr != null )
                {
                    var unitRef = modus.GetUnitReference( xmlAttr.Value );
                    if( unitRef != null )
                    {
                        row.Unit = unitRef.Text;
                        row.Format = unitRef.Format;
                    }
                }
                xmlAttr = columnNode.SelectSingleNode( "@Format" );
                if( xmlAttr != null )
                {
                    row.Format = xmlAttr.Value;
                }
                xmlAttr = columnNode.SelectSingleNode( "@Unit" );
                if( xmlAttr != null )
                {
                    row.Unit = xmlAttr.Value;
                }
                xmlAttr = columnNode.SelectSingleNode( "@Enum" );
                if( xmlAttr != null )
                {
                    string enumName = xmlAttr.Value;
                    // Builds the value-to-label table of the named Enum. Wert must parse as an
                    // integer, and a repeated Wert makes Dictionary.Add throw. An Enum without
                    // Wertepaar nodes gives an empty table, so every value of that column is then
                    // omitted.
                    var enumNodes = xmlDoc.SelectNodes( string.Format( "/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", enumName ) );
                    if( enumNodes != null )
                    {
                        row.EnumTranslation = new Dictionary<int, string>();
                        foreach( XmlNode xn in enumNodes )
                        {
                            int key = int.Parse( xn.Attributes["Wert"].Value );
                            row.EnumTranslation.Add( key, xn.Attributes["DisplayName"].Value );
                        }
                    }
                }
                tooltipRows.Add( row );
            }
        }

        public string String( string name, bool html = false )
        {
            StringBuilder res = new StringBuilder();

            DataRow row;

            // An element name with no data row returns an empty string.
            if( DictTooltipData.TryGetValue( name, out row ) )
            {
                foreach( TooltipRow tr in tooltipRows )
                {
                    string value;

                    var o = row[tr.SQL];
                    if( o != null && o != DBNull.Value )
                    {
                        // Doubles are formatted with the column format in the current culture.
                        // This check comes before the enum lookup, so a double column is never
                        // translated. An unknown enum value leaves value null, and the row is
                        // skipped.
                        if( o is double )
                        {
                            value = ((double)o).ToString( tr.Format );
                        }
                        else if( tr.EnumTranslation != null )
                        {
                            tr.EnumTranslation.TryGetValue( Convert.ToInt32( o ), out value );
                        }
                        else
                        {
                            value = o.ToString();
                        }
                        bool outPut = false;
                        // Rows without a label print only value and unit. For example, label
                        // Tiefe, value 2.5, format 0.00 and unit m give the line "  Tiefe 2.50 m",
                        // with the decimal separator of the current culture. In html mode each
                        // written line is followed by a <br> line.
                        if( !string.IsNullOrEmpty( value ) && string.IsNullOrEmpty( tr.Display ) )
                        {
                            res.AppendLine( string.Format( "  {0} {1}", value, tr.Unit ) );
                            outPut = true;
                        }
                        else if( !string.IsNullOrEmpty( value ) )
                        {
                            res.AppendLine( string.Format( "  {0} {1} {2}",
                                tr.Display, value, tr.Unit ) );
                            outPut = true;
                        }
                        if( html & outPut )
                        {
                            res.AppendLine( "<br>" );
                        }
                    }
                }
            }
            return res.ToString();
        }
    }

    /// <summary>
    /// Describes one configured tooltip line: SQL is the data column name and Display the label,
    /// and EnumTranslation is null unless the column has an Enum attribute.
    /// </summary>
    class TooltipRow
    {
        public string SQL { get; set; }
        public string Display { get; set; }
        public string Format { get; set; }
        public string Unit { get; set; }
        public Dictionary<int, string> EnumTranslation { get; set; }
    }
}
