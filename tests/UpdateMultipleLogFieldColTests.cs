/*
 * Checks that disposing an UpdateMultipleLogFieldCol clears the string fields of its rows but
 * keeps each row in the collection, along with its GUID and its log fields.
 */
using System;
using Xunit;

namespace XamDataGridExportData.Tests
{
    public class UpdateMultipleLogFieldColTests
    {
        [Fact]
        public void DisposeReleasesEachRowOnce()
        {
            Guid clientGuid = Guid.NewGuid();
            UpdateMultipleLogField row = new UpdateMultipleLogField { ClientID = "040215", ClientSubID = "Sub", ClientName = "Sample, Alex", Status = "Successful", Comments = "None", ClientGUID = clientGuid };
            row.LogFieldList.Add(new LogField("Class", "Updated Successfully"));
            UpdateMultipleLogFieldCol rows = new UpdateMultipleLogFieldCol { row };

            rows.Dispose();

            Assert.Same(row, Assert.Single(rows));
            Assert.Null(row.ClientID);
            Assert.Null(row.ClientSubID);
            Assert.Null(row.ClientName);
            Assert.Null(row.Status);
            Assert.Null(row.Comments);
            Assert.Equal(clientGuid, row.ClientGUID);
            Assert.Equal("Class", Assert.Single(row.LogFieldList).LogFieldName);

            // The second Dispose must leave this new value alone, so the collection clears each
            // row only once.
            row.ClientID = "040216";
            rows.Dispose();
            Assert.Equal("040216", row.ClientID);
        }
    }
}
