using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace TordaNor
{
    //This camera class represents the view into the world
    //It is responsible for representing the view into the world as the world scrolls left and right
    public class Camera
    {
        /// <summary>
        /// Builds the world window from the point that should sit at its centre; the height is
        /// always derived as a 16:9 view.
        /// </summary>
        public Camera(Vector2 focusCenter, float worldWidth)
        {
            Vector2 worldCenter = new Vector2();
            // For example, a width of 160 gives a height of 90.
            float worldHeight = worldWidth * 9 / 16;
            worldCenter.X = focusCenter.X - (worldWidth / 2);
            worldCenter.Y = focusCenter.Y - (worldHeight / 2);
            XNACS1Base.World.SetWorldCoordinate(worldCenter, worldWidth);
        }

        public void MoveCamera(Vector2 delta)
        {
            // Shifts the window by delta while keeping the current width, so a zero delta leaves
            // the view unchanged.
            XNACS1Base.World.SetWorldCoordinate(XNACS1Base.World.WorldMin + delta, XNACS1Base.World.WorldDimension.X);
        }


        private float mSafeZone = 0.95f;
        public float SafeZonePercentage
        {
            set
            {
                mSafeZone = value;
                // KeepPointInSafeZone keeps a margin of (1 - value) at the top and at the bottom,
                // so values below 0.55 are raised to 0.55 to stop the two margins overlapping.
                if (mSafeZone < 0.55f)
                {
                    mSafeZone = 0.55f;
                    return;
                }
                if (mSafeZone > 1.0f)
                    mSafeZone = 1.0f;
            }
            get
            {
                return mSafeZone;
            }
        }

        /// <summary>
        /// Moves the camera vertically just far enough to bring pt back inside the margin; X is
        /// never changed.
        /// </summary>
        public void KeepPointInSafeZone(Vector2 pt)
        {
            // This margin is (1 - SafeZonePercentage) of the view, so with 0.9 and a height of 90
            // it is 9 units.
            Vector2 worldSpace = (1 - SafeZonePercentage) * XNACS1Base.World.WorldDimension;
            Vector2 delta = Vector2.Zero;
            // A positive value is how far pt sits past the top margin, and the camera moves up by
            // exactly that amount.
            float touch = pt.Y - (XNACS1Base.World.WorldMax.Y - worldSpace.Y);
            //Keeps the camera in the safe zone
            if(touch > 0)
            {
                delta.Y = touch;
            }
            else
            {
                // The bottom is checked only when the top does not overlap, so a single call moves
                // in one direction at most.
                touch = XNACS1Base.World.WorldMin.Y + worldSpace.Y - pt.Y;
                if(touch > 0)
                {
                    delta.Y = -touch;
                }
            }
            MoveCamera(delta);
        }
    }
}
