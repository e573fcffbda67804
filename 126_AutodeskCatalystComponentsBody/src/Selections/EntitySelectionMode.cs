using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Framework.Selections;

namespace Autodesk.Catalyst.Components.Body.Selections
{
    /// <summary>
    /// Entity restricted selections.
    /// </summary>
    public class EntitySelectionMode : FilterSelectionMode
    {
        /// <summary>
        /// The singleton Entity selection instance.
        /// </summary>
        public static EntitySelectionMode Instance = new EntitySelectionMode();

        /// <summary>
        /// The default constructor.
        /// </summary>
        public EntitySelectionMode()
        {
        }

        /// <summary>
        /// Override to limit the selection of entities.
        /// </summary>
        /// <param name="pathEntry">The object in the selection path.</param>
        /// <returns>true if the object supports the selection mode.</returns>
        public override bool IsAllowed(Object pathEntry)
        {
            // Only objects of type Entity or a subclass of it pass the filter. Anything else,
            // including null, is rejected.
            Autodesk.Catalyst.Components.Body.Objects.Entity e = pathEntry as Autodesk.Catalyst.Components.Body.Objects.Entity;
            return null == e ? false : true;
        }

        /// <summary>
        /// <para> This method retrieves a list of the types supported by this mode.</para>
        /// <para> Override this method to support different type sets based on the contextSelfilter.</para>
        /// </summary>
        /// <param name="contextSelFilter"></param>
        /// <returns></returns>
        /// <seealso cref="Autodesk.Catalyst.Components.Framework.Selections.SelectionFilter"/>
        public override List<Type> GetSupportedTypes(SelectionFilter contextSelFilter)
        {
            // A new list is returned on each call, with Entity as the only type. The filter
            // argument is ignored.
            List<Type> s = new List<Type>();

            s.Add(typeof(Autodesk.Catalyst.Components.Body.Objects.Entity));
            return s;
        }
    }
}
