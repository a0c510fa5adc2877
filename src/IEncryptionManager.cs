/*
 * Declares string encryption and decryption over several schemes: a BelveNex string format, Triple
 * DES with and without salt, AES-256 with salt, and a most-advanced family with its own header
 * getter. Many operations come as overload pairs, one taking an explicit passphrase and one
 * without. Detection members test whether input is in an encrypted form, and comparison members
 * work on two encrypted strings.
 */
using System;

namespace BelveNex.Utilities.v11
{
    public interface IEncryptionManager
    {
        #region BelveNex String Encryption

        bool IsEncryptedBelveNexString(string stringToCheck);

        /// <summary>
        /// Reports success through the return value and delivers the result through
        /// encryptedString, unlike the string-returning overload below it.
        /// </summary>
        bool EncryptBelveNexString(string originalString, string passphrase, out string encryptedString);

        string EncryptBelveNexString(string originalString, string passphrase);

        string EncryptTripleDES(string originalString);

        string EncryptTripleDES(string originalString, string passphrase);

        bool DecryptBelveNexString(String encryptedString, string passphrase, bool mustBeEncrypted, out string decryptedString);

        /// <summary>
        /// Callers that omit mustBeEncrypted pass false.
        /// </summary>
        bool CompareDecryptedBelveNexString(string firstEncryptedString, string secondEncryptedString, int triggerType, bool mustBeEncrypted = false);

        bool IsSameEncryptedValues(string firstEncryptedString, string secondEncryptedString);

        string DecryptBelveNexString(string encryptedString, string passphrase);

        string DecryptTripleDES(string encryptedString);

        string DecryptTripleDES(string encryptedString, string passphrase);

        string EncryptTripleDESSalted(string originalString);

        string DecryptTripleDESSalted(string encryptedString);

        string DecryptTripleDESSalted(string encryptedString, string passphrase);

        string EncryptAES256Salted(string originalString);

        string DecryptAES256Salted(string encryptedString);

        string EncryptAES256Salted(string originalString, string passphrase);

        string DecryptAES256Salted(string encryptedString, string passphrase);

        string EncryptWithMostAdvanced(string originalString);

        string DecryptWithMostAdvanced(string encryptedString);

        string EncryptWithMostAdvanced(string originalString, string passphrase);

        string DecryptWithMostAdvanced(string encryptedString, string passphrase);

        string GetEncryptionHeaderOfMostAdvanced();

        bool IsStringEncryptedWithMostAdvanced(string input);

        bool IsStringEncryptedWithAny(string input);

        #endregion

        /// <summary>
        /// Passphrase overload of EncryptTripleDESSalted, declared outside the region.
        /// </summary>
        string EncryptTripleDESSalted(string originalString, string passphrase);
    }
}
