/*
 * A zombie variant with randomised base values, drawn from its own four-frame sprite sheet. It
 * switches to a happy sheet when it enters the happy state and back to the normal sheet when it is
 * reinitialised.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    class WSUCheerleaderZombie : Zombie
    {
        public WSUCheerleaderZombie(Vector2 center, DropSet drops, bool twoPlayers) :
            base(center, 10f, 12f,
                XNACS1Base.RandomInt(85, 120),
                0.15f * XNACS1Base.RandomFloat(3.0f, 4.0f),
                XNACS1Base.RandomFloat(5f, 9f), XNACS1Base.RandomInt(10, 20),
                drops, twoPlayers)
        {
            Texture = "wsucheerzombie";
            SetTextureSpriteSheet("wsucheerzombie",4,5,0);
            // The frame rate comes from speed and is truncated, so a speed of 0.5 gives 2.
            SetTextureSpriteAnimationFrames(0, 0, 0, 4, (int)(speed * 5), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;
        }

        protected override void beginHappyState() {
            // The sheet is swapped before the base call so the base state change works with the
            // happy frames.
            SetTextureSpriteSheet("wsucheerzombiehappy", 4, 5, 0);
            base.beginHappyState();
        }

        public override void reInitialize(Vector2 center) {
            SetTextureSpriteSheet("wsucheerzombie", 4, 5, 0);
            base.reInitialize(center);
        }
    }
}
