/*
 * Opens help for numbered topics. A redirect XML file in the HTML help folder maps topic ids to
 * article links; it is read once, on first use, into a dictionary keyed by each entry's
 * ResolvedId. OpenTopic looks up the link and passes it to OpenHelpEx. If the help file named by
 * InfoManager exists beside the executable, OpenHelpEx shows it through Help.ShowHelp. Otherwise
 * it opens the matching HTML page with Process.Start. Failures while loading the map or starting
 * the page are swallowed, so a help request never throws from those steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Xml;
using System.Windows.Forms;

namespace BelveNex.Utilities.v11
{
    public static class HelpManager
    {

        #region Properties
        private static Dictionary<string, HelpEntry> m_HelpEntries;
        /// <summary>
        /// LoadHelpXML returns an empty dictionary when loading fails. That result is still cached
        /// as non-null, so the map file is not read again for the rest of the process.
        /// </summary>
        private static Dictionary<string,HelpEntry> HelpEntries
        {
            get
            {
                if (m_HelpEntries == null)
                {
                    m_HelpEntries = LoadHelpXML();
                }
                return HelpManager.m_HelpEntries;
            }
        }
        #endregion

        #region Constants
        /// <summary>
        /// A relative article path inside the help content, returned unchanged by
        /// GetExpressionBuilderHelpURL.
        /// </summary>
        private const string EXPRESSIONBUILDER_HELP_PATH = "Advanced/Using_Expression_Builder.htm";
        #endregion

        /// <summary>
        /// Returns the Help Url for the Expression Builder.
        /// </summary>
        /// <returns></returns>
        public static string GetExpressionBuilderHelpURL()
        {
            return EXPRESSIONBUILDER_HELP_PATH;
        }

        /// <summary>
        /// This method will open the help to the specified topic.
        /// </summary>
        /// <param name="ArticlePath">A path to the article to open.</param>
        private static void OpenHelpEx(String ArticlePath)
        {
            String exePath = InfoManager.GetExePath();
            String helpPath = Path.Combine(exePath, InfoManagerConstants.HTML_HELP_FOLDER_NAME);
            String newHelpPath = Path.Combine(exePath, InfoManager.GetHelpFileName());

            //Check for file.
            if (File.Exists(newHelpPath))
            {
                // A null, empty or whitespace article shows the table of contents instead of a
                // topic.
                if (!string.IsNullOrWhiteSpace(ArticlePath))
                {
                    Help.ShowHelp(null, newHelpPath, HelpNavigator.Topic, ArticlePath);
                }
                else
                {
                    Help.ShowHelp(null, newHelpPath, HelpNavigator.TableOfContents);
                }
            }
            else
            {
                //Open default help.
                try
                {
                    // The fallback opens the welcome page, or the article under the content
                    // folder, with the shell's default handler. Any failure, such as a missing
                    // file, is ignored.
                    String path = Path.Combine(helpPath, InfoManagerConstants.HTML_HELP_WELCOME_PAGE);
                    if (!string.IsNullOrWhiteSpace(ArticlePath))
                    {
                        path = Path.Combine(helpPath, InfoManagerConstants.HTML_HELP_CONTENT_FOLDER, ArticlePath);
                    }
                    Process.Start(path);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// This method opens the help documentation and displays the topic requested.
        /// </summary>
        /// <param name="HelpId">An int representing the help topic to open.  This int must be a key in the Help Hashtable.</param>
        public static void OpenTopic(int HelpId)
        {
            String link = String.Empty;
            // An id of zero or less, or one absent from the map, leaves the link empty, which
            // opens the contents or the welcome page. For example, HelpId 42 is looked up under
            // the key "42".
            if (HelpId > 0)
            {
                String key = HelpId.ToString();
                if (HelpEntries.ContainsKey(key))
                {
                    link = HelpEntries[key].Link;
                }
            }
            OpenHelpEx(link);
        }

        public static void OpenTopic(HelpTopics helpTopic)
        {
            // The enum value is used as the numeric topic id, so its members must match the map's
            // ids.
            OpenTopic((int)helpTopic);
        }

        private static Dictionary<String, HelpEntry> LoadHelpXML()
        {
            Dictionary<String, HelpEntry> retVal = new Dictionary<string, HelpEntry>();
            XmlDocument aliasDoc = new XmlDocument();
            try
            {
                aliasDoc.Load(Path.Combine(InfoManager.GetExePath(), InfoManagerConstants.HTML_HELP_FOLDER_NAME, InfoManagerConstants.HTML_HELP_FOLDER_REDIRECT, InfoManagerConstants.REDIRECT_HELP_FILE_NAME));
                XmlNodeList nodes = aliasDoc.GetElementsByTagName("Map");
                foreach (XmlNode node in nodes)
                {
                    HelpEntry entry = new HelpEntry(node);
                    // The first Map element for an id wins, and ids beginning with "-" are
                    // skipped, so negative ids never enter the map.
                    if (!retVal.ContainsKey(entry.ResolvedId) && !entry.ResolvedId.StartsWith("-"))
                    {
                        retVal.Add(entry.ResolvedId, entry);
                    }
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }


    }

    internal class HelpEntry
    {
        /// <summary>
        /// Attribute names are matched without regard to case. An attribute that is missing leaves
        /// its property null, and a repeated attribute keeps the last value.
        /// </summary>
        public HelpEntry(XmlNode mapNode)
        {
            foreach (XmlAttribute attr in mapNode.Attributes)
            {
                if (attr.Name.ToLower() == "name")
                {
                    this.Name = attr.Value;
                }
                else if (attr.Name.ToLower() == "link")
                {
                    this.Link = attr.Value;
                }
                else if (attr.Name.ToLower() == "resolvedid")
                {
                    this.ResolvedId = attr.Value;
                }
            }
        }

        public String Name { get; private set; }
        public String Link { get; private set; }
        public String ResolvedId { get; private set; }
    }
}
