/*
 * Compiles a caller's code snippet, in C# or VB.NET, into a temporary assembly and runs it through
 * reflection, returning the result as text. Evaluate looks up the exact code text in AssemblyCache
 * and calls GenerateCode only on a miss. GenerateCode wraps the snippet as the body of
 * CallItemsCallback(string s) in a class Script, references the loaded assemblies and compiles it.
 * Compile errors become an ApplicationException, and CodeOutputEvent subscribers can see the
 * generated C# source before compiling.
 */
using System;
using System.Reflection;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.CSharp;
using System.Collections.Generic;
namespace CommonControls.ScriptEngine
{
	[Obfuscation(Exclude = false, ApplyToMembers = true)]
	public class ExpressionEngine
	{
        /// <summary>
        /// Receives the original snippet as title and the full generated source as output.
        /// </summary>
        public delegate void CodeOutputHandler(string title, string output);

	    private static CodeOutputHandler _codeOutputEvent;
	    public static event CodeOutputHandler CodeOutputEvent
	    {
	        // Delegates are immutable, so each add builds a new combined delegate and publishes it
	        // with CompareExchange, retrying if another thread changed the field between the read
	        // and the swap.
	        add
	        {
	            CodeOutputHandler oldHandler, newHandler;
	            do
	            {
	                oldHandler = _codeOutputEvent;
	                newHandler = (CodeOutputHandler)Delegate.Combine(oldHandler, value);
	            } while (Interlocked.CompareExchange<CodeOutputHandler>(ref _codeOutputEvent, newHandler, oldHandler) != oldHandler);
	        }
	        // Same lock-free retry loop as add, using Delegate.Remove.
	        remove
	        {
	            CodeOutputHandler oldHandler, newHandler;
	            do
	            {
	                oldHandler = _codeOutputEvent;
	                newHandler = (CodeOutputHandler)Delegate.Remove(oldHandler, value);
	            } while (Interlocked.CompareExchange<CodeOutputHandler>(ref _codeOutputEvent, newHandler, oldHandler) != oldHandler);
	        }
	    }

		[MethodImpl(MethodImplOptions.NoInlining), Obfuscation(Exclude = false)]
		public static string Evaluate(string code, object item, CodeLanguage language)
		{
			Assembly assembly;
		    if (AssemblyCache.ContainsKey(code))
		    {
		        assembly = AssemblyCache.GetAssembly(code);
		    }
		    else
		    {
		        assembly = GenerateCode(code, item, language);
                AssemblyCache.Add(assembly, code);
		    }

			// The namespace and class name must match what GenerateCode declares. A new Script
			// instance is made per call, but its static dict lives as long as the assembly, so it
			// is shared by every call to the same cached code.
			Type scriptType = assembly.GetType("CommonControls.ScriptEngine.Script");
			object scriptInstance = Activator.CreateInstance(scriptType);
			MethodInfo mi = scriptType.GetMethod("CallItemsCallback");
			return mi.Invoke(scriptInstance, new object[] { item == null ? null : item.ToString() }).ToString();
		}
        
		[MethodImpl(MethodImplOptions.NoInlining), Obfuscation(Exclude = false)]
        private static Assembly GenerateCode(string expressionCode, object item, CodeLanguage language)
		{
			CodeDomProvider provider = null;
			switch (language)
			{
				case CodeLanguage.CSharp:
					provider = new CSharpCodeProvider();
					break;
				case CodeLanguage.VBNet:
					provider = new Microsoft.VisualBasic.VBCodeProvider();
					break;
			}

			// Any CodeLanguage value other than the two handled cases leaves provider null and
			// ends here.
			if (provider == null)
				throw new ApplicationException("Unsupported code language.");

			CodeNamespace codeNamespace = new CodeNamespace("CommonControls.ScriptEngine");
			codeNamespace.Imports.Add(new CodeNamespaceImport("System"));
			codeNamespace.Imports.Add(new CodeNamespaceImport("System.Collections.Generic"));
			codeNamespace.Imports.Add(new CodeNamespaceImport("System.Linq"));
			codeNamespace.Imports.Add(new CodeNamespaceImport("System.Reflection"));
			codeNamespace.Imports.Add(new CodeNamespaceImport("System.Text"));
			codeNamespace.Imports.Add(new CodeNamespaceImport("System.Collections"));



			// The snippet becomes this method's body verbatim, so it may read s and must return a
			// string. For example, code returning s + "!" with item 5 evaluates to "5!".
			CodeMemberMethod mainRunmethod = new CodeMemberMethod();
			mainRunmethod.Name = "CallItemsCallback";
			mainRunmethod.ReturnType = new CodeTypeReference(typeof(String));
			mainRunmethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(String), "s"));

			CodeTypeDeclaration scriptClass = new CodeTypeDeclaration("Script");
			scriptClass.IsClass = true;
			scriptClass.Members.Add(mainRunmethod);
			// Static backing field for the public static Variables property, whose getter is the
			// raw snippet "return dict".
			scriptClass.Members.Add(new CodeMemberField(typeof(Dictionary<string, string>), "dict")
				{Attributes = MemberAttributes.Static | MemberAttributes.Private});
			string dictGetter = "return dict";
			scriptClass.Members.Add(GenerateProperty("Variables", typeof(Dictionary<string, string>), dictGetter, "",
				MemberAttributes.Public | MemberAttributes.Static));

			mainRunmethod.Attributes = MemberAttributes.Public;
			mainRunmethod.Statements.Add(new CodeSnippetExpression(expressionCode));

			codeNamespace.Types.Add(scriptClass);

			CodeCompileUnit targetUnit = new CodeCompileUnit();
			targetUnit.Namespaces.Add(codeNamespace);

			// References start with this assembly, then add the location of every assembly loaded
			// in the AppDomain, so the snippet can use any type the host already has loaded.
			var assemblies = new ArrayList();
			assemblies.Add(Assembly.GetExecutingAssembly().Location);

			Assembly[] assembs = AppDomain.CurrentDomain.GetAssemblies();
			for (int i = 0; i < assembs.Length; i++)
			{
				try
				{
					// Location throws for dynamic in-memory assemblies; the empty catch simply
					// skips them.
					assemblies.Add(assembs[i].Location);
				}
				catch
				{
				}
			}

			CompilerParameters cp = new CompilerParameters();
			// The compiler writes the assembly to a file, and CompiledAssembly loads it from that
			// path.
			cp.GenerateInMemory = false;
			foreach (string sasm in assemblies)
			{
                try
                {
				    cp.ReferencedAssemblies.Add(sasm);
                }
                catch
                {
                }
			}
			// Needed for the System.Linq import declared above.
			cp.ReferencedAssemblies.Add("System.Core.dll");

			// Source is generated only when someone is subscribed, and only for C#.
			if (_codeOutputEvent != null && language == CodeLanguage.CSharp)
			{
				CodeGeneratorOptions co = new CodeGeneratorOptions();
				co.BlankLinesBetweenMembers = false;
				co.IndentString = "    ";
				StringWriter sw;
				sw = new StringWriter();
				try
				{
					provider.GenerateCodeFromCompileUnit(targetUnit, sw, co);
				}
				finally
				{
					sw.Flush();
					sw.Close();
				}
				// GetStringBuilder still returns the text after Close, because closing a
				// StringWriter does not discard its builder.
				_codeOutputEvent(expressionCode, sw.GetStringBuilder().ToString());
			}

			CompilerResults results = provider.CompileAssemblyFromDom(cp, new[] {targetUnit});

			// Errors also holds warnings, so any warning is reported as a failure too. Line
			// numbers refer to the generated source, not the snippet, e.g. "Compile error: 12 : ;
			// expected".
			if (results.Errors.Count > 0)
			{
				//Indicate there is some error in code.
				string errorMessages = string.Empty;
				foreach (CompilerError err in results.Errors)
				{
					if (errorMessages != string.Empty)
						errorMessages += "\n";
					errorMessages += err.Line.ToString() + " : " + err.ErrorText;
				}

				throw new ApplicationException("Compile error: " + errorMessages);
			}
			else
			{
				return results.CompiledAssembly;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining), Obfuscation(Exclude = false)]
		private static void AddDependentAssemblies(ArrayList assemblies, Assembly assembly)
		{
			var dependents = assembly.GetReferencedAssemblies();
			foreach (var assemblyName in dependents)
			{
				var reffedAssembly = Assembly.Load(assemblyName.FullName);
				if (assemblies.Contains(reffedAssembly.Location))
					continue;

				assemblies.Add(reffedAssembly.Location);
				AddDependentAssemblies(assemblies, reffedAssembly);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining), Obfuscation(Exclude = false)]
		private static CodeMemberField GenerateField(string propertyName, Type propertyType, MemberAttributes attributes)
		{
			var prop = new CodeMemberField(propertyType, propertyName);
			prop.Attributes = attributes;
			return prop;
		}

        [MethodImpl(MethodImplOptions.NoInlining), Obfuscation(Exclude = false)]
		private static CodeMemberField GenerateField(string propertyName, string propertyType, MemberAttributes attributes)
		{
			var prop = new CodeMemberField(propertyType, propertyName);
			prop.Attributes = attributes;
			return prop;
		}

        [MethodImpl(MethodImplOptions.NoInlining), Obfuscation(Exclude = false)]
		private static CodeMemberProperty GenerateProperty(string propertyName, string backingVarName, Type propertyType)
		{
			var prop = new CodeMemberProperty();
			prop.Attributes = MemberAttributes.Public;
			prop.Name = propertyName;
			prop.Type = new CodeTypeReference(propertyType);

			prop.Comments.Add(new CodeCommentStatement(
				string.Format("Property {0}.", propertyName)));

			prop.HasGet = true;
			prop.GetStatements.Add(new CodeMethodReturnStatement(
				new CodeFieldReferenceExpression(
					new CodeThisReferenceExpression(), backingVarName)));

			prop.HasSet = true;
			prop.SetStatements.Add(new CodeAssignStatement(
				new CodeFieldReferenceExpression(
					new CodeThisReferenceExpression(), backingVarName),
				new CodePropertySetValueReferenceExpression()));

			return prop;
		}

        [MethodImpl(MethodImplOptions.NoInlining), Obfuscation(Exclude = false)]
		private static CodeMemberProperty GenerateProperty(string name, Type propertyType, string getStatement, string setStatement, MemberAttributes attributes)
		{
			var prop = new CodeMemberProperty();
			prop.Name = name;
			prop.Type = new CodeTypeReference(propertyType);
			prop.Attributes = attributes;

			prop.Comments.Add(new CodeCommentStatement(string.Format("Property {0}.", name)));
			prop.SetStatements.Add(new CodeSnippetExpression(setStatement));
			prop.HasGet = true;
			prop.GetStatements.Add(new CodeSnippetExpression(getStatement));
			prop.HasSet = true;

			return prop;
		}
	}
}
