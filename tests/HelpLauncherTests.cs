using System;
using System.IO;
using System.Windows.Forms;
using Utils;
using Xunit;

namespace OperationsDownloads.Tests
{
    /// <summary>
    /// Tests of the help job, through the hhctrl.ocx stand-in that records its calls in HHCTRL_LOG
    /// </summary>
    public class HelpLauncherTests
    {
        [Fact]
        public void LaunchOpensTheTableTopicAndNothingForAnUnknownID()
        {
            string strLog = Path.GetTempFileName();
            StringWriter errors = new StringWriter();
            TextWriter oldError = Console.Error;
            Environment.SetEnvironmentVariable("HHCTRL_LOG", strLog);
            try
            {
                using (Form form = new Form())
                {
                    HelpLauncher.Launch(form, Properties.Resources.IDS_HelpTopicID_0);
                    // only now: Mono's X11 driver may print its own warnings on standard error as it starts
                    Console.SetError(errors);
                    // An unknown ID must neither reach HtmlHelp nor write an error; the asserts
                    // below check both.
                    HelpLauncher.Launch(form, "NoSuchTopic");
                }
                Assert.Equal(new[] { "HtmlHelp file=OperationsDownloads.chm command=0 topic=Operations/Downloads.htm" },
                    File.ReadAllLines(strLog));
                Assert.Equal("", errors.ToString());
            }
            finally
            {
                // Restored in finally so a failed assert does not leave later tests writing into
                // the StringWriter or logging to a deleted file.
                Console.SetError(oldError);
                Environment.SetEnvironmentVariable("HHCTRL_LOG", null);
                File.Delete(strLog);
            }
        }
    }
}
