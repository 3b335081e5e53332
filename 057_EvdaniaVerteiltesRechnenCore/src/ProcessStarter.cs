/*
 * Runs an external program hidden and at idle priority, and reports its exit code. StartProcess
 * blocks until the process ends. Because EnableRaisingEvents is set, proc_Exited then stores the
 * exit code, raises ProcessStateChanged and releases the process.
 */
using System.Diagnostics;

namespace Evdania.VerteiltesRechnen.Core;

public class ProcessStarter
{
    public delegate void ProcessStateChangedHandler(object sender, int exitCode);
    public event ProcessStateChangedHandler ProcessStateChanged;

    private Process proc = null;
    /// <summary>
    /// Stays -99 until an exit code has been recorded.
    /// </summary>
    private int exitCode = -99;
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("VerteiltesRechnen");

    public int ExitCode
    {
        get { return exitCode; }
    }

    public void StartProcess(string filename, string args, string workingDir)
    {
        try
        {
            proc = new Process();
            proc.Exited += new EventHandler(proc_Exited);
            proc.StartInfo.FileName = filename;
            proc.StartInfo.Arguments = args;
            proc.EnableRaisingEvents = true;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.WorkingDirectory = workingDir;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            proc.Start();
            // The priority is set only after Start, so the child first runs at its default class;
            // if this step or an earlier one throws, the error is logged and proc is nulled, and
            // the exit handler then reports the previous exit code.
            proc.PriorityClass = ProcessPriorityClass.Idle;
            log.DebugFormat("Process: Id={0} Filename='{1}' Args={2}'", proc.Id, filename, args);

            proc.WaitForExit();
        }
        catch (Exception ex)
        {
            log.Error(ex);
            proc = null;
        }
    }

    void proc_Exited(object sender, EventArgs e)
    {
        if (proc != null)
            exitCode = proc.ExitCode;
        OnStatusChanged();
        if (proc != null)
            proc.Close();
        proc = null;
    }

    protected virtual void OnStatusChanged()
    {
        if (ProcessStateChanged != null)
            ProcessStateChanged(this, exitCode);
    }

}
