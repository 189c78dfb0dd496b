using System;
using System.Runtime.InteropServices;
using WelraVan;
using Xunit;

namespace Interop.Tests
{
	public class WelraVanTests
	{
		[Fact]
		public void DialogHandlersReceiveEventsAndWriteBackRefValues()
		{
			using (ComEventSource source = new ComEventSource(typeof(__xnDialogs).GUID))
			{
				__xnDialogs_Event events = source.CreateEventProvider<__xnDialogs_Event>();
				System.Collections.Generic.List<string> received = new System.Collections.Generic.List<string>();
				events.add_WMCommand((int hDlg, ref int wParam, ref int lParam) =>
				{
					received.Add("WMCommand " + hDlg + " " + wParam + " " + lParam);
					wParam = 10;
					lParam = 20;
				});
				events.add_InitDialog(hDlg => received.Add("InitDialog " + hDlg));
				events.add_FileChange(hDlg => received.Add("FileChange " + hDlg));
				events.add_FolderChange(hDlg => received.Add("FolderChange " + hDlg));
				events.add_DialogOK((ref bool bCancel) =>
				{
					received.Add("DialogOK " + bCancel);
					bCancel = true;
				});
				events.add_TypeChange(hDlg => received.Add("TypeChange " + hDlg));
				events.add_DialogClose(() => received.Add("DialogClose"));

				int wParamBack = 1;
				int lParamBack = 2;
				bool cancel = false;
				source.Fire<__xnDialogs>(sink => sink.WMCommand(7, ref wParamBack, ref lParamBack));
				source.Fire<__xnDialogs>(sink => sink.InitDialog(7));
				source.Fire<__xnDialogs>(sink => sink.FileChange(8));
				source.Fire<__xnDialogs>(sink => sink.FolderChange(9));
				source.Fire<__xnDialogs>(sink => sink.DialogOK(ref cancel));
				source.Fire<__xnDialogs>(sink => sink.TypeChange(11));
				source.Fire<__xnDialogs>(sink => sink.DialogClose());

				Assert.Equal(new[] { "WMCommand 7 1 2", "InitDialog 7", "FileChange 8", "FolderChange 9", "DialogOK False", "TypeChange 11", "DialogClose" }, received);
				Assert.Equal(10, wParamBack);
				Assert.Equal(20, lParamBack);
				Assert.True(cancel);
			}
		}

		[Fact]
		public void EachRemoveUndoesOneAddAndTheLastReleasesTheConnectionPoint()
		{
			using (ComEventSource source = new ComEventSource(typeof(__xnDialogs).GUID))
			{
				__xnDialogs_Event events = source.CreateEventProvider<__xnDialogs_Event>();
				int calls = 0;
				__xnDialogs_InitDialogEventHandler handler = hDlg => calls++;

				events.add_InitDialog(handler);
				events.add_InitDialog(handler);
				source.Fire<__xnDialogs>(sink => sink.InitDialog(1));
				Assert.Equal(2, calls);

				events.remove_InitDialog(handler);
				source.Fire<__xnDialogs>(sink => sink.InitDialog(1));
				Assert.Equal(3, calls);
				Assert.True(source.ConnectionPointHeld);

				events.remove_InitDialog(handler);
				Assert.Equal(0, source.SinkCount);
				Assert.False(source.ConnectionPointHeld);

				events.add_InitDialog(handler);
				Assert.True(source.ConnectionPointHeld);
				source.Fire<__xnDialogs>(sink => sink.InitDialog(1));
				Assert.Equal(4, calls);
			}
		}

		[Fact]
		public void RemovingAnUnknownHandlerChangesNothing()
		{
			using (ComEventSource source = new ComEventSource(typeof(__xnDialogs).GUID))
			{
				__xnDialogs_Event events = source.CreateEventProvider<__xnDialogs_Event>();
				int calls = 0;
				events.remove_DialogClose(() => calls++);
				Assert.False(source.ConnectionPointHeld);

				events.add_DialogClose(() => calls++);
				events.remove_DialogClose(() => calls += 100);
				events.remove_FileChange(hDlg => calls += 100);
				source.Fire<__xnDialogs>(sink => sink.DialogClose());

				Assert.Equal(1, calls);
				Assert.Equal(1, source.SinkCount);
				Assert.True(source.ConnectionPointHeld);
			}
		}

		[Fact]
		public void TimerHandlersReceiveTicksUntilRemoved()
		{
			using (ComEventSource source = new ComEventSource(typeof(__xnTimer).GUID))
			{
				__xnTimer_Event events = source.CreateEventProvider<__xnTimer_Event>();
				int ticks = 0;
				__xnTimer_OnTimerEventHandler handler = () => ticks++;
				events.add_OnTimer(handler);
				source.Fire<__xnTimer>(sink => sink.OnTimer());
				source.Fire<__xnTimer>(sink => sink.OnTimer());

				events.remove_OnTimer(handler);
				source.Fire<__xnTimer>(sink => sink.OnTimer());

				Assert.Equal(2, ticks);
				Assert.False(source.ConnectionPointHeld);
			}
		}

		[Fact]
		public void DisposeUnadvisesEverySinkAndReleasesTheConnectionPoint()
		{
			using (ComEventSource dialogs = new ComEventSource(typeof(__xnDialogs).GUID))
			using (ComEventSource timer = new ComEventSource(typeof(__xnTimer).GUID))
			{
				__xnDialogs_Event dialogEvents = dialogs.CreateEventProvider<__xnDialogs_Event>();
				dialogEvents.add_InitDialog(hDlg => { });
				dialogEvents.add_DialogClose(() => { });
				__xnTimer_Event timerEvents = timer.CreateEventProvider<__xnTimer_Event>();
				timerEvents.add_OnTimer(() => { });
				timerEvents.add_OnTimer(() => { });

				((IDisposable)dialogEvents).Dispose();
				((IDisposable)timerEvents).Dispose();

				Assert.Equal(0, dialogs.SinkCount);
				Assert.False(dialogs.ConnectionPointHeld);
				Assert.Equal(0, timer.SinkCount);
				Assert.False(timer.ConnectionPointHeld);
			}
		}

		[Fact]
		public void AddThrowsAndKeepsNoHandlerWhenTheSourceHasNoConnectionPoint()
		{
			using (ComEventSource source = new ComEventSource(typeof(__xnTimer).GUID))
			{
				__xnDialogs_Event events = source.CreateEventProvider<__xnDialogs_Event>();
				__xnDialogs_DialogCloseEventHandler handler = () => { };

				COMException error = Assert.Throws<COMException>(() => events.add_DialogClose(handler));

				Assert.Equal(unchecked((int)0x80040200), error.ErrorCode);
				Assert.Equal(0, source.SinkCount);
				events.remove_DialogClose(handler);
				((IDisposable)events).Dispose();
			}
		}
	}
}
