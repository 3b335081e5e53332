using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using LittleQuery.Properties;
using Evdania.Extran.Database;

namespace LittleQuery
{
    /// <summary>
    /// Adds statement scripting and text output on top of DirectDatabase; Dispose closes the
    /// connection through the inherited Close.
    /// </summary>
    public class CDatenbank : DirectDatabase, IDisposable
    {
        private string databaseName = "";
        private string userName = "";
        /// <summary>
        /// Transcript of the current Execute call; it is null until Execute first runs, and every
        /// output method appends to it.
        /// </summary>
        private StringBuilder result;
        /// <summary>
        /// Statement separator used by Execute and trimmed by ExecuteDirect; it starts as a
        /// semicolon, and SET TERM changes it for the rest of this object's life, not just the
        /// current script.
        /// </summary>
        private char trenner = ';';
        private bool kopie;
        private string tempFile;

        public CDatenbank(EnumDbManagerType dbManagerType) : base(dbManagerType)
        {
        }

        public String UserName
        {
            get { return userName; }
        }

        /// <summary>
        /// Runs one statement via ExecuteDirect and frames its output with blank lines, adding the
        /// elapsed wall-clock time when ShowExecutionTime is set; Execute must already have created
        /// the result buffer.
        /// </summary>
        public void ExecuteDirectTime(String text, TabControl tab)
        {
            DateTime start = DateTime.Now;
            result.AppendLine();
            ExecuteDirect(text, tab);
            if (Settings.Default.ShowExecutionTime)
            {
                TimeSpan ts = DateTime.Now - start;
                result = result.AppendLine();
                result = result.AppendLine(String.Format("Execution time: {0}", ts.ToString()));
            }
            result.AppendLine();
        }

        /// <summary>
        /// Resets the transcript and walks the text character by character, running each statement
        /// as soon as its separator is seen; it then optionally commits and reports the total time.
        /// With no connection the transcript holds only the error line and the exception is thrown.
        /// </summary>
        public void Execute(String text, TabControl tab)
        {
            result = new StringBuilder();
            if (Connection == null)
            {
                result.AppendLine("No open database.");
                throw new Exception("No open database.");
            }

            StringBuilder sb = new StringBuilder();
            // append is true inside a quoted literal, remove inside a block comment, line inside a
            // line comment; last holds the previous character, skipped ones included, so
            // two-character markers can be found.
            bool append = false;
            bool remove = false;
            bool line = false;
            char last = ' ';
            DateTime start = DateTime.Now;
            foreach (char c in text)
            {
                if (!remove && !line)
                {
                    // Characters are added before they are examined, so a separator stays at the
                    // end of the piece, and comment openers must be cut off again below.
                    sb = sb.Append(c);
                    // Single and double quotes share one toggle, so separators and comment markers
                    // inside either kind of literal stay as text.
                    if ((c == '\'') || (c == '"'))
                    {
                        append = !append;
                    }
                    else
                    {
                        if (!append)
                        {
                            if (c == trenner)
                            {
                                // Example: in "insert into t values (1); select * from t" the
                                // first call gets "insert into t values (1);". Because the call
                                // runs at once, a SET TERM inside the script changes the separator
                                // for the characters that follow.
                                ExecuteDirectTime(sb.ToString(), tab);
                                sb = new StringBuilder();
                            }
                            else if ((c == '-') && (last == '-'))
                            {
                                line = true;
                                // Both dashes were already appended, so they are removed. The rest
                                // of the line is skipped until a line feed, and that LF is not
                                // kept.
                                sb = sb.Remove(sb.Length - 2, 2);
                            }
                            else if ((c == '*') && (last == '/'))
                            {
                                // As with a line comment, the slash and star were already appended
                                // and are removed, and everything up to the closing star-slash is
                                // skipped.
                                remove = true;
                                sb = sb.Remove(sb.Length - 2, 2);
                            }
                        }
                    }
                }
                else
                {
                    if ((c == '\n') && line)
                    {
                        line = false;
                    }

                    if (((c == '/') && (last == '*')) && remove)
                    {
                        remove = false;
                    }
                }

                last = c;
            }

            if (sb.Length > 0)
            {
                ExecuteDirectTime(sb.ToString(), tab);
            }

            // Reached only if no statement exception escaped; with StopOnError set, a failing
            // statement rethrows and skips this commit and the total time.
            if (Settings.Default.AutoCommit)
            {
                Commit();
            }

            if (Settings.Default.ShowExecutionTime)
            {
                TimeSpan ts = DateTime.Now - start;
                result = result.AppendLine();
                result = result.AppendLine(String.Format("Total execution time: {0}", ts.ToString()));
            }
        }


        /// <summary>
        /// Strips surrounding whitespace and separators, intercepts a few client commands by their
        /// leading words, and otherwise sends the text on the current transaction. It writes the
        /// affected row count or a formatted table into result, and into a new grid tab when tab is
        /// given.
        /// </summary>
        public void ExecuteDirect(String text, TabControl tab)
        {
            if (Connection == null)
            {
                result.AppendLine("No open database.");
                throw new Exception("No open database.");
            }

            // A piece that holds only whitespace and separators, such as what is left of a
            // stripped comment, produces no output.
            text = text.Trim(new char[] { '\r', '\n', ' ', '\t', trenner });
            if (text.Length == 0)
            {
                return;
            }

            text = text.Replace("\t", " ");
            String upperText = text.ToUpper();
            // Keywords are matched on the upper-cased text split at single whitespace characters;
            // text keeps its original casing for the command itself.
            String[] sqlWords = upperText.Split(new char[] { ' ', '\t', '\r', '\n' });
            if (sqlWords.Length > 0)
            {
                if (sqlWords[0] == "ROLLBACK")
                {
                    Rollback();
                    result.AppendLine("ROLLBACK");
                    return;
                }

                if (sqlWords[0] == "COMMIT")
                {
                    Commit();
                    result.AppendLine("COMMIT");
                    return;
                }

                // The word after USER, without its single quotes, goes to ConnectAs, which throws
                // NotSupportedException outside the try block below, whatever StopOnError says. If
                // no non-empty name follows USER, the statement falls through to the database.
                if ((sqlWords[0] == "CONNECT") && (sqlWords.Length >= 3) && upperText.Contains("USER"))
                {
                    for (int i = 0; i < sqlWords.Length; i++)
                    {
                        if ((sqlWords[i] == "USER") && (sqlWords.Length > (i + 1)))
                        {
                            String user = sqlWords[i + 1].Trim(new char[] { '\'' });
                            if (user.Length > 0)
                            {
                                result.AppendLine(upperText);
                                ConnectAs(user);
                                return;
                            }
                        }
                    }
                }
                else if ((sqlWords[0] == "CONNECT") && (sqlWords.Length >= 3) && (sqlWords[1] == "TO") && (sqlWords[2] == "DEFAULT"))
                {
                    result.AppendLine(upperText);
                    ConnectAs("SYSDBA");
                    return;
                }

                else if (sqlWords[0] == "SET")
                {
                    if ((sqlWords.Length >= 3) && (sqlWords[1] == "TERM"))
                    {
                        result.AppendLine(upperText);
                        // The new separator is the first character of the third word, e.g. SET
                        // TERM ^ ; makes '^' the separator; because the words come from the
                        // upper-cased text, a letter is stored upper-cased.
                        trenner = sqlWords[2][0];
                        return;
                    }
                    if ((sqlWords.Length >= 5) && (sqlWords[1] == "TRANSACTION") && (sqlWords[2] == "ISOLATION") && (sqlWords[3] == "LEVEL"))
                    {
                        IsolationLevel level = IsolationLevel.Unspecified;
                        switch (sqlWords[4])
                        {
                            case "READ":
                                if (sqlWords.Length >= 6)
                                {
                                    switch (sqlWords[5])
                                    {
                                        case "COMMITTED":
                                            level = IsolationLevel.ReadCommitted;
                                            break;
                                        case "UNCOMMITTED":
                                            level = IsolationLevel.ReadUncommitted;
                                            break;
                                    }
                                }
                                break;
                            case "REPEATABLE":
                                level = IsolationLevel.RepeatableRead;
                                break;
                            case "SERIALIZABLE":
                                level = IsolationLevel.Serializable;
                                break;
                        }
                        result.AppendLine(upperText);
                        if (level != IsolationLevel.Unspecified)
                        {
                            throw new NotSupportedException("ISOLATION LEVEL not supported.");
                        }
                        result.AppendLine("Unknown isolation level.");
                        return;
                    }
                }
            }

            DbCommand command = Connection.CreateCommand();
            command.CommandText = text;
            command.CommandType = CommandType.Text;
            command.Transaction = Transaction;

            // The statement is echoed before it runs, so the transcript shows it even when it
            // fails.
            result.AppendLine(text);
            result.AppendLine();

            try
            {
                DbDataReader reader = command.ExecuteReader();
                // A query that returns no rows also takes this branch and is reported with the
                // provider's RecordsAffected value rather than as an empty table.
                if (!reader.HasRows)
                {
                    result.AppendLine(String.Format("OK - The command has no result set and affected {0} rows.", reader.RecordsAffected));
                }
                else
                {
                    DataGridView dataGridView = null;
                    TabPage tabPage = null;
                    // Without a TabControl only the text transcript is built; every grid step
                    // below is guarded by the same null check.
                    if (tab != null)
                    {
                        // The page key is "result" plus the current page count, and the caption is
                        // that count: with two pages, key result2 and caption 2.
                        String counter = tab.TabPages.Count.ToString();
                        String cname = "result" + counter;
                        tab.TabPages.Add(cname, counter);
                        tabPage = tab.TabPages[cname];
                        dataGridView = new DataGridView();
                        tabPage.Controls.Add(dataGridView);
                        dataGridView.Dock = DockStyle.Fill;
                        dataGridView.AllowUserToAddRows = false;
                        dataGridView.AllowUserToDeleteRows = false;
                        dataGridView.ReadOnly = true;
                        dataGridView.Font = new Font(dataGridView.Font.FontFamily, Settings.Default.FontSizeGrid);
                    }
                    DataTable dataTable = new DataTable();

                    StringBuilder header = new StringBuilder();
                    // Each schema row describes one result column in reader order, so
                    // schemaTable.Rows[i] pairs with field i below; its ColumnSize values are
                    // rewritten here and then serve as the text column widths.
                    DataTable schemaTable = reader.GetSchemaTable();
                    foreach (DataRow row in schemaTable.Rows)
                    {
                        string column = row["ColumnName"].ToString();
                        if (column.Length == 0)
                        {
                            column = "Expr";
                        }

                        int columnWidth = (int)row["ColumnSize"];
                        if (columnWidth == Int32.MaxValue)
                        {
                            columnWidth = 30;
                            row["ColumnSize"] = columnWidth;
                        }
                        // Widths never fall below the header name length, so the header stays
                        // aligned; an unlimited size has just been capped at 30.
                        if (columnWidth < column.Length)
                        {
                            columnWidth = column.Length;
                            row["ColumnSize"] = columnWidth;
                        }
                        // The minimum widths 10, 8 and 19 are the lengths of the dd.MM.yyyy,
                        // HH:mm:ss and dd.MM.yyyy HH:mm:ss formats used when these values are
                        // printed.
                        if (((int)row["ProviderType"] == 5) && (columnWidth < 10))
                        {
                            // DateOnly
                            columnWidth = 10;
                            row["ColumnSize"] = columnWidth;
                        }
                        if (((int)row["ProviderType"] == 14) && (columnWidth < 8))
                        {
                            // TimeOnly
                            columnWidth = 8;
                            row["ColumnSize"] = columnWidth;
                        }
                        if (((int)row["ProviderType"] == 15) && (columnWidth < 19))
                        {
                            // DateTime
                            columnWidth = 19;
                            row["ColumnSize"] = columnWidth;
                        }
                        if (((int)row["ProviderType"] == 2) && (columnWidth > column.Length))
                        {
                            columnWidth = column.Length;
                            row["ColumnSize"] = columnWidth;
                        }
                        if (tab != null)
                        {
                            string cname = column;
                            // Grid column names must be unique, so a repeated name gets the
                            // current column count appended: a second ID after two columns becomes
                            // ID2, and the caption keeps ID. All grid columns hold strings.
                            if (dataTable.Columns.Contains(cname))
                            {
                                cname = cname + dataTable.Columns.Count.ToString();
                            }
                            dataTable.Columns.Add(cname, System.Type.GetType("System.String"));
                            dataTable.Columns[cname].Caption = column;
                        }

                        // Names and values are right-aligned to the column width with one space
                        // between columns; PadLeft never shortens, so a longer value shifts the
                        // rest of its line.
                        column = column.PadLeft(columnWidth);
                        header = header.Append(column);
                        header = header.Append(" ");
                    }

                    if (tab != null)
                    {
                        dataGridView.DataSource = dataTable;
                    }

                    // The trailing separator space is trimmed first, so the line of equals signs
                    // ends exactly under the last header character.
                    String resHeader = header.ToString().TrimEnd();
                    result.AppendLine(resHeader);
                    int resHeaderCount = resHeader.Length;
                    resHeader = "";
                    resHeader = resHeader.PadRight(resHeaderCount, '=');
                    result.AppendLine(resHeader);

                    int recordCount = 0;
                    while (reader.Read())
                    {
                        StringBuilder record = new StringBuilder();
                        DataRow row = null;
                        if (tab != null)
                        {
                            row = dataTable.NewRow();
                        }
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            String field = "";
                            // NULL values print as the word NULL; date and time values go through
                            // EvdaniaDateTimeConverter and fixed formats, and all other values
                            // through ToString.
                            if (reader.IsDBNull(i))
                            {
                                field = "NULL";
                            }
                            else if ((int)schemaTable.Rows[i]["ProviderType"] == 5)
                            {
                                // Date
                                field = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, i).ToString("dd.MM.yyyy");
                            }
                            else if ((int)schemaTable.Rows[i]["ProviderType"] == 14)
                            {
                                // Time
                                field = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, i).ToString("HH:mm:ss");
                            }
                            else if ((int)schemaTable.Rows[i]["ProviderType"] == 15)
                            {
                                // DateTime
                                field = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, i).ToString("dd.MM.yyyy HH:mm:ss");
                            }
                            else
                            {
                                field = reader.GetValue(i).ToString();
                            }

                            if (tab != null)
                            {
                                row[i] = field;
                            }
                            field = field.PadLeft((int)schemaTable.Rows[i]["ColumnSize"]);
                            record.Append(field);
                            record.Append(" ");
                        }
                        if (tab != null)
                        {
                            dataTable.Rows.Add(row);
                        }

                        result.AppendLine(record.ToString().TrimEnd());
                        recordCount++;
                    }

                    if (Settings.Default.ShowRowCount)
                    {
                        result.AppendLine();
                        result.AppendLine(String.Format("{0} rows.", recordCount));
                    }

                    if (tabPage != null)
                    {
                        // The row count is added to the tab caption, e.g. 2 becomes 2 (15).
                        tabPage.Text += " (" + recordCount.ToString() + ")";
                    }
                }
                reader.Close();
            }
            catch (Exception exp)
            {
                // A failure is recorded as its message and the script goes on, unless StopOnError
                // is set; then the exception passes back through Execute to its caller.
                result.AppendLine(exp.Message);
                if (Settings.Default.StopOnError)
                {
                    throw;
                }
            }
        }

        public String Result()
        {
            if (result != null)
            {
                return result.ToString();
            }
            else
            {
                return "";
            }
        }

        public String Version()
        {
            return Connection.ServerVersion;
        }

        /// <summary>
        /// Both CONNECT forms in ExecuteDirect end here, so changing the user always ends in
        /// NotSupportedException.
        /// </summary>
        public void ConnectAs(String user)
        {
            throw new NotSupportedException("Cannot change user.");
        }

        /// <summary>
        /// Runs a query on the current transaction and returns the open reader, which the caller
        /// must close. A query without rows closes the reader and throws instead, so any returned
        /// reader has at least one row.
        /// </summary>
        public DbDataReader ReadTable(String sql)
        {
            DbCommand command = Connection.CreateCommand();
            command.CommandText = sql;
            command.CommandType = CommandType.Text;
            command.Transaction = Transaction;
            DbDataReader result = command.ExecuteReader();
            if (!result.HasRows)
            {
                result.Close();
                throw new Exception("Empty result");
            }
            return result;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
