/*
 * Supports loading and unloading the C++ module in a managed app domain. LoadNativeModule brackets
 * the module's initialization with the shared counter jcd. It also keeps a failure message in a
 * GCHandle slot that each step overwrites, so a failure is rethrown as d.ModuleLoadException
 * carrying the last message set. OnAppDomainUnload and CleanupAfterFailure both lower that counter
 * and run the app exit callback, and ohz runs for whichever call brings it to zero. A
 * depth-counted lock object, created on first use, must exist before the _initatexit methods
 * allocate their exit lists.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Copies only the first byte of value into target and returns target; the second parameter is
    /// not read.
    /// </summary>
    internal static unsafe std.XgPointer* AssignFlag(std.XgPointer* target, std.aqc __unnamed000, bool* value)
    {
        *(byte*)target = *(byte*)value;
        return target;
    }

    /// <summary>
    /// Returns _Where unchanged, so the object is built in memory the caller supplies; the size and
    /// tag arguments are not used.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where, i.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static void ThrowNestedLoadFailure(System.Exception innerException, System.Exception nestedException)
    {
        throw new d.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowLoadFailure(string errorMessage)
    {
        throw new d.ModuleLoadException(errorMessage);
    }

    internal static void ThrowLoadFailure(string errorMessage, System.Exception innerException)
    {
        throw new d.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        d.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // Reason values 0 and 1 give false; any other value gives true.
        switch (__scrt_native_dllmain_reason)
        {
            case 0:
            case 1:
                return false;
            default:
                return true;
        }
    }

    [SecuritySafeCritical]
    internal unsafe static int AtExitNoOp(void* cookie)
    {
        // Changes no state and returns 0 whatever cookie holds.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsNativeStartup()
    {
        // True when ohe() holds and jcc is clear, or when ohf() holds, jci is clear and the
        // startup state is still its default; RunExitCallbacks clears jcc and jci, which reopens
        // both conditions.
        return (Module1.ohe() && !Module1.jcc) || (Module1.ohf() && !Module1.jci && Module1.__scrt_current_native_startup_state == default(__scrt_native_startup_state));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDomainInitialized()
    {
        return Module1.jca;
    }

    internal static void ClearUnloadRegistered()
    {
        // With ThreadLocalCount at 0, OnAppDomainUnload skips all its work.
        Module1.ThreadLocalCount = 0;
    }

    internal static void ResetUnloadState()
    {
        // Reopens the once-only gate in OnAppDomainUnload, which swaps ExitCounter from 0 to 1.
        Module1.ExitCounter = 0;
    }

    internal static void ClearInitialized()
    {
        Module1.IsInitialized = false;
    }

    internal static void ResetStartupProgress()
    {
        Module1.ProgressCurrent = default(d.Progress);
    }

    internal static void ResetAppDomainProgress()
    {
        Module1.AppDomainProgress = default(d.Progress);
    }

    internal static void ResetShutdownProgress()
    {
        Module1.ProgressPending = default(d.Progress);
    }

    internal static void ResetExitProgress()
    {
        Module1.ExitProgress = default(d.Progress);
    }

    [SecuritySafeCritical]
    internal unsafe static void InitDefaultAppDomainFailure(d.LanguageSupport* args)
    {
        // Overwrites the message in the args slot before calling ohi(), so a failure from that
        // call is reported with this text by whoever next reads the slot.
        Module1.SetFailureMessage((bln*)args, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        Module1.ohi();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static void RegisterUnloadEvents(d.LanguageSupport* args)
    {
        // Sets the message first, so a failure while adding the handler is reported with this
        // text.
        Module1.SetFailureMessage((bln*)args, "The C++ module failed to load during registration for the unload events.\n");
        Module1.RegisterUnloadHandler(new EventHandler(Module1.OnAppDomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        Module1._app_exit_callback();
    }

    [SecurityCritical]
    internal unsafe static int RunExitCallbacks(void* cookie)
    {
        Module1._exit_callback();
        Module1.jcc = false;
        // Only when jcf is set does this call _cexit and reset the startup state; clearing jcf
        // makes a second call skip the block.
        if (Module1.jcf)
        {
            Module1._cexit();
            Module1.__scrt_current_native_startup_state = default(__scrt_native_startup_state);
            Module1.jcf = false;
        }
        Module1.jci = false;
        return 0;
    }

    [SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), PrePrepareMethod]
    internal static void OnAppDomainUnload(object sender, EventArgs e)
    {
        // Does the work only if ThreadLocalCount is nonzero and this call is the first to swap
        // ExitCounter from 0 to 1, so repeated unload events act once until ResetUnloadState.
        if (Module1.ThreadLocalCount != 0 && Interlocked.Exchange(ref Module1.ExitCounter, 1) == 0)
        {
            // Pairs with LoadNativeModule's increment, and only the call that takes jcd to 0 runs
            // ohz after the callback; for example, with jcd at 2 the first release runs just the
            // callback and the second also runs ohz.
            bool flag = Interlocked.Decrement(ref Module1.jcd) == 0;
            Module1.RunAppExitCallback();
            if (flag)
            {
                Module1.ohz();
            }
        }
    }

    [DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
    internal unsafe static void CleanupAfterFailure(d.LanguageSupport* args, System.Exception innerException)
    {
        try
        {
            // Same release as OnAppDomainUnload, but without its gate; LoadNativeModule calls it
            // only after its own increment.
            bool flag = Interlocked.Decrement(ref Module1.jcd) == 0;
            Module1.RunAppExitCallback();
            if (flag)
            {
                Module1.ohz();
            }
        }
        catch (System.Exception nestedException)
        {
            // If cleanup throws, the exception thrown carries both the load failure and the
            // cleanup failure, so LoadNativeModule never reaches its ThrowLoadFailure.
            Module1.ThrowNestedLoadFailure(innerException, nestedException);
        }
        catch
        {
            Module1.ThrowNestedLoadFailure(innerException, null);
        }
    }

    [SecurityCritical]
    internal unsafe static d.LanguageSupport* AllocateHandleSlot(d.LanguageSupport* args)
    {
        // Writes a fresh GCHandle with a null target into the first 8 bytes of args; this must
        // come before any SetFailureMessage or GetFailureMessage on that slot.
        Module1.AllocMessageHandle((bln*)args);
        return args;
    }

    [SecurityCritical]
    internal unsafe static void FreeHandleSlot(d.LanguageSupport* args)
    {
        // Call once, after the last read of the message.
        Module1.FreeMessageHandle((bln*)args);
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough, SecurityCritical]
    internal unsafe static void LoadNativeModule(d.LanguageSupport* args)
    {
        // Records whether jcd was raised, so cleanup undoes only an increment that happened.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            Module1.SetFailureMessage((bln*)args, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // Inside a finally, the increment and the flag set are not split by a thread
                // abort, so flag is true exactly when jcd was raised.
                Interlocked.Increment(ref Module1.jcd);
                flag = true;
            }
            // Runs the module's initialization; anything it throws lands in the catches below.
            Module1.ohw(args);
        }
        catch (System.Exception ex)
        {
            // Undoes the counter first, then throws d.ModuleLoadException with whatever message
            // the slot holds at that moment.
            if (flag)
            {
                Module1.CleanupAfterFailure(args, ex);
            }
            Module1.ThrowLoadFailure(Module1.GetFailureMessage((bln*)args), ex);
        }
        catch
        {
            // Throws that are not Exceptions take the same path with no inner exception.
            if (flag)
            {
                Module1.CleanupAfterFailure(args, null);
            }
            Module1.ThrowLoadFailure(Module1.GetFailureMessage((bln*)args), null);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static string GetFailureMessage(bln* m)
    {
        // Reads back the handle value that AllocMessageHandle stored in the slot's first 8 bytes.
        nint value = new IntPtr(*(long*)m);
        GCHandle gCHandle = (GCHandle)value;
        // Gives null if no message was set since the handle was allocated, because its target
        // starts as null.
        return (string)gCHandle.Target;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static bln* SetFailureMessage(bln* m, string t)
    {
        nint value = new IntPtr(*(long*)m);
        GCHandle gCHandle = (GCHandle)value;
        // Only the handle's target changes, so the slot keeps the same handle and later reads see
        // the new text.
        gCHandle.Target = t;
        return m;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void FreeMessageHandle(bln* m)
    {
        nint value = new IntPtr(*(long*)m);
        GCHandle gCHandle = (GCHandle)value;
        // After this the slot holds 0 and must not be read as a handle again.
        gCHandle.Free();
        *(long*)m = 0L;
    }

    [DebuggerStepThrough, SecuritySafeCritical]
    internal unsafe static bln* AllocMessageHandle(bln* m)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)m = (long)value;
        return m;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
    internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        // Widens count to ulong and forwards to the overload that takes it.
        Module1.__ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static ValueType GetThreadStateValue()
    {
        // A null ExitTablePointer gives null; otherwise its value is returned as a boxed GCHandle.
        if (Module1.ExitTablePointer != null)
        {
            nint value = new IntPtr(Module1.ExitTablePointer);
            return GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static void SetThreadStateValue(object value)
    {
        // Clears the pointer before passing value to oim.
        Module1.ExitTablePointer = null;
        Module1.oim(value);
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasLockObject()
    {
        int result;
        // True exactly when oin() returns an object.
        if (Module1.oin() == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static void IncrementLockDepth()
    {
        // On first use, or when no lock object exists, stores a new object and restarts the depth
        // at 0, so the increment below leaves it at 1.
        if (!Module1.HasLockObject())
        {
            Module1.SetThreadStateValue(new System.Object());
            Module1.ExitTableCount = 0;
        }
        Module1.ExitTableCount++;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void DecrementLockDepth()
    {
        Module1.ExitTableCount--;
        // Only reaching exactly 0 calls oio(), so each IncrementLockDepth needs one matching call
        // here.
        if (Module1.ExitTableCount == 0)
        {
            Module1.oio();
        }
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static void AcquireLock()
    {
        // Monitor.Enter throws ArgumentNullException if oin() returns null, which TryAcquireLock
        // guards against.
        Monitor.Enter(Module1.oin());
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        // Must follow a matching AcquireLock on the same thread, or Monitor.Exit throws
        // SynchronizationLockException.
        Monitor.Exit(Module1.oin());
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryAcquireLock()
    {
        bool result = false;
        // Without a lock object this returns false and takes no lock.
        if (Module1.HasLockObject())
        {
            Module1.AcquireLock();
            result = true;
        }
        return result;
    }

    [SecurityCritical, DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryReleaseLock()
    {
        bool result = false;
        if (Module1.HasLockObject())
        {
            Module1.ReleaseLock();
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureLockObject()
    {
        // Raises the depth and creates the lock object if needed, then reports whether it exists;
        // pair each call with ExitLockScope.
        Module1.IncrementLockDepth();
        return Module1.HasLockObject();
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static void ExitLockScope()
    {
        Module1.DecrementLockDepth();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        // The list is set up only when the lock object exists; otherwise the method allocates
        // nothing and returns 0.
        if (Module1.EnsureLockObject() == flag)
        {
            // The 256 bytes hold the 32 entries recorded below at 8 bytes each.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            Module1.jej = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
            // The second pointer starts equal to the first, so no entries lie between them yet.
            Module1.jen = Module1.jej;
            Module1.jek = 32uL;
            result = 1;
        }
        return result;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        bool flag = true;
        // Unlike _initatexit_m, this returns 1 even when no lock object exists and nothing was
        // allocated.
        if (Module1.EnsureLockObject() == flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1.EncodePointer(intPtr.ToPointer());
            // End starts at begin, so the app-domain exit list starts empty with room for 32
            // entries.
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            Module1.__exit_list_size_app_domain = 32uL;
        }
        return 1;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        // Widens count and forwards, as __ehvec_dtor does.
        Module1.__ehvec_ctor(ptr, size, (ulong)count, constructor, destructor);
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetModuleHandle()
    {
        // Returns the module that defines d.ThisModule; tokens are resolved within it.
        return typeof(d.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = Module1.GetModuleHandle();
        // The pointer value is taken as a 32-bit metadata token and resolved in this module;
        // ResolveMethodHandle throws for a token that doesn't resolve.
        RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        // Returns the method's native entry point as a function pointer the caller can invoke.
        IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
