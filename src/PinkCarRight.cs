 using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    /// <summary>
    /// Uses the "pinkcar" texture with a 17 by 14 size; all behavior comes from Car.
    /// </summary>
    class PinkCarRight : Car
    {

        //Car1 - Pink Car that travels along the right lane

        public PinkCarRight(Vector2 center) : 
            base(center, 17, 14, "pinkcar")
        {

        }
    }
}
