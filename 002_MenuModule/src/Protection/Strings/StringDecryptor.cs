/*
 * Holds the string-handling entry points that the other classes call. Initialize and Process
 * contain no statements. Calling Initialize therefore only makes sure that this class's static
 * constructor has run, and that constructor does nothing either.
 */
using System.Runtime.CompilerServices;



namespace MenuModule.Protection.Strings
{
    // Служебный класс защиты строк
	internal partial class StringDecryptor 
	{
		private static bool state;

		partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object o);

		// Конструктор
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StringDecryptor()
		{
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
		}

		// Статический конструктор класса
		[MethodImpl(MethodImplOptions.NoInlining)]
		static StringDecryptor()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize() 
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Process(string e) 
		{
		}


	}
}
