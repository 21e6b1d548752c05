/*
 * Runs the third boss, which roams in a drifting pattern broken by timed charges at a snapshot of
 * its target's position, and answers each hit by growing and slowing. Its Update clears a dead
 * target's aggro and reacquires, then runs the state switch and, only on the target's pass, the
 * shooting. The eight snowball sets and the inherited weapons update on every pass. After fifteen
 * growth steps the next hit fires ExplodeSnow's ring of shots, and the boss shrinks back to the
 * size captured at construction before a new growth series may begin.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace TordaNor
{
    public class BossThree : Boss
    {
        /// <summary>
        /// Move rate restored when an enrage series ends.
        /// </summary>
        private readonly float m_permMoveRate = .5f;
        /// <summary>
        /// Vertical step of normal movement. Its sign flips at the top and bottom edges, and each
        /// enrage step divides it by m_slowRate.
        /// </summary>
        private float m_moveRate = .5f;
        /// <summary>
        /// m_enrageFinished lets the shrink-back run. m_startNewEnrage turns true only once width
        /// and height are back at their permanent values, which gates the next series.
        /// </summary>
        private bool m_enrageFinished = true;
        private bool m_startNewEnrage = true;
        private float m_curDirection = 1f;
        private const string m_bossTexture = "boss3angry";
        private float m_rageRate = 1.05f;
        private float m_slowRate = 1.2f;
        private WeaponSet explode1, explode2, explode3, explode4, explode5, explode6, explode7, explode8;
        private Vector2 m_chargePoint;
        private bool m_chargeStarted = false;
        /// <summary>
        /// Frames of normal movement left before the next charge. It starts at 100 and is refilled
        /// from RandomInt(100, 200).
        /// </summary>
        private float m_chargeTimer = 100f;
        /// <summary>
        /// Frames left in the running charge, or 0 when none. Contact damage only lands while it is
        /// positive.
        /// </summary>
        private float m_chargeAttkTimer = 0f;
        private int m_enrageCount = 0;
        /// <summary>
        /// Size right after the base constructor, the target of the shrink-back.
        /// </summary>
        private readonly float m_permWidth;
        private readonly float m_permHeight;

        public BossThree(Vector2 centerPos, float aWidth, float aHeight, int hitPoints, float aSpeed, float attkRate)
            : base(centerPos, aWidth, aHeight, hitPoints, aSpeed, attkRate)
        {
            ShouldTravel = false; // as with boss two, don't let the bos travel on its own
            SetTextureSpriteSheet(m_bossTexture, 4, 3);
            SetTextureSpriteAnimationFrames(0, 0, 0, 2, 3, SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;

            m_bossSecondaryWeap.setTexture("bluezombiespit");
            m_bossWeapSet.setTexture("purplezombiespit");
            // Secondary shots are set to stun, with 10 passed as the amount.
            m_bossSecondaryWeap.setStun(true, 10);
            m_bossSecondaryWeap.multiplyBulletSpeed(1.5f);
            m_bossWeapSet.multiplyBulletSpeed(1.5f);
            // trackPoint steps by speed, so a charge at eight times speed moves 8 units per pass.
            this.speed = 1f;

            explode1 = new WeaponSet(10, "snowball", 3f, Color.White, 1f);
            explode2 = new WeaponSet(10, "snowball", 2f, Color.White, 1f);
            explode3 = new WeaponSet(10, "snowball", 3f, Color.White, 1f);
            explode4 = new WeaponSet(10, "snowball", 2f, Color.White, 1f);
            explode5 = new WeaponSet(10, "snowball", 3f, Color.White, 1f);
            explode6 = new WeaponSet(10, "snowball", 2f, Color.White, 1f);
            explode7 = new WeaponSet(10, "snowball", 3f, Color.White, 1f);
            explode8 = new WeaponSet(10, "snowball", 2f, Color.White, 1f);
            m_permWidth = Width;
            m_permHeight = Height;
            
        }
        public override void Update(ref Hero Lilly, HeroSet heros)
        {

            UpdateTarget(heros);
            // The dead hero's aggro is zeroed before a new target is picked.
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

            switch (m_curState)
            {
                case BossState.Pace:
                case BossState.Attack:
                    Move(ref currTarget);
                    // Enters Attack once the boss is at least a quarter of the world wide and sits
                    // above the middle but more than 10 below the top. Pace and Attack move the
                    // same way.
                    if (Width >= XNACS1Rectangle.World.WorldDimension.X / 4 && CenterY < XNACS1Rectangle.World.WorldMax.Y - 10 && CenterY > XNACS1Rectangle.World.WorldDimension.Y / 2)
                    {
                        m_curState = BossState.Attack;
                    }
                    // After a series, each pass removes 0.4 width and 0.5 height until the
                    // permanent size is reached. Only then may a hit start new growth.
                    if (m_enrageFinished)
                    {
                        if (Width > m_permWidth)
                        {
                            Width -= .4f;
                        }
                        if (Height > m_permHeight)
                        {
                            Height -= .5f;
                        }
                            if (Height <= m_permHeight && Width <= m_permWidth)
                            {
                                m_startNewEnrage = true;
                            }
                                else
                            {
                                m_startNewEnrage = false;
                            }
                    }
                    break;
                // Enrage sets Pace, and GetHit here only changes the state to Die, so a hit lasts
                // a single pass with no spin.
                case BossState.Hit:
                    Enrage();
                    GetHit();
                    break;
                case BossState.Die:
                    RemoveBoss();
                    break;
            }

            // Update runs once per hero, so only the target's update shoots.
            if ((m_curState != BossState.Die || m_curState == BossState.Hit) && Lilly == currTarget)
            {
                shootAtHero(currTarget);
            }


            // Snowball sets are stepped and checked against each hero on every pass, not only on
            // the target's.
            explode1.Update();
            explode2.Update();
            explode3.Update();
            explode4.Update();
            explode5.Update();
            explode6.Update();
            explode7.Update();
            explode8.Update();
            explode1.CheckHeroCollision(Lilly);
            explode2.CheckHeroCollision(Lilly);
            explode3.CheckHeroCollision(Lilly);
            explode4.CheckHeroCollision(Lilly);
            explode5.CheckHeroCollision(Lilly);
            explode6.CheckHeroCollision(Lilly);
            explode7.CheckHeroCollision(Lilly);
            explode8.CheckHeroCollision(Lilly);

            //Weapons
            updateWeapons(Lilly);

        }

        /// <summary>
        /// Same timer scheme as the base, with secondary shots on multiples of 55 and 60 and
        /// primary on 45 and 75. At ticks = 180, 45 and 60 divide it but 55 and 75 don't, so one
        /// shot of each kind goes out.
        /// </summary>
        protected override void shootAtHero(Hero Lilly)
        {
            ticks++;
            if (ticks % 55 == 0)
            {
                m_bossSecondaryWeap.Shoot(Center, RotateAngle, 0);
            }

            if (ticks % 45 == 0)
            {
                this.m_bossWeapSet.Shoot(Center, RotateAngle, 0);
            }
            if (ticks % 60 == 0)
            {
                m_bossSecondaryWeap.Shoot(Center, RotateAngle, 0);
            }

            if (ticks % 75 == 0)
            {
                this.m_bossWeapSet.Shoot(Center, RotateAngle, 0);
            }
        }

        public override void TakeDmg()
        {
            reduceHP(30);
        }

        /// <summary>
        /// Unlike the base version, this does not call Spin.
        /// </summary>
        protected override void GetHit()
        {
            if (getHP() > 0 && !m_beenHit)
            {
                m_beenHit = true;
                
            }
            else if (getHP() <= 0)
            {
                m_curState = BossState.Die;
            }
        }

        /// <summary>
        /// Steps speed units along the line to point. dx and dy are boss minus point, so
        /// subtracting the cosine and sine of their angle moves toward it. For example, a boss at
        /// (10, 0), a point at the origin and speed 1 give angle 0 and a new CenterX of 9. The
        /// damage shield moves by the same amount and the hit circle is recentred.
        /// </summary>
        public virtual void trackPoint(Vector2 point)
        {
            float dy = this.CenterY - point.Y;
            float dx = this.CenterX - point.X;
            double angle = Math.Atan2(dy, dx);
            double angleDgr = (angle * 180 / Math.PI);
            float angleAdjusted = (float)(Math.Round(angleDgr) - 90);
            double distX = Math.Cos(angle) * speed;
            double distY = Math.Sin(angle) * speed;

            if (Math.Abs(dx) > 0 || Math.Abs(dy) > 0)
            {
                this.CenterX -= (float)distX;
                this.CenterY -= (float)distY;
                this.dmgShield.AdjustX((float)-distX);
                this.dmgShield.AdjustY((float)-distY);
            }
            hitCircle.Center = Center;
            this.RotateAngle = angleAdjusted;

        }

        /// <summary>
        /// Contact damage is checked first on every pass. Then the boss either roams normally or,
        /// once m_chargeTimer drops below zero, charges.
        /// </summary>
        protected override void Move(ref Hero lilly)
        {
            //Does direction switching
            if (XNACS1Base.RandomInt(0, 100) < 20)
            {
                m_curDirection = -m_curDirection;
            }
            

            //If close enough, hurt hero.
            if ((Math.Abs(CenterX - lilly.CenterX) < 4f) && (Math.Abs(CenterY - lilly.CenterY) < 4f) && m_chargeAttkTimer > 0 && !lilly.hasShield())
            {
                lilly.reduceHP(100);
                lilly.addStunTimer(40);
                lilly.addKnockBackTimer(50, this);

                if (lilly.getController().getIndex() == PlayerIndex.One)
                {
                    Player1Agro = 0;
                }
                else
                {
                    Player2Agro = 0;
                }
            }
            // Charge attack: count down while moving like normal.
            // Once the countdown hits zero, copy the position of the player, then increase speed + play a sound
            // keep moving toward that position till it is reached or the charge runs out, then put back to normal speed
            // restart the countdown with a random value
            m_chargeTimer--;

            if (m_chargeTimer < 0)
            {
                // The charge locks the hero's position once, when no charge is running.
                if (m_chargeAttkTimer == 0 && !m_chargeStarted)
                {
                    m_chargeStarted = true;
                    m_chargeAttkTimer = XNACS1Base.RandomInt(100, 200);
                    m_chargePoint = lilly.Center;
                    // Multiplied by 8 here and divided by 8 when the charge ends, so these two
                    // steps must stay paired.
                    speed *= 8.0f;

                    XNACS1Base.PlayACue("charge");
                }
                
                trackPoint(m_chargePoint);

                // count down till you've reached the player

                m_chargeAttkTimer--;

                // Ends when the boss is within 3 units of the snapshot on both axes or the charge
                // budget runs out. This refills the countdown and restores speed.
                if ((Math.Abs(Center.X - m_chargePoint.X) < 3f && Math.Abs(Center.Y - m_chargePoint.Y) < 3f) || (m_chargeAttkTimer == 0 && m_chargeStarted))
                {
                    m_chargeTimer = XNACS1Base.RandomInt(100, 200);
                    m_chargeStarted = false;
                    m_chargeAttkTimer = 0;
                    speed /= 8.0f;
                }
            }
            // Moves like normal
            else
            {
                // Faces the hero while drifting. CenterY falls by m_moveRate, so a positive rate
                // moves downward.
                this.trackHero(ref lilly);
                CenterY -= m_moveRate;
                CenterX += .3f * m_curDirection;

                // Bounces off Y 0 and 57 and X 0 and 100 by flipping the rate or direction and
                // pulling the centre back inside. For example, CenterY 57.3 becomes 56.
                if ((CenterY > 57) || (CenterY < 0))
                {


                    m_moveRate = -m_moveRate;
                    if (CenterY > 57)
                    {
                        CenterY = 56f;
                    }
                    else if (CenterY < 0)
                    {
                        CenterY = 1;
                    }
                }

                if (CenterX > 100 || CenterX < 0)
                {
                    m_curDirection = -m_curDirection;

                    if (CenterX > 100)
                        CenterX = 98f;
                    else if (CenterX < 0)
                        CenterX = 1f;
                }
            }
        }

        /// <summary>
        /// Eight shots 45 degrees apart around RotateAngle cover a full circle.
        /// </summary>
        public void ExplodeSnow()
        {
            explode1.Shoot(Center, this.RotateAngle, 4);
            explode2.Shoot(Center, this.RotateAngle + 45, 4);
            explode3.Shoot(Center, this.RotateAngle + 90, 4);
            explode4.Shoot(Center, this.RotateAngle + 135, 4);
            explode5.Shoot(Center, this.RotateAngle + 180, 4);
            explode6.Shoot(Center, this.RotateAngle + 225, 4);
            explode7.Shoot(Center, this.RotateAngle + 270, 4);
            explode8.Shoot(Center, this.RotateAngle + 315, 4);
        }

        /// <summary>
        /// Each allowed call grows the size 5% and divides m_moveRate by 1.2, up to 15 steps. After
        /// those steps the boss is about 2.08 times its size and moves about 0.032 per pass, down
        /// from 0.5. The next call ends the series, restores the rate, resets the count and fires
        /// ExplodeSnow. Calls during the shrink-back do neither.
        /// </summary>
        private void Enrage()
        {
            
            if (m_enrageCount < 15 && m_startNewEnrage)
            {
                m_enrageCount++;
                Width *= m_rageRate;
                Height *= m_rageRate;
                m_moveRate /= m_slowRate;
                m_enrageFinished = false;

            }
            else if (m_enrageCount >= 15)
            {
                m_enrageFinished = true;
                m_startNewEnrage = false;
                m_moveRate = m_permMoveRate;
                m_enrageCount = 0;
                ExplodeSnow();
            }

            m_curState = BossState.Pace;

        }

    }
}
