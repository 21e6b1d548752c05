/*
 * A zombie with randomized stats that animates an angry snowmobile sheet, spits blue, and switches
 * to a happy sheet in the happy state.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace TordaNor {
    class SnowMobileZombie: Zombie {
        public SnowMobileZombie(Vector2 center, DropSet drops, bool twoPlayers):
            base(center, 8, 9, XNACS1Base.RandomInt(130, 190), (.15f * XNACS1Base.RandomFloat(1, 2)), XNACS1Base.RandomFloat(4, 5), XNACS1Base.RandomInt(16,25), drops, twoPlayers){
            Texture = "snowmobileangry";
            SetTextureSpriteSheet("snowmobileangry", 4, 3, 0);
            // Frame timing scales with the zombie's speed, cast down to an int.
            SetTextureSpriteAnimationFrames(0, 0, 0, 2, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;
            spit.setTexture("bluezombiespit");
            dmgShieldDmg = 1.3f;

        }
        protected override void beginHappyState() {
            base.beginHappyState();
            SetTextureSpriteSheet("snowmobilehappy", 4, 3, 0);
        }
        /// <summary>
        /// Runs after the base reset so that a reused zombie is back on the angry sheet with blue
        /// spit, undoing the sheet set by beginHappyState.
        /// </summary>
        public override void reInitialize(Vector2 center) {
 	        base.reInitialize(center);
            SetTextureSpriteSheet("snowmobileangry", 4, 3, 0);
            spit.setTexture("bluezombiespit");
        }

    }
}
