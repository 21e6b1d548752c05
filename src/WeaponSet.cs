/*
 * Manages a pool of projectiles split between a live list and a pool of spent weapons. The
 * constructors fill the pool with hidden weapons at the origin. Shoot takes the last pooled
 * weapon, or builds a new one when the pool is empty, re-aims it and appends it to the live list.
 * Update and the collision checks move a live weapon back to the pool when it leaves the 0–100
 * area or hits something, hiding its trail and dropping it from auto-draw. Collision checks apply
 * the shared damage, stun and slow settings and update score, chain and miss counters passed by
 * reference.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TordaNor
{
    public class WeaponSet
    {
        /// <summary>
        /// Weapons in flight. Update and every collision check walk this list, and ElementAt makes
        /// each lookup walk the linked list from its head.
        /// </summary>
        private readonly LinkedList<Weapon> weaponList;
        /// <summary>
        /// Spent weapons kept out of the auto-draw set. Shoot reuses them from the end, so the most
        /// recently spent weapon is the first one fired again.
        /// </summary>
        private readonly LinkedList<Weapon> deadweaponList;
        /// <summary>
        /// Starts at the pool size and changes only through Insert and Remove. Shoot, Update and
        /// the collision checks leave it alone, so it does not follow the live list's count.
        /// </summary>
        private int numWeapons;
        private string texture;

        /// <summary>
        /// Applied as (int)damage to zombies, so a value of 12.5 deals 12. Heroes get the full
        /// float.
        /// </summary>
        private float damage;
        private readonly float radius;

        /// <summary>
        /// CheckHeroCollision reads these flags and timer amounts and adds the timers to a hero
        /// that is hit.
        /// </summary>
        private bool slowDown;
        private bool hasStun;
        private bool hasDouble;

        private int stunTimer;
        private int slowTimer;

        /// <summary>
        /// Read by Shoot for every fired weapon, so a change affects only later shots.
        /// </summary>
        float Speed;

        /// <summary>
        /// Fills the pool with numWeapons weapons at (0,0), angle 0, hidden from auto-draw. The
        /// live list starts empty.
        /// </summary>
        public WeaponSet(int numWeapons, string texture, float radius, float damage, float speed)
        {
            this.texture = texture;
            weaponList = new LinkedList<Weapon>();
            deadweaponList = new LinkedList<Weapon>();
            this.numWeapons = numWeapons;
            Vector2 position = new Vector2(0, 0);
            this.radius = radius;
            Speed = speed;
            for (int setCount = 0; setCount < numWeapons; setCount++)
            {
                deadweaponList.AddLast(new Weapon(position, radius, texture, 0f, Speed));
                deadweaponList.Last().RemoveFromAutoDrawSet();
            }
            this.damage = damage;
        }

        /// <summary>
        /// This overload does not set damage. It stays 0 until setDamage or a multiplier is used,
        /// and every pooled weapon is tinted red whatever the color argument.
        /// </summary>
        public WeaponSet(int numWeapons, string texture, float radius, Color color, float speed)
        {
            this.texture = texture;
            weaponList = new LinkedList<Weapon>();
            deadweaponList = new LinkedList<Weapon>();
            this.numWeapons = numWeapons;
            Vector2 position = new Vector2(0, 0);
            this.radius = radius;
            Speed = speed;
            for (int setCount = 0; setCount < numWeapons; setCount++)
            {
                deadweaponList.AddLast(new Weapon(position, radius, texture, 0f, Speed) { Color = Color.Red });
                deadweaponList.Last().RemoveFromAutoDrawSet();
            }
        }
        /// <summary>
        /// Multiplies the stored speed, for example 0.5 × 2 gives 1. Weapons already in flight keep
        /// their speed.
        /// </summary>
        public void multiplyBulletSpeed(float mult)
        {
            Speed *= mult;
        }



        /// <summary>
        /// Retextures both pooled and live weapons. The stored texture is also what Shoot uses for
        /// a new weapon when the pool is empty.
        /// </summary>
        public void setTexture(string Tex)
        {
            for (int i = 0; i < deadweaponList.Count; i++)
            {
                deadweaponList.ElementAt(i).Texture = Tex;
            }
            for (int i = 0; i < weaponList.Count; i++)
            {
                weaponList.ElementAt(i).Texture = Tex;
            }
            this.texture = Tex;
        }

        /// <summary>
        /// The stun flag and timer amount are applied in CheckHeroCollision to each hero that is
        /// hit.
        /// </summary>
        public void setStun(bool val, int num)
        {
            hasStun = val;
            stunTimer = num;
        }


        public void setSlowDown(bool val, int num)
        {
            slowDown = val;
            slowTimer = num;
        }
        public bool getStunStatus()
        {
            return hasStun;
        }
        public bool getSlowStatus()
        {
            return slowDown;
        }

        /// <summary>
        /// Changes only pooled weapons. The radius field stays as it was, so weapons Shoot builds
        /// fresh keep the constructor radius.
        /// </summary>
        public void setDimensions(float radius)
        {
            for (int i = 0; i < deadweaponList.Count; i++)
            {
                deadweaponList.ElementAt(i).Radius = radius;
            }
        }

        /// <summary>
        /// Indexes the live list. Enumerable.ElementAt throws ArgumentOutOfRangeException for an
        /// index outside it.
        /// </summary>
        public Weapon getWeapon(int index)
        {
            return weaponList.ElementAt(index);

        }

        /// <summary>
        /// Adds an outside weapon straight to the live list and auto-draw and raises numWeapons.
        /// The pool is not touched.
        /// </summary>
        public void Insert(Weapon newWeapon)
        {
            weaponList.AddLast(newWeapon);
            numWeapons++;
            newWeapon.AddToAutoDrawSet();

        }

        /// <summary>
        /// Walks the first numWeapons entries of the pool. Right after construction those counts
        /// are equal, so every pooled weapon is covered.
        /// </summary>
        public void setParticleTrailColorChange()
        {
            for (int wepCount = 0; wepCount < numWeapons; wepCount++)
            {
                Weapon temp = deadweaponList.ElementAt(wepCount);
                temp.setParticleTrailColorChange();
            }
        }

        public void setDamage(float dmg)
        {
            damage = dmg;
        }

        /// <summary>
        /// The guard compares against numWeapons, not the live count. The weapon is dropped with
        /// only its trail hidden, not moved to the pool as the collision paths do.
        /// </summary>
        public void Remove(int index)
        {
            if (index < numWeapons)
            {
                Weapon temp = weaponList.ElementAt(index);
                temp.hideParticleTrail();
                weaponList.Remove(temp);
                numWeapons--;
            }
        }

        public int Length()
        {
            return numWeapons;
        }

        public LinkedList<Weapon> getList()
        {
            return weaponList;
        }

        /// <summary>
        /// Starts each pooled weapon's trail at that weapon's own Center, with the same settings
        /// for all.
        /// </summary>
        public void initParticleTrail(Vector2 velo, float rate, int numParts, Particle.ColorChangeState r, Particle.ColorChangeState b, Particle.ColorChangeState g, float changeSpd, float particleLifeTime, Color color)
        {
            for (int wepCount = 0; wepCount < numWeapons; wepCount++)
            {
                Weapon temp = deadweaponList.ElementAt(wepCount);
                temp.initParticleTrail(temp.Center, velo, rate, numParts, r, g, b, changeSpd, particleLifeTime,color);
            }
        }

        /// <summary>
        /// Moves each live weapon, then recycles it if its center lies outside 0–100 on either
        /// axis. For example, (101, 50) is recycled while (100, 100) stays. Decrementing wepCount
        /// after removal makes the element that slid into this index get checked too.
        /// </summary>
        public void Update()
        {
            for (int wepCount = 0; wepCount < (weaponList.Count); wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);
                temp.Update();
                if ((temp.Center.Y > 100) || (temp.Center.X > 100) || temp.Center.X < 0 || temp.Center.Y < 0)
                {
                    temp.RemoveFromAutoDrawSet();
                    deadweaponList.AddLast(temp);
                    temp.hideParticleTrail();
                    weaponList.Remove(temp);
                    wepCount--;
                }
            }
        }

        /// <summary>
        /// Weapon.ZombieBulletCollision returns the zombie hit, or null. Hits on the shooting
        /// zombie `me` and on paused zombies are ignored. A valid hit recycles the weapon and deals
        /// damage without touching score.
        /// </summary>
        public void CheckZombietoZombieCollision(ZombieSet zombies,Zombie me)
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);
                Zombie collidedZombie = temp.ZombieBulletCollision(zombies);
                if (collidedZombie != null && collidedZombie.getState() != Zombie.State.Paused && collidedZombie != me)
                {
                    temp.RemoveFromAutoDrawSet();
                    deadweaponList.AddLast(temp);
                    weaponList.Remove(temp);
                    wepCount--;
                    temp.hideParticleTrail();
                    collidedZombie.reduceHP((int)damage);
                }
            }
        }

        /// <summary>
        /// Only an Angry boss without a shield is damaged here. Against a shielded boss the weapon
        /// keeps flying unchanged.
        /// </summary>
        public void CheckZombietoZombieCollision(Boss zom)
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);
                Boss collidedZombie = temp.ZombieBulletCollision(zom);
                if (collidedZombie != null && collidedZombie.getState() == Zombie.State.Angry)
                {
                    if(!zom.hasShield())
                    {
                        temp.RemoveFromAutoDrawSet();
                        deadweaponList.AddLast(temp);
                        weaponList.Remove(temp);
                        wepCount--;
                        temp.hideParticleTrail();
                        collidedZombie.reduceHP((int)damage);
                        if (zom.hasShield())
                        {
                            temp.Velocity = -temp.Velocity;
                            temp.Center -= temp.Velocity;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Score uses the chain before it is raised. With currChain 3, totalScore gains 33, then
        /// the chain becomes 4 and shows "4x". The hit also resets misses and adds aggro toward the
        /// shooting player.
        /// </summary>
        public void CheckZombieCollision(ref ZombieSet zombies, ref int shotsHit, ref int currChain, ref int totalScore, ref int currMisses, Chain chain, PlayerIndex playernum)
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);
                Zombie collidedZombie = temp.ZombieBulletCollision(zombies);
                if (collidedZombie != null && collidedZombie.getState() == Zombie.State.Angry)
                {
                    totalScore += 11 * currChain;
                    currMisses = 0;
                    shotsHit += 1;
                    if (playernum == PlayerIndex.One)
                        collidedZombie.increasePlayer1Agro(1);
                    else
                        collidedZombie.increasePlayer2Agro(1);
                    currChain += 1;
                    chain.loadString(currChain + "x");
                    temp.RemoveFromAutoDrawSet();
                    deadweaponList.AddLast(temp);
                    weaponList.Remove(temp);
                    wepCount--;
                    temp.hideParticleTrail();
                    collidedZombie.reduceHP((int)damage);
                }
            }
        }

        /// <summary>
        /// Plain multiplier. For example, 10 × 1.5 gives 15.
        /// </summary>
        public void multiplyDamage(float num)
        {
            damage *= num;
        }

        /// <summary>
        /// Destroys and removes every live weapon from the end backwards. Pooled weapons are left
        /// intact.
        /// </summary>
        public void destroy()
        {
            int count = weaponList.Count;
            for (int i = 0; i < count; i++)
            {
                weaponList.Last().destroy();
                weaponList.RemoveLast();
            }
        }

        /// <summary>
        /// Hides trails of live weapons only. The weapons stay in the live list.
        /// </summary>
        public void Hide()
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);
                temp.hideParticleTrail();
            }
        }

        public void Pause()
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);
                temp.Pause();
            }
        }

        public void unPause()
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);
                temp.unPause();
            }
        }

        /// <summary>
        /// Only obstacles that cannot be shot over stop a weapon. Each block counts as a miss and
        /// is also added to shotsHit. With maxMisses 2, the third block makes currMisses 3, which
        /// resets misses to 0 and the chain to 1. The break stops testing further obstacles against
        /// a weapon already recycled.
        /// </summary>
        public void CheckObstacleCollision(ObstacleSet objectList, ref int shotsHit, ref int currMisses, ref int maxMisses, ref int currChain, Chain chain)
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);

                for (int i = 0; i < objectList.getLength(); i++)
                {
                    Obstacle obs = objectList.ElementAt(i);

                    if (obs.getShootOverState() == Obstacle.ShootOverState.Cant && obs.Collided(temp))
                    {
                        currMisses = currMisses + 1;

                        if (currMisses > maxMisses)
                        {
                            currMisses = 0;
                            currChain = 1;
                            chain.loadString(currChain + "x");
                        }
                        shotsHit += 1;
                        temp.RemoveFromAutoDrawSet();
                        deadweaponList.AddLast(temp);
                        weaponList.Remove(temp);
                        wepCount--;
                        temp.hideParticleTrail();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds particles to weapons in both lists, so later shots from the pool carry them too.
        /// </summary>
        public void increaseParticleEffects(int num)
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Weapon temp = weaponList.ElementAt(wepCount);

                temp.addParticles(num);
            }

            for (int wepCount = 0; wepCount < deadweaponList.Count; wepCount++)
            {
                Weapon temp = deadweaponList.ElementAt(wepCount);

                temp.addParticles(num);
            }

        }
        /// <summary>
        /// Raises damage by a percentage. upgradeDamage(25) on 10 gives 12.5.
        /// </summary>
        public void upgradeDamage(float percent)
        {
            damage *= (1f + percent / 100);
        }

        /// <summary>
        /// soundEff 0 plays "spit", 1 plays "shot", and any other value plays nothing.
        /// </summary>
        public void Shoot(Vector2 Center, float RotateAngle, int soundEff)
        {
            Weapon newWeapon;

            switch (soundEff)
            {
                case 0:
                    XNACS1Base.PlayACue("spit");
                    break;
                case 1:
                    XNACS1Base.PlayACue("shot");
                    break;
            }

            if (deadweaponList.Count != 0)
            {
                newWeapon = deadweaponList.Last();
                newWeapon.reInitialize(Center, RotateAngle, Speed);
                deadweaponList.Remove(newWeapon);
                newWeapon.hideParticleTrail();
            }
            else
                newWeapon = new Weapon(Center, radius, texture, RotateAngle, Speed);
            // Set on both reused and freshly built weapons before they join the live list.
            newWeapon.ShouldTravel = true;
            weaponList.AddLast(newWeapon);
        }

        /// <summary>
        /// A shielded boss reflects the weapon and pushes it one step back along the reversed
        /// velocity. Otherwise the chain is raised before scoring, so currChain 3 becomes 4 and
        /// adds 44, the reverse order from CheckZombieCollision. The boss is hurt through TakeDmg,
        /// not the damage field.
        /// </summary>
        public void CheckBossCollision(ref Boss boss1, ref int shotsHit, ref int currChain, ref int currMisses, ref int totalScore, Chain chain)
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Boss boss = weaponList.ElementAt(wepCount).ZombieBulletCollision(boss1);
                if (boss != null)
                {
                    Weapon temp = weaponList.ElementAt(wepCount);
                    if (boss.hasShield())
                    {
                        temp.Velocity = -temp.Velocity;
                        temp.Center += temp.Velocity;
                    }
                    else
                    {
                        currMisses = 0;
                        currChain += 1;
                        totalScore += currChain * 11;
                        chain.loadString(currChain + "x");
                        shotsHit = shotsHit + 1;
                        boss.setState(Boss.BossState.Hit);
                        boss.TakeDmg();
                        temp.RemoveFromAutoDrawSet();
                        deadweaponList.AddLast(temp);
                        weaponList.Remove(temp);
                        wepCount--;
                        temp.hideParticleTrail();
                    }
                }
            }


        }

        /// <summary>
        /// When the hero has a shield, each spit is first pushed out of it. A living, unshielded
        /// hero takes float damage, a cue chosen by player index, and any slow or stun timers. A
        /// shielded hero reflects the spit instead. The result is false on every path.
        /// </summary>
        public bool CheckHeroCollision(Hero aHero)
        {

            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                if (aHero.hasShield())
                {
                    MoveSpitFromShield(aHero.getShield(), weaponList.ElementAt(wepCount));
                }
                Hero collidedHero = weaponList.ElementAt(wepCount).HeroBulletCollision(aHero);
                if (collidedHero != null && !collidedHero.hasShield() && collidedHero.getState() != Hero.State.dead)
                {
                    Weapon temp = weaponList.ElementAt(wepCount);
                    temp.RemoveFromAutoDrawSet();
                    deadweaponList.AddLast(temp);
                    weaponList.Remove(temp);
                    wepCount--;
                    temp.hideParticleTrail();
                    aHero.reduceHP(damage);
                    if (aHero.getController().getIndex() == PlayerIndex.One)
                        XNACS1Base.PlayACue("LillyOw1");
                    else
                        XNACS1Base.PlayACue("DoggyWhine");
                    if (slowDown)
                        aHero.addSlowTimer(slowTimer);
                    if (hasStun)
                        aHero.addStunTimer(stunTimer);
                }
                else if (collidedHero != null && collidedHero.hasShield() && collidedHero.getState() != Hero.State.dead)
                {
                    Weapon temp = weaponList.ElementAt(wepCount);
                    temp.Velocity = -temp.Velocity;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the tint to pooled and live weapons alike.
        /// </summary>
        public void setTextureTint(Color color)
        {
            for (int i = 0; i < deadweaponList.Count; i++)
            {
                deadweaponList.ElementAt(i).TextureTintColor = color;
            }
            for (int i = 0; i < weaponList.Count; i++)
            {
                weaponList.ElementAt(i).TextureTintColor = color;
            }
        }
        /// <summary>
        /// Scales radii in both lists. The radius field is unchanged, so weapons Shoot builds fresh
        /// use the original size.
        /// </summary>
        public void multiplySize(float num)
        {
            for (int i = 0; i < deadweaponList.Count; i++)
            {
                deadweaponList.ElementAt(i).Radius *= num;
            }
            for (int i = 0; i < weaponList.Count; i++)
            {
                weaponList.ElementAt(i).Radius *= num;
            }
        }
        /// <summary>
        /// Treats FrontDirection as a unit normal. lineDist is the spit's signed distance along it,
        /// and difference is the part of the offset across it. The spit is pushed along whichever
        /// axis needs the smaller positive move to clear the shield.
        /// </summary>
        public void MoveSpitFromShield(Shield aShield, Weapon spit)
        {
            if (spit.Collided(aShield))
            {
                // Push the ball so that it doesn't cross the line
                Vector2 normal = aShield.FrontDirection;
                Vector2 lineVector = spit.Center - aShield.Center;
                float lineDist = Vector2.Dot(lineVector, normal);
                Vector2 intersectPoint = aShield.Center + lineDist * normal;
                // vector from point on line to ball
                Vector2 difference = spit.Center - intersectPoint;
                float distance = difference.Length();
                // Create a unit vector from difference; a spit on the axis has none and is only
                // pushed along the normal.
                if (distance != 0)
                    difference /= distance;

                // Overlap across the normal axis: half the shield radius plus the spit radius,
                // minus the spit's distance from that axis.
                float middleOffset = aShield.Radius / 2 + spit.Radius - distance;

                // Beyond half the radius along the normal, the overlap along the normal is
                // compared too. With R=4, r=1, lineDist=2.5 and distance 2, middleOffset is 1 and
                // circleOffset is 0.5. The spit then moves 0.5 along +normal.
                if (Math.Abs(lineDist) > aShield.Radius / 2)
                {
                    float circleOffset = aShield.Radius / 2 + spit.Radius - Math.Abs(lineDist);

                    if (middleOffset < circleOffset)
                    {
                        if (middleOffset > 0)
                            spit.Center += middleOffset * difference;
                    }
                    else if (circleOffset > 0)
                    {
                        Vector2 moveVector = circleOffset * normal;
                        if (lineDist > 0)
                            spit.Center += moveVector;
                        else
                            spit.Center -= moveVector;
                    }

                }
                else
                {
                    if (middleOffset > 0)
                        spit.Center += middleOffset * difference;
                }
            }
        }

        /// <summary>
        /// A hit spit is pushed out, reversed, and moved four steps away. Velocity (1,0) becomes
        /// (-1,0) and the center shifts by (-4,0).
        /// </summary>
        public void CheckShieldCollision(Shield aShield)
        {
            for (int wepCount = 0; wepCount < weaponList.Count; wepCount++)
            {
                Shield hitShield = weaponList.ElementAt(wepCount).ShieldBulletCollision(aShield);
                if (hitShield != null)
                {
                    Weapon temp = weaponList.ElementAt(wepCount);
                    MoveSpitFromShield(aShield, temp);
                    temp.Velocity = -temp.Velocity;
                    temp.Center += temp.Velocity*(4);
                }
            }
        }

        /// <summary>
        /// Stores the flag and returns the new value. Nothing else in this class reads it.
        /// </summary>
        public bool setDouble(bool value)
        {
            hasDouble = value;
            return hasDouble; 
        }
        public bool getDouble()
        {
            return hasDouble;
        }

        /// <summary>
        /// Changes only pooled weapons. Live ones keep their current mode.
        /// </summary>
        public void changeToAlpha()
        {
            foreach (Weapon wp in deadweaponList)
            {
                wp.changeToAlpha();
            }
        }
        public void changeToAdditive()
        {
            foreach (Weapon wp in deadweaponList)
            {
                wp.changeToAdditive();
            }
        }
    }
}
