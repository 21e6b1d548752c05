/*
 * A shield effect made of one large tinted particle that drifts slowly around a center point
 * passed in each frame. The particle gets a tiny random velocity, is added to the draw set and is
 * released at the center. Update bounces it back when it strays more than 3 units from the center
 * on an axis, and snaps it back to the center beyond 5. The other methods move, pause, resume or
 * push every particle in the list, and Destroy hides and removes them.
 */
using System.Collections.Generic;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TordaNor
{
    public class DamageShield
    {
        readonly LinkedList<Particle> particleList;
        public DamageShield(Color tint, Vector2 center, float changeSpeed)
        {
            particleList = new LinkedList<Particle>();
            // The loop runs once, so the list holds a single particle; the later loops still go
            // over the whole list.
            for (int i = 0; i < 1; i++)
            {
                Particle particle = new Particle(center, 7.5f, "ballwhite", true, 9999,
                                                    Particle.ColorChangeState.off,
                                                    Particle.ColorChangeState.off,
                                                    Particle.ColorChangeState.off, changeSpeed)
                {
                    Velocity = new Vector2(XNACS1Base.RandomFloat(-1,1)*0.001f,XNACS1Base.RandomFloat(-1,1)*0.001f),
                    TextureTintColor = tint
                };
                particleList.AddLast(particle);
                particle.AddToAutoDrawSet();
                particle.Release(center);
                particle.ShouldTravel = true;
            }
        }
        public void Destroy(){
            int num = particleList.Count;
            // The count is read before the loop because each pass removes the last particle and
            // shrinks the list.
            for (int i = 0; i < num; i++)
                {
                    Particle particle = particleList.Last();
                    particle.RemoveFromAutoDrawSet();
                    particle.Hide();
                    particleList.Remove(particle);
                }
        }
        public void Update(Vector2 center)
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle particle = particleList.ElementAt(i);
                particle.Update();
                float distX = center.X - particle.CenterX;
                float distY = center.Y - particle.CenterY;

                // Beyond 3 units, the velocity on that axis reverses and the particle takes one
                // step back. For example, with center X at 10, a particle at 13.5 moving at 0.0005
                // turns to -0.0005 and moves to 13.4995.
                if ((distX > 3 || distX < -3))
                {
                    particle.VelocityX = -particle.VelocityX;
                    particle.CenterX += particle.VelocityX;
                }
                if ((distY > 3 || distY < -3))
                {
                    particle.VelocityY = -particle.VelocityY;
                    particle.CenterY += particle.VelocityY;
                }

                // Beyond 5 units, for example after the center jumps a long way, the particle is
                // put back on the center on that axis rather than walked back.
                if ((distX > 5 || distX < -5))
                {
                    particle.VelocityX = -particle.VelocityX;
                    particle.CenterX = center.X;
                }
                if ((distY > 5 || distY < -5))
                {
                    particle.VelocityY = -particle.VelocityY;
                    particle.CenterY = center.Y;
                }
            }
        }
        //for resets;
        public void setToCenter(Vector2 center)
        {
            foreach (var particle in particleList)
            {
                particle.Center = center;
            }
        }
        //Adjustors==============================
        public void AdjustX(float x)
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle particle = particleList.ElementAt(i);
                particle.CenterX += x;
            }
        }
        public void AdjustY(float y){
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle particle = particleList.ElementAt(i);
                particle.CenterY += y;
            }
        }
        /*=====================================*/
        public void Pause()
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle particle = particleList.ElementAt(i);
                particle.ShouldTravel = false;
            }
        }
        public void unPause()
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle particle = particleList.ElementAt(i);
                particle.ShouldTravel = true;
            }
        }
        /// <summary>
        /// Setting a velocity also turns travel back on, undoing Pause.
        /// </summary>
        public void setVelocity(Vector2 velocity)
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle particle = particleList.ElementAt(i);
                particle.ShouldTravel = true;
                particle.Velocity = velocity;
            }
        }
        /// <summary>
        /// Outside the intro, any axis speed above 0.03 in magnitude is replaced by a new random
        /// speed within 0.01, so pushes that build up are reset to a slow drift.
        /// </summary>
        public void addVelocity(Vector2 velocity, bool intro)
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle particle = particleList.ElementAt(i);
                particle.Velocity += velocity;
                if(!intro)
                {
                    if (particle.VelocityY > .03 || particle.VelocityY < -.03f)
                    {
                        particle.VelocityY = 0.01f *XNACS1Base.RandomFloat(-1,1);
                    }
                    if (particle.VelocityX > .03 || particle.VelocityX < -.03f)
                    {
                        particle.VelocityX = 0.01f * XNACS1Base.RandomFloat(-1, 1);
                    }
                }
            }
        }
    }
}
