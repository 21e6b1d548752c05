/*
 * Builds the end-of-game heart effect: a large pool of particles plus one giant heart particle,
 * all created up front, marked dead and removed from drawing, so nothing is allocated when the
 * effect fires. explode releases every particle and the heart from one point. Each Update grows
 * the heart's radius and updates every particle, and the effect turns dead once no particle
 * reports alive. Pause and unPause toggle particle travel. changeToAlpha and changeToAdditive
 * switch blending, and the additive path also hides everything.
 */
using System.Collections.Generic;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    //This class is responsible for all the animation of the heart at the end of the game
    public class HeartExplosion
    {
        /// <summary>
        /// Starts at the origin with radius 0 and is grown by one unit on every Update call.
        /// </summary>
        private Particle giantHeart;
        /// <summary>
        /// Pool of every explosion particle, filled once in the constructor and reused on each
        /// explode.
        /// </summary>
        private LinkedList<Particle> particleList;
        /// <summary>
        /// pM scales the particle counts, sM scales each particle's random size, and vM scales each
        /// velocity component.
        /// </summary>
        private readonly float pM,sM,vM;
        /// <summary>
        /// Starts dead; setState is the only way shown here to make it alive, and explode does not
        /// change it.
        /// </summary>
        private State currState;
        public enum State
        {
            dead,
            alive,
        }

        public HeartExplosion(float mpM, float msM, float mvM, float lifetimeMult, float wMaxY, float wMaxX)
        {
            currState = State.dead;
            particleList = new LinkedList<Particle>();
            pM = mpM;
            sM = msM;
            vM = mvM;
            giantHeart = new Particle(new Vector2(0, 0),
                0f, "bigHeart", true, 1 * lifetimeMult, Particle.ColorChangeState.up, Particle.ColorChangeState.off, Particle.ColorChangeState.up,0);
            giantHeart.Velocity = new Vector2(0, 0);
            giantHeart.TextureTintColor = Color.Red;
            // numparts is a float, so the loop runs ceil(numparts) times: pM = 1 gives 100
            // iterations and pM = 0.505 gives 51.
            float numparts = 100 * pM;
            for(int i = 0; i < numparts; i++)
            {
                // The product lies between 0 and 2.1 * lifetimeMult, so many particles are
                // short-lived and few reach the top of that range.
                float rlifetime = XNACS1Base.RandomFloat(6, 7) * XNACS1Base.RandomFloat(0, 0.3f) * lifetimeMult;
                // Each iteration adds a pair, a pink heart and a red-tinted white ball, both
                // starting at x = 50 and half of wMaxY.
                particleList.AddLast(new Particle(new Vector2(50, wMaxY / 2), XNACS1Base.RandomFloat(1, 10) * sM, "pinkheart",
                    true, rlifetime, Particle.ColorChangeState.off, Particle.ColorChangeState.off, Particle.ColorChangeState.off,0));
                Particle currpart = particleList.Last();
                // Multiplying two values in [-1, 1] keeps the result in [-1, 1] but clusters it
                // near zero, so most particles stay close to the centre and few fly far.
                currpart.VelocityX = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.VelocityY = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                // The particle stays dead and undrawn until explode calls Release on it.
                currpart.setState(Particle.State.dead);
                currpart.RemoveFromAutoDrawSet();
                // The white ball starts at the heart's centre, which is the same point the heart
                // was just created at.
                particleList.AddLast(new Particle(currpart.Center, XNACS1Base.RandomFloat(1, 10) * sM, "ballwhite",
                    true, rlifetime, Particle.ColorChangeState.off, Particle.ColorChangeState.off, Particle.ColorChangeState.off,0));
                currpart = particleList.Last();
                currpart.TextureTintColor = Color.Red;
                currpart.VelocityX = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.VelocityY = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.setState(Particle.State.dead);
                currpart.RemoveFromAutoDrawSet();
            }
            // Second block of the same size, adding pairs of light pink hearts and red-tinted
            // flares.
            for (int i = 0; i < numparts; i++)
            {
                float rlifetime = XNACS1Base.RandomFloat(6, 7) * XNACS1Base.RandomFloat(0, 0.3f) * lifetimeMult;
                particleList.AddLast(new Particle(new Vector2(50, wMaxY / 2), XNACS1Base.RandomFloat(1, 10) * sM, "lpinkheart",
                    true, rlifetime, Particle.ColorChangeState.off, Particle.ColorChangeState.off, Particle.ColorChangeState.off,0));
                Particle currpart = particleList.Last();
                currpart.VelocityX = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.VelocityY = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.setState(Particle.State.dead);
                currpart.RemoveFromAutoDrawSet();
                particleList.AddLast(new Particle(new Vector2(50, wMaxY / 2), XNACS1Base.RandomFloat(1, 10) * sM,"flare1",
                    true, rlifetime, Particle.ColorChangeState.off, Particle.ColorChangeState.off, Particle.ColorChangeState.off,0));
                currpart = particleList.Last();
                currpart.VelocityX = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.VelocityY = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.setState(Particle.State.dead);
                currpart.TextureTintColor = Color.Red;
                currpart.RemoveFromAutoDrawSet();
            }
            // With pM = 1 each of the next two loops adds 1000 particles, for 2400 in all: 200 +
            // 200 + 1000 + 1000.
            numparts = 1000 * pM;
            for (int i = 0; i < numparts; i++)
            {
                float rlifetime = XNACS1Base.RandomFloat(6, 7) * XNACS1Base.RandomFloat(0, 0.3f) * lifetimeMult;
                particleList.AddLast(new Particle(new Vector2(50, wMaxY / 2), XNACS1Base.RandomFloat(1, 10) * sM,"ballwhite",
                    true, rlifetime, Particle.ColorChangeState.off, Particle.ColorChangeState.off, Particle.ColorChangeState.off,0));
                Particle currpart = particleList.Last();
                currpart.TextureTintColor = Color.HotPink;
                currpart.VelocityX = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.VelocityY = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.setState(Particle.State.dead);
                currpart.RemoveFromAutoDrawSet();
            }
            // Last block, adding crimson-tinted flares with the same random lifetime, size and
            // velocity rules.
            for (int i = 0; i < numparts; i++)
            {
                float rlifetime = XNACS1Base.RandomFloat(6, 7) * XNACS1Base.RandomFloat(0, 0.3f) * lifetimeMult;
                particleList.AddLast(new Particle(new Vector2(50, wMaxY / 2), XNACS1Base.RandomFloat(1, 10) * sM, "flare2",
                    true, rlifetime, Particle.ColorChangeState.off, Particle.ColorChangeState.off, Particle.ColorChangeState.off,0));
                Particle currpart = particleList.Last();
                currpart.VelocityX = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.VelocityY = XNACS1Base.RandomFloat(-1, 1) * XNACS1Base.RandomFloat(-1, 1) * vM;
                currpart.setState(Particle.State.dead);
                currpart.TextureTintColor = Color.Crimson;
                currpart.RemoveFromAutoDrawSet();
            }
        }
        /// <summary>
        /// The heart grows whether or not the effect is alive, so its radius keeps climbing until
        /// no particle is alive.
        /// </summary>
        public void Update()
        {
            bool ifActive = false;
            giantHeart.Radius += 1;
            giantHeart.Update();
            for(int i = 0; i < particleList.Count; i++)
            {
                // ElementAt walks the linked list from the head, so each lookup costs time
                // proportional to i.
                Particle curr = particleList.ElementAt(i);
                curr.Update();
                if(curr.getState() == Particle.State.alive)
                {
                    ifActive = true;
                }
            }
            // With no particle alive the effect is marked dead and the heart radius resets to 0,
            // so the next explosion starts small.
            if (ifActive == false)
            {
                currState = State.dead;
                giantHeart.Radius = 0;
            }
        }
        //This function sets the state of the explosion
        public void setState(State state)
        {
            currState = state;
        }
        //This function shows if the state is dead
        public bool isDead()
        {
            // Reports true for every state other than alive, including the initial dead state.
            return (currState == State.alive)? false : true;
        }
        public State getState()
        {
            return currState;
        }

        //This function unpauses the particles in the end of the game animation
        public void unPause()
        {
            // Only sets ShouldTravel on each particle; the giant heart is left unchanged.
            for(int i = 0; i < particleList.Count;i++)
            {
                Particle curr = particleList.ElementAt(i);
                curr.ShouldTravel = true;
            }
        }
        //This function pauses the particles in the end of the game animation
        public void Pause()
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle curr = particleList.ElementAt(i);
                curr.ShouldTravel = false;
            }
        }
        //This function causes the heart to explode
        public void explode(Vector2 center)
        {
            // Release is given the same centre for every particle, so the whole pool bursts from
            // that one point.
            for (int i = 0; i < particleList.Count; i++)
            {
                Particle curr = particleList.ElementAt(i);
                curr.Release(center);
            }
            giantHeart.Release(center);
        }
        //This function changes the displays of the heart to alpha
        public void changeToAlpha()
        {
            // Only even positions in the list are switched, that is every other particle, the
            // first of each pair.
            int count = 0;
            foreach(Particle curr in particleList)
            {
                if(count%2 == 0)
                {
                    curr.changeToAlpha();
                }
                count++;
            }
            giantHeart.changeToAlpha();
            // After switching, the giant heart is taken out of drawing, so in alpha mode only the
            // particles show.
            giantHeart.RemoveFromAutoDrawSet();
        }
        //This function changes the display of the heart to additive
        public void changeToAdditive()
        {
            foreach (Particle curr in particleList)
            {
                curr.changeToAdditive();
            }
            giantHeart.changeToAdditive();
            // Switching to additive ends by hiding every particle and the heart.
            hideHearts();
        }
        //This function causes the hearts to be removed from the autodraw (not displayed)
        public void hideHearts()
        {
            for(int i = 0; i < particleList.Count; i++)
            {
                Particle curr = particleList.ElementAt(i);
                curr.RemoveFromAutoDrawSet();
                // Marking each particle dead is the condition Update checks before ending the
                // effect.
                curr.setState(Particle.State.dead);
            }
            giantHeart.RemoveFromAutoDrawSet();
        }
    }
}
