/*
 * Base for platform components. Each IPlatformComponent callback is implemented explicitly and
 * forwarded to a protected virtual method with an empty body, so a subclass overrides only the
 * stages it needs. The callbacks can be called only through the interface, and ProjectClosing
 * passes its ClosingArgs through unchanged.
 */
namespace PriveRo.Syvotro.Common
{
    public abstract class PlatformComponent : IPlatformComponent
    {
        void IPlatformComponent.BeforeInitialize()
        {
            BeforeInitialize();
        }

        void IPlatformComponent.ProjectOpened()
        {
            ProjectOpened();
        }

        void IPlatformComponent.Initialize()
        {
            Initialize();
        }

        void IPlatformComponent.AfterInitialize()
        {
            AfterInitialize();
        }

        void IPlatformComponent.ProjectClosing(ClosingArgs args)
        {
            ProjectClosing(args);
        }

        void IPlatformComponent.ProjectClosed()
        {
            ProjectClosed();
        }

        protected virtual void ProjectOpened()
        {
        }

        protected virtual void BeforeInitialize()
        {
        }

        protected virtual void Initialize()
        {
        }

        protected virtual void AfterInitialize()
        {
		}

        protected virtual void ProjectClosing(ClosingArgs args)
        {
        }

        protected virtual void ProjectClosed()
        {
        }
    }
}
