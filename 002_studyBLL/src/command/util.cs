using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;

namespace studyBLL.command
{
    public class util
    {
        /// <summary>
        /// DES over the MD5 hash of the key: the reversible form in which passwords are stored.
        /// </summary>
        private static DESCryptoServiceProvider Des(string sKey)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(sKey));
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] key = new byte[8];
            byte[] iv = new byte[8];
            Array.Copy(hash, 0, key, 0, 8);
            Array.Copy(hash, 8, iv, 0, 8);
            des.Key = key;
            des.IV = iv;
            return des;
        }

        public static string MD5Encrypt(string pToEncrypt, string sKey)
        {
            byte[] input = Encoding.UTF8.GetBytes(pToEncrypt);
            using (ICryptoTransform transform = Des(sKey).CreateEncryptor())
            {
                return Convert.ToBase64String(transform.TransformFinalBlock(input, 0, input.Length));
            }
        }

        public static string MD5Decrypt(string pToDecrypt, string sKey)
        {
            byte[] input = Convert.FromBase64String(pToDecrypt);
            using (ICryptoTransform transform = Des(sKey).CreateDecryptor())
            {
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(input, 0, input.Length));
            }
        }

        /// <summary>
        /// The number in a string, or 0.
        /// </summary>
        public static int toInt(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }

        /// <summary>
        /// A value of the current request, or "" when it has none.
        /// </summary>
        public static string getRequestValue(string key)
        {
            return HttpContext.Current.Request[key] ?? "";
        }

        /// <summary>
        /// A typed value with its quotes taken out and trimmed.
        /// </summary>
        public static string protectString(string value)
        {
            return value.Replace("'", "").Trim();
        }

        public static void alert(Page page, string message)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "alert", "<script>alert('" + message + "');</script>");
        }
    }
}
