using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelraVan
{
	/// <summary>
	/// Sink object handed to the COM connection point. Each instance serves exactly one
	/// subscription, so only one of its delegate fields is ever set and the rest stay null.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __xnDialogs_SinkHelper : __xnDialogs
	{
		public __xnDialogs_WMCommandEventHandler m_WMCommandDelegate;

		public __xnDialogs_InitDialogEventHandler m_InitDialogDelegate;

		public __xnDialogs_FileChangeEventHandler m_FileChangeDelegate;

		public __xnDialogs_FolderChangeEventHandler m_FolderChangeDelegate;

		public __xnDialogs_DialogOKEventHandler m_DialogOKDelegate;

		public __xnDialogs_TypeChangeEventHandler m_TypeChangeDelegate;

		public __xnDialogs_DialogCloseEventHandler m_DialogCloseDelegate;

		/// <summary>
		/// Cookie returned by Advise for this sink. Unadvise needs it to detach this exact sink, so
		/// it must stay unchanged while the sink is registered.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// wParam and lParam are passed by reference, so values a handler assigns flow back to the
		/// COM caller.
		/// </summary>
		public void WMCommand(int hDlg, ref int wParam, ref int lParam)
		{
			// The null check matters because Advise runs before the delegate is assigned. A
			// callback arriving in that gap is silently dropped.
			if (m_WMCommandDelegate != null)
			{
				m_WMCommandDelegate(hDlg, ref wParam, ref lParam);
			}
		}

		public void InitDialog(int hDlg)
		{
			if (m_InitDialogDelegate != null)
			{
				m_InitDialogDelegate(hDlg);
			}
		}

		public void FileChange(int hDlg)
		{
			if (m_FileChangeDelegate != null)
			{
				m_FileChangeDelegate(hDlg);
			}
		}

		public void FolderChange(int hDlg)
		{
			if (m_FolderChangeDelegate != null)
			{
				m_FolderChangeDelegate(hDlg);
			}
		}

		/// <summary>
		/// A handler that sets bCancel writes the value back through the ref to the COM source,
		/// which can use it to refuse the OK.
		/// </summary>
		public void DialogOK(ref bool bCancel)
		{
			if (m_DialogOKDelegate != null)
			{
				m_DialogOKDelegate(ref bCancel);
			}
		}

		public void TypeChange(int hDlg)
		{
			if (m_TypeChangeDelegate != null)
			{
				m_TypeChangeDelegate(hDlg);
			}
		}

		public void DialogClose()
		{
			if (m_DialogCloseDelegate != null)
			{
				m_DialogCloseDelegate();
			}
		}

		/// <summary>
		/// The explicit resets restate the field defaults. Every sink starts detached, with no
		/// handler and a zero cookie.
		/// </summary>
		internal __xnDialogs_SinkHelper()
		{
			m_dwCookie = 0;
			m_WMCommandDelegate = null;
			m_InitDialogDelegate = null;
			m_FileChangeDelegate = null;
			m_FolderChangeDelegate = null;
			m_DialogOKDelegate = null;
			m_TypeChangeDelegate = null;
			m_DialogCloseDelegate = null;
		}
	}

	internal sealed partial class __xnDialogs_EventProvider : __xnDialogs_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Lazily binds the connection point and creates the sink list. It runs on the first add,
		/// and again after the last remove has released everything.
		/// </summary>
		private void Init()
		{
			// Outgoing interface identifier passed to FindConnectionPoint. It must stay paired
			// with the sink interface this provider advises.
			Guid guid = typeof(__xnDialogs).GUID;
			// If the container does not expose this interface, the call fails here. No sink has
			// been created yet, so the provider state is left unchanged.
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_WMCommand(__xnDialogs_WMCommandEventHandler handler)
		{
			// All add and remove calls lock the provider. This keeps the list, the connection
			// point and the lazy initialisation consistent across threads.
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Adding the same handler twice advises two separate sinks, so it is delivered
				// twice until it has been removed twice.
				__xnDialogs_SinkHelper sinkHelper = new __xnDialogs_SinkHelper();
				// If Advise throws, the sink is never added to the list. Nothing needs undoing
				// apart from a connection point that Init may have just bound.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_WMCommandDelegate = handler;
				// Adding to the list only after Advise succeeds ensures the list holds only sinks
				// that carry a valid cookie.
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_WMCommand(__xnDialogs_WMCommandEventHandler handler)
		{
			lock (this)
			{
				// A null list means nothing was ever added, or everything was removed. Removing an
				// unknown handler is then a no-op.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// The count is taken before removal. The loop stays valid because it breaks right
				// after the first RemoveAt.
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnDialogs_SinkHelper sinkHelper = (__xnDialogs_SinkHelper)m_aEventSinkHelpers[i];
					// Delegate equality matches on target and method. Only the first matching sink
					// is removed, so each remove undoes exactly one add.
					if (sinkHelper.m_WMCommandDelegate != null && sinkHelper.m_WMCommandDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						// The sink is dropped from the list before Unadvise. If Unadvise throws,
						// the list no longer holds the sink even though COM may still be calling
						// it.
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// A count of 1 or less before removal means this was the last sink. The
						// connection point is then released and both fields are nulled, so the
						// next add calls Init again.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		public void add_InitDialog(__xnDialogs_InitDialogEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__xnDialogs_SinkHelper sinkHelper = new __xnDialogs_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_InitDialogDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_InitDialog(__xnDialogs_InitDialogEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnDialogs_SinkHelper sinkHelper = (__xnDialogs_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_InitDialogDelegate != null && sinkHelper.m_InitDialogDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		public void add_FileChange(__xnDialogs_FileChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__xnDialogs_SinkHelper sinkHelper = new __xnDialogs_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_FileChangeDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_FileChange(__xnDialogs_FileChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnDialogs_SinkHelper sinkHelper = (__xnDialogs_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_FileChangeDelegate != null && sinkHelper.m_FileChangeDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		public void add_FolderChange(__xnDialogs_FolderChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__xnDialogs_SinkHelper sinkHelper = new __xnDialogs_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_FolderChangeDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_FolderChange(__xnDialogs_FolderChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnDialogs_SinkHelper sinkHelper = (__xnDialogs_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_FolderChangeDelegate != null && sinkHelper.m_FolderChangeDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		public void add_DialogOK(__xnDialogs_DialogOKEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__xnDialogs_SinkHelper sinkHelper = new __xnDialogs_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_DialogOKDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_DialogOK(__xnDialogs_DialogOKEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnDialogs_SinkHelper sinkHelper = (__xnDialogs_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_DialogOKDelegate != null && sinkHelper.m_DialogOKDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		public void add_TypeChange(__xnDialogs_TypeChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__xnDialogs_SinkHelper sinkHelper = new __xnDialogs_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_TypeChangeDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_TypeChange(__xnDialogs_TypeChangeEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnDialogs_SinkHelper sinkHelper = (__xnDialogs_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_TypeChangeDelegate != null && sinkHelper.m_TypeChangeDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		public void add_DialogClose(__xnDialogs_DialogCloseEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__xnDialogs_SinkHelper sinkHelper = new __xnDialogs_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_DialogCloseDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_DialogClose(__xnDialogs_DialogCloseEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnDialogs_SinkHelper sinkHelper = (__xnDialogs_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_DialogCloseDelegate != null && sinkHelper.m_DialogCloseDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only stores the container. The connection point is not looked up until the first
		/// subscription.
		/// </summary>
		public __xnDialogs_EventProvider(object RCWToWrap)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWToWrap;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Timer counterpart of the dialog sink. It holds one OnTimer handler and the cookie that
	/// detaches it.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class __xnTimer_SinkHelper : __xnTimer
	{
		public __xnTimer_OnTimerEventHandler m_OnTimerDelegate;

		public int m_dwCookie;

		public void OnTimer()
		{
			if (m_OnTimerDelegate != null)
			{
				m_OnTimerDelegate();
			}
		}

		internal __xnTimer_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnTimerDelegate = null;
		}
	}

	internal sealed partial class __xnTimer_EventProvider : __xnTimer_Event, IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		private System.Collections.ArrayList m_aEventSinkHelpers;

		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// Outgoing timer interface identifier given to FindConnectionPoint. It must stay
			// paired with the timer sink interface.
			Guid guid = typeof(__xnTimer).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnTimer(__xnTimer_OnTimerEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				__xnTimer_SinkHelper sinkHelper = new __xnTimer_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnTimerDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnTimer(__xnTimer_OnTimerEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					__xnTimer_SinkHelper sinkHelper = (__xnTimer_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_OnTimerDelegate != null && sinkHelper.m_OnTimerDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
						// The last timer subscription is gone, so the connection point is
						// released. A later add binds it again through Init.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		public __xnTimer_EventProvider(object RCWToWrap)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWToWrap;
		}

		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The values follow the Win32 WinHelp command codes. HELP_CONTENTS and HELP_INDEX are both 3,
	/// and HELP_SETCONTENTS and HELP_SETINDEX are both 5. Converting these numbers back to names is
	/// ambiguous, so switch on values rather than names.
	/// </summary>
	[Guid("24618AC1-CAB4-42C2-A20F-F694A63AD2CB")]
	public enum EShowHelpCommands
	{
		HELP_COMMAND = 258,
		HELP_CONTENTS = 3,
		HELP_CONTEXT = 1,
		HELP_CONTEXTPOPUP = 8,
		HELP_FORCEFILE = 9,
		HELP_HELPONHELP = 4,
		HELP_INDEX = 3,
		HELP_KEY = 257,
		HELP_MULTIKEY = 513,
		HELP_PARTIALKEY = 261,
		HELP_QUIT = 2,
		HELP_SETCONTENTS = 5,
		HELP_SETINDEX = 5,
		HELP_SETWINPOS = 515,
		HELP_FINDER = 11
	}

	/// <summary>
	/// The values follow the Win32 ShowWindow codes. SW_MAXIMIZE and SW_SHOWMAXIMIZED share 3, so
	/// name lookups for 3 can return either.
	/// </summary>
	[Guid("6E659FE5-5300-4E6B-AB05-1F0717D328B4")]
	public enum EShowHelpWindowPos
	{
		SW_HIDE = 0,
		SW_MAXIMIZE = 3,
		SW_MINIMIZE = 6,
		SW_SHOW = 5,
		SW_SHOWMAXIMIZED = 3,
		SW_SHOWMINIMIZED = 2,
		SW_SHOWMINNOACTIVE = 7,
		SW_SHOWNA = 8,
		SW_SHOWNOACTIVATE = 4,
		SW_SHOWNORMAL = 1
	}

	/// <summary>
	/// Values 0 to 5 are passed across COM as plain integers. Renumbering them would change what
	/// the COM side receives.
	/// </summary>
	[Guid("06F6A2AD-83D3-4174-B036-0A61B10ECEDA")]
	public enum EncDecFormat
	{
		edfBase64 = 0,
		edfHex = 1,
		edfHexAscii = 2,
		edfHexAddr = 3,
		edfHexAsciiAddr = 4,
		edfHexRaw = 5
	}

	[Guid("892F8436-0709-4EC3-A516-2FF85351CEF9")]
	public enum EncodeFolding
	{
		efCrLf = 0,
		efLf = 1,
		efNoFolding = 2
	}

	/// <summary>
	/// The sink interface as the COM source calls it through IDispatch. The DispIds, not the method
	/// order, decide which member each callback reaches, so they must match the source's numbering.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("5319C980-CB2D-44D3-8125-26FF8017CA9E")]
	public interface __xnDialogs
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void WMCommand([In] int hDlg, [In][Out] ref int wParam, [In][Out] ref int lParam);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void InitDialog([In] int hDlg);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FileChange([In] int hDlg);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void FolderChange([In] int hDlg);

		/// <summary>
		/// The by-reference flag is how the dialog receives a cancel decision back from the
		/// handler.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DialogOK([In][Out] ref bool bCancel);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void TypeChange([In] int hDlg);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DialogClose();
	}

	/// <summary>
	/// These delegates are kept out of COM. Only the sink helpers are seen by COM, and they forward
	/// to these delegates.
	/// </summary>
	[ComVisible(false)]
	public delegate void __xnDialogs_DialogCloseEventHandler();

	[ComVisible(false)]
	public delegate void __xnDialogs_DialogOKEventHandler([In][Out] ref bool bCancel);

	[ComVisible(false)]
	public delegate void __xnDialogs_FileChangeEventHandler([In] int hDlg);

	[ComVisible(false)]
	public delegate void __xnDialogs_FolderChangeEventHandler([In] int hDlg);

	[ComVisible(false)]
	public delegate void __xnDialogs_InitDialogEventHandler([In] int hDlg);

	[ComVisible(false)]
	public delegate void __xnDialogs_TypeChangeEventHandler([In] int hDlg);

	[ComVisible(false)]
	public delegate void __xnDialogs_WMCommandEventHandler([In] int hDlg, [In][Out] ref int wParam, [In][Out] ref int lParam);

	/// <summary>
	/// The timer source calls OnTimer through IDispatch with DispId 1 and no arguments.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[Guid("317BBD65-8A35-40D5-B7A3-F33C13CAB741")]
	public interface __xnTimer
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnTimer();
	}

	[ComVisible(false)]
	public delegate void __xnTimer_OnTimerEventHandler();
}
