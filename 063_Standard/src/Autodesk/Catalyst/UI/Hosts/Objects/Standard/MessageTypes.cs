namespace Autodesk.Catalyst.UI.Hosts.Objects.Standard
{
    using Autodesk.Catalyst.Components.Framework.Messages;
    using Autodesk.Catalyst.Components.Framework.Events;

    /// <summary>
    /// Carries the child frame proxy that should be updated.
    /// </summary>
    public class UpdateChildFrameMessage : Message {
        Autodesk.Catalyst.UI.Hosts.Objects.Standard.StandardHostChildFrameProxy mChildFrameProxy;

        /// <summary>
        /// Creates an instance of the <see cref="UpdateChildFrameMessage"/>.
        /// </summary>
        /// <param name="childFrame">The StandardHostChildFrameProxy receiving the message.</param>
        public UpdateChildFrameMessage(Autodesk.Catalyst.UI.Hosts.Objects.Standard.StandardHostChildFrameProxy childFrame) {
            mChildFrameProxy = childFrame;
        }

        /// <summary>
        /// Checks to see if this message can coexist with another message.
        /// </summary>
        /// <param name="existingMessage">The other message to check if it can coexist with.</param>
        /// <returns>Returns true if this message can coexist with the other message, false if it cannot.</returns>
        public override bool CanCoexist(Message existingMessage) {
            // Refuses to coexist with any message of the same concrete type, whatever child frame
            // it targets, so at most one such update coexists at a time.
            return existingMessage.GetType() != this.GetType();
        }
    }

    /// <summary>
    /// Needs to be instantiated and sent when we want to update our in-place edit.
    /// </summary>
    public class ShowInPlaceEditMessage : Message
    {
        private InPlaceEditShowEventContext mContext;
        Autodesk.Catalyst.UI.Hosts.Objects.Standard.StandardHostChildFrameProxy mChildFrameProxy;

        /// <summary>
        /// Creates an instance of the <see cref="ShowInPlaceEditMessage"/>.
        /// </summary>
        /// <param name="childFrame">The StandardHostChildFrameProxy receiving the message.</param>
        /// <param name="context">The in-place edit context.</param>
        public ShowInPlaceEditMessage(Autodesk.Catalyst.UI.Hosts.Objects.Standard.StandardHostChildFrameProxy childFrame, InPlaceEditShowEventContext context)
        {
            mContext = context;
            mChildFrameProxy = childFrame;
        }

        /// <summary>
        /// Checks to see if this message can coexist with another message.
        /// </summary>
        /// <param name="existingMessage">The other message to check if it can coexist with.</param>
        /// <returns>Returns true if this message can coexist with the other message, false if it cannot.</returns>
        public override bool CanCoexist(Message existingMessage)
        {
            // Matches by type only, so a second show request for another frame or context does not
            // coexist with the first.
            return existingMessage.GetType() != this.GetType();
        }
    }

    /// <summary>
    /// Carries the frame proxy and the text change context for an in-place edit.
    /// </summary>
    public class ChangeInplaceEditTextMessage : Message
    {
        private InplaceEditChangeTextEventContext mContext;
        Autodesk.Catalyst.UI.Hosts.Objects.Standard.StandardHostChildFrameProxy mChildFrameProxy;

        /// <summary>
        /// Creates an instance of the <see cref="ChangeInplaceEditTextMessage"/>.
        /// </summary>
        /// <param name="childFrame">The StandardHostChildFrameProxy receiving the message.</param>
        /// <param name="context">The in-place edit text change context.</param>
        public ChangeInplaceEditTextMessage(Autodesk.Catalyst.UI.Hosts.Objects.Standard.StandardHostChildFrameProxy childFrame, InplaceEditChangeTextEventContext context)
        {
            mContext = context;
            mChildFrameProxy = childFrame;
        }

        /// <summary>
        /// Checks to see if this message can coexist with another message.
        /// </summary>
        /// <param name="existingMessage">The other message to check if it can coexist with.</param>
        /// <returns>Returns true if this message can coexist with the other message, false if it cannot.</returns>
        public override bool CanCoexist(Message existingMessage)
        {
            // As with the other messages, the context is not compared; two text changes of this
            // type never coexist.
            return existingMessage.GetType() != this.GetType();
        }
    }
}
