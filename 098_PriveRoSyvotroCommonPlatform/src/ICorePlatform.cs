using System;

namespace PriveRo.Syvotro.Common.Platform
{
    /// <summary>
    /// Represents common services and common object for other platform components and applications.
    /// </summary>
    public interface ICorePlatform : IDisposable
    {
        /// <summary>
        /// Layer factory that is aware of views - layers ratio and create IGeoMetric from pixels according to the ratio.
        /// </summary>
        ILayerFactory CurrentLayerFactory { get; }

        /// <summary>
        /// Layer factory that is free from views - layer ratio and create IGeoMetric directly from pixels.
        /// </summary>
        ILayerFactory LayerFactory { get; }

        /// <summary>
        /// Provide access to opened project.
        /// </summary>
        IProjectModel ProjectModel { get; }

        /// <summary>
        /// Contains command history and current command.
        /// </summary>
        ICommandManager CommandManager { get; }

        /// <summary>
        /// Generates next unique ID for current session. The implementor of this method must
        /// be thread safe.
        /// </summary>
        Int32 NextID { get; }

        /// <summary>
        /// PIE Engine solvers directory path.
        /// </summary>
        String SolversDirectory { get; }

        /// <summary>
        /// Adds a platform comonent to platform.
        /// </summary>
        /// <param name="component">Component that should be added to platform</param>
        void AddComponent(IPlatformComponent component);

        /// <summary>
        /// Checks if the plartform has a given component.
        /// </summary>
        /// <typeparam name="TComponent">
        /// Base type of component that should be checked.
        /// It should be the same as used to add a component, or if the component has many interfaces
        /// the interface must be casted to <see cref="IPlatformComponent" />
        /// </typeparam>
        /// <returns>True if component was added to platform, otherwise false.</returns>
        Boolean HasComponent<TComponent>() where TComponent : class, IPlatformComponent;

        /// <summary>
        /// Returns platform component.
        /// </summary>
        /// <typeparam name="TComponent">
        /// Base type of component that should be returned.
        /// It should be the same as used to add a component, or if the component has many interfaces
        /// the interface must be casted to <see cref="IPlatformComponent" />
        /// </typeparam>
        /// <returns>Component or null if component is missing.</returns>
        TComponent GetComponent<TComponent>() where TComponent : class, IPlatformComponent;
    }
}
