/*
 * Provides static string helpers for a Windows Forms app that is also exposed to COM. It covers
 * localized captions, parsing of paths and host:port pairs, checks on names, reversible escaping
 * of characters that are illegal in file names or are control characters, fixed-format date text,
 * CSV quoting and connection-string rewriting. Its main work is encryption. The AES-256 and
 * TripleDES routines each produce Base64. Wrappers frame that Base64 either as "AM3/AM4/AM5 … aME"
 * or behind a "!ENCRYPTED!"-style header, and the matching decrypt routines choose an algorithm by
 * those markers. Every decrypt routine shares one process-wide cache keyed only by the ciphertext
 * text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BelveNex.Utilities.v11
{
	/// <summary>
	/// Exposed to COM with an automatically generated dual interface; COM clients reach only
	/// instance members, which is why the out-parameter Encrypt/Decrypt/IsEncrypted members are
	/// instance methods while everything else is static.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("9267DFF6-10E6-43AC-9FFF-153D2D0BA4B4")]
	[ComVisible(true)]
	public class StringManager
	{
		/// <summary>
		/// Marks unsalted TripleDES output. None of the three headers is a prefix of another, so
		/// the StartsWith checks in DecryptWithMostAdvanced cannot confuse them.
		/// </summary>
		public const string TDES_ENCRYPTED_HEADER = "!ENCRYPTED!";

		/// <summary>
		/// Marks salted TripleDES output, whose plaintext carries a 9-digit salt that the decrypt
		/// step strips.
		/// </summary>
		public const string TDES_ENCRYPTED_SALTED_HEADER = "#!ENCRYPTED!#";

		/// <summary>
		/// Marks AES-256 output from EncryptWithMostAdvanced; the AM5 framing wraps the same AES
		/// ciphertext format with different markers.
		/// </summary>
		public const string AES256_ENCRYPTED_SALTED_HEADER = "!#!ENCRYPTED!#!";

		/// <summary>
		/// GuardedWriteToInternalLog locks on this string reference to serialize log appends.
		/// Because string literals are interned, any code locking on an equal literal shares the
		/// same monitor, and reassigning the field would split writers across two locks.
		/// </summary>
		public static string LOCKOBJECT = "LockObject";

		/// <summary>
		/// These caption fields are assigned once during static initialization; nothing in this
		/// class reassigns them, so a later culture change does not update them.
		/// </summary>
		public static string OPTIONSFORM_INVALIDPASSWORD_CAPTION = Resources.PasswordsDontMatch;

		public static string OPTIONSFORM_INVALIDPASSWORD_TITLE = Resources.Options;

		public static string OPTIONSFORM_GENERALPANEL_TITLE = Resources.General;

		public static string OPTIONSFORM_SYSTEMPANEL_TITLE = Resources.System;

		public static string OPTIONSFORM_INDICATORSPANEL_TITLE = Resources.Indicators;

		public static string OPTIONSFORM_LOGGINGPANEL_TITLE = Resources.Logging;

		public static string OPTIONSFORM_TASKERRORSPANEL_TITLE = Resources.TaskErrors;

		public static string OPTIONSFORM_REMOTEACCESSPANEL_TITLE = Resources.RemoteAccess;

		public static string OPTIONSFORM_EMAILPANEL_TITLE = Resources.Email;

		public static string OPTIONSFORM_PROXYPANEL_TITLE = Resources.Proxy;

		public static string OPTIONSFORM_CONSTANTSPANEL_TITLE = Resources.Constants;

		public static string OPTIONSFORM_PRIORITIESPANEL_TITLE = Resources.Priorites;

		public static string OPTIONSFORM_SERVICEUSERPANEL_TITLE = Resources.ServiceUser;

		public static string OPTIONSFORM_DEFAULTUSERPANEL_TITLE = Resources.DefaultUser;

		public static string OPTIONSFORM_LOGONKEYSTROKESPANEL_TITLE = Resources.LogonKeystrokes;

		public static string OPTIONSFORM_SNMPPANEL_TITLE = Resources.SNMP;

		public static string OPTIONSLIST_ASMCGROUP_TITLE = Resources.BelveNexServerManagementConsole;

		public static string OPTIONSLIST_SERVERGROUP_TITLE = Resources.Server;

		public static string OPTIONSLIST_AMCGROUP_TITLE = Resources.BelveNexManagementConsole;

		public static string OPTIONSLIST_AGENTGROUP_TITLE = Resources.Agent;

		public static string MAINFORM_EXPANDMENUITEM_CAPTION = Resources.Expand;

		public static string MAINFORM_COLLAPSEMENUITEM_CAPTION = Resources.Collapse;

		public static string REPOSITORY_ROOTNODE_CAPTION = Resources.Repository;

		public static string WORKFLOW_ROOTNODE_CAPTION = Resources.Workflows;

		public static string TASK_ROOTNODE_CAPTION = Resources.Tasks;

		public static string TRIGGER_ROOTNODE_CAPTION = Resources.Conditions;

		public static string SCRIPT_ROOTNODE_CAPTION = Resources.Scripts;

		public static string EXECUTABLE_ROOTNODE_CAPTION = Resources.Executables;

		public static string USERS_ROOTNODE_CAPTION = Resources.Users;

		public static string USERSGROUPS_ROOTNODE_CAPTION = Resources.UserGroups;

		public static string AGENTS_ROOTNODE_CAPTION = Resources.TaskAgents;

		public static string AGENTGROUPS_ROOTNODE_CAPTION = Resources.AgentGroups;

		public static string PROCESS_ROOTNODE_CAPTION = Resources.Processes;

		public static string PROCESSAGENT_ROOTNODE_CAPTION = Resources.ProcessAgents;

		public static string WORKFLOW_SAMPLENODE_CAPTION = Resources.SampleWorkflows;

		public static string TASK_SAMPLENODE_CAPTION = Resources.SampleTasks;

		public static string TRIGGER_SAMPLENODE_CAPTION = Resources.SampleConditions;

		public static string OPMAN_NEWTASK_NAME = Resources.NewTask;

		public static string OPMAN_NEWFOLDER_NAME = Resources.NewFolder;

		public static string OPMAN_NEWWORKFLOW_NAME = Resources.NewWorkflow;

		public static string OPMAN_NEWTRIGGER_NAME = Resources.NewCondition;

		public static string OPMAN_NEWAGENTGROUP_NAME = Resources.NewAgentGroup;

		public static string OPMAN_NEWUSERGROUP_NAME = Resources.NewUserGroup;

		public static string OPMAN_NEWSCRIPT_NAME = Resources.NewScript;

		public static string OPMAN_NEWEXECUTABLE_NAME = Resources.NewExecutable;

		public static string OPMAN_NEWPROCESS_NAME = Resources.NewProcess;

		public static string EVENTLOGTRIGGER_EVENTSOURCE_DEFAULT = Resources.AllSources;

		public static string EVENTLOGTRIGGER_EVENTCATEGORY_DEFAULT = Resources.AllCategories;

		/// <summary>
		/// The first character must be a word character that is neither a digit nor an underscore,
		/// and the rest may be any word characters. For example, "a1_b" matches, while "_a" and
		/// "1a" fail.
		/// </summary>
		public static Regex VALID_VARIABLENAME_REGEX = new Regex("^(((?![\\d_])\\w))[\\w\\d_]*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		/// <summary>
		/// Also allows one or more leading underscores, provided the next character is a
		/// non-underscore word character. That character may be a digit, so "_9" and "__x" match
		/// but "___" does not.
		/// </summary>
		public static Regex VALID_VARIABLENAME_ALLOW_LEADING_UNDERSCORE_REGEX = new Regex("^(((?![\\d_])\\w)|(_+(?![_])\\w))[\\w\\d_]*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

		/// <summary>
		/// Created lazily by SetupAESProvider and maps a passphrase to a configured AES provider;
		/// the first provider stored for a passphrase is kept.
		/// </summary>
		private static Dictionary<string, AesCryptoServiceProvider> m_AESDictionary = null;

		/// <summary>
		/// Holds decrypted plaintext keyed by ciphertext, shared by the TripleDES, salted TripleDES
		/// and AES decrypt routines. A cache hit returns the stored plaintext without looking at
		/// the passphrase, and only successful decryptions are added.
		/// </summary>
		private static ConcurrentDictionary<string, string> m_DecryptionCache = new ConcurrentDictionary<string, string>();

		/// <summary>
		/// Builds the folder name from the number of 100-ns ticks elapsed since a fixed epoch. If
		/// that path already exists, it keeps rereading the clock until the tick count changes. The
		/// directory is not created, so the path is only known to be absent at the moment of the
		/// check.
		/// </summary>
		public static string GetUniqueTempDirectory()
		{
			string usersTempPath = InfoManager.GetUsersTempPath();
			long ticks = new DateTime(2010, 1, 1).Ticks;
			string path = $"{(DateTime.Now.Ticks - ticks)}";
			while (Directory.Exists(Path.Combine(usersTempPath, path)))
			{
				path = $"{(DateTime.Now.Ticks - ticks)}";
			}
			usersTempPath = Path.Combine(usersTempPath, path);
			return usersTempPath;
		}

		/// <summary>
		/// Strips one leading dot, so ".txt" and "txt" both give a name like "&lt;ticks&gt;.txt";
		/// an empty extension yields "&lt;ticks&gt;.". As with GetUniqueTempDirectory, the file is
		/// not created.
		/// </summary>
		public static string GetUniqueFileName(string thePath, string FileExtension)
		{
			if (FileExtension.Length > 0 && FileExtension[0] == '.')
			{
				FileExtension = FileExtension.Substring(1);
			}
			long ticks = new DateTime(2010, 1, 1).Ticks;
			string path = $"{(DateTime.Now.Ticks - ticks)}.{FileExtension}";
			while (File.Exists(Path.Combine(thePath, path)))
			{
				path = $"{(DateTime.Now.Ticks - ticks)}.{FileExtension}";
			}
			return Path.Combine(thePath, path);
		}

		/// <summary>
		/// Keeps everything up to and including the last backslash, so "C:\a\b.txt" gives "C:\a\".
		/// Input with no backslash gives an empty string, and forward slashes are not treated as
		/// separators.
		/// </summary>
		public static string GetPath(string PathAndFilename)
		{
			int length = PathAndFilename.LastIndexOf("\\") + 1;
			return PathAndFilename.Substring(0, length);
		}

		/// <summary>
		/// Returns the text after the last backslash, so "C:\a\b.txt" gives "b.txt"; input with no
		/// backslash is returned whole.
		/// </summary>
		public static string GetFilename(string PathAndFilename)
		{
			int startIndex = PathAndFilename.LastIndexOf("\\") + 1;
			return PathAndFilename.Substring(startIndex, PathAndFilename.Length - startIndex);
		}

		/// <summary>
		/// Cuts at the first colon, so "host:80" gives "host" and input without a colon is returned
		/// unchanged.
		/// </summary>
		public static string GetHostname(string HostnameAndPort)
		{
			return HostnameAndPort.Split(':')[0];
		}

		/// <summary>
		/// Parses a port only when there is exactly one colon. "host" and "a:b:c" give -1, while
		/// "host:abc" throws FormatException from int.Parse.
		/// </summary>
		public static int GetPort(string HostnameAndPort)
		{
			string[] parts = HostnameAndPort.Split(':');
			if (parts.Length == 2)
			{
				return int.Parse(parts[1]);
			}
			return -1;
		}

		/// <summary>
		/// Uses only the text before the first '\n' (a preceding '\r' is kept), cuts it to
		/// maxlength, backs off to the last space if there is one, and appends "...". For example,
		/// "hello big world" with maxlength 8 gives "hello bi", then "hello...". The result can
		/// therefore be up to three characters longer than maxlength. A maxlength above
		/// int.MaxValue becomes negative after the cast, and Substring then throws.
		/// </summary>
		public static string MakeEllipsedString(string input, uint maxlength)
		{
			if (input == null)
			{
				return string.Empty;
			}
			int maxLength = (int)maxlength;
			string text = input.Split('\n')[0];
			if (text.Length > maxLength)
			{
				text = text.Substring(0, maxLength);
				int lastSpace = text.LastIndexOf(' ');
				if (lastSpace != -1)
				{
					text = text.Substring(0, lastSpace);
				}
				text += "...";
			}
			return text;
		}

		/// <summary>
		/// Expects at least two "key=value" lines in buildinfo.inf and takes the text between the
		/// first and second '=' of each. A first value of 123 gives "[Build 123, &lt;second
		/// value&gt;]". A missing line makes ReadLine return null and throws, and a line without
		/// '=' throws IndexOutOfRangeException. GetExePath's result is concatenated with no
		/// separator.
		/// </summary>
		public static string ConstructBuildNumberString()
		{
			string text = InfoManager.GetExePath() + "buildinfo.inf";
			if (File.Exists(text))
			{
				using StreamReader streamReader = File.OpenText(text);
				string result = streamReader.ReadLine();
				result = "Build " + result.Split('=')[1];
				string resultDate = streamReader.ReadLine();
				resultDate = resultDate.Split('=')[1];
				return "[" + result + ", " + resultDate + "]";
			}
			return string.Empty;
		}

		/// <summary>
		/// Rejects only the double quote; an empty name passes, and a null name throws.
		/// </summary>
		public static bool ValidateConstructName(string ConstructName)
		{
			char[] anyOf = new char[] { '"' };
			if (ConstructName.IndexOfAny(anyOf) > -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rejects names containing a space, a dot or a percent sign; an empty name passes.
		/// </summary>
		public static bool IsValidConstantName(string ConstantName)
		{
			char[] anyOf = new char[] { ' ', '.', '%' };
			if (ConstantName.IndexOfAny(anyOf) > -1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Rejects exactly the nine characters that ConvertConstructNameToFileName encodes; an
		/// empty name passes.
		/// </summary>
		public static bool ValidateFilename(string Filename)
		{
			char[] anyOf = new char[] { '\\', '/', ':', '*', '?', '<', '>', '|', '"' };
			if (Filename.IndexOfAny(anyOf) > -1)
			{
				return false;
			}
			return true;
		}

		public static bool IsValidVariableName(string variableName, bool allowInitialUnderscores = false)
		{
			// The length cap is checked before either regex runs, so names of 1024 characters or
			// more fail even if they would match; a null name throws here.
			if (variableName.Length >= 1024)
			{
				return false;
			}
			if (allowInitialUnderscores)
			{
				return VALID_VARIABLENAME_ALLOW_LEADING_UNDERSCORE_REGEX.IsMatch(variableName);
			}
			return VALID_VARIABLENAME_REGEX.IsMatch(variableName);
		}

		/// <summary>
		/// Replaces each character that ValidateFilename rejects with a fixed "&amp;#x…;" token,
		/// and ConvertFileNameToConstructName applies the inverse table, so the two lists must
		/// change together. No token contains any of the nine characters, so the order of
		/// replacements does not matter. A name that already contains a token's text comes back
		/// with that text replaced by the mapped character.
		/// </summary>
		public static string ConvertConstructNameToFileName(string ConstructName)
		{
			StringBuilder stringBuilder = new StringBuilder(ConstructName);
			stringBuilder.Replace("\\", "&#x92;");
			stringBuilder.Replace("/", "&#x47;");
			stringBuilder.Replace(":", "&#x58;");
			stringBuilder.Replace("*", "&#x42;");
			stringBuilder.Replace("?", "&#x63;");
			stringBuilder.Replace("<", "&#x60;");
			stringBuilder.Replace(">", "&#x62;");
			stringBuilder.Replace("|", "&#x124;");
			stringBuilder.Replace("\"", "&#x34;");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Every token ends in ';', so no token is a prefix of another and each replacement matches
		/// only its own token.
		/// </summary>
		public static string ConvertFileNameToConstructName(string FileName)
		{
			StringBuilder stringBuilder = new StringBuilder(FileName);
			stringBuilder.Replace("&#x92;", "\\");
			stringBuilder.Replace("&#x47;", "/");
			stringBuilder.Replace("&#x58;", ":");
			stringBuilder.Replace("&#x42;", "*");
			stringBuilder.Replace("&#x63;", "?");
			stringBuilder.Replace("&#x60;", "<");
			stringBuilder.Replace("&#x62;", ">");
			stringBuilder.Replace("&#x124;", "|");
			stringBuilder.Replace("&#x34;", "\"");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Turns U+0001–U+0008, U+000B and U+000C into hexadecimal character references; for
		/// example, backspace becomes "&amp;#x8;". Tab, LF, CR and U+0000 are left as they are.
		/// </summary>
		public static string ConvertEscToHTML(string input)
		{
			StringBuilder stringBuilder = new StringBuilder(input);
			string oldValue = new string('\u0001', 1);
			string newValue = "&#x1;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\u0002', 1);
			newValue = "&#x2;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\u0003', 1);
			newValue = "&#x3;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\u0004', 1);
			newValue = "&#x4;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\u0005', 1);
			newValue = "&#x5;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\u0006', 1);
			newValue = "&#x6;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\a', 1);
			newValue = "&#x7;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\b', 1);
			newValue = "&#x8;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\v', 1);
			newValue = "&#xB;";
			stringBuilder.Replace(oldValue, newValue);
			oldValue = new string('\f', 1);
			newValue = "&#xC;";
			stringBuilder.Replace(oldValue, newValue);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Inverse of ConvertEscToHTML for the same ten references; references to any other code
		/// point are left as text.
		/// </summary>
		public static string ConvertHTMLToEsc(string input)
		{
			StringBuilder stringBuilder = new StringBuilder(input);
			string oldValue = "&#x1;";
			string newValue = new string('\u0001', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#x2;";
			newValue = new string('\u0002', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#x3;";
			newValue = new string('\u0003', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#x4;";
			newValue = new string('\u0004', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#x5;";
			newValue = new string('\u0005', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#x6;";
			newValue = new string('\u0006', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#x7;";
			newValue = new string('\a', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#x8;";
			newValue = new string('\b', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#xB;";
			newValue = new string('\v', 1);
			stringBuilder.Replace(oldValue, newValue);
			oldValue = "&#xC;";
			newValue = new string('\f', 1);
			stringBuilder.Replace(oldValue, newValue);
			return stringBuilder.ToString();
		}

		public static DateTime ConvertStringToDateTime(string DateTimeToConvert)
		{
			// Backslash-escaping makes '/' and ':' literal rather than the culture's date and time
			// separators, so the text must be exactly two-digit month/day, four-digit year and a
			// 24-hour time. Any other text throws FormatException.
			return DateTime.ParseExact(DateTimeToConvert, "MM\\/dd\\/yyyy HH\\:mm\\:ss", null);
		}

		/// <summary>
		/// Because the format has no date part, ParseExact fills in the current date.
		/// </summary>
		public static DateTime ConvertStringToTime(string DateTimeToConvert)
		{
			return DateTime.ParseExact(DateTimeToConvert, "HH\\:mm\\:ss", null);
		}

		/// <summary>
		/// Writes the same escaped layout that ConvertStringToDateTime parses, so the two
		/// round-trip at one-second precision.
		/// </summary>
		public static string ConvertDateTimeToString(DateTime DateTimeToConvert)
		{
			return DateTimeToConvert.ToString("MM\\/dd\\/yyyy HH\\:mm\\:ss");
		}

		public static string ConvertTimeToString(DateTime DateTimeToConvert)
		{
			return DateTimeToConvert.ToString("HH\\:mm\\:ss");
		}

		/// <summary>
		/// Recognizes the framings that DecryptBelveNexString handles: AM3, AM4 or AM5 at the
		/// start, or AM3 or AM4 after one arbitrary leading character, in each case ending with
		/// "aME". The minimum length of 6 admits "AM3aME", which has an empty payload.
		/// </summary>
		public bool IsEncryptedBelveNexString(string StringToCheck)
		{
			if (!string.IsNullOrEmpty(StringToCheck) && StringToCheck.Length >= 6)
			{
				if ((StringToCheck.StartsWith("AM3") || StringToCheck.StartsWith("AM4") || StringToCheck.StartsWith("AM5")) && StringToCheck.EndsWith("aME"))
				{
					return true;
				}
				if ((StringToCheck.Substring(1).StartsWith("AM3") || StringToCheck.Substring(1).StartsWith("AM4")) && StringToCheck.EndsWith("aME"))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// An empty passphrase is replaced by a fixed default. The output is "AM5" + AES Base64 +
		/// "aME", which the AM5 branch of DecryptBelveNexString unwraps by dropping three
		/// characters from each end. Any exception leaves EncryptedString empty and returns false.
		/// </summary>
		public bool EncryptBelveNexString(string OriginalString, string Passphrase, out string EncryptedString)
		{
			bool result = false;
			if (string.IsNullOrEmpty(Passphrase))
			{
				Passphrase = "TForm::TForm()";
			}
			EncryptedString = "";
			try
			{
				EncryptedString = "AM5" + EncryptAES256Salted(OriginalString, Passphrase) + "aME";
				result = true;
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Static counterpart of the instance overload; on an exception it returns an empty string
		/// instead of a flag.
		/// </summary>
		public static string EncryptBelveNexString(string OriginalString, string Passphrase)
		{
			string result = string.Empty;
			if (string.IsNullOrEmpty(Passphrase))
			{
				Passphrase = "TForm::TForm()";
			}
			try
			{
				result = "AM5" + EncryptAES256Salted(OriginalString, Passphrase) + "aME";
			}
			catch
			{
			}
			return result;
		}

		public static string EncryptTripleDES(string OriginalString)
		{
			return EncryptTripleDES(OriginalString, "BelveNex Management Console");
		}

		/// <summary>
		/// Null or empty input is returned as is. A short passphrase is repeatedly joined to itself
		/// with a space until it exceeds 23 characters, and the first 24 are used: "abc" grows to
		/// 7, 15, then 31 characters. ASCII encoding turns non-ASCII characters into '?'. The same
		/// 24 bytes are passed as both the key and the IV argument.
		/// </summary>
		public static string EncryptTripleDES(string OriginalString, string Passphrase)
		{
			if (string.IsNullOrEmpty(OriginalString))
			{
				return OriginalString;
			}
			while (Passphrase.Length <= 23)
			{
				Passphrase = Passphrase + " " + Passphrase;
			}
			string key = Passphrase.Substring(0, 24);
			byte[] keyBytes = Encoding.ASCII.GetBytes(key);
			TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, tripleDESCryptoServiceProvider.CreateEncryptor(keyBytes, keyBytes), CryptoStreamMode.Write);
			StreamWriter streamWriter = new StreamWriter(cryptoStream);
			streamWriter.Write(OriginalString);
			// The writer flush pushes the buffered text into the crypto stream, and
			// FlushFinalBlock then pads and emits the last block. Reading the memory stream before
			// these steps would lose data.
			streamWriter.Flush();
			cryptoStream.FlushFinalBlock();
			streamWriter.Flush();
			// GetBuffer returns the whole internal array, which can be larger than the data, so
			// only memoryStream.Length bytes are encoded.
			byte[] buffer = memoryStream.GetBuffer();
			string result = Convert.ToBase64String(buffer, 0, (int)memoryStream.Length);
			streamWriter.Dispose();
			cryptoStream.Dispose();
			memoryStream.Dispose();
			tripleDESCryptoServiceProvider.Dispose();
			return result;
		}

		/// <summary>
		/// The output defaults to the input, and the flag defaults to !MustBeEncrypted; both change
		/// only after a branch decrypts successfully. Branches are tried in order: AM3 is unsalted
		/// TripleDES; AM4 carries an inner text that goes to AES if it begins with "AM5" and to
		/// salted TripleDES otherwise; AM5 is AES. Input shorter than 6 characters, or not framed,
		/// comes back unchanged. A null input throws at the Length check.
		/// </summary>
		public bool DecryptBelveNexString(string CryptedString, string Passphrase, bool MustBeEncrypted, out string DecryptedString)
		{
			if (string.IsNullOrEmpty(Passphrase))
			{
				Passphrase = "TForm::TForm()";
			}
			DecryptedString = CryptedString;
			bool result = !MustBeEncrypted;
			if (CryptedString.Length >= 6)
			{
				if (CryptedString.StartsWith("AM3") && CryptedString.EndsWith("aME"))
				{
					try
					{
						// Drops the three-character marker and the three-character "aME" suffix;
						// for "AM3abcaME", this gives "abc".
						string cryptedString = CryptedString.Substring(3, CryptedString.Length - 6);
						DecryptedString = DecryptTripleDES(cryptedString, Passphrase);
						result = true;
					}
					catch
					{
					}
				}
				else if (CryptedString.StartsWith("AM4") && CryptedString.EndsWith("aME"))
				{
					try
					{
						string cryptedString = CryptedString.Substring(3, CryptedString.Length - 6);
						// The inner text is passed to AES unchanged, including its leading "AM5".
						if (cryptedString.StartsWith("AM5"))
						{
							DecryptedString = DecryptAES256Salted(cryptedString, Passphrase);
							result = true;
						}
						else
						{
							DecryptedString = DecryptTripleDESSalted(cryptedString, Passphrase);
							result = true;
						}
					}
					catch
					{
					}
				}
				else if (CryptedString.StartsWith("AM5") && CryptedString.EndsWith("aME"))
				{
					try
					{
						string cryptedString = CryptedString.Substring(3, CryptedString.Length - 6);
						DecryptedString = DecryptAES256Salted(cryptedString, Passphrase);
						result = true;
					}
					catch
					{
					}
				}
				else if (CryptedString.Substring(1).StartsWith("AM3") && CryptedString.EndsWith("aME"))
				{
					try
					{
						// These variants have one arbitrary character before the marker, so four
						// characters are dropped at the front: "xAM3abcdaME" (length 11) gives
						// Substring(4, 4) = "abcd".
						string cryptedString = CryptedString.Substring(4, CryptedString.Length - 7);
						DecryptedString = DecryptTripleDES(cryptedString, Passphrase);
						result = true;
					}
					catch
					{
					}
				}
				else if (CryptedString.Substring(1).StartsWith("AM4") && CryptedString.EndsWith("aME"))
				{
					try
					{
						string cryptedString = CryptedString.Substring(4, CryptedString.Length - 7);
						if (cryptedString.StartsWith("AM5"))
						{
							DecryptedString = DecryptAES256Salted(cryptedString, Passphrase);
							result = true;
						}
						else
						{
							DecryptedString = DecryptTripleDESSalted(cryptedString, Passphrase);
							result = true;
						}
					}
					catch
					{
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Both inputs are decrypted with the same passphrase. For the five listed TriggerType
		/// values, that is a fixed string; otherwise it is empty, which DecryptBelveNexString
		/// replaces with its default. Only the out strings are compared, with ordinal equality.
		/// Undecryptable values therefore compare as their raw text. A null on either side makes
		/// the out variable or the call fail inside a catch, and the method returns false.
		/// </summary>
		public static bool CompareDecyptedBelveNexString(string FirstCryptedString, string SecondCryptedString, int TriggerType, bool MustBeEncrypted = false)
		{
			StringManager stringManager = new StringManager();
			string firstDecryptedString = string.Empty;
			string secondDecryptedString = string.Empty;
			string passphrase = string.Empty;
			if (TriggerType == 11 || TriggerType == 12 || TriggerType == 14 || TriggerType == 15 || TriggerType == 8)
			{
				passphrase = "File not found";
			}
			try
			{
				stringManager.DecryptBelveNexString(FirstCryptedString, passphrase, MustBeEncrypted, out firstDecryptedString);
			}
			catch
			{
			}
			try
			{
				stringManager.DecryptBelveNexString(SecondCryptedString, passphrase, MustBeEncrypted, out secondDecryptedString);
				return firstDecryptedString.Equals(secondDecryptedString);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Both values go through header-based decryption with the default passphrase; unheadered
		/// values compare as raw text. If the first value throws, it is treated as an empty string,
		/// so a null first value and an empty second value compare equal. An exception on the
		/// second value returns false.
		/// </summary>
		public static bool IsSameEncryptedValues(string FirstCryptedString, string SecondCryptedString)
		{
			string firstDecryptedString = string.Empty;
			string secondDecryptedString = string.Empty;
			try
			{
				firstDecryptedString = DecryptWithMostAdvanced(FirstCryptedString);
			}
			catch
			{
			}
			try
			{
				secondDecryptedString = DecryptWithMostAdvanced(SecondCryptedString);
				return firstDecryptedString.Equals(secondDecryptedString);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Because MustBeEncrypted is true here, unframed input and failed decryption both return
		/// the input text itself.
		/// </summary>
		public static string DecryptBelveNexString(string CryptedString, string Passphrase)
		{
			string decryptedString = string.Empty;
			StringManager stringManager = new StringManager();
			if (!stringManager.DecryptBelveNexString(CryptedString, Passphrase, MustBeEncrypted: true, out decryptedString))
			{
				decryptedString = CryptedString;
			}
			return decryptedString;
		}

		public static string DecryptTripleDES(string CryptedString)
		{
			return DecryptTripleDES(CryptedString, "BelveNex Management Console");
		}

		/// <summary>
		/// The cache is consulted before the passphrase is used at all. The padding loop must match
		/// EncryptTripleDES exactly so that it rebuilds the same 24-byte key and IV. Input that is
		/// not Base64 throws FormatException from Convert.FromBase64String.
		/// </summary>
		public static string DecryptTripleDES(string CryptedString, string Passphrase)
		{
			if (string.IsNullOrEmpty(CryptedString))
			{
				return CryptedString;
			}
			if (m_DecryptionCache.TryGetValue(CryptedString, out string value))
			{
				return value;
			}
			while (Passphrase.Length <= 23)
			{
				Passphrase = Passphrase + " " + Passphrase;
			}
			string key = Passphrase.Substring(0, 24);
			byte[] keyBytes = Encoding.ASCII.GetBytes(key);
			byte[] inputBuffer = Convert.FromBase64String(CryptedString);
			using (TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider())
			{
				using (MemoryStream memoryStream = new MemoryStream(inputBuffer))
				{
					using (ICryptoTransform transform = tripleDESCryptoServiceProvider.CreateDecryptor(keyBytes, keyBytes))
					{
						using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read))
						{
							using (StreamReader streamReader = new StreamReader(cryptoStream))
							{
								value = streamReader.ReadToEnd();
								// TryAdd leaves an existing entry in place, so when threads race,
								// the first stored result wins.
								m_DecryptionCache.TryAdd(CryptedString, value);
								return value;
							}
						}
					}
				}
			}
		}

		public static string EncryptTripleDESSalted(string OriginalString)
		{
			return EncryptTripleDESSalted(OriginalString, "BelveNex Management Console");
		}

		public static string DecryptTripleDESSalted(string CryptedString)
		{
			return DecryptTripleDESSalted(CryptedString, "BelveNex Management Console");
		}

		/// <summary>
		/// Prepends a 9-digit salt to the plaintext. Unlike the unsalted variant, the key is built
		/// by appending a fixed suffix to the passphrase and taking its first 24 ASCII characters.
		/// The default "BelveNex Management Console" is 27 characters, so the key is "BelveNex
		/// Management Cons" and the suffix is never reached. A null passphrase concatenates to the
		/// suffix alone.
		/// </summary>
		public static string EncryptTripleDESSalted(string OriginalString, string Passphrase)
		{
			if (string.IsNullOrEmpty(OriginalString))
			{
				return OriginalString;
			}
			string salt = string.Empty;
			// Random.Next returns 0 to int.MaxValue - 1, and D9 zero-pads to at least nine digits.
			// For example, 42 gives "000000042", but values of 1,000,000,000 or more give ten
			// digits and are redrawn. The exact length of nine is what lets the decrypt step
			// remove the salt by position.
			while (salt == string.Empty || salt.Length != 9)
			{
				int seed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
				int randomNumber = new Random(seed).Next();
				salt = $"{randomNumber:D9}";
			}
			string saltedString = salt + OriginalString;
			Passphrase += "{5386BD55-217B-4C7A-86D3-199D8408BC25}";
			byte[] keyBytes = Encoding.ASCII.GetBytes(Passphrase.Substring(0, 24));
			TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream, tripleDESCryptoServiceProvider.CreateEncryptor(keyBytes, keyBytes), CryptoStreamMode.Write);
			StreamWriter streamWriter = new StreamWriter(cryptoStream);
			streamWriter.Write(saltedString);
			streamWriter.Flush();
			cryptoStream.FlushFinalBlock();
			streamWriter.Flush();
			byte[] buffer = memoryStream.GetBuffer();
			string result = Convert.ToBase64String(buffer, 0, (int)memoryStream.Length);
			streamWriter.Dispose();
			cryptoStream.Dispose();
			memoryStream.Dispose();
			tripleDESCryptoServiceProvider.Dispose();
			return result;
		}

		/// <summary>
		/// Builds the key the same way as EncryptTripleDESSalted, and the cache stores the
		/// plaintext after the 9-character salt has been removed.
		/// </summary>
		public static string DecryptTripleDESSalted(string CryptedString, string Passphrase)
		{
			if (string.IsNullOrEmpty(CryptedString))
			{
				return CryptedString;
			}
			if (m_DecryptionCache.TryGetValue(CryptedString, out string value))
			{
				return value;
			}
			Passphrase += "{5386BD55-217B-4C7A-86D3-199D8408BC25}";
			byte[] keyBytes = Encoding.ASCII.GetBytes(Passphrase.Substring(0, 24));
			byte[] inputBuffer = Convert.FromBase64String(CryptedString);
			using (TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider())
			{
				using (MemoryStream memoryStream = new MemoryStream(inputBuffer))
				{
					using (ICryptoTransform transform = tripleDESCryptoServiceProvider.CreateDecryptor(keyBytes, keyBytes))
					{
						using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read))
						{
							using (StreamReader streamReader = new StreamReader(cryptoStream))
							{
								value = streamReader.ReadToEnd();
								// Removes the 9-digit salt added on encryption; decrypted text
								// shorter than 9 characters would make Remove throw.
								value = value.Remove(0, 9);
								m_DecryptionCache.TryAdd(CryptedString, value);
								return value;
							}
						}
					}
				}
			}
		}

		public static string EncryptAES256Salted(string OriginalString)
		{
			return EncryptAES256Salted(OriginalString, "BelveNex Management Console");
		}

		public static string DecryptAES256Salted(string CryptedString)
		{
			return DecryptAES256Salted(CryptedString, "BelveNex Management Console");
		}

		/// <summary>
		/// The password is the first 24 characters of passphrase plus a fixed suffix, encoded as
		/// UTF-8. Passphrases that agree in their first 24 characters therefore produce the same
		/// key. With the fixed salt array and 1000 iterations, PBKDF2 yields the same 32-byte key
		/// and 16-byte IV for every call with a given passphrase. Output still varies between calls
		/// because of a random 4-byte prefix, whose Base64 form is always 8 characters (including
		/// "==").
		/// </summary>
		public static string EncryptAES256Salted(string OriginalString, string Passphrase)
		{
			Passphrase += "{730D4155-FC1C-4C49-B890-13A248E17F03}";
			byte[] passwordBytes = Encoding.UTF8.GetBytes(Passphrase.Substring(0, 24));
			byte[] salt = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
			byte[] prefixBytes = new byte[4];
			RandomNumberGenerator.Create().GetBytes(prefixBytes);
			string prefix = Convert.ToBase64String(prefixBytes);
			string saltedString = prefix + OriginalString;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider())
				{
					aesCryptoServiceProvider.KeySize = 256;
					aesCryptoServiceProvider.BlockSize = 128;
					aesCryptoServiceProvider.Mode = CipherMode.CBC;
					using (Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(passwordBytes, salt, 1000))
					{
						// The key and IV come from consecutive GetBytes calls on the same
						// derive-bytes instance, so the IV is bytes 33–48 of the stream. The
						// decrypt side must request them in the same order and sizes.
						aesCryptoServiceProvider.Key = rfc2898DeriveBytes.GetBytes(aesCryptoServiceProvider.KeySize / 8);
						aesCryptoServiceProvider.IV = rfc2898DeriveBytes.GetBytes(aesCryptoServiceProvider.BlockSize / 8);
					}
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aesCryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] saltedBytes = Encoding.UTF8.GetBytes(saltedString);
						cryptoStream.Write(saltedBytes, 0, saltedBytes.Length);
						// Closing the crypto stream writes the final padded block and also closes
						// memoryStream; ToArray still works on a closed MemoryStream, which is why
						// the result is read afterwards.
						cryptoStream.Close();
					}
				}
				return Convert.ToBase64String(memoryStream.ToArray());
			}
		}

		/// <summary>
		/// There is no null or empty guard; a null CryptedString throws from the cache lookup
		/// because ConcurrentDictionary rejects null keys. Decryption runs through a write-mode
		/// crypto stream into memoryStream, and the 8-character Base64 prefix added by
		/// EncryptAES256Salted is then removed from the UTF-8 text.
		/// </summary>
		public static string DecryptAES256Salted(string CryptedString, string Passphrase)
		{
			if (m_DecryptionCache.TryGetValue(CryptedString, out string value))
			{
				return value;
			}
			byte[] plainBytes = null;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				byte[] passwordBytes = Encoding.UTF8.GetBytes((Passphrase + "{730D4155-FC1C-4C49-B890-13A248E17F03}").Substring(0, 24));
				byte[] salt = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
				using (AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider())
				{
					aesCryptoServiceProvider.KeySize = 256;
					aesCryptoServiceProvider.BlockSize = 128;
					aesCryptoServiceProvider.Mode = CipherMode.CBC;
					using (Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(passwordBytes, salt, 1000))
					{
						aesCryptoServiceProvider.Key = rfc2898DeriveBytes.GetBytes(aesCryptoServiceProvider.KeySize / 8);
						aesCryptoServiceProvider.IV = rfc2898DeriveBytes.GetBytes(aesCryptoServiceProvider.BlockSize / 8);
					}
					using (ICryptoTransform cryptoTransform = aesCryptoServiceProvider.CreateDecryptor())
					{
						using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
						{
							byte[] cryptedBytes = Convert.FromBase64String(CryptedString);
							cryptoStream.Write(cryptedBytes, 0, cryptedBytes.Length);
							cryptoStream.Close();
						}
					}
				}
				plainBytes = memoryStream.ToArray();
			}
			value = Encoding.UTF8.GetString(plainBytes).Remove(0, 8);
			m_DecryptionCache.TryAdd(CryptedString, value);
			return value;
		}

		/// <summary>
		/// Derives the same key and IV as the AES routines for the given passphrase. A provider is
		/// built on every call, but it is stored only when no entry exists yet for that passphrase.
		/// </summary>
		private static void SetupAESProvider(string PassPhrase)
		{
			if (m_AESDictionary == null)
			{
				m_AESDictionary = new Dictionary<string, AesCryptoServiceProvider>();
			}
			byte[] passwordBytes = Encoding.UTF8.GetBytes((PassPhrase + "{730D4155-FC1C-4C49-B890-13A248E17F03}").Substring(0, 24));
			byte[] salt = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
			Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(passwordBytes, salt, 1000);
			AesCryptoServiceProvider aesCryptoServiceProvider = new AesCryptoServiceProvider();
			aesCryptoServiceProvider.KeySize = 256;
			aesCryptoServiceProvider.BlockSize = 128;
			aesCryptoServiceProvider.Mode = CipherMode.CBC;
			aesCryptoServiceProvider.Key = rfc2898DeriveBytes.GetBytes(aesCryptoServiceProvider.KeySize / 8);
			aesCryptoServiceProvider.IV = rfc2898DeriveBytes.GetBytes(aesCryptoServiceProvider.BlockSize / 8);
			lock (m_AESDictionary)
			{
				if (!m_AESDictionary.ContainsKey(PassPhrase))
				{
					m_AESDictionary.Add(PassPhrase, aesCryptoServiceProvider);
				}
			}
		}

		public static string EncryptWithMostAdvanced(string OriginalString)
		{
			return EncryptWithMostAdvanced(OriginalString, "BelveNex Management Console");
		}

		public static string DecryptWithMostAdvanced(string CryptedString)
		{
			return DecryptWithMostAdvanced(CryptedString, "BelveNex Management Console");
		}

		/// <summary>
		/// Produces the same ciphertext format as the AM5 framing, but marks it with the header
		/// instead of "AM5…aME".
		/// </summary>
		public static string EncryptWithMostAdvanced(string OriginalString, string Passphrase)
		{
			return AES256_ENCRYPTED_SALTED_HEADER + EncryptAES256Salted(OriginalString, Passphrase);
		}

		/// <summary>
		/// Chooses an algorithm from the header and returns unheadered text unchanged. Replace
		/// removes every occurrence of the header, but the Base64 alphabet contains neither '!' nor
		/// '#', so only the prefix is removed. A null input throws at StartsWith.
		/// </summary>
		public static string DecryptWithMostAdvanced(string CryptedString, string Passphrase)
		{
			string result = null;
			if (CryptedString.StartsWith(AES256_ENCRYPTED_SALTED_HEADER))
			{
				result = DecryptAES256Salted(CryptedString.Replace(AES256_ENCRYPTED_SALTED_HEADER, string.Empty), Passphrase);
			}
			else if (CryptedString.StartsWith(TDES_ENCRYPTED_SALTED_HEADER))
			{
				result = DecryptTripleDESSalted(CryptedString.Replace(TDES_ENCRYPTED_SALTED_HEADER, string.Empty), Passphrase);
			}
			else if (CryptedString.StartsWith(TDES_ENCRYPTED_HEADER))
			{
				result = DecryptTripleDES(CryptedString.Replace(TDES_ENCRYPTED_HEADER, string.Empty), Passphrase);
			}
			else
			{
				result = CryptedString;
			}
			return result;
		}

		public static string GetEncryptionHeaderOfMostAdvanced()
		{
			return AES256_ENCRYPTED_SALTED_HEADER;
		}

		public static bool IsStringEncryptedWithMostAdvanced(string Input)
		{
			if (Input.StartsWith(GetEncryptionHeaderOfMostAdvanced()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Matches any of the three header prefixes; the AM-style framing is not recognized here.
		/// </summary>
		public static bool IsStringEncryptedWithAny(string Input)
		{
			if (Input.StartsWith(AES256_ENCRYPTED_SALTED_HEADER) || Input.StartsWith(TDES_ENCRYPTED_SALTED_HEADER) || Input.StartsWith(TDES_ENCRYPTED_HEADER))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Converts to UTC first (a value of unspecified Kind is treated as local time) and writes
		/// the T and Z as literals, with milliseconds. The invariant culture keeps the Gregorian
		/// calendar and fixed separators regardless of the thread's culture.
		/// </summary>
		public static string FormatAsISO8601(DateTime TimeStamp)
		{
			string format = "yyyy-MM-dd\\THH:mm:ss.fff\\Z";
			return TimeStamp.ToUniversalTime().ToString(format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Computes HMAC-SHA1 over the UTF-8 bytes of ActionName followed directly by TimeStamp,
		/// keyed by the UTF-8 password, and returns a 28-character Base64 string of the 20-byte
		/// hash. Because there is no separator, "ab" + "c" and "a" + "bc" give the same signature.
		/// </summary>
		public static string CalcSignature(string ActionName, string TimeStamp, string Password)
		{
			string message = ActionName + TimeStamp;
			Encoding encoding = new UTF8Encoding();
			byte[] key = encoding.GetBytes(Password);
			byte[] messageBytes = encoding.GetBytes(message.ToCharArray());
			HMACSHA1 hmac = new HMACSHA1(key);
			return Convert.ToBase64String(hmac.ComputeHash(messageBytes));
		}

		/// <summary>
		/// Any exception from WriteEntry, such as an unregistered source or missing rights, is
		/// swallowed, and the entry is lost without notice.
		/// </summary>
		public static void GuardedWriteToEventLog(string Source, string Message, EventLogEntryType Type)
		{
			try
			{
				EventLog.WriteEntry(Source, Message, Type);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns immediately and writes on a thread-pool task. The timestamp is therefore taken
		/// when the task runs, and entries from separate calls can land out of call order. Each
		/// entry is the time, a tab and the source, then the message, then a blank line. When BLIND
		/// is set, an entry is written instead as Base64 of its UTF-16 bytes on one line.
		/// </summary>
		public static void GuardedWriteToInternalLog(string Source, string Message)
		{
			bool BLIND = false;
			int TOTALLOOPS = 20;
			int SLEEPPERIOD = 1;
			Task.Factory.StartNew(delegate
			{
				try
				{
					string entry = $"{DateTime.Now}\t{Source}\r\n{Message}\r\n\r\n";
					string textToWrite = entry;
					if (BLIND)
					{
						byte[] bytes = Encoding.Unicode.GetBytes(entry);
						textToWrite = Convert.ToBase64String(bytes) + "\r\n";
					}
					// Tries up to 20 appends with a 1 ms sleep between failures, such as when
					// another process holds the file; after the last failure the entry is dropped.
					// The lock serializes appends only within this process.
					for (int i = 0; i < TOTALLOOPS; i++)
					{
						try
						{
							lock (LOCKOBJECT)
							{
								File.AppendAllText(InfoManager.GetInternalLogFilePath(), textToWrite);
							}
							break;
						}
						catch (Exception)
						{
							Thread.Sleep(SLEEPPERIOD);
						}
					}
				}
				catch (Exception)
				{
				}
			});
		}

		/// <summary>
		/// Returns up to 25 characters of context on each side of Focus at index, adding "..." on
		/// each side that was cut. For example, with a length of 100, index 40 and a 3-character
		/// Focus, the window runs from 15 to 68 and gets both ellipses; at index 10 the start
		/// clamps to 0 and there is no leading ellipsis. An end of exactly Input.Length - 1 is not
		/// clamped, so the last character is left out and "..." is added. An index beyond the input
		/// makes Substring throw.
		/// </summary>
		public static string FocusString(string Input, int index, string Focus)
		{
			int start = index - 25;
			int end = index + Focus.Length + 25;
			bool atStart = false;
			bool atEnd = false;
			if (start < 0)
			{
				atStart = true;
				start = 0;
			}
			if (end > Input.Length - 1)
			{
				atEnd = true;
				end = Input.Length;
			}
			string text = Input.Substring(start, end - start);
			if (!atStart)
			{
				text = "..." + text;
			}
			if (!atEnd)
			{
				text += "...";
			}
			return text;
		}

		/// <summary>
		/// The file holds a culture name, and surrounding whitespace is trimmed. An empty file
		/// gives the invariant culture, while an unknown name throws CultureNotFoundException
		/// before the try block. Only the calling thread's culture and UI culture change.
		/// </summary>
		public static void ReadLanguageSettingFile()
		{
			CultureInfo cultureInfo = null;
			string languageFilePath = InfoManager.GetLanguageFilePath();
			if (File.Exists(languageFilePath))
			{
				string cultureName = File.ReadAllText(languageFilePath).Trim();
				cultureInfo = new CultureInfo(cultureName);
			}
			if (cultureInfo != null)
			{
				try
				{
					Thread.CurrentThread.CurrentCulture = cultureInfo;
					Thread.CurrentThread.CurrentUICulture = cultureInfo;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// IsDefined matches names only and is case-sensitive, so an exact name parses directly;
		/// otherwise the names are searched ignoring case. Numeric text such as "5" and combined
		/// flags such as "A, B" match no single name and return defaultValue. Null or empty input
		/// also returns defaultValue. A T that is not an enum throws.
		/// </summary>
		public static T StringToEnum<T>(string value, T defaultValue)
		{
			if (!string.IsNullOrEmpty(value))
			{
				if (Enum.IsDefined(typeof(T), value))
				{
					return (T)Enum.Parse(typeof(T), value, true);
				}
				string[] names = Enum.GetNames(typeof(T));
				foreach (string name in names)
				{
					if (name.Equals(value, StringComparison.OrdinalIgnoreCase))
					{
						return (T)Enum.Parse(typeof(T), name);
					}
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// Only the first character changes, using the current culture's casing rules; the rest is
		/// left as given.
		/// </summary>
		public static string UppercaseFirst(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			char[] letters = s.ToCharArray();
			letters[0] = char.ToUpper(letters[0]);
			return new string(letters);
		}

		public static StringComparison OrdinalIgnoreCase
		{
			get
			{
				return StringComparison.OrdinalIgnoreCase;
			}
		}

		/// <summary>
		/// The pattern is anchored only at the start, so "*.txt" becomes "^(.*)\.txt" and also
		/// matches "a.txt.bak". The dot is escaped before '*' and '?' are expanded, because those
		/// expansions insert dots that must stay wildcards. Other regex metacharacters keep their
		/// regex meaning.
		/// </summary>
		private static string WildcardToRegexA(string pattern)
		{
			return "^" + pattern.Replace(".", "\\.").Replace("*", "(.*)").Replace("?", "(.{1,1})");
		}

		/// <summary>
		/// The pattern is anchored at both ends, and every ordinary character is passed through
		/// Regex.Escape. A backslash makes the next character literal, so "a\*b?" becomes
		/// "^a\*b.$". A trailing lone backslash is dropped.
		/// </summary>
		public static string WildcardToRegexB(string wildcard)
		{
			StringBuilder stringBuilder = new StringBuilder(wildcard.Length + 8);
			stringBuilder.Append("^");
			for (int i = 0; i < wildcard.Length; i++)
			{
				char c = wildcard[i];
				switch (c)
				{
				case '*':
					stringBuilder.Append(".*");
					break;
				case '?':
					stringBuilder.Append(".");
					break;
				case '\\':
					if (i < wildcard.Length - 1)
					{
						i++;
						stringBuilder.Append(Regex.Escape(wildcard[i].ToString()));
					}
					break;
				default:
					stringBuilder.Append(Regex.Escape(wildcard[i].ToString()));
					break;
				}
			}
			stringBuilder.Append("$");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Replaces each character from the platform's invalid-file-name list; if replaceChar is
		/// itself on that list, it remains in the result.
		/// </summary>
		public static string MakeSafeFilename(string filename, char replaceChar)
		{
			char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
			foreach (char oldChar in invalidFileNameChars)
			{
				filename = filename.Replace(oldChar, replaceChar);
			}
			return filename;
		}

		/// <summary>
		/// Always wraps the value in quotes and doubles any embedded quotes, so He said "hi"
		/// becomes "He said ""hi""". Null and empty both give "".
		/// </summary>
		public static string EscapeStringForCSV(string Value)
		{
			if (string.IsNullOrEmpty(Value))
			{
				return "\"\"";
			}
			return "\"" + Value.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// Writes a leading comma before the field, so the first field of a row must be appended
		/// without this helper.
		/// </summary>
		public static void EscapeAndAddValue(StringBuilder theStringBuilder, string Value)
		{
			theStringBuilder.Append("," + EscapeStringForCSV(Value));
		}

		/// <summary>
		/// Applies the ODBC rewrite when the string names the MSDASQL provider, a DSN or a driver.
		/// For example, "Provider=MSDASQL;Data Source=src;User ID=bob;Password=pw" becomes
		/// "Provider=MSDASQL;DSN=src;uid=bob;pwd=pw". Oracle OLE DB strings only lose their Persist
		/// Security Info setting, and any other string is returned unchanged with the flag false.
		/// </summary>
		public static string PurifyOdbcConnectionString(string ConnectionString, out bool IsOdbcConnectionString)
		{
			IsOdbcConnectionString = false;
			string lowerConnectionString = ConnectionString.ToLower();
			if (lowerConnectionString.Contains("provider=msdasql") || lowerConnectionString.Contains("dsn=") || lowerConnectionString.Contains("driver="))
			{
				IsOdbcConnectionString = true;
				string password = string.Empty;
				string userId = string.Empty;
				// User ID is extracted only when "password" appears somewhere in the string.
				// Substring(8) keeps the '=', so "Password=pw" becomes "pwd=pw" and "User ID=bob"
				// becomes "uid=bob". Parts with leading spaces do not match the prefixes.
				if (lowerConnectionString.Contains("password"))
				{
					string[] parts = ConnectionString.Split(';');
					foreach (string part in parts)
					{
						if (part.StartsWith("password=", StringComparison.InvariantCultureIgnoreCase))
						{
							password = "pwd" + part.Substring(8);
						}
						else if (part.StartsWith("user id=", StringComparison.InvariantCultureIgnoreCase))
						{
							userId = "uid" + part.Substring(7);
						}
					}
				}
				if (lowerConnectionString.Contains("extended properties="))
				{
					// The greedy ".*" removes everything up to and including the last "Extended
					// Properties=" on the line, leaving only the value that follows it.
					ConnectionString = Regex.Replace(ConnectionString, ".*Extended Properties=", string.Empty, RegexOptions.IgnoreCase);
				}
				else if (lowerConnectionString.Contains("data source="))
				{
					ConnectionString = Regex.Replace(ConnectionString, "Data Source=", "DSN=", RegexOptions.IgnoreCase);
				}
				List<string> list = new List<string>(ConnectionString.Split(';'));
				bool userIdPlaced = string.IsNullOrEmpty(userId);
				bool passwordPlaced = string.IsNullOrEmpty(password);
				// Walks backwards so that RemoveAt does not shift entries that have not been
				// visited yet. Existing uid and pwd entries get the extracted values, and "User
				// ID" and "Password" entries are removed. "Initial Catalog=db" becomes "Initial
				// Catalog=db;DATABASE=db" in one list entry, which the join turns into two
				// settings.
				for (int i = list.Count - 1; i >= 0; i--)
				{
					if (list[i].StartsWith("uid", StringComparison.InvariantCultureIgnoreCase))
					{
						if (!string.IsNullOrEmpty(userId))
						{
							list[i] = userId;
						}
						userIdPlaced = true;
					}
					else if (list[i].StartsWith("pwd", StringComparison.InvariantCultureIgnoreCase))
					{
						if (!string.IsNullOrEmpty(password))
						{
							list[i] = password;
						}
						passwordPlaced = true;
					}
					else if (list[i].StartsWith("user id", StringComparison.InvariantCultureIgnoreCase) || list[i].StartsWith("password", StringComparison.InvariantCultureIgnoreCase))
					{
						list.RemoveAt(i);
					}
					else if (list[i].StartsWith("initial catalog", StringComparison.InvariantCultureIgnoreCase))
					{
						string[] nameAndValue = list[i].Split('=');
						list[i] = $"{list[i]};DATABASE={nameAndValue[1]}";
					}
				}
				// If the string had no uid or pwd entry, the extracted values are appended at the
				// end, uid first.
				if (!userIdPlaced)
				{
					list.Add(userId);
				}
				if (!passwordPlaced)
				{
					list.Add(password);
				}
				// Trim removes double quotes at either end of the joined result, such as those
				// left around an Extended Properties value.
				ConnectionString = string.Join(";", list).Trim('"');
			}
			else if (lowerConnectionString.Contains("provider=oraoledb"))
			{
				ConnectionString = Regex.Replace(ConnectionString, "Persist Security Info=((True)|(False));*", string.Empty, RegexOptions.IgnoreCase);
			}
			return ConnectionString;
		}

		/// <summary>
		/// Values are inserted verbatim, so a ';' inside any value would split the setting. A MySQL
		/// string leaves out Pwd when the password is empty. An integer that matches none of the
		/// three cases returns an empty string.
		/// </summary>
		public static string GetFormedConnectionString(int dataStoreType, string server, string database, string user, string password)
		{
			string result = string.Empty;
			switch ((DataStoreEnumeration)dataStoreType)
			{
			case DataStoreEnumeration.SQLServer:
				result = $"Data Source={server};Initial Catalog={database};User ID={user};Password={password};";
				break;
			case DataStoreEnumeration.MySQL:
				if (!string.IsNullOrEmpty(password))
				{
					result = $"Host={server};Database={database};Uid={user};Pwd={password};Charset=utf8;Found Rows=true;";
				}
				else
				{
					result = $"Host={server};Database={database};Uid={user};Charset=utf8;Found Rows=true;";
				}
				break;
			case DataStoreEnumeration.Oracle:
				result = $"DATA SOURCE={server};USER ID={user};PASSWORD={password};PERSIST SECURITY INFO=True;";
				break;
			}
			return result;
		}
	}
}
