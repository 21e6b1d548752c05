/*
 * Level one builds a road scene on top of Level, with road tiles, music, fixed and random
 * obstacles, zombie waves sized by difficulty and a boss phase when the level timer runs out. The
 * constructor sets mLevelTimer to 34000. InvasionTimer lowers it by mLevelTimeDelta on each call
 * and, the first time it goes below zero, spawns BossOne, stops zombie respawn, pauses obstacles
 * and switches the game to the Boss state. spawnRandomZombies is overridden with no behaviour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    public class LevelOne : Level
    {
        public LevelOne(bool twoPlayers, int difficulty) : base(twoPlayers, difficulty)
        {
            // Starting value of the countdown that InvasionTimer reduces.
            mLevelTimer = 34000;
        }

        protected override void InitializeWorld(bool twoPlayers)
        {
            base.InitializeWorld(twoPlayers);

            message.Texture = "LillysNeighborhood";
            
            // All seven tiles, 0 to 6, use the same road texture.
            bg.setTileTexture(0, "roadTile");
            bg.setTileTexture(1, "roadTile");
            bg.setTileTexture(2, "roadTile");
            bg.setTileTexture(3, "roadTile");
            bg.setTileTexture(4, "roadTile");
            bg.setTileTexture(5, "roadTile");
            bg.setTileTexture(6, "roadTile");
        }

        protected override void InitializeMusic()
        {
            XNACS1Base.PlayBackgroundAudio("ZeroProjectKnightsOfDarkness", 0.0f);
            StopBackgroundAudio();
            XNACS1Base.PlayBackgroundAudio("ZeroProjectGothic", 0.5f);
        }

        public override void InitializeObstacles()
        {
            // The two bush columns sit at x 0 and x 100, each with bushes at y 9, 39 and 69.
            float Yposition = 9;

            //initiate bush column 1
            for (int i = 0; i < 3; i++)
            {
                obstacles.Add(new Bush(new Vector2(0, Yposition)));
                Yposition += 30;
            }

            Yposition = 9;

            //initiate bush column 2
            for (int i = 0; i < 3; i++)
            {
                obstacles.Add(new Bush(new Vector2(100, Yposition)));
                Yposition += 30;
            }

            Yposition = 70;

            //initiate pink car
            for (int i = 0; i < 1; i++)
            {
                // Each of these loops runs once, giving one pink car at (1, 70), one yellow car at
                // (99, 40) and one hydrant at (20, 20).
                obstacles.Add(new PinkCarRight(new Vector2(1, Yposition)));


                Yposition += 140;
            }

            Yposition = 40;

            //initiate yellow car
            for (int i = 0; i < 1; i++)
            {
                obstacles.Add(new YellowCarLeft(new Vector2(99, Yposition)));

                Yposition += 100;
            }

            Yposition = 20;
            float Xposition = 20;
            //initiate fire hydrants
            for (int i = 0; i < 1; i++)
            {
                obstacles.Add(new FireHydrant(new Vector2(Xposition, Yposition)));
                Yposition += 50;
            }

            //initate burning paper
            for (int i = 0; i < 2; i++)
            {
                // Two papers, each at a random x between 20 and 80 and a random y between 20 and
                // 300.
                obstacles.Add(new BurningPaper(new Vector2(XNACS1Base.RandomInt(20, 80), XNACS1Base.RandomInt(20, 300))));
            }

            //initiate fires
            for (int i = 0; i < 3; i++)
            {
                Yposition = XNACS1Base.RandomInt(30, 600);
                Xposition = XNACS1Base.RandomInt(20, 80);
                obstacles.Add(new Fire1(new Vector2(Xposition, Yposition)));
            }
            // The trash cans are added after this call and each is raised with TopOfAutoDrawSet.
            heros.SetHerosOnTop();
            //initiate trash cans
            Yposition = 80;
            Xposition = 25;

            for (int i = 0; i < 2; i++)
            {
                // The cans form a zigzag: (25, 80) and (45, 110) in this loop, then x is 65 and y
                // is 140, so the next loop places (65, 140) and (45, 170).
                obstacles.Add(new RollingTrashCan(new Vector2(Xposition, Yposition)));
                Xposition += 20;
                Yposition += 30;
                obstacles.Last().TopOfAutoDrawSet();
            }

            for (int i = 0; i < 2; i++)
            {
                obstacles.Add(new RollingTrashCan(new Vector2(Xposition, Yposition)));
                Xposition -= 20;
                Yposition += 30;
                obstacles.Last().TopOfAutoDrawSet();
            }
        }

        public override void InitializeZombies()
        {
            // Two passes, with bands centred at y 60 and y 100, and each zombie placed within ±30
            // of its band.
            float level = 60;

            for(int i = 0; i < 2; i++)
            {
                // Each pass always adds two cheerleaders and one professor before the difficulty
                // extras.
                zombies.Insert(new WSUCheerleaderZombie(new Vector2(XNACS1Base.RandomInt(20, 70), level + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
                zombies.Insert(new ProfessorZombie(new Vector2(XNACS1Base.RandomInt(20, 70), level + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));

                zombies.Insert(new WSUCheerleaderZombie(new Vector2(XNACS1Base.RandomInt(20, 70), level + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));

                insertExtraDifficultyZombies(level);

                level += 40;
            }

            zombies.setAllHPBarsFront();
            zombies.AcquireTargets(heros);
            // Targets and difficulty are set after all inserts, so they cover the difficulty
            // extras too.
            zombies.setDifficulty(difficultyLevel);
        }

        /// <summary>
        /// Difficulty 1 or 2 adds one cheerleader, 3 also adds a professor, and 4 or more adds a
        /// second professor. At difficulty 4 a pass has 6 zombies, 12 in all.
        /// </summary>
        public override void insertExtraDifficultyZombies(float yPos)
        {
            if (difficultyLevel >= 1)
            {
                zombies.Insert(new WSUCheerleaderZombie(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
            }

            if (difficultyLevel >= 3)
            {
                zombies.Insert(new ProfessorZombie(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
            }

            if (difficultyLevel >= 4)
            {
                zombies.Insert(new ProfessorZombie(new Vector2(XNACS1Base.RandomInt(20, 70), yPos + XNACS1Base.RandomInt(-30, 30)), drops, twoPlayerMode));
            }
        }

        protected override void InvasionTimer()
        {
            mLevelTimer -= mLevelTimeDelta;

            // The Boss-state test lets this block run only once, while bg.pauseMovement below runs
            // on every call.
            if (mLevelTimer < 0 && mCurrentState != GameState.Boss)
            {
                XNACS1Base.PlayACue("Boss1Intro");
                XNACS1Base.PlayBackgroundAudio("ZeroProjectKnightsOfDarkness", 0.7f);
                // The boss starts at the horizontal middle of the world, 10 units below the top
                // edge.
                Boss = new BossOne(new Vector2(XNACS1Base.World.WorldDimension.X / 2, XNACS1Base.World.WorldMax.Y - 10), 15, 17, 3000, 0.5f, 0);
                Boss.AcquireTarget(heros);
                // Difficulty 6 is passed to the boss as 0, and every other level is passed
                // unchanged.
                Boss.setDifficulty(difficultyLevel == 6 ? 0 : difficultyLevel);
                zombies.stopRespawn();
                zombies.removeAllButFriends();
                mCurrentState = GameState.Boss;
                obstacles.reInitialize = false;
                obstacles.Pause();
                heros.fixLayers();
            }
            bg.pauseMovement();
        }

        public override void spawnRandomZombies()
        {
            //do nothing
        }

        protected override void sayBossWarning()
        {
            XNACS1Base.PlayACue("LillyWhatsThat");
        }
    }
}
