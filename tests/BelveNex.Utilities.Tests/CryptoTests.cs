/*
 * Tests CryptPassword and IEncryptionManager through round trips: whatever is encrypted must
 * decrypt back to the same text. The tests also fix what comes back for a wrong password, for text
 * that is not encrypted, and for strings in the older Triple DES forms. No test depends on a fixed
 * cipher text, only on headers and on decrypting back, because two encryptions of one text differ.
 */
using BelveNex.Utilities.v11;
using Xunit;

namespace BelveNex.Utilities.Tests
{
    public class CryptPasswordTests
    {
        [Fact]
        public void RoundTripsWithTheSamePasswordAndGivesTheInputBackOtherwise()
        {
            var crypt = new CryptPassword();
            string cipher = crypt.Encrypt("top secret", "pw1");
            Assert.NotEqual("top secret", cipher);
            Assert.Equal("top secret", crypt.Decrypt(cipher, "pw1"));
            // A wrong password does not throw. It gives the cipher text back unchanged, and so
            // does input that is not base64.
            Assert.Equal(cipher, crypt.Decrypt(cipher, "other"));
            Assert.Equal("not base64!", crypt.Decrypt("not base64!", "pw1"));
        }
    }

    public class EncryptionManagerTests
    {
        readonly IEncryptionManager manager = new EncryptionManager();

        [Fact]
        public void BelveNexStringsRoundTripWithAndWithoutPassphrase()
        {
            // The bool overloads report success and pass the result through an out parameter.
            // Encrypted BelveNex strings start with AM5.
            Assert.True(manager.EncryptBelveNexString("hello", "pass", out string encrypted));
            Assert.True(manager.IsEncryptedBelveNexString(encrypted));
            Assert.StartsWith("AM5", encrypted);
            Assert.Equal("hello", manager.DecryptBelveNexString(encrypted, "pass"));
            Assert.True(manager.DecryptBelveNexString(encrypted, "pass", true, out string decrypted));
            Assert.Equal("hello", decrypted);

            // A null passphrase at encryption and an empty one at decryption must reach the same
            // default key.
            string withDefault = manager.EncryptBelveNexString("hello", null);
            Assert.Equal("hello", manager.DecryptBelveNexString(withDefault, ""));
        }

        [Fact]
        public void PlainTextIsNotTakenForABelveNexString()
        {
            Assert.False(manager.IsEncryptedBelveNexString("plain text"));
            // When the third argument is true, plain text counts as a failure but is still passed
            // through as the result. When it is false, the same input counts as a success.
            Assert.False(manager.DecryptBelveNexString("plain text", "p", true, out string result));
            Assert.Equal("plain text", result);
            Assert.True(manager.DecryptBelveNexString("plain text", "p", false, out result));
            Assert.Equal("plain text", manager.DecryptBelveNexString("plain text", "p"));
        }

        [Fact]
        public void EachAlgorithmRoundTrips()
        {
            // The overloads without a key use a built-in default. Each keyed pair must be given
            // the same key on both sides.
            Assert.Equal("tdes", manager.DecryptTripleDES(manager.EncryptTripleDES("tdes")));
            Assert.Equal("tdes p", manager.DecryptTripleDES(manager.EncryptTripleDES("tdes p", "another key"), "another key"));
            Assert.Equal("salted", manager.DecryptTripleDESSalted(manager.EncryptTripleDESSalted("salted")));
            Assert.Equal("salted p", manager.DecryptTripleDESSalted(manager.EncryptTripleDESSalted("salted p", "my pass"), "my pass"));
            Assert.Equal("aes", manager.DecryptAES256Salted(manager.EncryptAES256Salted("aes")));
            Assert.Equal("aes p", manager.DecryptAES256Salted(manager.EncryptAES256Salted("aes p", "my pass"), "my pass"));
        }

        [Fact]
        public void MostAdvancedUsesItsHeaderAndDecryptsEveryHeader()
        {
            string encrypted = manager.EncryptWithMostAdvanced("text", "pw");
            Assert.StartsWith(manager.GetEncryptionHeaderOfMostAdvanced(), encrypted);
            Assert.True(manager.IsStringEncryptedWithMostAdvanced(encrypted));
            Assert.Equal("text", manager.DecryptWithMostAdvanced(encrypted, "pw"));
            Assert.Equal("text", manager.DecryptWithMostAdvanced(manager.EncryptWithMostAdvanced("text")));

            // The older forms are built by hand, as a StringManager header constant followed by
            // the bare cipher text. DecryptWithMostAdvanced must accept these older headers as
            // well as its own.
            string salted = StringManager.TDES_ENCRYPTED_SALTED_HEADER + manager.EncryptTripleDESSalted("text", "pw");
            string tdes = StringManager.TDES_ENCRYPTED_HEADER + manager.EncryptTripleDES("text", "pw");
            foreach (string older in new[] { salted, tdes })
            {
                Assert.True(manager.IsStringEncryptedWithAny(older));
                Assert.False(manager.IsStringEncryptedWithMostAdvanced(older));
                Assert.Equal("text", manager.DecryptWithMostAdvanced(older, "pw"));
            }
            Assert.True(manager.IsStringEncryptedWithAny(encrypted));
            Assert.False(manager.IsStringEncryptedWithAny("text"));
            // Text without a known header comes back unchanged.
            Assert.Equal("text", manager.DecryptWithMostAdvanced("text"));
        }

        [Fact]
        public void TwoEncryptionsOfOneTextCompareEqual()
        {
            string first = manager.EncryptBelveNexString("same", "");
            string second = manager.EncryptBelveNexString("same", "");
            // Encrypting the same text twice gives different cipher text. Equality therefore has
            // to be judged on the decrypted values, by CompareDecryptedBelveNexString here and by
            // IsSameEncryptedValues below.
            Assert.NotEqual(first, second);
            Assert.True(manager.CompareDecryptedBelveNexString(first, second, 0));
            Assert.False(manager.CompareDecryptedBelveNexString(first, manager.EncryptBelveNexString("other", ""), 0));
            Assert.True(manager.IsSameEncryptedValues(manager.EncryptWithMostAdvanced("same"), manager.EncryptWithMostAdvanced("same")));
            Assert.False(manager.IsSameEncryptedValues(manager.EncryptWithMostAdvanced("same"), manager.EncryptWithMostAdvanced("else")));
        }
    }
}
