/*
 * Defines a 30 by 22 car using the yellowcar2 texture.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace TordaNor
{
    class YellowCarLeft : Car
    {
        public YellowCarLeft(Vector2 center) : base(center, 30f, 22f, "yellowcar2") { }
    }
}
