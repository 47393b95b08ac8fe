/*
 * Provides the cryptographic helpers the user code relies on: random salts, salted password
 * hashes, and reversible TripleDES encryption of text. EncryptText and DecryptText derive the same
 * key and IV from one key string, by default the EncryptionKey from the injected security
 * settings. Text encrypted with one key string therefore decrypts only with that same string. The
 * private memory helpers do the stream work and must agree on the UTF-16 text encoding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CaldeTec.Core.Domain.Security;

namespace CaldeTec.Services.Security
{
    /// <summary>
    /// Encryption service: salted hashes and TripleDES with the security settings' key
    /// </summary>
    public partial class EncryptionService : IEncryptionService
    {
        #region Fields

        private readonly SecuritySettings _securitySettings;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public EncryptionService(SecuritySettings securitySettings)
        {
            this._securitySettings = securitySettings;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Encodes the text as UTF-16, writes it through a TripleDES encryptor into memory and
        /// returns the cipher bytes.
        /// </summary>
        private byte[] EncryptTextToMemory(string data, byte[] key, byte[] iv)
        {
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, new TripleDESCryptoServiceProvider().CreateEncryptor(key, iv), CryptoStreamMode.Write))
                {
                    var toEncrypt = Encoding.Unicode.GetBytes(data);
                    cs.Write(toEncrypt, 0, toEncrypt.Length);
                    // FlushFinalBlock writes the padded last block; without it the output would
                    // lack its final block.
                    cs.FlushFinalBlock();
                }

                // ToArray still works after the CryptoStream has closed the MemoryStream, which is
                // why the bytes are read after the inner using ends.
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Reverses EncryptTextToMemory: it reads plain bytes out of the decryptor and decodes them
        /// as UTF-16, the same encoding used when encrypting.
        /// </summary>
        private string DecryptTextFromMemory(byte[] data, byte[] key, byte[] iv)
        {
            using (var ms = new MemoryStream(data))
            using (var cs = new CryptoStream(ms, new TripleDESCryptoServiceProvider().CreateDecryptor(key, iv), CryptoStreamMode.Read))
            using (var sr = new StreamReader(cs, Encoding.Unicode))
            {
                return sr.ReadToEnd();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create salt key
        /// </summary>
        public virtual string CreateSaltKey(int size)
        {
            // The given number of random bytes becomes Base64, so a size of 5 gives 8 characters
            // and a size of 0 gives an empty string.
            var buff = new byte[size];
            using (var provider = new RNGCryptoServiceProvider())
            {
                provider.GetBytes(buff);
            }

            return Convert.ToBase64String(buff);
        }

        /// <summary>
        /// Create a password hash: upper-case hex of the hash of password + salt (UTF-8)
        /// </summary>
        public virtual string CreatePasswordHash(string password, string saltkey, string passwordFormat = "SHA1")
        {
            if (string.IsNullOrEmpty(passwordFormat))
                passwordFormat = "SHA1";

            // The password comes first, then the salt; Concat treats a null password or salt as
            // empty.
            var saltAndPassword = string.Concat(password, saltkey);
            // HashAlgorithm.Create returns null for a name it does not know, and that null is
            // turned into an ArgumentException.
            var algorithm = HashAlgorithm.Create(passwordFormat);
            if (algorithm == null)
                throw new ArgumentException("Unrecognized hash name");

            var hashByteArray = algorithm.ComputeHash(Encoding.UTF8.GetBytes(saltAndPassword));
            // BitConverter gives dash-separated upper-case pairs such as "0A-FF". Removing the
            // dashes leaves "0AFF", so a 20-byte SHA1 hash becomes 40 characters.
            return BitConverter.ToString(hashByteArray).Replace("-", "");
        }

        /// <summary>
        /// Encrypt text: TripleDES, key = first 16 chars of the key, IV = last 8 chars
        /// </summary>
        public virtual string EncryptText(string plainText, string encryptionPrivateKey = "")
        {
            // Null or empty input is returned unchanged, so an empty string never becomes cipher
            // text.
            if (string.IsNullOrEmpty(plainText))
                return plainText;

            if (string.IsNullOrEmpty(encryptionPrivateKey))
                encryptionPrivateKey = _securitySettings.EncryptionKey;

            // The key string needs at least 16 characters or Substring throws. Characters 0 to 15
            // form the key and characters 8 to 15 form the IV. With single-byte characters this
            // gives a 16-byte key and an 8-byte IV, the TripleDES block size. Characters after the
            // sixteenth are ignored.
            var key = Encoding.UTF8.GetBytes(encryptionPrivateKey.Substring(0, 16));
            var iv = Encoding.UTF8.GetBytes(encryptionPrivateKey.Substring(8, 8));

            // The cipher bytes are Base64-encoded so the result can be stored as text.
            return Convert.ToBase64String(EncryptTextToMemory(plainText, key, iv));
        }

        /// <summary>
        /// Decrypt text
        /// </summary>
        public virtual string DecryptText(string cipherText, string encryptionPrivateKey = "")
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;

            if (string.IsNullOrEmpty(encryptionPrivateKey))
                encryptionPrivateKey = _securitySettings.EncryptionKey;

            // The key and IV must be derived exactly as EncryptText derives them, or the bytes
            // will not decrypt.
            var key = Encoding.UTF8.GetBytes(encryptionPrivateKey.Substring(0, 16));
            var iv = Encoding.UTF8.GetBytes(encryptionPrivateKey.Substring(8, 8));

            // Input that is not valid Base64 throws FormatException here.
            return DecryptTextFromMemory(Convert.FromBase64String(cipherText), key, iv);
        }

        #endregion
    }
}
