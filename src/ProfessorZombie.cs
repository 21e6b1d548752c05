/*
 * Creates a zombie whose hit points, speed and other stats are drawn at random per instance. It is
 * animated from a 4 by 5 sprite sheet that beginHappyState swaps for a happy sheet and
 * reInitialize swaps back.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    class ProfessorZombie : Zombie
    {
        public ProfessorZombie(Vector2 center, DropSet drops, bool twoPlayers)
            : base(center, 8f, 10f, XNACS1Base.RandomInt(150, 190), .15f * (XNACS1Base.RandomFloat(1, 2)), XNACS1Base.RandomFloat(5f, 9f), XNACS1Base.RandomInt(10, 20), drops, twoPlayers)
        {
            this.Texture = "professorzombiesheet";
            this.SetTextureSpriteSheet("professorzombiesheet", 4, 5);
            // Frame timing is speed times 10, truncated to an int, so speed 0.2 gives 2.
            this.SetTextureSpriteAnimationFrames(0, 0, 0, 4, (int)(this.speed * 10f), SpriteSheetAnimationMode.AnimateForward);
            this.UseSpriteSheet = true;
            this.UseSpriteSheetAnimation = true;
        }

        protected override void beginHappyState()
        {
            this.SetTextureSpriteSheet("happyprofessorzombiesheet", 4, 5);
            base.beginHappyState();
        }

        public override void reInitialize(Vector2 center)
        {
            this.SetTextureSpriteSheet("professorzombiesheet", 4, 5);
            base.reInitialize(center);
        }
        
    }
}
