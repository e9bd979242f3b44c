/*
 * A Line cut to its ends A and B, with hyperbolic size and midpoint derived from the disk
 * coordinate length.
 */
using System;
using System.Numerics;

namespace LobachevskiyFunctions
{
    public class Section : Line
    {
        public Section(Vector a, Vector b) : base(a, b)
        {}

        internal override bool Contains(Complex z)
        {
            double t = Apply(z).Real;
            return t > -eps && t < length + eps;
        }

        public double Size()
        {
            // A length of 0.5, from (0,0) to (10,0), gives ln 3 ≈ 1.099.
            return 2 * Math.Atanh(length);
        }

        public Vector GetMiddle()
        {
            return ToVector(ApplyInverse(Math.Tanh(Math.Atanh(length) / 2), 1));
        }
    }
}
