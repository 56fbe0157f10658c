/*
 * Builds a closed five-vertex polyline, prints its vertices, length, area, bounds and two
 * point-in-shape tests, then prints an offset copy and a simplified copy. Print walks the
 * polyline's vertices by enumeration and writes each to three decimals.
 */
using System;
using Easy.Shapes;

/// <summary>
/// Example of the Easy.Shapes library: measures a closed polyline, offsets it and simplifies it.
/// </summary>
static class Program
{
    static void Main()
    {
        Polyline pl = new Polyline();
        pl.Add(new Vertex(0, 0));
        pl.Add(new Vertex(0, 10));
        // This vertex sits 0.2 above the straight line from (0, 10) to (10, 10), which is less
        // than the 0.5 margin used below.
        pl.Add(new Vertex(5, 10.2));
        pl.Add(new Vertex(10, 10));
        pl.Add(new Vertex(10, 0));
        pl.Close();
        Print("polyline", pl);

        Console.WriteLine("length: {0:0.###}", pl.GetLength());
        // Math.Abs keeps the printed area non-negative whatever sign GetArea returns.
        Console.WriteLine("area: {0:0.###}", Math.Abs(pl.GetArea()));
        Bounds bounds = pl.GetBounds();
        Console.WriteLine("bounds: width {0:0.###}, height {1:0.###}, centre ({2:0.###}, {3:0.###})",
                          bounds.GetWidth(), bounds.GetHeight(), bounds.GetCenter().X, bounds.GetCenter().Y);
        Console.WriteLine("(5, 5) inside: {0}; (15, 5) inside: {1}", pl.IsInside(5, 5), pl.IsInside(15, 5));

        // Offset and Simplify are applied to Clone results rather than to pl itself.
        Polyline offset = (Polyline)pl.Clone();
        offset.Offset(1);
        Print("offset by 1", offset);

        Polyline simplified = (Polyline)pl.Clone();
        simplified.Simplify(0.5);
        Print("simplified (margin 0.5)", simplified);
    }

    static void Print(string title, Polyline pl)
    {
        Console.Write(title + ":");
        foreach (Vertex v in pl)
        {
            Console.Write(" ({0:0.###}, {1:0.###})", v.X, v.Y);
        }
        Console.WriteLine();
    }
}
