/*
 * Logging contract the event sources implement: a client id plus three severity methods.
 */
using System.Diagnostics.Tracing;

namespace Ixvevo.Bridge.Logging
{
    public interface IHsaEventSource
    {
        string ClientId { get; }
        void Info(string message);
        void Warn(string message);
        void Error(string message);
    }
}
