/*
 * Builds three sample download rows through the Commons conversions and prints each row's display
 * strings to the console. It then opens a help topic: the one named by the first argument, or else
 * the default topic ID from the resources.
 */
using System;
using System.Windows.Forms;
using OperationsDownloads;
using Utils;

namespace Example
{
    /// <summary>
    /// Prints the downloads list's rows of a few sample downloads, then opens a help topic
    /// </summary>
    class Program
    {
        /// <summary>
        /// Fills every display field of a row from raw codes; progress and size go together into
        /// one progress text.
        /// </summary>
        static TDownloadItem MakeItem(string bid, Int32 type, Int32 status, Int32 priority, Int32 severity, Int32 progress, Int32 size)
        {
            TDownloadItem item = new TDownloadItem();
            item.bid = Commons.LocalizeBIDString(bid);
            item.type = Commons.GetUpdateTypeString(type);
            item.statusString = Commons.StatusConstantToString(status);
            // The image index comes from the same status code as the status text, so the two
            // match.
            item.iind = Commons.StatusConstantToIIND(status);
            item.priorityString = Commons.PriorityConstantToString(priority);
            item.severityString = Commons.SeverityConstantToString(severity);
            item.progressString = Commons.GetProgressString(progress, size);
            return item;
        }

        [STAThread]
        static void Main(string[] args)
        {
            // The second row uses BID_NA and type 9, which the tests show display as Not Available
            // and Service Pack.
            TDownloadItem[] arrItems =
            {
                MakeItem("MS08-067", 1, Commons.QSTATUS_DOWNLOADING, Commons.QPRIORITY_HIGH, Commons.QSEVERITY_CRITICAL, 40, 5120),
                MakeItem(Commons.BID_NA, 9, Commons.QSTATUS_DOWNLOADED, Commons.QPRIORITY_NORMAL, Commons.QSEVERITY_IMPORTANT, 100, 320000),
                MakeItem("MS10-015", 1, Commons.QSTATUS_PAUSED, Commons.QPRIORITY_LOW, Commons.QSEVERITY_MEDIUM, 10, 2048),
            };
            foreach (TDownloadItem item in arrItems)
                Console.WriteLine("{0} | {1} | {2} (image {3}) | {4} | {5} | {6}", item.bid, item.type,
                    item.statusString, item.iind, item.priorityString, item.severityString, item.progressString);

            // The form exists only to be handed to Launch and is disposed once Launch returns.
            using (Form form = new Form())
                HelpLauncher.Launch(form, args.Length > 0 ? args[0] : OperationsDownloads.Properties.Resources.IDS_HelpTopicID_0);
        }
    }
}
