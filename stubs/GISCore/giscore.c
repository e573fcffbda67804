/* Stand-in for the lost native half of 001 (PriveRo.Syvotro.Core.GISCore.dll): only the functions the jobs call. */

/* The sign of the 2-D cross product (p1 - p) x (p2 - p): 1 counter-clockwise, -1 clockwise, 0 on one line. */
int Orientation(double x, double y, double x1, double y1, double x2, double y2)
{
    double cross = (x1 - x) * (y2 - y) - (y1 - y) * (x2 - x);
    return cross > 0 ? 1 : (cross < 0 ? -1 : 0);
}
