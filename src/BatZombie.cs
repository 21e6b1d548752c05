/*
 * A zombie enemy that, once its fire interval has passed, sprays five projectiles at once from its
 * centre. The inherited spit goes along its facing, and four added weapon sets go at fixed angle
 * offsets. Entering the happy state swaps the sprite sheet and, for a friend, turns all five
 * weapons into pink "LillyWeapon" shots. reInitialize restores the angry sheet and the purple
 * white shots. Pause and unPause cover the four added weapons before passing on to the base.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;



/*  IT SHOOTS LIKE CRAZY BATTTT
 *  
 *  THIS ONE IS NICE
 */


namespace TordaNor
{
    class BatZombie : Zombie
    {
        /// <summary>
        /// Four extra weapon sets, all built with identical settings; only the angle each is given
        /// in shoot sets them apart.
        /// </summary>
        protected WeaponSet weapon2;
        protected WeaponSet weapon3;
        protected WeaponSet weapon4;
        protected WeaponSet weapon5;

        /// <summary>
        /// Three of the base arguments are drawn at random for each instance, so no two bat zombies
        /// need match.
        /// </summary>
        public BatZombie(Vector2 center, DropSet drops, bool twoPlayers)
            : base(center, 17, 11, XNACS1Base.RandomInt(70, 130), 0.3f, XNACS1Base.RandomFloat(3, 5), XNACS1Base.RandomInt(20, 30), drops, twoPlayers)
        {
            Texture = "angrybatzombie";

            SetTextureSpriteSheet("angrybatzombie", 4, 5, 0);
            // Frame timing is speed times ten, truncated, so a speed of 0.3 gives 3.
            SetTextureSpriteAnimationFrames(0, 0, 1, 4, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;

            weapon2 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.White, 1.0f);
            weapon3 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.White, 1.0f);
            weapon4 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.White, 1.0f);
            weapon5 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.White, 1.0f);
            // Only the inherited spit is shrunk; the four added weapons keep their built size.
            spit.multiplySize(0.7f);

            spit.setTexture("purplezombiespit");

        }

        public override void shoot()
        {
            // TickCount is in milliseconds, so attkRate acts as a millisecond gap since the last
            // volley.
            currTime = Environment.TickCount;
            if (currTime > lastShootTime + attkRate)
            {
                spit.Shoot(Center, this.RotateAngle, 0);

                // The added shots go out at 60, 120, 180 and 240 on top of the facing angle, with
                // 3 as the last argument where the main spit uses 0.
                weapon2.Shoot(Center, (this.RotateAngle + 60), 3);
                weapon3.Shoot(Center, (this.RotateAngle + 120), 3);
                weapon4.Shoot(Center, (this.RotateAngle + 180), 3);
                weapon5.Shoot(Center, (this.RotateAngle + 240), 3);

                // Updated only after a volley, so every call between volleys does nothing.
                lastShootTime = currTime;
            }
        }

        protected override void beginHappyState()
        {
            // The happy sheet is set before the base call runs its own state change.
            SetTextureSpriteSheet("happybatzombie", 4, 5, 0);
            base.beginHappyState();

            // Only a friend changes its shots; any other happy outcome keeps the purple spit.
            if (currState == State.Friend)
            {
                spit.setTextureTint(Color.DeepPink);
                weapon2.setTextureTint(Color.DeepPink);
                weapon3.setTextureTint(Color.DeepPink);
                weapon4.setTextureTint(Color.DeepPink);
                weapon5.setTextureTint(Color.DeepPink);

                spit.setTexture("LillyWeapon");
                weapon2.setTexture("LillyWeapon");
                weapon3.setTexture("LillyWeapon");
                weapon4.setTexture("LillyWeapon");
                weapon5.setTexture("LillyWeapon");
            }
        }

        public override void Pause()
        {
            weapon2.Pause();
            weapon3.Pause();
            weapon4.Pause();
            weapon5.Pause();
            base.Pause();
        }

        public override void unPause()
        {
            weapon2.unPause();
            weapon3.unPause();
            weapon4.unPause();
            weapon5.unPause();
            base.unPause();
        }

        public override void reInitialize(Vector2 center)
        {
            // The angry sheet is set before the base reset, and the weapons are restored
            // afterwards, undoing the pink tint and texture that beginHappyState gives a friend.
            SetTextureSpriteSheet("angrybatzombie", 4, 5, 0);

            base.reInitialize(center);
            spit.setTextureTint(Color.White);
            weapon2.setTextureTint(Color.White);
            weapon3.setTextureTint(Color.White);
            weapon4.setTextureTint(Color.White);
            weapon5.setTextureTint(Color.White);

            spit.setTexture("purplezombiespit");
            weapon2.setTexture("purplezombiespit");
            weapon3.setTexture("purplezombiespit");
            weapon4.setTexture("purplezombiespit");
            weapon5.setTexture("purplezombiespit");
        }
    }
}
