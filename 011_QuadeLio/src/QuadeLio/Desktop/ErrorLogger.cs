/*
 * Writes unhandled exceptions to a log file under the user's temp folder. The static constructor
 * builds a per-process log directory once. Each of the two public handlers, one for WPF dispatcher
 * exceptions and one for AppDomain exceptions, appends the exception text to a file named from the
 * process start time. Every step catches its own errors, so logging never raises a second
 * exception.
 */
using System;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows.Threading;
using System.IO;
using Graitec.Protection.Managed;

namespace QuadeLio.Desktop
{
    public static class ErrorLogger
    {
        /// <summary>
        /// The executable name without its extension, with one substring removed. It is also part
        /// of LogDirectory.
        /// </summary>
        private static readonly string ProcessName;
        /// <summary>
        /// Stays null if the static constructor fails before assigning it. The handlers then
        /// concatenate null as an empty string, which gives a path relative to the working
        /// directory.
        /// </summary>
        private static readonly string LogDirectory;
        [MethodImpl(MethodImplOptions.NoInlining)]

        static ErrorLogger()
        {
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
 
            try {
                ProcessName = Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName).Replace(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1196), "");

                LogDirectory = Path.GetTempPath()
                               + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1214)
                               + ProcessName
                               + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1236);
                // CreateDirectory does nothing when the folder already exists, so later runs reuse
                // it.
                Directory.CreateDirectory(LogDirectory);
            } catch {
                // nothing do to if the error logger fails
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CurrentDispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try {
                string s = e.Exception + Environment.NewLine;
                // The file name depends only on the process start time, so every exception in one
                // run appends to the same file. Handled is left unset, so WPF's usual handling
                // still follows.
                File.AppendAllText(LogDirectory + System.Diagnostics.Process.GetCurrentProcess().StartTime.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1242)) + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1284), s);
            } catch {
                // nothing do to if the error logger fails
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try {
                // ExceptionObject is typed object and need not be an Exception. Concatenation uses
                // its ToString either way.
                string s = e.ExceptionObject + Environment.NewLine;
                File.AppendAllText(LogDirectory + System.Diagnostics.Process.GetCurrentProcess().StartTime.ToString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1296)) + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1338), s);
            } catch {
                // nothing do to if the error logger fails
            }
        }

    }

}
