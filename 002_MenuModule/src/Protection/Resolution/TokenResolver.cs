/*
 * Turns metadata tokens into runtime type and field handles, using one module handle that the
 * static constructor captures. The static constructor first calls InitializeProtection and then
 * takes the first module of the assembly that declares TokenResolver. ResolveType and ResolveField
 * both read that shared moduleHandle, so they only understand tokens from that module. Because the
 * runtime runs the static constructor before any static member is used, the handle is already set
 * when the first token is resolved.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Resources;

namespace MenuModule.Protection.Resolution
{
	// Класс, разрешающий типы и поля по токенам метаданных
	internal partial class TokenResolver 
	{
		// Module сборки
        internal static System.ModuleHandle moduleHandle;

        partial void AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(object o);

        // Возвращает тип по его токену
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveType(int token)
        { return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token); }

        // Возвращает поле по его токену
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveField(int token)
        { return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token); }

        // Инициализация!!!
        [MethodImpl(MethodImplOptions.NoInlining)]
        static TokenResolver()
        {
			// Runs before the module handle is read, so string setup is done before any token is
			// resolved.
			InitializeProtection();
		// Получаем module
			moduleHandle = GetModuleHandle(GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly.GetModules()[0]);
        }
		internal static bool AlwaysTrue() { return true; }
		internal static bool AlwaysFalse() { return false; }

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeProtection()
		{
			MenuModule.Protection.Strings.StringDecryptor.Initialize();
		}

        [MethodImpl(MethodImplOptions.NoInlining)] 
        internal static Type GetTypeFromHandle(RuntimeTypeHandle e) { return Type.GetTypeFromHandle(e) ; }

        /// <summary>
        /// Takes an object and casts it to Module, so passing anything that is not a Module throws
        /// an InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object e)
		{
			return ((Module)e).ModuleHandle;
		}

		// Конструктор
        [MethodImpl(MethodImplOptions.NoInlining)]
		public TokenResolver()
		{
			// Instance construction repeats the same setup call that the static constructor makes.
			InitializeProtection();
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)this);
		}

	}
}
