using System;
using System.Collections.Generic;
using System.Collections;
using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Display.Geometry;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Components.Display.Common
{
  /// <summary>
  /// This class defines an order set of lights. New lights are added at the end of the list.
  /// </summary>
  public class LightList : StorageObject, IEnumerable<LightInstance>
  {
    public LightList(IStorageProvider provider)
      : base(provider)
    {
    }

    public LightList(IStorageProvider provider, Lighting parent)
      : this(provider)
    {
      mParent = parent;
    }

        public LightList(IRegisteredTypeActivationContext context)
            : base(context)
    {
    }


    #region Properties

    ///<summary>
    /// Returns the count of lights in the list
    ///</summary>
    public int Count
    {
      get { return mlstLights.Count; }
    }

    #endregion


    #region Methods

    /// <summary>
    /// Adds a light to the list. Duplicate lights are not allowed.
    /// </summary>
    /// <param name="light">Light to be added.</param>
    public void Add(LightInstance light)
    {
      // Duplicates are found by LinkedList.Find, which compares with the element's Equals.
      if (light == null) throw new System.ArgumentNullException();

      // throw an exception if we add a light more than once.
      if (mlstLights.Find(light) != null)
        throw new System.Exception("A light is being added more than once to the list.");

      // Lights are appended, so enumeration follows insertion order.
      mlstLights.AddLast(light);
      SetDirty();
    }

    /// <summary>
    /// Removes a light from the list. Unsafe to call inside the "Render" function of 
    /// a LightInstance. You need to finish rendering before you can safely remove 
    /// the LightInstance.
    /// </summary>
    /// <param name="light">Light to be removed</param>
    public void Remove(LightInstance light)
    {
      if (light == null) throw new System.ArgumentNullException();

      // throw an exception if we cannot find the light to be removed
      if (!mlstLights.Remove(light))
        throw new System.Exception("Light to be removed was not found in the list.");

      SetDirty();
    }

    /// <summary>
    /// Clears all the lights from the list.
    /// </summary>
    public void Clear()
    {
      // Clearing marks the parent dirty even if the list was already empty.
      mlstLights.Clear();
      SetDirty();
    }

    /// <summary>
    /// Checks whether there are any lights in the list with shadow property 
    /// </summary>
    /// <returns>true if there are any lights in the list whose shadow property is true</returns>
    public bool CastingShadows()
    {
      foreach (LightInstance light in this)
        if (light.Light.Shadow == true)
          return true;
      return false;
    }

    /// <summary>
    /// Indicate whether special handling code is required when view-space-based light effect is involved. 
    /// </summary>
    /// <returns>true if any of the light is in view space</returns>
    public bool ViewSpace()
    {
      foreach (LightInstance light in this)
        if (light.ViewSpace)
          return true;
      return false;
    }

    /// <summary>
    /// Invoked when lights are changed.
    /// </summary>
    private void SetDirty()
    {
      // Lists made without a parent, or loaded from version 0, never propagate dirty state.
      if (mParent != null)
        mParent.SetDirty();
    }
    #endregion


    #region IStorageObject Members

    public override void Save(IStorageContext context)
    {
      context.CurrentStream.SaveLinkedList("Lights", mlstLights);
      // The parent is stored from version 1 on; version 0 data has only the lights.
      context.CurrentStream.SaveStorageObject<Lighting>("Parent", mParent);
    }

    public override void Load(IStorageContext context)
    {
      switch (context.CurrentObject.StorageObjectVersion)
      {
        // Unknown versions load nothing and leave the list empty.
        case 1:
          context.CurrentStream.LoadLinkedList("Lights", out mlstLights);
          context.CurrentStream.LoadStorageObject<Lighting>("Parent", out mParent);
          break;
        case 0:
          context.CurrentStream.LoadLinkedList("Lights", out mlstLights);
          break;
      }
    }

    #endregion


    #region IEnumerable<LightInstance> Members

    /// <summary>
    /// Enumerates the live list, so it must not be changed while a foreach over it runs.
    /// </summary>
    IEnumerator<LightInstance> IEnumerable<LightInstance>.GetEnumerator()
    {
      return mlstLights.GetEnumerator();
    }

    #endregion


    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return mlstLights.GetEnumerator();
    }

    #endregion

    #region private Data

    Lighting mParent;

    LinkedList<LightInstance> mlstLights = new LinkedList<LightInstance>();

    #endregion
  }
}
