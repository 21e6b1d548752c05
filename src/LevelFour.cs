/*
 * Sets up a grass-valley level with a tiled background, stronger heroes, zombies scaled by
 * difficulty, and decorative obstacles, then switches to a boss fight when the level timer runs
 * out. The class overrides hooks of Level. InitializeWorld builds a fresh world, while InitWorld
 * rebuilds from saved heroes. InitLevelObjects places obstacles, then zombies, then trees, and
 * re-layers the heroes. InvasionTimer counts down and, once, spawns the boss, freezes obstacles
 * and respawns, and clears non-friend zombies.
 */
using System;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;           
using TordaNor.Osbtacles.Lvl4;

namespace TordaNor
{
    class LevelFour : Level
    {
        public LevelFour(HeroSet heros,  int difficulty) : base(heros, difficulty) { }
        public LevelFour(Boolean twoPlayers, int difficulty) : base(twoPlayers, difficulty) { }

        protected override void InitializeWorld(Boolean twoPlayerMode)
        {
            base.InitializeWorld(twoPlayerMode);

            bg.setTileTexture(0, "grass6"); //bg tiles
            bg.setTileTexture(1, "grass5");
            bg.setTileTexture(2, "grass4");
            bg.setTileTexture(3, "grass3");
            bg.setTileTexture(4, "grass2");
            bg.setTileTexture(5, "grass1");

            message.Texture = "SungValley";
            // The maximum HP rises by 500, and passing -500 to reduceHP is paired with it, so
            // current HP is raised along with the cap.
            Lilly.increaseMaxHP(500); // increase the HP for the player, so they have a better chance
            Lilly.reduceHP(-500);
            Lilly.multiplyDamage(2.2f);
            // The second hero gets the same boost only in two-player mode, since Doggy is used
            // only then.
            if (twoPlayerMode)
            {
                Doggy.increaseMaxHP(500);
                Doggy.reduceHP(-500);
                Doggy.multiplyDamage(2.2f);
            }
            heros.fixLayers();
        }

        protected override void InitWorld(HeroSet savedHeros) // init from previously saved heros
        {
            base.InitWorld(savedHeros); 
            bg.setTileTexture(0, "grass6"); //outer bgs
            bg.setTileTexture(1, "grass5");
            bg.setTileTexture(2, "grass4");
            bg.setTileTexture(3, "grass3");
            bg.setTileTexture(4, "grass2");
            bg.setTileTexture(5, "grass1");
            message.Texture = "SungValley";
            // Saved heroes keep the stats they carried over, so the HP and damage boost from
            // InitializeWorld is not applied again here.
            heros.changeToAdditive();
            heros.resetVelocity();
            heros.fixLayers();
        }

        protected override void InitializeMusic()
        {
            XNACS1Base.PlayBackgroundAudio("ZeroProjectBattleAtMistyValley", 0.0f); // this, has to be played, BEFORE and STOPPED this way, otherwise it won't work.
            base.StopBackgroundAudio();
            // The battle track played silently above comes back in InvasionTimer at 0.7 volume
            // when the boss appears.
            XNACS1Base.PlayBackgroundAudio("ZeroProjectDawnOfNewEra", 0.5f);

        }

        public override void InitializeZombies()
        {
            float yPos = 100;
            // There are two passes, at yPos 100 and then 60. Each pass inserts two zombies at
            // random x from 20 to 70 near yPos, one at x=5 spread further in y, and the difficulty
            // extras. That gives 6 zombies at difficulty 0 and 14 at difficulty 4 or higher.
            for (int i = 0; i < 2; i ++)
            {
                zombies.Insert(new KelvinZombieOne(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
                zombies.Insert(new KelvinZombieTwo(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
                zombies.Insert(new KelvinZombieOne(new Vector2(5, yPos + XNACS1Base.RandomInt(-30, 150)), drops, twoPlayerMode));
                insertExtraDifficultyZombies(yPos);
                yPos -= 40;
            }
            // These calls run after every insert so that each zombie, including the extras, gets
            // its HP bar layer, targets and difficulty.
            zombies.setAllHPBarsFront();
            zombies.AcquireTargets(heros);
            zombies.setDifficulty(difficultyLevel);
        }

        /// <summary>
        /// initializes all the other level objects, with overrides that can be controlled.
        /// </summary>
        public override void InitLevelObjects()
        {
            InitializeObstacles();
            InitializeZombies();
            initTrees();
            heros.fixLayers();
        }

        /// <summary>
        /// Plays any end game sound
        /// </summary>
        public override void playFinish()
        {
            // Without this flag the cue would restart on every call once the game has ended.
            if (!playingEnd) // check in case this happens multiple times
            {
                // Any state other than GameOver plays the win cue.
                XNACS1Base.PlayACue(mCurrentState == GameState.GameOver ? "LillyLose" : "LillyWeWon"); // play sound
                playingEnd = true;
            }
        }

        /// <summary>
        /// Creates the extra 'zombies' for extra difficulty 
        /// </summary>
        /// <param name="yPos">yPos for the initiation of the zombies.</param>
        public override void insertExtraDifficultyZombies(float yPos)
        {
            // The thresholds add up. Difficulty 1 or 2 adds one zombie per pass, 3 adds two, and 4
            // or higher adds four, including a KelvinZombieTwo on each side at x 5 and x 95.
            if (difficultyLevel >= 1)
            {
                zombies.Insert(new KelvinZombieOne(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
            }
            if (difficultyLevel >= 3)
            {
                zombies.Insert(new KelvinZombieOne(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
            }
            if (difficultyLevel >= 4)
            {
                zombies.Insert(new KelvinZombieTwo(new Vector2(5, yPos + XNACS1Base.RandomInt(-30, 150)), drops, twoPlayerMode));
                zombies.Insert(new KelvinZombieTwo(new Vector2(95, yPos + XNACS1Base.RandomInt(-30, 150)), drops, twoPlayerMode));
            }
        }

        /// <summary>
        /// Initializes the trees on both sides.
        /// </summary>
        public void initTrees()
        {
            float currentYPos = 120;
            // Trees are placed at x=0 with y 120 and 60, and at x=100 raised by 10, at y 130 and
            // 70.
            for (int i = 0; i < 2; i ++)
            {
                obstacles.Add(new ValleyTree(new Vector2(0, currentYPos)));
                obstacles.Add(new ValleyTree(new Vector2(100, currentYPos + 10)));
                currentYPos -= 60;
            }
        }

        /// <summary>
        /// Initializes the flowers, cows and other obstacles on the field.
        /// </summary>
        public override void InitializeObstacles()
        {
            heros.SetHerosOnTop();
            float currentYPos = 70; // left side init
            // Each of these loops runs once. The result is a red flower at (1,70), white flowers
            // at (99,40) and (2,60), and a red flower at random x 1–25 with y 120.
            for (int i = 0; i < 1; i ++)
            {
                obstacles.Add(new RedFlowers(new Vector2(1, currentYPos)));
                currentYPos += 140;
            }
           currentYPos = 40;
           for (int i = 0; i < 1; i++)
            {
                obstacles.Add(new WhiteFlowers(new Vector2(99, currentYPos)));
                obstacles.Add(new WhiteFlowers(new Vector2(2, currentYPos + 20)));
                currentYPos += 100;
            }

            currentYPos = 120;

            for (int i = 0; i < 1; i++) // left side
            {
                obstacles.Add(new RedFlowers(new Vector2(XNACS1Base.RandomFloat(1,25), currentYPos)));
                currentYPos -= 60;
            }
            // Both cows start at x=-5, and each gets its own random y from 30 to 100.
            for (int i = 0; i < 2; i ++)
            {
                currentYPos = XNACS1Base.RandomInt(30, 100);
                obstacles.Add(new MooCow(new Vector2(-5, currentYPos)));
            }
            // The house and LillysBro sit at y 620 and 600, far above the other objects.
            obstacles.Add(new House(new Vector2(40, 620)));
            obstacles.Add(new LillysBro(new Vector2(7, 600)));
        }

        protected override void sayBossWarning()
        {
            XNACS1Base.PlayACue("LillyLookItsMyBrother");
        }


        public override void setText(ref string Winner)
        {
            // Winner is set through ref, and every state other than Win gets the losing text.
            Winner = mCurrentState == GameState.Win ? "You Win! Awesome!\n" : "You lose, you never see your brother again.. What a failure..\n";
        }

        protected override void InvasionTimer()
        {
            mLevelTimer -= mLevelTimeDelta;

            // The state check makes this block run only once, because after mCurrentState becomes
            // Boss the condition is false on later calls.
            if (mLevelTimer < 0 && mCurrentState != GameState.Boss)
            {
                XNACS1Base.PlayBackgroundAudio("ZeroProjectBattleAtMistyValley", 0.7f);
                XNACS1Base.PlayACue("SungSpeech");
                Boss = new KelvinBoss(new Vector2(XNACS1Base.World.WorldDimension.X / 2, XNACS1Base.World.WorldMax.Y - 10));
                Boss.AcquireTarget(heros);
                // Difficulty 6 is mapped to boss difficulty 0, and every other level is passed
                // through unchanged.
                Boss.setDifficulty(difficultyLevel == 6 ? 0 : difficultyLevel);
                mCurrentState = GameState.Boss;
                obstacles.Pause();
                zombies.stopRespawn();
                // Turning off reInitialize together with Pause and stopRespawn keeps obstacles and
                // zombies from returning during the boss fight.
                obstacles.reInitialize = false;
                zombies.removeAllButFriends(); //getting out our samll guys bc it seems the game gets slow otherwise.
                heros.fixLayers();
            }
            // This runs on every call, not only when the boss spawns.
            bg.pauseMovement();
        }
        /// <summary>
        /// Spawning zombies in, default nothing
        /// </summary>
        public override void spawnRandomZombies()
        {
            
        }
    }
}
