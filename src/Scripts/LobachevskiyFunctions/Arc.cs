using System;
using System.Numerics;

namespace LobachevskiyFunctions
{
    // The part of the circle counterclockwise from `from` to the direction of `to`, seen from the centre.
    public class Arc : Circle
    {
        private readonly double span;

        public Arc(Vector centre, Vector from, Vector to) : base(centre, from)
        {
            // span is the angle of `to` counterclockwise from `from`, in [0, 2π).
            span = GetAngle(ToDisk(to));
        }

        private double GetAngle(Complex z)
        {
            double angle = (rotation * Move(z, centre)).Phase;
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        internal override bool Contains(Complex z)
        {
            double angle = GetAngle(z);
            // eps on both sides, so `from` still counts when rounding puts it just below 2π.
            return angle < span + eps || angle > 2 * Math.PI - eps;
        }
    }
}
