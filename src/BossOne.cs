/*
 * Boss that plays a looping sprite-sheet animation and patrols horizontally, starting rightward,
 * while tracking the hero.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;

namespace TordaNor
{
    public class BossOne : Boss
    {
        private string m_Texture = "angryboss1zombie";

        public BossOne(Vector2 centerPos, float aWidth, float aHeight, int hitPoints, float aSpeed, float attkRate)
            : base(centerPos, aWidth, aHeight, hitPoints, aSpeed, attkRate)
        {

            Texture = m_Texture;
            SetTextureSpriteSheet(m_Texture, 4, 5, 0);
            SetTextureSpriteAnimationFrames(0, 0, 2, 4, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;
            VelocityDirection = new Vector2(1, 0);
        }

        /// <summary>
        /// Direction flips whenever the center is at or past m_lBound or m_rBound, and trackHero
        /// runs on every call either way.
        /// </summary>
        protected override void Move(ref Hero Lilly)
        {


            if (Center.X <= m_lBound || Center.X >= m_rBound)
                 VelocityX = -VelocityX;
            trackHero(ref Lilly);
        }


     }
}
