/*
 * Baby zombie built on Zombie with randomized constructor values and half-size spit, switching
 * between angry and calm sprite sheets as it changes state.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    class BabyZombie : Zombie
    {
        public BabyZombie(Vector2 center, DropSet drops, bool twoPlayers) :
            base(center, 8, 8, XNACS1Base.RandomInt(40, 70), 0.15f * XNACS1Base.RandomFloat(1, 2), XNACS1Base.RandomFloat(3, 4), XNACS1Base.RandomInt(5, 12), drops, twoPlayers)
        {
            base.Texture = "babyZombieAngrySheet";
            SetTextureSpriteSheet("babyZombieAngrySheet", 4, 4);
            // Frame timing comes from speed*10 truncated to int, so a speed of 0.25 gives 2.
            SetTextureSpriteAnimationFrames(0, 0, 1, 3, (int)(speed*10));
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;

            spit.multiplySize(0.5f);
        }

        protected override void beginHappyState()
        {
            SetTextureSpriteSheet("babyZombieSheet", 4, 4);
            base.beginHappyState();
        }

        public override void reInitialize(Vector2 center)
        {
            // Restores the angry sheet that beginHappyState replaced before the base reset runs.
            SetTextureSpriteSheet("babyZombieAngrySheet", 4, 4);
            base.reInitialize(center);
        }
    }
}
