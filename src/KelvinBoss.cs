/*
 * A boss with two timed behaviours layered on the base update. shootAtHero fires the two inherited
 * weapons on several tick multiples. A countdown drives a warp cycle: a voice cue at 50 and a fade
 * below 50. After that, while the boss still has anger, it makes one random teleport per frame,
 * and the four extra weapons fire on every third warp. After a random number of warps the
 * countdown restarts and the tint returns to white. The four extra weapons are updated and
 * collision-checked against Lilly here, in Update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

/*  BOSS
 *  
 *  IT SHOOTS LIKE CRAZY BATTTT
 *  
 *  THIS ONE IS NICE
 */

namespace TordaNor
{
    class KelvinBoss : BossOne
    {

        protected WeaponSet weapon2;
        protected WeaponSet weapon3;
        protected WeaponSet weapon4;
        protected WeaponSet weapon5;

        int warpTimer;
        /// <summary>
        /// Warps left in the current cycle: 40 for the first cycle, then refilled at random.
        /// </summary>
        int stopWarp = 40;
        /// <summary>
        /// Counts every warp and is never reset, so the every-third pattern carries over between
        /// cycles.
        /// </summary>
        int spitBlastTimer;

        /// <summary>
        /// Flips each time the countdown hits 50, so the two warning lines alternate.
        /// </summary>
        bool firstWarp = true;

        public KelvinBoss(Vector2 Center) :
            base(Center, 10, 11, 9000, 1, 99999)
        {
            Texture = "kelvinboss";


            SetTextureSpriteSheet("kelvinboss", 4, 3, 0);
            SetTextureSpriteAnimationFrames(0, 0, 0, 2, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            Width = 20;
            Height = 18;

            m_bossWeapSet.multiplyBulletSpeed(1.5f);
            m_bossSecondaryWeap.multiplyBulletSpeed(1.5f);

            m_bossWeapSet.setTexture("sungbook");
            m_bossWeapSet.setTextureTint(Color.Green);
            m_bossWeapSet.setDamage(60);
            m_bossWeapSet.setSlowDown(true, 20);


            m_bossSecondaryWeap.setStun(true, 6);
            m_bossSecondaryWeap.setTextureTint(Color.DarkBlue);

            // First warp countdown, lowered by one on each Update.
            warpTimer = XNACS1Base.RandomInt(150, 350);

            weapon2 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.Black, 1.0f);
            weapon3 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.Black, 1.0f);
            weapon4 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.Black, 1.0f);
            weapon5 = new WeaponSet(20, "purplezombiespit", 1.5f, Color.Black, 1.0f);

        }


        public override void Pause()
        {
            weapon2.Pause();
            weapon3.Pause();
            weapon4.Pause();
            weapon5.Pause();
            base.Pause();
        }
        /// <summary>
        /// Every hit costs a flat 28.
        /// </summary>
        public override void TakeDmg()
        {
            reduceHP(28);
        }

        public override void unPause()
        {
            weapon2.unPause();
            weapon3.unPause();
            weapon4.unPause();
            weapon5.unPause();
            base.unPause();
        }


        public override void Update(ref Hero Lilly, HeroSet heros)
        {
            base.Update(ref Lilly, heros);

            warpTimer--;

            Color newTint = TextureTintColor;

            //fade away.
            if (warpTimer == 50)
            {
                // Reached once per countdown, on the single frame where it equals 50.
                if (firstWarp == true)
                {
                    XNACS1Base.PlayACue("LillyWhatsHappening");
                    firstWarp = false;
                }
                else
                {
                    XNACS1Base.PlayACue("LillyHereItComesAgain");
                    firstWarp = true;
                }
            }
            if (warpTimer < 50)
            {
                // Alpha is a byte lowered by 5 per frame; the ticks from 49 down to 0 are 50
                // frames, taking 250 off.
                newTint.A -= 5;
                TextureTintColor = newTint;
            }

            //warp
            if (warpTimer <= 0 && angryLevel > 0)
            {
                // The countdown keeps falling past zero, so Warp runs every frame until stopWarp
                // reaches 0; the red tint set here each frame also replaces the faded one.
                TextureTintColor = Color.Red;
                Warp();
            }

            weapon2.Update();
            weapon3.Update();
            weapon4.Update();
            weapon5.Update();

            //collisions
            weapon2.CheckHeroCollision(Lilly);
            weapon3.CheckHeroCollision(Lilly);
            weapon4.CheckHeroCollision(Lilly);
            weapon5.CheckHeroCollision(Lilly);
        }

        protected override void shootAtHero(Hero Lilly)
        {
            ticks++;

            // The four checks are independent, so shared multiples fire more than once. Tick 60
            // fires the secondary twice, tick 120 fires the secondary twice and the primary once,
            // and tick 840 fires all four.
            if (ticks % 30 == 0)
            {
                m_bossSecondaryWeap.Shoot(this.Center, this.RotateAngle, 0);
            }
            if (ticks % 40 == 0)
            {
                m_bossWeapSet.Shoot(this.Center, this.RotateAngle, 0);
            }
            if (ticks % 60 == 0)
            {
                m_bossSecondaryWeap.Shoot(this.Center, this.RotateAngle, 0);
            }
            if (ticks % 70 == 0)
            {
                m_bossWeapSet.Shoot(this.Center, this.RotateAngle, 0);
            }
        }

        private void Warp()
        {
            // A fresh position anywhere in 0 to 100 by 0 to 56 on each warp.
            Center = new Vector2(XNACS1Base.RandomFloat(0, 100), XNACS1Base.RandomFloat(0, 56));
            XNACS1Base.PlayACue("warp");
            stopWarp--;

            //shoot at hero like mad
            spitBlastTimer++;
            // With the first cycle's 40 warps, volleys go out at counts 3, 6 and so on up to 39,
            // thirteen in all.
            if (spitBlastTimer % 3 == 0)
            {
                weapon2.Shoot(this.Center, this.RotateAngle, 0);
                weapon3.Shoot(this.Center, this.RotateAngle, 0);
                weapon4.Shoot(this.Center, this.RotateAngle, 0);
                weapon5.Shoot(this.Center, this.RotateAngle, 0);
            }

            //return warp and fade in
            if (stopWarp == 0)
            {
                // The refill happens in the same frame as the last warp, so the next Update starts
                // a new countdown with a white tint.
                warpTimer = XNACS1Base.RandomInt(150, 300);
                stopWarp = XNACS1Base.RandomInt(20, 50);
                TextureTintColor = Color.White;
            }
        }
    }
}
