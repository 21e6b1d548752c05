/*
 * Pool of particles created up front, hidden and marked dead, then released a few at a time around
 * a moving center on a millisecond timer read from Environment.TickCount. updateParticles drops
 * any due particles and then updates every particle in the pool. dropParticles reuses only
 * particles that are not alive, so the pool size caps how many can show at once. Blend-mode
 * switches and destroy also take particles out of the auto-draw set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace TordaNor
{
    class ParticleTrail
    {
        /// <summary>
        /// Fixed pool built by the constructors; only destroy shrinks it.
        /// </summary>
        LinkedList<Particle> particles;
        long nextParticleTime;
        /// <summary>
        /// Milliseconds between drops, compared against Environment.TickCount.
        /// </summary>
        readonly long rateOfDrop;
        int numPerDrop;
        /// <summary>
        /// Half-width of the square around the center where released particles are scattered.
        /// </summary>
        float fan = 0.5f;

        public ParticleTrail(Vector2 cent, Vector2 velocity, float Rate, int numPerDrop, int numParts, Particle.ColorChangeState redState, Particle.ColorChangeState blueState, Particle.ColorChangeState greenState, float changeSpeed,float pLifetime)
        {
            particles = new LinkedList<Particle>();
            for (int i = 0; i < numParts; i++)
            {
                Color color = new Color();

                // The color starts with every channel at zero, so a channel whose state is off
                // stays zero in the tint.
                if (redState != Particle.ColorChangeState.off)                    
                    color.R += (byte)XNACS1Base.RandomInt(1, 255);
                    
                if (blueState != Particle.ColorChangeState.off)
                    color.B += (byte)XNACS1Base.RandomInt(1, 255);
                if (greenState != Particle.ColorChangeState.off)
                    color.G += (byte)XNACS1Base.RandomInt(1, 255);
                color.A = 255;
                particles.AddLast(new Particle(cent, XNACS1Base.RandomFloat(0,1.5f), "ballwhite", true, pLifetime, redState, blueState, greenState, changeSpeed));
                particles.Last().TextureTintColor = color;
                particles.Last().RemoveFromAutoDrawSet();
                particles.Last().setState(Particle.State.dead);
            }


            this.numPerDrop = numPerDrop;
            // Rate is cast to long before scaling, so only its whole part counts: 1.7 gives 100000
            // ms.
            rateOfDrop = ((long)Rate*100000);
            nextParticleTime = System.Environment.TickCount + rateOfDrop;

        }
        public ParticleTrail(Vector2 cent, Vector2 velocity, float Rate, int numPerDrop, int numParts, Particle.ColorChangeState redState, Particle.ColorChangeState blueState, Particle.ColorChangeState greenState, float changeSpeed, float pLifetime, Color c, float multi, string tex)
        {
            particles = new LinkedList<Particle>();
            for (int i = 0; i < numParts; i++)
            {
                particles.AddLast(new Particle(cent, XNACS1Base.RandomFloat(.5f, 1)*multi, tex, true, pLifetime, redState, blueState, greenState, changeSpeed));
                // Only channels that are nonzero in c are re-randomized for each particle;
                // channels given as zero stay zero.
                if (c.R > 0)
                    c.R = (byte)XNACS1Base.RandomInt(1, 255);
                if (c.B > 0)
                    c.B = (byte)XNACS1Base.RandomInt(1, 255);
                if (c.G > 0)
                    c.G = (byte)XNACS1Base.RandomInt(1, 255);
                particles.Last().TextureTintColor = c;
                particles.Last().RemoveFromAutoDrawSet();
                particles.Last().setState(Particle.State.dead);
            }


            this.numPerDrop = numPerDrop;
            rateOfDrop = ((long)Rate * 100000);
            nextParticleTime = System.Environment.TickCount + rateOfDrop;

        }
        public void adjustPosition(Vector2 move)
        {
            // Count is read once, and the shift moves every particle in the pool, alive or not.
            for (int i = particles.Count, j = 0; j < i; j++)
                particles.ElementAt(j).Center += move;
        }

        public void destroy()
        {
            for (int i = particles.Count, j = 0; j < i; j++)
            {
                
                Particle temp = particles.Last();
                temp.RemoveFromAutoDrawSet();
                particles.Remove(temp);
            }
        }

        /// <summary>
        /// The check comes before the add, so 3 plus 2 gives 5. At 4 or above, nothing changes.
        /// </summary>
        public void addNumPerDrop(int num)
        {
            if (numPerDrop < 4)
                numPerDrop += num;
        }
        public void addFan(float num)
        {
            fan += num;
        }
        public void setColorChange()
        {
            for (int j = 0; j < particles.Count; j++)
                particles.ElementAt(j).setColorState(Particle.ColorState.changing);
        }
        public void dropParticles(Vector2 Center)
        {
            if (System.Environment.TickCount > nextParticleTime)
            {
                // The next time advances from its previous value rather than from now, so after a
                // stall, later calls keep dropping until the schedule catches up.
                nextParticleTime += rateOfDrop;


                int max = particles.Count;
                int numberDrop = 0;
                for (int i = 0; i < max; i++)
                {
                    Particle temp = particles.ElementAt(i);
                    if (temp.getState() != Particle.State.alive)
                    {
                        Vector2 drop = Center;
                        // Each released particle lands within ±fan of Center on both axes, with
                        // its velocity zeroed.
                        drop.X += XNACS1Base.RandomFloat(-fan,fan);
                        drop.Y += XNACS1Base.RandomFloat(-fan, fan);
                        temp.Release(drop);
                        temp.Velocity = new Vector2(0, 0);
                        numberDrop += 1;
                    }
                    // With a positive numPerDrop, stops once that many are released. With fewer
                    // dead particles than that, all the dead ones are released.
                    if (numberDrop == numPerDrop)
                        return;
                }
            }
        }

        public void Hide()
        {
            for (int i = 0; i < particles.Count; i++)
            {
                particles.ElementAt(i).Hide();
            }
        }
        /// <summary>
        /// Drops first, so newly released particles get their first Update in the same call.
        /// </summary>
        public void updateParticles(Vector2 center)
        {
            bool allDead = false;
            dropParticles(center);

            for (int i = particles.Count, j = 0; j < i; j++)
            {

                particles.ElementAt(j).Update();
                if (particles.ElementAt(j).getState() == Particle.State.alive)
                    allDead = true;
            }
            XNACS1Base.EchoToBottomStatus(allDead.ToString());
        }

        public void changeToAlpha()
        {
            int count = 0;
            // Only every second particle (indices 0, 2, 4, ...) switches to alpha blending; all of
            // them leave the auto-draw set.
            foreach (var p in particles) {
                if (count % 2 == 0)
                    p.changeToAlpha();
                count++;
                p.RemoveFromAutoDrawSet();
            }
        }

        public void changeToAdditive()
        {
            foreach (var p in particles) {

                p.changeToAdditive();
                p.RemoveFromAutoDrawSet();
            }
        }
        
    }
}
