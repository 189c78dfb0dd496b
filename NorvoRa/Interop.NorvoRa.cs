/*
 * Declares .NET bindings for a COM error-handling component and routes its OnError event into .NET
 * delegates. The coclass xnErrorsClass and the interfaces _xnErrors and xnErrors___v0 bind each
 * member to the component by DispId, with strings marshaled as BSTR. Events flow the other way. A
 * subscriber adds a delegate to __xnErrors_EventProvider, which finds the component's connection
 * point for __xnErrors and advises a fresh __xnErrors_SinkHelper; the component then calls that
 * helper's OnError, which invokes the delegate. The provider's helper list and connection point
 * are shared state guarded by a lock on the provider, created on the first subscription and torn
 * down when the last one is removed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NorvoRa
{
    /// <summary>
    /// Outgoing dispatch-only interface the component calls to raise events. Its single method,
    /// DispId 1, carries an error number, description, source, help file, help context and last DLL
    /// error. Its GUID is what the event provider passes to FindConnectionPoint.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("852451C0-882C-48DA-B5A3-B01E29B6D4FB")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface __xnErrors
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        void OnError([In] int ErrNumber, [In][MarshalAs(UnmanagedType.BStr)] string ErrDescription, [In][MarshalAs(UnmanagedType.BStr)] string ErrSource, [In][MarshalAs(UnmanagedType.BStr)] string ErrHelpFile, [In] int ErrHelpContext, [In] int LastDllError);
    }

    /// <summary>
    /// Sink object handed to the component through Advise, with one instance per subscribed
    /// delegate. ClassInterfaceType.None keeps it from exposing a generated class interface, so the
    /// component reaches it only through __xnErrors.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __xnErrors_SinkHelper : __xnErrors
    {
        /// <summary>
        /// Delegate to forward to; the provider sets it only after Advise has succeeded.
        /// </summary>
        public __xnErrors_OnErrorEventHandler m_OnErrorDelegate;

        /// <summary>
        /// Cookie returned by Advise; the provider passes it back to Unadvise to disconnect exactly
        /// this helper and no other.
        /// </summary>
        public int m_dwCookie;

        public void OnError(int ErrNumber, string ErrDescription, string ErrSource, string ErrHelpFile, int ErrHelpContext, int LastDllError)
        {
            // A null delegate means the call is dropped silently. This covers a callback arriving
            // between Advise and the moment the provider stores the delegate.
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(ErrNumber, ErrDescription, ErrSource, ErrHelpFile, ErrHelpContext, LastDllError);
            }
        }

        /// <summary>
        /// Internal constructor, so only code in this assembly, such as the provider, creates
        /// helpers.
        /// </summary>
        internal __xnErrors_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
        }
    }

    /// <summary>
    /// Handler signature matching __xnErrors.OnError parameter for parameter, so the helper
    /// forwards its arguments unchanged. ComVisible(false) keeps the delegate type itself out of
    /// COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void __xnErrors_OnErrorEventHandler([In] int ErrNumber, [In][MarshalAs(UnmanagedType.BStr)] string ErrDescription, [In][MarshalAs(UnmanagedType.BStr)] string ErrSource, [In][MarshalAs(UnmanagedType.BStr)] string ErrHelpFile, [In] int ErrHelpContext, [In] int LastDllError);

    internal sealed partial class __xnErrors_EventProvider : __xnErrors_Event, IDisposable
    {
        /// <summary>
        /// Source object, cast in the constructor and kept for the provider's whole life so Init
        /// can run again after a full teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Live sink helpers in subscription order; null before the first add and after the last
        /// matching remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null doubles as the "not connected" flag that the add accessor checks.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Lazy connection setup, called only from add while the lock is held.
        /// </summary>
        private void Init()
        {
            Guid guid = typeof(__xnErrors).GUID;
            // The sink interface's GUID selects which outgoing interface's connection point is
            // asked for. FindConnectionPoint throws if the container does not support it, and
            // then neither field is set.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
            // The list is created only after a connection point was found. A failed lookup
            // therefore leaves both fields null, and the next add retries.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Add and remove both lock the provider instance, so subscriptions from different threads
        /// cannot interleave with Init or with teardown.
        /// </summary>
        public event __xnErrors_OnErrorEventHandler OnError
        {
            add
            {
                Monitor.Enter(this);
                try
                {
                    // This is the first subscription, or the first after the last one was removed,
                    // so connect now.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // A new helper is made per add, even when the same delegate is added twice;
                    // each copy gets its own cookie and is removed separately.
                    __xnErrors_SinkHelper sinkHelper = new __xnErrors_SinkHelper();
                    // Advise comes before the delegate is stored. If Advise throws, no half-built
                    // helper reaches the list, and the lock is still released in the finally
                    // block. The cookie is kept so that remove can pass the same value to
                    // Unadvise.
                    m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_OnErrorDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
            remove
            {
                Monitor.Enter(this);
                try
                {
                    // Null means nothing is subscribed, so remove does nothing; an unknown
                    // delegate likewise falls through the loop with no effect.
                    if (m_aEventSinkHelpers != null)
                    {
                        // count is captured before the loop. The loop exits right after its single
                        // RemoveAt, so the shifted list never needs re-reading.
                        int count = m_aEventSinkHelpers.Count;
                        int i = 0;
                        if (0 < count)
                        {
                            do
                            {
                                __xnErrors_SinkHelper sinkHelper = (__xnErrors_SinkHelper)m_aEventSinkHelpers[i];
                                // Matches by delegate equality and stops at the first hit. If a
                                // delegate was added twice, one remove detaches only one copy.
                                if (sinkHelper.m_OnErrorDelegate != null && sinkHelper.m_OnErrorDelegate.Equals(value))
                                {
                                    // The helper leaves the list before Unadvise runs, so if
                                    // Unadvise throws, the helper is already out of the list.
                                    m_aEventSinkHelpers.RemoveAt(i);
                                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                    // count is the size before removal, so count > 1 means other
                                    // helpers remain and the connection stays open. For example,
                                    // with two handlers, removing one sees count 2 and breaks;
                                    // removing the other later sees count 1 and tears down.
                                    if (count > 1)
                                    {
                                        break;
                                    }
                                    // The last helper is gone, so release the connection point's
                                    // wrapper and reset both fields; the next add then calls Init
                                    // again through the stored container.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                i++;
                            }
                            while (i < count);
                        }
                    }
                }
                finally
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The container is cast right away, so an object that doesn't implement
        /// IConnectionPointContainer throws InvalidCastException here rather than on the first
        /// subscription. No connection is made until the first add.
        /// </summary>
        public __xnErrors_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs Finalize, then tells the garbage collector not to run the finalizer for this object
        /// again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Wrapper for the component's creatable class. Every member is extern and dispatched to the
    /// COM object, and ComSourceInterfaces names __xnErrors as the event interface that OnError is
    /// bound to.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("870F597B-A997-4652-98CF-B81266D0E99F")]
    [ComSourceInterfaces("NorvoRa.__xnErrors\0\0")]
    public class xnErrorsClass : _xnErrors, xnErrors, __xnErrors_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string WhoCreatedMe();

        /// <summary>
        /// Takes a VBA ErrObject, an application object passed as IDispatch, module and function
        /// names, and an optional flag that defaults to false. It returns one of the
        /// eErrorsManagement values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809361)]
        public virtual extern eErrorsManagement Monitoring([In][MarshalAs(UnmanagedType.Interface)] VBA.ErrObject objError, [In][MarshalAs(UnmanagedType.IDispatch)] object objApp, [MarshalAs(UnmanagedType.BStr)][In] string sModuleName, [In][MarshalAs(UnmanagedType.BStr)] string sFunctionName, [In] bool bCustom = false);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809362)]
        public virtual extern void ClearError();

        /// <summary>
        /// Dispatched to the component like the other members. Its DispId is the same one declared
        /// for Finalize in both interfaces below.
        /// </summary>
        [DispId(1610809372)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Finalize();

        /// <summary>
        /// Extern event: its add and remove are supplied by the interop runtime rather than written
        /// here.
        /// </summary>
        public virtual extern event __xnErrors_OnErrorEventHandler OnError;
    }

    /// <summary>
    /// Hidden interface with the same three methods and Finalize as _xnErrors, under identical
    /// DispIds, plus read-write properties. Each property's getter and setter share one DispId, as
    /// property get and put do under IDispatch.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("BC623D0E-C08D-41B2-9067-8463919AA62B")]
    public interface xnErrors___v0
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WhoCreatedMe();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809361)]
        eErrorsManagement Monitoring([In][MarshalAs(UnmanagedType.Interface)] VBA.ErrObject objError, [In][MarshalAs(UnmanagedType.IDispatch)] object objApp, [MarshalAs(UnmanagedType.BStr)][In] string sModuleName, [In][MarshalAs(UnmanagedType.BStr)] string sFunctionName, [In] bool bCustom = false);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809362)]
        void ClearError();

        /// <summary>
        /// String properties here cross as BSTR in both directions, on get and on set.
        /// </summary>
        [DispId(1745027087)]
        string StepName
        {
            [DispId(1745027087)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027087)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027086)]
        bool ShowDetails
        {
            [DispId(1745027086)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027086)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027085)]
        string LogFile
        {
            [DispId(1745027085)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027085)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027084)]
        string ExternalTag
        {
            [DispId(1745027084)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027084)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027083)]
        string CustomText
        {
            [DispId(1745027083)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027083)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Holds an eErrorsManagement value, the same type that Monitoring returns.
        /// </summary>
        [DispId(1745027082)]
        eErrorsManagement Action
        {
            [DispId(1745027082)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027082)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027081)]
        int ErrsCount
        {
            [DispId(1745027081)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027081)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027080)]
        int MaxLogLength
        {
            [DispId(1745027080)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027080)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027079)]
        string ErrDescription
        {
            [DispId(1745027079)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027079)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027078)]
        string ErrHelpFile
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1745027078)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027078)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027077)]
        string ErrSource
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1745027077)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1745027077)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1745027076)]
        int ErrHelpContext
        {
            [DispId(1745027076)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027076)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027075)]
        int ErrLastDllError
        {
            [DispId(1745027075)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027075)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027074)]
        int ErrNumber
        {
            [DispId(1745027074)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027074)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027073)]
        int ErrLine
        {
            [DispId(1745027073)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027073)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [DispId(1745027072)]
        bool NeverAsk
        {
            [DispId(1745027072)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [DispId(1745027072)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809372)]
        void Finalize();
    }

    /// <summary>
    /// Dual interface, callable through its vtable or late-bound through IDispatch. It declares
    /// only the methods of xnErrors___v0, not its properties, and its DispIds match that interface
    /// and xnErrorsClass.
    /// </summary>
    [ComImport]
    [Guid("1B402E61-91D2-469F-A87A-44B16551B7C6")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _xnErrors
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809360)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WhoCreatedMe();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809361)]
        eErrorsManagement Monitoring([In][MarshalAs(UnmanagedType.Interface)] VBA.ErrObject objError, [In][MarshalAs(UnmanagedType.IDispatch)] object objApp, [In][MarshalAs(UnmanagedType.BStr)] string sModuleName, [In][MarshalAs(UnmanagedType.BStr)] string sFunctionName, [In] bool bCustom = false);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809362)]
        void ClearError();

        [DispId(1610809372)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Finalize();
    }

    /// <summary>
    /// Values are implicit: iErrResume 0, iErrResumeNext 1, iErrAbort 2, iErrAsk 3. Only the
    /// integer crosses the COM boundary, so reordering members changes what the component receives
    /// and returns.
    /// </summary>
    [Guid("859716CE-60D6-40E8-834F-D0D4F5C6871F")]
    public enum eErrorsManagement
    {
        iErrResume,
        iErrResumeNext,
        iErrAbort,
        iErrAsk
    }

    /// <summary>
    /// Implicit values follow declaration order: iErrAutomatic 0, iErrUser 1, iErrCritical 2,
    /// iErrOther 3.
    /// </summary>
    [Guid("CE17A544-4D7A-4806-BAA2-41C7D654E488")]
    public enum eErrorsManager
    {
        iErrAutomatic,
        iErrUser,
        iErrCritical,
        iErrOther
    }
}
