/*
 * Sets up the third level by retexturing the background tiles and banner, switching music, and
 * seeding snow-themed zombies and obstacles at partly random positions. A fresh start
 * (InitializeWorld) also raises the heroes' HP and damage, while a start from saved heroes
 * (InitWorld) only retextures and reorders the heroes. Zombies are configured in one pass after
 * all of them are inserted. InvasionTimer counts down and, once the timer goes negative, spawns
 * the boss a single time and freezes obstacles and respawning.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Linq;
using XNACS1Lib;

namespace TordaNor
{
    class LevelThree : Level 
    {
        /// <summary>
        /// Read again on each access, so edge spawns follow the world's current width.
        /// </summary>
        float trueWidth => World.WorldDimension.X;
        public LevelThree(HeroSet heros, int difficulty): base(heros, difficulty)
        {
            //change HP label colors for visiblity.
            heros.setHPLabelColors(Color.Black);
        }
        public LevelThree(bool twoPlayers, int difficulty): base(twoPlayers, difficulty)
        {

        }

        /// <summary>
        /// Fresh-start setup; the stat boosts here are not applied in InitWorld, where saved heroes
        /// keep their own stats.
        /// </summary>
        protected override void InitializeWorld(bool twoPlayerMode)
        {
            base.InitializeWorld(twoPlayerMode);

            //Change texture
            message.Texture = "AlpentalPass";
            bg.setTileTexture(0, "lvl3t6");
            bg.setTileTexture(1, "lvl3t5");
            bg.setTileTexture(2, "lvl3t4");
            bg.setTileTexture(3, "lvl3t3");
            bg.setTileTexture(4, "lvl3t2");
            bg.setTileTexture(5, "lvl3t1");
            //Set Lilly over
            Lilly.increaseMaxHP(300);
            // Passes a negative amount right after raising the maximum by 300, keeping current HP
            // in step with the new cap.
            Lilly.reduceHP(-300);
            Lilly.multiplyDamage(1.8f);
            //Set Doggy over
            if(twoPlayerMode){
                // Doggy is only boosted in two-player mode.
                Doggy.increaseMaxHP(300);
                Doggy.reduceHP(-300);
                Doggy.multiplyDamage(1.8f);
            }

            heros.changeToAlpha();
            heros.fixLayers();
        }
        
        protected override void InitWorld(HeroSet savedHeros)
        {
            base.InitWorld(savedHeros);
            //Change texture
            bg.setTileTexture(0, "lvl3t6");
            bg.setTileTexture(1, "lvl3t5");
            bg.setTileTexture(2, "lvl3t4");
            bg.setTileTexture(3, "lvl3t3");
            bg.setTileTexture(4, "lvl3t2");
            bg.setTileTexture(5, "lvl3t1");

            heros.changeToAlpha();
            message.Texture = "AlpentalPass";
            heros.fixLayers();
        }


        protected override void InitializeMusic()
        {
            XNACS1Base.PlayBackgroundAudio("ZeroProjectLostKingdom", 0.0f); //just so its not overlapping with level2.
            StopBackgroundAudio();
            // Only this track plays at volume 0.5 once setup finishes.
            XNACS1Base.PlayBackgroundAudio("ZeroProjectBreathOfFreedom", .50f);
        }

        public override void InitializeZombies()
        {
            float yPos = 100f;
            // Two rows, at y 100 and then 60. Each row always adds one ski zombie and one
            // snowmobile zombie at x 20–70, plus a snow bunny at each side edge. Bunnies use a
            // wider y spread of -30 to +150, so a row gives 8 zombies before difficulty extras.
            for (int i = 0; i < 2; i++)
            {
                zombies.Insert(new SkiZombie(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)),drops, twoPlayerMode));
                zombies.Insert(new SnowMobileZombie(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
                zombies.Insert(new SnowBunnyZombie(new Vector2(5, yPos + XNACS1Base.RandomInt(-30, 150)), drops, twoPlayerMode));
                zombies.Insert(new SnowBunnyZombie(new Vector2(trueWidth - 5, yPos + XNACS1Base.RandomInt(-30, 150)), drops, twoPlayerMode));

                insertExtraDifficultyZombies(yPos);

                yPos -= 40f;
            }
            // Runs after every insert so the difficulty extras also get HP bars, targets and
            // difficulty.
            zombies.setAllHPBarsFront();
            zombies.AcquireTargets(heros);
            zombies.setDifficulty(difficultyLevel);
        }
        public override void insertExtraDifficultyZombies(float yPos)
        {
            // The thresholds stack. Difficulty 0 adds nothing, 1–2 adds a ski zombie, 3 also adds
            // a snowmobile, and 4 or more adds all four. At 4 or more a row has 8 zombies, 16 in
            // all.
            if (difficultyLevel >= 1)
                zombies.Insert(new SkiZombie(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
            if (difficultyLevel >= 3)
                zombies.Insert(new SnowMobileZombie(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
            if (difficultyLevel >= 4)
            {
                zombies.Insert(new SnowBunnyZombie(new Vector2(5, yPos + XNACS1Base.RandomInt(-30, 150)), drops, twoPlayerMode));
                zombies.Insert(new SnowBunnyZombie(new Vector2(trueWidth - 5, yPos + XNACS1Base.RandomInt(-30, 150)), drops, twoPlayerMode));
            }
        }
        public override void InitializeObstacles()
        {
            float yPos = 80f;
            float xPos = 25f;
            // Runs once, placing one ice patch at (25, 80) and drawing it on top.
            for (int i = 0; i < 1; i++)
            {
                obstacles.Add(new IcePatch(new Vector2(xPos, yPos),obstacles));
                yPos += XNACS1Base.RandomFloat(100f, 200f);
                obstacles.Last().TopOfAutoDrawSet();
            }
            // Four snowballs at random x 20–80 and y 30–100.
            for (int i = 0; i < 4;i++){
                yPos = XNACS1Base.RandomInt(30, 100);
                xPos = XNACS1Base.RandomInt(20, 80);
                obstacles.Add(new SnowBall(new Vector2(xPos, yPos)));
            }
            //make sure snowball goes in the back though.
            heros.SetHerosOnTop();
            //Bushes
            yPos = 70f;
            // Left-edge bushes at 1% of the width, at y 70 and 210.
            for (int i = 0; i < 2; i++)
            {
                obstacles.Add(new SnowBush(new Vector2(trueWidth * .01f, yPos)));
                yPos += 140f;
            }

            yPos = 40f;
            // Right-edge bushes at 99% of the width, at y 40 and 140.
            for (int i = 0; i < 2; i++)
            {
                obstacles.Add(new SnowBush(new Vector2(trueWidth * .99f, yPos)));
                yPos += 100f;
            }
            //Trees
            yPos = 120f;
            // Trees in the left quarter at y 120 and 60, then in the right quarter at the same
            // heights.
            for (int i = 0; i < 2; i++)
            {
                obstacles.Add(new SnowTree(new Vector2(XNACS1Base.RandomFloat(trueWidth * .01f, trueWidth * .25f), yPos)));
                yPos -= 60f;
            }
            yPos = 120f;
            for (int i = 0; i < 2; i++)
            {
                obstacles.Add(new SnowTree(new Vector2(XNACS1Base.RandomFloat(trueWidth * .75f, trueWidth), yPos)));
                yPos -= 60f;
            }
        }

        protected override void InvasionTimer()
        {
            // The state check below keeps the boss from being created again on later calls once
            // the timer is negative.
            mLevelTimer -= mLevelTimeDelta;
            if (mLevelTimer < 0 && mCurrentState != GameState.Boss)
            {
                XNACS1Base.PlayBackgroundAudio("ZeroProjectLostKingdom",0.7f);
                XNACS1Base.PlayACue("Boss3Intro");
                // The boss appears centred horizontally, 10 units below the top of the world.
                Boss = new BossThree(new Vector2(XNACS1Base.World.WorldDimension.X / 2, XNACS1Base.World.WorldMax.Y - 10), 15.0f, 17.0f, 5000, 0.0f, 0.0f);
                Boss.AcquireTarget(heros);
                // Difficulty 6 is passed to the boss as difficulty 0. Every other level is passed
                // through unchanged.
                if (difficultyLevel == 6)
                    Boss.setDifficulty(0);
                else
                    Boss.setDifficulty(difficultyLevel);
                mCurrentState = GameState.Boss;
                obstacles.Pause();
                zombies.stopRespawn();
                // Obstacles are paused, zombie respawning stops and only friendly zombies remain,
                // leaving the fight to the boss.
                obstacles.reInitialize = false;
                zombies.removeAllButFriends();
            }
            // Called on every call, outside the timer check.
            bg.pauseMovement();
        }

        public override void spawnRandomZombies()
        {
            //snow bunnies will run amock
        }
    }
}
