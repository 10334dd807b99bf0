using System.Text;

namespace SmartLookConfig
{
    /// <summary>
    /// Testi delle centrali SmartLiving: un carattere per byte (ISO-8859-1), così le lettere accentate non diventano '?'.
    /// </summary>
    internal class Char_set
    {
        public string MyGetString(byte[] buffer, int index, int count)
        {
            return Encoding.GetEncoding("iso-8859-1").GetString(buffer, index, count);
        }
    }
}
