/*
 * A Line limited to A and onward towards B, with eps tolerance.
 */
using System.Numerics;

namespace LobachevskiyFunctions
{
    public class Ray : Line
    {
        public Ray(Vector a, Vector b) : base(a, b)
        {}

        internal override bool Contains(Complex z)
        {
            return Apply(z).Real > -eps;
        }
    }
}
