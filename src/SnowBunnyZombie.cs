/*
 * Zombie that waits paused above the screen near a side edge, falling until it crosses y 60. It
 * then turns angry and spits at its target hero, facing 270 or 90 depending on its side.
 * beginHappyState may drop a random pickup and sends it rising off screen with its shield, hit
 * circle and HP graphic. reInitialize returns it above the screen, paused. In the friend state it
 * hunts other zombies until a timer runs out.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    class SnowBunnyZombie : Zombie
    {


        public SnowBunnyZombie(Vector2 center, DropSet drops, bool twoPlayers) : 
            base(center, 8, 8, XNACS1Base.RandomInt(100, 130), .15f * XNACS1Base.RandomFloat(.0f,.5f),
            XNACS1Base.RandomFloat(1, 2), XNACS1Base.RandomInt(30, 50), drops, twoPlayers)
        {
            Texture = "snowbunnyangry";
            SetTextureSpriteSheet("snowbunnyangry", 4, 3, 0);
            SetTextureSpriteAnimationFrames(0, 0, 0, 2, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;
            RotateAngle = (CenterX > 10 ? 270 : 90);
            currState = State.Paused;
            spit.multiplySize(.5f);
            spit.setTexture("pinkzombiespit");
        }



        /// <summary>
        /// This override only applies contact damage through the hero's UpdateCollision; it never
        /// steers the bunny toward the hero.
        /// </summary>
        public override void trackHero(ref Hero Lilly)
        {
            if(hitCircle.Collided(Lilly))
                    Lilly.UpdateCollision(this);
        }

        protected override void beginHappyState()
        {
            // Outcomes by roll: 19–21 heart bomb, 17–18 shield, 15–16 HP boost, 13–14 double shot,
            // 11–12 resurrect (two-player games only), 2–4 weapon power-up, and anything else
            // gives no drop.
            int ranNum = XNACS1Base.RandomInt(1, 40);
            if (ranNum == 19 || ranNum == 20 || ranNum == 21)
            {

                dropObject(new HeartBombDrop(Center));
            }
            else if (ranNum == 18 || ranNum == 17)
            {
                dropObject(new ShieldDrop(Center));
            }
            else if (ranNum == 16 || ranNum == 15)
            {
                dropObject(new HPBoostDrop(Center));
            }
            else if (ranNum > 1 && ranNum < 5)
            {
                dropObject(new WeaponPowerUpDrop(Center));
            }
            else if (ranNum == 14 || ranNum == 13)
            {
                dropObject(new doubleShotPower(Center));
            }
            else if (ranNum == 12 || ranNum == 11)
            {
                if (twoPlayers)
                    dropObject(new Resurrect(Center));
            }
           
            currState = State.Happy;
            VelocityY = .25f;
            RotateAngle = 180;
            VelocityX = 0;
            // The shield, hit circle and HP graphic get the same upward velocity and travel flags,
            // so they leave together with the body.
            dmgShield.setVelocity(Velocity);
            hitCircle.Velocity = Velocity;
            hitCircle.ShouldTravel = true;
            HPgfx.setLeavingVelocity();
            ShouldTravel = true;
            HPgfx.ShouldTravel = true;
            
            SetTextureSpriteSheet("snowbunnyhappy", 4, 3, 0);
        }

        public override void reInitialize(Vector2 center)
        {

            float oldX = CenterX;
            float oldY = CenterY;

            // A bunny with x strictly between 5 and 95 is moved to 5 or 95 by a random roll; one
            // already at or beyond those values stays where it is.
            if (CenterX > 5 && CenterX < 95)
            {
                int randDir = XNACS1Base.RandomInt(1, 3);
                CenterX = randDir == 1 ? 5 : 95;
            }
            currState = State.Paused;
            dmgShield.setVelocity(new Vector2(0, -.2f));
            // The new y of 58 to 150 can land just below 60; in that case the next targeted Update
            // turns it angry at once.
            Center = new Vector2(CenterX, XNACS1Base.RandomFloat(58, 150));
            // The shield is shifted by the same deltas as the body, computed from the position
            // saved before the move.
            dmgShield.AdjustX(CenterX - oldX);
            dmgShield.AdjustY(CenterY - oldY);
            VelocityY = -.2f;
            reduceHP(-maxAngryLevel);
            SetTextureSpriteSheet("snowbunnyangry", 4, 3, 0);
            RotateAngle = (CenterX > 10 ? 270 : 90);
            currState = State.Paused;
            dmgShield.setToCenter(Center);
            HPgfx.setCenter(this);
            
            
        }

        /// <summary>
        /// Spit moves and hits the passed hero on every call, but the state machine runs only when
        /// that hero is the target chosen by UpdateTarget.
        /// </summary>
        public override void Update(ref Hero lilly, HeroSet heros, ZombieSet zombies, Boss boss)
        {
            UpdateTarget(heros);
            spit.CheckHeroCollision(lilly);
            spit.Update();
            if (lilly == currTarget)
            {
                switch (currState)
                {
                    case State.Angry:
                        spit.CheckHeroCollision(lilly);
                        if (lilly.getShield() != null)
                            spit.CheckShieldCollision(lilly.getShield());
                        trackHero(ref lilly);
                        shoot();
                        if (!isOnScreen())
                        {

                            currState = State.Done;
                        }
                        break;
                    case State.Happy:
                        spit.CheckHeroCollision(lilly);
                        if (lilly.getShield() != null)
                            spit.CheckShieldCollision(lilly.getShield());
                        checkOnScreenStatus();
                        break;
                    case State.Paused:
                        VelocityY = -.2f;
                        ShouldTravel = true;
                        // Keeps falling at VelocityY −0.2 until below 60, then resets its tint to
                        // white and turns angry.
                        if (CenterY < 60)
                        {
                            TextureTintColor = Color.White;
                            currState = State.Angry;
                        }

                        break;
                    case State.Friend:
                        if (zombieHelperTimer == 0)
                        {
                            beginHappyState();
                            currState = State.Happy;
                        }
                        else
                        {
                            zombieHelperTimer--;
                            AcquireZombieTarget(zombies, boss);
                            // Above y 54 it is marked lost. Nothing here clears lost, so from then
                            // on a found zombie target is no longer chased, and correctPosition
                            // runs instead.
                            if (Center.Y > 54)
                            {
                                lost = true;
                                correctPosition(ref lilly);
                            }
                            else if (currZombieTarget == null)
                                trackHeroFriend(ref lilly);
                            else if (!lost)
                            {
                                trackZombie(currZombieTarget);
                                shoot();
                            }
                            else if (lost)
                                correctPosition(ref lilly);
                            // Spit is checked against the boss only when the boss is the target,
                            // but against the zombie set on every call.
                            if (currZombieTarget == boss && boss != null)
                                spit.CheckZombietoZombieCollision(boss);
                            spit.CheckZombietoZombieCollision(zombies, this);
                        }
                        break;
                }
                HPgfx.setCenter(this);

            }
        }

    }
}
