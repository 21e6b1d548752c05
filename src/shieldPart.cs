/*
 * A small invisible circle that carries a particle trail: the circle supplies the position and the
 * trail does the drawing. Each constructor builds the trail with different counts, lifetimes and
 * colors; the first two use a random red-and-blue color with no green. Move sets the circle's
 * center and passes it to the trail, and the other methods forward hiding, destroying, position
 * shifts and blend-mode changes to the trail.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    public class ShieldPart : XNACS1Circle
    {
        //les constants
        const float m_size = 0.4f;

        //class variables
        readonly public float m_speedMulti = 1;
        public float m_angle = (float)Math.PI/2;
        readonly ParticleTrail drop;

        //===========================================CONSTRUCTORS

        public ShieldPart(Vector2 initPos, string tex, float speedMulti)
        {
            Radius = m_size;
            // Zero alpha together with Visible false keeps the circle itself from showing, so only
            // the trail is seen.
            Color = new Color(255, 255, 255, 0);
            Center = initPos;
            Texture = tex;
            Visible = false;
            m_speedMulti = speedMulti;
            // Red and blue are each drawn at random and green is zero, so each part gets its own
            // tint.
            Color color = new Color { A = 255, R = (byte)XNACS1Base.RandomInt(3, 250), B = (byte)XNACS1Base.RandomInt(3, 250), G = 0};

            drop = new ParticleTrail(new Vector2(Center.X, Center.Y), new Vector2(0, 0), 0, 1, 100,
                            Particle.ColorChangeState.up,
                            Particle.ColorChangeState.down,
                            Particle.ColorChangeState.off,
                            0.1f, 1, color, 3.5f, tex);
        }
        /// <summary>
        /// This variant passes num where the first constructor passes 1 and 10 where it passes 100,
        /// and then spreads the trail with addFan(3).
        /// </summary>
        public ShieldPart(Vector2 initPos, string tex, float speedMulti, int num)
        {
            Radius = m_size;
            Color = new Color(255, 255, 255, 0);
            Center = initPos;
            Texture = tex;
            m_speedMulti = speedMulti;
            Visible = false;
            Color color = new Color { A = 255, R = (byte)XNACS1Base.RandomInt(3, 250), B = (byte)XNACS1Base.RandomInt(3, 250), G = 0 };
            
            drop = new ParticleTrail(new Vector2(Center.X, Center.Y), new Vector2(0, 0), 0, num, 10,
                                        Particle.ColorChangeState.up,
                                        Particle.ColorChangeState.down,
                                        Particle.ColorChangeState.off,
                                        0.1f, 0.5f, color,3, tex);
            drop.addFan(3);
        }
        /// <summary>
        /// This variant takes the trail color, lifetime and per-channel color-change states from
        /// the caller; the speed multiplier keeps its default of 1.
        /// </summary>
        public ShieldPart(Vector2 initPos, string tex, Color color, float lifeTime, Particle.ColorChangeState r, Particle.ColorChangeState g, Particle.ColorChangeState b)
        {
            Radius = m_size;
            Color = new Color(255, 255, 255, 0);
            Center = initPos;
            Texture = tex;
            Visible = false;
            drop = new ParticleTrail(new Vector2(Center.X, Center.Y), new Vector2(0, 0), 0, 2, 100,r,b,g,
                                      0.01f, lifeTime, color,4, tex);
            drop.addFan(m_size);

        }
        //===========================================PUBLIC VOID

        public void hideParticles()
        {
            drop.Hide();
        }
        /// <summary>
        /// The trail is handed the new center on each call, which is how it follows the circle.
        /// </summary>
        public void Move(Vector2 position)
        {
            Center = position;
            drop.updateParticles(Center);
        }
        public void destroyParticles()
        {
            drop.destroy();
        }
        /// <summary>
        /// Only the trail is shifted; the circle's own center is left unchanged.
        /// </summary>
        public void adjustPosition(Vector2 move)
        {
            drop.adjustPosition(move);
        }
        public override void changeToAlpha()
        {
            drop.changeToAlpha();
        }
        public override void changeToAdditive()
        {
            drop.changeToAdditive();
        }
    }
}
