/*
 * A pickup whose Collect passes -300 to the hero's reduceHP, raises max HP by 50, stops drawing
 * itself, then runs Drop's collect step.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    class HPBoostDrop : Drop
    {
        public HPBoostDrop(Vector2 center) : base(center, 2f, "healthpowerup", false) { }

        public override void Collect(Hero Lilly)
        {
            Lilly.reduceHP(-300);
            Lilly.increaseMaxHP(50);
            this.RemoveFromAutoDrawSet();
            base.Collect(Lilly);
        }
    }
}
