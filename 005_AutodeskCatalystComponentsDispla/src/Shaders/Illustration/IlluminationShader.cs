/*
 * Registers an illustration shader under a fixed Guid through a factory that creates it for a
 * given renderer. The Shader class offers static helpers that read a posterization level and a
 * grayscale flag from a ShaderAttribute's property bag. The helpers honour those properties only
 * when the attribute's ShaderId equals this shader's Guid. The shader itself reports zero passes
 * and no flags, and every draw and activation hook is empty.
 */
using System;
using Autodesk.Catalyst.Components.Display.Shaders;
using Autodesk.Catalyst.Components.Display.Renderer;
using Autodesk.Catalyst.Components.Display.Attributes;

namespace Autodesk.Catalyst.Components.Display.Shaders.Illustration
{
   /// Illustration Shader Factory
   public class ShaderFactory : Shaders.ShaderFactory
   {

       /// <summary>
       /// Unique Identifier for the Illustration shader
       /// </summary>

       public static Guid kUniqueIdentifier =
           new Guid("7BC052D9-1C8E-4160-8A8D-8E8C51F30618");

       /// <summary>
       /// Retrieves an identifier that is unique for the shader this factory instantiates.
       /// </summary>
       /// <return>Unique Identifier for the Illustration shader</return>
       internal override Guid UniqueIdentifier
       {
           get { return kUniqueIdentifier; }
       }

       /// <summary>
       /// Creates a new instance of an Illustration shader.
       /// </summary>
       protected override Shaders.Shader OnCreate( Display.Renderer.Renderer renderer)
       {
           return new Shader( renderer );
       }

       /// <summary>
       /// The constructor is internal, so only this assembly can create the factory.
       /// </summary>
       internal ShaderFactory() { }
   }

   public class Shader : Display.Shaders.Shader
   {
       public const string kGrayscale = "Grayscale";
       public const string kLevel     = "Posterization.Color";

       private static bool AttMatches(ShaderAttribute att)
       {
            return (att.ShaderId == ShaderFactory.kUniqueIdentifier );
       }

       /// <summary>
       /// Returns 3 unless the attribute matches and the property is a boxed float. The type test
       /// is exact, so a stored double 4.0 or int 4 still yields 3.
       /// </summary>
       public static float Level(ShaderAttribute att)
       {
            object prop = att.Properties[kLevel];
            if (AttMatches(att) && prop != null && prop.GetType() == typeof(float))
            {
                return (float)prop;
            }
            else
            {
                return 3;
            }
       }

       /// <summary>
       /// Returns true only for a matching attribute whose property is a boxed bool set to true. A
       /// missing property, a property of any other type, or a mismatched ShaderId all give false.
       /// </summary>
       public static bool Grayscale(ShaderAttribute att)
       {
            object prop = att.Properties[kGrayscale];
            return (AttMatches(att) && prop != null && prop.GetType() == typeof(bool) && (bool)prop);
       }


        public override Guid UniqueIdentifier
        {
            get { return ShaderFactory.kUniqueIdentifier; }
        }

        /// <summary>
        /// Zero passes, so no pass hook is expected to run for this shader.
        /// </summary>
        public override uint NumberOfPasses
        {
            get { return 0; }
        }

        public override ShaderFlags Flags
        {
            get { return ShaderFlags.None; }
        }

        protected override void OnActivate()
        {
   
        }

        protected override void OnDeactivate()
        {
        }


        protected override void OnDrawBegin()
        {
        }

        protected override void OnPassBegin()
        {
        }

        protected override void OnDraw(Autodesk.Catalyst.Components.Display.Renderer.DisplayListItem item)
        {
        }


        protected override void OnPassEnd()
        {
        }

        protected override void OnDrawEnd()
        {
        }

        public Shader(Autodesk.Catalyst.Components.Display.Renderer.Renderer r ) : base( r )
        {}

   }
}
