/*
 * Makes a tougher ProfessorZombie with a 10 by 10 body, 50 more angryLevel and bar hit points, a
 * halved attkRate, and its own sprite sheets and yellow-tinted book projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    class KelvinZombieTwo : ProfessorZombie
    {
        public KelvinZombieTwo(Vector2 center, DropSet drops, bool twoPlayers)
            : base(center, drops, twoPlayers)
        {
            this.Width = 10;
            this.Height = 10;
            this.angryLevel += 50;
            this.HPgfx.increaseMaxHP(50);
            // A negative reduction adds 50, filling the extra capacity just given to the bar.
            this.HPgfx.reduceHP(-50f);
           
            this.Texture = "lecturerangry";
            this.SetTextureSpriteSheet("lecturerangry", 4, 3);
            this.SetTextureSpriteAnimationFrames(0, 0, 0, 2, (int)(this.speed * 10f), SpriteSheetAnimationMode.AnimateForward);
            this.UseSpriteSheet = true;
            this.UseSpriteSheetAnimation = true;

            this.attkRate /= 2;
            this.spit.setTexture("lecturerbook");
            this.spit.setTextureTint(Color.Yellow);
        }

        protected override void beginHappyState()
        {
            // The base call runs first, so the lecturer sheet set after it replaces the
            // professor's happy sheet.
            base.beginHappyState();
            this.SetTextureSpriteSheet("lecturer2happy", 4,3);            
        }

        public override void reInitialize(Vector2 center)
        {
            // The base resets to the professor look, so the lecturer sheet and book are reapplied
            // afterwards.
            base.reInitialize(center);
            this.SetTextureSpriteSheet("lecturerangry", 4, 3);
            this.spit.setTexture("lecturerbook");
            this.spit.setTextureTint(Color.Yellow);
        }
    }
}
