/*
 * A projectile circle that moves in a direction given in degrees, with an optional particle trail
 * that follows it. The trail exists only after initParticleTrail, and the null checks let the
 * other trail calls run before then. The overloads of ZombieBulletCollision, HeroBulletCollision
 * and ShieldBulletCollision return the target that was hit, or null.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace TordaNor
{
    public class Weapon : XNACS1Circle{
        /// <summary>
        /// Starts at 2 and collects any addParticles calls, and the total is used when the trail is
        /// created.
        /// </summary>
        private int numPerDrop = 2;
        private ParticleTrail p;
        public void setParticleTrailColorChange() { p.setColorChange(); }
        public Weapon(Vector2 center, float rad, String tex, float angle,float speed) :
            base(center, rad, tex, false)
        {
            // The angle is shifted by 90 degrees, so 0 points straight down (0, -1) and 90 points
            // along positive X.
            this.VelocityX = (float)Math.Cos((angle - 90) * Math.PI / 180);
            this.VelocityY = (float)Math.Sin((angle - 90) * Math.PI / 180);
            Speed = speed;
        }

        public void Update(){
            if(p != null){p.updateParticles(Center);}
        }

        public void hideParticleTrail(){
            if(p != null){p.Hide();}
        }

        public void addParticles(int num){
            numPerDrop += num;
            if (p != null) { p.addNumPerDrop(num); }
        }
        public void initParticleTrail(Vector2 cent,Vector2 velo,float Rate,int numParts,Particle.ColorChangeState r,Particle.ColorChangeState g,
                                      Particle.ColorChangeState b,float colorSpd,float pLifetime,Color color )
        {
            p = new ParticleTrail(cent,velo,Rate,numPerDrop,numParts,r,b,g,colorSpd,pLifetime,color,1.5f,"ballwhite");
        }
        public Zombie ZombieBulletCollision(ZombieSet zombies){
            // Scans the zombies in index order and returns the first one whose centre lies within
            // 6 units on both axes. For example, a bullet at (50,50) hits a zombie at (54,45).
            float length = zombies.Length();
            for (int i = 0; i < length; i++){
                Zombie current = zombies.getZombie(i);
                float tempX = Center.X - current.CenterX;
                float tempY = Center.Y - current.CenterY;
                if (Math.Abs(tempX) < 6f && 
                    Math.Abs(tempY) < 6f){
                    return current;
                }
            }
            

            return null;
        }

        /// <summary>
        /// Pausing only stops travel and keeps the velocity, so unPause resumes the same motion.
        /// </summary>
        public void Pause(){ShouldTravel = false;}
        public void unPause(){ShouldTravel = true;}
        public void destroy(){
            // The trail is torn down before the weapon leaves the draw set.
            if (p != null) { p.destroy(); };
            RemoveFromAutoDrawSet();
        }

        public Zombie ZombieBulletCollision(Zombie zombie){
            // Uses the target's own collision test rather than the 6-unit box.
            if (zombie.Collided(this)){
                return zombie;
            }


            return null;
        }

        public Boss ZombieBulletCollision(Boss zombie){
            if (zombie.Collided(this)){
                return zombie;
            }


            return null;
        }

        public Hero HeroBulletCollision(Hero aHero){
            // Uses the same 6-unit box as the zombie-set check.
            float tempX = Center.X - aHero.CenterX;
            float tempY = Center.Y - aHero.CenterY;
            if (Math.Abs(tempX) < 6f &&
                Math.Abs(tempY) < 6f){

                return aHero;
            }


            return null;
        }

        public Shield ShieldBulletCollision(Shield aShield){
            // A null shield counts as no hit.
            if (aShield != null && aShield.Collided(this)){

                return aShield;
            }


            return null;
        }

        public void reInitialize(Vector2 Cent,float angle,float Spd){
            Center = Cent;
            AddToAutoDrawSet();
            Visible = true;
            // Unlike the constructor, this scales the unit direction by Spd directly, so a reused
            // weapon gets a velocity of magnitude Spd.
            VelocityX = (float)Math.Cos((angle - 90) * Math.PI / 180) * Spd ;
            VelocityY = (float)Math.Sin((angle - 90) * Math.PI / 180) * Spd ;
        }

        public override void changeToAdditive(){
            // Only the trail's blending changes here, and the weapon itself is not switched.
            if (p != null){
                p.changeToAdditive();
            }
        }
        public override void changeToAlpha(){
            if (p != null){
                p.changeToAlpha();
            }
        }
    }
}
