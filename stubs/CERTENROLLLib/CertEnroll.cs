// Stand-in for Windows' certificate-enrollment COM library (CERTENROLLLib), which cannot be had
// off Windows. It holds only the types, members and enum values that SSLCertificateHelper uses and
// does their work with BouncyCastle: an RSA key, a self-signed X.509 certificate with the given
// names, extensions and hash, and a PKCS#12 export of key and certificate. Only base64 encoding is
// supported, which is the one its caller asks for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace CERTENROLLLib
{
    public enum X500NameFlags { XCN_CERT_NAME_STR_NONE }

    public enum X509KeySpec { XCN_AT_SIGNATURE }

    public enum X509PrivateKeyExportFlags { XCN_NCRYPT_ALLOW_PLAINTEXT_EXPORT_FLAG }

    public enum ObjectIdGroupId { XCN_CRYPT_HASH_ALG_OID_GROUP_ID }

    public enum ObjectIdPublicKeyFlags { XCN_CRYPT_OID_INFO_PUBKEY_ANY }

    public enum AlgorithmFlags { AlgorithmFlagsNone }

    public enum AlternativeNameType { XCN_CERT_ALT_NAME_DNS_NAME, XCN_CERT_ALT_NAME_IP_ADDRESS }

    public enum EncodingType { XCN_CRYPT_STRING_BASE64 }

    public enum X509CertificateEnrollmentContext { ContextMachine }

    public enum InstallResponseRestrictionFlags { AllowUntrustedCertificate }

    public enum PFXExportOptions { PFXExportChainWithRoot }

    public class CX500DistinguishedName
    {
        internal X509Name Name { get; private set; }

        /// <summary>
        /// The stub ignores nameFlags and parses the string with BouncyCastle's X509Name, whereas
        /// the Windows method takes the flags into account when it parses the name.
        /// </summary>
        public void Encode(string strName, X500NameFlags nameFlags)
        {
            Name = new X509Name(strName);
        }
    }

    public class CX509PrivateKey
    {
        public string ProviderName { get; set; }
        public bool MachineContext { get; set; }
        public int Length { get; set; }
        public X509KeySpec KeySpec { get; set; }
        public X509PrivateKeyExportFlags ExportPolicy { get; set; }

        internal AsymmetricCipherKeyPair KeyPair { get; private set; }

        /// <summary>
        /// The stub ignores ProviderName, MachineContext, KeySpec and ExportPolicy and keeps the
        /// RSA key only in memory, whereas the real Create makes the key in the named provider's
        /// key store.
        /// </summary>
        public void Create()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), Length));
            KeyPair = generator.GenerateKeyPair();
        }
    }

    public class CObjectId
    {
        /// <summary>The algorithm name given, such as SHA512; null for an OID given by value.</summary>
        internal string AlgorithmName { get; private set; }
        internal DerObjectIdentifier Oid { get; private set; }

        public void InitializeFromAlgorithmName(ObjectIdGroupId groupId, ObjectIdPublicKeyFlags keyFlags, AlgorithmFlags algFlags, string strAlgorithmName)
        {
            AlgorithmName = strAlgorithmName;
            Oid = DigestUtilities.GetObjectIdentifier(strAlgorithmName);
        }

        public void InitializeFromValue(string strValue)
        {
            Oid = new DerObjectIdentifier(strValue);
        }
    }

    public class CObjectIds : List<CObjectId> { }

    public class CAlternativeName
    {
        internal GeneralName Name { get; private set; }

        /// <summary>
        /// The stub ignores the type argument and always builds a DNS name, whereas the real method
        /// builds the kind of name it is given.
        /// </summary>
        public void InitializeFromString(AlternativeNameType type, string strValue)
        {
            Name = new GeneralName(GeneralName.DnsName, strValue);
        }

        /// <summary>
        /// The stub ignores type and encoding: it always reads the data as base64 and always takes
        /// it as an IP address.
        /// </summary>
        public void InitializeFromRawData(AlternativeNameType type, EncodingType encoding, string strRawData)
        {
            Name = new GeneralName(GeneralName.IPAddress, new DerOctetString(Convert.FromBase64String(strRawData)));
        }
    }

    public class CAlternativeNames : List<CAlternativeName> { }

    public class CX509Extension
    {
        internal DerObjectIdentifier Oid { get; set; }
        internal Asn1Encodable Value { get; set; }
    }

    public class CX509Extensions : List<CX509Extension> { }

    public class CX509ExtensionAlternativeNames : CX509Extension
    {
        public void InitializeEncode(CAlternativeNames names)
        {
            Oid = X509Extensions.SubjectAlternativeName;
            Value = new GeneralNames(names.Select(n => n.Name).ToArray());
        }
    }

    public class CX509ExtensionEnhancedKeyUsage : CX509Extension
    {
        public void InitializeEncode(CObjectIds usages)
        {
            Oid = X509Extensions.ExtendedKeyUsage;
            Value = new ExtendedKeyUsage(usages.Select(u => u.Oid));
        }
    }

    /// <summary>
    /// A self-signed certificate: Encode signs it with the private key it was initialised from.
    /// </summary>
    public class CX509CertificateRequestCertificate
    {
        public CX500DistinguishedName Subject { get; set; }
        public CX500DistinguishedName Issuer { get; set; }
        public DateTime NotBefore { get; set; }
        public DateTime NotAfter { get; set; }
        public CObjectId HashAlgorithm { get; set; }
        public CX509Extensions X509Extensions { get; } = new CX509Extensions();

        internal CX509PrivateKey PrivateKey { get; private set; }
        internal BcCertificate Certificate { get; private set; }

        /// <summary>
        /// The stub keeps only the key and ignores the context and template name.
        /// </summary>
        public void InitializeFromPrivateKey(X509CertificateEnrollmentContext context, CX509PrivateKey privateKey, string strTemplateName)
        {
            PrivateKey = privateKey;
        }

        public void Encode()
        {
            var generator = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetSubjectDN(Subject.Name);
            generator.SetIssuerDN(Issuer.Name);
            generator.SetNotBefore(NotBefore);
            generator.SetNotAfter(NotAfter);
            generator.SetPublicKey(PrivateKey.KeyPair.Public);
            foreach (var extension in X509Extensions)
                generator.AddExtension(extension.Oid, false, extension.Value);
            var signer = new Asn1SignatureFactory(HashAlgorithm.AlgorithmName + "WITHRSA", PrivateKey.KeyPair.Private);
            Certificate = generator.Generate(signer);
        }
    }

    public class CX509Enrollment
    {
        public string CertificateFriendlyName { get; set; }

        private CX509CertificateRequestCertificate m_Request;
        private BcCertificate m_Installed;

        public void InitializeFromRequest(CX509CertificateRequestCertificate request)
        {
            m_Request = request;
        }

        /// <summary>
        /// A self-signed request is its own response: the signed certificate, as base64.
        /// </summary>
        public string CreateRequest(EncodingType encoding)
        {
            return Convert.ToBase64String(m_Request.Certificate.GetEncoded());
        }

        /// <summary>
        /// Takes the certificate given as base64 as the one that belongs to the request's key.
        /// </summary>
        public void InstallResponse(InstallResponseRestrictionFlags restrictions, string strResponse, EncodingType encoding, string strPassword)
        {
            // The stub keeps the certificate in this object only and ignores restrictions and
            // password, whereas the real method installs the certificate in a certificate store.
            m_Installed = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(Convert.FromBase64String(strResponse));
            if (!m_Installed.GetPublicKey().Equals(m_Request.PrivateKey.KeyPair.Public))
                throw new ArgumentException("The response does not belong to the request's key.");
        }

        /// <summary>
        /// The installed certificate with its private key as PKCS#12 under the password, as base64.
        /// </summary>
        public string CreatePFX(string strPassword, PFXExportOptions exportOptions, EncodingType encoding)
        {
            // The stub ignores exportOptions and writes just the one self-signed certificate with
            // its key.
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry(CertificateFriendlyName, new AsymmetricKeyEntry(m_Request.PrivateKey.KeyPair.Private),
                new[] { new X509CertificateEntry(m_Installed) });
            using (var stream = new MemoryStream())
            {
                store.Save(stream, strPassword.ToCharArray(), new SecureRandom());
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
