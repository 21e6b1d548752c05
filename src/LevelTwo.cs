using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    //This class initializes the level 2
    //HP for zombie are initialized differently to increase the affect of the game speeding up when damaged
    public class LevelTwo : Level
    {
        /// <summary>
        /// Carries over an existing HeroSet into this level; the heroes keep their stats and only
        /// the label colour changes.
        /// </summary>
        public LevelTwo(HeroSet heros, int difficulty) : base(heros, difficulty) 
    {
            zombies.setHPLabelColor(Color.White);
            heros.setHPLabelColors(Color.White);
        }
        /// <summary>
        /// New heroes for this level get 200 more max HP and start at full health, since reduceHP
        /// with a negative amount heals, and they deal 20% more damage.
        /// </summary>
        public LevelTwo(bool twoPlayers, int difficulty) : base (twoPlayers, difficulty)
        {
            Lilly.increaseMaxHP(200);
            Lilly.reduceHP(-200);
            Lilly.multiplyDamage(1.2f);
            // Doggy is only changed in two-player mode.
            if (twoPlayerMode == true)
            {
                Doggy.increaseMaxHP(200);
                Doggy.reduceHP(-200);
                Doggy.multiplyDamage(1.2f);
            }
            zombies.setHPLabelColor(Color.White);
            heros.setHPLabelColors(Color.White);
        }

        /// <summary>
        /// The overrides below only call the base Level methods, so this level places obstacles and
        /// zombies exactly as Level does.
        /// </summary>
        protected override void InitializeWorld(bool twoPlayerMode)
        {
            base.InitializeWorld(twoPlayerMode);
        }
        protected override void InitWorld(HeroSet savedHeros)
        {
            base.InitWorld(savedHeros);
        }

        public override void InitializeObstacles()
        {
            base.InitializeObstacles();
        }
        
        public override void InitializeZombies()
        {
            base.InitializeZombies();
        }
        //This function spawns Random zombies in respond to the change in difficulty
        public override void spawnRandomZombies()
        {
            base.spawnRandomZombies();
        }
        //This function inserts extra zombies after the addition in difficulty is observed
        //param: yPos is the yPosition that the zombie should be added to
        public override void insertExtraDifficultyZombies(float yPos)
        {
            base.insertExtraDifficultyZombies(yPos);
        }
    }
}
