// Stand-in for the maker's aaServer COM library (aaMD5), because it is not available here: MD5 of the string, as hex.
using System.Security.Cryptography;
using System.Text;

namespace aaServer
{
    public interface _aaMD5
    {
        string MD5String(ref string Testo);
    }

    public class aaMD5 : _aaMD5
    {
        public string MD5String(ref string Testo)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.Default.GetBytes(Testo ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
