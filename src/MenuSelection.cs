using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// This class creates the instance of each of the rectangular originals in this Zombie Love Game.
    /// </summary>
    public class MenuSelection : XNACS1Rectangle
    {
        /// <summary>
        /// Every entry is a 22 by 10 rectangle; the tint is reset to white so it starts
        /// unhighlighted.
        /// </summary>
        public MenuSelection(Vector2 center, string tex)
            : base(center, 22, 10, tex, false)
        {
            TextureTintColor = Color.White;
        }
    }
}
