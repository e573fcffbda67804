using System;
using System.Collections.Generic;
using Autodesk.Catalyst.Components.Display.Renderer;

namespace Autodesk.Catalyst.Components.Display.Shaders
{
	/// <summary>
	/// Shaders that influence rendering modify the appearance of the display list items to which they are applied. For example, they
	/// may modify the materials that items are rendered with, or draw the same item multiple times in the end to achieve
	/// a visual effect. Whenever such shaders are applied, the renderer collects and caches the display list items that are influenced
	/// and passes them onto the shader throughout its rendering passes.
	/// </summary>
	internal class ShaderInfluence
	{
		#region Properties
		private LinkedList<DisplayListItem> mInfluencedItems;								// Collection of items that are influenced by a particular shader.
		/// <summary>
		/// The shader starts out null and stays null until a renderer assigns one.
		/// </summary>
		private Shader mShader;																// The shader object.
		private Guid mShaderUniqueIdentifier = Guid.Empty;									// The shader guid. 
		#endregion

		#region Constructors 
		//====================================================
		// Constructor.
		//====================================================
		internal ShaderInfluence(Guid shaderUniqueIdentifier)
		{
			this.mShaderUniqueIdentifier = shaderUniqueIdentifier;
			this.mInfluencedItems = new LinkedList<DisplayListItem>();
		}
		#endregion

		#region Internal Api.
		//====================================================
		// Gets The id of the shader.
		//====================================================
		internal Guid ShaderUniqueIdentifier
		{
			get { return this.mShaderUniqueIdentifier; }
		}

		//====================================================
		// Gets The list of affected elements.
		//====================================================
		internal LinkedList<DisplayListItem> InfluencedItems
		{
			get { return this.mInfluencedItems; }
		}

		//====================================================
		// Gets or Sets the underlying Shader object. Different renderers have 
		// different shaders.
		//====================================================
		internal Shader Shader
		{
			get { return this.mShader; }
			set { this.mShader = value; }
		}
		#endregion


		/// <summary>
		/// Two influences with the same guid are equal even if they hold different shader objects
		/// or item lists, so sets keep only one per shader.
		/// </summary>
		public override bool Equals(object obj) 
		{
			ShaderInfluence rhs = obj as ShaderInfluence;
			if (null == rhs) 
				return false;
			
			return rhs.ShaderUniqueIdentifier.Equals(this.ShaderUniqueIdentifier);
		}

		public override int GetHashCode()
		{
			// Only the guid is hashed, which matches Equals.
			return this.mShaderUniqueIdentifier.GetHashCode();
		}
	}
}
