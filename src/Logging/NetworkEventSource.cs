/*
 * Logs network-area messages through one shared event source instance reached by Log. Info, Warn
 * and Error take a message and call private overloads that add ClientId, which yields "debug".
 * NonEvent keeps the public overloads out of the event manifest, so only the private ones define
 * events 1 to 3. Each private method writes its event only while a listener has enabled the
 * source, then separately writes a tagged line to an attached debugger.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Tracing;

namespace Ixvevo.Bridge.Logging
{
    [EventSource(Name = "Ixvevo-Bridge-Network", Guid = "{B78025F1-4C71-4845-A773-EC9BA1DD3674}")]
    public sealed class NetworkEventSource : EventSource, IHsaEventSource
    {
        private static Lazy<NetworkEventSource> log =
                new Lazy<NetworkEventSource>(
                    delegate {
                        return new NetworkEventSource(); });

        private NetworkEventSource()
        {
        }

        public static NetworkEventSource Log
        {
            get { return log.Value; }
        }

        private string clientId;
        public string ClientId { get => "debug"; }
        #region NonEvent
        [NonEvent]
        public void Info(string message)
        {
            this.Info(message, this.ClientId);
        }

        [NonEvent]
        public void Warn(string message)
        {
            this.Warn(message, this.ClientId);
        }

        [NonEvent]
        public void Error(string message)
        {
            this.Error(message, this.ClientId);
        }
        #endregion

        #region private
        [Event(1, Level = EventLevel.Informational)]
        private void Info(string message, string clientId)
        {
            // IsEnabled skips WriteEvent's work when nothing is listening; the debugger output
            // below does not depend on it.
            if (this.IsEnabled()) this.WriteEvent(1, message, clientId);
            if (Debugger.IsAttached) { Debugger.Log(0, null, $"{Constants.VsOutputInfo} {message}{Environment.NewLine}"); }
        }

        [Event(2, Level = EventLevel.Warning)]
        private void Warn(string message, string clientId)
        {
            if (IsEnabled()) WriteEvent(2, message, ClientId);
            if (Debugger.IsAttached) { Debugger.Log(0, null, $"{Constants.VsOutputWarn} {message}{Environment.NewLine}"); }
        }

        [Event(3, Level = EventLevel.Error)]
        private void Error(string message, string clientId)
        {
            if (IsEnabled()) WriteEvent(3, message, clientId);
            // For Error("timeout") the debugger shows "[ERROR] timeout" followed by
            // Environment.NewLine.
            if (Debugger.IsAttached) { Debugger.Log(0, null, $"{Constants.VsOutputError} {message}{Environment.NewLine}"); }
        }
        #endregion
    }
}
