/*
 * Runs PrepareDefaultSelfSignedCertificate and RegisterSslOnPort against the machine certificate
 * store and against a bindings file named by NETSH_SSLCERT_FILE. It then reads back what they
 * wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using BelveNex.Utilities.v11;
using Org.BouncyCastle.X509;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    /// <summary>
    /// Needs stubs/ on PATH (the netsh stand-in) and root, for the LocalMachine Root store.
    /// </summary>
    public class SSLCertificateHelperTests : IDisposable
    {
        readonly string bindings = Path.GetTempFileName();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty bindings
        /// file, and Dispose clears both the variable and the file afterwards.
        /// </summary>
        public SSLCertificateHelperTests()
        {
            Environment.SetEnvironmentVariable("NETSH_SSLCERT_FILE", bindings);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("NETSH_SSLCERT_FILE", null);
            File.Delete(bindings);
        }

        [Fact]
        public void PrepareDefaultSelfSignedCertificateStoresAndBindsIt()
        {
            // A fresh subject name lets Find match exactly one certificate, which Single requires.
            string name = "belvenex-test-" + Guid.NewGuid().ToString("N");
            SSLCertificateHelper.PrepareDefaultSelfSignedCertificate(name, 48443);

            var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            X509Certificate2 cert = store.Certificates.Find(X509FindType.FindBySubjectName, name, false).Cast<X509Certificate2>().Single();
            // The certificate is removed before any assertion, so a failing check does not leave
            // it behind in the Root store.
            store.Remove(cert);
            store.Close();

            Assert.Equal("CN=" + name, cert.Subject);
            // Each subject alternative name entry is a pair, and index 1 holds the name text.
            var names = new X509CertificateParser().ReadCertificate(cert.RawData).GetSubjectAlternativeNames().Select(n => n[1].ToString()).ToList();
            Assert.Contains("localhost", names);
            Assert.Contains("127.0.0.1", names);
            // The binding line ends with a space after the thumbprint, and the expected text
            // includes that space.
            Assert.Contains($"ipport=0.0.0.0:48443 certhash={cert.Thumbprint} ", File.ReadAllText(bindings));
        }

        [Fact]
        public void RegisterSslOnPortPassesOnlyHexDigits()
        {
            SSLCertificateHelper.RegisterSslOnPort(48444, "AB cd:01\"; x");
            // From the input only ABcd01 survives: the spaces, colon, quote, semicolon and the
            // non-hex x are dropped, and letter case is kept.
            Assert.StartsWith("ipport=0.0.0.0:48444 certhash=ABcd01 appid={", File.ReadAllText(bindings));
        }
    }
}
