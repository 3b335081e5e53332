/*
 * Chooses which SQL text to run for the active database engine, and reads one stored setting from
 * the database. GetSqlStatements turns XML nodes into SQL variants, each tagged with a dialect or
 * left unspecified, and GetSuitableSqlStatement then picks one of them for the engine; the
 * XmlNodeList overload chains both steps. IstErgebnisAuswertung reads the stored evaluation
 * function and maps it to a display label.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Viewer.Core
{
    using System.Linq;
    using System.Text;
    using System.Xml;
    using Evdania.Extran.Database;
    using Evdania.IO.Logger;
    using Evdania.Viewer.Core.Report;
    using System.Data.Common;
    using System.Windows;
    using System.Windows.Forms;

    public static class SqlHelper
    {
        /// <summary>
        /// Sqlite maps to the sqlite dialect and every other engine to firebird. The first
        /// expression with exactly that dialect wins; without one, the last unspecified expression
        /// is used, and null is returned if neither exists or the list is null or empty. For
        /// Sqlite, [unspecified A, firebird B, sqlite C] yields C, and [unspecified A, unspecified
        /// D] yields D.
        /// </summary>
        public static string GetSuitableSqlStatement( List<SingleSqlExpression> sqlExpressions, EnumDbManagerType dbType )
        {
            if( sqlExpressions == null || !sqlExpressions.Any() )
            {
                return null;
            }

            SqlDialect sqlDialect = SqlDialect.firebird;

            if( dbType == EnumDbManagerType.Sqlite )
                sqlDialect = SqlDialect.sqlite;

            SingleSqlExpression sqlExpression = null;

            foreach( SingleSqlExpression tmpSqlExpressions in sqlExpressions )
            {
                if( tmpSqlExpressions.Dialect == sqlDialect || tmpSqlExpressions.Dialect == SqlDialect.unspecified )
                {
                    sqlExpression = tmpSqlExpressions;
                    if( sqlExpression.Dialect == sqlDialect )
                        break;
                }
            }

            return sqlExpression?.Value;
        }

        /// <summary>
        /// Applies the same selection rule as the overload above, for the expression and dialect
        /// types of the Viewer namespace.
        /// </summary>
        public static string GetSuitableSqlStatement( List<Evdania.Viewer.Core.Viewer.SingleSqlExpression> sqlExpressions, EnumDbManagerType dbType )
        {
            if( sqlExpressions == null || !sqlExpressions.Any() )
            {
                return null;
            }

            Evdania.Viewer.Core.Viewer.SqlDialect sqlDialect = Viewer.SqlDialect.firebird;

            if( dbType == EnumDbManagerType.Sqlite )
                sqlDialect = Viewer.SqlDialect.sqlite;

            Evdania.Viewer.Core.Viewer.SingleSqlExpression sqlExpression = null;

            foreach( Viewer.SingleSqlExpression tmpSqlExpressions in sqlExpressions )
            {
                if( tmpSqlExpressions.Dialect == sqlDialect || tmpSqlExpressions.Dialect == Viewer.SqlDialect.unspecified )
                {
                    sqlExpression = tmpSqlExpressions;
                    if( sqlExpression.Dialect == sqlDialect )
                        break;
                }
            }

            return sqlExpression?.Value;
        }

        /// <summary>
        /// Returns true with a localized label in strTyp only when the Function variable holds one
        /// of the five known names; a missing row, a NULL value or any other text gives false and
        /// an empty string.
        /// </summary>
        public static bool IstErgebnisAuswertung( DirectDatabase db, out string strTyp )
        {
            bool retVal = false;

            strTyp = string.Empty;

            var reader = db.ReadSelect( "SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'Function'" );

            if( reader.Read() && !reader.IsDBNull( 0 ) )
            {
                string strFunktion = reader.GetString( 0 );
                switch( strFunktion )
                {
                    case "Minimum":
                        strTyp = Evdania.Viewer.Core.Properties.Resources.ErgAuswertungMinimum;
                        retVal = true;
                        break;
                    case "Maximum":
                        strTyp = Evdania.Viewer.Core.Properties.Resources.ErgAuswertungMaximum;
                        retVal = true;
                        break;
                    case "Differenz":
                        strTyp = Evdania.Viewer.Core.Properties.Resources.ErgAuswertungDifferenz;
                        retVal = true;
                        break;
                    case "Summe":
                        strTyp = Evdania.Viewer.Core.Properties.Resources.ErgAuswertungSumme;
                        retVal = true;
                        break;
                    case "OTTKOE":
                        strTyp = Evdania.Viewer.Core.Properties.Resources.ErgAuswertungOtterKoeniger;
                        retVal = true;
                        break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Ermittlung der unterschiedlichen fdbsql-Aussagen.
        /// </summary>
        /// <returns>Liste aller gefundenen fdbsql-Aussagen</returns>
        public static List<Viewer.SingleSqlExpression> GetSqlStatements( XmlNodeList nodes )
        {
            List<Viewer.SingleSqlExpression> results = new List<Viewer.SingleSqlExpression>();
            // A null or empty node list yields an empty list, which the selection step then turns
            // into null.
            if( nodes == null || nodes.Count < 1 )
            {
                return results;
            }

            foreach( XmlNode node in nodes )
            {
                // The Dialect attribute must match an enum name exactly, such as firebird or
                // sqlite. A missing or different value leaves the expression unspecified, so it
                // serves as the fallback for every engine. Each node's inner text becomes the SQL,
                // kept in node order.
                Evdania.Viewer.Core.Viewer.SqlDialect sqlDialect = Viewer.SqlDialect.unspecified;
                XmlAttribute dialetAttribute = node.Attributes?["Dialect"];
                    if( dialetAttribute != null )
                    {
                    if( dialetAttribute.Value == Viewer.SqlDialect.firebird.ToString() )
                        sqlDialect = Viewer.SqlDialect.firebird;
                    else if( dialetAttribute.Value == Viewer.SqlDialect.sqlite.ToString() )
                        sqlDialect = Viewer.SqlDialect.sqlite;
                }
                results.Add( new Viewer.SingleSqlExpression()
                {
                    Dialect = sqlDialect,
                    Value = node.InnerText
                } );
            }
            return results;
        }

        /// <summary>
        /// Parses the nodes and then selects from them, so nodes without a matching or unspecified
        /// dialect give null.
        /// </summary>
        public static string GetSuitableSqlStatement( XmlNodeList nodes, EnumDbManagerType dbType )
        {
            return GetSuitableSqlStatement( GetSqlStatements( nodes ), dbType );
        }
    }
}
