/*
 * Finds the concrete public types in one folder's DLLs that can be assigned to TType, and creates
 * an instance of each. EnumerateTypes builds a temporary AppDomain, creates a second TypeSearcher
 * inside it through a proxy and runs SearchForTypes there. That search loads each DLL and records
 * the matching types, plus a map from assembly full name to file path. The results are copied back
 * and the temporary domain is unloaded. GetTypes then instantiates each found type in the current
 * domain, and OnDomainAssemblyResolve uses the copied map to load assemblies this domain cannot
 * locate by itself.
 */
using System;
using System.Collections.Generic;
using PriveRo.Syvotro.Common.Localization;
using System.IO;
using System.Reflection;

namespace PriveRo.Syvotro.Common.SolverAPI
{
    [Serializable]
    public class TypeSearcher<TType> : MarshalByRefObject where TType : class
    {
        /// <summary>
        /// Pattern for Directory.GetFiles. Only the top folder is searched, not its subfolders.
        /// </summary>
        private const string TypeSearchMask = "*.dll";

        public TypeSearcher(string typeSearchPath, ILogTracer logTracer)
        {
            TypeSearchPath = typeSearchPath;
            LogTracer = logTracer;
            AssembliesToResolve = new Dictionary<string, string>();
        }

        public string TypeSearchPath { get; private set; }

        public ILogTracer LogTracer { get; private set; }

        /// <summary>
        /// Maps an assembly's full name to the file it was loaded from. SearchForTypes fills it in
        /// the search domain, and OnDomainAssemblyResolve reads it in the calling domain.
        /// </summary>
        private Dictionary<string, string> AssembliesToResolve { get; set; }

        /// <summary>
        /// Set only at the end of SearchForTypes, and null until then.
        /// </summary>
        private IEnumerable<Type> FoundTypes { get; set; }

        /// <summary>
        /// Types that cannot be instantiated are logged in CreateTypeSafe and left out. The list
        /// can therefore be shorter than the found types, and it is empty when the path is blank or
        /// missing.
        /// </summary>
        public IEnumerable<TType> GetTypes()
        {
            List<TType> resultList = new List<TType>();
            IEnumerable<Type> foundTypes = EnumerateTypes();
            foreach (Type t in foundTypes)
            {
                TType typeInstance = CreateTypeSafe(t);
                if (typeInstance != null)
                {
                    resultList.Add(typeInstance);
                }
            }

            return resultList;
        }

        private delegate void TypeSearcherHandler();

        private void LogErrorMessage(string message)
        {
            if (LogTracer != null)
            {
                LogTracer.TraceErrorMessage(message);
            }
        }

        private void LogWarningMessage(string message)
        {
            if (LogTracer != null)
            {
                LogTracer.TraceWarningMessage(message);
            }
        }

        private TType CreateTypeSafe(Type type)
        {
            TType obj = default(TType);
            try
            {
                // This needs a public parameterless constructor, and the instance is created in
                // the current domain rather than the search domain. Any exception is logged, and
                // default, which is null for a class, is returned.
                obj = (TType)AppDomain.CurrentDomain.CreateInstanceAndUnwrap(type.Assembly.FullName, type.FullName);
            }
            catch (Exception ex)
            {
                LogErrorMessage(string.Format(LocalizationManager.Instance.GetResourceString("CannotCreateObjectInstance"), type.FullName.ToString(), ex.ToString()));
            }

            return obj;
        }

        private IEnumerable<Type> EnumerateTypes()
        {
            // Returned as is when the path is blank or missing, so those branches give an empty
            // sequence rather than null.
            IEnumerable<Type> result = new Type[] { };
            if (string.IsNullOrEmpty(TypeSearchPath))
            {
                LogErrorMessage(LocalizationManager.Instance.GetResourceString("DirectoryEmpty"));
            }
            else if (!Directory.Exists(TypeSearchPath))
            {
                LogWarningMessage(string.Format(LocalizationManager.Instance.GetResourceString("DirectoryNotFound"), TypeSearchPath));
            }
            else
            {
                // The search domain shares this domain's base directory and configuration file, so
                // it probes for dependencies in the same places.
                AppDomainSetup info = new AppDomainSetup();
                info.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
                info.ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                AppDomain searchDomain = AppDomain.CreateDomain("Test domain", null, info);

                try
                {
                    // Subscribed before the search runs. Results taken back into this domain can
                    // then have their assemblies located through AssembliesToResolve.
                    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnDomainAssemblyResolve);
                    // The constructor arguments go to the new instance in the search domain. What
                    // comes back is a proxy, so SearchForTypes runs there and its Assembly.Load
                    // calls happen in that domain.
                    TypeSearcher<TType> searcher = (TypeSearcher<TType>)searchDomain.CreateInstanceAndUnwrap(typeof(TypeSearcher<TType>).Assembly.FullName, typeof(TypeSearcher<TType>).FullName, true, BindingFlags.Default, null, new object[] { TypeSearchPath, LogTracer }, null, null, null);

                    TypeSearcherHandler handler = () =>
                    {
                        searcher.SearchForTypes();
                        // Copied before FoundTypes is read. Reading FoundTypes deserializes Type
                        // objects into this domain, and the resolve handler needs this map to find
                        // their assemblies.
                        AssembliesToResolve = searcher.AssembliesToResolve;
                        result = searcher.FoundTypes;
                    };
                    // Runs the delegate on a thread-pool thread and blocks until it ends.
                    // EndInvoke rethrows any exception, which goes straight to the finally block.
                    handler.EndInvoke(handler.BeginInvoke(null, null));
                }
                finally
                {
                    // Removing a new delegate with the same target and method detaches the handler
                    // added above. Unloading the search domain also unloads the assemblies that
                    // were loaded there for scanning.
                    AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnDomainAssemblyResolve);
                    AppDomain.Unload(searchDomain);
                }
            }

            return result;
        }

        private Assembly OnDomainAssemblyResolve(Object sender, ResolveEventArgs args)
        {
            Assembly resolved = null;
            try
            {
                // While subscribed, this handler runs for every unresolved assembly in this
                // domain. A name missing from the map throws KeyNotFoundException, which is logged
                // like any load failure, and returning null leaves the assembly unresolved.
                string fileName = AssembliesToResolve[args.Name];
                AssemblyName assemblyName = AssemblyName.GetAssemblyName(fileName);
                resolved = Assembly.Load(assemblyName);
            }
            catch (Exception ex)
            {
                string message = string.Format(LocalizationManager.Instance.GetResourceString("CannotResolveAssembly"), args.Name, ex.ToString());
                LogErrorMessage(message);
            }

            return resolved;
        }

        private void SearchForTypes()
        {
            List<Type> resultList = new List<Type>();
            Type searchType = typeof(TType);
            string[] assemblies = Directory.GetFiles(this.TypeSearchPath, TypeSearchMask);
            foreach (string fileName in assemblies)
            {
                try
                {
                    AssemblyName assemblyName = AssemblyName.GetAssemblyName(fileName);
                    // A file that is not a managed assembly throws in GetAssemblyName. The outer
                    // catch logs it and the scan moves on to the next file.
                    Assembly asm = Assembly.Load(assemblyName);
                    // GetTypes throws ReflectionTypeLoadException if any type fails to load. The
                    // outer catch handles it, so that whole assembly contributes no types.
                    foreach (Type t in asm.GetTypes())
                    {
                        try
                        {
                            if (TypeHelpers.IsAssignableFrom(searchType, t))
                            {
                                resultList.Add(t);
                                // Only assemblies with at least one match are recorded, once per
                                // full name. If two files share a full name, the first file found
                                // is kept.
                                if (!AssembliesToResolve.ContainsKey(assemblyName.FullName))
                                {
                                    AssembliesToResolve[assemblyName.FullName] = fileName;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string message = string.Format(LocalizationManager.Instance.GetResourceString("TypeEnumerationFailed"), t.FullName, ex.ToString());
                            this.LogErrorMessage(message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string message = string.Format(LocalizationManager.Instance.GetResourceString("AssemblyEnumerationFailed"), fileName, ex.ToString());
                    this.LogErrorMessage(message);
                }
            }

            // Assigned only after the loop, so an exception from GetFiles leaves FoundTypes null
            // and reaches the caller through EndInvoke.
            FoundTypes = resultList;
        }
    }
}
