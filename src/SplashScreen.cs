/*
 * Shows a textured rectangle that brightens its tint, then fades its alpha out once A is clicked
 * or 4000 ms have passed since construction. FadedOut tells the caller when the fade is done.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    class SplashScreen : XNACS1Rectangle
    {
        public enum State
        {
            FadingIn,
            FadingOut,
            FadedOut
        }
        protected State currState;
        private readonly long startTimer;

        public SplashScreen(Vector2 center, float width, float height, string tex)
            : base(center, width, height, tex, false)
        {
            this.currState = State.FadingIn;
            this.startTimer = Environment.TickCount;
        }

        public bool FadedOut()
        {
            return this.currState == State.FadedOut;
        }

        public void Update()
        {
            if (this.currState == State.FadingIn)
            {
                if (this.TextureTintColor.B < 255)
                {
                    Color RGBA;

                    RGBA = this.TextureTintColor;
                    RGBA.B += 5;
                    RGBA.G += 5;
                    RGBA.R += 5;

                    this.TextureTintColor = RGBA;
                }

                // The FadingOut block below is not an else, so fading starts in the same Update
                // that switches state.
                if (XNACS1Base.GamePad.ButtonAClicked() || Environment.TickCount - this.startTimer > 4000)
                {
                    this.currState = State.FadingOut;
                }
            }

            if (this.currState == State.FadingOut)
            {
                Color RGBA;

                RGBA = this.TextureTintColor;
                RGBA.A -= 4;
                
                // Alpha falls 4 per update, so from 255 it reaches 3 on the 63rd update and is
                // snapped to 0.
                if (RGBA.A < 5)
                {
                    RGBA.A = 0;
                    this.currState = State.FadedOut;
                }

                this.TextureTintColor = RGBA;
            }
        }
    }
}
