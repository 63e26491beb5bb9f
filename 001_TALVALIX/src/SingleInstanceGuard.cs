/*
 * Coordinates through two unnamed Win32 semaphores, each created with initial and maximum count 1:
 * an instance semaphore and a lock semaphore that serializes claiming. Initialize must succeed
 * first; each helper returns false while its handle is zero. Blocking waits poll in 100 ms slices
 * and call AppLauncher.Startup.Run after each timeout.
 */
using System;
namespace TALVALIX
{
public class SingleInstanceGuard
{
private static IntPtr s_instanceSemaphore = IntPtr.Zero;
private static IntPtr s_lockSemaphore = IntPtr.Zero;
public static bool Initialize()
{
s_instanceSemaphore = NativeMethods.Kernel32.CreateSemaphore(IntPtr.Zero,1,1,null);
s_lockSemaphore = NativeMethods.Kernel32.CreateSemaphore(IntPtr.Zero,1,1,null);
if(!NativeMethods.Kernel32.IsValidHandle(s_instanceSemaphore))
{
return false;
}
if(!NativeMethods.Kernel32.IsValidHandle(s_lockSemaphore))
{
return false;
}
return true;
}

public static void Shutdown()
{
NativeMethods.Kernel32.CloseHandle(s_lockSemaphore);
s_lockSemaphore = IntPtr.Zero;
NativeMethods.Kernel32.CloseHandle(s_instanceSemaphore);
s_instanceSemaphore = IntPtr.Zero;
}

internal static void WaitForInstance()
{
WaitLock();
WaitInstance();
}

public static bool TryClaim()
{
WaitLock();
// A zero timeout makes this non-blocking; the lock is released either way, so only the instance
// stays held on true.
var claimed = TryAcquireInstance(0);
ReleaseLock();
return claimed;
}

public static void Release(bool owned)
{
if(!owned)
{
return;
}
ReleaseInstance();
}

private static bool TryAcquireInstance(uint timeout)
{
if (s_instanceSemaphore == IntPtr.Zero)
{
return false;
}
var acquired = NativeMethods.Kernel32.WaitForSingleObject(s_instanceSemaphore, timeout) == 0;
return acquired;
}

private static bool WaitInstance()
{
if (s_instanceSemaphore == IntPtr.Zero)
{
return false;
}
uint result;
while (true)
{
result = NativeMethods.Kernel32.WaitForSingleObject(s_instanceSemaphore, 100);
// 258 is WAIT_TIMEOUT; any other result ends the loop, and only 0 (WAIT_OBJECT_0) counts as
// acquired.
if (result != 258)
{
break;
}
AppLauncher.Startup.Run();
}
return result == 0;
}

private static bool ReleaseInstance()
{
if (s_instanceSemaphore == IntPtr.Zero)
{
return false;
}
var previousCount = 0;
var released = NativeMethods.Kernel32.ReleaseSemaphore(s_instanceSemaphore, 1, out previousCount);
return released;
}

public static bool TryEnter()
{
// Probes the instance for 10 ms and gives it back; on success it waits for the lock and leaves it
// held, so the caller must call ReleaseLock.
var acquired = TryAcquireInstance(10);
if (acquired)
{
ReleaseInstance();
acquired = WaitLock();
}
return acquired;
}

public static bool ReleaseLock()
{
if (s_lockSemaphore == IntPtr.Zero)
{
return false;
}
var previousCount = 0;
var released = NativeMethods.Kernel32.ReleaseSemaphore(s_lockSemaphore, 1, out previousCount);
return released;
}

private static bool WaitLock()
{
if (s_lockSemaphore == IntPtr.Zero)
{
return false;
}
uint result;
while (true)
{
result = NativeMethods.Kernel32.WaitForSingleObject(s_lockSemaphore, 100);
if (result != 258)
{
break;
}
AppLauncher.Startup.Run();
}
return result == 0;
}
}
}
