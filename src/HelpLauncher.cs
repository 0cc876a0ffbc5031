/*
 * Opens a help topic for a control. It asks the help topic table for a file and a topic by ID,
 * then shows the topic through the HTML Help API and maximizes the returned window, or hands the
 * topic to Process.Start when the file is the word http.
 */
using System;
using CRMIMODULELib;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using GFILoggingUtils;

namespace Utils
{
    class HelpLauncher
    {

        /// <summary>
        /// HH_DISPLAY_TOPIC and SW_MAXIMIZE are the Win32 command values for showing a help topic
        /// and maximizing a window.
        /// </summary>
        private const int HH_DISPLAY_TOPIC = 0x0000;
        public const int SW_MAXIMIZE = 3;
        [DllImport("hhctrl.ocx",
            CharSet = CharSet.Auto,
            CallingConvention = CallingConvention.Winapi)]
        public static extern int HtmlHelp(IntPtr hwndCaller,
            [MarshalAs(UnmanagedType.LPTStr)] string pszFile,
            int uCommand,
            int dwData);

        /// <summary>
        /// This overload passes the topic as a string when a topic name is present; the int
        /// overload is called with 0 to open the file's default topic.
        /// </summary>
        [DllImport("hhctrl.ocx",
            CharSet = CharSet.Auto,
            CallingConvention = CallingConvention.Winapi)]
        public static extern int HtmlHelp(IntPtr hwndCaller,
            [MarshalAs(UnmanagedType.LPTStr)] string pszFile,
            int uCommand,
            string dwData);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static void Launch(Control parent, string helpTopicID)
        {
            try
            {
                string strFile = "";
                string strTopic = "";
                HelpTopicsClass helpTopics = new HelpTopicsClass();
                helpTopics.GetTopicProperties(helpTopicID, out strFile, out strTopic);

                // A null or blank file returns without showing anything; a null topic also returns
                // silently, even when the file is set.
                if (strFile != null)
                {
                    strFile = strFile.Trim();
                    if (strFile != "")
                    {
                        if (strTopic != null)
                        {
                            int nRetsult = 0;
                            strTopic = strTopic.Trim();
                            if (strTopic != "")
                            {
                                // Compare returns 0 only when the file equals "http" ignoring
                                // case; the topic is then opened through the shell, and nRetsult
                                // stays 0, so nothing is maximized.
                                if (String.Compare("http", strFile, true) != 0)
                                {
                                    nRetsult = HtmlHelp(parent.Handle, strFile, HH_DISPLAY_TOPIC, strTopic);
                                }
                                else
                                    Process.Start(strTopic);
                            }
                            else
                                nRetsult = HtmlHelp(parent.Handle, strFile, HH_DISPLAY_TOPIC, 0);

                            // HtmlHelp returns the help window handle, or zero on failure, so only
                            // a positive result is maximized.
                            if (nRetsult > 0)
                                ShowWindow((IntPtr)nRetsult, SW_MAXIMIZE);
                        }
                    }
                }
            }

            catch (Exception exp)
            {
                // Any failure, including one from the topic lookup or from Process.Start, is
                // logged and swallowed, so the caller continues normally.
                GFILog.LogError("Error {0}.", exp.Message);
            }
        }
    }
}
