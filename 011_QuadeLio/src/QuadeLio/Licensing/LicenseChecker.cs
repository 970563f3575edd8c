/*
 * Checks out a licensed feature through one cached client. CheckOut hooks an assembly resolver,
 * creates the client on first use, and asks it to check out the feature for a fixed duration. The
 * resolver is unhooked even when the call throws. The resolver answers only three assembly names,
 * all from one file next to the executing assembly. RunLicenseTool runs an external program, waits
 * for it to exit and drops the cached client.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using Graitec.Protection.Managed;

namespace QuadeLio.Licensing
{
    internal static partial class LicenseChecker
    {
        /// <summary>
        /// Set by the first CreateClient and cleared only by RunLicenseTool.
        /// </summary>
        private static LicenseChecker.LicenseClient licenseClient;
        /// <summary>
        /// Set to 300 in the static constructor and passed unchanged as the duration of every
        /// checkout.
        /// </summary>
        private static readonly Int32 CheckOutDuration;

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool CheckOut(string licenseSource, string featureCode, bool checkOutOption = false, string languageCode = "en")
        {
            bool isCheckedOut = false;

            try
            {
                // The resolver is active only for the span of this call. It covers any assembly
                // load that creating or using the client triggers.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);

                CreateClient(licenseSource, languageCode);
                // Nothing is caught here. An exception from creation or checkout reaches the
                // caller after the finally block runs, so false comes back only when the client
                // reports failure.
                isCheckedOut = licenseClient.CheckOut(featureCode, CheckOutDuration, checkOutOption);
            }
            finally
            {
                // A new delegate over the same static method compares equal to the one added, so
                // this removes it.
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(ResolveAssembly);
            }

            return isCheckedOut;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void RunLicenseTool()
        {
            Process.Start(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFilesX86), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1350), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1368))).WaitForExit();
            // Makes the next CheckOut build a new client from the arguments that call receives.
            licenseClient = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        private static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(8))
                return null;

            string assemblyName = args.Name.Split(',').FirstOrDefault();
            string assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (assemblyName == null)
                return null;

            // Any other name returns null, which leaves the runtime's normal failure for that
            // load.
            if (assemblyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1408)
                && assemblyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1436)
                && assemblyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1468))
                return null;

            // The path does not depend on which of the three names was requested. All three
            // resolve to the same file in the executing assembly's folder.
            string assemblyPath = Path.Combine(assemblyDirectory, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1502));
            if (!File.Exists(assemblyPath))
                return null;

            return Assembly.LoadFrom(assemblyPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateClient(string licenseSource, string languageCode = "en")
        {
            LanguageCode language;

            // Once a client exists, later calls return here and ignore any new licenseSource or
            // languageCode.
            if (licenseClient != null)
                return;

            // Codes are matched exactly. Anything other than the two recognized strings gets
            // default(LanguageCode), the enum's zero value.
            if (languageCode == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1536))
                language = LanguageCode.German;
            else if (languageCode == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1544))
                language = LanguageCode.English;
            else
                language = default(LanguageCode);

            licenseClient = new LicenseChecker.LicenseClient(licenseSource, language);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static LicenseChecker()
        {

            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();

            CheckOutDuration = 300;
        }

        private partial class LicenseClient
        {
            private GraitecInfo graitecInfo;

            // Protector instance hook: it does nothing.
            partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object instance);

            [MethodImpl(MethodImplOptions.NoInlining)]

            public LicenseClient(string licenseSource, LanguageCode language)
            {
                PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
                AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);

                // A new instance starts with this field null, so only the hook above could make
                // this return early.
                if (graitecInfo != null)
                    return;

                graitecInfo = new GraitecInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1552), licenseSource);
                graitecInfo.SetSpecificInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1576),
                    (int) language);

                string assemblyDirectory =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // ResolveAssembly loads its file from this same folder.
                graitecInfo.SetDemoASRPath(assemblyDirectory);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]

            public bool CheckOut(string featureCode, int duration, bool checkOutOption = false)
            {
                bool isCheckedOut = false;

                isCheckedOut = graitecInfo.CheckOut(featureCode, duration, checkOutOption);

                return isCheckedOut;
            }
        }
    }
}
