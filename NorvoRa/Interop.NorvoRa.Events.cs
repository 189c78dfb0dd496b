using System.Runtime.InteropServices;

namespace NorvoRa
{
    [ComEventInterface(typeof(__xnErrors), typeof(__xnErrors_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface __xnErrors_Event
    {
        event __xnErrors_OnErrorEventHandler OnError;
    }

    /// <summary>
    /// The coclass interface. `new xnErrors()` creates xnErrorsClass through COM.
    /// </summary>
    [ComImport]
    [Guid("1B402E61-91D2-469F-A87A-44B16551B7C6")]
    [CoClass(typeof(xnErrorsClass))]
    public interface xnErrors : _xnErrors, __xnErrors_Event
    {
    }

    internal sealed partial class __xnErrors_EventProvider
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
                foreach (__xnErrors_SinkHelper sinkHelper in m_aEventSinkHelpers)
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
