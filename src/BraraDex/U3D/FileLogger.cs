/*
 * Appends text lines to one file, keeping a StreamWriter open for the object's whole life and
 * flushing after every write so each entry reaches the file at once. Setting Enabled to false
 * drops messages silently. Dispose, or the finalizer if Dispose is never called, closes the
 * writer.
 */
using System;
using System.IO;

namespace BraraDex.U3D
{
    internal class FileLogger
    {
        #region Private Field
        private StreamWriter streamWriter = null;
        private bool enabled = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Active Construct
        /// </summary>
        /// <param name="filePath">The file logger's path.</param>
        public FileLogger(string filePath)
        {
            if (!File.Exists(filePath))
            {
                File.Create(filePath).Close();
            }
            // FileMode.Append starts writing at the end of the file, so earlier content is kept.
            // FileShare.Read lets other processes read the file while it is open, but not write to
            // it.
            streamWriter = new StreamWriter(File.Open(filePath, FileMode.Append, FileAccess.Write, FileShare.Read));
        }

        #endregion

        #region Destory

        /// <summary>
        /// Destory
        /// </summary>
        ~FileLogger()
        {
            Close();
        }

        #endregion

        #region Log Method

        /// <summary>
        /// Log a string
        /// </summary>
        /// <param name="logInfo">The string.</param>
        public void Log(string logInfo)
        {
            if (enabled)
            {
                // Locking on the writer makes calls from several threads write and flush one entry
                // at a time.
                lock (streamWriter)
                {
                    // WriteLine already ends the line, so the extra "\n" leaves a blank line after
                    // each entry.
                    streamWriter.WriteLine(logInfo + "\n");
                    streamWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Write with time
        /// </summary>
        /// <param name="logInfo"></param>
        public void LogWithTime(string logInfo)
        {

            // Adds the local time in the current culture's default format, then a colon, in front
            // of the message.
            string info = string.Format("{0}:{1}", System.DateTime.Now.ToString(), logInfo);

            Log(info);
        }

        /// <summary>
        /// Close
        /// </summary>
        private void Close()
        {
            if (streamWriter != null)
            {
                try
                {
                    // Any exception from Close is ignored. Setting the field to null makes a
                    // second Close, from Dispose and then the finalizer, do nothing.
                    streamWriter.Close();
                    streamWriter = null;
                }
                catch
                {
                }
            }
        }
        #endregion Methos

        #region Properties

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        #endregion

        #region Dispose
        public void Dispose()
        {
            Close();
            // The writer is already closed here, so the finalizer is not needed and is suppressed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
