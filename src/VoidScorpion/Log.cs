/*
 * Keeps the log source given to Init so that Debug can write to it; Init must run first.
 */
using BepInEx.Logging;

namespace VoidScorpion
{
    internal static class Log
    {
        private static ManualLogSource _logSource;

        internal static void Init(ManualLogSource logSource)
        {
            _logSource = logSource;
        }

        internal static void Debug(object data) => _logSource.LogDebug(data);
    }
}
