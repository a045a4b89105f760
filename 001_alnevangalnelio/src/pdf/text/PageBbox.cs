/*
 * Maps a JSON box of integer x, y, w and h, and offers it as an AlnevanRect and as a Quad; each is
 * built on first read and then cached.
 */
using Newtonsoft.Json;
using static System.Math;
using alnevan.galnelio.geometry;

namespace alnevan.galnelio.pdf.text
{
    public class PageBbox
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "w")]
        public int Width { get; set; }

        [JsonProperty(PropertyName = "h")]
        public int Height { get; set; }

        AlnevanRect? _rect;
        /// <summary>
        /// The setter fills X, Y, Width and Height by casting to int, which cuts off any fractional
        /// part, while the cached rect keeps the values passed in.
        /// </summary>
        public AlnevanRect Rect
        {
            get
            {
                if (!_rect.HasValue)
                {
                    _rect = new AlnevanRect(X, Y, Width, Height);
                }
                return _rect.Value;
            }
            set
            {
                _rect = value;
                X = (int)_rect.Value.X;
                Y = (int)_rect.Value.Y;
                Width  = (int)_rect.Value.Width;
                Height = (int)_rect.Value.Height;
            }
        }

        Quad? _quad;
        public Quad Quad
        {
            get
            {
                if (!_quad.HasValue)
                {
                    // The Upper corners take the smaller Y. For example, X=10, Y=20, Width=5,
                    // Height=3 gives LowerLeft (10,23), UpperLeft (10,20), UpperRight (15,20) and
                    // LowerRight (15,23).
                    _quad = new Quad(new AlnevanPoint(X, Y + Height), new AlnevanPoint(X, Y), new AlnevanPoint(X + Width, Y), new AlnevanPoint(X + Width, Y + Height));
                }
                return _quad.Value;
            }
        }

        public override string ToString()
        {
            return $"{X}, {Y}, {Width}, {Height}";
        }
    }
}
