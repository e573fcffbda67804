/*
 * Declares the callback signatures for the material selector's events. Each returns nothing and
 * passes the new value, the sender, or a string id, with an int index added for favorites.
 */
using System.Drawing;

namespace Autodesk.Catalyst.Components.MaterialSelector
{
    /// <summary>
    /// Event Handler Delegates
    /// </summary>
    public delegate void AngleChangedEventHandler(int newAngle);
    public delegate void AppearanceGadgetColorEventHandler(Color newColor);
    public delegate void AppearanceGadgetEventHandler(object sender);
    public delegate void AppearanceGadgetFavoriteSelHandler(string id, int index);
    public delegate void AppearanceGadgetRotateEventHandler(int degAngle);
    public delegate void AppearanceGadgetScaleEventHandler(float newScale);
    public delegate void AppearanceGadgetTextureSelHandler(string id);
    public delegate void CtxMenuHandler(object sender);
    public delegate void ScaleChangedEventHandler(float newScale);
}
