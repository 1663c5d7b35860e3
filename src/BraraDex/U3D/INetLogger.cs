/*
 * Severity levels and the engine's logging contract; FileAgileLogger writes each call, with the
 * time, to one file.
 */
using System;

namespace BraraDex.U3D
{
    public enum ErrorLevel
    {
        Low,
        High
    }

    /// <summary>
    /// Where the engine reports its errors.
    /// </summary>
    public interface INetLogger
    {
        void Log(Exception ex, string logInfo_0, ErrorLevel errorLevel);

        /// <summary>
        /// FileAgileLogger writes these as "[level] first: second at third".
        /// </summary>
        void Log(string logInfo_0, string logInfo_1, string logInfo_2, ErrorLevel errorLevel);

        void LogSimple(Exception ex, string logInfo_0, ErrorLevel errorLevel);

        void LogWithTime(string logInfo_0);

        bool Enabled { set; }
    }
}
