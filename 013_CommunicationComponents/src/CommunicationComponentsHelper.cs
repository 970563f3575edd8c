/*
 * Small helpers for building server page queries and reading Base64 text. They give a random query
 * part against caching, the UI culture as a language query part, and a check and a decode for
 * Base64 strings.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace CommunicationComponents
{
    public static class CommunicationComponentsHelper
    {
        /// <summary>
        /// Shared, so successive calls draw from one random sequence.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// A query part that differs on each call, so the browser never serves a cached page.
        /// </summary>
        public static string QueryStringRandomizer()
        {
            return "rnd=" + random.Next();
        }

        public static string GetCultureInfoQueryString()
        {
            return "language=" + GetCurrentCultureUI();
        }

        public static CultureInfo GetCurrentCultureUI()
        {
            return Thread.CurrentThread.CurrentUICulture;
        }

        public static bool IsBase64String(string value)
        {
            // A length that is not a multiple of 4 is rejected before decoding. For example, "abc"
            // (length 3) fails at once, while "abcd" goes on to FromBase64String.
            if (string.IsNullOrEmpty(value) || value.Length % 4 != 0)
                return false;
            try
            {
                Convert.FromBase64String(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        public static string base64Decode(string value)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
    }
}
