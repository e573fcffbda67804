using Autodesk.Catalyst.Components.Core.Math;
using System.Drawing;
using Autodesk.Catalyst.Components.Display.Scene;
using Autodesk.Catalyst.Components.Interfaces.Storage;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Types;


namespace Autodesk.Catalyst.Components.Display.Common
{
  public class Lighting : StorageObject, IVisitable
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="provider">The StorageProvider to own this lighting</param>
    public Lighting(IStorageProvider provider)
      : base(provider)
    {
      // Both lists are given this object as parent so that adding, removing or clearing lights
      // marks the lighting dirty.
      mGlobalLights = new LightList(provider, this);
      mLocalLights = new LightList(provider, this);
    }

        /// <summary>
        /// Activation path for loading; the light lists stay null until Load fills them.
        /// </summary>
        public Lighting(IRegisteredTypeActivationContext context)
            : base(context)
    {
    }


    #region Properties

    public LightList GlobalLights
    {
      get { return mGlobalLights; }
    }

    public LightList LocalLights
    {
      get { return mLocalLights; }
    }

    /// <summary>
    /// Changing the ambient, indirect or sky settings through these setters does not mark the
    /// lighting dirty; only changes to the light lists do.
    /// </summary>
    public Color AmbientLight
    {
      get { return mclrAmbientLight; }
      set { mclrAmbientLight = value; }
    }

    public bool IndirectLightEnabled
    {
      get { return mbIndirectLight; }
      set { mbIndirectLight = value; }
    }

    /// <summary>
    /// Flag every single geometry to use sky light shader
    /// It is a raw flag to indicate that sky light will not applied to geometry if LightList doesn't contain
    /// sky light. I will be set to false when LightList contains no sky light and will be set to true if
    /// LightList contains sky light.
    /// </summary>
    public bool SkyLightEnabled
    {
      get { return mbSkyLight; }
      set { mbSkyLight = value; }
    }

    /// <summary>
    /// The color of the SkyLight
    /// </summary>
    public System.Drawing.Color SkyLightColor
    {
      get { return mclrSkyLightColor; }
      set { mclrSkyLightColor = value; }
    }

    /// <summary>
    /// The intensity of the SkyLight
    /// </summary>
    public float SkyLightMultiplier
    {
      get { return mfSkyLightMultiplier; }
      set { mfSkyLightMultiplier = value; }
    }

    /// <summary>
    /// A sign of dirty states. When the Dirty flags is true, it means the environment changed since last time rendering.
    /// </summary>
    public bool IsDirty
    {
      get { return mbDirty; }
    }

    /// <summary>
    /// Indicate whether Global lights or LocalLights contain view-space light.
    /// </summary>
    public bool HasViewSpaceLight
    {
      get { return mGlobalLights.ViewSpace() || LocalLights.ViewSpace(); }
    }

    #endregion


    #region Methods

    /// <summary>
    /// Indicate whether Global lights or LocalLights contain shadow cast light.
    /// </summary>
    /// <returns></returns>
    public bool CastingShadows()
    {
      return mGlobalLights.CastingShadows() || mLocalLights.CastingShadows();
    }

    /// <summary>
    /// Sign this lighting is dirty.
    /// </summary>
    public void SetDirty()
    {
      if (!mbDirty)
        mbDirty = true;
    }

    /// <summary>
    /// Clean the dirty state of this lighting.
    /// </summary>
    public void ClearDirty()
    {
      if (mbDirty)
        mbDirty = false;
    }

    #endregion


    #region StorageObject Members

    public override void Save(IStorageContext context)
    {
      context.CurrentStream.SaveStorageObject("GlobalLights", mGlobalLights);
      context.CurrentStream.SaveStorageObject("LocalLights", mLocalLights);

      context.CurrentStream.SaveColor("AmbientLight", mclrAmbientLight);
      context.CurrentStream.SaveBoolean("IndirectLight", mbIndirectLight);
      context.CurrentStream.SaveBoolean("SkyLight", mbSkyLight);
      context.CurrentStream.SaveColor("SkyLightColor", mclrSkyLightColor);
      context.CurrentStream.SaveFloat("SkyLightMultiplier", mfSkyLightMultiplier);
    }

    public override void Load(IStorageContext context)
    {
      // Only version 0 is read; any other version leaves the defaults and the lists unset.
      if (context.CurrentObject.StorageObjectVersion == 0)
      {
        context.CurrentStream.LoadStorageObject("GlobalLights", out mGlobalLights);
        context.CurrentStream.LoadStorageObject("LocalLights", out mLocalLights);

        context.CurrentStream.LoadColor("AmbientLight", out mclrAmbientLight);
        context.CurrentStream.LoadBoolean("IndirectLight", out mbIndirectLight);
        context.CurrentStream.LoadBoolean("SkyLight", out mbSkyLight);
        context.CurrentStream.LoadColor("SkyLightColor", out mclrSkyLightColor);
        context.CurrentStream.LoadFloat("SkyLightMultiplier", out mfSkyLightMultiplier);
      }
    }

    #endregion


    #region IVisitable members

    void IVisitable.Accept(VisitorContext context)
    {
      // The lighting is visited first, then the lights of both lists as its children, global
      // before local, inside one Push/Pop pair.
      context.VisitThis(this);
      context.Push(this);
      foreach (LightInstance instance in mGlobalLights)
        context.VisitChild(instance.Light);
      foreach (LightInstance instance in mLocalLights)
        context.VisitChild(instance.Light);
      context.Pop();
    }

    #endregion


    #region private Data

    LightList mGlobalLights;
    LightList mLocalLights;

    /// <summary>
    /// Defaults apply to new objects and to loads of unknown versions.
    /// </summary>
    Color mclrAmbientLight = Color.FromArgb(80, 80, 80);
    bool mbIndirectLight;
    bool mbSkyLight;
    Color mclrSkyLightColor = Color.White;
    float mfSkyLightMultiplier = 0.3f;

    /// <summary>
    /// Starts dirty so the first render always takes up the lighting.
    /// </summary>
    bool mbDirty = true;

    #endregion
  }
}
