using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CERTENROLLLib;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace BelveNex.Utilities.v11
{
    public class SSLCertificateHelper
    {
        public static void PrepareDefaultSelfSignedCertificate(string certName, int port)
        {
            // Step 1: Generate Cert
            X509Certificate2 cert = GenerateCert(certName);

            // Step 2: Register
            RegisterSslOnPort(port, cert.Thumbprint);
        }

        /// <summary>
        /// Runs netsh twice, deleting before adding, so a previous binding for the port does not
        /// block the add.
        /// </summary>
        public static void RegisterSslOnPort(int port, string certThumbprint)
        {
            // Only hex digits may reach the command line
            certThumbprint = new string((certThumbprint ?? string.Empty).Where(Uri.IsHexDigit).ToArray());

            // Remove SSL Certificate
            string args = $@"http delete sslcert ipport=0.0.0.0:{port}";
            ProcessStartInfo deletestartInfo = new ProcessStartInfo(@"netsh", args);
            deletestartInfo.RedirectStandardOutput = true;
            deletestartInfo.UseShellExecute = false;
            deletestartInfo.CreateNoWindow = true;

            Process deleteproc = Process.Start(deletestartInfo);

            // Draining stdout before WaitForExit keeps the child from blocking on a full pipe.
            // Lines go only to debug output and the exit code is not read, so a failed delete, for
            // instance when no binding exists, does not stop the add step.
            while (!deleteproc.StandardOutput.EndOfStream)
            {
                string line = deleteproc.StandardOutput.ReadLine();
                Debug.WriteLine(line);
            }
            deleteproc.WaitForExit();

            // Add SSL Certificate
            Guid guid = Guid.NewGuid();
            // Triple braces in the interpolated string yield one literal brace on each side, e.g.
            // appid={0f8fad5b-d9cb-469f-a165-70867728950e}; a fresh application id is made on
            // every call.
            string addArgs = $@"http add sslcert ipport=0.0.0.0:{port} certhash={certThumbprint} appid={{{guid}}}";
            ProcessStartInfo startInfo = new ProcessStartInfo(@"netsh", addArgs);
            startInfo.RedirectStandardOutput = true;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;

            Process proc = Process.Start(startInfo);

            while (!proc.StandardOutput.EndOfStream)
            {
                string line = proc.StandardOutput.ReadLine();
                Debug.WriteLine(line);
            }
            proc.WaitForExit();

        }

        static X509Certificate2 GenerateCert(string certName)
        {
            X509Certificate2 cert = null;


            // The store stays open across both branches below; it is closed once a valid
            // certificate is kept, or after a new one has been added.
            X509Store store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);

            store.Open(OpenFlags.ReadWrite);

            // Search for existing certificate
            var certCol = store.Certificates.Find(X509FindType.FindBySubjectName, certName, false);
            // Find runs with validOnly false, so expired or untrusted matches come back too and
            // are checked by Verify; only the first match is considered.
            if (certCol.Count > 0)
            {
                cert = certCol[0];

                // Delete if certificate is no longer valid
                if (!cert.Verify())
                {
                    store.Remove(cert);
                    cert = null;
                }
                else
                    store.Close();
            }

            // If no certificate found that is valid, generate one
            if (cert == null)
            {
                // If no existing cert, generate one
                cert = CreateSelfSignedCertificate(certName);

                // Add to Store
                store.Add(cert);
                
                // Save to Store. 
                store.Close();
            }

            return cert;
        }

        /// <summary>
        /// Builds the certificate through the CertEnroll COM API with a 2048-bit machine-context
        /// signature key and SHA512 signing. It adds a server-authentication extended key usage and
        /// subject alternative names for localhost plus each address from GetIPAddresses. Subject
        /// and issuer are the same name, which makes it self-signed.
        /// </summary>
        static X509Certificate2 CreateSelfSignedCertificate(string subjectName)
        {
            var dn = new CX500DistinguishedName();
            dn.Encode("CN=" + subjectName, X500NameFlags.XCN_CERT_NAME_STR_NONE);

            var privateKey = new CX509PrivateKey();
            privateKey.ProviderName = "Microsoft Base Cryptographic Provider v1.0";
            privateKey.MachineContext = true;
            privateKey.Length = 2048;
            privateKey.KeySpec = X509KeySpec.XCN_AT_SIGNATURE;
            // Plaintext export is allowed so CreatePFX below can write the private key into the
            // PKCS#12 blob.
            privateKey.ExportPolicy = X509PrivateKeyExportFlags.XCN_NCRYPT_ALLOW_PLAINTEXT_EXPORT_FLAG;
            privateKey.Create();

            var hashobj = new CObjectId();
            hashobj.InitializeFromAlgorithmName(ObjectIdGroupId.XCN_CRYPT_HASH_ALG_OID_GROUP_ID,
                ObjectIdPublicKeyFlags.XCN_CRYPT_OID_INFO_PUBKEY_ANY,
                AlgorithmFlags.AlgorithmFlagsNone, "SHA512");

            var serverauthoid = new CObjectId();
            serverauthoid.InitializeFromValue("1.3.6.1.5.5.7.3.1"); // Server Authentication
            var oidlist = new CObjectIds();
            oidlist.Add(serverauthoid);
            var enhancedKeyUsage = new CX509ExtensionEnhancedKeyUsage();
            enhancedKeyUsage.InitializeEncode(oidlist);

            var subjectAlternativeNames = new CAlternativeNames();
            var dnsNameAlternativeName = new CAlternativeName();
            dnsNameAlternativeName.InitializeFromString(AlternativeNameType.XCN_CERT_ALT_NAME_DNS_NAME, "localhost");
            subjectAlternativeNames.Add(dnsNameAlternativeName);

            // Add IP Address
            string hostName;
            var ipAddresses = GetIPAddresses(out hostName);

            foreach (var ipAddress in ipAddresses)
            {
                var ipNameAlternativeName = new CAlternativeName();
                ipNameAlternativeName.InitializeFromRawData(AlternativeNameType.XCN_CERT_ALT_NAME_IP_ADDRESS, EncodingType.XCN_CRYPT_STRING_BASE64,
                    Convert.ToBase64String(ipAddress.GetAddressBytes()));
                subjectAlternativeNames.Add(ipNameAlternativeName);
            }

            var alternativeNamesExtension = new CX509ExtensionAlternativeNames();
            alternativeNamesExtension.InitializeEncode(subjectAlternativeNames);   
                        
            // Create the self signing request
            var cert = new CX509CertificateRequestCertificate();
            cert.InitializeFromPrivateKey(X509CertificateEnrollmentContext.ContextMachine, privateKey, "");
            cert.Subject = dn;
            cert.Issuer = dn;
            // Starting one day back keeps the certificate valid on clocks that run slightly
            // behind; it expires ten years after creation.
            cert.NotBefore = DateTime.UtcNow.AddDays(-1);
            cert.NotAfter = DateTime.UtcNow.AddYears(10); 
            cert.X509Extensions.Add((CX509Extension)alternativeNamesExtension);
            cert.X509Extensions.Add((CX509Extension)enhancedKeyUsage);
            cert.HashAlgorithm = hashobj; 
            cert.Encode();

            var enrollment = new CX509Enrollment();
            enrollment.InitializeFromRequest(cert); 
            enrollment.CertificateFriendlyName = subjectName;
            
            var certdata = enrollment.CreateRequest(EncodingType.XCN_CRYPT_STRING_BASE64);
            // Feeding the request back as its own response installs the self-signed certificate
            // with its private key; AllowUntrustedCertificate is needed because no trusted issuer
            // signs it.
            enrollment.InstallResponse(InstallResponseRestrictionFlags.AllowUntrustedCertificate, certdata, EncodingType.XCN_CRYPT_STRING_BASE64, "");

            // Export the certificate with its private key as PKCS#12
            var base64encoded = enrollment.CreatePFX("", PFXExportOptions.PFXExportChainWithRoot,
                EncodingType.XCN_CRYPT_STRING_BASE64);

            // Instantiate the target class with the PKCS#12 data (and the empty password)
            return new System.Security.Cryptography.X509Certificates.X509Certificate2(
                System.Convert.FromBase64String(base64encoded), "",
                // Mark the private key as exportable
                System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable
            );
        }

        /// <summary>
        /// Gets all IPAddresses for localhost
        /// </summary>
        static IEnumerable<IPAddress> GetIPAddresses(out string hostName)
        {
            hostName = Dns.GetHostName();

            // Loopback is always listed first, followed by every IPv4 address the host name
            // resolves to; IPv6 results are dropped.
            var ipList = new List<IPAddress> { IPAddress.Parse("127.0.0.1") };

            var addresses = Dns.GetHostAddresses(hostName);

            if (addresses != null)
            {
                ipList.AddRange(addresses.Where(x => x.AddressFamily == AddressFamily.InterNetwork));
            }

            return ipList;
        }
    }
}
