/*
 * Writes system-information messages through a single lazily created event source obtained from
 * Log. Callers use the one-argument Info, Warn or Error. Each adds ClientId, which returns
 * "debug", and calls a private two-argument event method, so every event carries a message and a
 * client id in that order. The private method emits the event only when the source is enabled, and
 * it also sends a line like "[INFO] message" to an attached debugger.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Tracing;

namespace Ixvevo.Bridge.Logging
{
    /// <summary>
    /// The Name and Guid in this attribute identify the provider to listeners and trace sessions.
    /// </summary>
    [EventSource(Name = "Ixvevo-Bridge-SystemInformation", Guid = "{EF24DD7B-A0C9-4868-BDEA-01B759C2DAD4}")]
    public sealed class SystemInformationEventSource : EventSource, IHsaEventSource
    {
        private static Lazy<SystemInformationEventSource> log =
                new Lazy<SystemInformationEventSource>(
                    delegate {
                        return new SystemInformationEventSource(); });

        private SystemInformationEventSource()
        {
        }

        public static SystemInformationEventSource Log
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
            if (this.IsEnabled()) this.WriteEvent(1, message, clientId);
            if (Debugger.IsAttached) { Debugger.Log(0, null, $"{Constants.VsOutputInfo} {message}{Environment.NewLine}"); }
        }

        /// <summary>
        /// Payload order in WriteEvent must follow the parameter order, message then client id, for
        /// the manifest to describe the event correctly.
        /// </summary>
        [Event(2, Level = EventLevel.Warning)]
        private void Warn(string message, string clientId)
        {
            if (IsEnabled()) WriteEvent(2, message, clientId);
            if (Debugger.IsAttached) { Debugger.Log(0, null, $"{Constants.VsOutputWarn} {message}{Environment.NewLine}"); }
        }

        [Event(3, Level = EventLevel.Error)]
        private void Error(string message, string clientId)
        {
            if (IsEnabled()) WriteEvent(3, message, clientId);
            if (Debugger.IsAttached) { Debugger.Log(0, null, $"{Constants.VsOutputError} {message}{Environment.NewLine}"); }
        }
        #endregion
    }
}
