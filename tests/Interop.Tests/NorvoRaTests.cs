using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NorvoRa;
using Xunit;

namespace Interop.Tests
{
    public class NorvoRaTests
    {
        [Fact]
        public void ErrorHandlersReceiveAllSixValuesUntilRemoved()
        {
            using (ComEventSource source = new ComEventSource(typeof(__xnErrors).GUID))
            {
                __xnErrors_Event events = source.CreateEventProvider<__xnErrors_Event>();
                List<string> received = new List<string>();
                __xnErrors_OnErrorEventHandler handler = (number, description, errSource, helpFile, helpContext, lastDllError) =>
                    received.Add(string.Join("|", number, description, errSource, helpFile, helpContext, lastDllError));
                events.OnError += handler;
                source.Fire<__xnErrors>(sink => sink.OnError(91, "Object variable not set", "Module1", "help.chm", 1000091, 5));

                events.OnError -= handler;
                source.Fire<__xnErrors>(sink => sink.OnError(13, "Type mismatch", "Module2", "", 0, 0));

                Assert.Equal(new[] { "91|Object variable not set|Module1|help.chm|1000091|5" }, received);
                Assert.Equal(0, source.SinkCount);
                Assert.False(source.ConnectionPointHeld);
            }
        }

        [Fact]
        public void DisposeUnadvisesEverySinkAndReleasesTheConnectionPoint()
        {
            using (ComEventSource source = new ComEventSource(typeof(__xnErrors).GUID))
            {
                __xnErrors_Event events = source.CreateEventProvider<__xnErrors_Event>();
                events.OnError += (number, description, errSource, helpFile, helpContext, lastDllError) => { };
                events.OnError += (number, description, errSource, helpFile, helpContext, lastDllError) => { };

                ((IDisposable)events).Dispose();

                Assert.Equal(0, source.SinkCount);
                Assert.False(source.ConnectionPointHeld);
            }
        }

        [Fact]
        public void AddThrowsAndKeepsNoHandlerWhenTheSourceHasNoConnectionPoint()
        {
            using (ComEventSource source = new ComEventSource(Guid.NewGuid()))
            {
                __xnErrors_Event events = source.CreateEventProvider<__xnErrors_Event>();
                __xnErrors_OnErrorEventHandler handler = (number, description, errSource, helpFile, helpContext, lastDllError) => { };

                Assert.Throws<COMException>(() => events.OnError += handler);

                Assert.Equal(0, source.SinkCount);
                events.OnError -= handler;
                ((IDisposable)events).Dispose();
            }
        }
    }
}
