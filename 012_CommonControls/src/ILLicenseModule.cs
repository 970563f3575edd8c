/*
 * Checks, when the class is first initialized, that the public key token of the assembly holding a
 * token-resolved type matches a stored salted hash, and hangs forever if not. Construction runs
 * the runtime bootstrap, then calls an overload with the new instance.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

internal partial class ILLicenseModule
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ILLicenseModule()
	{
		EnsureRuntime();
		EnsureRuntime(this);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ILLicenseModule()
	{
		// Reads inside out: token to type handle, type, its assembly, assembly name, public key
		// token bytes, Base64 text, then salted hash compared as a string.
		if (IsMismatch(HashWithSalt(Convert.ToBase64String((byte[])GetPublicKeyToken(GetAssemblyName(GetTypeFromHandle(ResolveTypeHandle(33554482)).Assembly))), "eMAi3YUDU"), "8a8ZSXitnTJIxxkPpa8c++zVO5qrl29Z1PfjVe5TdO8="))
		{
			// A mismatch never returns, so static initialization never completes and the first
			// thread touching this class never proceeds.
			while (true)
			{
				ProtectionRuntime.Helpers.Spin();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void EnsureRuntime()
	{
		RuntimeInitializer.Bootstrap.Run();
	}

	internal static bool AlwaysTrue()
	{
		return true;
	}

	internal static bool AlwaysFalse()
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static RuntimeTypeHandle ResolveTypeHandle(int token)
	{
		return TokenResolver.Resolver.ResolveTypeHandle(token);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
	{
		return Type.GetTypeFromHandle(handle);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetAssemblyName(object assembly)
	{
		return ((Assembly)assembly).GetName();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object GetPublicKeyToken(object assemblyName)
	{
		return ((AssemblyName)assemblyName).GetPublicKeyToken();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static object HashWithSalt(object value, object salt)
	{
		return ProtectionRuntime.Helpers.HashWithSalt((string)value, (string)salt);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool IsMismatch(object actual, object expected)
	{
		// Uses ordinal string inequality, and two nulls count as equal.
		return (string)actual != (string)expected;
	}
}
