/*
 * A Bush that differs only in drawing with the snowbush texture.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    class SnowBush : Bush
    {
        public SnowBush(Vector2 Center)
            : base(Center)
        {
            Texture = "snowbush";
        }
    }
}
