/*
 * Sends Chinese text to a remote field-specific translation service for English in the medicine
 * domain and returns the raw response body without parsing it. Each request is signed with an MD5
 * hex digest of the app id, the query, a random salt, the domain and the key, which EncryptString
 * computes.
 */
using braderex.Method;
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace braderex.v1
{
    public class Translation
    {
        public static string fy(string q)
        {
            try
            {
                // Null or empty input returns null without sending any request.
                if (string.IsNullOrEmpty(q))
                {
                    return null;
                }
                else
                {
                    string from = "zh";
                    string to = "en";
                    string appid = "YOUR_APP_ID";
                    Random random = new Random();
                    // The salt ranges from 0 to 99999 and must be the same value in the signature
                    // and in the URL.
                    string salt = random.Next(100000).ToString();
                    string domain = "medicine";
                    string securityKey = "YOUR_SECURITY_KEY";
                    // The signature is computed over the raw query, while the URL carries the
                    // query URL-encoded.
                    string sign = EncryptString(appid + q + salt + domain + securityKey);
                    string url = "http://api.fanyi.baidu.com/api/trans/vip/fieldtranslate?q=" + HttpUtility.UrlEncode(q) + "&from=" + from + "&to=" + to + "&appid=" + appid + "&salt=" + salt + "&domain=" + domain + "&sign=" + sign;
                    string result = new HttpRequest().Get(url);
                    return result;
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user and give null, the same result as empty input.
                MessageBox.Show("翻译错误，请稍后再试。错误原因：" + e.Message);
                return null;
            }
        }

        public static string EncryptString(string str)
        {
            MD5 md5 = MD5.Create();//实例化一个md5对像
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] encryptedBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            foreach (byte item in encryptedBytes)
            {
                // The "x2" format gives two lowercase hex digits per byte, so the 16-byte digest
                // becomes a 32-character string.
                sb.Append(item.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
