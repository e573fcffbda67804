// Stand-in for the modelling framework: walks a tree of IVisitable objects. Each object reports
// itself (VisitThis), then its children between Push and Pop (the parents stack); a visitor
// overrides VisitThis.
using System.Collections.Generic;

namespace Autodesk.Catalyst.Components.Interfaces.Core
{
    public class VisitorContext
    {
        private readonly Stack<object> mParents = new Stack<object>();

        /// <summary>Called with each object visited.</summary>
        public virtual void VisitThis(object visited)
        {
        }

        public void Push(object parent)
        {
            mParents.Push(parent);
        }

        public void Pop()
        {
            mParents.Pop();
        }

        /// <summary>Visits a child object (nothing for null or an object that cannot be visited).</summary>
        public void VisitChild(object child)
        {
            IVisitable visitable = child as IVisitable;
            if (visitable != null)
            {
                visitable.Accept(this);
            }
        }
    }
}
