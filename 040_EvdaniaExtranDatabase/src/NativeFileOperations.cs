using System.IO;
using System.Threading;

namespace Evdania.Extran.Database
{
  /// <summary>
  /// File steps for writing a working copy back over the original database.
  /// </summary>
  internal static class NativeFileOperations
  {
    /// <summary>
    /// Copies, trying again a few times while the file is still held by another handle.
    /// </summary>
    public static void CopyFileWithRetry(string source, string target)
    {
      for (int attempt = 1; ; attempt++)
      {
        try
        {
          File.Copy(source, target, true);
          return;
        }
        catch (IOException) when (attempt < 5)
        {
          Thread.Sleep(200 * attempt);
        }
      }
    }

    /// <summary>
    /// Puts the new file in place of the target: the target is deleted and the new file renamed.
    /// </summary>
    public static void ReplaceFileByRename(string newFile, string target)
    {
      if (File.Exists(target))
      {
        File.Delete(target);
      }
      File.Move(newFile, target);
    }
  }
}
