/*
 * Browser node gadget for an assembly constraint whose icon reflects the constraint's kind and
 * whether it is suppressed. The constructor passes the node to the base gadget and then calls the
 * parameterless SetImages. That method reads the Info dictionary from the node's model object and
 * finds the first value naming a known constraint type. It then assigns either the normal or the
 * suppressed image for that type.
 */
using System.Collections.Generic;

using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;
using Size = System.Drawing.Size;

using Autodesk.Catalyst.Components.Model;
using FwProps = Autodesk.Catalyst.Freeway.PlugIns.FreewayObjects.Properties;
using IFreewayBrowserObject = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserObject;
using IFreewayBrowserContextForConstraint = Autodesk.Catalyst.Freeway.Components.FreewayInterfaces.IFreewayBrowserContextForConstraint;

namespace Autodesk.Catalyst.Freeway.Components.Browser
{
    public class AssyConstraintGadget : BrowserNodeGadget
    {

        #region "Constructors/Destructors"

        public AssyConstraintGadget(BrowserNode bn) : base(bn)
        {
            SetImages();
        }
        #endregion

        /// <summary>
        /// Picks one image from the Info values: align mate and align flush share the align images,
        /// and angle, center and tangent each have their own pair. If the dictionary is empty or no
        /// value matches a known type, this method sets no image.
        /// </summary>
        public void SetImages()
        {
            // The model object is expected to implement both IFreewayBrowserContextForConstraint
            // and IFreewayBrowserObject, since the same reference is used for IsSuppressed and for
            // Info.
            IFreewayBrowserContextForConstraint assyConstraint = BrowserNode.ModelObject.Object as IFreewayBrowserContextForConstraint;
            Dictionary<string, string> info = ((IFreewayBrowserObject)assyConstraint).Info();
            if (info.Count > 0)
            {
                foreach (string constraintType in info.Values)
                {
                    // Values are compared by exact string equality against resource strings, so
                    // the Info values must come from the same resources to match.
                    if (constraintType == FwProps.Resources.IDS_CONSTRAINT_TYPE_ALIGN_MATE || constraintType == FwProps.Resources.IDS_CONSTRAINT_TYPE_ALIGN_FLUSH)
                    {
                        // Suppression only chooses between the two images of a type; the type
                        // matching itself is the same either way.
                        if (assyConstraint.IsSuppressed())
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Align_Suppress);
                        }
                        else
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Align);
                        }

                        // Break keeps the first matching value; later values in the dictionary,
                        // even ones of another known type, are never examined.
                        break;
                    }

                    if (constraintType == FwProps.Resources.IDS_CONSTRAINT_TYPE_ANGLE)
                    {
                        if (assyConstraint.IsSuppressed())
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Angle_Suppress);
                        }
                        else
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Angle);
                        }

                        break;
                    }

                    if (constraintType == FwProps.Resources.IDS_CONSTRAINT_TYPE_CENTER)
                    {
                        if (assyConstraint.IsSuppressed())
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Center_Suppress);
                        }
                        else
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Center);
                        }

                        break;
                    }

                    if (constraintType == FwProps.Resources.IDS_CONSTRAINT_TYPE_TANGENT)
                    {
                        if (assyConstraint.IsSuppressed())
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Tangent_Suppress);
                        }
                        else
                        {
                            SetImages(null, PlugIn.Statics.Constrain_Tangent);
                        }

                        break;
                    }
                }
            }
        }
    }
}
