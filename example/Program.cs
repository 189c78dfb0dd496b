using System;
using NorvoRa;
using WelraVan;

namespace Example
{
    internal static class Program
    {
        private static void Main()
        {
            // ComEventSource stands in for the dialog, timer and xnErrors components.
            using (ComEventSource dialogSource = new ComEventSource(typeof(__xnDialogs).GUID))
            using (ComEventSource timerSource = new ComEventSource(typeof(__xnTimer).GUID))
            using (ComEventSource errorSource = new ComEventSource(typeof(__xnErrors).GUID))
            {
                __xnDialogs_Event dialog = dialogSource.CreateEventProvider<__xnDialogs_Event>();
                __xnTimer_Event timer = timerSource.CreateEventProvider<__xnTimer_Event>();
                __xnErrors_Event errors = errorSource.CreateEventProvider<__xnErrors_Event>();

                dialog.add_InitDialog(hDlg => Console.WriteLine("InitDialog: hDlg={0}", hDlg));
                dialog.add_WMCommand((int hDlg, ref int wParam, ref int lParam) =>
                {
                    Console.WriteLine("WMCommand: hDlg={0} wParam={1} lParam={2}; handler writes wParam=2 lParam=99", hDlg, wParam, lParam);
                    wParam = 2;
                    lParam = 99;
                });
                dialog.add_DialogOK((ref bool bCancel) =>
                {
                    Console.WriteLine("DialogOK: bCancel={0}; handler sets it", bCancel);
                    bCancel = true;
                });
                dialog.add_DialogClose(() => Console.WriteLine("DialogClose"));
                int ticks = 0;
                __xnTimer_OnTimerEventHandler onTimer = () => Console.WriteLine("OnTimer: tick {0}", ++ticks);
                timer.add_OnTimer(onTimer);
                errors.OnError += (number, description, source, helpFile, helpContext, lastDllError) =>
                    Console.WriteLine("OnError: {0} \"{1}\" from {2}, help {3}#{4}, LastDllError {5}", number, description, source, helpFile, helpContext, lastDllError);

                dialogSource.Fire<__xnDialogs>(sink => sink.InitDialog(4242));
                int wParamBack = 1;
                int lParamBack = 0;
                dialogSource.Fire<__xnDialogs>(sink => sink.WMCommand(4242, ref wParamBack, ref lParamBack));
                Console.WriteLine("Dialog component got back: wParam={0} lParam={1}", wParamBack, lParamBack);
                bool cancel = false;
                dialogSource.Fire<__xnDialogs>(sink => sink.DialogOK(ref cancel));
                Console.WriteLine("Dialog component got back: bCancel={0}", cancel);
                timerSource.Fire<__xnTimer>(sink => sink.OnTimer());
                timerSource.Fire<__xnTimer>(sink => sink.OnTimer());
                errorSource.Fire<__xnErrors>(sink => sink.OnError(53, "File not found", "Module1.OpenLog", "errors.chm", 1053, 2));

                timer.remove_OnTimer(onTimer);
                int ticksBefore = ticks;
                timerSource.Fire<__xnTimer>(sink => sink.OnTimer());
                Console.WriteLine("OnTimer handler removed; ticks received after that: {0}", ticks - ticksBefore);
                dialogSource.Fire<__xnDialogs>(sink => sink.DialogClose());

                ((IDisposable)dialog).Dispose();
                ((IDisposable)timer).Dispose();
                ((IDisposable)errors).Dispose();
                Console.WriteLine("Providers disposed; sinks still advised: dialog {0}, timer {1}, errors {2}", dialogSource.SinkCount, timerSource.SinkCount, errorSource.SinkCount);
            }
        }
    }
}
