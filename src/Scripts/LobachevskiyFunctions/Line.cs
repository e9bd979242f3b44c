/*
 * Hyperbolic lines through two disk points, with reflection across the line, the signed angle to
 * another line, and the two bisectors. Each of these moves a point to the disk's centre with Move,
 * where lines through it are straight diameters, does the plane step there, and moves back. Meet
 * intersects plain Line copies, so a Ray or Section is extended to its full line, and it throws
 * NotFiniteNumberException when the lines don't meet inside the disk.
 */
using System;
using System.Numerics;

namespace LobachevskiyFunctions
{
    // Runs from A towards B: its map takes A to 0 and B to length on the real axis.
    public class Line : Figure
    {
        internal readonly Vector A, B;
        internal readonly double length;

        public Line(Vector a, Vector b)
        {
            A = a;
            B = b;
            // With a moved to 0, b's distance from 0 is length, and its conjugate divided by
            // length is the turn that puts b on the positive real axis. For example, a = (0,0) and
            // b = (10,0) give moved 0.5, length 0.5 and turn 1.
            Complex moved = Move(ToDisk(b), ToDisk(a));
            length = moved.Magnitude;
            SetMap(ToDisk(a), Complex.Conjugate(moved) / length);
        }

        public static Line operator -(Line line)
        {
            return new Line(line.B, line.A);
        }

        public Vector Simmetry(Vector p)
        {
            // The map sends the line to the real axis, conjugation mirrors across that axis, and
            // the inverse brings the result back, giving the reflection across the line.
            return ToVector(ApplyInverse(Complex.Conjugate(Apply(ToDisk(p))), 1));
        }

        private Complex Meet(Line other)
        {
            Vector[] points = Intersector.Intersect(new Line(A, B), new Line(other.A, other.B));
            if (points.Length == 0)
            {
                throw new NotFiniteNumberException("прямые не пересекаются");
            }
            return ToDisk(points[0]);
        }

        // the direction of the line at p, with p moved to 0
        private Complex Direction(Complex p)
        {
            // Moving p to 0 makes the line a diameter through 0, so moved B minus moved A points
            // along it from A towards B. Move keeps angles, so this direction serves as the
            // direction at p.
            Complex direction = Move(ToDisk(B), p) - Move(ToDisk(A), p);
            return direction / direction.Magnitude;
        }

        private double GetAngleAt(Complex p, Line other)
        {
            // The phase of the quotient is the turn from this line to the other, between −π and π
            // and counterclockwise positive. The x-axis to the upward vertical gives π/2.
            return (other.Direction(p) / Direction(p)).Phase;
        }

        public double GetAngleFromLine(Line other)
        {
            return GetAngleAt(Meet(other), other);
        }

        public double GetAbsAngleFromLine(Line other)
        {
            return Math.Abs(GetAngleFromLine(other));
        }

        public Line[] GetBisectors(Line other)
        {
            Complex p = Meet(other);
            double angle = GetAngleAt(p, other);
            // Taking the angle in [0, 2π) fixes which of two opposite directions comes out: −π/2
            // becomes 3π/2, which halves to 3π/4 rather than −π/4.
            if (angle < 0)
            {
                angle += 2 * Math.PI;
            }
            // The magnitude 0.5 gives a second point inside the disk, and Move(·, −p) carries 0
            // back to p. Multiplying by i turns the direction 90° to the other bisector.
            Complex direction = Direction(p) * Complex.FromPolarCoordinates(0.5, angle / 2);
            return new Line[] {
                new Line(ToVector(p), ToVector(Move(direction, -p))),
                new Line(ToVector(p), ToVector(Move(direction * Complex.ImaginaryOne, -p)))
            };
        }
    }
}
