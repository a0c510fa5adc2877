/*
 * Exercises the string helpers through the IStringManager interface implemented by StringService
 * and through the static StringUtilities members, comparing exact output strings. Several tests
 * touch shared state: files at InfoManager paths, the internal log and the current thread's
 * cultures. Those tests create their own files and restore the state in finally blocks, so later
 * tests see it unchanged.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using BelveNex.Utilities.v11;
using BelveNex.Utilities.v11.Checksum;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    public class StringTests
    {
        readonly IStringManager strings = new StringService();

        [Fact]
        public void PathsFileNamesHostsAndPortsAreSplit()
        {
            // GetPath keeps the trailing backslash, and GetPort returns -1 when the text has no
            // port part.
            Assert.Equal(@"C:\dir\", strings.GetPath(@"C:\dir\file.txt"));
            Assert.Equal("file.txt", strings.GetFilename(@"C:\dir\file.txt"));
            Assert.Equal("host", strings.GetHostname("host:8080"));
            Assert.Equal(8080, strings.GetPort("host:8080"));
            Assert.Equal(-1, strings.GetPort("host"));
        }

        [Fact]
        public void MakeEllipsedStringCutsAtAWordAndKeepsTheFirstLine()
        {
            // With a limit of 12, the 17-character text is cut back to its last whole word, hello
            // world, and three dots are added; text after a newline is dropped, and null gives an
            // empty string.
            Assert.Equal("hello world...", strings.MakeEllipsedString("hello world again", 12));
            Assert.Equal("short", strings.MakeEllipsedString("short\nsecond line", 12));
            Assert.Equal(string.Empty, strings.MakeEllipsedString(null, 12));
        }

        [Fact]
        public void NameValidators()
        {
            // Each pair shows one rule: quotes break construct names, a dot breaks constant names,
            // and a colon breaks file names. Variable names may not start with a digit, may start
            // with an underscore only when the second argument is true, and are refused at 1024
            // characters.
            Assert.True(strings.ValidateConstructName("My Task"));
            Assert.False(strings.ValidateConstructName("My \"Task\""));
            Assert.True(strings.IsValidConstantName("Const_1"));
            Assert.False(strings.IsValidConstantName("a.b"));
            Assert.True(strings.ValidateFilename("report.txt"));
            Assert.False(strings.ValidateFilename("a:b"));
            Assert.True(strings.IsValidVariableName("var1"));
            Assert.False(strings.IsValidVariableName("1var"));
            Assert.False(strings.IsValidVariableName("_var"));
            Assert.True(strings.IsValidVariableName("_var", true));
            Assert.False(strings.IsValidVariableName(new string('a', 1024)));
        }

        [Fact]
        public void EncodingsRoundTrip()
        {
            // The construct name holds every character Windows forbids in file names, so the round
            // trip shows each one is encoded and then decoded back.
            const string construct = "a\\b/c:d*e?f<g>h|i\"j";
            string fileName = strings.ConvertConstructNameToFileName(construct);
            Assert.True(strings.ValidateFilename(fileName));
            Assert.Equal(construct, strings.ConvertFileNameToConstructName(fileName));

            string html = strings.ConvertEscToHTML("\u0001a\u0007b\f");
            // Control characters become hex character references in uppercase without leading
            // zeros, as in &#xC; for form feed.
            Assert.Equal("&#x1;a&#x7;b&#xC;", html);
            Assert.Equal("\u0001a\u0007b\f", strings.ConvertHTMLToEsc(html));
        }

        [Fact]
        public void DatesAndTimesRoundTrip()
        {
            var moment = new DateTime(2024, 3, 5, 13, 4, 5);
            // Dates are written month/day/year with a 24-hour clock, and parsing the same text
            // gives back the exact moment.
            Assert.Equal("03/05/2024 13:04:05", strings.ConvertDateTimeToString(moment));
            Assert.Equal(moment, strings.ConvertStringToDateTime("03/05/2024 13:04:05"));
            Assert.Equal("13:04:05", strings.ConvertTimeToString(moment));
            // Only the time of day is compared, so the date part of the parsed value is not
            // checked.
            Assert.Equal(moment.TimeOfDay, strings.ConvertStringToTime("13:04:05").TimeOfDay);
            // The UTC value is written with milliseconds and a trailing Z.
            Assert.Equal("2024-03-05T13:04:05.006Z", strings.FormatAsISO8601(new DateTime(2024, 3, 5, 13, 4, 5, 6, DateTimeKind.Utc)));
        }

        [Fact]
        public void CalcSignatureIsTheBase64HmacSha1()
        {
            // RFC 2202 test case 2: HMAC-SHA1("Jefe", "what do ya want for nothing?") = effcdf6a...9a7c79
            Assert.Equal("7/zfauXrL6LSdBbV8YTfnCWafHk=", strings.CalcSignature("what do ya want ", "for nothing?", "Jefe"));
        }

        [Fact]
        public void FocusStringAddsEllipsesOnlyWhereCut()
        {
            string input = new string('a', 40) + "FOCUS" + new string('b', 40);
            // The 85-character input has FOCUS at index 40. The result keeps characters 15 through
            // 69 and marks both cut ends with dots, while a text the window already covers whole
            // comes back unchanged.
            Assert.Equal("..." + input.Substring(15, 55) + "...", strings.FocusString(input, 40, "FOCUS"));
            Assert.Equal("abcdef", strings.FocusString("abcdef", 2, "cd"));
        }

        [Fact]
        public void SmallConversions()
        {
            // Enum names match regardless of case, and an unknown name returns the supplied
            // default.
            Assert.Equal(ChecksumTypes.SHA256, strings.StringToEnum("sha256", ChecksumTypes.CRC));
            Assert.Equal(ChecksumTypes.MD5, StringUtilities.StringToEnum("nothing", ChecksumTypes.MD5));
            Assert.Equal("Abc", StringUtilities.UppercaseFirst("abc"));
            Assert.Equal(string.Empty, strings.UppercaseFirst(""));
            // The slash is replaced by the given character.
            Assert.Equal("a_b", StringUtilities.MakeSafeFilename("a/b", '_'));
            // HTTP maps to httpconnect, while socks5 passes through as it is.
            Assert.Equal("httpconnect", StringUtilities.MapToRebexProxyType("HTTP"));
            Assert.Equal("socks5", StringUtilities.MapToRebexProxyType("socks5"));
        }

        [Fact]
        public void WildcardToRegexBMatchesWholeNames()
        {
            // The pattern is anchored at both ends: * matches any run and ? exactly one character,
            // so a.tx and a.txt.bak both fail.
            var pattern = new Regex(StringUtilities.WildcardToRegexB("*.t?t"));
            Assert.Matches(pattern, "a.txt");
            Assert.DoesNotMatch(pattern, "a.tx");
            Assert.DoesNotMatch(pattern, "a.txt.bak");
            // A backslash before * makes it a literal star.
            var literal = new Regex(strings.WildcardToRegexB(@"a\*b"));
            Assert.Matches(literal, "a*b");
            Assert.DoesNotMatch(literal, "axb");
        }

        [Fact]
        public void CsvEscaping()
        {
            // Values are wrapped in quotes with inner quotes doubled, and null gives an empty
            // quoted value.
            Assert.Equal("\"a\"\"b\"", StringUtilities.EscapeStringForCSV("a\"b"));
            Assert.Equal("\"\"", strings.EscapeStringForCSV(null));
            var line = new StringBuilder("x");
            // The value is appended after a comma, in quotes.
            StringUtilities.EscapeAndAddValue(line, "y");
            Assert.Equal("x,\"y\"", line.ToString());
        }

        [Theory]
        [InlineData("Driver={SQL Server};Server=s;UID=bob;PWD=pw", "Driver={SQL Server};Server=s;UID=bob;PWD=pw", true)]
        [InlineData("Provider=MSDASQL;Data Source=dsn;User ID=bob;Password=pw", "Provider=MSDASQL;DSN=dsn;uid=bob;pwd=pw", true)]
        [InlineData("Driver={SQL Server};UID=old;Initial Catalog=db;User ID=bob;Password=pw", "Driver={SQL Server};uid=bob;Initial Catalog=db;DATABASE=db;pwd=pw", true)]
        [InlineData("Provider=MSDASQL.1;Extended Properties=\"DSN=x;UID=u\"", "DSN=x;UID=u", true)]
        [InlineData("Provider=OraOLEDB.Oracle;Persist Security Info=True;Data Source=db", "Provider=OraOLEDB.Oracle;Data Source=db", false)]
        public void PurifyOdbcConnectionString(string input, string expected, bool isOdbc)
        {
            Assert.Equal(expected, StringUtilities.PurifyOdbcConnectionString(input, out bool odbc));
            Assert.Equal(isOdbc, odbc);
        }

        [Fact]
        public void GetFormedConnectionStringForEachStore()
        {
            // Each store uses its own key names: MySQL drops Pwd when the password is empty,
            // Oracle ignores the database name, and an unknown store number yields an empty
            // string.
            Assert.Equal("Data Source=s;Initial Catalog=d;User ID=u;Password=p;", strings.GetFormedConnectionString((int)DataStoreEnumeration.SQLServer, "s", "d", "u", "p"));
            Assert.Equal("Host=s;Database=d;Uid=u;Pwd=p;Charset=utf8;Found Rows=true;", strings.GetFormedConnectionString((int)DataStoreEnumeration.MySQL, "s", "d", "u", "p"));
            Assert.Equal("Host=s;Database=d;Uid=u;Charset=utf8;Found Rows=true;", strings.GetFormedConnectionString((int)DataStoreEnumeration.MySQL, "s", "d", "u", ""));
            Assert.Equal("DATA SOURCE=s;USER ID=u;PASSWORD=p;PERSIST SECURITY INFO=True;", strings.GetFormedConnectionString((int)DataStoreEnumeration.Oracle, "s", "d", "u", "p"));
            Assert.Equal(string.Empty, strings.GetFormedConnectionString(99, "s", "d", "u", "p"));
        }

        [Fact]
        public void BuildNumberComesFromBuildInfoBesideTheAssembly()
        {
            string buildInfo = InfoManager.GetExePath() + "buildinfo.inf";
            // Without buildinfo.inf the string is empty; the file is deleted in finally so later
            // runs start without it.
            Assert.Equal(string.Empty, strings.ConstructBuildNumberString());
            // The Build and Date lines feed the bracketed text.
            File.WriteAllText(buildInfo, "Build=12200\nDate=2024-01-02\n");
            try
            {
                Assert.Equal("[Build 12200, 2024-01-02]", strings.ConstructBuildNumberString());
            }
            finally
            {
                File.Delete(buildInfo);
            }
        }

        [Fact]
        public void UniqueNamesAreFreeAndInPlace()
        {
            string dir = Path.GetTempPath();
            // The file name lies directly in the given directory, ends with the extension and does
            // not exist yet; the temp directory name is under the user's temp path and is not
            // created.
            string file = strings.GetUniqueFileName(dir, ".log");
            Assert.Equal(Path.Combine(dir, Path.GetFileName(file)), file);
            Assert.EndsWith(".log", file);
            Assert.False(File.Exists(file));
            string temp = strings.GetUniqueTempDirectory();
            Assert.StartsWith(InfoManager.GetUsersTempPath(), temp);
            Assert.False(Directory.Exists(temp));
        }

        [Fact]
        public void GuardedWriteToInternalLogAppendsToTheInternalLog()
        {
            string text = Guid.NewGuid().ToString("N");
            strings.GuardedWriteToInternalLog("Tests", text);
            var watch = Stopwatch.StartNew();
            string path = InfoManager.GetInternalLogFilePath();
            // The log entry may land after the call returns, so the file is polled every 50 ms for
            // up to 10 seconds; the entry shows the source, then a CRLF, then the text.
            while (!(File.Exists(path) && File.ReadAllText(path).Contains("Tests\r\n" + text)) && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            Assert.Contains("Tests\r\n" + text, File.ReadAllText(path));
        }

        [Fact]
        public void ReadLanguageSettingFileSetsTheCulture()
        {
            // Both cultures are saved first and restored in finally, because they belong to the
            // thread and would otherwise leak into later tests run on it.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            // The language file holds just a culture name.
            File.WriteAllText(InfoManager.GetLanguageFilePath(), "fr-FR\n");
            try
            {
                strings.ReadLanguageSettingFile();
                Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally
            {
                File.Delete(InfoManager.GetLanguageFilePath());
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void CaptionsComeFromTheShippedResources()
        {
            // The caption constant must resolve to the text in the shipped resources.
            Assert.Equal("Priorities", StringManager.OPTIONSFORM_PRIORITIESPANEL_TITLE);
        }
    }
}
