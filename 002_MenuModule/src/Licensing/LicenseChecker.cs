/*
 * Checks out a product license through the GraitecInfo object from Graitec.Protection.Managed, and
 * can launch an external license tool. CheckLicense attaches an assembly-resolve handler for the
 * length of the call. It then builds one LicenseInfo from the id/password and language, or reuses
 * the one already cached, and asks it to check out the given code. The cached LicenseInfo is
 * static state shared by both public methods: the first check builds it and later checks reuse it.
 * StartLicenseTool clears it once the tool exits, so the next check builds a new one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Licensing
{
    using Graitec.Protection.Managed;

    internal static class LicenseChecker
    {
        private static LicenseInfo licenseInfo;
        /// <summary>
        /// Set once in the static constructor to 7000 and passed unchanged to every check-out.
        /// </summary>
        private static readonly int checkOutTimeout;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LicenseChecker()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            checkOutTimeout = 7000;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckLicense(string idpass, string licenseCode, bool checkOutFlag = false, string lang = "en")
        {
            bool res = false;
            try
            {
                // The handler is attached only while the license library is loaded and called. The
                // finally block detaches it even if construction or check-out throws, so repeated
                // calls never stack duplicate handlers.
                AppDomain.CurrentDomain.AssemblyResolve += LicenseChecker.ResolveAssembly;
                LicenseChecker.InitializeLicenseInfo(idpass, lang);
                res = licenseInfo.CheckOut(licenseCode, checkOutTimeout, checkOutFlag);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= LicenseChecker.ResolveAssembly;
            }

            return res;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StartLicenseTool()
        {
            var path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86),
                OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(0),
                OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(18));
            var processEC7Piles = Process.Start(path);

            // Blocks the caller until the tool process exits. The cache is then cleared so the
            // next CheckLicense builds a new LicenseInfo instead of reusing the old one.
            processEC7Piles.WaitForExit();
            licenseInfo = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(0))
            {
                return null;
            }

            var assemblyName = args.Name.Split(new char[] { ',' }).FirstOrDefault();
            var dirEC7Piles = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (assemblyName == null)
            {
                return null;
            }

            // Only three names are served, and all of them load the one file path built below. Any
            // other request returns null, leaving the runtime to its normal lookup failure.
            if (assemblyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(58)
                && assemblyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(86)
                && assemblyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(118))
            {
                return null;
            }

            string str = Path.Combine(dirEC7Piles, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(152));

            Assembly resultEC7Piles = null;
            // A missing file yields null rather than an exception, so the original load failure
            // surfaces to the caller.
            if (File.Exists(str))
            {
                resultEC7Piles = Assembly.LoadFrom(str);
            }

            return resultEC7Piles;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InitializeLicenseInfo(string idpass, string lang = "en")
        {
            // The first idpass and lang win: later calls with different values reuse the cached
            // instance until StartLicenseTool resets it to null.
            if (licenseInfo != null)
            {
                return;
            }

            // Any lang that matches neither recognised value, and null, falls back to English.
            LanguageCode lgRunCode = LanguageCode.English;
            if (lang != null)
            {
                if (lang == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(186))
                {
                    lgRunCode = LanguageCode.German;
                }
                else if (lang == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(194))
                {
                    lgRunCode = LanguageCode.French;
                }
            }

            licenseInfo = 
                new LicenseInfo(idpass, lgRunCode);
        }

        private class LicenseInfo
        {
            private GraitecInfo graitecInfo;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LicenseInfo(string idpass, LanguageCode lgCode)
            {
                PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
                graitecInfo = new GraitecInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(202), idpass);
                graitecInfo.SetSpecificInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(232), (int)lgCode);

                // The library is pointed at the folder containing this assembly.
                string data = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                graitecInfo.SetDemoASRPath(data);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CheckOut(string licenseCode, int timeout, bool checkOutFlag = false)
            {
                bool dmo = false;
                dmo = graitecInfo.CheckOut(licenseCode, timeout, checkOutFlag);
                return dmo;
            }
        }
    }
}
