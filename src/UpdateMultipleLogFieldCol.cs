/*
 * Holds client update records as a list and disposes each of them when the list itself is
 * disposed. A second Dispose call does nothing, because _disposed is set by the first.
 */
using System;
using System.Collections.Generic;

namespace XamDataGridExportData
{
    /// <summary>
    /// Collection class of UpdateMultipleField
    /// </summary>
    public class UpdateMultipleLogFieldCol : List<UpdateMultipleLogField>, IDisposable
    {
        private bool _disposed;

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Only an explicit Dispose call reaches this loop.
                    foreach (UpdateMultipleLogField updateMultipleLogField in this)
                    {
                        updateMultipleLogField.Dispose();
                    }
                }
                _disposed = true;
            }
        }
        #endregion
    }
}
