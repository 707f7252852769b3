/*
 * Wraps a .NET SymmetricAlgorithm for string encryption in CBC mode. A constructor picks the
 * algorithm and sets a fixed key string, which the Key property can replace. Encrypt and Decrypt
 * each call GetKey to fit that string to a legal key size and derive the key bytes, then SetIV,
 * and then stream the data through a CryptoStream. Encrypt returns Base64, and Decrypt takes
 * Base64 back. GetKey rewrites _key in place, so Key returns the padded or truncated string
 * afterwards.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ControlaBases.Classes
{
    internal enum CriptografiaTipo
    {
       Criptografia = 0,
       Descriptografia = 1
    }

    public enum CryptProvider
    {
        Rijndael,
        RC2,
        DES,
        TripleDES
    }

    public class Criptografia
    {
        private CryptProvider _cryptProvider;
        private SymmetricAlgorithm _algorithm;
        /// <summary>
        /// Rijndael gets a 16-byte IV to match its 128-bit block; RC2, DES and TripleDES get 8
        /// bytes for their 64-bit block. The IV is set again before every operation.
        /// </summary>
        void SetIV()
        {
            if (_cryptProvider == CryptProvider.Rijndael)
                _algorithm.IV = new byte[] { 0x0F, 0x6F, 0x13, 0x2E, 0x35, 0xC2, 0xCD, 0xF9, 0x05, 0x46, 0x9C, 0xEA, 0xA8, 0x4B, 0x73, 0xCC };
            else
                _algorithm.IV = new byte[] { 0x0F, 0x6F, 0x13, 0x2E, 0x35, 0xC2, 0xCD, 0xF9 };
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _key = string.Empty;

        public Criptografia()
        {
            _algorithm = new RijndaelManaged();
            _algorithm.Mode = CipherMode.CBC;
            _cryptProvider = CryptProvider.Rijndael;
            _key = "<chave>";
        }

        /// <summary>
        /// An enum value outside the four cases leaves _algorithm null, and the Mode assignment
        /// below then throws NullReferenceException.
        /// </summary>
        public Criptografia(CryptProvider cryptProvider)
        {
            switch (cryptProvider)
            {
                case CryptProvider.Rijndael:
                    _algorithm = new RijndaelManaged();
                    _cryptProvider = CryptProvider.Rijndael;
                    break;

                case CryptProvider.RC2:
                    _algorithm = new RC2CryptoServiceProvider();
                    _cryptProvider = CryptProvider.RC2;
                    break;

                case CryptProvider.DES:
                    _algorithm = new DESCryptoServiceProvider();
                    _cryptProvider = CryptProvider.DES;
                    break;

                case CryptProvider.TripleDES:
                    _algorithm = new TripleDESCryptoServiceProvider();
                    _cryptProvider = CryptProvider.TripleDES;
                    break;
            }

            _algorithm.Mode = CipherMode.CBC;
            _key = "<chave>";
        }

        /// <summary>
        /// Fits _key, whose bit length is its character count times 8, to the first legal size
        /// range. Longer strings are cut to the maximum. Shorter ones are padded with '*' to the
        /// minimum, or to the next size step. For Rijndael (128 to 256, step 64), a 5-character key
        /// is padded to 16 characters, 20 characters to 24, and 40 are cut to 32.
        /// PasswordDeriveBytes with an empty salt then yields as many bytes as the fitted string
        /// has characters.
        /// </summary>
        public virtual byte[] GetKey()
        {
            string saltString = string.Empty;
            if (_algorithm.LegalKeySizes.Length > 0)
            {
                int keyLength = _key.Length * 8;
                int minSize = _algorithm.LegalKeySizes[0].MinSize;
                int maxSize = _algorithm.LegalKeySizes[0].MaxSize;
                int skipSize = _algorithm.LegalKeySizes[0].SkipSize;
                if (keyLength > maxSize)
                {
                    _key = _key.Substring(0, maxSize / 8);
                }
                else if (keyLength < maxSize)
                {
                    int validSize = (keyLength <= minSize) ? minSize : (keyLength - keyLength % skipSize) + skipSize;
                    if (keyLength < validSize)
                    {
                        _key = _key.PadRight(validSize / 8, '*');
                    }
                }
            }
            PasswordDeriveBytes key = new(_key, Encoding.ASCII.GetBytes(saltString));
            return key.GetBytes(_key.Length);
        }

        /// <summary>
        /// FlushFinalBlock writes the padded last block before the buffer is read, so the Base64
        /// output covers the whole ciphertext. A null input throws.
        /// </summary>
        public virtual string Encrypt(string texto)
        {
            byte[] plainText = Encoding.UTF8.GetBytes(texto);
            _algorithm.Key = GetKey();
            SetIV();

            using var encryptor = _algorithm.CreateEncryptor();

            using MemoryStream memoryStream = new();
            using CryptoStream cryptoStream = new(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainText, 0, plainText.Length);
            cryptoStream.FlushFinalBlock();
            byte[] cipherTextBytes = memoryStream.ToArray();
            return Convert.ToBase64String(cipherTextBytes, 0, cipherTextBytes.GetLength(0));
        }

        public virtual string Decrypt(string textoCriptografado)
        {
            // Invalid Base64 throws FormatException here, outside the try block. Only failures
            // while reading the decrypted stream, such as a padding error from a wrong key, return
            // null.
            byte[] cipherText = Convert.FromBase64String(textoCriptografado);
            _algorithm.Key = GetKey();
            SetIV();

            using var decryptor = _algorithm.CreateDecryptor();
            try
            {
                using MemoryStream memoryStream = new(cipherText, 0, cipherText.Length);
                using CryptoStream cryptoStream = new(memoryStream, decryptor, CryptoStreamMode.Read);
                using StreamReader streamReader = new(cryptoStream);
                return streamReader.ReadToEnd();
            }
            catch
            {
                return null;
            }
        }
    }
}
