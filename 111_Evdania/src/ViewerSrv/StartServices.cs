/*
 * Hosts the gRPC services on a named pipe whose name is written to a file supplied by the caller,
 * and tears that server down on shutdown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GrpcDotNetNamedPipes;
using Evdania.HE_Viewer.Controls;
using Evdania.Viewer.Core;
using Evdania.ViewerSrv.Proto;

namespace Evdania.ViewerSrv
{
   public class StartServices : IStartServices
   {
      /// <summary>
      /// Computed once per process from a new GUID, so each viewer process listens on its own pipe.
      /// </summary>
      public static string PipeName = GetPipeName();
      private NamedPipeServer namedPipeServer;

      static string GetPipeName()
      {
         return "heviewersrv-" + Guid.NewGuid().ToString();
      }

      public void Start(string tmpFile)
      {
         if (!File.Exists(tmpFile))
         {
            throw new FileNotFoundException("File not found", tmpFile);
         }

         // Appends the pipe name to the existing file so that whoever created it can read where to
         // connect.
         File.AppendAllText(tmpFile, PipeName);

         try
         {
            namedPipeServer = new NamedPipeServer(PipeName);
            // Both service implementations receive this instance so they can call Shutdown.
            HeViewerSrv.BindService(namedPipeServer.ServiceBinder, new HeViewerSrvImpl
                                                                      {
                                                                         StartServices = this
                                                                      });
            Greeter.BindService(namedPipeServer.ServiceBinder, new GreeterImpl
                                                                  {
                                                                     StartServices = this,
                                                                  });
            namedPipeServer.Start();
         }
         catch (Exception)
         {
            // Stops the server before rethrowing the original exception.
            namedPipeServer.Kill();
            throw;
         }
      }

      public void Shutdown()
      {
         // Repeated calls do nothing because the field is cleared; only the first call exits the
         // application.
         if (namedPipeServer != null)
         {
            namedPipeServer.Kill();
            namedPipeServer = null;
            Application.Exit();
         }
      }
   }
}
