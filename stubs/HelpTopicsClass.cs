// Stand-in for HelpTopicsClass of CRMIMODULELib, the console host's COM type library, which no registry serves.
// It looks help topic IDs up in HelpTopics.txt, copied beside the assemblies: one topic a line,
// ID, help file and topic separated by tabs. The help file "http" marks a web page whose topic is its URL.
using System;
using System.IO;

namespace CRMIMODULELib
{
    /// <summary>
    /// Maps a help topic ID to its help file and topic
    /// </summary>
    public class HelpTopicsClass
    {
        private const string TOPICS_FILE = "HelpTopics.txt";

        public void GetTopicProperties(string helpTopicID, out string strFile, out string strTopic)
        {
            strFile = null;
            strTopic = null;

            string strTable = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TOPICS_FILE);
            foreach (string strLine in File.ReadAllLines(strTable))
            {
                string[] arrFields = strLine.Split('\t');
                if (arrFields.Length == 3 && arrFields[0] == helpTopicID)
                {
                    strFile = arrFields[1];
                    strTopic = arrFields[2];
                    return;
                }
            }
        }
    }
}
