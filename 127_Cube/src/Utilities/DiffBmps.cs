/*
 * Compares two image files pixel by pixel and builds a third image that shows where they differ,
 * returning how many pixels differ or a negative error code. Diff loads both files, locks them
 * through FastBmp for direct byte access, and first scans for any mismatch using Match. If there
 * is one, it can write a cumulative difference histogram, then rebuilds the output: matching
 * pixels become gray shades, and differing pixels get a marker color plus a tinted halo from
 * SetHilitePixels. An optional last pass shades the Ccolor markers by how large each difference
 * is. The settings are read only during Diff, so they must be set before calling it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cube.Utilities
{
//モジュールのクラス
public class DiffBmps {

  #region Fields

  #region member vars for FastBmps

    //-----------------------------------------------------------------------

    private Color   m_bgColor             = System.Drawing.Color.FromArgb(255, 237, 237, 214);
    /// <summary>
    /// Acolor, Bcolor and Ccolor mark differing pixels in the output; SetHilitePixels and the
    /// ShowHowDifferent pass recognise marked pixels only by exact RGB equality with these colors.
    /// </summary>
    private Color   m_aColor              = System.Drawing.Color.FromArgb(255, 200, 0, 0);
    private Color   m_bColor              = System.Drawing.Color.FromArgb(255, 0, 200, 0);
    private Color   m_cColor              = System.Drawing.Color.FromArgb(255, 0, 100, 255);
    private Color   m_hiliteColor         = System.Drawing.Color.FromArgb(255, 255, 255, 0);    // ffff00
    private Color   m_magicInkColor       = System.Drawing.Color.FromArgb(255, 253, 13, 253);   // fd0dfd
    private bool    m_enableMagicInkColor;
    /// <summary>
    /// These default to zero. PixelTolerance 0 makes Match require exact RGB equality, and a
    /// movement or isolation radius of 0 turns that check off, because Diff calls Swapped and
    /// IsolatedDiff only when the value is above zero.
    /// </summary>
    private int     m_pixelTolerance;
    private int     m_pixelMovementTolerance;
    private int     m_isolatedPixelRadius;
    private int     m_hiliteRadius        = 5;
    /// <summary>
    /// Lower bound of the gray level NTSCluminance produces, so with 0.8 even a black pixel in A is
    /// drawn at 80% of white.
    /// </summary>
    private double  m_matchMinLum         = 0.8;
    private bool    m_bShowHowDifferent;
    private bool    m_bShowDifferenceRelative;
    /// <summary>
    /// Weakest strength of Ccolor that ShowHowDifferentColor draws: with 0.5 the smallest
    /// difference still lands halfway between white and Ccolor.
    /// </summary>
    private double  m_differenceContrast  = 0.5;

    //-----------------------------------------------------------------------

  #endregion

  #endregion

  #region Function

  //---------------------------------------------------------------------------
    
  private bool ColorEquals(Color a, Color b)
  {
    // Alpha is ignored, so the comparison is on RGB alone.
    return (a.R == b.R && a.G == b.G && a.B == b.B);
  }

  //---------------------------------------------------------------------------

  private double NTSCluminance(Color pix)
  {
    double b = ((double)pix.B)/255;
    double g = ((double)pix.G)/255;
    double r = ((double)pix.R)/255;
    // Weighted sum of the normalised channels, giving a value from 0 to 1.
    double lum = 0.3*r + 0.6*g + 0.1*b;
    // 0.0 <= lum <= 1.0
    // "MatchMinLum" is the smallest fraction of A or B that is ever included
    // in the display.  For example, for a 20% dimming, set MatchMinLum to
    // 0.2.
    lum = MatchMinLum + (lum * (1 - MatchMinLum));
    // The result is squeezed into [MatchMinLum, 1]: with 0.8, black gives 0.8, white gives 1.0 and
    // mid gray 128 gives about 0.8 + 0.502 * 0.2 = 0.90.
    return lum;
  }

  //---------------------------------------------------------------------------

  private void ModulatePixel(FastBmp bmp, int ix, int iy, double lum)
  {
    // Multiplies the pixel already in the output by lum; on the white-filled canvas, lum 0.9 gives
    // (229,229,229). An earlier highlight tint is scaled rather than replaced.
    Color opix = bmp.GetPixel(ix, iy);
    Color npix = Color.FromArgb(
      (int)(opix.A * lum), 
      (int)(opix.R * lum),
      (int)(opix.G * lum),
      (int)(opix.B * lum));

    bmp.SetPixel(ix, iy, npix);
  }

  //---------------------------------------------------------------------------

  private void ModulatePixel(FastBmp bmp, int ix, int iy, Color c)
  {
    // Each channel is scaled by c/255 with integer division. With the default yellow, a white
    // pixel becomes (255,255,0), and a second pass changes nothing because every factor is 255 or
    // 0.
    Color opix = bmp.GetPixel(ix, iy);
    Color npix = Color.FromArgb(
      (opix.A * c.A) / 255, 
      (opix.R * c.R) / 255,
      (opix.G * c.G) / 255,
      (opix.B * c.B) / 255);

    bmp.SetPixel(ix, iy, npix);
  }

  //---------------------------------------------------------------------------

  private void SetHilitePixels(FastBmp dst, RectangleF rect1, int ix, int iy)
  {
    // Tints a filled disk of radius HR centred on (ix, iy).
    int HR = HILITEradius;
    int height = (int)rect1.Height;
    int width  = (int)rect1.Width;

    for (int dy = -HR; dy <= HR; dy++)
    {
      for (int dx = -HR; dx <= HR; dx++)
      {
        // The test is inside-the-circle: with HR 5, offset (3,4) is included (25 <= 25) but (4,4)
        // is not (32 > 25).
        if (((dx * dx) + (dy * dy)) <= (HR * HR))
        {
          int x = ix + dx;
          int y = iy + dy;

          // Only rect1's size is used, so coordinates are clipped to 0..width-1 and 0..height-1.
          if (x >= 0 && x < width && y >= 0 && y < height)
          {
            Color pix = dst.GetPixel(x, y);

            // Marker pixels are left alone, so halos never recolor earlier differences. Neighbours
            // not yet scanned are tinted now and later either overwritten by a marker or
            // multiplied by lum, which keeps the tint.
            if (!ColorEquals(pix, Acolor) &&
                !ColorEquals(pix, Bcolor) &&
                !ColorEquals(pix, Ccolor))
            {
                ModulatePixel(dst, x, y, HILITEcolor);
            }
          }
        }
      }
    }
  }

  //---------------------------------------------------------------------------

  private bool Swapped(FastBmp A, FastBmp B, RectangleF rect1, int ix, int iy)
  {
    // Treats a difference as acceptable when content has moved by up to PT pixels. It searches the
    // (2PT+1) x (2PT+1) window, so PT 1 tries 9 offsets.
    int PT = PixelMovementTolerance;

    int height = (int)rect1.Height;
    int width  = (int)rect1.Width;

    for (int dy = -PT; dy <= PT; dy++)
    {
      for (int dx = -PT; dx <= PT; dx++)
      {
        int x = ix + dx;
        int y = iy + dy;

        if (x >= 0 && x < width && y >= 0 && y < height)
        {
          // Both directions must match: A's centre against B's neighbour, and A's neighbour
          // against B's centre. A shift present in only one image is therefore not excused.
          if (Match(A.GetPixel(ix, iy), B.GetPixel(x, y)))
          {
            if (Match(A.GetPixel(x, y), B.GetPixel(ix, iy)))
            {
              return true;
            }
          }
        }
      }
    }

    return false;
  }

  //---------------------------------------------------------------------------

  private bool IsolatedDiff(FastBmp A, FastBmp B, RectangleF rect1, int ix, int iy)
  {
    // Returns true only when no other in-bounds pixel within the IPR window differs, so a lone
    // speck counts as a match. Out-of-bounds neighbours are ignored.
    int IPR = IsolatedPixelRadius;

    int height = (int)rect1.Height;
    int width  = (int)rect1.Width;

    for (int dy = -IPR; dy <= IPR; dy++)
    {
      for (int dx = -IPR; dx <= IPR; dx++)
      {
        int x = ix + dx;
        int y = iy + dy;

        // skip the center pixel which is already known to be different
        if (ix == x && iy == y)
        {
          continue;
        }

        if (x >= 0 && x < width && y >= 0 && y < height)
        {
          if (!Match(A.GetPixel(x, y), B.GetPixel(x, y)))
          {
            // if other pixels were different also, then the pixel difference
            // was not isolated
            return false;
          }
        }
      }
    }

    return true;
  }

  //---------------------------------------------------------------------------

  private bool Match(Color pix1, Color pix2)
  {
    // Each channel must be within PixelTolerance. With tolerance 2, (10,10,10) matches (12,9,10)
    // but not (13,10,10). Separately, when enabled, MAGICINKcolor in either pixel forces a match
    // regardless of the other pixel.
    return (Math.Abs(pix1.R - pix2.R) <= PixelTolerance &&
            Math.Abs(pix1.G - pix2.G) <= PixelTolerance &&
            Math.Abs(pix1.B - pix2.B) <= PixelTolerance) ||

           (EnableMAGICINKcolor &&
            (ColorEquals(pix1, MAGICINKcolor) || ColorEquals(pix2, MAGICINKcolor)));
  }

  //---------------------------------------------------------------------------

  private double ColorDifferenceMetric(Color c1, Color c2)
  {
    // Mean absolute channel difference: (200,0,0) against (0,200,0) gives 400 / 765, about 0.52.
    int r = Math.Abs(c1.R - c2.R);
    int g = Math.Abs(c1.G - c2.G);
    int b = Math.Abs(c1.B - c2.B);
    double normDiff = ((double)(r + g + b))/(3.0 * 255.0);
    return normDiff;
  }

  //---------------------------------------------------------------------------

  private double ColorDifferenceMetric2(Color c1, Color c2)
  {
    // Largest single channel difference: the same two colors give 200 / 255, about 0.78. Only the
    // histogram uses this metric.
    int r = Math.Abs(c1.R - c2.R);
    int maxDiff = r;
    int g = Math.Abs(c1.G - c2.G);
    if (g > maxDiff)
    {
      maxDiff = g;
    }
    int b = Math.Abs(c1.B - c2.B);
    if (b > maxDiff)
    {
      maxDiff = b;
    }
    double normDiff = ((double)maxDiff)/255.0;
    return normDiff;
  }

  //---------------------------------------------------------------------------

  private Color ShowHowDifferentColor(Color c1, Color c2, double minNormDiff, double maxNormDiff)
  {
    double normDiff = ColorDifferenceMetric(c1, c2);
    // normDiff will be between 0 and 1

    double diffScale = normDiff;

    if (ShowDifferenceRelative)
    {
      if (maxNormDiff > minNormDiff)
      {
        // In relative mode, the range seen among differing pixels is stretched to 0..1: with min
        // 0.2 and max 0.6, a difference of 0.4 scales to 0.5.
        diffScale = (normDiff - minNormDiff)/(maxNormDiff - minNormDiff);
      }
      else
      {
        // all values were the same, so just assign maximum difference level
        diffScale = 1.0;
      }
    }

    // level runs from DifferenceContrast to 1 as diffScale runs from 0 to 1.
    double level = DifferenceContrast + ((1 - DifferenceContrast) * diffScale);

    // Blends Ccolor with white by level. With level 0.5 and Ccolor (0,100,255), the result is
    // (127,177,255); level 1 gives Ccolor itself.
    Color c = Color.FromArgb(
      255,
      (int)((level * Ccolor.R) + ((1 - level) * 255)), 
      (int)((level * Ccolor.G) + ((1 - level) * 255)), 
      (int)((level * Ccolor.B) + ((1 - level) * 255)));

    return c;
  }

  //---------------------------------------------------------------------------

  #endregion
  
  #region Properties
  
    public Color BGcolor {
      get { return m_bgColor;}
      set { m_bgColor = value;}
    }
    
    public Color Acolor {
      get { return m_aColor;}
      set { m_aColor = value;}
    }
    
    public Color Bcolor {
      get { return m_bColor;}
      set { m_bColor = value;}
    }
    
    public Color Ccolor {
      get { return m_cColor;}
      set { m_cColor = value;}
    }
    
    public Color HILITEcolor {
      get { return m_hiliteColor;}
      set { m_hiliteColor = value;}
    }

    public Color MAGICINKcolor {
      get { return m_magicInkColor;}
      set { m_magicInkColor = value;}
    }

    public bool EnableMAGICINKcolor {
      get { return m_enableMagicInkColor;}
      set { m_enableMagicInkColor = value;}
    }
    
    public int PixelTolerance {
      get { return m_pixelTolerance; }
      set { m_pixelTolerance = value;}
    }

    public int PixelMovementTolerance {
      get { return m_pixelMovementTolerance; }
      set { m_pixelMovementTolerance = value;}
    }

    public int IsolatedPixelRadius {
      get { return m_isolatedPixelRadius; }
      set { m_isolatedPixelRadius = value;}
    }
    
    public int HILITEradius {
      get { return m_hiliteRadius; }
      set { m_hiliteRadius = value;}
    }
    
    public double MatchMinLum {
      get { return m_matchMinLum; }
      set { m_matchMinLum = value;}
    }
      
    public bool ShowHowDifferent 
    {
      get { return m_bShowHowDifferent; }
      set { m_bShowHowDifferent = value; }
    }
      
    public bool ShowDifferenceRelative 
    {
      get { return m_bShowDifferenceRelative; }
      set { m_bShowDifferenceRelative = value; }
    }
      
    public double DifferenceContrast 
    {
      get { return m_differenceContrast; }
      set { m_differenceContrast = value; }
    }
     
  #endregion


  /// <summary>
  /// Gives direct pointer access to a Bitmap locked with LockBits, avoiding the per-call cost of
  /// Bitmap.GetPixel. It has no bounds checks, and Unlock must run before the Bitmap is saved or
  /// disposed.
  /// </summary>
  public class FastBmp
  {
    private Bitmap        m_bitmap;
    private BitmapData    m_bitmapData;
    private int           m_bytesPerPixel;

    //-------------------------------------------------------------------------

    public FastBmp(Bitmap bmp,
                   ImageLockMode mode,
                   Rectangle rect,
                   PixelFormat pxlfmt,
                   int bytesPerPixel)
    {
      m_bitmap = bmp;
      m_bytesPerPixel = bytesPerPixel;
      // The data is exposed in pxlfmt. Diff always passes 24bpp with 3 bytes per pixel, and
      // GetPixel and SetPixel depend on that byte layout.
      m_bitmapData = m_bitmap.LockBits(rect, mode, pxlfmt);
    }

    //-------------------------------------------------------------------------

    public void Unlock()
    {
      m_bitmap.UnlockBits(m_bitmapData);
    }

    //-------------------------------------------------------------------------

    public unsafe Color GetPixel(int x, int y)
    {
      // Rows are stepped by Stride, which can include padding, rather than width*3. For example, x
      // 2, y 1 and stride 300 give offset 306.
      byte* p = (byte*)m_bitmapData.Scan0 + (y * m_bitmapData.Stride) + (x * m_bytesPerPixel);
      // The bytes are stored blue, green, red; the returned Color has alpha 255.
      return Color.FromArgb(p[2], p[1], p[0]);
    }

    //-------------------------------------------------------------------------

    public unsafe void SetPixel(int x, int y, Color c)
    {
      byte* p = (byte*)m_bitmapData.Scan0 + (y * m_bitmapData.Stride) + (x * m_bytesPerPixel);
      p[0] = c.B;
      p[1] = c.G;
      p[2] = c.R;
    }


    //-------------------------------------------------------------------------

  }


  //---------------------------------------------------------------------------

  public int Diff(string fname1, string fname2, string fOutBmp, string fOutStats)
  {
    // Returns -1 if the first file is missing or empty, -2 for the second, -3 if the sizes differ,
    // and -4 if saving fails. Otherwise it returns the count of differing pixels, which is 0 when
    // the images match within the settings.
    bool trace = false;
    bool doStats = false;
    
    if (fOutStats != null)
    {
      doStats = (fOutStats.Length > 0);
    }

    if (trace)
    {
      System.Console.WriteLine("begin");
    }

    if (!File.Exists(fname1))
    {
      return -1;
    }
    FileInfo fInfo1 = new FileInfo(fname1);
    if (fInfo1.Length == 0)
    {
      return -1;
    }
    
    if (!File.Exists(fname2))
    {
      return -2;
    }
    FileInfo fInfo2 = new FileInfo(fname2);
    if (fInfo2.Length == 0)
    {
      return -2;
    }
    
    if (trace)
    {
      System.Console.WriteLine("read");
    }

    Bitmap A = new Bitmap(fname1);
    Bitmap B = new Bitmap(fname2);
    GraphicsUnit px = GraphicsUnit.Pixel;

    // Bounds are taken in pixels, so comparing the rounded rectangles compares image dimensions.
    RectangleF rect1 = A.GetBounds(ref px);
    RectangleF rect2 = B.GetBounds(ref px);

    Rectangle irect1 = Rectangle.Round(rect1);
    Rectangle irect2 = Rectangle.Round(rect2);
    
    if (irect1 != irect2)
    {
      A.Dispose();
      B.Dispose();
      return -3;
    }
    
    // C starts as a copy of A only to get a canvas of the same size; it is repainted before use.
    Bitmap C = new Bitmap(A);
    PixelFormat    pxlfmt        = PixelFormat.Format24bppRgb;
    int            bytesPerPixel = 3;
    FastBmp fastBmpA = new FastBmp(A, ImageLockMode.ReadOnly, irect1, pxlfmt, bytesPerPixel);
    FastBmp fastBmpB = new FastBmp(B, ImageLockMode.ReadOnly, irect1, pxlfmt, bytesPerPixel);
    FastBmp fastBmpC = new FastBmp(C, ImageLockMode.ReadWrite, irect1, pxlfmt, bytesPerPixel);

    if (trace)
    {
      System.Console.WriteLine("init");
    }
    int height = irect1.Height;
    int width = irect1.Width;

    bool identical = true;
    int ix, iy;
    // ix walks rows and iy walks columns, which is why pixels are read as GetPixel(iy, ix).
    for (ix = 0; ix < height; ix++)
    {
      for (iy = 0; iy < width; iy++)
      {
        Color pixA = fastBmpA.GetPixel(iy, ix);
        Color pixB = fastBmpB.GetPixel(iy, ix);

        // This scan stops at the first mismatch. If none is found, no stats or image are written
        // and 0 is returned.
        if (!Match(pixA, pixB))
        {
          identical = false;
          break;
        }
      }
      if (!identical)
      {
        break;
      }
    }

    int numDiffPixels = 0;
    if (!identical)
    {
      if (doStats)
      {
        // There are 101 bins, because a full difference of 1.0 maps to bin 100.
        int[] diffHistog = new int[101];
        int i1, i2, i3;
        for (i1 = 0; i1 < 101; i1++)
        {
          diffHistog[i1] = 0;
        }
        for (i2 = 0; i2 < height; i2++)
        {
          for (i3 = 0; i3 < width; i3++)
          {
            Color pixA = fastBmpA.GetPixel(i3, i2);
            Color pixB = fastBmpB.GetPixel(i3, i2);
            double normDiff = ColorDifferenceMetric2(pixA, pixB);
            if (normDiff > 0)
            {
              // Only nonzero differences are counted, whatever the tolerance: 0.784 goes to bin
              // 78, and 1.0 to bin 100.
              int ix1 = (int)(Math.Floor(100.0 * normDiff));
              diffHistog[ix1]++;
            }
          }
        }
        // accumulate counts
        for (int i4 = 100; i4 >= 1; i4--)
        {
          // After this suffix sum, bin k holds the number of pixels whose difference is at least k
          // percent; bin 0 holds every nonzero difference.
          diffHistog[i4-1] += diffHistog[i4];
        }
        // Each line is written as "k,count".
        StreamWriter statFile = File.CreateText(fOutStats);
        for (int i5 = 0; i5 < 101; i5++)
        {
          statFile.Write(i5);
          statFile.Write(",");
          statFile.Write(diffHistog[i5]);
          statFile.WriteLine();
        }
        statFile.Close();
      }

      {
        // Whitening first makes each matching pixel come out as gray at level lum, instead of a
        // darkened copy of A.
        Color allWhite = Color.FromArgb(255, 255, 255, 255);
        int ix3, iy3;
        for (ix3 = 0; ix3 < height; ix3++)
        {
          for (iy3 = 0; iy3 < width; iy3++)
          {
            fastBmpC.SetPixel(iy3, ix3, allWhite);
          }
        }
      }

      if (trace)
      {
        System.Console.WriteLine("compare");
      }

      double minNormDiff = 1.0;
      double maxNormDiff = 0.0;

      for (int ix2 = 0; ix2 < height; ix2++)
      {
        for (int iy2 = 0; iy2 < width; iy2++)
        {
          Color pixA = fastBmpA.GetPixel(iy2, ix2);
          Color pixB = fastBmpB.GetPixel(iy2, ix2);
          // The cheap exact test runs first; the neighbourhood searches run only when their radius
          // is set and the pixels did not match.
          if (Match(pixA, pixB) ||
              (PixelMovementTolerance > 0 && Swapped(fastBmpA, fastBmpB, irect1, iy2, ix2)) ||
              (IsolatedPixelRadius > 0 && IsolatedDiff(fastBmpA, fastBmpB, irect1, iy2, ix2)))
          {
            double lum = NTSCluminance(pixA);
            ModulatePixel(fastBmpC, iy2, ix2, lum);
          }
          else
          {
            numDiffPixels++;
            
            Color allRed;
            // If A shows background here, the content exists only in B, so it is marked Bcolor;
            // the reverse gives Acolor. A change on both sides gives Ccolor.
            if (ColorEquals(pixA, BGcolor))
            {
              allRed = Bcolor;
            }
            else
            if (ColorEquals(pixB, BGcolor))
            {
              allRed = Acolor;
            }
            else
            {
              allRed = Ccolor;
            }
            
            fastBmpC.SetPixel(iy2, ix2, allRed);
            
            // The halo is drawn after the marker, and SetHilitePixels skips marker colors, so the
            // marker stays intact.
            SetHilitePixels(fastBmpC, irect1, iy2, ix2);
            
            if (ShowHowDifferent)
            {
              // The range covers every differing pixel, including those marked Acolor or Bcolor.
              double normDiff = ColorDifferenceMetric(pixA, pixB);
              minNormDiff = Math.Min(minNormDiff, normDiff);
              maxNormDiff = Math.Max(maxNormDiff, normDiff);
            }
          }
        }
      }

      if (ShowHowDifferent)
      {
        for (int ix3 = 0; ix3 < height; ix3++)
        {
          for (int iy3 = 0; iy3 < width; iy3++)
          {
            Color pixC = fastBmpC.GetPixel(iy3, ix3);
            
            // Only Ccolor markers are reshaded; Acolor and Bcolor markers keep their flat colors.
            if (ColorEquals(pixC, Ccolor))
            {
              Color pixA = fastBmpA.GetPixel(iy3, ix3);
              Color pixB = fastBmpB.GetPixel(iy3, ix3);
              fastBmpC.SetPixel(iy3, ix3, ShowHowDifferentColor(pixA, pixB, minNormDiff, maxNormDiff));
            }
          }
        }
      }
    } // if (!identical)

    // The bits must be unlocked before C can be saved or any bitmap disposed.
    fastBmpA.Unlock();
    fastBmpB.Unlock();
    fastBmpC.Unlock();

    if (trace)
    {
      System.Console.WriteLine("write");
    }
    
    // An image is written only when some pixel was counted as different and an output name was
    // given.
    if (numDiffPixels > 0)
    {
      if (fOutBmp.Length > 0)
      {
        try
        {
          C.Save(fOutBmp);
        }
        catch (System.Exception e)
        {
          string msg = e.ToString();
          // A save failure replaces the pixel count with -4.
          numDiffPixels = -4;
        }
      }
    }

    if (trace)
    {
        System.Console.WriteLine("done");
    }

    A.Dispose();
    B.Dispose();
    C.Dispose();
    return numDiffPixels;
  }

    //-------------------------------------------------------------------------
}
}
