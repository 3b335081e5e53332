namespace Evdania.ViewerSrv
{
   /// <summary>
   /// Starts and ends the viewer's services on their pipe.
   /// </summary>
   public interface IStartServices
   {
      void Start(string tmpFile);

      void Shutdown();
   }
}
