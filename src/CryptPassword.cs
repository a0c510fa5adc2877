/*
 * Turns a string into password-encrypted Base64 and back with a Rijndael cipher whose key and IV
 * both come from PasswordDeriveBytes over the password and a fixed salt. Encrypt and Decrypt must
 * keep the same salt, UTF-16 text encoding and key-then-IV order, or round trips fail.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace BelveNex.Utilities.v11
{
    public class CryptPassword
    {
        /// <summary>
        /// Encrypts a text using a key derived from the given password
        /// </summary>
        public string Encrypt(string clearText, string Password)
        {
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            MemoryStream ms = new MemoryStream();
            SymmetricAlgorithm alg = Rijndael.Create();
            // Key and IV are consecutive GetBytes outputs, so the IV continues where the key
            // stopped; Decrypt repeats this order exactly. A 256-bit key size asks for 32 bytes.
            alg.Key = pdb.GetBytes(alg.KeySize / 8);
            alg.IV = pdb.GetBytes(alg.BlockSize / 8);
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearBytes, 0, clearBytes.Length);
            // Closing flushes the final padded block into the memory stream; calling ToArray
            // before this would miss it.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Decrypts a text using a key derived from the given password
        /// </summary>
        public string Decrypt(string cipherText, string Password)
        {

            try
            {
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
                MemoryStream ms = new MemoryStream();
                SymmetricAlgorithm alg = Rijndael.Create();
                alg.Key = pdb.GetBytes(alg.KeySize / 8);
                alg.IV = pdb.GetBytes(alg.BlockSize / 8);
                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cipherBytes, 0, cipherBytes.Length);
                cs.Close();
                byte[] decryptedData = ms.ToArray();
                return System.Text.Encoding.Unicode.GetString(decryptedData);
            }
            catch (Exception)
            {
                // Bad Base64, a wrong password or corrupt data end up here, and the input is
                // returned unchanged instead of an error.
                return cipherText;
            }
        }//end fcn
    }//end class
}//end namespace
