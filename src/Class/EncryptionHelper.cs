using System;
using System.Security.Cryptography;
using System.Text;

namespace Xcontact_Agente.Class
{
    /// <summary>
    /// Protects the saved login password for the current user; the result is one Base64 line.
    /// </summary>
    public static class EncryptionHelper
    {
        public static string Encrypt(string texto)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(texto), null, DataProtectionScope.CurrentUser));
        }

        public static string Decrypt(string texto)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(texto), null, DataProtectionScope.CurrentUser));
        }
    }
}
