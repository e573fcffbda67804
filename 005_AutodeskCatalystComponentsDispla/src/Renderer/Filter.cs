using Autodesk.Catalyst.Components.Interfaces.Storage;
using System;
using System.Drawing;

namespace Autodesk.Catalyst.Components.Display.Renderer
{
    /// <summary>
    /// Abstract base class for a renderer filter. 
    /// </summary>
    public abstract class Filter : IFilterOperand
    {
        /// <summary>
        /// Dimensions of this render image
        /// </summary>
        private Size mszDimensions;

        /// <summary>
        /// Both dimensions must be positive. Zero or negative values throw before any state is set.
        /// </summary>
        public Filter(int w, int h)
        {
            if (w <= 0 || h <= 0)
            {
                // The exception carries no parameter name. Callers cannot tell from it whether w
                // or h was invalid.
                throw new ArgumentOutOfRangeException();
            }
            mszDimensions = new Size(w, h);
        }

        /// <summary>
        /// Dimension of this render image
        /// </summary>
        public Size Dimensions
        {
            get { return mszDimensions; }
        }

        /// <summary>
        /// Evaluate this filter and place its output in the renderer's current
        /// render target.
        /// </summary>
        /// <param name="renderer"></param>
        /// <returns>the rendered image</returns>
        public abstract RenderImage Evaluate(Renderer renderer);
    }

    /// <summary>
    /// Pass-through render filter.
    /// </summary>
    public class PassThroughFilter : Filter
    {
        /// <summary>
        /// Source filter operand
        /// </summary>
        private IFilterOperand mSource;

        /// <summary>
        /// The source is required. Evaluate passes this filter, source included, to the renderer.
        /// </summary>
        public PassThroughFilter(int w, int h, IFilterOperand source) : base(w, h)
        {
            if (null == source)
            {
                throw new ArgumentNullException();
            }
            mSource = source;
        }

        /// <summary>
        /// Source filter operand
        /// </summary>
        public IFilterOperand Source
        {
            get { return mSource; }
        }

        /// <summary>
        /// Render this filter and outputs to the renderer's current render target.
        /// </summary>
        /// <param name="renderer">Renderer to use for rendering</param>
        /// <returns>the rendered image</returns>
        public override RenderImage Evaluate(Renderer renderer)
        {
            if (null == renderer)
            {
                throw new ArgumentNullException();
            }

            // Every Evaluate creates a new render image at the filter's own size, so results are
            // never reused between calls.
            RenderImage renderedImage = renderer.CreateRenderImage(Dimensions.Width, Dimensions.Height);
            // The renderer receives the filter itself and chooses what to do by its concrete type.
            // This class supplies only the dimensions and operands.
            renderer.Render(this, renderedImage);

            return renderedImage;
        }
    }

    /// <summary>
    /// Monochrome render filter
    /// </summary>
    public class MonochromeFilter : Filter
    {
        /// <summary>
        /// Source filter operand
        /// </summary>
        private IFilterOperand mSource;

        /// <summary>
        /// Same contract as PassThroughFilter: positive size and a non-null source.
        /// </summary>
        public MonochromeFilter(int w, int h, IFilterOperand source) : base(w, h)
        {
            if (null == source)
            {
                throw new ArgumentNullException();
            }
            mSource = source;
        }

        /// <summary>
        /// Source filter operand
        /// </summary>
        public IFilterOperand Source
        {
            get { return mSource; }
        }

        /// <summary>
        /// Render this filter and outputs to the renderer's current render target.
        /// </summary>
        /// <param name="renderer">Renderer to use for rendering</param>
        /// <returns>the rendered image</returns>
        public override RenderImage Evaluate(Renderer renderer)
        {
            if (null == renderer)
            {
                throw new ArgumentNullException();
            }

            RenderImage renderedImage = renderer.CreateRenderImage(Dimensions.Width, Dimensions.Height);
            renderer.Render(this, renderedImage);

            return renderedImage;
        }
    }

    /// <summary>
    /// Composite Mask Filter
    /// </summary>
    public class CompositeMaskFilter : Filter
    {
        /// <summary>
        /// Source 1
        /// </summary>
        private IFilterOperand mSource1;
        /// <summary>
        /// Source 2
        /// </summary>
        private IFilterOperand mSource2;
        /// <summary>
        /// Mask operands
        /// </summary>
        private IFilterOperand mMask;

        /// <summary>
        /// Constructor with a given number of rows and columns, two sources
        /// and a mask for compositing them.
        /// </summary>
        /// <param name="w">Number of columns in image x direction</param>
        /// <param name="h">Number of rows in image y direction</param>
        /// <param name="source1">Source image for first render expression evaluation</param>
        /// <param name="source2">Source image for second render expression evaluation</param>
        /// <param name="mask">Mask for compositing</param>
        public CompositeMaskFilter(int w, int h, IFilterOperand source1, IFilterOperand source2, IFilterOperand mask) : base(w, h)
        {
            // All three operands are required. One null check covers them, so the exception does
            // not say which one was missing.
            if (null == source1 || null == source2 || null == mask)
            {
                throw new ArgumentNullException();
            }
            mSource1 = source1;
            mSource2 = source2;
            mMask = mask;
        }

        /// <summary>
        /// Source 1
        /// </summary>
        public IFilterOperand Source1
        {
            get { return mSource1; }
        }
        /// <summary>
        /// Source 2
        /// </summary>
        public IFilterOperand Source2
        {
            get { return mSource2; }
        }

        /// <summary>
        /// Compositing mask operand
        /// </summary>
        public IFilterOperand Mask
        {
            get { return mMask; }
        }

        /// <summary>
        /// Render this filter and outputs to the renderer's current render target.
        /// </summary>
        /// <param name="renderer">Renderer to use for rendering</param>
        /// <returns>the rendered image</returns>
        public override RenderImage Evaluate(Renderer renderer)
        {
            if (null == renderer)
            {
                throw new ArgumentNullException();
            }

            // The output is sized by this filter's dimensions, which may differ from the sizes of
            // the source and mask operands.
            RenderImage renderedImage = renderer.CreateRenderImage(Dimensions.Width, Dimensions.Height);
            renderer.Render(this, renderedImage);

            return renderedImage;
        }
    }
}
