/*
 * Guards shared program state with two Win32 semaphores of count one: hSamMutex is the lock itself
 * and hSamSemaphore serializes attempts to take it. Callers try the lock with ForceUnlock and pass
 * its result to ForceUnlock(bool), which releases only when the first call got the lock. Every
 * blocking wait polls in 100 ms slices and pumps messages between them. Before CreateHandles and
 * after DeleteHandles the handles are zero, and every wait or release returns false without
 * calling Windows.
 */
namespace SOLVAVIA
{
    using System;

    public class Sync
    {
        /// <summary>
        /// WAIT_TIMEOUT as returned by WaitForSingleObject; a result of 0 means the object was
        /// acquired.
        /// </summary>
        private const uint WaitTimeout = 0x102;

        private static IntPtr hSamMutex = IntPtr.Zero;
        private static IntPtr hSamSemaphore = IntPtr.Zero;

        public static bool CreateHandles()
        {
            // Both start signaled with maximum count 1, so the first wait on each succeeds and the
            // next one blocks until a release.
            hSamMutex = Native.Kernel32.CreateSemaphore(IntPtr.Zero, 1, 1, null);
            hSamSemaphore = Native.Kernel32.CreateSemaphore(IntPtr.Zero, 1, 1, null);
            if (!Native.Kernel32.IsHandle(hSamMutex) || !Native.Kernel32.IsHandle(hSamSemaphore))
            {
                return false;
            }
            return true;
        }

        public static void DeleteHandles()
        {
            // Zeroing after close makes later waits and releases return false instead of using a
            // closed handle.
            Native.Kernel32.CloseHandle(hSamSemaphore);
            hSamSemaphore = IntPtr.Zero;
            Native.Kernel32.CloseHandle(hSamMutex);
            hSamMutex = IntPtr.Zero;
        }

        internal static void ForceLock()
        {
            // Takes the guard, then the lock, and keeps both.
            SamWaitSemaphoreInfinite();
            SamWaitMutexInfinite();
        }

        public static bool ForceUnlock()
        {
            // The guard is held while the lock is tried with zero timeout. The result is true only
            // if the lock was free and is now held by the caller.
            SamWaitSemaphoreInfinite();
            bool ret = SamWait(0);
            SamReleaseSemaphore();
            return ret;
        }

        public static void ForceUnlock(bool wasLocked)
        {
            if (wasLocked)
            {
                SamReleaseMutex();
            }
        }

        private static bool SamWait(uint timeout)
        {
            if (hSamMutex == IntPtr.Zero)
            {
                return false;
            }
            return Native.Kernel32.WaitForSingleObject(hSamMutex, timeout) == 0;
        }

        private static bool SamWaitMutexInfinite()
        {
            if (hSamMutex == IntPtr.Zero)
            {
                return false;
            }
            uint result;
            // Each 100 ms timeout pumps messages and waits again. Any other result ends the loop,
            // and only 0 counts as success.
            while ((result = Native.Kernel32.WaitForSingleObject(hSamMutex, 100)) == WaitTimeout)
            {
                Program.Callbacks.ProcessMessages();
            }
            return result == 0;
        }

        private static bool SamReleaseMutex()
        {
            if (hSamMutex == IntPtr.Zero)
            {
                return false;
            }
            int previousCount = 0;
            return Native.Kernel32.ReleaseSemaphore(hSamMutex, 1, out previousCount);
        }

        public static bool SamReleaseNonblocking()
        {
            // Tries the lock for up to 10 ms. On success the lock is released at once and the
            // guard is then waited for, so the guard ends up held.
            bool ret = SamWait(10);
            if (ret)
            {
                SamReleaseMutex();
                ret = SamWaitSemaphoreInfinite();
            }
            return ret;
        }

        public static bool SamReleaseSemaphore()
        {
            if (hSamSemaphore == IntPtr.Zero)
            {
                return false;
            }
            int previousCount = 0;
            return Native.Kernel32.ReleaseSemaphore(hSamSemaphore, 1, out previousCount);
        }

        private static bool SamWaitSemaphoreInfinite()
        {
            if (hSamSemaphore == IntPtr.Zero)
            {
                return false;
            }
            uint result;
            while ((result = Native.Kernel32.WaitForSingleObject(hSamSemaphore, 100)) == WaitTimeout)
            {
                Program.Callbacks.ProcessMessages();
            }
            return result == 0;
        }
    }
}
