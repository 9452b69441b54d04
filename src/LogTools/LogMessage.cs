/*
 * Holds one log entry: its area, type, message text, target and a timestamp. The timestamp is the
 * local time, turned into a string when the entry is constructed. The three-argument constructor
 * chains to the four-argument one with LogTarget.Default, so each entry has a target. LogUtil's
 * writer uses that target to choose the output file.
 */
using System;

namespace EjViewer.LogTools
{
    class LogMessage
    {
        #region Fields

        private LogArea area;
        private LogType type;
        private String message;
        private String timestamp;
        private LogTarget logTarget;

        #endregion

        #region Properties

        public LogArea Area
        {
            get { return area; }
        }

        public LogType Type
        {
            get { return type; }
        }

        public String Message
        {
            get { return message; }
        }

        public String Timestamp
        {
            get { return timestamp; }
        }

        public LogTarget Target
        {
            get { return logTarget; }
        }

        #endregion

        #region Constructors
        public LogMessage(LogArea area, LogType type, String message)
            : this(area, type, message, LogTarget.Default)
        {
        }

        public LogMessage(LogArea area, LogType type, String message, LogTarget logTarget)
        {
            this.area = area;
            this.type = type;
            this.logTarget = logTarget;
            this.message = message;
            timestamp = DateTime.Now.ToString();
        }
        #endregion
    }
}
