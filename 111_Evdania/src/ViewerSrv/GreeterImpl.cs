using System.Threading.Tasks;
using Grpc.Core;
using Evdania.ViewerSrv.Proto;

namespace Evdania.ViewerSrv
{
   /// <summary>
   /// Answers a caller that checks whether the viewer's services are reachable.
   /// </summary>
   public class GreeterImpl : Greeter.GreeterBase
   {
      public StartServices StartServices { get; set; }

      public override Task<StandardReply> SayHello(StandardRequest request, ServerCallContext context)
      {
         return Task.FromResult(new StandardReply
         {
            Message = "Hello " + request.Name,
         });
      }
   }
}
