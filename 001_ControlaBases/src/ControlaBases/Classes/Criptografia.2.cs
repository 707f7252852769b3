using System.Security.Cryptography;

namespace ControlaBases.Classes
{
    internal enum CriptografiaTipo
    {
       Criptografia = 0,
       Descriptografia = 1
    }

    /// <summary>
    /// Algorithm choice passed to Criptografia. Persist uses DES.
    /// </summary>
    public enum CryptProvider
    {
       Rijndael,
       RC2,
       DES,
       TripleDES
    }
}
