// Stand-in for Apple's CoreGraphics geometry types as .NET for iOS binds them, which can't be had on
// this machine: plain values over nfloat.
namespace CoreGraphics
{
    public struct CGPoint
    {
        public CGPoint(nfloat x, nfloat y)
        {
            X = x;
            Y = y;
        }

        public nfloat X { get; set; }
        public nfloat Y { get; set; }
    }

    public struct CGSize
    {
        public CGSize(nfloat width, nfloat height)
        {
            Width = width;
            Height = height;
        }

        public nfloat Width { get; set; }
        public nfloat Height { get; set; }
    }

    public struct CGRect
    {
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public nfloat X { get; set; }
        public nfloat Y { get; set; }
        public nfloat Width { get; set; }
        public nfloat Height { get; set; }

        public nfloat Bottom
        {
            get { return Y + Height; }
        }
    }
}
