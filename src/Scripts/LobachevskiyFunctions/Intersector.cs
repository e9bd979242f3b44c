/*
 * Finds where two figures cross by carrying points of x's real axis through y's map, which turns
 * the crossing into a real quadratic. Its roots are kept as numerator and denominator pairs and
 * mapped into the disk by x's inverse. Roots outside the unit disk or outside either figure's
 * range are dropped, as is a second root landing on the first.
 */
using System;
using System.Numerics;

namespace LobachevskiyFunctions
{
    public static class Intersector
    {
        // The points of x's real axis t that y's map takes to its real axis solve A t² + B t + C = 0;
        // they come farther along x first.
        public static Vector[] Intersect(Figure x, Figure y)
        {
            // The map t → (na t + nb) / (nc t + nd) is y's map applied to x's inverse at t, and
            // its value is real exactly where the quadratic below vanishes.
            Complex na = y.a * x.d - y.b * x.c, nb = y.b * x.a - y.a * x.b;
            Complex nc = y.c * x.d - y.d * x.c, nd = y.d * x.a - y.c * x.b;
            double A = (na * Complex.Conjugate(nc)).Imaginary;
            double B = (na * Complex.Conjugate(nd) + nb * Complex.Conjugate(nc)).Imaginary;
            double C = (nb * Complex.Conjugate(nd)).Imaginary;
            double D = B * B - 4 * A * C;
            if (D < 0)
            {
                // A negative discriminant means the two underlying circles or lines don't meet.
                return new Vector[0];
            }
            // q takes √D with B's sign so the two never cancel, and the roots are q/A and C/q.
            // Each root goes to ApplyInverse as a (p, q) pair, so a zero A or q needs no division
            // there.
            double q = -(B + Math.CopySign(Math.Sqrt(D), B)) / 2;
            double[][] roots = { new[] { q, A }, new[] { C, q } };
            if (C / q > q / A)
            {
                Array.Reverse(roots);
            }
            Vector[] points = new Vector[0];
            foreach (double[] root in roots)
            {
                Complex z = x.ApplyInverse(root[0], root[1]);
                // The duplicate test drops a second point within 1e-6·R, that is 2e-5 units, of
                // the first. This gives a tangent with D = 0 one point instead of two.
                if (z.Magnitude < 1 && x.Contains(z) && y.Contains(z)
                    && (points.Length == 0 || (points[0] - Figure.ToVector(z)).SquaredSize() > Figure.R * Figure.R * 1e-12))
                {
                    Array.Resize(ref points, points.Length + 1);
                    points[^1] = Figure.ToVector(z);
                }
            }
            return points;
        }
    }
}
