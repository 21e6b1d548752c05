/*
 * Models a zombie enemy as a state machine: it enters Paused, sliding down until it is on screen,
 * then turns Angry, chasing its target hero and spitting at it. When its anger, which serves as
 * its hit points, reaches zero, it either turns Friend on a rare roll or goes Happy, possibly
 * dropping an item, and floats off the top until it is Done. A Friend zombie hunts other angry
 * zombies or a boss for a limited number of updates, then goes Happy too. A hit circle, a damage
 * shield and an HP bar travel with the body and are moved by hand wherever the body is. Update is
 * called once for each hero, but it runs the full state logic only for the current target.
 */
using System;

using System.Linq;
using Microsoft.Xna.Framework;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;


namespace TordaNor
{
    # region Zombie

    public class Zombie : XNACS1Rectangle
    {
        public enum State
        {
            Happy,
            Angry,
            Done,
            Friend,
            Paused
        }

        /// <summary>
        /// Serves as hit points; reduceHP keeps it between 0 and maxAngryLevel.
        /// </summary>
        protected int angryLevel;
        protected float speed = (0.005f);
        protected long currTime;
        protected hpBar HPgfx;
        /// <summary>
        /// Minimum gap between shots in milliseconds, compared against Environment.TickCount in
        /// shoot.
        /// </summary>
        protected float attkRate;
        protected long lastShootTime;
        protected float damage;
        protected WeaponSet spit;
        protected XNACS1Circle hitCircle;
        protected DropSet dropPtr;
        protected int maxHP;
        protected DamageShield dmgShield;
        protected Hero currTarget;
        protected Zombie currZombieTarget;
        /// <summary>
        /// Aggro is added from outside and compared in UpdateTarget; a hero's value is reset to
        /// zero when that hero dies.
        /// </summary>
        protected int Player1Agro;
        protected int Player2Agro;
        protected bool m_shieldUp;
        /// <summary>
        /// Counts down once per targeted update while the zombie is Friend; it starts at 600 but is
        /// set to 1000 each time the Friend state begins.
        /// </summary>
        protected int zombieHelperTimer = 600;
        protected int defaultZombieHelpTimer = 1000;
        /// <summary>
        /// White at alpha 100 marks a zombie that is still entering; it becomes solid white once it
        /// turns Angry.
        /// </summary>
        protected Color faded;
        protected readonly bool twoPlayers;
        /// <summary>
        /// Set when a Friend zombie strays too far down the screen, and cleared by correctPosition
        /// once it is back in range.
        /// </summary>
        protected bool lost = false;
        protected int maxAngryLevel;
        protected float dmgShieldDmg;
        protected State currState;
        public Zombie(Vector2 center, float width, float height, int hp, float speed, float attkRate, float damage, DropSet dropList, bool twoPlayers)
            : base(center, width, height, "zombie", false)
        {
            this.twoPlayers = twoPlayers;
            VelocityX = 0;
            // The rate argument is multiplied by 1000, so a rate of 1.5 means at least 1500 ms
            // between shots.
            this.attkRate = attkRate * 1000;
            this.angryLevel = hp;

            this.damage = damage;
            this.speed = speed;
            HPgfx = new hpBar(angryLevel, this);
            Texture = "zombie";
            SetTextureSpriteSheet("zombieSheet1", 4, 4, 0);
            // The animation tick is taken from speed, so a speed of 3 gives (int)(3*2) = 6.
            SetTextureSpriteAnimationFrames(0, 0, 3, 2, (int)(speed * 2), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;
            currState = State.Paused;
            hitCircle = new XNACS1Circle(center, 3.5f);
            spit = new WeaponSet(5, "zombiespit", 2, damage,1);
            hitCircle.Visible = false;
            dropPtr = dropList;
            this.maxHP = hp;
            // The shield starts with a downward velocity matching the zombie's entry slide; Update
            // adds the same amount back upward when the zombie turns Angry.
            dmgShield = new DamageShield(Color.Green, Center, 2);
            dmgShield.addVelocity(new Vector2(0, (-.2f)), true);
            faded = Color.White;
            faded.A = 100;
            TextureTintColor = faded;
            maxAngryLevel = hp;
            dmgShieldDmg = 1;



        }
        /// <summary>
        /// Unlike the first constructor, this one has no drop set, so dropObject does nothing, and
        /// twoPlayers stays false. It creates an HP bar only when asked to, and that bar is placed
        /// at the center instead of being attached to the zombie.
        /// </summary>
        public Zombie(Vector2 center, float width, float height, int hp, float speed, float attkRate, float damage, bool HpBar)
          : base(center, width, height, "zombie", false)
        {
            this.attkRate = attkRate * 1000;
            this.angryLevel = hp;
            this.maxHP = hp;

            this.damage = damage;
            this.speed = speed;
            if (HpBar)
                HPgfx = new hpBar(angryLevel, Center);
            Texture = "zombie";
            SetTextureSpriteSheet("zombieSheet1", 4, 4, 0);
            SetTextureSpriteAnimationFrames(0, 0, 3, 2, (int)(speed * 2), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;
            currState = State.Paused;
            hitCircle = new XNACS1Circle(center, 3.5f);
            spit = new WeaponSet(20, "zombiespit", 2, damage, 1);
            hitCircle.Visible = false;
            this.maxHP = hp;
            dmgShield = new DamageShield(Color.Green, Center, 2);
            dmgShield.addVelocity(new Vector2(0, (-.2f)), true);
            faded = Color.White;
            faded.A = 100;
            TextureTintColor = faded;
            maxAngryLevel = hp;
            dmgShieldDmg = 1;

        }
        public State getState()
        {
            return currState;
        }

        public void increasePlayer1Agro(int num)
        {
            Player1Agro += num;
        }

        public void increasePlayer2Agro(int num)
        {
            Player2Agro += num;
        }

        public bool hasShield()
        {
            return m_shieldUp;
        }

        public XNACS1Circle getHitCircle()
        {
            return hitCircle;
        }
        public virtual void Pause()
        {
            pauseAnimation();

            ShouldTravel = false;
            HPgfx.setTravel(false);
            dmgShield.Pause();
            spit.Pause();





        }
        /// <summary>
        /// Travel resumes only outside Paused; a Paused zombie turns travel back on itself in
        /// Update.
        /// </summary>
        public virtual void unPause()
        {
            startAnimation();
            if (currState != State.Paused)
            {
                ShouldTravel = true;
            }
            dmgShield.unPause();
            spit.unPause();
        }
        public void pauseAnimation()
        {
            UseSpriteSheetAnimation = false;
        }
        public void startAnimation()
        {
            UseSpriteSheetAnimation = true;
        }
        /// <summary>
        /// A negative amount heals. With 10 of 20 left, reduceHP(-15) would reach 25, so it is
        /// clamped to 20; reduceHP(12) would reach -2, so it is clamped to 0, which starts the
        /// Happy path unless the zombie is a Friend. The bar receives the negated amount.
        /// </summary>
        public void reduceHP(int hp)
        {
            if (angryLevel - hp > maxAngryLevel)
            {
                angryLevel = maxAngryLevel;
            }
            else if (angryLevel - hp < 0)
            {
                angryLevel = 0;
            }
            else
            {
                angryLevel -= hp;
            }

            if (angryLevel <= 0 && currState != State.Friend)
            {
                beginHappyState();
            }
            HPgfx.reduceHP(-hp);
        }
        public int getHP()
        {
            return angryLevel;
        }
        public bool collideHitCircle(Hero Lilly)
        {
            return Lilly.Collided(hitCircle);
        }

        public bool collideHitCircle(Weapon bullet)
        {
            return bullet.Collided(hitCircle);
        }
        public void dropObject(Drop drop)
        {
            if (dropPtr != null)
                dropPtr.add(drop);
        }
        public void multiplySpeed(float num)
        {
            speed *= num;
        }
        protected virtual void beginHappyState()
        {
            // Only a roll of exactly 2 turns the zombie into a friend, and a zombie that is
            // already a Friend never rolls into it again.
            int friendRoll = XNACS1Base.RandomInt(1, 100);
         
           
            
            if (friendRoll == 2 && currState != State.Friend)
            {
                XNACS1Base.PlayACue("LillyOMGBesties");
                currState = State.Friend;
                zombieHelperTimer = defaultZombieHelpTimer;
                // Dividing the millisecond gap makes a friend shoot about 3.3 times as often; 1500
                // ms becomes about 455 ms.
                attkRate = attkRate / 3.3f;
                speed *= 1.2f;

                TextureTintColor = Color.DeepPink;
                HPgfx.RemoveFromAutoDrawSet();
                spit.setTextureTint(Color.DeepPink);
                spit.setTexture("LillyWeapon");
                
            }
            else
            {
                if (currState == State.Friend)
                {
                    // Leaving the Friend state restores the fire rate with the inverse factor but
                    // divides speed by 1.15, not 1.2.
                    speed /= 1.15f;
                    attkRate *= 3.3f;
                    spit.setTextureTint(Color.White);

                }
                // Drop roll: 19–20 heart bomb, 17–18 shield, 15–16 HP boost, 2–4 weapon power-up,
                // 13–14 double shot, 11–12 resurrect (only with two players); any other value
                // drops nothing.
                int num = XNACS1Base.RandomInt(1, 40);

                if (num == 19 || num == 20)
                {
                    dropObject(new HeartBombDrop(Center));

                }
                else if (num == 18 || num == 17)
                {
                    dropObject(new ShieldDrop(Center));

                }
                else if (num == 16 || num == 15)
                {
                    dropObject(new HPBoostDrop(Center));
                }
                else if (num > 1 && num < 5)
                {

                    dropObject(new WeaponPowerUpDrop(Center));
                }
                else if (num == 14 || num == 13)
                {
                    dropObject(new doubleShotPower(Center));
                }
                else if (num == 12 || num == 11)
                {
                    if (twoPlayers)
                    {
                        dropObject(new Resurrect(Center));
                    }

                }
                currState = State.Happy;
                // A positive Y velocity carries the zombie up and off the screen, flipped 180
                // degrees. The shield, hit circle and bar are given matching motion so they leave
                // with it.
                VelocityY = (.25f);
                
                RotateAngle = 180;
                VelocityX = 0;
                dmgShield.setVelocity(Velocity);
                hitCircle.Velocity = Velocity;
                hitCircle.ShouldTravel = true;
                HPgfx.setLeavingVelocity();
                ShouldTravel = true;
                HPgfx.ShouldTravel = true;

            }
        }
        public virtual void explode(Hero aHero)
        {

        }
        /// <summary>
        /// Scales maximum HP from the current anger, so calling it twice compounds. With anger 20,
        /// case 0 gives a maximum of 17, case 3 gives 34 and case 4 gives 40. Case 6 always gives
        /// 5, because 20 - (20 - 5) = 5. Each case also refills anger to the new maximum, and
        /// values outside 0 to 6 change nothing.
        /// </summary>
        public virtual void setDifficulty(int num)
        {
         
            switch (num)
            {
                
                case 0:
                    HPgfx.increaseMaxHP((int)(-angryLevel * .15f));
                    maxAngryLevel = (int)(angryLevel - angryLevel * .15f);
                    multiplySpeed(.3f);
                    angryLevel = maxAngryLevel;
                    break;
                case 1:
                    HPgfx.increaseMaxHP((int)(angryLevel * .1f));
                    maxAngryLevel = (int)(angryLevel + angryLevel * .1f);
                    multiplySpeed(.50f);
                    angryLevel = maxAngryLevel;
                    break;
                case 2:
                    HPgfx.increaseMaxHP((int)(angryLevel *  .35f));
                    maxAngryLevel = (int)(angryLevel + angryLevel * .35f);
                    multiplySpeed(.65f);
                    spit.multiplyDamage(1.2f);
                    angryLevel = maxAngryLevel;
                    break;
                case 3:
                    HPgfx.increaseMaxHP((int)(angryLevel * .7f));
                    maxAngryLevel = (int)(angryLevel + angryLevel * .7f);
                    multiplySpeed(.85f);
                    spit.multiplyDamage(1.5f);

                    angryLevel = maxAngryLevel;
                    break;
                case 4:
                    HPgfx.increaseMaxHP((int)(angryLevel * 1f));
                    maxAngryLevel = (int)(angryLevel + angryLevel * 1f);
                    spit.multiplyDamage(1.5f);
                    multiplySpeed(1.5f);
                    angryLevel = maxAngryLevel;
                    break;
                case 5:
                    HPgfx.increaseMaxHP((int)(angryLevel * 1.5f));
                    maxAngryLevel = (int)(angryLevel + angryLevel * 1.5f);
                    spit.multiplyDamage(1.75f);
                    multiplySpeed(1.2f);
                    angryLevel = maxAngryLevel;
                    break;
                case 6:
                    HPgfx.increaseMaxHP(-(angryLevel - 5));
                    maxAngryLevel = angryLevel - (angryLevel - 5);
                    angryLevel = maxAngryLevel;
                    break;
            }
        }
        public void setHPBarFront()
        {
            HPgfx.TopOfAutoDrawSet();
        }
        public void AcquireTarget(HeroSet heros)
        {
            // A roll of 1 prefers the first hero and a roll of 2 prefers the last, each falling
            // back to the other hero if its choice is dead. Any other roll, or two dead heroes,
            // leaves the target unchanged.
            int num = XNACS1Base.RandomInt(1, 3);

            if (num == 1 && heros.First().getState() != Hero.State.dead)
            {
                currTarget = heros.First();
                return;
            }
            else if (num == 1 && heros.Last().getState() != Hero.State.dead)
            {
                currTarget = heros.Last();
                return;
            }
            else if (num == 2 && heros.Last().getState() != Hero.State.dead)
            {
                currTarget = heros.Last();
                return;
            }
            else if (num == 2 && heros.First().getState() != Hero.State.dead)
            {
                currTarget = heros.First();
                return;
            }



        }

        public void AcquireZombieTarget(ZombieSet zombies, Boss boss)
        {
            int retryTracker = 50;
            bool found = true;


            // A boss always takes priority over ordinary zombies.
            if (boss != null)
            {
                currZombieTarget = boss;
                return;
            }
            if (currZombieTarget == null)
            {
                int x = XNACS1Base.RandomInt(0, zombies.Length());
                currZombieTarget = zombies.getZombie(x);
            }
            // A target that is no longer Angry is replaced by drawing random indices, up to 50
            // tries, until an Angry zombie turns up. If none is found, the target is set to null
            // and the Friend state falls back to following the hero.
            if (currZombieTarget.getState() != State.Angry)
            {

                int num = XNACS1Base.RandomInt(0, zombies.Length());
                while (zombies.getZombie(num).getState() != State.Angry)
                {
                    num = XNACS1Base.RandomInt(0, zombies.Length());
                    retryTracker--;
                    if (retryTracker == 0)
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                {

                    currZombieTarget = zombies.getZombie(num);
                }
                else
                {
                    currZombieTarget = null;
                }

            }


        }
        /// <summary>
        /// Clears the dead player's aggro and picks a new target; after that, the player with more
        /// aggro is chased, player two on a tie.
        /// </summary>
        public void UpdateTarget(HeroSet heros)
        {
            // Expects currTarget to be set already, since it is read here without a null check.
            // With both aggro values at zero, the current target is kept.
            if (currTarget.getState() == Hero.State.dead)
            {
                if (currTarget.getController().getIndex() == PlayerIndex.One)
                {
                    Player1Agro = 0;

                }
                else
                {
                    Player2Agro = 0;
                }
                AcquireTarget(heros);
            }
            if (Player1Agro > Player2Agro && Player1Agro != 0)
            {

                currTarget = (heros.First().getState() != Hero.State.dead) ? heros.First() : heros.Last();
                return;

            }
            else if ((Player1Agro != 0) || (Player2Agro != 0))
            {
                currTarget = (heros.Last().getState() != Hero.State.dead) ? heros.Last() : heros.First();
                return;

            }
        }
        public void setHPLabelColor(Color color)
        {
            HPgfx.setHPLabelColor(color);
        }
        public virtual void Update(ref Hero lilly, HeroSet heros, ZombieSet zombies, Boss boss)
        {
            
            UpdateTarget(heros);
           // For every hero other than the target, only spit collisions are checked, so an Angry
           // or Happy zombie's spit can still hit any player.
           if(lilly == currTarget )
            switch (currState)
            {


                case State.Angry:
                    {
                        spit.CheckHeroCollision(lilly);
                        if (lilly.getShield() != null)
                            spit.CheckShieldCollision(lilly.getShield());
                        trackHero(ref lilly);
                        shoot();
                        break;
                    }
                case (State.Happy):

                    {
                        spit.CheckHeroCollision(lilly);
                        if (lilly.getShield() != null)
                            spit.CheckShieldCollision(lilly.getShield());

                        checkOnScreenStatus();

                        break;
                    }
                case (State.Paused):
                    {
                        // Slides down at 0.2 per update until the center is below 58. It then
                        // turns Angry, stops and turns solid white, and the shield's downward
                        // velocity is offset with an equal upward one.
                        VelocityY = -.2f;
                        ShouldTravel = true;
                        if (CenterY < 58)
                        {
                            TextureTintColor = Color.White;


                            currState = State.Angry;
                            this.VelocityY = 0;
                            dmgShield.addVelocity(new Vector2(0, .2f), false);
                            ShouldTravel = false;
                            HPgfx.setTravel(false);
                        }

                        break;
                    }
                case (State.Done):
                    {
                        spit.CheckHeroCollision(lilly);
                        if (lilly.getShield() != null)
                            spit.CheckShieldCollision(lilly.getShield());
                        break;
                    }
                case (State.Friend):
                    {
                        // When the timer runs out, beginHappyState sees the Friend state, so it
                        // restores speed and fire rate and may roll a drop instead of rolling
                        // Friend again.
                        if (zombieHelperTimer == 0)
                        {
                            beginHappyState();
                            currState = State.Happy;
                            break;
                        }
                        else
                        {
                            zombieHelperTimer -= 1;
                        }
                        AcquireZombieTarget(zombies,boss);
                        
                        // Above 54 a friend is marked lost and keeps steering back through
                        // correctPosition until it is within range again, even after dropping back
                        // below 54.
                        if (Center.Y > 54)
                        {
                            lost = true;
                           correctPosition(ref lilly);
                        }
                        else if (currZombieTarget == null)
                        {
                           
                                trackHeroFriend(ref lilly);
                            

                        }
                        else if (!lost)
                        {

                            trackZombie(currZombieTarget);
                            shoot();

                        }

                        else if (lost)
                        {


                            correctPosition(ref lilly);

                        }
                        if (currZombieTarget == boss && boss != null)
                            spit.CheckZombietoZombieCollision(boss);
                        // The friend's spit is checked against other zombies, passing itself so it
                        // is not hit by its own shots.
                        spit.CheckZombietoZombieCollision(zombies, this);
                        break;
                    }


            }
            else if ((currState == State.Angry) || currState == State.Happy)
            {
                spit.CheckHeroCollision(lilly);
                if (lilly.getShield() != null)
                    spit.CheckShieldCollision(lilly.getShield());
            }


            spit.Update();

            dmgShield.Update(Center);
            HPgfx.setCenter(this);

        }
        public void checkOnScreenStatus()
        {
            // Done once the bottom edge rises above 57, meaning the Happy zombie has floated off
            // the top.
            if (MinBound.Y > 57)
            {
                currState = State.Done;
            }
        }
        public float getDmgShieldDmg()
        {
            return dmgShieldDmg;
        }
        /// <summary>
        /// Fires only when more than attkRate milliseconds have passed since the last shot, along
        /// the zombie's current rotation.
        /// </summary>
        public virtual void shoot()
        {
            currTime = Environment.TickCount;
            
           if(currTime>lastShootTime + attkRate)
            {
            
                        spit.Shoot(Center, RotateAngle, 0);
                        lastShootTime = currTime;
                    
               
            }
        }

      

        public int getMaxHp()
        {
            return maxHP;
        }

        public virtual void trackHero(ref Hero Lilly)
        {
            // The offset points from the hero to the zombie, so subtracting its cosine and sine
            // times speed moves the zombie toward the hero by speed each call. Example: zombie at
            // (10,50) and hero at (10,20) give x=0, y=30 and an angle of 90°, so the zombie moves
            // straight down and RotateAngle becomes 90-90 = 0.
            float y = (CenterY - Lilly.CenterY);
            float x = (CenterX - Lilly.CenterX);
            double angle = Math.Atan2(y, x);
            double radian2Degree = angle * 180 / Math.PI;
            float d = (float)Math.Round(radian2Degree) - 90;
            double xV = Math.Cos(angle) * (speed);
            double yV = Math.Sin(angle) * (speed);
            //DONT MOVE IF WITHIN A CERTAIN DISTANCE OF LILLY
            if ((Math.Abs(x) > 5 || Math.Abs(y) > 5))
            {
                CenterX -= (float)xV;
                CenterY -= (float)yV;
                // The shield is moved by the same step by hand, so it stays with the body while
                // the body itself is not traveling.
                dmgShield.AdjustX((-(float)xV));
                dmgShield.AdjustY((-(float)yV));
            }
            hitCircle.Center = Center;
            RotateAngle = d;
            // handle player getting collided with
            if (hitCircle.Collided(Lilly))
            {
                Lilly.UpdateCollision(this);
            }
        }

        public virtual void trackHeroFriend(ref Hero Lilly)
        {
            float y = (CenterY - Lilly.CenterY);
            float x = (CenterX - Lilly.CenterX);
            double angle = Math.Atan2(y, x);
            double radian2Degree = angle * 180 / Math.PI;
            float d = (float)Math.Round(radian2Degree) - 90;
            double xV = Math.Cos(angle) * (speed);
            double yV = Math.Sin(angle) * (speed);
            //DONT MOVE IF WITHIN A CERTAIN DISTANCE OF LILLY
            if ((Math.Abs(x) > 17 || Math.Abs(y) > 17))
            {
                CenterX -= (float)xV;
                CenterY -= (float)yV;
                dmgShield.AdjustX((-(float)xV));
                dmgShield.AdjustY((-(float)yV));
            }
            hitCircle.Center = Center;
            RotateAngle = d;
            // handle player getting collided with
            if (hitCircle.Collided(Lilly))
            {
                Lilly.UpdateCollision(this);
            }
        }
        public virtual void correctPosition(ref Hero Lilly)
        {
            // Steers toward the point (50, 0) and clears lost once it is within 40 units on both
            // axes. From (50,56) it moves straight down until CenterY is 40 or less.
            float y = (CenterY);
            float x = (CenterX - 50);
            double angle = Math.Atan2(y, x);
            double radian2Degree = angle * 180 / Math.PI;
            float d = (float)Math.Round(radian2Degree) - 90;
            double xV = Math.Cos(angle) * (speed);
            double yV = Math.Sin(angle) * (speed);
            if ((Math.Abs(x) > 40 || Math.Abs(y) > 40))
            {
                CenterX -= (float)xV;
                CenterY -= (float)yV;
                dmgShield.AdjustX((-(float)xV));
                dmgShield.AdjustY((-(float)yV));
            }
            else
            {
                lost = false;

            }
            hitCircle.Center = Center;
            RotateAngle = d;
            // handle player getting collided with
            if (hitCircle.Collided(Lilly))
            {
                Lilly.UpdateCollision(this);
            }
        }
        public void destroy()
        {
            dmgShield.Destroy();
        }
        public virtual void trackZombie(Zombie zombie)
        {
            float y = (CenterY - zombie.CenterY);
            float x = (CenterX - zombie.CenterX);
            double angle = Math.Atan2(y, x);
            double radian2Degree = angle * 180 / Math.PI;
            float d = (float)Math.Round(radian2Degree) - 90;
            double xV = Math.Cos(angle) * (speed);
            double yV = Math.Sin(angle) * (speed);
            // Stops 15 units from the target zombie on both axes and, unlike the hero-tracking
            // methods, reports no collision.
            if ((Math.Abs(x) > 15  || Math.Abs(y) > 15 ))
            {
                CenterX -= (float)xV;
                CenterY -= (float)yV;
                dmgShield.AdjustX((-(float)xV));
                dmgShield.AdjustY((-(float)yV));
            }
            hitCircle.Center = Center;
            RotateAngle = d;
            
        }
        public hpBar getHPBar()
        {
            return HPgfx;
        }
        public DamageShield getDmgShield()
        {
            return dmgShield;
        }
        public bool isOnScreen()
        {
            // Counts the zombie as on screen only while its center Y is between -5 and 61, both
            // ends excluded.
            return (CenterY < 61 && CenterY > -5);
        }
        protected override void DrawPrimitive()
        {
            // The bar is drawn before the body.
            HPgfx.Draw();
            base.DrawPrimitive();
        }
        public override void RemoveFromAutoDrawSet()
        {
            base.RemoveFromAutoDrawSet();
            HPgfx.RemoveFromAutoDrawSet();
            dmgShield.Destroy();
        }
        /// <summary>
        /// Prepares the zombie for reuse: it goes back to Paused with its entry slide, has its
        /// anger refilled through reduceHP(-maxAngryLevel), and gets back the spit texture that the
        /// Friend state swaps out.
        /// </summary>
        public virtual void reInitialize(Vector2 center)
        {
            currState = State.Paused;
            dmgShield.setVelocity( new Vector2(0,-.2f));
            this.Center = center;
            HPgfx.setCenter(this);
            VelocityY = -.2f;
            reduceHP(-maxAngryLevel);
            dmgShield.setToCenter(Center);
            spit.setTexture("zombiespit");

        }



    }

    #endregion
}
