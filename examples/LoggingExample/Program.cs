/*
 * Runs a demo in which a console listener subscribes to every event source whose name starts with
 * "Ixvevo-Bridge-". Each of five logs then writes one info, one warning and one error message. The
 * listener prints each event as source name, level, event name and payload.
 */
using System;
using System.Diagnostics.Tracing;
using Ixvevo.Bridge.Logging;

namespace LoggingExample
{
    // The host's part: receive the Ixvevo-Bridge-* events and print them.
    internal sealed class ConsoleListener : EventListener
    {
        /// <summary>
        /// The runtime calls this for each event source, both those that already exist and those
        /// created later, so filtering by name prefix picks up every matching log.
        /// </summary>
        protected override void OnEventSourceCreated(EventSource eventSource)
        {
            if (eventSource.Name.StartsWith("Ixvevo-Bridge-"))
            {
                this.EnableEvents(eventSource, EventLevel.Verbose);
            }
        }

        protected override void OnEventWritten(EventWrittenEventArgs eventData)
        {
            // The payload items are joined with commas; for these events the items are the message
            // and then the client id.
            Console.WriteLine($"{eventData.EventSource.Name} {eventData.Level} {eventData.EventName}: {string.Join(", ", eventData.Payload)}");
        }
    }

    internal static class Program
    {
        private static void Main()
        {
            // Disposing the listener at the end of this block stops event delivery.
            using (new ConsoleListener())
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
                    log.Info("started");
                    log.Warn("running slow");
                    log.Error("stopped");
                }
            }
        }
    }
}
