/*
 * Bracketed level tags that prefix messages written to an attached debugger.
 */
namespace Ixvevo.Bridge.Logging
{
    internal sealed class Constants
    {
        public const string VsOutputInfo = "[INFO]";
        public const string VsOutputWarn = "[WARN]";
        public const string VsOutputError = "[ERROR]";
    }
}
