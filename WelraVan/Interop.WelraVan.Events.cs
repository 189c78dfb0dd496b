using System.Runtime.InteropServices;

namespace WelraVan
{
	[ComEventInterface(typeof(__xnDialogs), typeof(__xnDialogs_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface __xnDialogs_Event
	{
		void add_WMCommand(__xnDialogs_WMCommandEventHandler handler);

		void remove_WMCommand(__xnDialogs_WMCommandEventHandler handler);

		void add_InitDialog(__xnDialogs_InitDialogEventHandler handler);

		void remove_InitDialog(__xnDialogs_InitDialogEventHandler handler);

		void add_FileChange(__xnDialogs_FileChangeEventHandler handler);

		void remove_FileChange(__xnDialogs_FileChangeEventHandler handler);

		void add_FolderChange(__xnDialogs_FolderChangeEventHandler handler);

		void remove_FolderChange(__xnDialogs_FolderChangeEventHandler handler);

		void add_DialogOK(__xnDialogs_DialogOKEventHandler handler);

		void remove_DialogOK(__xnDialogs_DialogOKEventHandler handler);

		void add_TypeChange(__xnDialogs_TypeChangeEventHandler handler);

		void remove_TypeChange(__xnDialogs_TypeChangeEventHandler handler);

		void add_DialogClose(__xnDialogs_DialogCloseEventHandler handler);

		void remove_DialogClose(__xnDialogs_DialogCloseEventHandler handler);
	}

	[ComEventInterface(typeof(__xnTimer), typeof(__xnTimer_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface __xnTimer_Event
	{
		void add_OnTimer(__xnTimer_OnTimerEventHandler handler);

		void remove_OnTimer(__xnTimer_OnTimerEventHandler handler);
	}

	internal sealed partial class __xnDialogs_EventProvider
	{
		/// <summary>
		/// Called by Dispose. It unadvises every sink still attached and releases the connection
		/// point, leaving the provider as the last remove leaves it.
		/// </summary>
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (__xnDialogs_SinkHelper sinkHelper in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}

	internal sealed partial class __xnTimer_EventProvider
	{
		private void Finalize()
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				foreach (__xnTimer_SinkHelper sinkHelper in m_aEventSinkHelpers)
				{
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
		}
	}
}
