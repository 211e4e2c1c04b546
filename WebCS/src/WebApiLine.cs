/*
 * Integer point, rectangle and two-point line structs; as value types they copy on assignment and
 * default to zeros.
 */
namespace WebCS
{
    public struct WebPoint
    {
        public int x;
        public int y;
    }

    public struct WebRect
    {
        public int x;
        public int y;
        public int width;
        public int height;
    }

    public struct WebLine
    {
        public WebPoint p1;
        public WebPoint p2;
    }
}
