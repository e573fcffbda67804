#region Using Directives

using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Cube.Logger;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

#endregion

namespace Cube.Recorder
{
    /// <summary>
    /// Provides utilty methods to compile C# code
    /// </summary>
	public static class CodeCompiler
	{
		#region Public Methods


        /// <summary>
        /// Parses a CompilerError instance and returns the error as an error string including line number.
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public static string CompileErrorString(CompilerError error)
        {
            // The prefix marks whether the entry is a warning or an error, so callers can tell
            // them apart without the CompilerError itself.
            string errorType = error.IsWarning ? "WARNING: " : "ERRROR: ";

            // Produces text such as "Line 3 : Column 5 <prefix> <number> <text>", with the line
            // and column as the compiler reports them.
            return string.Format("Line {0} : Column {1} {2} {3} {4}", error.Line, error.Column, errorType, error.ErrorNumber, error.ErrorText);
        }
       

		/// <summary>
		/// Gets a CodeDom provider based on the provider language
		/// </summary>
		/// <param name="providerLanguage">
        /// One of the <see cref="Language"/> definitions.
		/// </param>
		/// <param name="compilerVersion">
		/// Version of the .NET Framework assembly used for compilation (e.g. v3.5)
		/// </param>
	    public static CodeDomProvider GetProvider(Language providerLanguage, string compilerVersion)
		{
            // Any value other than VisualBasic, including ones added later, falls through to the
            // C# provider.
            switch(providerLanguage)
		    {
                case Language.VisualBasic:
                    // The "CompilerVersion" option picks the framework compiler, e.g. "v4.0"; the
                    // same dictionary shape is used for both languages.
                    return new VBCodeProvider(new Dictionary<string,string>{{"CompilerVersion",compilerVersion}});
                  
                default:
                    return new CSharpCodeProvider(new Dictionary<string, string> { { "CompilerVersion", compilerVersion } });
		    }
		}


		/// <summary>
		/// Creates an in-memory compiled assembly using a provider for a specific language.
		/// </summary>
	    public static CompilerResults Compile(Language langauge, string compilerVersion, string codeString, string assemblies)
		{
            var provider = GetProvider(langauge, compilerVersion);

            var parms = new CompilerParameters();
           
            // Includes a trailing separator so that a file name can be appended directly to find a
            // reference beside the running assembly.
            string CurrentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
            //Add Referenced Assemblies - They can be a fullname,, Filename , DLLName.DLL
            string[] asm = assemblies.Split(';');
            // Entries are trimmed so that "a.dll; b.dll" yields "b.dll" rather than " b.dll".
            for (int i = 0; i < asm.Length; i++)
                asm[i] = asm[i].Trim();

            foreach (var item in asm)
            {
                // A file in this assembly's folder takes precedence; otherwise the entry is passed
                // on unchanged for the compiler to resolve as a name.
                if (File.Exists(CurrentFolder + item))
                    parms.ReferencedAssemblies.Add(CurrentFolder + item);
                else
                    parms.ReferencedAssemblies.Add(item);
            }
	
			// Set compilation parameters
			parms.GenerateExecutable = false;
			// The result is loaded into the current process rather than left only as a file on
			// disk.
			parms.GenerateInMemory = true;
			// Under this setting, any warning makes the compilation fail.
			parms.TreatWarningsAsErrors = true;
	
			// actually compile the code
            return provider.CompileAssemblyFromSource(parms, codeString);

		}

        /// <summary>
        /// Errors are only logged, never thrown; callers cannot tell from the return whether the
        /// code ran.
        /// </summary>
        public static void RunCode(Language codeProvider, string compilerVersion , string codeString , IList<string> assemblies ,
                                        	string entryClass,string  staticEntryMethod)
        {
            try
            {
                var c = new CodeRunner();
                foreach (string error in c.Run(codeProvider,compilerVersion,
                                                codeString,assemblies, entryClass, staticEntryMethod))
                {
                    RunTimeOutput.Log_InternalException("Runtime Error: " + error);
                }
            }
            catch (Exception ex)
            {
                RunTimeOutput.Log_InternalException(ex.GetType().Name +": "+ ex.Message);

            }
        }
        #endregion

    }

	/// <summary>
    ///  Compiles code at run-time, invokes a static entry method and collects the errors found.
	/// </summary>
    public class CodeRunner : MarshalByRefObject, ICodeRunner
	{
		#region Properties
		/// <summary>
		/// List of errors found during runtime testing.
		/// </summary>
		List<string> ErrorList { get; set; }
		#endregion

		#region Methods

		/// <summary>
		/// Compiles the code, runs the static entry method and returns the list of errors. If the list is empty, the code compiled and ran without errors.
		/// </summary>
        public string[] Run(Language codeProvider, string compilerVersion, string codeString, IList<string> assemblies,
                                        string entryClass, string staticEntryMethod)
		{
			// Each run starts a fresh list, so errors from an earlier run are never returned
			// again.
			ErrorList = new List<string>();

            var provider = CodeCompiler.GetProvider(codeProvider, compilerVersion);

            // While subscribed, assembly load failures in this domain are recorded into the
            // current run's list.
            AppDomain.CurrentDomain.AssemblyResolve += AsmResolve;

			try
			{
			    var cp = new CompilerParameters 
                    {
                        GenerateExecutable = false, 
                        GenerateInMemory = true
                    };

                string currentFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
                //Add Referenced Assemblies - They can be a fullname,, Filename , DLLName.DLL
                foreach (var item in assemblies)
                {
                    if (File.Exists(currentFolder + item))
                        cp.ReferencedAssemblies.Add(currentFolder + item);
                    else
                        cp.ReferencedAssemblies.Add(item);
                }
	            var compilerResult  = provider.CompileAssemblyFromSource(cp, codeString);

	            // Messages are collected when compilation failed or produced no warnings; a result
	            // holding only warnings adds nothing to the list.
	            if (compilerResult.Errors.HasErrors || !compilerResult.Errors.HasWarnings)
		        {
                    foreach (CompilerError err in compilerResult.Errors)
                    {
                        ErrorList.Add(CodeCompiler.CompileErrorString(err));
                    }
                }
				if (compilerResult.Errors.HasErrors)
				    return ErrorList.ToArray();
				else
				{
                    Assembly oAssembly = compilerResult.CompiledAssembly;
                    // GetType returns null for an unknown class name, and GetMethod does the same
                    // for a missing public static method; the resulting exception on invoke is
                    // caught below and reported.
                    Type fooType = oAssembly.GetModules()[0].GetType(entryClass);
                    MethodInfo mi = fooType.GetMethod(staticEntryMethod, BindingFlags.Public|BindingFlags.Static);
                    object o = new object();

                    // The target object is ignored for a static method, and the method is called
                    // with no arguments.
                    mi.Invoke(o, null);
				}
			}
			catch(Exception ex)
			{
	            // Exceptions from compiling or from the invoked code end up here as "TypeName:
	            // message".
	            ErrorList.Add(ex.GetType().Name+": "+ex.Message);
			}
		
			return ErrorList.ToArray();
		}

		/// <summary>
		/// When the code is executed, it might use 3. part assembly within the runtime which will not resolve unless we explicitly take care of it.
        /// Unresolved assemblies are recorded as errors.
		/// </summary>
        Assembly AsmResolve(object sender, ResolveEventArgs args)
		{
			if(ErrorList != null)
				ErrorList.Add("Assembly " + args.Name + " not found");
			// Returning null leaves the load failing; the handler only records the failure.
			return null;
		}

		#endregion
	}
}
