/*
 * A timed circle that fades out and can slowly cycle its tint. Release stamps a death time from
 * Environment.TickCount and adds the particle to the draw set. Update, called each frame,
 * recomputes the remaining life, steps the colour channels when cycling is on, and sets alpha in
 * proportion to the life left. When the life runs out, Update removes the particle and marks it
 * dead. Hide does the same at once. Lifetimes and intervals arrive in seconds and are kept in
 * milliseconds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    public class Particle : XNACS1Circle
    {
        /// <summary>
        /// The total life in milliseconds, which is the denominator for the fade.
        /// </summary>
        private float lifeSpan;
        private long releaseTime;
        /// <summary>
        /// The milliseconds still left, recomputed from deathTime on each Update.
        /// </summary>
        private float currLife;
        private long deathTime;
        private ColorState currColorState;
        private State currState;
        private ColorChangeState redChanging;
        private ColorChangeState blueChanging;
        private ColorChangeState greenChanging;
        /// <summary>
        /// The milliseconds between colour steps.
        /// </summary>
        private long colorChangeSpeed;
        private long nextChangeTime;

        public enum State{dead, alive}
        public enum ColorState { changing, constant }
        public enum ColorChangeState{up,down,off}
        public Particle(Vector2 center, float rad, String tex, bool additive,float initialLife,ColorChangeState rState,ColorChangeState bState,ColorChangeState gState,float changeSpeed) :
            base(center, rad, tex, additive ) {

            // Converts seconds to milliseconds, so 1.5 becomes 1500.
            lifeSpan= (initialLife*1000);
            currState = State.alive;
            currColorState=ColorState.constant;
            redChanging = rState;
            blueChanging = bState; 
            greenChanging = gState;
            // Cycling is turned on when any one of the three channels is not off.
            if (rState != ColorChangeState.off || gState != ColorChangeState.off || bState != ColorChangeState.off){
                currColorState = ColorState.changing;
            }
            if (changeSpeed == 0){
                // A random interval of 0.001 to 0.003 seconds, in milliseconds like the branch
                // below.
                colorChangeSpeed = (long)(XNACS1Base.RandomFloat(0.001f, 0.003f) * 1000);
            }else{
                // The long cast truncates, so 0.002 gives 2 ms and 0.0015 gives 1 ms.
                colorChangeSpeed = (long)(changeSpeed * 1000);
            }
            // The first colour step is due one interval after construction.
            nextChangeTime = Environment.TickCount + colorChangeSpeed;
        }
        public void setRedChangingState(ColorChangeState state ){
            redChanging = state;
        }
        public void setBlueChangingState(ColorChangeState state ){
            blueChanging = state;
        }
        public void setGreenChangingState(ColorChangeState state ){
            greenChanging = state;
        }

        public State getState(){return currState;}
        public void setState(State state){currState = state;}
        public void setColorState(ColorState state){ currColorState = state; }
        public void Hide() {
            currState = State.dead;
            RemoveFromAutoDrawSet();
            ShouldTravel = false;
        }

        /// <summary>
        /// Update measures life against the deathTime set here, so a particle is released before it
        /// is updated.
        /// </summary>
        public void Release(Vector2 Center){
            releaseTime = Environment.TickCount;
            ShouldTravel = true;
            deathTime = releaseTime + (long)lifeSpan;
            currState = State.alive;            
            AddToAutoDrawSet();
            this.Center = Center;
        }
        public void changeLifeSpan(float newLife){
            // The fade ratio uses the new lifeSpan at once, but deathTime only changes at the next
            // Release.
            lifeSpan = currLife = (newLife*1000) ;
        }
        /// <summary>
        /// Each due call moves every active channel by one unit, in the order red, blue, green. A
        /// channel that hits its bound reverses direction on that call without moving.
        /// </summary>
        public void updateColors(ref Color temp){
            long currTime = Environment.TickCount;
            // The next time is set from now rather than added to the old time, so slow frames skip
            // steps instead of catching up.
            if (currTime > nextChangeTime){
                nextChangeTime = currTime + colorChangeSpeed;
                switch (redChanging){
                    case ColorChangeState.up:
                        // The bounds keep each channel between 2 and 253. For example, red going
                        // up reaches 253 from 252, and the next due call only switches it to down.
                        if (temp.R > 252){
                            redChanging = ColorChangeState.down;
                        }else{
                            temp.R += 1;
                        }
                        break;
                    case ColorChangeState.down:
                        if (temp.R < 3){
                            redChanging = ColorChangeState.up;
                        }else{
                            temp.R -= 1;
                        }
                        break;
                    case ColorChangeState.off:
                        break;
                }
                switch (blueChanging){
                    case ColorChangeState.up:
                        if (temp.B > 252){
                            blueChanging = ColorChangeState.down;
                        }else{
                            temp.B += 1;
                        }
                        break;
                    case ColorChangeState.down:
                        if (temp.B < 3){
                            blueChanging = ColorChangeState.up;
                        }
                        else {
                            temp.B -= 1;
                        }
                        break;
                    case ColorChangeState.off:
                        break;
                }
                switch (greenChanging){
                    case ColorChangeState.up:
                        if (temp.G > 252){
                            greenChanging = ColorChangeState.down;
                        }else{
                            temp.G += 1;
                        }
                        break;
                    case ColorChangeState.down:
                        if (temp.G < 3){
                            greenChanging = ColorChangeState.up;
                        }else{
                            temp.G -= 1;
                        }
                        break;
                    case ColorChangeState.off:
                        break;
                }
            }
        }

        public void Update() {
            if (currState == State.alive){
                //if the particle is alive then it should be in the AuotDrawSet
                if (!IsInAutoDrawSet()) {
                    AddToAutoDrawSet();
                }

                //update the particles life
                currLife = deathTime - Environment.TickCount;
                

                //if the particle has colors that change then go through here to get the new colors for the particle
                Color temp = TextureTintColor;
                // The tint is read back from the circle, so the colour steps add up across frames.
                if (currColorState == ColorState.changing){
                    updateColors(ref temp);                    
                }
                // For example, 750 ms left of 1500 gives an alpha of 127.
                temp.A = (byte)(255 * (currLife / lifeSpan));
                TextureTintColor = temp;

                // The alpha is written before this check, and the particle is hidden in the same
                // call once its life is gone.
                if (currLife <= 0) {
                    RemoveFromAutoDrawSet();
                    ShouldTravel = false;
                    currState = State.dead;
                }
            }          
        }
    }
}
