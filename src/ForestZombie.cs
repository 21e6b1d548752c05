using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// This is a zombie monster that has a circular and slower movement.
    /// </summary>
    class ForestZombie : Zombie
    {
        /// <summary>
        /// This will look at the rotation of the forest angry zombie.
        /// </summary>
        float totalRotate;

        /// <summary>
        /// This is the constructor to the forestZombie.
        /// </summary>
        /// <param name="center"></param>
        /// <param name="drops"></param>
        /// <param name="twoPlayers"></param>
        public ForestZombie(Vector2 center, DropSet drops, bool twoPlayers) 
            : base(center, 12, 13, XNACS1Base.RandomInt(90, 150), .15f * XNACS1Base.RandomFloat(1, 2), XNACS1Base.RandomFloat(1.5f, 2), XNACS1Base.RandomInt(20, 35), drops, twoPlayers)
        {
            //sets the texture of the sheet to the angryForestZombie
            Texture = "angryforestzombie";
            SetTextureSpriteSheet("angryforestzombie", 4, 5, 0);
            // Animation speed depends on the random speed, so faster zombies animate faster.
            SetTextureSpriteAnimationFrames(0, 0, 1, 4, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            UseSpriteSheet = true;
            UseSpriteSheetAnimation = true;
        }

        /// <summary>
        /// This method is the forestZombies new update where it Rotates the object
        /// </summary>
        /// <param name="Lilly"></param>
        /// <param name="heros"></param>
        /// <param name="zombies"></param>
        /// <param name="boss"></param>
        public override void Update(ref Hero Lilly, HeroSet heros, ZombieSet zombies, Boss boss)
        {
            // The spin builds up by 12 degrees every frame before the base update tracks the hero.
            totalRotate += 12f;
            base.Update(ref Lilly, heros, zombies, boss);
        }

        /// <summary>
        /// This method overrides the base tracking of lilly, by using some geometry we increase the rotation of the zombies
        /// as well.
        /// </summary>
        /// <param name="Lilly"></param>
        public override void trackHero(ref Hero Lilly)
        {
            base.trackHero(ref Lilly);
            // The spin is added after the base tracking has set the facing, so this zombie turns
            // while it moves.
            RotateAngle += totalRotate;
        }

        /// <summary>
        /// This method makes the zombies happy in the happyforestzombie sheet.
        /// </summary>
        protected override void beginHappyState()
        {
            // The happy sheet has the same 4 by 5 layout as the angry one, so the base animation
            // frames still fit.
            SetTextureSpriteSheet("happyforestzombie", 4, 5, 0);

            base.beginHappyState();
        }

        /// <summary>
        /// This method allows us to make our forest zombie an angryforestzombie.
        /// </summary>
        /// <param name="center"></param>
        public override void reInitialize(Vector2 center)
        {
            // The angry sheet is set again so a reused zombie does not keep the happy texture.
            SetTextureSpriteSheet("angryforestzombie", 4, 5, 0);
            base.reInitialize(center);
        }
    }
}
