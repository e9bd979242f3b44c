using System;
using System.Numerics;

namespace LobachevskiyFunctions
{
    public class Circle : Figure
    {
        protected readonly Complex centre, rotation;

        public Circle(Vector centre, Vector through) : this(ToDisk(centre), Move(ToDisk(through), ToDisk(centre)))
        {}

        /// <summary>
        /// radius is a hyperbolic length. In the unit disk it becomes tanh(radius / 2), so 0.5
        /// gives 0.245, or 4.9 scene units.
        /// </summary>
        public Circle(Vector centre, double radius) : this(ToDisk(centre), Math.Tanh(radius / 2))
        {}

        // through: a point of the circle once the centre is moved to 0
        private Circle(Complex centre, Complex through)
        {
            this.centre = centre;
            double r = through.Magnitude;
            // Magnitude 1; turns `through` onto the positive real axis, so SetMap takes it to r.
            rotation = Complex.Conjugate(through) / r;
            // The tuple assignment below reads all four values SetMap set before it replaces any.
            SetMap(centre, rotation);
            // then w -> -i (r + w) / (r - w), which takes |w| = r to the real axis
            Complex i = Complex.ImaginaryOne;
            (a, b, c, d) = (-i * a - i * r * c, -i * b - i * r * d, r * c - a, r * d - b);
        }
    }
}
