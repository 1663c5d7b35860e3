/*
 * Implements INetLogger with every member left empty, so each log call and the Enabled setter are
 * accepted and have no effect.
 */
using System;

namespace BraraDex.U3D
{
    sealed class EmptyNetLogger : INetLogger
    {
        public EmptyNetLogger()
        {
        }

        public void Log(Exception ex, string logInfo_0, ErrorLevel errorLevel)
        {
        }

        public void Log(string logInfo_0, string logInfo_1, string logInfo_2, ErrorLevel errorLevel)
        {
        }

        public void LogSimple(Exception ex, string logInfo_0, ErrorLevel errorLevel)
        {
        }

        public void LogWithTime(string logInfo_0)
        {
        }

        public bool Enabled
        {
            set {  }
        }
    }
}
