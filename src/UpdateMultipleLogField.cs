using System;
using System.Collections.Generic;

namespace XamDataGridExportData
{
    /// <summary>
    /// Class to store data of all fields in Update Multiple Log Xamdatagrid
    /// </summary>
    
        public class UpdateMultipleLogField : IDisposable
        {
            private bool _disposed;

            /// <summary>
            /// Client ID of the client
            /// </summary>
            private string _clientID;
            /// <summary>
            /// Property names are the grid field names in InitializeLayout. Renaming one breaks
            /// that column's binding.
            /// </summary>
            public string ClientID
            {
                get { return _clientID; }
                set { _clientID = value; }
            }

            private Guid _clientGUID;
            /// <summary>
            /// Bound to a collapsed field, and Guid values are never written to Excel, so this
            /// never appears in the export.
            /// </summary>
            public Guid ClientGUID
            {
                get { return _clientGUID; }
                set { _clientGUID = value; }
            }

            /// <summary>
            /// Sub ID of the client
            /// </summary>
            private string _clientSubID;
            public string ClientSubID
            {
                get { return _clientSubID; }
                set { _clientSubID = value; }
            }

            /// <summary>
            /// Name of the client
            /// </summary>
            private string _clientName;
            public string ClientName
            {
                get { return _clientName; }
                set { _clientName = value; }
            }
            
            /// <summary>
            /// Client status
            /// </summary>
            private string _status;
            public string Status
            {
                get { return _status; }
                set { _status = value; }
            }

            /// <summary>
            /// Client comment
            /// </summary>
            private string _comments;
            public string Comments
            {
                get { return _comments; }
                set { _comments = value; }
            }

            /// <summary>
            /// Creates the empty instance of logfield class to store fieldname and status of the field
            /// </summary>
            public List<LogField> _logFieldList= new List<LogField>();
            /// <summary>
            /// Exposed to the grid as the expandable child collection that the export descends
            /// into.
            /// </summary>
            public List<LogField> LogFieldList
            {
                get { return _logFieldList; }
                set { _logFieldList = value; }
            }

            #region IDisposable Members

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Releasing only clears the string fields. LogFieldList and ClientGUID are kept.
            /// Repeat calls do nothing because of _disposed.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!_disposed)
                {
                    if (disposing)
                    {
                        // dispose managed resources
                        _clientID = null;
                        _clientSubID = null;
                        _clientName = null;
                        _status = null;
                        _comments = null;
                    }
                }

                _disposed = true;
            }
            #endregion
        }  
}
