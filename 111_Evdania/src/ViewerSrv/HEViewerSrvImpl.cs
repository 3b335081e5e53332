/*
 * Serves gRPC requests over a named pipe by driving the single shared ViewerManager. Clients can
 * open, activate and close result databases, run SQL queries whose DataTable results are converted
 * to typed rows, read the database tree view as nested node messages, and ask the viewer to show
 * tables or curves or to close windows. Every handler that touches the manager takes the same
 * static lock, because several operations switch the manager's active database and result type and
 * then read state that depends on them. Tree data comes from the WinForms TreeView returned by the
 * manager, where each top-level node is tagged with its database manager. Shutdown is requested by
 * one call and carried out in two stages by a repeating timer.
 */
using Grpc.Core;
using GrpcDotNetNamedPipes;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Evdania.ViewerSrv.Proto;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Timers;
using System.Linq;
using System.Threading;


namespace Evdania.ViewerSrv
{
   /// <summary>
   /// StartServices creates and binds instances and assigns the StartServices property that the
   /// shutdown timer uses.
   /// </summary>
   public class HeViewerSrvImpl : HeViewerSrv.HeViewerSrvBase
   {
      //Hack wegen VIEW-36364 ist ungelöst. Wird Viewer beendet vom ResultDbManager stürzt eine Anwendung beim ResultDbManager ab.
      //Also holt sich der ResulDbManager erstmal nur den TreeView und schließt selbst alle DBs. Danach sagt er Viewer zum Abschalten.
      private System.Timers.Timer timer;

      [Obsolete]
      static internal bool OpenDatabasesRunning = false;

      /// <summary>
      /// Shared by all instances; ShowTable, ShowCurve, ShowCurveDialog and GetOpenDatabasesInfo
      /// call it without a null check, so it must be assigned before those requests arrive.
      /// </summary>
      static internal IGrpcInterface functions;

      // work around: options parameter not possible (Obsolete or DeprecatedAttribute)
      public override Task<StandardReply> CloseViewerSrvConnection(StandardRequest nothing, ServerCallContext context)
      {
         // The reply returns at once and the shutdown runs later on a timer thread, so the client
         // gets this answer before the pipe server is killed.
         timer = new System.Timers.Timer(2000);
         timer.Elapsed += Timer_Elapsed;
         timer.Start();
         return Task.FromResult(new StandardReply
         {
            Message = "CloseViewerConnection " + nothing?.Name,
         });
      }
      /// <summary>
      /// Set after the first timer tick, so that the next tick only exits the application.
      /// </summary>
      private bool shutdown = false;
      public StartServices StartServices { get; set; }

      /// <summary>
      /// The first tick closes all databases and stops the pipe server through StartServices; the
      /// following tick, two seconds later, calls Application.Exit.
      /// </summary>
      private void Timer_Elapsed(object sender, ElapsedEventArgs e)
      {
         if (shutdown)//VIEW-36364 ResulDbManager hat nochmal ein Request gesendet. Vermutlich evaluate()
         {
            Application.Exit();
            return;
         }

         ViewerManager.Manager.CloseAllDatabases();
         // StartServices must have been assigned, which StartServices.Start does when binding this
         // service.
         StartServices.Shutdown();
         shutdown = true;
      }

      /// <summary>
      /// Static so that handlers on all instances serialize access to ViewerManager.Manager, whose
      /// active database and result type are switched and read in several steps.
      /// </summary>
      readonly private static object _viewerManagerLock = new object();

      /// <summary>
      /// If the path exists, opens that database and makes it active; otherwise the active database
      /// is left as it is and the reply lists that database's result types. Message is the text of
      /// a bool, "True" when at least one result type exists.
      /// </summary>
      public override Task<ResultTypesReply> OpenDb(StandardRequest fullPathResultDb, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            // Checks the file on disk, not whether the database is already open.
            if (File.Exists(fullPathResultDb.Name))
            {
               // A null result means opening failed; the reply then carries only the error message
               // and no result types.
               if (ViewerManager.Manager.OpenDatabase(fullPathResultDb.Name) == null)
               {
                  return Task.FromResult(new ResultTypesReply
                  {
                     Message = "Database could not opended",
                  });
               }
               ViewerManager.Manager.SetActiveDatabase(fullPathResultDb.Name);
            }
            var reply = new ResultTypesReply();
            foreach (string resultType in ViewerManager.Manager.GetResultTypeList())
            {
               reply.ResultTypes.Add(resultType);
            }

            reply.Message = (reply.ResultTypes.Count > 0).ToString();

            // Prefers EXTRAN as the active result type. For example, types [STAT, EXTRAN] select
            // EXTRAN, while [STAT, DYN] select STAT because it comes first.
            if (reply.ResultTypes.Count > 0)
            {
               if (reply.ResultTypes.Contains("EXTRAN"))
               {
                  ViewerManager.Manager.SetActiveResultType("EXTRAN");
               }
               else
               {
                  ViewerManager.Manager.SetActiveResultType(reply.ResultTypes[0]);
               }
            }

            return Task.FromResult(reply);
         }
      }

      /// <summary>
      /// Runs request.Query against the open database whose Dateiname equals request.DbName,
      /// regardless of which database is active. Any failure, including the two checks below, is
      /// caught and returned as Status.Success = false with the exception message rather than as a
      /// gRPC error.
      /// </summary>
      public override Task<TableDataResponse> GetTabularData(SqlRequest request, ServerCallContext context)
      {
         // Created with a Status up front so the catch block can fill it in even when the failure
         // happens before ToGrpcMessage returns.
         TableDataResponse result = new TableDataResponse
                                        {
                                           Status = new StatusResponse()
                                        };

         try
         {
            lock (_viewerManagerLock)
            {
               // Hole die Datenbank. (Serverseitig brauchen wir nur eine Datenbank, wir brauchen keine "aktive" Datenbank.)
               var resultDb = ViewerManager.Manager.ResultDatabases.FirstOrDefault(resultDb => resultDb.Dateiname == request.DbName);
               if (resultDb == null)
               {
                  throw new InvalidOperationException("Database not available on server side.");
               }
               // The result type must be one of the database's Produktnamen, although the query
               // itself is not limited to it.
               if (!resultDb.Produktnamen.Contains(request.ResultTyp))
               {
                  throw new InvalidOperationException("Database does not contain " + request.ResultTyp + " results.");
               }

               using var dbTable = resultDb.DataBase.ReadSelect(request.Query);
               var table = dbTable.GetSchemaTable();
               table = resultDb.DataBase.GetTableBySQL(request.Query);
               // ToGrpcMessage builds a fresh response with Success = true, which replaces this
               // placeholder.
               result = ToGrpcMessage(request, table);
            }
         }
         catch (Exception e)
         {
            result.Status.Success = false;
            result.Status.Message = e.Message;
         }
         return Task.FromResult(result);
      }

      /// <summary>
      /// Maps each column to a DataType first, then builds each row by reading cells by name in
      /// ColumnMetadata order. Each Row therefore has one Value per column, and the Value is empty
      /// where a cell is null or does not fit the column's type.
      /// </summary>
      private TableDataResponse ToGrpcMessage(SqlRequest request, DataTable table)
      {
         // Convert the System.Data.DataTable to TableDataResponse message
         TableDataResponse response = new TableDataResponse();
         response.Status = new StatusResponse() { Success = true };
         response.DbName = request.DbName;

         // Add columns from DataTable (DataColumn, not ColumnMetadata) to TableDataResponse
         foreach (DataColumn column in table.Columns)
         {
            // Determine the type of the column
            Type columnType = column.DataType;

            // Columns typed as Object, as untyped SQL results are, take the type of their first
            // non-null value.
            if (column.DataType == typeof(Object))
            {
               columnType = ProbeColumnType(table, column);
            }

            // Adjust the DataType based on columnType
            DataType grpcType = DataType.Unknown;
            // An Object type left over after probing, meaning every cell is null, is sent as
            // String; unmatched types such as DateTime or decimal stay Unknown and their cells are
            // sent as empty Values.
            if (columnType == typeof(string) || columnType == typeof(Object))
            {
               grpcType = DataType.String;
            }
            else if (columnType == typeof(short) || columnType == typeof(int) || columnType == typeof(long))
            {
               grpcType = DataType.Integer;
            }
            else if (columnType == typeof(double) || columnType == typeof(float))
            {
               grpcType = DataType.Double;
            }
            else if (columnType == typeof(bool))
            {
               grpcType = DataType.Boolean;
            }

            // Rows below walk this list, so its order must match the DataTable column order.
            response.ColumnMetadata.Add(
                new ColumnMetadata
                {
                   Name = column.ColumnName,
                   Type = grpcType
                }
            );
         }

         // Add rows from DataTable to TableDataResponse
         foreach (DataRow dataRow in table.Rows)
         {
            Row row = new Row();
            foreach (ColumnMetadata column in response.ColumnMetadata)
            {
               // Add the value of the cell
               if (column.Type == DataType.String)
               {
                  // Every cell in a string column, including DBNull, is sent through ToString
                  // rather than as an empty Value.
                  row.Values.Add(new Value { StringValue = dataRow[column.Name].ToString() });
               }
               else if (column.Type == DataType.Integer && (dataRow[column.Name] is int || dataRow[column.Name] is short
                  || (dataRow[column.Name] is long l && l >= int.MinValue && l <= int.MaxValue)))
               {
                  // Only int, short, or a long within int range reaches here. For example, a long
                  // 5 becomes IntValue 5, while 3000000000 exceeds int.MaxValue and falls through
                  // to an empty Value.
                  int intValue = Convert.ToInt32(dataRow[column.Name]);
                  row.Values.Add(new Value { IntValue = intValue });
               }
               else if (column.Type == DataType.Double && dataRow[column.Name] is double)
               {
                  // The cell must be a boxed double for this unboxing cast to succeed; other boxed
                  // values fall through to an empty Value.
                  double doubleValue = (double)dataRow[column.Name];
                  row.Values.Add(new Value { DoubleValue = doubleValue });
               }
               else if (column.Type == DataType.Boolean && dataRow[column.Name] is bool)
               {
                  bool boolValue = (bool)dataRow[column.Name];
                  row.Values.Add(new Value { BoolValue = boolValue });
               }
               else
               {
                  // An unset Value leaves the oneof empty, which is how null, out-of-range and
                  // Unknown-typed cells are represented.
                  row.Values.Add(new Value());  // Null or Unknown type
               }
            }

            // Add the row to the response
            response.Rows.Add(row);
         }

         return response;
      }

      /// <summary>
      /// Scans rows in order and returns the runtime type of the first cell that is neither DBNull
      /// nor a plain object. It returns typeof(Object) for an empty table or an all-null column,
      /// which ToGrpcMessage then sends as String. Example: cells DBNull, 2.5, "x" give double.
      /// </summary>
      private Type ProbeColumnType(DataTable table, DataColumn col)
      {
         foreach (DataRow tableRow in table.Rows)
         {
            if (tableRow[col.ColumnName].GetType() != typeof(Object) && tableRow[col.ColumnName].GetType() != typeof(DBNull))
            {
               return tableRow[col.ColumnName].GetType();
            }
         }
         return typeof(Object);
      }

      /// <summary>
      /// Closes a database that may not be active by making it active for a moment, because
      /// FileClose acts on the active database. A path that does not exist on disk is ignored but
      /// still answered.
      /// </summary>
      public override Task<StandardReply> CloseDb(StandardRequest fullPathResultDb, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            //Wenn Dateipfad vorhanden ist, schließe Datenbank.
            if (File.Exists(fullPathResultDb.Name))
            {
               //Wenn aktive Datenbank geschlossen werden soll, schließe Datenbank im aktuellen Kontext.
               if (fullPathResultDb.Name == ViewerManager.Manager.ActiveDatabase)
               {
                  ViewerManager.Manager.FileClose();
               }
               else //Ansonsten wechsle Manager in den Kontext der zu schließenden Datenbank, schließe dann die DB und setzte Kontext wieder zurück.
               {
                  var oldActiveDb = ViewerManager.Manager.ActiveDatabase;
                  ViewerManager.Manager.SetActiveDatabase(fullPathResultDb.Name);
                  // If the database is not open the switch does not happen, and this check keeps
                  // whatever was active before from being closed.
                  if (ViewerManager.Manager.ActiveDatabase == fullPathResultDb.Name)
                  {
                     ViewerManager.Manager.FileClose();
                  }
                  // Restores the previous active database so the caller's context stays the same.
                  ViewerManager.Manager.SetActiveDatabase(oldActiveDb);
               }
            }

            return Task.FromResult(new StandardReply
            {
               Message = "CloseDb " + fullPathResultDb.Name,
            });
         }
      }

      /// <summary>
      /// Changes state only when the path exists on disk; the reply text is the same either way, so
      /// it does not tell the client whether the switch happened.
      /// </summary>
      public override Task<StandardReply> SetActiveDb(DbRequest dbRequest, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            //Wenn Dateipfad gültig, setze die aktive Datenbank und ResultType
            if (File.Exists(dbRequest.Name))
            {
               ViewerManager.Manager.SetActiveDatabase(dbRequest.Name);
               ViewerManager.Manager.SetActiveResultType(dbRequest.ResultType);
            }

            return Task.FromResult(new StandardReply
            {
               Message = "SetActiveDb " + dbRequest.Name + "." + dbRequest.ResultType,
            });
         }
      }

      /// <summary>
      /// As a side effect, this may leave the manager's active database and result type set to the
      /// requested ones; see GetTreeViewStructureReply.
      /// </summary>
      public override Task<TreeViewStructureReply> GetTreeViewStructure(DbRequest dbRequest, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            return Task.FromResult(GetTreeViewStructureReply(dbRequest.Name, dbRequest.ResultType));
         }
      }

      /// <summary>
      /// Triggers functions.OpenLastDatabases on every call, then reports "OpenDatabasesRunning"
      /// until every open database has a tree with at least two nodes below its main node, so
      /// clients poll this call. For example, one database whose main node has a single child makes
      /// the whole reply just that message.
      /// </summary>
      public override Task<OpenDatabasesInfoReply> GetOpenDatabasesInfo(StandardRequest request, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            functions.OpenLastDatabases();
            if (OpenDatabasesRunning)
               return Task.FromResult(new OpenDatabasesInfoReply
               {
                  Message = "OpenDatabasesRunning",
               });

            var openDatabasesInfo = GetOpenDatabasesInfo();
            foreach (OpenDatabaseInfoReply databaseInfo in openDatabasesInfo.DatabaseInfos)
            {
               // The null-conditional chain treats a missing tree, main node or node list as not
               // ready yet.
               var nodeCount = databaseInfo?.TreeViewStructure?.MainNode?.Nodes?.Count;
               if (nodeCount == null || nodeCount < 2) //Dann läuft noch OpenAllDatabasesThread oder wurde noch nicht gestartet
                  return Task.FromResult(new OpenDatabasesInfoReply
                  {
                     Message = "OpenDatabasesRunning",
                  });
            }

            return Task.FromResult(openDatabasesInfo);
         }
      }

      public override Task<StandardReply> ShowTable(ShowTableRequest request, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            functions.ShowTable(request.Name, request.DisplayName);
            return Task.FromResult(new StandardReply
            {
               Message = "ShowTable " + request.Name,
            });
         }
      }

      public override Task<StandardReply> ShowCurve(DbObjectRequest request, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            // found tells whether the viewer located the object; it is only put into the message
            // text, and the call succeeds either way.
            bool found = functions.ShowCurve(request.Typ, request.Name);
            return Task.FromResult(new StandardReply
            {
               Message = $"ShowCurve {request.Typ}{request.Name} found={found}"
            });
         }
      }

      public override Task<StandardReply> ShowCurveDialog(StandardRequest request, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            functions.ShowCurveDialog(request.Name);
            return Task.FromResult(new StandardReply
            {
               Message = "ShowCurveDialog " + request.Name,
            });
         }
      }

      /// <summary>
      /// An empty name closes the windows of all databases, an existing path closes only that
      /// database's windows, and any other name does nothing.
      /// </summary>
      public override Task<StandardReply> CloseWindows(StandardRequest fullPathResultDb, ServerCallContext context)
      {
         lock (_viewerManagerLock)
         {
            //Wenn Dateipfad vorhanden ist, schließe alle Fenster dieser DB
            if (File.Exists(fullPathResultDb.Name) || string.IsNullOrEmpty(fullPathResultDb.Name))
            {
               CloseWindows(fullPathResultDb.Name);
            }

            return Task.FromResult(new StandardReply
            {
               Message = "CloseWindows " + fullPathResultDb.Name,
            });
         }
      }

      /// <summary>
      /// ActiveDatabase and ActiveResultType are read before the loop because each iteration makes
      /// the next database and its own result type active in order to build its tree. The manager
      /// is left on the last entry of DatenbankListe.
      /// </summary>
      private OpenDatabasesInfoReply GetOpenDatabasesInfo()
      {
         OpenDatabasesInfoReply openDatabasesInfo = new OpenDatabasesInfoReply();
         openDatabasesInfo.ActiveDatabase = ViewerManager.Manager.ActiveDatabase;
         openDatabasesInfo.ActiveResultType = ViewerManager.Manager.ActiveResultType;

         foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe)
         {
            ViewerManager.Manager.SetActiveDatabase(db.Dateiname);
            ViewerManager.Manager.SetActiveResultType(db.ActiveResultType);
            var databaseInfo = GetOpenDatabaseInfo(db);
            openDatabasesInfo.DatabaseInfos.Add(databaseInfo);
         }

         return openDatabasesInfo;
      }

      /// <summary>
      /// Combines the database's result type names with its tree, which is built for the database's
      /// own ActiveResultType.
      /// </summary>
      private OpenDatabaseInfoReply GetOpenDatabaseInfo(DatenbankManager db)
      {
         OpenDatabaseInfoReply databaseInfo = new OpenDatabaseInfoReply
                                                 {
                                                    Datenbank = db.Dateiname
                                                 };
         databaseInfo.ResultTypes.AddRange(db.ListProduktnamen);
         databaseInfo.TreeViewStructure = GetTreeViewStructureReply(db.Dateiname, db.ActiveResultType);

         return databaseInfo;
      }

      /// <summary>
      /// Returns a reply with only Message set when the database cannot be made active with that
      /// result type or has no node in the tree view. Otherwise it copies the database node and all
      /// of its descendants.
      /// </summary>
      private TreeViewStructureReply GetTreeViewStructureReply(string fullPathDatabase, string resultType)
      {
         // if given database / resulttype is not active (the active one, not the selected one: it doesnt depend on the selected treeviewlayer)
         // then set the active database / resulttype, so that it will be the proper reply of this grpc call with the correct treeview structure
         if (ViewerManager.Manager.ActiveDatabase != fullPathDatabase || ViewerManager.Manager.ActiveResultType != resultType)
         {
            ViewerManager.Manager.SetActiveDatabase(fullPathDatabase);
            ViewerManager.Manager.SetActiveResultType(resultType);
         }

         // if the active database / resulttype is still not the correct one (could not be set, maybe the given database is not open
         // or given resulttype is not available, return error message
         if (ViewerManager.Manager.ActiveDatabase != fullPathDatabase || ViewerManager.Manager.ActiveResultType != resultType)
         {
            return new TreeViewStructureReply
                      {
                         Message = "Database or resulttype not active"
                      };
         }

         // get the node of the databases in the treeview
         var rootNode = GetRootNode(fullPathDatabase);
         if (rootNode == null)
         {
            return new TreeViewStructureReply
                      {
                         Message = "Databasename not found in treeview."
                      };
         }
         TreeViewStructureReply treeViewStructure = new TreeViewStructureReply
                                                       {
                                                          Datenbank = fullPathDatabase,
                                                          ResultType = resultType,
                                                          MainNode = new TreeNodeReply
                                                                        {
                                                                           Name = rootNode.Name,
                                                                           Tooltip = rootNode.ToolTipText,
                                                                           DisplayName = rootNode.Text
                                                                        }
                                                       };

         // Children are copied recursively by GetTreeNodeReply.
         foreach (TreeNode subTreeNode in rootNode.Nodes)
         {
            var subNodeReply = GetTreeNodeReply(subTreeNode);
            if (subNodeReply != null)
            {
               treeViewStructure.MainNode.Nodes.Add(subNodeReply);
            }
         }

         return treeViewStructure;
      }

      /// <summary>
      /// Copies name, tooltip and text depth-first and keeps the child order of the TreeView.
      /// </summary>
      private TreeNodeReply GetTreeNodeReply(TreeNode node)
      {
         var treeNodeReply = new TreeNodeReply()
                                {
                                   Name = node.Name,
                                   Tooltip = node.ToolTipText,
                                   DisplayName = node.Text,
                                };
         foreach (TreeNode subNode in node.Nodes)
         {
            var subNodeReply = GetTreeNodeReply(subNode);
            if (subNodeReply != null)
            {
               treeNodeReply.Nodes.Add(subNodeReply);
            }
         }

         return treeNodeReply;
      }

      private void CloseWindows(string fullPathDatabase)
      {
         //If no database is given (empty string) close all windows of all databases.
         if (string.IsNullOrEmpty(fullPathDatabase))
         {
            // Covers every database in DatenbankListe, whether or not it has a tree node.
            ViewerManager.Manager.DatenbankListe.ForEach(ent => ent.CloseAllWindows());
            return;
         }

         //Otherwise close all windows of the given database.
         var rootNode = GetRootNode(fullPathDatabase);
         if (rootNode != null)
         {
            // Only a node whose tag marks it as a Database yields a manager; any other node is
            // skipped.
            GetDbManager(rootNode)?.CloseAllWindows();
         }
      }

      /// <summary>
      /// returns the node of the databases in the treeview
      /// </summary>
      private TreeNode GetRootNode(string fullPathDatabase)
      {
         // Every top-level node is expected to carry a NodeTag with a DbManager. The last node
         // whose file name matches wins, and null means no node matched.
         var treeView = ViewerManager.Manager.GetTreeView();

         TreeNode rootNode = null;
         foreach (TreeNode node in treeView.Nodes)
         {
            if ((node.Tag as HE_Viewer.Controls.NodeTag).DbManager.Dateiname == fullPathDatabase)
            {
               rootNode = node;
            }
         }

         return rootNode;
      }

      /// <summary>
      /// return the DbManager that corresponds to the given node
      /// </summary>
      private HE_Viewer.Controls.IDatenbankManager GetDbManager(TreeNode node)
      {
         // Returns null for untagged nodes and for tags of any other ENodeArt.
         HE_Viewer.Controls.NodeTag nodeTag = HE_Viewer.Controls.NodeTag.GetTag(node);
         if (nodeTag != null && nodeTag.Art == HE_Viewer.Controls.NodeTag.ENodeArt.Database)
            return nodeTag.DbManager;
         else
            return null;
      }
   }
}
