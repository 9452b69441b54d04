/*
 * Writes log messages to two files from one background thread. The static constructor turns
 * logging on only when the configured setting reads "true"; it then creates two lists and two
 * semaphores and starts the writer thread. AddLogMessage puts each message in a shared buffer,
 * guarded by the add semaphore, and releases the send semaphore once per message. The writer waits
 * on the send semaphore, moves the buffer into its own queue and writes each entry to the main or
 * COM file according to its target. KillThread turns logging off and stops the writer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using EjViewer.Logic;
using EjViewer.Text;

namespace EjViewer.LogTools
{
    static class LogUtil
    {
        #region Fields

        private static Thread writingThread;
        /// <summary>
        /// Working queue for the writer thread: it is filled from msgQueueBuffer and emptied after
        /// each pass. msgQueueBuffer is the list shared with callers.
        /// </summary>
        private static List<LogMessage> msgQueue;
        private static List<LogMessage> msgQueueBuffer;

        /// <summary>
        /// Counts pending messages, starting at zero, so the writer blocks until the first message
        /// arrives. One writer pass drains the whole buffer but takes only one count, so later
        /// passes can find the buffer empty and write nothing.
        /// </summary>
        private static Semaphore msgToSendSemaphore;
        /// <summary>
        /// A semaphore with initial and maximum count 1, used as a mutual-exclusion lock over
        /// msgQueueBuffer between callers and the writer.
        /// </summary>
        private static Semaphore msgToAddSemaphore;
        private static Boolean logUtilKeepGoing = true;
        /// <summary>
        /// Set only by the static constructor when logging is enabled. While it is false,
        /// AddLogMessage and KillThread return at once, and the lists, semaphores and thread stay
        /// null.
        /// </summary>
        private static Boolean startLog = false;

        #endregion

        #region Init

        static LogUtil()
        {
            writingThread = null;
            msgQueue = null;
            msgQueueBuffer = null;
            msgToSendSemaphore = null;
            msgToAddSemaphore = null;

            // ReadAppSetting returns an empty string for a missing key or an unreadable
            // configuration, which leaves logging off. Lowercasing makes the check
            // case-insensitive, so "True" also enables logging.
            String logEnabled = EjConfiguration.ReadAppSetting(EjConfiguration.LOG_ENABLED_KEY).ToLower();

            if (!String.IsNullOrEmpty(logEnabled) && logEnabled.Equals("true"))
            {
                startLog = true;
                msgQueue = new List<LogMessage>();
                msgQueueBuffer = new List<LogMessage>();
                msgToSendSemaphore = new Semaphore(0, int.MaxValue);
                msgToAddSemaphore = new Semaphore(1, 1);
                writingThread = new Thread(performWriting);
                writingThread.Start();
            }
        }

        #endregion

        public static Boolean LogThreadKeepRunning
        {
            get { return logUtilKeepGoing; }
            set { logUtilKeepGoing = value; }
        }

        #region Methods

        /// <summary>
        /// Thread body. It creates a Log folder under the current directory if needed and keeps
        /// Logs.log and COMLogs.log open for the thread's lifetime.
        /// </summary>
        private static void performWriting()
        {
            StreamWriter logFileStreamWriter = null, logFileStreamWriterCOM = null;

            try
            {
                String logPath = Directory.GetCurrentDirectory() + "\\Log";

                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }

                String logFilePath = logPath + "\\Logs.log";
                String logFilePathCOM = logPath + "\\COMLogs.log";

                FileStream filestream = File.Open(logFilePath, FileMode.OpenOrCreate);
                // OpenOrCreate positions the stream at offset 0, so seeking to the end makes new
                // entries append rather than overwrite earlier content.
                filestream.Seek(0, SeekOrigin.End);
                logFileStreamWriter = new StreamWriter(filestream);
                FileStream filestreamCOM = File.Open(logFilePathCOM, FileMode.OpenOrCreate);
                filestreamCOM.Seek(0, SeekOrigin.End);
                logFileStreamWriterCOM = new StreamWriter(filestreamCOM);
                logFileStreamWriter.AutoFlush = logFileStreamWriterCOM.AutoFlush = true;
                while (logUtilKeepGoing)
                {
                    // Waits for at least one added message. It then moves the buffer into the
                    // local queue while holding the add semaphore, so the file writes below run
                    // without blocking callers of AddLogMessage.
                    msgToSendSemaphore.WaitOne();
                    msgToAddSemaphore.WaitOne();
                    msgQueue.AddRange(msgQueueBuffer);
                    msgQueueBuffer.Clear();
                    msgToAddSemaphore.Release();

                    foreach (LogMessage item in msgQueue)
                    {
                        // Entries with any other target are skipped.
                        if (item.Target == LogTarget.Default)
                            writeToFile(item, logFileStreamWriter);
                        else if (item.Target == LogTarget.COM)
                            writeToFile(item, logFileStreamWriterCOM);
                    }

                    msgQueue.Clear();
                    // Waits 100 ms between passes; messages added during the pause stay in the
                    // buffer for the next pass.
                    Thread.Sleep(100);
                }
            }
            finally
            {
                // Runs on a normal loop exit and when the thread is aborted, closing whichever
                // writers were opened.
                if (logFileStreamWriter != null)
                {
                    logFileStreamWriter.Close();
                    logFileStreamWriter.Dispose();
                }
                if (logFileStreamWriterCOM != null)
                {
                    logFileStreamWriterCOM.Close();
                    logFileStreamWriterCOM.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Writes a separator line, a header built from Texts.TEXT_DATA_TYP_OBSZAR with the
        /// timestamp, type and area, and then the message. Any exception is swallowed, so a failed
        /// write does not end the writer loop.
        /// </summary>
        private static void writeToFile(LogMessage logMsg, StreamWriter logFileStreamWriter)
        {
            try
            {
                logFileStreamWriter.WriteLine("-----------------------------------------------------------");
                logFileStreamWriter.WriteLine(Texts.TEXT_DATA_TYP_OBSZAR, logMsg.Timestamp, logMsg.Type, logMsg.Area);
                logFileStreamWriter.WriteLine(logMsg.Message);
                logFileStreamWriter.Flush();
            }
            catch { }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Pending messages are discarded, not written; the writer thread is aborted and the
        /// finally block closes the files. Messages added afterwards are ignored.
        /// </summary>
        public static void KillThread()
        {
            if (!startLog)
            {
                return;
            }

            // startLog is cleared before the semaphores are closed, so AddLogMessage calls made
            // after this point return before they reach them.
            startLog = false;
            msgQueue.Clear();
            msgQueueBuffer.Clear();
            msgToAddSemaphore.Close();
            msgToSendSemaphore.Close();
            logUtilKeepGoing = false;
            writingThread.Abort();
        }

        public static void AddLogMessage(LogMessage logMsg)
        {
            if (!startLog)
            {
                return;
            }

            // Locking on the thread object serialises callers. The send semaphore is released only
            // after the message is in the buffer and the add semaphore is freed, so the writer
            // always finds the message when it wakes.
            lock (writingThread)
            {
                msgToAddSemaphore.WaitOne();
                msgQueueBuffer.Add(logMsg);
                msgToAddSemaphore.Release();

                msgToSendSemaphore.Release();
            }
        }

        #endregion
    }
}
