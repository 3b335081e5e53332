/*
 * Supplies the lookup tables a colouring grid offers for picking condition values. Enum conditions
 * get a Name/Wert table built from an Enum element of the same view-definition XML that holds the
 * colouring's configuration node. String conditions get rows from SQL run through the shared
 * DirectDatabase. That SQL is either a query stored directly as the colouring's Tag or one held in
 * an EnumSQL attribute of its configuration node. Every other case yields null, which callers must
 * handle.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;

using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
  public class GridSetterErgebnis : GridSetter
  {
    #region member vars

    /// <summary>
    /// Database used for the SQL lookups; when its Connection is null, GetLookupList returns null
    /// without querying.
    /// </summary>
    private DirectDatabase _directDatabase;
    #endregion

    #region ctor
    public GridSetterErgebnis(DirectDatabase directDatabase, bool useEditor)
    {
      this.UseEditor = useEditor;
      _directDatabase = directDatabase;
    }
    #endregion

    #region protected methods

    /// <summary>
    /// Builds a table only when Tag is an XmlNode, the condition type is Enum and an Enum attribute
    /// is present; otherwise it returns null.
    /// </summary>
    protected override DataTable GetLookupTable(IEinfaerbung einfaerbung)
    {
      XmlNode einfaerbungConfigNode = einfaerbung.Tag as XmlNode;
      if (einfaerbungConfigNode == null)
        return null;
      if (einfaerbung.TypBedingung == ETypBedingung.Enum)
      {
        XmlNode enumName = einfaerbungConfigNode.SelectSingleNode("@Enum");
        if (enumName != null && enumName.OwnerDocument != null)
        {
          string strName = enumName.Value;
          DataTable dtValues = new DataTable();

          DataColumn colName = new DataColumn();
          colName.DataType = System.Type.GetType("System.String");
          colName.ColumnName = "Name";
          colName.Caption = einfaerbung.DisplayName;
          colName.ReadOnly = true;
          dtValues.Columns.Add(colName);

          colName = new DataColumn();
          colName.DataType = System.Type.GetType("System.Int32");
          colName.ColumnName = "Wert";
          colName.Caption = Evdania.Coloring.Properties.Resources.FrmEinfaerbenDlgEnumWert;
          colName.ReadOnly = true;
          dtValues.Columns.Add(colName);

          // The enum is found by name at the document root, e.g. Enum="A" selects
          // /Viewdefinition/Enum[@Name="A"]. If no such element exists, the two-column table is
          // returned empty rather than null.
          XmlNode enumNode = enumName.OwnerDocument.SelectSingleNode(
            string.Format(@"/Viewdefinition/Enum[@Name=""{0}""]", strName));
          if (enumNode != null)
          {
            // Each child element must carry DisplayName and Wert attributes, and Wert is parsed as
            // an integer, so a child with Wert="3" becomes the row (DisplayName, 3).
            foreach (XmlNode value in enumNode.ChildNodes)
            {
              DataRow rowName = dtValues.NewRow();
              rowName[0] = value.Attributes["DisplayName"].Value;
              rowName[1] = Convert.ToInt32(value.Attributes["Wert"].Value);

              dtValues.Rows.Add(rowName);
            }
          }
          return dtValues;
        }
      }
      return null;
    }


    #endregion

    /// <summary>
    /// Public access to the protected enum lookup, with the same null cases.
    /// </summary>
    public DataTable GetDisplayNames(IEinfaerbung einfaerbung)
    {
      return GetLookupTable(einfaerbung);
    }

    /// <summary>
    /// Only Einfaerbung2 instances of type String with a live connection get a list, and the
    /// runtime type of Tag picks the source.
    /// </summary>
    protected override DataTable GetLookupList(IEinfaerbung einfaerbung)
    {
      Einfaerbung2 einf2 = einfaerbung as Einfaerbung2;
      if (einf2 == null)
        return null;
      if (_directDatabase.Connection == null)
        return null;

      if (einf2.TypBedingung == ETypBedingung.String && 
        einf2.Tag is string strSqlLookup)
      {

        // A result lacking a column called Name is rejected with null.
        DataTable dt = _directDatabase.GetTable(strSqlLookup);
        if (!dt.Columns.Contains("Name"))
          return null;
        return dt;
      }
      else if (einf2.TypBedingung == ETypBedingung.String &&
        einf2.Tag is System.Xml.XmlNode)
      {    
        XmlNode lookupEnumSql = (einf2.Tag as XmlNode).SelectSingleNode(@"@EnumSQL");        
        if (lookupEnumSql != null)
        {
          string sLookupSql = lookupEnumSql.Value;
          DataTable dtValues = new DataTable();

          DataColumn colName = new DataColumn();
          colName.DataType = System.Type.GetType("System.String");
          colName.ColumnName = "Name";
          colName.Caption = einfaerbung.DisplayName;
          colName.ReadOnly = true;
          dtValues.Columns.Add(colName);

          // Only the first column of each result row is read, as a string, into the single Name
          // column; a null reader gives null.
          System.Data.Common.DbDataReader reader = _directDatabase.ReadSelect(sLookupSql);
          if(reader==null)
            return null;

          while (reader.Read())
          {
            string sName = reader.GetString(0);
            System.Data.DataRow rowName = dtValues.NewRow();
            rowName[0] = sName;

            dtValues.Rows.Add(rowName);
          }
          reader.Close();

          return dtValues;
        }
      }
      return null;
    }
  }
}
