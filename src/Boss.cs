/*
 * Runs a boss enemy that is updated once for each hero. On every pass it picks or refreshes a
 * target and updates its two weapon sets against the hero passed in. Only on its current target's
 * pass does it step the pace, spin-after-hit and shrink-on-death states and fire on tick timers.
 * setState and TakeDmg are the public ways to enter the hit state and lose hit points, and
 * DeadBoss reports when the death shrink has finished.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace TordaNor
{
    public class Boss : Zombie
    {
        protected const float m_spinRate = 10f;  //amount of degree add to roatation per animate()
        protected const int m_hpRate = 20;
        protected const float m_dieRate = .25f;  // amount taken away from width and height when boss is destroyed

        protected float m_lBound;  // left half of bb
        protected float m_rBound;  // right half of bb ie: lBound + width = rBound
        protected Vector2 m_startPos;
        protected WeaponSet m_bossWeapSet;
        protected WeaponSet m_bossSecondaryWeap;  // shotgun boss can only hit someone once per grouping

        protected int m_curDir;  //current Dirrection
        protected bool m_beenHit;
        private bool isDead;

        public enum BossState
        {
            Pace,  // bouncing back and forth
            Die,
            Hit,  // animation for being hit
            Attack
        }

        /// <summary>
        /// Seeded from Environment.TickCount and then raised by one per shootAtHero call, so fire
        /// timing follows calls, not elapsed milliseconds.
        /// </summary>
        protected long ticks;  // timer for shooting 
        protected BossState m_curState; // tracks boss's current state

        public Boss(Vector2 centerPos, float aWidth, float aHeight, int hitPoints, 
            float aSpeed, float attkRate) : base(centerPos, aWidth, aHeight, hitPoints, aSpeed, attkRate, 35f, false)
        {

            // The boss builds its own health bar here, placed 7 units above its center so that the
            // whole bar stays below the top edge for a boss created 10 below it.
            this.HPgfx = new hpBar(hitPoints, new Vector2(Center.X, Center.Y + 7f), 20f, 5f, "bossHPBar");  // create the gfx here for boss (bc speed)
            this.HPgfx.setTravel(false); // boss health bar doesn't move
            m_curState = BossState.Pace;

            
            m_startPos = centerPos;
            this.ShouldTravel = true;
            isDead = false;
            
            Speed = aSpeed;
            // The boss fights without a damage shield, so the inherited one is destroyed.
            this.dmgShield.Destroy();
            m_bossWeapSet = new WeaponSet(300, "orangezombiespit", 3f, damage, .7f);
            // The secondary set deals damage / 2, the same half that updateWeapons applies on a
            // secondary hit.
            m_bossSecondaryWeap = new WeaponSet(300, "zombiespit", 1.5f, damage / 2, 1f);
            ticks = System.Environment.TickCount;
            TextureTintColor = Color.White;

            m_lBound = 25f;
            m_rBound = 75f;

            this.currState = State.Angry;

        }
        
        /// <summary>
        /// Target bookkeeping runs on every call, but movement, state handling and shooting run
        /// only when Lilly is the current target, so they happen once per round of heroes.
        /// </summary>
        public virtual void Update(ref Hero Lilly, HeroSet heros)
        {
            
            if (currTarget == null)
            {
                 AcquireTarget(heros);
            }
            else
            {
                UpdateTarget(heros);
            }

            if (Lilly == currTarget)
            {
                // A dead target is replaced here, but the rest of this pass still acts on Lilly.
                if (currTarget != null && (currTarget.getState() == Hero.State.dead)) // improvised solution to removing hero as target
                {
                    AcquireTarget(heros);
                }

                // Attack has no case here, so in that state the base boss neither moves nor spins.
                switch (m_curState)
                {
                    case BossState.Pace:
                        ShouldTravel = true;
                        this.Move(ref Lilly);
                        break;
                    case BossState.Hit:
                        ShouldTravel = false;
                        GetHit();
                        break;
                    case BossState.Die:
                        ShouldTravel = false;
                        RemoveBoss();
                        break;
                }

                // Shoots in every state except Die, including while spinning from a hit.
                if (m_curState != BossState.Die || m_curState == BossState.Hit)
                {
                    shootAtHero(Lilly);
                }
                    

            }
            // Runs for every hero passed in, so each hero is checked against the boss projectiles.
            updateWeapons(Lilly);

           
            
        }

        protected virtual void Move(ref Hero lilly)
        {

        }

        // used to hide the particle effect for the final boss when it "dies" so that they don't persist after death
        public virtual void HideParticles()
        {

        }

        // used for pausing the boss effects
        public override void Pause()
        {
            pauseAnimation();
            this.ShouldTravel = false;
            this.m_bossSecondaryWeap.Pause();
            m_bossWeapSet.Pause();
        }

        // used for unpausing the boss effects
        public override void unPause()
        {
            base.startAnimation();
            this.ShouldTravel = true;
            this.m_bossSecondaryWeap.unPause();
            m_bossWeapSet.unPause();
        }

        public void setState(BossState state)
        {
            m_curState = state;
        }

        /// <summary>
        /// Leaves the fight by moving with VelocityY 1 and no sideways motion, turned to 180
        /// degrees. The hit circle and health bar get matching travel so they go with it.
        /// </summary>
        protected override void beginHappyState()
        {
            this.currState = State.Happy;
            this.VelocityY = 1f;
            this.RotateAngle = 180f;
            this.VelocityX = 0f;
            this.hitCircle.Velocity = this.Velocity;
            this.hitCircle.ShouldTravel = true;
            this.HPgfx.setLeavingVelocity();
            ShouldTravel = true;
            this.HPgfx.ShouldTravel = true;
            

        }

        /// <summary>
        /// At most one hit is applied per pass. A secondary hit deals damage / 2 and cancels the
        /// primary's full damage, so with damage 20 and both hitting, Lilly loses 10.
        /// </summary>
        protected void updateWeapons(Hero Lilly)
        {
            m_bossWeapSet.Update();
            m_bossWeapSet.CheckShieldCollision(Lilly.getShield());
            bool dmgCheck = m_bossWeapSet.CheckHeroCollision(Lilly);

            m_bossSecondaryWeap.CheckShieldCollision(Lilly.getShield());
            m_bossSecondaryWeap.Update();
            if (m_bossSecondaryWeap.CheckHeroCollision(Lilly))
            {
                Lilly.reduceHP(damage / 2);
            }
            else if (dmgCheck)
            {
                Lilly.reduceHP(damage);
            }
        }

        /// <summary>
        /// Secondary shots fall on multiples of 40 and 50, and primary shots on multiples of 60 and
        /// 70. At ticks = 200, both 40 and 50 divide it but 60 and 70 don't, so the secondary set
        /// fires twice that pass.
        /// </summary>
        protected virtual void shootAtHero(Hero Lilly)
        {
            ticks++;
            if (ticks % 40 == 0)
            {
                m_bossSecondaryWeap.Shoot(Center, RotateAngle, 0);
            }
            
            if (ticks % 60 == 0)
            {
                this.m_bossWeapSet.Shoot(Center, RotateAngle, 0);
            }
            if (ticks % 50 == 0)
            {
                m_bossSecondaryWeap.Shoot(Center, RotateAngle, 0);
            }

            if (ticks % 70 == 0)
            {
                this.m_bossWeapSet.Shoot(Center, RotateAngle, 0);
            }
        }
        
        /// <summary>
        /// Atan2 of boss minus hero gives the hero-to-boss direction, and subtracting 90 turns it
        /// into a rotation. A hero straight below (dx 0, dy positive) gives 90 degrees and so an
        /// angle of 0.
        /// </summary>
        public override void trackHero(ref Hero Lilly)
        {
            float dy = this.CenterY - Lilly.CenterY;
            float dx = this.CenterX - Lilly.CenterX;
            double angle = Math.Atan2(dy, dx);
            double angleDgr = (angle * 180 / Math.PI);
            float angleAdjusted = (float)(Math.Round(angleDgr) - 90);
            this.RotateAngle = angleAdjusted;
        }

        /// <summary>
        /// Spins on every pass in the hit state, and Spin later clears m_beenHit and returns to
        /// Pace. If hit points are gone it switches to Die instead.
        /// </summary>
        protected virtual void GetHit()
        {
            if (getHP() > 0 && !m_beenHit)
            {
                m_beenHit = true;
            }
            else if (getHP() <= 0)
            {
                m_curState = BossState.Die;
            }
            Spin();
        }

        public virtual void TakeDmg()
        {
            reduceHP(50);
        }

        /// <summary>
        /// From an angle of 0, 36 passes of 10 degrees reach 360. The next pass resets the angle,
        /// returns to Pace and clears m_beenHit.
        /// </summary>
        protected virtual void Spin()
        {
            if (RotateAngle == 0 || RotateAngle < 360)
            {
                this.RotateAngle += m_spinRate;
            }
            else   // RotateAngle >= 360
            {
                RotateAngle = 0;
                m_curState = BossState.Pace;
                m_beenHit = false;
            }
        }

        /// <summary>
        /// Shrinks 0.25 per pass while the width is positive. A 20-wide boss takes 80 passes before
        /// it leaves the draw set and DeadBoss turns true.
        /// </summary>
        protected virtual void RemoveBoss()
        {
            if (Width > 0)
            {
                this.Width -= m_dieRate;
                this.Height -= m_dieRate;
            }
            else
            {
                RemoveFromAutoDrawSet();
                isDead = true;
            }

        }

        public bool DeadBoss()
        {
            return isDead;
        }
    }
}
