/*
 * Holds an axis-aligned rectangle as four edge coordinates and derives width, height, area and
 * center from them; until Set is called every edge is zero, and results are positive only when
 * right exceeds left and top exceeds bottom.
 */
namespace Easy.Shapes
{
    public class Bounds
    {
        // variables
        private double dLeft, dTop, dRight, dBottom;


        // constructors
        public Bounds() { }


        public Vertex GetCenter()
        {
            // The center adds half the size to left and bottom; e.g. Set(0, 10, 4, 2) gives width
            // 4, height 8 and center (2, 6).
            Vertex v = new Vertex(dLeft + GetWidth() / 2, dBottom + GetHeight() / 2);
            return v;
        }

        public void Set(double dLeft, double dTop, double dRight, double dBottom)
        {
            this.dLeft = dLeft;
            this.dTop = dTop;
            this.dRight = dRight;
            this.dBottom = dBottom;
        }

        public double GetWidth()
        {
            return (dRight - dLeft);
        }

        public double GetHeight()
        {
            return (dTop - dBottom);
        }

        public double GetArea()
        {
            return GetWidth() * GetHeight();
        }
    }
}
