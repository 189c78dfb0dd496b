// Stand-in for a COM component's event source: the dialog, timer and xnErrors components can't be
// had here. It builds IConnectionPointContainer and IConnectionPoint as native COM objects whose
// vtables are delegates, so callers get a real RCW, keeps the sinks advised to it by cookie, and
// fires events into them. It also does the runtime's part that Mono leaves out: creating the
// EventProvider that an _Event interface's ComEventInterface names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

public sealed class ComEventSource : IDisposable
{
    private const int S_OK = 0;
    private const int E_NOTIMPL = unchecked((int)0x80004001);
    private const int E_NOINTERFACE = unchecked((int)0x80004002);
    private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
    private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

    private delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr ppv);
    private delegate int RefCountMethod(IntPtr self);
    private delegate int FindConnectionPointMethod(IntPtr self, ref Guid iid, out IntPtr ppCP);
    private delegate int AdviseMethod(IntPtr self, IntPtr pUnkSink, out int pdwCookie);
    private delegate int UnadviseMethod(IntPtr self, int dwCookie);

    private readonly Guid sinkIid;
    private readonly List<Delegate> vtableDelegates = new List<Delegate>();
    private readonly Dictionary<IntPtr, Guid> interfaces = new Dictionary<IntPtr, Guid>();
    private readonly Dictionary<IntPtr, int> references = new Dictionary<IntPtr, int>();
    private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
    private readonly IntPtr container;
    private readonly IntPtr connectionPoint;
    private int lastCookie;

    public ComEventSource(Guid sinkIid)
    {
        this.sinkIid = sinkIid;
        RefCountMethod notImplemented = self => E_NOTIMPL;
        container = Build(typeof(IConnectionPointContainer).GUID,
            notImplemented, new FindConnectionPointMethod(FindConnectionPoint));
        connectionPoint = Build(typeof(IConnectionPoint).GUID,
            notImplemented, notImplemented, new AdviseMethod(Advise), new UnadviseMethod(Unadvise), notImplemented);
        Component = Marshal.GetObjectForIUnknown(container);
    }

    /// <summary>
    /// The component as COM hands it to a caller: the RCW of its connection point container.
    /// </summary>
    public object Component { get; }

    public int SinkCount
    {
        get { return sinks.Count; }
    }

    /// <summary>
    /// True while anyone holds a reference to the connection point.
    /// </summary>
    public bool ConnectionPointHeld
    {
        get { return references[connectionPoint] > 0; }
    }

    /// <summary>
    /// Calls the sink interface's method on every advised sink, in the order they were advised.
    /// </summary>
    public void Fire<TSink>(Action<TSink> call)
    {
        foreach (object sink in sinks.OrderBy(pair => pair.Key).Select(pair => pair.Value).ToList())
        {
            call((TSink)sink);
        }
    }

    /// <summary>
    /// What the runtime does when a caller adds a handler to a COM object's event: reads
    /// ComEventInterface from the _Event interface and creates its provider for this component.
    /// </summary>
    public TEvent CreateEventProvider<TEvent>()
    {
        ComEventInterfaceAttribute attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(TEvent), typeof(ComEventInterfaceAttribute));
        return (TEvent)Activator.CreateInstance(attribute.EventProvider, Component);
    }

    public void Dispose()
    {
        Marshal.FinalReleaseComObject(Component);
        if (ConnectionPointHeld)
        {
            Marshal.FinalReleaseComObject(Marshal.GetObjectForIUnknown(connectionPoint));
        }
        sinks.Clear();
    }

    private IntPtr Build(Guid iid, params Delegate[] methods)
    {
        Delegate[] vtable = new Delegate[] { new QueryInterfaceMethod(QueryInterface), new RefCountMethod(AddRef), new RefCountMethod(Release) }.Concat(methods).ToArray();
        vtableDelegates.AddRange(vtable);
        IntPtr table = Marshal.AllocHGlobal(IntPtr.Size * vtable.Length);
        for (int i = 0; i < vtable.Length; i++)
        {
            Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(vtable[i]));
        }
        IntPtr self = Marshal.AllocHGlobal(IntPtr.Size);
        Marshal.WriteIntPtr(self, table);
        interfaces[self] = iid;
        references[self] = 0;
        return self;
    }

    private int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
    {
        if (iid != IID_IUnknown && iid != interfaces[self])
        {
            ppv = IntPtr.Zero;
            return E_NOINTERFACE;
        }
        AddRef(self);
        ppv = self;
        return S_OK;
    }

    private int AddRef(IntPtr self)
    {
        return ++references[self];
    }

    private int Release(IntPtr self)
    {
        return --references[self];
    }

    private int FindConnectionPoint(IntPtr self, ref Guid iid, out IntPtr ppCP)
    {
        if (iid != sinkIid)
        {
            ppCP = IntPtr.Zero;
            return CONNECT_E_NOCONNECTION;
        }
        AddRef(connectionPoint);
        ppCP = connectionPoint;
        return S_OK;
    }

    private int Advise(IntPtr self, IntPtr pUnkSink, out int pdwCookie)
    {
        pdwCookie = ++lastCookie;
        sinks[pdwCookie] = Marshal.GetObjectForIUnknown(pUnkSink);
        return S_OK;
    }

    private int Unadvise(IntPtr self, int dwCookie)
    {
        return sinks.Remove(dwCookie) ? S_OK : CONNECT_E_NOCONNECTION;
    }
}
