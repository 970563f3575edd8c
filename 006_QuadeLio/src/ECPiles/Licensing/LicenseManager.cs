/*
 * Checks out a licensed feature through the protection library, and builds one shared session on
 * first use so later calls can reuse it. CheckLicense hooks an assembly-resolve handler onto the
 * current AppDomain and calls Initialize to create the session if there is none. It then asks the
 * session to check out the feature with the fixed product code 7000, and unhooks the handler in a
 * finally block even when a step throws. The resolve handler answers only for requests matching
 * one of three looked-up names, and it loads one file from beside the executing assembly.
 * RunLicenseManager starts an external program, waits for it to exit, and clears the session.
 */
namespace ECPiles.Licensing;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Graitec.Protection.Managed;

internal static class LicenseManager
{
	/// <summary>
	/// Holds one protection-library info object, configured with the product name, the language as
	/// an integer and the folder of the executing assembly.
	/// </summary>
	private class LicenseSession
	{
		private GraitecInfo info;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseSession(string productName, LanguageCode language)
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
			info = new GraitecInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2746), productName);
			// The enum is passed as its integer value under a looked-up key, so de, fr and en map
			// to their underlying enum numbers.
			SetSpecificInfo(info, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2776), (int)language);
			// For example, an assembly at C:\App\ECPiles.dll gives C:\App, which is passed to the
			// library as its demo path.
			string folder = (string)GetDirectoryName(GetLocation(GetExecutingAssembly()));
			SetDemoPath(info, folder);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckOut(string featureName, int productCode, bool flag = false)
		{
			bool result = false;
			// The result comes straight from the library; the false set above is always
			// overwritten.
			result = info.CheckOut(featureName, productCode, flag);
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSpecificInfo(object target, object key, int value)
		{
			((GraitecInfo)target).SetSpecificInfo((string)key, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExecutingAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLocation(object assembly)
		{
			return ((Assembly)assembly).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryName(object path)
		{
			return Path.GetDirectoryName((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDemoPath(object target, object path)
		{
			((GraitecInfo)target).SetDemoASRPath((string)path);
		}
	}

	/// <summary>
	/// A null value means the next Initialize call builds a new session; RunLicenseManager sets it
	/// back to null.
	/// </summary>
	private static LicenseSession session;

	/// <summary>
	/// Assigned 7000 in the static constructor and passed unchanged to every checkout.
	/// </summary>
	private static readonly int ProductCode;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool CheckLicense(string productName, string featureName, bool flag = false, string language = "en")
	{
		bool result = false;
		try
		{
			// The handler is registered before Initialize, so any assembly the runtime cannot find
			// while the session is built or the checkout runs is offered to OnAssemblyResolve.
			AddAssemblyResolve(GetCurrentDomain(), new ResolveEventHandler(OnAssemblyResolve));
			Initialize(productName, language);
			result = session.CheckOut(featureName, ProductCode, flag);
		}
		finally
		{
			// A new delegate to the same static method compares equal to the registered one, so
			// this removes it; the finally keeps the handler from staying hooked after an
			// exception.
			RemoveAssemblyResolve(GetCurrentDomain(), new ResolveEventHandler(OnAssemblyResolve));
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RunLicenseManager()
	{
		((Process)StartProcess(CombinePath(GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2544), OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2562)))).WaitForExit();
		// Dropping the session makes the next CheckLicense build a fresh one instead of reusing
		// the old one.
		session = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
	{
		object requestedName = GetName(args);
		string assemblyName = Enumerable.FirstOrDefault((IEnumerable<string>)Split(requestedName, new char[1] { ',' }));
		string folder = (string)GetDirectoryName(((Assembly)GetExecutingAssembly()).Location);
		if (assemblyName == null)
		{
			return null;
		}
		// Only three names are accepted, compared with ordinal, case-sensitive equality; returning
		// null for any other name leaves the request to other handlers or the normal load failure.
		if (!AreEqual(assemblyName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2602))
			&& assemblyName != OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2630)
			&& !AreEqual(assemblyName, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2662)))
		{
			return null;
		}
		// All three accepted names resolve to the same single file next to the executing assembly.
		string path = (string)CombinePath(folder, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2696));
		// A missing file yields null, so LoadFrom is never called on a path that was not found.
		if (!FileExists(path))
		{
			return null;
		}
		return (Assembly)LoadFrom(path);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void Initialize(string productName, string language = "en")
	{
		// The first session is kept, so a later call with another product name or language has no
		// effect until RunLicenseManager clears it.
		if (session != null)
		{
			return;
		}
		// Null, or any string matching neither looked-up value, falls back to English; the
		// matching is case-sensitive.
		LanguageCode code = LanguageCode.en;
		if (language != null)
		{
			if (AreEqual(language, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2730)))
			{
				code = LanguageCode.de;
			}
			else if (AreEqual(language, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2738)))
			{
				code = LanguageCode.fr;
			}
		}
		session = new LicenseSession(productName, code);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static LicenseManager()
	{
		// Runs before ProductCode is set, and before any static member of the class is first used.
		InitializeRuntime();
		ProductCode = 7000;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetCurrentDomain()
	{
		return AppDomain.CurrentDomain;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void AddAssemblyResolve(object domain, object handler)
	{
		((AppDomain)domain).AssemblyResolve += (ResolveEventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void RemoveAssemblyResolve(object domain, object handler)
	{
		((AppDomain)domain).AssemblyResolve -= (ResolveEventHandler)handler;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetFolderPath(Environment.SpecialFolder folder)
	{
		return Environment.GetFolderPath(folder);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object CombinePath(object first, object second, object third)
	{
		return Path.Combine((string)first, (string)second, (string)third);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object StartProcess(object fileName)
	{
		return Process.Start((string)fileName);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetName(object args)
	{
		return ((ResolveEventArgs)args).Name;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object Split(object text, object separators)
	{
		return ((string)text).Split((char[])separators);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetExecutingAssembly()
	{
		return Assembly.GetExecutingAssembly();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetDirectoryName(object path)
	{
		return Path.GetDirectoryName((string)path);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool AreEqual(object first, object second)
	{
		// Both arguments are cast to string, so == compares values ordinally, not references.
		return (string)first == (string)second;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object CombinePath(object first, object second)
	{
		return Path.Combine((string)first, (string)second);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool FileExists(object path)
	{
		return File.Exists((string)path);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object LoadFrom(object path)
	{
		// Loads into the load-from context; the file's existence was checked just before by
		// FileExists.
		return Assembly.LoadFrom((string)path);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeRuntime()
	{
		PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
	}
}
