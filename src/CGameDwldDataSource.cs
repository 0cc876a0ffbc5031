/*
 * Defines the shared data shapes and constants for the downloads module, and converts between
 * numeric download codes and the localized text shown in the list view. TDowloadTask and
 * TDownloadItem carry a task's digest, status, priority and progress. TDownloadsPipeBuffer lays
 * out similar values as a fixed-size structure for marshalling. Commons maps status, priority and
 * severity codes to resource strings and back, maps status codes to IIND codes, and maps list view
 * columns to QFIELD codes, so these tables must stay consistent with the constants they compare
 * against.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CRMIMODULELib;

using GFILoggingUtils;
using Microsoft.CSharp;


namespace OperationsDownloads
{
    /// <summary>
    /// Holds info about a downloading task
    /// </summary>
    public struct TDowloadTask
    {
        /// <summary>
        /// Identifies the task; Clean resets it to an empty string rather than null.
        /// </summary>
        public string strFileDigest;
        public Int32 nStatus;
        public Int32 nPriority;
        public Int32 nProgress;
        public bool bRead;

        /// <summary>
        /// Resets the task for reuse, but leaves nPriority at whatever value it last held.
        /// </summary>
        public void Clean()
        {
            strFileDigest = "";
            nStatus = 0;
            nProgress = 0;
            bRead = false;
        }
    }

    /// <summary>
    /// Per-row data in which the *String fields hold display text built from the matching Int32
    /// codes through the Commons converters, and iind holds an IIND code such as
    /// StatusConstantToIIND returns.
    /// </summary>
    public class TDownloadItem
    {
        public string digest,
            bid, 
            type, 
            statusString, 
            priorityString, 
            severityString, 
            progressString, 
            title, 
            qNumber,
            datePosted, 
            url;

        public Int32 iind, status, priority, severity, progress, size, lvIndex;
    }

    public class Commons
    {

        public Commons()
        {

        }
        // Task origin
        public static readonly Int32 DWL_UPDATE_TASK = 0;
        public static readonly Int32 DWL_NEW_TASK = 1;

        // Bulletin IDs
        public static readonly string BID_NA = "Not Available";

        // Download status, used for sorting in list view
        public static readonly Int32 QSTATUS_PENDING = 0;
        public static readonly Int32 QSTATUS_PAUSED = 1;
        public static readonly Int32 QSTATUS_DOWNLOADING = 2;
        public static readonly Int32 QSTATUS_DOWNLOADED = 3;
        public static readonly Int32 QSTATUS_CANCEL = 4;
        public static readonly Int32 QSTATUS_FAILED = 5;

        // Download priority, used for sorting in list view
        public static readonly Int32 QPRIORITY_LOW = 2;
        /// <summary>
        /// HIGH has the smallest value, so an ascending sort on priority lists high before normal
        /// and low.
        /// </summary>
        public static readonly Int32 QPRIORITY_NORMAL = 1;
        public static readonly Int32 QPRIORITY_HIGH = 0;

        // Download severity
        public static readonly Int32 QSEVERITY_MEDIUM = 2;
        public static readonly Int32 QSEVERITY_IMPORTANT = 1;
        public static readonly Int32 QSEVERITY_CRITICAL = 0;

        // Multiple selection action
        public static readonly Int32 QSEL_STATUS_RESTORE = 1;
        public static readonly Int32 QSEL_STATUS_RETRY = 2;
        public static readonly Int32 QSEL_STATUS_CANCEL = 0;

        // Download information fields
        public static readonly Int32 QFIELD_BID = 0;
        /// <summary>
        /// ColumnToQField maps list view columns onto these codes; Status and the codes after URL
        /// have no column there.
        /// </summary>
        public static readonly Int32 QFIELD_Severity = 1;
        public static readonly Int32 QFIELD_Priority = 2;
        public static readonly Int32 QFIELD_Status = 3;
        public static readonly Int32 QFIELD_Progress = 4;
        public static readonly Int32 QFIELD_Title = 5;
        public static readonly Int32 QFIELD_QNumber = 6;
        public static readonly Int32 QFIELD_DatePosted = 7;
        public static readonly Int32 QFIELD_URL = 8;
        public static readonly Int32 QFIELD_FileName = 9;
        public static readonly Int32 QFIELD_FileSize = 10;
        public static readonly Int32 QFIELD_FileDigest = 11;
        public static readonly Int32 QFIELD_CompletedTimestamp = 12;
        public static readonly Int32 QFIELD_UrlInfo = 13;
        /// <summary>
        /// IIND codes follow a different order from the QSTATUS codes, so a status must go through
        /// StatusConstantToIIND rather than being used directly; ASCENDING and DESCENDING have no
        /// status counterpart.
        /// </summary>
        public static readonly Int32 IIND_DOWLOADING = 0;
        public static readonly Int32 IIND_DOWLOADED = 1;
        public static readonly Int32 IIND_PENDING = 2;
        public static readonly Int32 IIND_PAUSED = 3;
        public static readonly Int32 IIND_CANCELLED = 4;
        public static readonly Int32 IIND_FAILED = 5;
        public static readonly Int32 IIND_ASCENDING = 6;
        public static readonly Int32 IIND_DESCENDING = 7;

        // Pipe Actions definition
        public static readonly Int32 PADF_ADD_PAUSED = 0x1;
        /// <summary>
        /// Each PADF value is a distinct bit, so several can be combined with bitwise OR and tested
        /// with AND.
        /// </summary>
        public static readonly Int32 PADF_PRIORITY_CHANGE = 0x2;
        public static readonly Int32 PADF_CANCEL_ISSUED = 0x4;
        public static readonly Int32 PADF_PAUSE_ISSUED = 0x8;
        public static readonly Int32 PADF_SERVICE_STOPPED = 0x80;
        public static readonly Int32 PADF_ADD_LOCK = 0x40;

        // Common operations with download tasks in list view
        public static readonly Int32 COMMONTASK_PAUSE = 0;
        public static readonly Int32 COMMONTASK_RESUME = 1;

        public static readonly Int32 ACTION_CANCEL = 0;
        public static readonly Int32 ACTION_RESTORE = 1;
        public static readonly Int32 ACTION_RETRY = 1;

        /// <summary>
        /// This is a string.Format template: {0} fills both the module name and the caller
        /// attribute, and {1} fills the target module, while method, run_in_background and
        /// broadcast are fixed text; any literal braces added here would need doubling.
        /// </summary>
        public static readonly string MOD_COMM_XML = "<module name=\"{0}\" ID=\"1\"><call caller=\"{0}\" module=\"{1}\" run_in_background=\"0\" method=\"Select\" broadcast=\"0\"></call></module>";

        public static readonly string MODULE_NAME = "OperationsDownloads";
        public static readonly string MODULE_ID = "idOperationsDownloads";

        public static string PriorityConstantToString(Int32 nPriority)
        {
            string strConst;

            // Compares against the constants in turn; any unknown code yields an empty string
            // instead of throwing.
            if (nPriority == QPRIORITY_HIGH)
                strConst = Properties.Resources.IDS_QPRIORITY_HIGH;
            else if (nPriority == QPRIORITY_NORMAL)
                strConst = Properties.Resources.IDS_QPRIORITY_NORMAL;
            else if (nPriority == QPRIORITY_LOW)
                strConst = Properties.Resources.IDS_QPRIORITY_LOW;
            else
                strConst = "";

            return strConst;
        }

        public static string SeverityConstantToString(Int32 nSeverity)
        {
            string strConst;

            if (nSeverity == QSEVERITY_CRITICAL)
                strConst = Properties.Resources.IDS_QSEVERITY_CRITICAL;
            else if (nSeverity == QSEVERITY_IMPORTANT)
                strConst = Properties.Resources.IDS_QSEVERITY_IMPORTANT;
            else if (nSeverity == QSEVERITY_MEDIUM)
                strConst = Properties.Resources.IDS_QSEVERITY_MEDIUM;
            else
                strConst = "";

            return strConst;
        }

        /// <summary>
        /// Inverse of SeverityConstantToString that matches the exact localized text; an unmatched
        /// or null string returns 0, which is the same value as QSEVERITY_CRITICAL.
        /// </summary>
        public static int SeverityStringToConstant(string strSeverity)
        {
            int nConst;

            if (strSeverity == Properties.Resources.IDS_QSEVERITY_CRITICAL)
                nConst = Commons.QSEVERITY_CRITICAL;
            else if (strSeverity == Properties.Resources.IDS_QSEVERITY_IMPORTANT)
                nConst = Commons.QSEVERITY_IMPORTANT;
            else if (strSeverity == Properties.Resources.IDS_QSEVERITY_MEDIUM)
                nConst = Commons.QSEVERITY_MEDIUM;
            else
                nConst = 0;

            return nConst;
        }

        /// <summary>
        /// Matches the exact localized priority text; an unmatched or null string returns 0, the
        /// same value as QPRIORITY_HIGH.
        /// </summary>
        public static int PriorityStringToConstant(string strPriority)
        {
            int nConst;

            if (strPriority == Properties.Resources.IDS_QPRIORITY_HIGH)
                nConst = Commons.QPRIORITY_HIGH;
            else if (strPriority == Properties.Resources.IDS_QPRIORITY_NORMAL)
                nConst = Commons.QPRIORITY_NORMAL;
            else if (strPriority == Properties.Resources.IDS_QPRIORITY_LOW)
                nConst = Commons.QPRIORITY_LOW;
            else
                nConst = 0;

            return nConst;
        }

        public static string StatusConstantToString(Int32 nStatus)
        {
            string strStatus;

            if (nStatus == QSTATUS_DOWNLOADING)
                strStatus = Properties.Resources.IDS_QSTATUS_DOWNLOADING;
            else if (nStatus == QSTATUS_DOWNLOADED)
                strStatus = Properties.Resources.IDS_QSTATUS_DOWNLOADED;
            else if (nStatus == QSTATUS_PENDING)
                strStatus = Properties.Resources.IDS_QSTATUS_PENDING;
            else if (nStatus == QSTATUS_PAUSED)
                strStatus = Properties.Resources.IDS_QSTATUS_PAUSED;
            else if (nStatus == QSTATUS_CANCEL)
                strStatus = Properties.Resources.IDS_QSTATUS_CANCELLED;
            else if (nStatus == QSTATUS_FAILED)
                strStatus = Properties.Resources.IDS_QSTATUS_FAILED;
            else
                strStatus = "";

            return strStatus;
        }

        /// <summary>
        /// Codes outside the six QSTATUS values return -1.
        /// </summary>
        public static Int32 StatusConstantToIIND(Int32 nStatus)
        {
            Int32 nIIND;

            if (nStatus == QSTATUS_DOWNLOADING)
                nIIND = Commons.IIND_DOWLOADING;
            else if (nStatus == QSTATUS_DOWNLOADED)
                nIIND = Commons.IIND_DOWLOADED;
            else if (nStatus == QSTATUS_PENDING)
                nIIND = Commons.IIND_PENDING;
            else if (nStatus == QSTATUS_PAUSED)
                nIIND = Commons.IIND_PAUSED;
            else if (nStatus == QSTATUS_CANCEL)
                nIIND = Commons.IIND_CANCELLED;
            else if (nStatus == QSTATUS_FAILED)
                nIIND = Commons.IIND_FAILED;
            else
                nIIND = -1;

            return nIIND;
        }

        public static Int32 ColumnToQField(Int32 nColumn)
        {
            Int32 nField;

            // Column 1 is priority and column 2 is severity, the reverse of their QFIELD
            // numbering; any other column returns -1.
            switch (nColumn)
            {
                case 0:
                    nField = Commons.QFIELD_BID;
                    break;
                case 1:
                    nField = Commons.QFIELD_Priority;
                    break;
                case 2:
                    nField = Commons.QFIELD_Severity;
                    break;
                case 3:
                    nField = Commons.QFIELD_Progress;
                    break;
                case 4:
                    nField = Commons.QFIELD_Title;
                    break;
                case 5:
                    nField = Commons.QFIELD_QNumber;
                    break;
                case 6:
                    nField = Commons.QFIELD_DatePosted;
                    break;
                case 7:
                    nField = Commons.QFIELD_URL;
                    break;
                default:
                    nField = -1;
                    break;
            }

            return nField;
        }

        public static string GetProgressString(Int32 nProgress, Int32 nSize)
        {
            string strProgressSource = Properties.Resources.IDS_PROGRESS_STRING;
            // The size is converted to KB before the percentage is applied, all in integer
            // division: for nProgress 50 and nSize 2048000, the size gives 2000 KB, the done part
            // gives 2000 * 50 / 100 = 1000, and the template receives 50, 1000 and 2000.
            string strRes = string.Format(strProgressSource, nProgress, nSize / 1024 * nProgress / 100, nSize / 1024);
            return strRes;
        }

        public static string GetUpdateTypeString(Int32 type)
        {
            string typeText = "";
            // Type 9 selects the service pack text; every other value, including unknown ones, is
            // shown as a patch.
            if (type == 9)
                typeText = Properties.Resources.IDS_ServicePack;
            else
                typeText = Properties.Resources.IDS_Patch;

            return typeText;
        }

        public static string LocalizeBIDString(string bid)
        {
            string locBid = bid;
            // Uses ordinal string equality, so only an exact match of the literal is replaced by
            // its localized text; every other bid is returned unchanged.
            if (bid == BID_NA) 
                locBid = Properties.Resources.IDS_BID_NA;
            return locBid;
        }
    }

	 /// <summary>
	 /// Struct fields marshal sequentially, so the order and types of these fields define the byte
	 /// layout; reordering or retyping them changes what the marshalled buffer contains.
	 /// </summary>
	 public struct TDownloadsPipeBuffer
    {
        public Int32 nIsNew;
        public Int32 nStatus;
        public Int32 nPriority;
        public Int32 nProgress;
        public Int32 result_dwResult;
        /// <summary>
        /// The digest occupies a fixed 1024-byte region inline in the structure rather than a
        /// pointer to separate memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] strFileDigest;
    }
}
