using System.Numerics;

namespace LobachevskiyFunctions
{
    // Every figure lies on a Euclidean circle or line of the Poincaré disk of radius R;
    // the map (a z + b) / (c z + d) of the unit disk takes that whole circle or line to the real axis.
    public abstract class Figure
    {
        /// <summary>
        /// Scene radius of the disk: ToDisk divides by it, so (10, 0) becomes 0.5.
        /// </summary>
        public const double R = 20;
        protected const double eps = 1e-9;
        /// <summary>
        /// Coefficients of the figure's map, read by Apply, ApplyInverse and Intersector.
        /// </summary>
        internal Complex a, b, c, d;

        internal static Complex ToDisk(Vector v)
        {
            return new Complex(v.x, v.y) / R;
        }

        internal static Vector ToVector(Complex z)
        {
            return new Vector(z.Real * R, z.Imaginary * R);
        }

        // the isometry of the disk that takes centre to 0
        internal static Complex Move(Complex z, Complex centre)
        {
            // Keeps the unit disk in place. Move(z, -centre) undoes it.
            return (z - centre) / (1 - Complex.Conjugate(centre) * z);
        }

        // the map that moves centre to 0, then turns by rotation
        protected void SetMap(Complex centre, Complex rotation)
        {
            a = rotation;
            b = -rotation * centre;
            c = -Complex.Conjugate(centre);
            d = 1;
        }

        internal Complex Apply(Complex z)
        {
            return (a * z + b) / (c * z + d);
        }

        // the point that the map takes to p / q
        internal Complex ApplyInverse(Complex p, Complex q)
        {
            // Taking p / q as a pair lets q = 0 stand for infinity: (p, 0) gives the point the map
            // sends to infinity.
            return (d * p - b * q) / (a * q - c * p);
        }

        internal virtual bool Contains(Complex z)
        {
            // A whole circle or line; subclasses trim it.
            return true;
        }
    }
}
