// Stand-in for the modeller's object model: the bodies of a component.
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Body.Objects;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Freeway.Components.FITag;

namespace Autodesk.Catalyst.Freeway.PlugIns.Objects
{
    public class FreewayBodies : Bodies
    {
        public FreewayBodies(IStorageObject owner)
            : base(owner)
        {
        }

        /// <summary>The tags of the Freeway bodies, in order.</summary>
        public List<TagIdType> GetBodyIds()
        {
            List<TagIdType> ids = new List<TagIdType>();
            foreach (Body body in this)
            {
                FreewayBody freewayBody = body as FreewayBody;
                if (freewayBody != null)
                    ids.Add(freewayBody.Tag);
            }
            return ids;
        }
    
        private readonly List<FreewayBody> mModifiedBodies = new List<FreewayBody>();

        /// <summary>Notes the body as changed, to be saved and redrawn.</summary>
        public void CacheModifiedBody(FreewayBody body)
        {
            if (!mModifiedBodies.Contains(body))
                mModifiedBodies.Add(body);
        }

        /// <summary>Takes the body out of the component and out of its surface group, which it then names no longer
        /// (who puts it back names the group again first).</summary>
        public override void Remove(Body body)
        {
            base.Remove(body);
            FreewayBody freewayBody = body as FreewayBody;
            if (freewayBody != null && freewayBody.Group != null)
                freewayBody.Group.Remove(freewayBody);
        }

        /// <summary>Puts the body in the component, and at the end of the component's surface group it names when
        /// that group does not hold it yet.</summary>
        public override void Add(Body body)
        {
            base.Add(body);
            FreewayBody freewayBody = body as FreewayBody;
            if (freewayBody != null && freewayBody.Group != null && freewayBody.Group.FreewayComponent == Owner && !System.Linq.Enumerable.Contains(freewayBody.Group.Bodies, freewayBody))
                freewayBody.Group.Add(freewayBody, null, Autodesk.Catalyst.Freeway.PlugIns.Utils.BrowserUtil.DropPointPosition.None);
        }

        /// <summary>Refreshes the bodies' nodes in the browser (the host's tree; none here).</summary>
        public void UpdateBrowser()
        {
        }
    }
}
