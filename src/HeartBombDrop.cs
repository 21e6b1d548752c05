using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// HeartBombDrop
    /// </summary>
    internal class HeartBombDrop : Drop
    {
        // Constructor for heart bomb drop item
        public HeartBombDrop(Vector2 center) :
            base(center, 2f, "heartbomb", false)
        {

        }
        // The hero collects the heart bomb
        public override void Collect(Hero Lilly)
        {
            var bc = Lilly.getBombSet();
            // The bomb limit, if there is one, is handled by the bomb set.
            bc.addBomb();
            RemoveFromAutoDrawSet();
            base.Collect(Lilly);
        }
    }
}
