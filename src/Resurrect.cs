using Microsoft.Xna.Framework;
using System.Linq;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// This is the Resurrect drop that allows for us to add a resurrection for our couple of heros.
    /// </summary>
    class Resurrect : Drop
    {
        public Resurrect(Vector2 center)
            : base(center, 2, "resIcon", false)
        {
        }

        /// <summary>
        /// When collected we add a resurection to our resbar and remove it from the autodrawset.
        /// </summary>
        /// <param name="Lilly"></param>
        public override void Collect(Hero Lilly)
        {
            ResurrectBar rBar = Lilly.getResBar();
            // The revive is added to the collecting hero's bar before the icon is hidden and the
            // base collect runs.
            rBar.addRes();
            this.RemoveFromAutoDrawSet();
            base.Collect(Lilly);
        }
    }
}
