/* Stand-in for the lost native half of 110 ("Syvotro - Wavelet Compression Module.dll"): the 2-D wavelet transform
   (Daubechies 9/7 by lifting, symmetric at the edges), in place on a row-major array. The native WaveLet2D this
   stand-in reads begins with three 32-bit integers: the array's width and height and the number of scales. Each scale
   transforms the rows, then the columns, of the low band the scale before left in the top-left corner (low half first,
   high half second); -1 runs the scales backwards. */
#include <stdint.h>
#include <stdlib.h>

typedef struct { int32_t width, height, scales; } WaveLet2D;

static const double A1 = -1.586134342, A2 = -0.05298011854, A3 = 0.8829110762, A4 = 0.4435068522, K = 1.149604398;

static void lift(double *x, int n, double a, int odd)
{
    for (int i = odd ? 1 : 0; i < n; i += 2)
    {
        double left = i > 0 ? x[i - 1] : x[i + 1], right = i < n - 1 ? x[i + 1] : x[i - 1];
        x[i] += a * (left + right);
    }
}

static void forward1(double *x, int n, double *tmp)
{
    lift(x, n, A1, 1);
    lift(x, n, A2, 0);
    lift(x, n, A3, 1);
    lift(x, n, A4, 0);
    for (int i = 0; i < n; i++)
        tmp[i % 2 ? (n + 1) / 2 + i / 2 : i / 2] = i % 2 ? x[i] * K : x[i] / K;
    for (int i = 0; i < n; i++)
        x[i] = tmp[i];
}

static void inverse1(double *x, int n, double *tmp)
{
    for (int i = 0; i < n; i++)
        tmp[i] = i % 2 ? x[(n + 1) / 2 + i / 2] / K : x[i / 2] * K;
    for (int i = 0; i < n; i++)
        x[i] = tmp[i];
    lift(x, n, -A4, 0);
    lift(x, n, -A3, 1);
    lift(x, n, -A2, 0);
    lift(x, n, -A1, 1);
}

/* One scale on the w x h corner of the array, forwards (rows, then columns) or backwards. */
static void scale(double *arr, int stride, int w, int h, int direction, double *line, double *tmp)
{
    for (int pass = 0; pass < 2; pass++)
    {
        int columns = (pass == 0) == (direction < 0);
        int count = columns ? w : h, n = columns ? h : w;
        for (int j = 0; j < count; j++)
        {
            for (int i = 0; i < n; i++)
                line[i] = columns ? arr[(size_t)i * stride + j] : arr[(size_t)j * stride + i];
            if (direction > 0)
                forward1(line, n, tmp);
            else
                inverse1(line, n, tmp);
            for (int i = 0; i < n; i++)
                *(columns ? &arr[(size_t)i * stride + j] : &arr[(size_t)j * stride + i]) = line[i];
        }
    }
}

void Transform(WaveLet2D *wavelet, int direction, double *arr)
{
    int w = wavelet->width, h = wavelet->height, n = w > h ? w : h;
    double *line = malloc(2 * (size_t)n * sizeof(double));
    if (!line)
        return;
    if (direction > 0)
        for (int s = 0; s < wavelet->scales && (w >> s) >= 2 && (h >> s) >= 2; s++)
            scale(arr, w, w >> s, h >> s, 1, line, line + n);
    else
        for (int s = wavelet->scales - 1; s >= 0; s--)
            if ((w >> s) >= 2 && (h >> s) >= 2)
                scale(arr, w, w >> s, h >> s, -1, line, line + n);
    free(line);
}
