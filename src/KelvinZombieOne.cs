/*
 * A smaller, stronger bat zombie variant that keeps the five-way volley. It uses its own sheets,
 * "sungspit" shots and a slowdown of 50 on every weapon. Each override calls the base first and
 * then repaints, so its look replaces the bat zombie's.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;


/*  IT SHOOTS LIKE CRAZY BATTTT
 *  
 *  THIS ONE IS NICE
 */


namespace TordaNor
{
    class KelvinZombieOne : BatZombie
    {
        public KelvinZombieOne(Vector2 center, DropSet drops, bool twoPlayers)
            : base(center, drops, twoPlayers)
        {
            Width = 9;
            Height = 9;
            // Adds 70 to the anger level and raises the health bar maximum by the same 70.
            angryLevel += 70;
            HPgfx.increaseMaxHP(70); //extra hp
            HPgfx.reduceHP(-50);
            Texture = "kelvinAngrySheet";

            // Replaces the bat sheet the base constructor just set, using a four-by-three layout.
            SetTextureSpriteSheet("kelvinAngrySheet", 4, 3, 0);
            SetTextureSpriteAnimationFrames(0, 0, 0, 2, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;

            spit.setTexture("sungspit");
            weapon2.setTexture("sungspit");
            weapon3.setTexture("sungspit");
            weapon4.setTexture("sungspit");
            weapon5.setTexture("sungspit");

            spit.setSlowDown(true, 50); //slow stun (pretty high)
            // Only spit is tinted lime green here; the other four keep the white tint from the
            // base constructor until reInitialize.
            spit.setTextureTint(Color.LimeGreen);

            weapon2.setSlowDown(true, 50);
            weapon3.setSlowDown(true,50);
            weapon4.setSlowDown(true,50);
            weapon5.setSlowDown(true,50);
            
        }


        protected override void beginHappyState()
        {
            base.beginHappyState();

            // Set after the base call so it overrides the happy bat sheet chosen there.
            SetTextureSpriteSheet("kelvinHappySheet", 4, 3, 0);

            if (this.currState == State.Friend)
            {
                spit.setTexture("LillyWeapon");
                weapon2.setTexture("LillyWeapon");
                weapon3.setTexture("LillyWeapon");
                weapon4.setTexture("LillyWeapon");
                weapon5.setTexture("LillyWeapon");
                return;
            }
            
        }

        public override void reInitialize(Vector2 center)
        {
            // The base resets every weapon to a white tint and purple texture, so the lime tint
            // and "sungspit" texture below must come after it.
            base.reInitialize(center);

            SetTextureSpriteSheet("kelvinAngrySheet", 4, 3, 0);

            spit.setTextureTint(Color.LimeGreen);
            weapon2.setTextureTint(Color.LimeGreen);
            weapon3.setTextureTint(Color.LimeGreen);
            weapon4.setTextureTint(Color.LimeGreen);
            weapon5.setTextureTint(Color.LimeGreen);

            spit.setTexture("sungspit");
            weapon2.setTexture("sungspit");
            weapon3.setTexture("sungspit");
            weapon4.setTexture("sungspit");
            weapon5.setTexture("sungspit");
        }
    }
}
