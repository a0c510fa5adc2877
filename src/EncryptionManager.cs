namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// Forwards to StringManager. The passphrase-aware overloads that return a bool use a lazily
    /// created instance; the others call static members.
    /// </summary>
    public class EncryptionManager : IEncryptionManager
    {
        private StringManager m_StringManager;
        protected StringManager StringManagerInstance
        {
            // Creates the StringManager on first use and keeps it for later calls. This is not
            // synchronised across threads.
            get { return m_StringManager ?? (m_StringManager = new StringManager()); }
        }

        /// <summary>
        /// Determines if the string passed is an encrypted BelveNex string.
        /// </summary>
        /// <param name="stringToCheck">The string to check</param>
        /// <returns>True if this string is an encrypted BelveNex string. False otherwise.</returns>
        public bool IsEncryptedBelveNexString(string stringToCheck) { return StringManagerInstance.IsEncryptedBelveNexString(stringToCheck); }

        /// <summary>
        /// Encrypts the given string using the passphrase given as a triple des string with a "NEW" BelveNex marker.
        /// </summary>
        /// <param name="originalString">The clear text of the string.</param>
        /// <param name="passphrase">The passphrase to use to encrypt the string.</param>
        /// <param name="encryptedString">The encrypted string if the encryption was successful.</param>
        /// <returns>True if the original string passed was encrypted successfully. False if encryption failed.</returns>
        public bool EncryptBelveNexString(string originalString, string passphrase, out string encryptedString) { return StringManagerInstance.EncryptBelveNexString(originalString, passphrase, out encryptedString); }

        /// <summary>
        /// Encrypts the given string returning an encrypted value.
        /// </summary>
        /// <param name="originalString">The string to encrypt.</param>
        /// <param name="passphrase">The passphrase to utilize for encryption.</param>
        /// <returns>A new encrypted string.</returns>
        public string EncryptBelveNexString(string originalString, string passphrase) { return StringManager.EncryptBelveNexString(originalString, passphrase); }

        /// <summary>
        /// Encrypts the given string, returning the encrypted string using the default key.
        /// </summary>
        /// <param name="originalString">The string to encrypt with triple des.</param>
        /// <returns>The encrypted string</returns>
        public string EncryptTripleDES(string originalString) { return StringManager.EncryptTripleDES(originalString); }

        /// <summary>
        /// Encrypts the given string.
        /// </summary>
        /// <param name="originalString">The string to encrypt</param>
        /// <param name="passphrase">The passphrase to encrypt the string</param>
        /// <returns>The encrypted string</returns>
        public string EncryptTripleDES(string originalString, string passphrase) { return StringManager.EncryptTripleDES(originalString, passphrase); }

        /// <summary>
        /// Decrypts the given string if it is encrypted with the "NEW" perfix and postfix values.
        /// </summary>
        /// <param name="encryptedString">The string to attempt to decrypt.</param>
        /// <param name="mustBeEncrypted">Specified whether or not the string must be validated as encrypted using the 
        /// BelveNex Encryption procedure in order for the decryption to be considered a success.</param>
        /// <param name="passphrase">The passphrase to utilize for decryption.</param>
        /// <param name="decryptedString">The decrypted string if it was a success.</param>
        /// <returns>True if the string was successfully decrypted, false otherwise.</returns>
        public bool DecryptBelveNexString(string encryptedString, string passphrase, bool mustBeEncrypted, out string decryptedString) { return StringManagerInstance.DecryptBelveNexString(encryptedString, passphrase, mustBeEncrypted, out decryptedString); }

        /// <summary>
        /// Static method that compares two encrypted strings and determines if they are the same.
        /// </summary>
        /// <param name="firstEncryptedString">The first encrypted string.</param>
        /// <param name="secondEncryptedString">The second encrypted string to compare against.</param>
        /// <param name="triggerType">The trigger type in the current context. Search match (-100), Find First Child (50), 
        /// Find First File/Directory (50), Find First Registry Key (50), Find In Directory (50), Find Handle (50), Recent File (50), Recent Folder (50)</param>
        /// <param name="mustBeEncrypted">Specifies whether or not the original string must be encrypted in order for the comparison
        /// to take place. If set to true, then the original string must be encrypted and match the other string or the function will
        /// return false straight away. If set to false, then the comparison will be completed no matter whether or not the original
        /// string is in fact encrypted.</param>
        /// <returns>True if the two strings are present and the same when decrypted, false otherwise.</returns>
        public bool CompareDecryptedBelveNexString(string firstEncryptedString, string secondEncryptedString, int triggerType, bool mustBeEncrypted = false) { return StringManager.CompareDecyptedBelveNexString(firstEncryptedString, secondEncryptedString, triggerType, mustBeEncrypted); }

        /// <summary>
        /// Static method that compares two encrypted strings and determines if they are the same without decryption.
        /// </summary>
        /// <param name="firstEncryptedString">The first encrypted string.</param>
        /// <param name="secondEncryptedString">The second encrypted string to compare against.</param>
        /// <returns>True if the two strings are present and the same, false otherwise.</returns>
        public bool IsSameEncryptedValues(string firstEncryptedString, string secondEncryptedString) { return StringManager.IsSameEncryptedValues(firstEncryptedString, secondEncryptedString); }

        /// <summary>
        /// Decrypts the given string. Clients of this method should first determine whether or not the string given to them is encrypted, though
        /// calling IsEncryptedBelveNexString
        /// </summary>
        /// <param name="encryptedString">The encrypted string.</param>
        /// <param name="passphrase">The password to encrypt the string with.</param>
        /// <returns>The clear text of the string</returns>
        public string DecryptBelveNexString(string encryptedString, string passphrase) { return StringManager.DecryptBelveNexString(encryptedString, passphrase); }

        /// <summary>
        /// Decrypts the given string.
        /// </summary>
        /// <param name="encryptedString">The string to decrypt</param>
        public string DecryptTripleDES(string encryptedString) { return StringManager.DecryptTripleDES(encryptedString); }

        /// <summary>
        /// Decrypts the given string
        /// </summary>
        /// <param name="encryptedString">The string to decrypt</param>
        /// <param name="passphrase">The passphrase to use to decrypt the string.</param>
        public string DecryptTripleDES(string encryptedString, string passphrase) { return StringManager.DecryptTripleDES(encryptedString, passphrase); }

        /// <summary>
        /// Encrypts the given string, returning the encrypted string using the default key.
        /// </summary>
        /// <param name="originalString">The string to encrypt with triple des.</param>
        /// <returns>The encrypted string</returns>
        public string EncryptTripleDESSalted(string originalString) { return StringManager.EncryptTripleDESSalted(originalString); }

        /// <summary>
        /// Encrypts the given string.
        /// </summary>
        /// <param name="originalString">The string to encrypt</param>
        /// <param name="passphrase">The passphrase to encrypt the string</param>
        /// <returns>The encrypted string</returns>
        public string EncryptTripleDESSalted(string originalString, string passphrase) { return StringManager.EncryptTripleDESSalted(originalString, passphrase); }

        /// <summary>
        /// Decrypts the given string using the default key and a salted encryption method.
        /// </summary>
        /// <param name="encryptedString">The string to decrypt</param>
        public string DecryptTripleDESSalted(string encryptedString) { return StringManager.DecryptTripleDESSalted(encryptedString); }

        /// <summary>
        /// Decrypts the given string.
        /// </summary>
        /// <param name="encryptedString">The string to decrypt</param>
        /// <param name="passphrase">The passphrase to use to decrypt the string.</param>
        public string DecryptTripleDESSalted(string encryptedString, string passphrase) { return StringManager.DecryptTripleDESSalted(encryptedString, passphrase); }

        /// <summary>
        /// Encrypts the given string using AES 256 algorithm, returning the encrypted string using the default key.
        /// </summary>
        /// <param name="originalString">The string to encrypt with AES 256.</param>
        /// <returns>The encrypted string</returns>
        public string EncryptAES256Salted(string originalString) { return StringManager.EncryptAES256Salted(originalString); }

        /// <summary>
        /// Decrypts the given string using the default key and a salted encryption method with AES 256.
        /// </summary>
        /// <param name="encryptedString">The string to decrypt</param>
        public string DecryptAES256Salted(string encryptedString) { return StringManager.DecryptAES256Salted(encryptedString); }

        /// <summary>
        /// Encrypts the given string using AES 256 algorithm, returning the encrypted string using the given key.
        /// </summary>
        /// <param name="originalString">The string to encrypt with AES 256.</param>
        /// <param name="passphrase">The passphrase to encrypt the string</param>
        /// <returns>The encrypted string</returns>
        public string EncryptAES256Salted(string originalString, string passphrase) { return StringManager.EncryptAES256Salted(originalString, passphrase); }

        /// <summary>
        /// Decrypts the given string.
        /// </summary>
        /// <param name="encryptedString">The string to decrypt</param>
        /// <param name="passphrase">The passphrase to use to decrypt the string.</param>
        public string DecryptAES256Salted(string encryptedString, string passphrase) { return StringManager.DecryptAES256Salted(encryptedString, passphrase); }

        /// <summary>
        /// Encrypts a string using the most advanced encryption algo available.
        /// </summary>
        /// <param name="originalString">The string to encrypt.</param>
        /// <returns>The encrypted string.</returns>
        public string EncryptWithMostAdvanced(string originalString) { return StringManager.EncryptWithMostAdvanced(originalString); }

        /// <summary>
        /// Decrypts a string using the most advanced encryption algo available.
        /// </summary>
        /// <param name="encryptedString">The encrypted string to decrypt.</param>
        /// <returns>The decrypted string.</returns>
        public string DecryptWithMostAdvanced(string encryptedString) { return StringManager.DecryptWithMostAdvanced(encryptedString); }

        /// <summary>
        /// Encrypts a string using the most advanced encryption algo available.
        /// </summary>
        /// <param name="originalString">The string to encrypt.</param>
        /// <param name="passphrase">The passphrase to use during encryption.</param>
        /// <returns>The encrypted string.</returns>
        public string EncryptWithMostAdvanced(string originalString, string passphrase) { return StringManager.EncryptWithMostAdvanced(originalString, passphrase); }

        /// <summary>
        /// Decrypts a string using the most advanced encryption algo available.
        /// </summary>
        /// <param name="encryptedString">The encrypted string to decrypt.</param>
        /// <param name="passphrase">The passphrase to use during decryption.</param>
        /// <returns>The decrypted string.</returns>
        public string DecryptWithMostAdvanced(string encryptedString, string passphrase) { return StringManager.DecryptWithMostAdvanced(encryptedString, passphrase); }

        /// <summary>
        /// Returns the header of the string that this constructor will use if it encrypts data using the most advanced encryption available.
        /// </summary>
        /// <returns>The header for the most advanced encryption that this class will be able to understand.</returns>
        public string GetEncryptionHeaderOfMostAdvanced() { return StringManager.GetEncryptionHeaderOfMostAdvanced(); }

        /// <summary>
        /// Determines if the string passed has been encryped with the most advanced encryption currently available to this class.
        /// </summary>
        /// <param name="input">A string to check.</param>
        /// <returns>True if the string was encryped using this classes most advanced encryption, false otherwise.</returns>
        public bool IsStringEncryptedWithMostAdvanced(string input) { return StringManager.IsStringEncryptedWithMostAdvanced(input); }

        /// <summary>
        /// Determines if the string passed has been encryped with any known BelveNex encryption.
        /// </summary>
        /// <param name="input">A string to check.</param>
        /// <returns>True if the string was encryped using BelveNexs encryption methods, false otherwise.</returns>
        public bool IsStringEncryptedWithAny(string input) { return StringManager.IsStringEncryptedWithAny(input); }
    }

}
