/*
 * Writes entries to the Windows event log under one fixed source name; the constructor registers
 * that source, in a log of the same name, when it is missing, so later WriteLog calls go there.
 */
using System.Diagnostics;

namespace Lorririx.API.Common
{
    public class ExamEvrEventLog 
    {
        private EventLog m_Log;
        
        public ExamEvrEventLog()
        {
            if (!EventLog.SourceExists("SelvaVioExamService"))
            {
                EventLog.CreateEventSource("SelvaVioExamService", "SelvaVioExamService");
            }
           m_Log = new EventLog();
           m_Log.Source = "SelvaVioExamService";
        }
        /// <summary>
        /// 写入日志到windows日志
        /// </summary>
        /// <param name="EventNotice">日志</param>
        /// <param name="eeType">日志类型</param>
        public void WriteLog(string EventNotice, EventLogEntryType eeType)
        {
            m_Log.WriteEntry(EventNotice, eeType);
        }
    }
}
