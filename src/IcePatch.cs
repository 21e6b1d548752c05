/*
 * Ice variant of the mud patch: it grows 2.2 times together with its hit box, shrinks and tints
 * the inherited sign, and marks itself slidy, so stick input nudges the hero's velocity instead of
 * setting it.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    class IcePatch : MudPatch
    {

        protected float slideAmmt;


        public IcePatch(Vector2 Center, ObstacleSet obs) :
            base(Center, obs)
        {
            Texture = "icepatch";
            currMoveAffectorState = movementChangeState.Slidy;
            slideAmmt = .03f;
            Width *= 2.2f;
            Height *= 2.2f;
            hitBox1.Width *= 2.2f;
            hitBox1.Height *= 2.2f;
            stickySign.Height *= .0004f;
            stickySign.Width *= .0005f;
            stickySign.Color = Color.Pink;
        }

        /// <summary>
        /// Each axis gains or loses slideAmmt per call toward the stick's sign. The limit is
        /// checked before adding, so 1.49 becomes 1.52, passing 1.5 by at most 0.03. A centered
        /// stick leaves velocity unchanged.
        /// </summary>
        public override void adjustVelocity(Hero hero, Controller control)
        {
            if (control.LeftThumbCoords().X > 0)
            {
                if (hero.VelocityX < 1.5f)
                    hero.VelocityX += slideAmmt;
            }
            else if (control.LeftThumbCoords().X < 0 && hero.VelocityX > -1.5f)
            {
                hero.VelocityX -= slideAmmt;
            }
            if (control.LeftThumbCoords().Y > 0)
            {
                if (hero.VelocityY < 1.5f)
                    hero.VelocityY += slideAmmt;
            }
            else if (control.LeftThumbCoords().Y < 0 && hero.VelocityY > -1.5f)
            {
                hero.VelocityY -= slideAmmt;
            }
        }
    }
}
