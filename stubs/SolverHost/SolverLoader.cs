// Stand-in for the solver host's ISolverLoader (the host application is absent): finds the solver
// descriptors in the platform's solvers folder through TypeSearcher, creates and loads each solver.
using System;
using System.Collections.Generic;
using System.Linq;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Common.Platform;
using PriveRo.Syvotro.Common.SolverAPI;

namespace SolverHost
{
    public class SolverLoader : PlatformComponent, ISolverLoader, IDisposable
    {
        private readonly Dictionary<ISolverDescriptor, ISolver> solvers = new Dictionary<ISolverDescriptor, ISolver>();
        private ICorePlatform platform;

        public event SolverLoaderHandler SolversLoaded;
        public event SolverLoaderHandler SolversUnloaded;

        public int SolversCount
        {
            get { return solvers.Count; }
        }

        public void LoadSolvers(ICorePlatform corePlatform)
        {
            platform = corePlatform;
            TypeSearcher<ISolverDescriptor> searcher = new TypeSearcher<ISolverDescriptor>(
                corePlatform.SolversDirectory, new DefaultLogTracer(PluginTraceCategory.Category, null));
            List<ISolverDescriptor> loaded = new List<ISolverDescriptor>();
            foreach (ISolverDescriptor descriptor in searcher.GetTypes())
            {
                ISolver solver = (ISolver)Activator.CreateInstance(descriptor.SolverType);
                solver.Load(corePlatform);
                solvers[descriptor] = solver;
                loaded.Add(descriptor);
            }

            if (SolversLoaded != null)
                SolversLoaded(this, loaded);
        }

        public IEnumerable<T> GetSolvers<T>() where T : ISolver
        {
            return solvers.Values.OfType<T>();
        }

        public T GetSolver<T>(string id) where T : ISolver
        {
            return solvers.Where(s => s.Key.SolverID == id).Select(s => s.Value).OfType<T>().FirstOrDefault();
        }

        public void Dispose()
        {
            foreach (ISolver solver in solvers.Values)
                solver.Unload(platform);
            List<ISolverDescriptor> unloaded = solvers.Keys.ToList();
            solvers.Clear();
            if (SolversUnloaded != null)
                SolversUnloaded(this, unloaded);
        }
    }
}
