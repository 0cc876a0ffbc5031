// Stand-in for GFILog of GFILoggingUtils, the console host's logging library, which no registry serves.
// It writes each message as one line to standard error.
using System;

namespace GFILoggingUtils
{
    /// <summary>
    /// Logs the module's errors
    /// </summary>
    public class GFILog
    {
        public static void LogError(string format, params object[] args)
        {
            Console.Error.WriteLine(format, args);
        }
    }
}
