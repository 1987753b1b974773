/*
 * Checks that each of the five Ixvevo-Bridge event sources exposes the name and GUID declared in
 * its EventSourceAttribute. It also checks that Info, Warn and Error arrive as events 1 to 3 with
 * matching levels and a payload of the message plus the client id. A second test shows that a
 * listener enabled at Warning drops Info. The private Listener enables one source in its
 * constructor and records only that source's events, in arrival order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Linq;
using Xunit;

namespace Ixvevo.Bridge.Logging.Tests
{
    public class EventSourceTests
    {
        [Fact]
        public void InfoWarnErrorReachTheListener()
        {
            IHsaEventSource[] logs =
            {
                ApplicationHelperEventSource.Log,
                DiagnosticsEventSource.Log,
                NetworkEventSource.Log,
                OmenEventSource.Log,
                SystemInformationEventSource.Log,
            };
            foreach (IHsaEventSource log in logs)
            {
                var source = (EventSource)log;
                // The declared attribute is read so that the runtime name and Guid are compared
                // with what the type itself declares.
                var attribute = (EventSourceAttribute)Attribute.GetCustomAttribute(source.GetType(), typeof(EventSourceAttribute));
                Assert.Equal(attribute.Name, source.Name);
                Assert.Equal(Guid.Parse(attribute.Guid), source.Guid);

                using (var listener = new Listener(source, EventLevel.Verbose))
                {
                    log.Info("info message");
                    log.Warn("warn message");
                    log.Error("error message");

                    // Ids 1, 2 and 3 pair with Info, Warn and Error, in the same order as the
                    // calls above.
                    Assert.Equal(new[] { 1, 2, 3 }, listener.Events.Select(e => e.EventId));
                    Assert.Equal(new[] { "Info", "Warn", "Error" }, listener.Events.Select(e => e.EventName));
                    Assert.Equal(new[] { EventLevel.Informational, EventLevel.Warning, EventLevel.Error }, listener.Events.Select(e => e.Level));
                    Assert.Equal(new object[] { "info message", log.ClientId }, listener.Events[0].Payload);
                    Assert.Equal(new object[] { "warn message", log.ClientId }, listener.Events[1].Payload);
                    Assert.Equal(new object[] { "error message", log.ClientId }, listener.Events[2].Payload);
                }
            }
        }

        [Fact]
        public void ListenerAtWarningGetsWarnAndErrorOnly()
        {
            IHsaEventSource log = OmenEventSource.Log;
            // At Warning level, Informational events fall below the threshold and are not
            // delivered.
            using (var listener = new Listener((EventSource)log, EventLevel.Warning))
            {
                log.Info("info message");
                log.Warn("warn message");
                log.Error("error message");

                Assert.Equal(new[] { "Warn", "Error" }, listener.Events.Select(e => e.EventName));
            }
        }

        private sealed class Listener : EventListener
        {
            private readonly EventSource source;

            public Listener(EventSource source, EventLevel level)
            {
                this.source = source;
                this.EnableEvents(source, level);
            }

            public List<EventWrittenEventArgs> Events { get; } = new List<EventWrittenEventArgs>();

            protected override void OnEventWritten(EventWrittenEventArgs eventData)
            {
                // Only events from the source given to the constructor are kept, so Events holds
                // just that source's writes.
                if (eventData.EventSource == this.source)
                {
                    this.Events.Add(eventData);
                }
            }
        }
    }
}
