// Stand-in for the solver host's platform (the host application is absent): holds the platform
// components and the solvers folder; it opens no project and has no layer factory or command manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PriveRo.Syvotro.Common;
using PriveRo.Syvotro.Common.Platform;

namespace SolverHost
{
    public class CorePlatform : ICorePlatform
    {
        private readonly List<IPlatformComponent> components = new List<IPlatformComponent>();
        private int lastID;

        public CorePlatform(string solversDirectory)
        {
            SolversDirectory = solversDirectory;
        }

        public ILayerFactory CurrentLayerFactory { get { return null; } }

        public ILayerFactory LayerFactory { get { return null; } }

        public IProjectModel ProjectModel { get { return null; } }

        public ICommandManager CommandManager { get { return null; } }

        public int NextID { get { return Interlocked.Increment(ref lastID); } }

        public string SolversDirectory { get; private set; }

        public void AddComponent(IPlatformComponent component)
        {
            components.Add(component);
        }

        public bool HasComponent<TComponent>() where TComponent : class, IPlatformComponent
        {
            return GetComponent<TComponent>() != null;
        }

        public TComponent GetComponent<TComponent>() where TComponent : class, IPlatformComponent
        {
            return components.OfType<TComponent>().FirstOrDefault();
        }

        /// <summary>
        /// Disposes the components that hold resources (the solver loader unloads its solvers).
        /// </summary>
        public void Dispose()
        {
            foreach (IDisposable component in components.OfType<IDisposable>())
                component.Dispose();
            components.Clear();
        }
    }
}
