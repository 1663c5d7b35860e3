using System;

namespace BraraDex.U3D
{
    /// <summary>
    /// Writes the engine's errors, each with the time, to one file through FileLogger.
    /// </summary>
    public class FileAgileLogger : INetLogger
    {
        private FileLogger fileLogger;

        public FileAgileLogger(string filePath)
        {
            fileLogger = new FileLogger(filePath);
        }

        //Full report: level, where, the exception's type, message and stack
        public void Log(Exception ex, string logInfo_0, ErrorLevel errorLevel)
        {
            fileLogger.LogWithTime(string.Format("[{0}] {1}\n{2}: {3}\n{4}", errorLevel, logInfo_0, ex.GetType(), ex.Message, ex.StackTrace));
        }

        public void Log(string logInfo_0, string logInfo_1, string logInfo_2, ErrorLevel errorLevel)
        {
            fileLogger.LogWithTime(string.Format("[{0}] {1}: {2} at {3}", errorLevel, logInfo_0, logInfo_1, logInfo_2));
        }

        //Short report: no stack
        public void LogSimple(Exception ex, string logInfo_0, ErrorLevel errorLevel)
        {
            fileLogger.LogWithTime(string.Format("[{0}] {1}: {2}", errorLevel, logInfo_0, ex.Message));
        }

        public void LogWithTime(string logInfo_0)
        {
            fileLogger.LogWithTime(logInfo_0);
        }

        public bool Enabled
        {
            set { fileLogger.Enabled = value; }
        }
    }
}
