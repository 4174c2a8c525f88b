using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace BelriVel
{
    public static class CustomIndex
    {
        /// <summary>
        /// Index of the n-th (1-based) occurrence of c in text, or -1 when there are fewer.
        /// </summary>
        public static int CustomIndexOf(string text, char c, int n)
        {
            int index = -1;
            for (int i = 0; i < n; i++)
            {
                index = text.IndexOf(c, index + 1);
                if (index < 0)
                {
                    return -1;
                }
            }
            return index;
        }

        /// <summary>
        /// Decodes the IFC text escapes \X2\hhhh...\X0\ (UTF-16 code units) and \X\hh (ISO 8859-1);
        /// everything else stays as it is. P\X2\015900ED\X0\kon gives Příkon.
        /// </summary>
        public static string ConvertText(string text)
        {
            return Regex.Replace(text, @"\\X2\\((?:[0-9A-Fa-f]{4})*)\\X0\\|\\X\\([0-9A-Fa-f]{2})", m => m.Groups[1].Success
                ? new string(Enumerable.Range(0, m.Groups[1].Length / 4).Select(i => (char)Convert.ToInt32(m.Groups[1].Value.Substring(i * 4, 4), 16)).ToArray())
                : ((char)Convert.ToInt32(m.Groups[2].Value, 16)).ToString());
        }
    }
}
