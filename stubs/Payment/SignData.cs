// Stand-in for ChinaPay's signing library, which cannot be had here: sign(merchant id, data) gives
// the data's 256-character signature for that merchant (two SHA-512 digests in hex, not ChinaPay's
// RSA signature).
using System.Security.Cryptography;
using System.Text;

namespace ElreVio.WebForm
{
    public static class SignData
    {
        public static string sign(string merchantId, string data)
        {
            using (var sha = SHA512.Create())
            {
                var hex = new StringBuilder();
                foreach (string part in new[] { merchantId + "|" + data, data + "|" + merchantId })
                    foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(part)))
                        hex.Append(b.ToString("X2"));
                return hex.ToString();
            }
        }
    }

    /// <summary>The signer of the second merchant account.</summary>
    public static class NoSignData
    {
        public static string sign(string merchantId, string data)
        {
            return SignData.sign(merchantId, data);
        }
    }
}
