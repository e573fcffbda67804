// Stand-in for the modelling framework: application-wide display choices, and the service an
// application registers to answer them (and its time-out date) in its own way.
using System;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Core.Utility;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Framework.Services
{
    public class ApplicationService : Autodesk.Catalyst.Components.Interfaces.Framework.Services.Service
    {
        public static readonly Guid ApplicationServiceType = new Guid("8B0C3A52-6E1D-4F7A-9C25-3D4E5F6A7B80");

        public override Guid UniqueIdentifier
        {
            get { return ApplicationServiceType; }
        }

        public override Guid ServiceType
        {
            get { return ApplicationServiceType; }
        }

        /// <summary>Whether the product stops running after its TimeoutDate; off unless an application says so.</summary>
        public virtual bool UsesTimeoutLicensing
        {
            get { return false; }
        }

        /// <summary>The registry key of the product's time-out record.</summary>
        public virtual string TimeoutRegistryKey
        {
            get { return null; }
        }

        /// <summary>How objects are selected when no command says otherwise; none here.</summary>
        public virtual SelectionMode DefaultSelectionMode
        {
            get { return null; }
        }

        public virtual bool EnableDefaultDocumentOnInvoke()
        {
            return true;
        }

        public virtual bool EnableCIPFirstRun()
        {
            return false;
        }

        public virtual bool EnablePerformanceCounters()
        {
            return false;
        }

        public virtual bool SameCommandInvokeCausesCancel()
        {
            return true;
        }

        /// <summary>The world's up and front directions: Z up, -Y to the front.</summary>
        public virtual void ProvideGlobalFrontUp(out Vector3d up, out Vector3d front, CommandLineManager commandLineManager)
        {
            up = Vector3d.kAxisZ;
            front = Vector3d.kAxisY * -1d;
        }

        public virtual bool AlternateZoomDirection
        {
            get { return false; }
        }

        /// <summary>The scene path of a document object's path; the framework takes it as it is.</summary>
        public virtual PathedObject EnsureScenePath(PathedObject pathedObject)
        {
            return pathedObject;
        }

        public virtual bool DisableTransparency()
        {
            return false;
        }

        public virtual bool EnableChangeHomeViewSetting
        {
            get { return true; }
        }

        public enum IdleRenderEffects
        {
            None,
            Antialiased,
        }

        public virtual IdleRenderEffects DesiredIdleRenderEffects
        {
            get { return IdleRenderEffects.None; }
        }

        /// <summary>Whether a companion product's licence enables more of the application; none here.</summary>
        public virtual bool CompanionProductLicenseValid()
        {
            return false;
        }
        /// <summary>Whether highlights are drawn the old way (without the visibility pass); off here.</summary>
        public static bool OldHighlight { get; set; }

        /// <summary>Whether lines are drawn from their curves rather than from their points; off here.</summary>
        public static bool IsUseHighOrderPrimitiers { get; set; }

        private bool mUseMeshAndLineAdorner = true;

        /// <summary>Whether meshes and lines are highlighted and selected with their own adorners; on here.</summary>
        public bool UseMeshAndLineAdorner
        {
            get { return mUseMeshAndLineAdorner; }
            set { mUseMeshAndLineAdorner = value; }
        }

        /// <summary>The priority of a mesh's own appearance: above its body's (1), so the mesh's material shows.</summary>
        public byte DefaultMeshAppearanceAttributePriority
        {
            get { return 2; }
        }

        /// <summary>Whether a double click in the recent documents opens the document the standard way.</summary>
        public virtual bool EnableDocumentNavigation()
        {
            return true;
        }

        /// <summary>Whether files dropped on the application are opened or inserted the standard way.</summary>
        public virtual bool EnableDocumentDrop()
        {
            return true;
        }

        /// <summary>The product's timeout date (year, month, day), or null: no timeout.</summary>
        public virtual int[] TimeoutDate
        {
            get { return null; }
        }

        public virtual bool EnableTruncatedRibbon()
        {
            return false;
        }

        public virtual bool EnableTransparentTruncatedRibbon()
        {
            return false;
        }

        public virtual bool EnableAutoHideRibbon()
        {
            return false;
        }

        /// <summary>Whether the info center shows the help button only.</summary>
        public virtual bool EnableHelpOnlyInfoCenter()
        {
            return true;
        }
    }
}
