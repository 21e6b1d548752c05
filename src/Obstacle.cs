using System;
using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;

namespace TordaNor
{
    /// <summary>
    /// Obstacle class for all types of obstacles in the game
    /// </summary>
    public class Obstacle : XNACS1Rectangle
    {
        /// <summary>
        /// enum for moving state of the object
        /// </summary>
        public enum State
        {
            Moving,
            Static
        }

        /// <summary>
        /// Enum used for setting the AoEDamageState to off or
        /// on for an obstacle. This will determine if the object
        /// does damage to the player depending on distance between
        /// the player and the object
        /// </summary>
        public enum AoEDamageState
        {
            On,
            Off
        }

        /// <summary>
        /// CollisionState enum, if collisionstate is Solid, collision
        /// can occur, if collisionstate is Empty, no collision can occur
        /// </summary>
        public enum CollisionState
        {
            Solid, //will entertain collision can occur between the player or bullets and this object
            Empty //will not have any collision
        }

        /// <summary>
        /// enum for if a shot is over the object or not.
        /// If the object is static and has a low height then
        /// shots should be able to travel over it. If the
        /// object is static with a large height then shots
        /// cannot travel over
        /// </summary>
        public enum ShootOverState
        {
            Can,
            Cant
        }

        /// <summary>
        /// Enum for if the object is on the screen or off
        /// mainly used to determine when to reinitialize
        /// the object if it goes offscreen
        /// </summary>
        public enum ScreenState
        {
            OnScreen,
            OffScreen,
            Done
        }

        /// <summary>
        /// Enum to determine if the Character going over
        /// the object will be slowed down by the object
        /// </summary>
        public enum movementChangeState
        {
            Sticky, //Character will slow down in movement when going over
            Slidy, //Character will gain faster speed in movement when going over but should have more curve and less turning ability
            Normal
        }

        /// <summary>
        /// States for the current aspects of the object
        /// </summary>
        protected State currMovingState;
        protected AoEDamageState currAoEDmgState;
        protected ScreenState currOnScreenState;
        protected CollisionState currCollisionState;
        protected movementChangeState currMoveAffectorState;

        /// <summary>
        /// Damage and range of the object
        /// </summary>
        protected float damage;
        protected float range;

        /// <summary>
        /// boolean for if the object is animated or not
        /// </summary>
        public bool animated;

        /// <summary>
        /// state for if shots can go over the object
        /// </summary>
        public ShootOverState currShootOverState;

        /// <summary>
        /// type of the object
        /// </summary>
        protected string type;

        #region communicators
        public CollisionState getCollisionState()
        { return currCollisionState; }

        public movementChangeState getMovementChanger()
        { return currMoveAffectorState; }

        public ShootOverState getShootOverState()
        { return currShootOverState; }

        public void setScreenState(ScreenState state) { currOnScreenState = state; }
        #endregion

        /// <summary>
        /// used to match the obstacle with its linked BG. If this not used
        /// then the obstacle will move at a different speed than the platform
        /// </summary>
        public void matchBGVelocity()
        {
            // This subtracts from the current velocity, so a second call doubles the downward
            // speed.
            VelocityY -= .2f;
            ShouldTravel = true;
        }

        /// <summary>
        /// Main constructor for the Obstacle
        /// </summary>
        /// <param name="Center"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="moving"></param>
        /// <param name="collision"></param>
        /// <param name="aoeDmg"></param>
        /// <param name="range"></param>
        /// <param name="rows"></param>
        /// <param name="columns"></param>
        /// <param name="maxX"></param>
        /// <param name="maxY"></param>
        /// <param name="isAnimated"></param>
        /// <param name="damage"></param>
        /// <param name="texture"></param>
        /// <param name="moveAffect"></param>
        /// <param name="shootState"></param>
        public Obstacle(Vector2 Center, float width, float height, State moving,
            CollisionState collision, AoEDamageState aoeDmg, float range,
            int rows, int columns, int maxX, int maxY, Boolean isAnimated,
            float damage, string texture,
            movementChangeState moveAffect, ShootOverState shootState)
        {
            // The obstacle starts OffScreen; Update marks it OnScreen once it enters the view.
            currOnScreenState = ScreenState.OffScreen;
            VelocityX = 0f;
            // base.Center is written on purpose, because the parameter named Center hides the
            // inherited property.
            base.Center = Center;
            base.Width = width;
            base.Height = height;
            currMovingState = moving;
            currCollisionState = collision;
            currAoEDmgState = aoeDmg;
            this.range = range;
            Texture = texture;
            animated = isAnimated;
            currMoveAffectorState = moveAffect;
            currShootOverState = shootState;
            if (isAnimated)
            {
                // The sprite sheet is read with the columns argument before rows; maxX and maxY
                // set the last animation frame.
                SetTextureSpriteSheet(texture,
                                    columns,
                                    rows, 0);
                SetTextureSpriteAnimationFrames(0, 0, maxX, maxY, 0, SpriteSheetAnimationMode.AnimateForward);
                UseSpriteSheet = true;
                UseSpriteSheetAnimation = true;
            }
            // Subclasses overwrite this in their constructors; callers branch on getType.
            type = "Obstacle";
            this.damage = damage;
        }

        /// <summary>
        /// Communicator to set collision state
        /// </summary>
        /// <param name="state"></param>
        public void setCollisionState(CollisionState state)
        {
            currCollisionState = state;
        }

        /// <summary>
        /// Communicator to get the type of object
        /// </summary>
        /// <returns></returns>
        public string getType()
        {
            return type;
        }

        /// <summary>
        /// communicator to get what state the object is on screen or-offscreen
        /// </summary>
        /// <returns></returns>
        public ScreenState getOnScreenState()
        {
            return currOnScreenState;
        }

        /// <summary>
        /// communicator to  get the state of the aoe damage
        /// </summary>
        /// <returns></returns>
        public AoEDamageState getAoeDmgState()
        {
            return currAoEDmgState;
        }

        /// <summary>
        /// communicator to grab the damage done by the object
        /// </summary>
        /// <returns></returns>
        public float getDamage()
        {
            return damage;
        }

        /// <summary>
        /// communicator to get the range of the object
        /// </summary>
        /// <returns></returns>
        public float getRange()
        {
            return range;
        }

        /// <summary>
        /// exclusive method to pause animation.
        /// This is used for pausing animated objects,
        /// if the object is not animated this method
        /// has no effect
        /// </summary>
        public void PauseAnimation()
        {
            // This only pauses an animation, but StartAnimation turns animation on even for
            // obstacles that were never animated.
            if (UseSpriteSheetAnimation)
            {
                UseSpriteSheetAnimation = false;
            }
        }

        /// <summary>
        /// exclusive method to start animation.
        /// This method is used in tandom with pauseAnimation.
        /// If the object is not animated this method
        /// has no effect
        /// </summary>
        public void StartAnimation()
        {
            // unPause calls this, so unPause starts animation on any obstacle, including static
            // ones.
            if (!UseSpriteSheetAnimation)
            {
                UseSpriteSheetAnimation = true;
            }
        }

        /// <summary>
        /// pause overall movement of object and halts animation
        /// exclusive to animation
        /// </summary>
        public virtual void Pause()
        {
            PauseAnimation();
            Travel(false);
        }

        /// <summary>
        /// unpause the movement of the object and restarts animation
        /// exclusive to animation
        /// </summary>
        public virtual void unPause()
        {
            StartAnimation();
            Travel(true);
        }

        /// <summary>
        /// Add method used for controlling velocity of object
        /// </summary>
        /// <param name="velo"></param>
        public virtual void addVelocity(Vector2 velo)
        {
            Velocity += velo;
        }

        /// <summary>
        /// controls if the object moves
        /// used for pausing or stopping the object
        /// from moving
        /// </summary>
        /// <param name="toTravel"></param>
        public virtual void Travel(Boolean toTravel)
        {
            ShouldTravel = toTravel;
        }

        /// <summary>
        /// used for collision initialization with object
        /// used in tandom with the primitive collision
        /// method
        /// </summary>
        /// <param name="otherPrim"></param>
        /// <param name="objList"></param>
        public virtual void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
            // The other primitive checks against this object, so a subclass's Collided override is
            // not used here; subclasses override this method too.
            if (otherPrim.Collided(this))
            {
                objList.AddLast(this);
            }
        }

        /// <summary>
        /// Update method for determing if the object is
        /// on screen or not
        /// Used for reinitializing
        /// </summary>
        public void Update()
        {
            // The view is taken to be 100 wide and 57 tall; the object counts as OnScreen once its
            // lower-left corner is inside.
            if ((MinBound.Y < 57f) && (MinBound.X < 100f) &&
                (currOnScreenState != ScreenState.OnScreen))
            {
                currOnScreenState = ScreenState.OnScreen;
            }
            // Done means it went below the bottom or past the right edge; the check runs after the
            // OnScreen one, so Done wins.
            if ((MaxBound.Y < 0f) || (MinBound.X > 100f))
            {
                currOnScreenState = ScreenState.Done;
            }
        }

        /// <summary>
        /// Method to reinitialize the object when it goes 
        /// offscreen
        /// </summary>
        /// <param name="center"></param>
        public virtual void reInitialize(Vector2 center)
        {
            Center = center;
            currOnScreenState = ScreenState.OffScreen;
            // Sets ShouldTravel on the base only; subclasses that have hitboxes move them
            // themselves.
            ShouldTravel = true;
        }

        public virtual void adjustVelocity(Hero hero, Controller control){ }
    }
}
