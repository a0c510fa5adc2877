#region Using Statements

using System.Windows;

using System.Security.Cryptography;

#endregion Using Statements

namespace BelveNex.Utilities.v11
{
    public abstract class InfoManagerConstants
    {
        /// <summary>Constant field, contains current year.</summary>
        public const string CURRENT_YEAR = "2023";

        /// <summary>Constant field, contains the Belvenex version</summary>
        public const string BELVENEX_VERSION_STRING = "22.1.0.64";

        /// <summary>Constant field, contains the Belvenex version</summary>
        public const int BELVENEX_VERSION_NUMBER = 22010064;

        /// <summary>Constant field, contains the Belvenex build number</summary>
        public const int BELVENEX_BUILD_NUMBER = 12200;

        /// <summary>Constant field, contains the Belvenex release date</summary>
        public const int BELVENEX_RELEASE_DATE = 11023;

        /// <summary>Constant field, contains the Belvenex Task Service target version number (for taskservice compatibility reasons)</summary>
        public const string BELVENEX_TASKSERVICE_VERSION_NUMBER = "22000";

        /// <summary>Constant field, contains company name.</summary>
        public const string COMPANY_NAME = "Belvenex";

        /// <summary>Constant field, contains product name for enterprise editions.</summary>
        public const string PRODUCT_NAME_BPA = "Belvenex Enterprise 2022";

        /// <summary>Constant field, contains product name for professional edition.</summary>
        public const string PRODUCT_NAME_BELVENEX = "Belvenex 2022";

        /// <summary>Constant field, contains product name for tasks agent.</summary>
        public const string PRODUCT_NAME_BPAEM = "Belvenex Enterprise 2022 Agent";

        /// <summary>Constant field, contains Belvenex service name.</summary>
        public const string SERVICE_NAME_BELVENEX = "Belvenex2022";

        /// <summary>Constant field, contains Belvenex service name.</summary>
        public const string SERVICE_NAME_BPAAGENT = "AMAgent2022";

        /// <summary>Constant field, contains Belvenex Desktop API service name.</summary>
        public const string SERVICE_NAME_AM_DESKTOP_API = "Belvenex";

        /// <summary>Constant field, contains AM11 Agent service installer package name (64-bit).</summary>
        public const string AGENT_MSI64 = "Belvenex Agent 2022 (64-bit).msi";

        /// <summary>Constant field, contains AM11 Agent service installer package name (32-bit).</summary>
        public const string AGENT_MSI32 = "Belvenex Agent 2022 (32-bit).msi";

        /// <summary>Constant field, contains help folder name.</summary>
        public const string HTML_HELP_FOLDER_NAME = "Help";
        /// <summary>Constant field, contains help folder redirect name.</summary>
        public const string HTML_HELP_FOLDER_REDIRECT = "Data";
        /// <summary>Constant field, contains welcome page name.</summary>
        public const string HTML_HELP_WELCOME_PAGE = "Default.htm";
        /// <summary>Constant field, contains help contents folder name</summary>
        public const string HTML_HELP_CONTENT_FOLDER = "Content";

        /// <summary>Constant field, denotes the beginning of a credential variable (is followed by the credential guid)</summary>
        public const string CredentialMarker = "AMCredential:";

        /// <summary>Constant field, denotes the api base path for the Credential Broker</summary>
        public const string CREDENTIAL_BROKER_API_BASEPATH = "CredentialBroker";

        /// <summary>Constant field, contains Credential Broker API eventlog</summary>
        public const string CREDENTIAL_BROKER_API_EVENTLOG = "CredentialBroker";
        

        /// <summary>Constant field, contains port number to host task server list.</summary>
        protected const int TASK_SERVER_PORT = 7100;

        /// <summary>Constant field, contains port number to host task server service.</summary>
        protected const int TASK_SERVICE_PORT = 7000;

        /// <summary>Constant field, contains port number to host Credential Broker API service.</summary>
        public const short CREDENTIAL_BROKER_API_PORT = 9720;

        /// <summary>Constant field, contains port number to host http listener for bpas execution server.</summary>
        public const int BPA_EXECUTIONSERVER_TCPPORT = 9700;

        /// <summary>Constant field, contains port number to host http listener for bpas execution object model and bpaw watcher.</summary>
        public const int BPA_EXECUTIONSERVER_HTTPPORT = 9702;

        /// <summary>Constant field, contains port number to host http listener for bpas management object model.</summary>
        public const int BPA_MANAGEMENTSERVER_TCPPORT = 9701;

        /// <summary>Constant field, contains port number to host http listener for bpas management object model and bpaw watcher.</summary>
        public const int BPA_MANAGEMENTSERVER_HTTPPORT = 9703;

        /// <summary>Constant field, contains port number to host listener for bpa communication bridge.</summary>
        public const int BPA_COMMUNICATIONBRIDGE_TCPPORT = 9710;

        /// <summary>Constant field, contains port number to host http listener for bpa com bridge.</summary>
        public const int BPA_COMMUNICATIONBRIDGE_HTTPPORT = 9711;

        /// <summary>Constant field, contains port number to host http listener for bpaserver API.</summary>
        public const int BPA_MANAGEMENTSERVER_API_HTTPPORT = 9708;

        /// <summary>Constant field, contains port number to host Belvenex desktop API service.</summary>
        public const short BELVENEX_DESKTOP_API_PORT = 11012;

        /// <summary>Constant field, contains port number to host http listener for sharepoint manager.</summary>
        public const int SHAREPOINT_LISTENER_TCPPORT = 9705;
        
        /// <summary>Constant field, contains port number to host http listener for bpa manager.</summary>
        public const int SHAREPOINT_BPA_LISTENER_TCPPORT = 9706;

        /// <summary>Constant field, contains root node guid for the repository.</summary>
        public const string REPOSITORY_ROOTNODE_GUID = "{B1114A8C-6429-49ca-85AA-B09711BBCAB6}";
        /// <summary>Constant field, contains root node guid for the workflow tree.</summary>
        public const string WORKFLOW_ROOTNODE_GUID = "{589D12C2-1282-4466-B7E3-FE547509AF31}";
        /// <summary>Constant field, contains root node guid for the task tree.</summary>
        public const string TASK_ROOTNODE_GUID = "{E893A7FD-2758-4315-9181-93F8728332E5}";
        /// <summary>Constant field, contains root node guid for the trigger tree.</summary>
        public const string TRIGGER_ROOTNODE_GUID = "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}";
        /// <summary>Constant field, contains root node guid for the users tree.</summary>
        public const string USERS_ROOTNODE_GUID = "{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}";
        /// <summary>Constant field, contains root node guid for the user groups tree.</summary>
        public const string USERSGROUPS_ROOTNODE_GUID = "{E6B6C664-3B87-43a1-AD19-4B60191B8F3C}";
        /// <summary>Constant field, contains root node guid for the agents tree.</summary>
        public const string AGENTS_ROOTNODE_GUID = "{A5B6AF52-5DAC-45a0-8B26-602E3E3BBC59}";
        /// <summary>Constant field, contains root node guid for the agent groups tree.</summary>
        public const string AGENTGROUPS_ROOTNODE_GUID = "{65B26C46-C286-45d8-88AE-2E16774F0DAB}";
        /// <summary>Constant field, contains root node guid for the process tree.</summary>
        public const string PROCESS_ROOTNODE_GUID = "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}";
        /// <summary>Constant field, contains root node guid for the processagent tree.</summary>
        public const string PROCESSAGENT_ROOTNODE_GUID = "{84334DCF-3643-4988-83CA-79019097AA7D}";

        /// <summary>Constant field, contains workflow sample root node guid.</summary>
        public const string WORKFLOW_SAMPLENODE_GUID = "{30A8069C-585F-41da-B7A1-4A5A053816FB}";
        /// <summary>Constant field, contains task sample root node guid.</summary>
        public const string TASK_SAMPLENODE_GUID = "{A3CE7F97-2B6F-4312-9F3B-226B698C5947}";
        /// <summary>Constant field, contains trigger sample root node guid.</summary>
        public const string TRIGGER_SAMPLENODE_GUID = "{005D7F6D-2FA3-4a07-95C4-87F9D7FBCA50}";
        /// <summary>Constant field, admin user guid.</summary>
        public const string ADMIN_USER_GUID = "{6AD627E8-373B-4104-81B7-9670A9D2F430}";
        /// <summary>Constant field, server GUID of the server management object model.</summary>
        public const string SERVER_GUID = "{F910794D-0969-409d-9096-BB9A5BF3D5FE}";
        /// <summary>Constant field, contains GUID for the management process meta workflow.</summary>
        public const string META_WORKFLOW_GUID = "{7A6D4D66-90FF-404D-807B-97C403F6198A}";
        /// <summary>Constant field, service user guid.</summary>
        public const string SERVICE_USER_GUID = "{D861132E-8459-4201-A487-7349CA0AAA80}";

        /// <summary>Constant field, contains GUID for the Triggering Agent.</summary>
        public const string TRIGGEREDAGENT_GUID = "{C1E0C335-CF54-42f0-AA90-BB2854E37E8A}";
        /// <summary>Constant field, contains GUID for the Conditions On Agent.</summary>
        public const string CONDITIONAGENT_GUID = "{2C046FDD-97A9-4a79-B34F-0C7A97E9CE69}";
        /// <summary>Constant field, contains GUID for the Previously Used Agent.</summary>
        public const string PREVIOUSAGENT_GUID = "{AC557F76-ABFF-4860-9ED4-259CC8758C76}";
        /// <summary>Constant field, contains GUID for the Default Execution Agent.</summary>
        public const string DEFAULTAGENT_GUID = "{CC3AD52F-C1DC-4d24-B6BE-32467159C86C}";
        /// <summary>Constant field, contains GUID for the Variable Execution Agent.</summary>
        public const string VARIABLEAGENT_GUID = "{EEF25965-316C-4a47-98F7-8D113F76333D}";

        /// <summary>Constant field, contains GUID for execution server.</summary>
        public const string EXECUTIONSERVER_GUID = "{1F35ABC9-8C3A-49C3-AA84-9BF5B9CE5862}";
        /// <summary>Constant field, contains GUID for management server.</summary>
        public const string MANAGEMENTSERVER_GUID = "{FE4BB4CE-0CF9-45E4-AA9C-8EE3FB9A4FB8}";
        /// <summary>Constant field, contains GUID for developer tools.</summary>
        public const string DEVTOOLS_GUID = "{9475D334-ED92-4F1D-B8FB-9C956FAAADCF}";

        /// <summary>Constant field, contains GUID for schedule trigger license</summary>
        public const string SCHEDULETRIGGER_LICENSE_GUID = "0B1406BC-1418-4BC6-B14F-A47972D0EB5F";
        /// <summary>Constant field, contains www alias for product version info</summary>
        public const string PRODUCT_VERSION_CHECK_URL = "http://update.vendor.example/Versions.xml";
        /// <summary>Constant field, contains link to BPA website begin path + go target</summary>
        public const string BPA_LINKTOWEBSITE_BEGIN_GOTARGET = "http://redirect.vendor.example/bpa.aspx?gotarget=";
        /// <summary>Constant field, contains link to Belvenex website begin path + go target</summary>
        public const string AM_LINKTOWEBSITE_BEGIN_GOTARGET = "http://redirect.vendor.example/belvenex.aspx?gotarget=";
        /// <summary>Constant field, contains link to default Belvenex website</summary>
        public const string AM_LINKTOREDIRECT = "http://redirect.vendor.example/belvenex.aspx";
        /// <summary>Constant field, contains product registration path</summary>
        public const string AM_LINKTOWEBSITE_TARGET_REGISTER = "register";
        /// <summary>Constant field, contains link to privacy info path</summary>
        public const string AM_LINKTOWEBSITE_TARGET_PRIVACY = "privacy";
        /// <summary>Constant field, contains link to retrieve password</summary>
        public const string AM_LINKTOWEBSITE_TARGET_PASSWORD = "password";
        /// <summary>Constant field, contains link to software EULA</summary>
        public const string AM_LINKTOWEBSITE_TARGET_EULA = "eula";
        /// <summary>Constant field, contains link to bpa website main page.</summary>
        public const string BPA_LINKTOWEBSITE_TARGET_MAINPAGE = "mainpage";
        /// <summary>Constant field, contains link to bpa website extend page path</summary>
        public const string BPA_LINKTOWEBSITE_TARGET_EXTEND = "extend";
        /// <summary>Constant field, contains link to bpa website place order page path</summary>
        public const string BPA_LINKTOWEBSITE_TARGET_ORDER = "order";
        /// <summary>Constant field, contains link to bpa website user accounts page path</summary>
        public const string BPA_LINKTOWEBSITE_TARGET_ACCOUNT = "account";
        /// <summary>Constant field, contains link to bpa website web based version of the urc</summary>
        public const string BPA_LINKTOWEBSITE_TARGET_URC = "urc";
        /// <summary>Constant field, contains link to bpa website product info page.</summary>
        public const string BPA_LINKTOWEBSITE_TARGET_PRODINFO = "productinfo";
        /// <summary>Constant field, contains link to bpa website nag order product page path.</summary>
        public const string BPA_LINKTOWEBSITE_TARGET_ORDER_NAG = "order";
        /// <summary>Constant field, contains link to bpa website welcome page path.</summary>
        public const string AM_LINKTOWEBSITE_TARGET_WELCOME = "welcome";
        /// <summary>Constant field, contains link to bpa website newsfeed page path.</summary>
        public const string AM_LINKTOWEBSITE_TARGET_NEWSFEED = "newsfeed";
        /// <summary>Public field, contains link to bpa website +version file path.</summary>
        public static string BPA_LINKTOWEBSITE_TARGET_UPDATES = "updates&amversion=" + InfoManagerConstants.BELVENEX_VERSION_NUMBER;

        /// <summary>Constant field, contains WindowWatcher cursor filename</summary>
        public const string WINDOWWATCHER_CURSOR_FILENAME = "ww.csr";
        /// <summary>Constant field, contains filename that holds levels and build number.</summary>
        public const string BUILDINFO_FILENAME = "buildinfo.inf";
        /// <summary>Constant field, contains ReadMe filename.</summary>
        public const string README_FILENAME = "Readme_BPA_English.rtf";
        /// <summary>Constant field, contains AMTA ReadMe filename.</summary>
        public const string AMTA_README_FILENAME = "Readme_AM_English.rtf";
        /// <summary>Constant field, contains global holidays data filename</summary>
        public const string HOLIDAYS_FILENAME = "Holidays.aho";
        /// <summary>Constant field, contains user holidays data filename</summary>
        public const string USER_HOLIDAYS_FILENAME = "Users.aho";
        /// <summary>Constant field, contains custom holidays data filename</summary>
        public const string CUSTOMHOLIDAYS_FILENAME = "Custom.aho";
        /// <summary>Constant field, contains tutorial filename.</summary>
        public const string TUTORIAL_FILENAME = "Tutorial.exe";
        /// <summary>Constant field, contains EULA filename.</summary>
        public const string EULA_FILENAME = "EULA_English.rtf";
        /// <summary>Constant field, contains EULA filename for AM professional</summary>
        public const string EULA_FILENAME_AM_PROFESSIONAL = "EULA_English.rtf";

        /// <summary>Constant field, contains the default user preferences path beneath the special specialfoler CommonApplicationData.</summary>
        protected const string DEFAULT_DESKTOPUSERPREFS_PATH = @"Belvenex\Belvenex Enterprise 2022\";
        /// <summary>Constant field, contains the default desktop Belvenex user preference file name.</summary>
        protected const string DEFAULT_AMADESKTOPUSERPREFS_NAME = "SMC Preferences.xml";
        /// <summary>Constant field, contains the default desktop WFD user preference file name.</summary>
        protected const string DEFAULT_WFDDESKTOPUSERPREFS_NAME = "WFD Preferences.xml";
        /// <summary>Constant field, contains the default desktop Belvenex reporting preferences file name.</summary>
        protected const string DEFAULT_SMCREPORTINGPREFS_NAME = "SMC Reporting Preferences.xml";
        /// <summary>Constant field, contains the default desktop BPA workflow designer cache file path beneath the special specialfoler CommonApplicationData.</summary>
        protected const string DEFAULT_WORKFLOWDESIGNER_CACHE_PATH = @"Belvenex\Belvenex Enterprise 2022\";


        /// <summary>Constant field, contains the application data folder path.</summary>
        public const string ProductFolderPath = @"Belvenex\Belvenex Enterprise 2022";
        /// <summary>Constant field, contains the belvenex application data folder path.</summary>
        public const string BelveNexFolderPath = @"Belvenex\Belvenex 2022";
        /// <summary>Constant field, contains the BPA application data folder path.</summary>
        public const string BPAFolderPath = @"Belvenex\Belvenex Enterprise 2022";
        /// <summary>Constant field, contains the Agent application data folder path.</summary>
        public const string AgentFolderPath = @"Belvenex\Belvenex Enterprise 2022 Agent";
        /// <summary>Constant field, contains licensing key.</summary>
        public const string LICENSING_PATH = @"Software\Belvenex\Belvenex Enterprise 2022\Licensing";

        /// <summary>Constant field, contains the default taskname for generic taskstarter files.</summary>
        public const string DEFAULT_TASKFOLDER = "Belvenex 2022 Tasks";
        /// <summary>Constant field, contains the name of the import utility executable.</summary>
        public const string IMPORT_UTIL_EXECUTABLE_NAME = "ImportUtil.exe";

        /// <summary>Constant field, contains the filename of the getting started web page.</summary>
        public const string WELCOME_PAGE = "index.html";
        /// <summary>Constant field, contains the webpage path for welcome page.</summary>
        public const string WELCOME_PAGE_PATH = "welcome";

        /// <summary>Constant field, kilobyte definition</summary>
        public const int KILOBYTE = 1024;
        /// <summary>Constant field, megabyte definition</summary>
        public const int MEGABYTE = 1048576;
        /// <summary>Constant field, gigabyte definition</summary>
        public const int GIGABYTE = 1073741824;

        /// <summary>Constant field, contains the BPA Execution Server service name.</summary>
        public const string BPA_EXECUTION_SERVICE_NAME = "Belvenex Enterprise 2022 Execution Server";
        /// <summary>Constant field, contains the BPA Management Server service name.</summary>
        public const string BPA_MANAGEMENT_SERVICE_NAME = "Belvenex Enterprise 2022 Management Server";
        /// <summary>Constant field, contains Execution Server config file name</summary>
        public const string EXECUTION_CONFIG_FILE_NAME = "ExecutionServer.config.xml";
        /// <summary>Constant field, contains Management Server config file name</summary>
        public const string MANAGEMENT_CONFIG_FILE_NAME = "ManagementServer.config.xml";
        /// <summary>Constant field, contains Task Service debug config file name</summary>
        public const string AMTS_CONFIG_FILE_NAME = "TaskService.config.xml";
        /// <summary>Constant field, contains AMTB config file name</summary>
        public const string AMTB_CONFIG_FILE_NAME = "AMTB Preferences.xml";
        /// <summary>Constant field, contains alias help resource file name</summary>
        public const string REDIRECT_HELP_FILE_NAME = "Alias.xml";
        /// <summary>Constant field, contains Logging debug config file name</summary>
        public const string LOGGING_CONFIG_FILE_NAME = "Logging.config.txt";
        /// <summary>Constant field, contains Recorder config file name</summary>
        public const string RECORDER_CONFIG_FILE_NAME = "Recorder Preferences.xml";
        /// <summary>Constant field, contains Credential Broker config file name</summary>
        public const string CREDENTIAL_BROKER_CONFIG_FILE_NAME = "CredentialBroker.config.xml";
        
        /// <summary>Constant field, contains BPAS Execution debug config file name</summary>
        public const string BPAS_EXEC_DEBUGCONFIG_FILENAME = "BPAS_EXEC.debug.xml";
        /// <summary>Constant field, contains BPAS Execution tag for debug notification</summary>
        public const string BPAS_EXEC_TAG_WAITFORDEBUGGER = "WaitForDebugger";
        /// <summary>Constant field, contains BPAS Execution tag for disable triggering</summary>
        public const string BPAS_EXEC_TAG_DISABLETRIGGERING = "DisableTriggering";
        /// <summary>Constant field, contains BPAS Execution tag for disable agent connections</summary>
        public const string BPAS_EXEC_TAG_DISABLEAGENTCONNECTIONS = "DisableAgentConnections";
        /// <summary>Constant field, contains BPAS Execution tag for enable message processing profiling</summary>
        public const string BPAS_EXEC_TAG_ENABLEMESSAGEPROCESSINGPROFILING = "EnableMessageProcessingProfiling";
        /// <summary>Constant field, contains BPAS Execution tag for enable packet size profiling</summary>
        public const string BPAS_EXEC_TAG_ENABLEPACKETSIZEPROFILING = "EnablePacketSizeProfiling";
        /// <summary>Constant field, contains BPAS Execution tag for enable datamanager profiling</summary>
        public const string BPAS_EXEC_TAG_ENABLEDATAMANAGERPROFILING = "EnableDataManagerProfiling";
        /// <summary>Constant field, contains BPAS Execution tag for datamanager profiling file name</summary>
        public const string BPAS_EXEC_TAG_DATAMANAGERPROFILINGFILENAME = "DataManagerProfilingFilename";
        /// <summary>Constant field, contains BPAS Execution tag for disable schedule thread</summary>
        public const string BPAS_EXEC_TAG_DISABLESCHEDULETHREAD = "DisableScheduleThread";
        /// <summary>Constant field, contains BPAS Execution tag for schedule thread priority</summary>
        public const string BPAS_EXEC_TAG_SCHEDULETHREADPRIORITY = "ScheduleThreadPriority";
        /// <summary>Constant field, contains BPAS Execution tag for enable schedule thread profiling</summary>
        public const string BPAS_EXEC_TAG_ENABLESCHEDULETHREADPROFILING = "EnableScheduleThreadProfiling";
        /// <summary>Constant field, contains BPAS Execution tag for schedule thread profiling file name</summary>
        public const string BPAS_EXEC_TAG_SCHEDULETHREADPROFILINGFILENAME = "ScheduleThreadProfilingFilename";
        /// <summary>Constant field, contains BPAS Execution tag for disable metrics thread</summary>
        public const string BPAS_EXEC_TAG_DISABLEMETRICSTHREAD = "DisableMetricsThread";
        /// <summary>Constant field, contains BPAS Execution tag for metrics thread priority</summary>
        public const string BPAS_EXEC_TAG_METRICSTHREADPRIORITY = "MetricsThreadPriority";
        /// <summary>Constant field, contains BPAS Execution tag for enable metrics thread profiling</summary>
        public const string BPAS_EXEC_TAG_ENABLEMETRICSTHREADPROFILING = "EnableMetricsThreadProfiling";
        /// <summary>Constant field, contains BPAS Execution tag for metrics thread profiling file name</summary>
        public const string BPAS_EXEC_TAG_METRICSTHREADPROFILINGFILENAME = "MetricsThreadProfilingFilename";
        /// <summary>Constant field, contains BPAS Execution tag for enable metrics logging</summary>
        public const string BPAS_EXEC_TAG_ENABLEMETRICSLOGGING = "EnableMetricsLogging";
        /// <summary>Constant field, contains BPAS Execution tag for metrics logging file name</summary>
        public const string BPAS_EXEC_TAG_METRICSLOGGINGFILENAME = "MetricsLoggingFilename";
        /// <summary>Constant field, contains BPAS Execution tag for enable trigger refresh thread</summary>
        public const string BPAS_EXEC_TAG_ENABLETRIGGERREFRESHTHREAD = "EnableTriggerRefreshThread";
        /// <summary>Constant field, contains BPAS Execution tag for trigger refresh frequency</summary>
        public const string BPAS_EXEC_TAG_TRIGGEREFRESHFREQUENCY = "TriggerRefreshFrequency";

        /// <summary>Constant field, contains BPAS Management debug config file name</summary>
        public const string BPAS_MAN_DEBUGCONFIG_FILENAME = "BPAS_MAN.debug.xml";
        /// <summary>Constant field, contains BPAS Management tag for debug notification</summary>
        public const string BPAS_MAN_TAG_WAITFORDEBUGGER = "WaitForDebugger";
        /// <summary>Constant field, contains BPAS Management tag for enable datamanager profiling</summary>
        public const string BPAS_MAN_TAG_ENABLEDATAMANAGERPROFILING = "EnableDataManagerProfiling";
        /// <summary>Constant field, contains BPAS Management tag for datamanager profiling file name</summary>
        public const string BPAS_MAN_TAG_DATAMANAGERPROFILINGFILENAME = "DataManagerProfilingFilename";

        /// <summary>Constant field, contains AllComputers node guid.</summary>
        public const string BELVENEX_ALLCOMPUTERS_ROOTNODE_GUID = "{99999999-9999-9999-9999-999999999999}";

        /// <summary>Constant field, contains GUID of Belvenex computer objects.</summary>
        public const string BELVENEX_COMPUTER_ROOTNODE_GUID = "{00000000-0000-0000-0000-000000000000}";

        /// <summary>Constant field, contains Belvenex port number.</summary>
        public const int BELVENEX_DEFAULT_PORT_NUMBER = 11011;
        /// <summary>Constant field, contains Belvenex balloon tip error filename.</summary>
        public const string DEFAULT_ERROR_FILENAME = "error.wav";
        
        /// <summary>Constant field, contains relative path to the default Belvenex desktop client user prefs file.</summary>
        protected const string DEFAULT_BELVENEXDESKTOPUSERPREFS_PATH = @"Belvenex\Belvenex 2022\";
        /// <summary>Constant field, contains name of the default Belvenex desktop client user prefs file.</summary>
        protected const string DEFAULT_AMTADESKTOPUSERPREFS_NAME = "AMTA Preferences.xml";
        /// <summary>Constant field, contains relative path to the default Belvenex log file path appended by the My Documents folder.</summary>
        protected const string DEFAULT_BELVENEX_ADDITIONALLOGFILE_PATH = @"My Belvenex Logs\";

        /// <summary>Constant field, contains Belvenex Task Server suspend all tasks event named handle</summary>
        public const string NAMED_EVENT_HANDLE_AMTS_SUSPEND_ALL_TASKS = "AM11SuspendAllTasks";
        /// <summary>Constant field, contains Belvenex Task Server suspend task event named handle</summary>
        public const string NAMED_EVENT_HANDLE_AMTS_SUSPEND_TASK = "AM11SuspendTask";
        /// <summary>Constant field, contains Belvenex Task Server resume all tasks event named handle</summary>
        public const string NAMED_EVENT_HANDLE_AMTS_RESUME_ALL_TASKS = "AM11ResumeAllTasks";
        /// <summary>Constant field, contains Belvenex Task Server resume task event named handle</summary>
        public const string NAMED_EVENT_HANDLE_AMTS_RESUME_TASK = "AM11ResumeTask";

        /// <summary>Constant field, contains BPA Tasks Server suspend all tasks event named handle</summary>
        public const string NAMED_EVENT_HANDLE_BPATS_SUSPEND_ALL_TASKS = "BPA11RTSuspendAll";
        /// <summary>Constant field, contains BPA Tasks Server suspend task event named handle</summary>
        public const string NAMED_EVENT_HANDLE_BPATS_SUSPEND_TASK = "BPA11RTSuspendTask";
        /// <summary>Constant field, contains BPA Tasks Server resume all tasks event named handle</summary>
        public const string NAMED_EVENT_HANDLE_BPATS_RESUME_ALL_TASKS = "BPA11RTResumeAll";
        /// <summary>Constant field, contains BPA Tasks Server resume task event named handle</summary>
        public const string NAMED_EVENT_HANDLE_BPATS_RESUME_TASK = "BPA11RTResumeTask";

        /// <summary>Protected constructor so this class cannot be instantiated</summary>
        protected InfoManagerConstants(){ }

        /// <summary>Public field, contains master switch state</summary>
        public static bool MASTER_SWITCH = true;

        /// <summary>Public field, contains the official server config path. (Usually the same as at localhost or remote co-located)</summary>
        public static string SERVER_CONFIG_PATH = string.Empty;
    }
}
