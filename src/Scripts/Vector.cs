/*
 * A 2D point with double coordinates, used for the geometry, with conversions to and from Unity's
 * Vector3 that drop z. Equality is exact on both coordinates, and ordering is lexicographic.
 */
using UnityEngine;

public struct Vector
{
    public double x, y;

    public Vector(float x, float y) : this((double)x, (double)y)
    {}

    public static Vector operator +(Vector a, Vector3 b) 
    {
        return a + new Vector(b);
    }
    public static Vector operator -(Vector a, Vector3 b) 
    {
        // Uses Vector3 negation and then the mixed addition above; the z of b plays no part.
        return a + (-b);
    }
    public static Vector operator -(Vector3 a, Vector b) 
    {
        return new Vector(a) - b;
    }
    public static Vector operator +(Vector3 a, Vector b)
    {
        return b + a;
    }

    public Vector(Vector3 a)
    {
        x = a.x;
        y = a.y;
    }

    public Vector(double x, double y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector operator +(Vector a, Vector other)
    {
        return new Vector(a.x + other.x, a.y + other.y);
    }
    public static Vector operator -(Vector a, Vector b)
    {
        return new Vector(a.x - b.x, a.y - b.y);
    }
    public static Vector operator *(Vector a, double x)
    {
        return new Vector(a.x * x, a.y * x);
    }
    public static Vector operator *(double x, Vector a)
    {
        return a * x;
    }
    public static Vector operator /(Vector a, double x)
    {
        // Division by zero gives infinite or NaN components rather than an exception.
        return a * (1.0 / x);
    }

    public readonly Vector3 ToVector3()
    {
        // Narrows to float, so precision is lost; z is 0.
        return new Vector3((float)x, (float)y);
    }

    public readonly override bool Equals(object other)
    {
        if (other is not Vector otherVector)
        {
            return false;
        }
        // The comparison is exact, so a NaN coordinate is never equal, even to itself.
        return x == otherVector.x && y == otherVector.y;
    }

    /// <summary>
    /// Hashing the float form keeps equal Vectors on equal hashes; different doubles that round to
    /// the same float simply share a hash.
    /// </summary>
    public readonly override int GetHashCode()
    {
        return ToVector3().GetHashCode();
    }

    public static bool operator ==(Vector a, Vector b)
    {
        return a.Equals(b);
    }

    public static bool operator !=(Vector a, Vector b)
    {
        return !(a == b);
    }
    /// <summary>
    /// Compares x first, then y: (1, 5) &lt; (2, 0), and (1, 2) &lt; (1, 3).
    /// </summary>
    public static bool operator < (Vector a, Vector b)
    {
        if (a.x != b.x)
            return a.x < b.x;
        return a.y < b.y;
    }

    public static bool operator >(Vector a, Vector b)
    {
        return b < a;
    }
    public static bool operator <=(Vector a, Vector b)
    {
        return a == b || a < b;
    }

    public static bool operator >=(Vector a, Vector b)
    {
        return b <= a;
    }
    public readonly override string ToString()
    {
        return $"{x:0.000000}, {y:0.000000}";
    }

    public double SquaredSize()
    {
        return x * x + y * y;
    }
}
