namespace Autodesk.Catalyst.Components.Body.Graphics
{
    /// <summary>
	///     The factory cdass that creates display graphics for faces.  Faces add
    ///     face-specific attributes beyond the geometry of the entity.
	/// </summary>
	/// <remarks>
    ///     In most cases all of the logic to create geometry is inherited, with
    ///     the attributes (color, opacity and other face-specific attributes)
    ///     being added as attributes on the father 'node' within the graphics
    ///     cache.
	/// </remarks>
    internal class FaceGraphicsFactory : MeshGraphicsFactory
    {
        /// <summary>
        /// Shared instance, created on the first read of Instance and reused for every face after
        /// that. All geometry creation is inherited from MeshGraphicsFactory.
        /// </summary>
        private static FaceGraphicsFactory mInstance = null;

        /// <summary>
        /// <para>
        ///     Gets the interface to get display NodeGraphicsFactory for this Face.
        /// </para>
        /// </summary>
        /// <value>Display factory</value>
        public static FaceGraphicsFactory Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new FaceGraphicsFactory();
                }
                
                return mInstance; 
            }
        }
    }
}
