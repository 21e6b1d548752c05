using System;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace TordaNor
{
    /// <summary>
    /// Shield class implementation, XNACS1 beta version, October 2018
    /// </summary>
    public class Shield : XNACS1Circle
    {
        #region Attributes
        /// <summary>
        /// ActiveState that allow us to know the
        /// Shield's current state/activity status.
        /// On represents ON, Off represents OFF
        /// </summary>
        protected enum ActiveState
        {
            On,
            Off
        }

        private readonly Vector2 m_centerPt;            //centrl point of the shield
        private readonly List<ShieldPart> m_partList;   //list of shield parts that owns the shield
        private readonly float m_radius;
        protected ActiveState curState;                 // current state of the shield

        // Halo to make the shield shine
        private readonly Particle Halo;
        /// <summary>
        /// One step is a thirtieth of a full turn (about 0.209 rad) before the constructor scales
        /// it by the speed argument.
        /// </summary>
        private readonly double m_dAngle = 2.0 * Math.PI / 30.0;

        #endregion


        /// <summary>
        /// This communicator gets the shield set
        /// up with the halo and the centers.
        /// Sets the positions for the shield parts
        /// </summary>
        /// <param name="initPos"></param>
        /// <param name="rad"></param>
        /// <param name="tex"></param>
        /// <param name="rotationSpeed"></param>
        public Shield(Vector2 initPos, float rad, String tex, float rotationSpeed) : base(initPos, rad)
        {
            // Starts hidden and Off; the halo and parts are only drawn once Update runs with the
            // state On.
            Visible = false; //shield program has not started yet

            m_centerPt = initPos;
            m_radius = rad;
            curState = ActiveState.Off;

            // Shield Part list Init
            m_partList = new List<ShieldPart>();

            // Default color (white & white)
            m_partList.Add(new ShieldPart(new Vector2(m_centerPt.X, m_centerPt.Y + m_radius), "ballwhite", 1.5f)); //Offset of part from center together with speed multiplier
            // Both parts start one radius from the center, above and below it; NextPos then places
            // them around the circle.
            m_partList.Add(new ShieldPart(new Vector2(m_centerPt.X, m_centerPt.Y - m_radius), "ballwhite", 1.5f));
            // Parts using the given texture
            m_partList.Add(new ShieldPart(new Vector2(m_centerPt.X, m_centerPt.Y + m_radius), tex, 15.0f, 1)); // Has the speed multiplier as 15
            m_partList.Add(new ShieldPart(new Vector2(m_centerPt.X, m_centerPt.Y - m_radius), tex, 15.0f, 1));

            // Code to meake a shining shield
            Halo = new Particle(initPos, 8f, "halo", true, 999999, Particle.ColorChangeState.up, Particle.ColorChangeState.down, Particle.ColorChangeState.off, 1f);
            Halo.AddToAutoDrawSet();
            Halo.VelocityX = 0f;
            // Scaling after the field initializer means rotationSpeed 2 gives about 0.419 rad per
            // step at a multiplier of 1.
            m_dAngle *= rotationSpeed;
            Color haloColor = Color.Red;
            // Red starts at 255, so subtracting 5 to 24 leaves red between 231 and 250 with no
            // byte wraparound.
            haloColor.R -= (Byte)XNACS1Base.RandomInt(5, 25);
            haloColor.B = (Byte)(XNACS1Base.RandomInt(1, 255));
            haloColor.G = 0;
            haloColor.A = 255;
            Halo.TextureTintColor = haloColor;

            // Code to hide shield
            HideShield();
        }

        /// <summary>
        /// Two-part variant with tinted parts; the halo takes color1 and the random color worked
        /// out below goes unused.
        /// </summary>
        public Shield(Vector2 initPos, float rad, String tex, Color color1, Color color2, float lifeTime, float speed) : base(initPos, rad)
        {
            Visible = false;

            m_centerPt = initPos;
            m_radius = rad;
            curState = ActiveState.Off;

            m_partList = new List<ShieldPart>();

            m_partList.Add(new ShieldPart(new Vector2(m_centerPt.X, m_centerPt.Y + m_radius), tex, color1, lifeTime, Particle.ColorChangeState.off, Particle.ColorChangeState.down, Particle.ColorChangeState.up));
            m_partList.Add(new ShieldPart(new Vector2(m_centerPt.X, m_centerPt.Y - m_radius), tex, color2, lifeTime, Particle.ColorChangeState.off, Particle.ColorChangeState.up, Particle.ColorChangeState.down));

            m_dAngle *= speed;

            // shining shield
            Halo = new Particle(initPos, 8f, "halo", true, 999999, Particle.ColorChangeState.off, Particle.ColorChangeState.off, Particle.ColorChangeState.off, 1f);
            Halo.AddToAutoDrawSet();
            Halo.VelocityX = 0f;
            Color haloColor = Color.Red;
            haloColor.R -= (Byte)(XNACS1Base.RandomInt(5, 25));
            haloColor.B = (Byte)(XNACS1Base.RandomInt(1, 25));
            haloColor.G = (Byte)(XNACS1Base.RandomInt(1, 25));
            haloColor.A = 255;
            Halo.TextureTintColor = color1;

            // hide our shield
            HideShield();
        }

        /// <summary>
        /// Function that updates the shield
        /// Everytime controler is used, the shield 
        /// is updated based on the Active state
        /// </summary>
        public void Update(Vector2 centerPos)
        {
            // The old center has to be read before Center is overwritten, because the difference
            // moves the parts and halo.
            Vector2 oldPos = Center;
            Center = centerPos;

            switch (curState)
            {

                case ActiveState.On:
                    // Runs every frame while On, so the draw set is refilled each frame and a
                    // HideShield from another path is undone.
                    ShowShield();
                    Halo.Release(centerPos);
                    SpinShield(centerPos);
                    Halo.Update();
                    // Runs after SpinShield, so each part is shifted by this frame's movement on
                    // top of its new orbit position.
                    adjustPosition(centerPos - oldPos);
                    break;

                case ActiveState.Off:
                default:
                    break;
            }
        }

        /// <summary>
        /// Switching blend mode also hides the shield; while the state is still On, the next Update
        /// shows it again.
        /// </summary>
        public override void changeToAlpha()
        {
            foreach (ShieldPart sp in m_partList)
            {
                sp.changeToAlpha();
                sp.hideParticles();
            }
            Halo.changeToAlpha();
            Halo.Hide();
            base.changeToAlpha();
            HideShield();
        }
        public override void changeToAdditive()
        {
            foreach (ShieldPart sp in m_partList)
            {
                sp.changeToAdditive();
                sp.hideParticles();
            }
            Halo.changeToAdditive();
            Halo.Hide();
            base.changeToAdditive();
            HideShield();
        }

        /// <summary>
        /// Function that continously updates the next
        /// position for our shield parts, based on
        /// calculated angle and center of shield.
        /// Also, we adjust the particles to move on 
        /// every update
        /// </summary>
        /// <param name="centerPos"></param>
        private void SpinShield(Vector2 centerPos)
        {
            for (int i = 0; i < m_partList.Count; ++i)
            {
                ShieldPart current = m_partList[i];
                // The angle is passed by ref into the part's own field, so each part keeps its
                // rotation between frames.
                current.Move(NextPos(centerPos, i, current.m_speedMulti, ref current.m_angle));
            }
        }

        private Vector2 NextPos(Vector2 centerPos, int cirVal, float speed, ref float angle)
        {
            // An angle of exactly zero counts as not yet started and resets to 3π/2; later steps
            // turn the angle clockwise.
            angle = (angle == 0f) ? 3.0f * (float)Math.PI / 2.0f : angle - (float)(m_dAngle * speed);

            double partAngle = angle;
            // Odd indexes are moved half a turn, so parts 0 and 1, and parts 2 and 3, sit on
            // opposite sides.
            if (cirVal % 2 == 1) partAngle += Math.PI; // angle is radians

            // Example: radius 5 at angle 3π/2 gives an offset of (0, -5), directly below the
            // center.
            float xVal = (float)Math.Cos(partAngle) * m_radius;
            float yVal = (float)Math.Sin(partAngle) * m_radius;

            return new Vector2(centerPos.X + xVal, centerPos.Y + yVal);
        }

        /// <summary>
        /// Function to hide the shield (
        /// Hide the shield's body and particles)
        /// </summary>
        private void HideShield()
        {
            foreach (ShieldPart m_part in m_partList)
            {
                m_part.Visible = false;
                m_part.hideParticles();
            }
            // Taking the shield and halo out of the auto-draw set stops them being drawn, but the
            // state is not changed.
            Halo.RemoveFromAutoDrawSet();
            this.RemoveFromAutoDrawSet();
        }

        public void adjustPosition(Vector2 move)
        {
            for (int i = 0; i < m_partList.Count; ++i)
            {
                // ElementAt on a List uses its indexer, so each step costs the same no matter
                // where the part is.
                m_partList.ElementAt(i).adjustPosition(move);
            }
            Halo.Center += move;
        }

        /// <summary>
        /// Function that shows the shield 
        /// (Shield body and the particles) 
        /// for our hero
        /// </summary>
        private void ShowShield()
        {
            Halo.Visible = true;
            Halo.AddToAutoDrawSet();
            this.AddToAutoDrawSet();
        }

        /// <summary>
        /// Function that returns our shield's current status
        /// </summary>
        /// <returns></returns>
        public bool ShieldStatus()
        {
            // Only the On state counts as active, so a shield that is shown but Off reports false.
            return (curState == ActiveState.Off) ? false : true;
        }
        /// <summary>
        /// Function for changing Shield state to ON.
        /// This function would be called when the button that
        /// presses the shield is pressed.
        /// </summary>
        public void Activate()
        {
            // Only sets the state; it becomes visible on the next Update call.
            curState = ActiveState.On;
        }

        /// <summary>
        /// Function for changing Shield state to Off.
        /// This is done in case a player wants to hide it 
        /// when they no longer need it.
        /// </summary>
        public void Deactivate()
        {
            curState = ActiveState.Off;
            // Hides right away, since Update does nothing while the state is Off.
            HideShield();
            Halo.Hide();
        }


    }
}
