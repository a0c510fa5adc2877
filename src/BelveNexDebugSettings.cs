/*
 * Builds debug options for six components from an XML file kept beside the executing assembly. The
 * constructor first gives each component default options (all flags off, empty file name) and
 * works out the debug output folder. If the settings file exists, it loads the file into the doc
 * field and replaces each component's options with those read from the element of the same name
 * under the root. When a component's element gives no file name, it falls back to that component's
 * default log in the output folder. BelveNexDebuggingOptions turns each element's text into flags
 * and a file name.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// The fixed Guid and the AutoDual class interface give COM clients a stable identity for this
    /// class and its members.
    /// </summary>
    [Guid("32E7DCA1-C858-4F6C-A5AB-B5A289062671"),
    ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class BelveNexDebugSettings
    {
        public BelveNexDebugSettings()
        {
            // Defaults are set first so every property is non-null even when the file is missing
            // or cannot be read.
            this.VariableEngine = new BelveNexDebuggingOptions();
            this.TaskService = new BelveNexDebuggingOptions();
            this.EventMonitor = new BelveNexDebuggingOptions();
            this.TaskExecution = new BelveNexDebuggingOptions();
            this.TaskLogon = new BelveNexDebuggingOptions();
            this.TaskHost = new BelveNexDebuggingOptions();
            // The folder ends with the Debug\ subfolder and its trailing backslash, so a log file
            // name can be appended directly, as in X\Debug\ + TaskLogonDebug.log.
            String DE_DebugFilePath = DefaultDebugFilePath = this.GetDebugFilePath();
            String DE_filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + DEBUG_SETTINGS_FILENAME;
            if(File.Exists(DE_filePath))
            {
                Debug.WriteLine("Using debug settings file at " + DE_filePath);
                try
                {
                    // PopulateSettingsFromNode reads from the doc field, so the document must be
                    // loaded before those calls.
                    doc = new XmlDocument();
                    doc.Load(DE_filePath);
                    this.VariableEngine = PopulateSettingsFromNode("VariableEngine", DE_DebugFilePath + DEBUG_VARIABLENGINE_DEFAULT_FILENAME );
                    this.TaskService = PopulateSettingsFromNode("TaskService", DE_DebugFilePath + DEBUG_TASKSERVICE_DEFAULT_FILENAME);
                    this.EventMonitor = PopulateSettingsFromNode("EventMonitor", DE_DebugFilePath + DEBUG_EVENTMONITOR_DEFAULT_FILENAME);
                    this.TaskExecution = PopulateSettingsFromNode("TaskExecution", DE_DebugFilePath + DEBUG_TASKEXECUTION_DEFAULT_FILENAME);
                    this.TaskLogon = PopulateSettingsFromNode("TaskLogon", DE_DebugFilePath + DEBUG_TASKLOGON_DEFAULT_FILENAME);
                    // The TaskHost element falls back to TaskHost.log rather than a name ending in
                    // Debug.log.
                    this.TaskHost = PopulateSettingsFromNode("TaskHost", DE_DebugFilePath + DEBUG_INTERPRETER_DEFAULT_FILENAME);

                }
                catch (Exception e)
                {
                    // If loading or reading fails partway, components already read keep their file
                    // values and the rest keep their defaults; the constructor never rethrows.
                    Debug.WriteLine("Debug settings file could not be loaded: " + e.Message);
                }
            }
           
        }

        /// <summary>
        /// The debug output folder, as GetDebugFilePath gave it when these settings were made.
        /// </summary>
        public readonly String DefaultDebugFilePath;

        private readonly String DEBUG_SETTINGS_FILENAME = "BelveNex_DebugSettings.xml";
        private readonly String DEBUG_VARIABLENGINE_DEFAULT_FILENAME = "VariableEngineDebug.log";
        private readonly String DEBUG_TASKSERVICE_DEFAULT_FILENAME = "TaskServiceDebug.log";
        private readonly String DEBUG_EVENTMONITOR_DEFAULT_FILENAME = "EventMonitorDebug.log";
        private readonly String DEBUG_TASKEXECUTION_DEFAULT_FILENAME = "TaskExecutionDebug.log";
        private readonly String DEBUG_TASKLOGON_DEFAULT_FILENAME = "TaskLogonDebug.log";
        private readonly String DEBUG_INTERPRETER_DEFAULT_FILENAME = "TaskHost.log";

        private readonly String DEBUG_FILE_OUTPUT_SUBFOLDER = "Debug\\";

        /// <summary>
        /// Picks a base folder from the InfoManager flags: the BPA app data folder when BPA and its
        /// server are installed, the agent folder for BPA without the server, and the BelveNex app
        /// data folder otherwise. Each result ends in "\Debug\".
        /// </summary>
        public String GetDebugFilePath()
        {
            if (InfoManager.IsBPA)
            {
                if (InfoManager.IsBPAServerInstalled) return InfoManager.GetBPAAppDataPath() + "\\" + DEBUG_FILE_OUTPUT_SUBFOLDER;
                else return InfoManager.GetAgentPath() + "\\" + DEBUG_FILE_OUTPUT_SUBFOLDER;
            }
            else return InfoManager.GetBelveNexAppDataPath() + "\\" + DEBUG_FILE_OUTPUT_SUBFOLDER;
        }

        /// <summary>
        /// Stays null unless the constructor finds the settings file; only PopulateSettingsFromNode
        /// reads it.
        /// </summary>
        XmlDocument doc = null;

        /// <summary>
        /// An absent element returns plain defaults, so that component keeps an empty file name and
        /// is not given DefaultDebugFile. A present element whose file name is null or empty gets
        /// DefaultDebugFile.
        /// </summary>
        private BelveNexDebuggingOptions PopulateSettingsFromNode(String NodeName, String DefaultDebugFile)
        {
            BelveNexDebuggingOptions adbo = new BelveNexDebuggingOptions();
            XmlNode settingsNode = doc.SelectSingleNode("/BelveNexDebugSettings/" + NodeName);
            if (settingsNode != null)
            {
                adbo = new BelveNexDebuggingOptions(settingsNode);
                if (String.IsNullOrEmpty(adbo.OutputDebugFilename))
                {
                    adbo.OutputDebugFilename = DefaultDebugFile;
                }
            }
            return adbo;
        }

        public BelveNexDebuggingOptions VariableEngine { get; private set; }

        public BelveNexDebuggingOptions TaskService { get; private set; }

        public BelveNexDebuggingOptions EventMonitor { get; private set; }

        public BelveNexDebuggingOptions TaskExecution { get; private set; }

        public BelveNexDebuggingOptions TaskLogon { get; private set; }

        public BelveNexDebuggingOptions TaskHost { get; private set; }
    }

    [Guid("08A6CA10-7CE5-4F6D-AE09-08D7E1000346"),
    ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
    public class BelveNexDebuggingOptions
    {
        internal BelveNexDebuggingOptions()
        {
            Initialize();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not call Initialize.
        /// OutputDebugFilename stays null when there is no DebugFileFileName element, and every
        /// property keeps its type default when FromNode is null.
        /// </summary>
        internal BelveNexDebuggingOptions(XmlNode FromNode)
        {
            if (FromNode != null)
            {
                this.Enabled = NodeValueAsBool(FromNode, "Enabled", false);
                this.OutputToDebugConsole = NodeValueAsBool(FromNode, "ToDebugConsole", false);
                this.OutputToDebugFile = NodeValueAsBool(FromNode, "ToDebugFile",false);
                XmlNode fnode = FromNode.SelectSingleNode("DebugFileFileName");
                if (fnode != null) this.OutputDebugFilename = fnode.InnerText;
            }
        }

        private void Initialize()
        {
            this.Enabled = false;
            this.OutputToDebugConsole=false;
            this.OutputToDebugFile = false;
            this.OutputDebugFilename = String.Empty;
        }

        /// <summary>
        /// The XPath is relative to RootNode. The text is lower-cased and compared exactly, so
        /// "True" gives true, while "yes", "1" or text with surrounding spaces gives DefaultValue.
        /// An absent or empty node also gives DefaultValue.
        /// </summary>
        private bool NodeValueAsBool(XmlNode RootNode, string XPath, bool DefaultValue)
        {
            bool retVal = DefaultValue;
            if (RootNode != null)
            {
                XmlNode settingNode = RootNode.SelectSingleNode(XPath);
                if (settingNode != null)
                {
                    if (!String.IsNullOrEmpty(settingNode.InnerText))
                    {
                        String settingVal = settingNode.InnerText.ToLower();
                        if (settingVal == "false") retVal = false;
                        else if (settingVal == "true") retVal = true;
                    }
                }
            }
            return retVal;
        }

        public bool Enabled { get; set; }

        public bool OutputToDebugConsole { get; set; }

        public bool OutputToDebugFile { get; set; }

        public String OutputDebugFilename { get; set; }
    }
}
