using System;

namespace XamDataGridExportData
{
    /// <summary>
    /// Class to store field name and field status
    /// </summary>
    [Serializable]
    public class LogField
    {
        /// <summary>
        /// Field name
        /// </summary>
        private string _logFieldName;
        /// <summary>
        /// The name must stay LogFieldName to match the child layout field.
        /// </summary>
        public string LogFieldName
        {
            get { return _logFieldName; }
            set { _logFieldName = value; }
        }

        /// <summary>
        /// Status of the field
        /// </summary>
        private string _LogFieldStatus;
        /// <summary>
        /// The name must stay LogFieldStatus to match the child layout field.
        /// </summary>
        public string LogFieldStatus
        {
            get { return _LogFieldStatus; }
            set { _LogFieldStatus = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LogField() { }

        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="logFieldName">field name</param>
        /// <param name="logFieldStatus">status of the field</param>
        public LogField(string logFieldName, string logFieldStatus)
        {
            // Both values are stored as given, with null allowed. A null status is still written
            // out as an empty cell.
            this._logFieldName = logFieldName;
            this._LogFieldStatus = logFieldStatus;
        }
    }
}
