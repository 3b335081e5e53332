/*
 * Adds Suspend and Resume extension methods that freeze or continue each thread of a process
 * through kernel32 calls. Every thread is opened by its id, its suspend count is changed, and the
 * handle is closed right away.
 */
using System;
using System.Runtime.InteropServices;

namespace Evdania.VerteiltesRechnen.Core
{
    public static class ProcessExtension
    {

        [DllImport("kernel32.dll")]
        static extern IntPtr OpenThread(ThreadAccess dwDesiredAccess,
                                           bool bInheritHandle, uint dwThreadId);

        [DllImport("kernel32.dll")]
        static extern uint SuspendThread(IntPtr hThread);

        [DllImport("kernel32.dll")]
        static extern int ResumeThread(IntPtr hThread);

        [DllImport("kernel32.dll")]
        static extern bool CloseHandle(IntPtr hObject);

        public static void Suspend(this System.Diagnostics.Process process)
        {
            // The first thread that cannot be opened ends the loop, so the threads after it are
            // left unchanged; the results of the suspend calls are ignored.
            foreach (System.Diagnostics.ProcessThread pT in process.Threads)
            {
                IntPtr pOpenThread = OpenThread(ThreadAccess.SUSPEND_RESUME, false, (uint)pT.Id);

                if (pOpenThread == IntPtr.Zero)
                {
                    break;
                }

                SuspendThread(pOpenThread);
                CloseHandle(pOpenThread);
            }
        }

        public static void Resume(this System.Diagnostics.Process process)
        {

            foreach (System.Diagnostics.ProcessThread pT in process.Threads)
            {

                IntPtr pOpenThread = OpenThread(ThreadAccess.SUSPEND_RESUME, false, (uint)pT.Id);

                if (pOpenThread == IntPtr.Zero)
                {
                    break;
                }

                // Each call lowers the thread's suspend count by one, and a thread runs again only
                // when the count reaches zero, so Suspend and Resume must be called in pairs.
                ResumeThread(pOpenThread);
                CloseHandle(pOpenThread);
            }
        }

    }
}
