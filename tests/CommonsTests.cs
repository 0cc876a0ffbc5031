/*
 * Checks the Commons conversions against the strings of the embedded resources: codes to display
 * text and back, status to image index, list column to information field, progress text, update
 * types, bulletin IDs and task reset. Most tests also pin the fallback for an input outside the
 * known codes.
 */
using System;
using System.Drawing;
using OperationsDownloads;
using Xunit;

namespace OperationsDownloads.Tests
{
    /// <summary>
    /// Tests of the conversions that the downloads list shows, with the strings of the embedded resources
    /// </summary>
    public class CommonsTests
    {
        [Fact]
        public void PriorityConvertsToTextAndBack()
        {
            Assert.Equal("High", Commons.PriorityConstantToString(Commons.QPRIORITY_HIGH));
            Assert.Equal("Normal", Commons.PriorityConstantToString(Commons.QPRIORITY_NORMAL));
            Assert.Equal("Low", Commons.PriorityConstantToString(Commons.QPRIORITY_LOW));
            // An unknown priority code gives an empty string rather than an exception.
            Assert.Equal("", Commons.PriorityConstantToString(7));
            Assert.Equal(Commons.QPRIORITY_LOW, Commons.PriorityStringToConstant("Low"));
            Assert.Equal(Commons.QPRIORITY_NORMAL, Commons.PriorityStringToConstant("Normal"));
            // Priority text that matches no known priority maps to 0.
            Assert.Equal(0, Commons.PriorityStringToConstant("Urgent"));
        }

        [Fact]
        public void SeverityConvertsToTextAndBack()
        {
            Assert.Equal("Critical", Commons.SeverityConstantToString(Commons.QSEVERITY_CRITICAL));
            Assert.Equal("Important", Commons.SeverityConstantToString(Commons.QSEVERITY_IMPORTANT));
            // QSEVERITY_MEDIUM displays as Moderate, so converting it back needs that word; Low,
            // which is no severity text, gives 0.
            Assert.Equal("Moderate", Commons.SeverityConstantToString(Commons.QSEVERITY_MEDIUM));
            Assert.Equal("", Commons.SeverityConstantToString(7));
            Assert.Equal(Commons.QSEVERITY_MEDIUM, Commons.SeverityStringToConstant("Moderate"));
            Assert.Equal(Commons.QSEVERITY_IMPORTANT, Commons.SeverityStringToConstant("Important"));
            Assert.Equal(0, Commons.SeverityStringToConstant("Low"));
        }

        [Fact]
        public void StatusConvertsToTextAndImageIndex()
        {
            string[] arrTexts = { "Pending", "Paused", "In Progress", "Finished", "Cancelled", "Failed" };
            Int32[] arrIIND = { Commons.IIND_PENDING, Commons.IIND_PAUSED, Commons.IIND_DOWLOADING,
                Commons.IIND_DOWLOADED, Commons.IIND_CANCELLED, Commons.IIND_FAILED };
            // Indexing both arrays by nStatus assumes the status codes run without gaps from
            // QSTATUS_PENDING at 0 to QSTATUS_FAILED at 5, so 6 lies just past the range.
            for (Int32 nStatus = Commons.QSTATUS_PENDING; nStatus <= Commons.QSTATUS_FAILED; nStatus++)
            {
                Assert.Equal(arrTexts[nStatus], Commons.StatusConstantToString(nStatus));
                Assert.Equal(arrIIND[nStatus], Commons.StatusConstantToIIND(nStatus));
            }
            Assert.Equal("", Commons.StatusConstantToString(6));
            // Past the range, the image index falls back to -1.
            Assert.Equal(-1, Commons.StatusConstantToIIND(6));
        }

        [Fact]
        public void ColumnMapsToInformationField()
        {
            Int32[] arrFields = { Commons.QFIELD_BID, Commons.QFIELD_Priority, Commons.QFIELD_Severity, Commons.QFIELD_Progress,
                Commons.QFIELD_Title, Commons.QFIELD_QNumber, Commons.QFIELD_DatePosted, Commons.QFIELD_URL };
            // Columns 0 through 7 map in order to these fields; column 8 is past the end and gives
            // -1.
            for (Int32 nColumn = 0; nColumn < arrFields.Length; nColumn++)
                Assert.Equal(arrFields[nColumn], Commons.ColumnToQField(nColumn));
            Assert.Equal(-1, Commons.ColumnToQField(8));
        }

        [Fact]
        public void ProgressTextGivesPercentAndSizes()
        {
            // A size of 10240 reads as 10 MB and 50 percent of it as 5 MB; the percent sign comes
            // before the number.
            Assert.Equal("5 MB out of 10 MB (%50)", Commons.GetProgressString(50, 10240));
        }

        [Fact]
        public void UpdateTypeAndBulletinIDAreLocalized()
        {
            Assert.Equal("Service Pack", Commons.GetUpdateTypeString(9));
            Assert.Equal("Patch", Commons.GetUpdateTypeString(1));
            // Only the BID_NA marker is replaced; a real bulletin ID passes through unchanged.
            Assert.Equal("Not Available", Commons.LocalizeBIDString(Commons.BID_NA));
            Assert.Equal("MS08-067", Commons.LocalizeBIDString("MS08-067"));
        }

        [Fact]
        public void CleanResetsTheTask()
        {
            // Every field that is later checked starts at a non-default value, so each assert
            // fails if Clean leaves that field alone.
            TDowloadTask task = new TDowloadTask { strFileDigest = "ab12", nStatus = 3, nProgress = 100, bRead = true };
            task.Clean();
            Assert.Equal("", task.strFileDigest);
            Assert.Equal(0, task.nStatus);
            Assert.Equal(0, task.nProgress);
            Assert.False(task.bRead);
        }

        [Fact]
        public void ImagesLoadFromTheEmbeddedResources()
        {
            Assert.Equal(48, Properties.Resources.Check_48x48.Width);
            Assert.Equal(new Size(48, 48), Properties.Resources.PatchDownload48x48.Size);
        }
    }
}
