/*
 * A pickup whose Collect adds one shield to the hero's shield bar, stops drawing itself, then runs
 * Drop's own collect step.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    class ShieldDrop : Drop
    {
        public ShieldDrop(Vector2 center) : base(center, 2f, "shield", false) { }
        public override void Collect(Hero Lilly)
        {
            ShieldBar set = Lilly.getShieldSet();
            set.addshield();
            this.RemoveFromAutoDrawSet();
            base.Collect(Lilly);
        }
    }
}
