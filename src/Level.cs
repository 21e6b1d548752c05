/*
 * Runs one game level as a state machine over GameState. The flow is Menu, then Intro, then
 * Invasion, then Boss, and it ends in Win or GameOver. When not paused, Update calls UpdateWorld,
 * which dispatches on mCurrentState. When paused, Update drives the Pause menu and darkens a black
 * overlay instead. Either constructor sets difficultyLevel and then builds the background, heroes,
 * obstacles, zombies, drops, popups and score label. In Invasion, InvasionTimer counts mLevelTimer
 * down until it goes below zero, then creates a BossTwo and switches to Boss. The hero, zombie,
 * boss, obstacle and drop sets are passed into each other's Update calls every frame.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XNACS1Lib;

namespace TordaNor
{
    public class Level: XNACS1Base
    {
        /// <summary>
        /// Reload value for zombieSpawnTimer. At 0 a wave spawns, the timer resets to 180 and is
        /// decremented in the same call, so waves come every 180 calls of spawnRandomZombies. The
        /// field starts at 0, so the first Boss update spawns a wave at once.
        /// </summary>
        protected const int defaultSpawnTimer = 180;
        /// <summary>
        /// Subtracted from mLevelTimer on each Invasion update. From 58400 the timer first goes
        /// below zero on call 2921 (58400 - 20*2921 = -20), which brings in the boss. The boss
        /// warning fires on call 2831, at value 1780.
        /// </summary>
        protected const float mLevelTimeDelta = 20;
        protected float mLevelTimer = 58400;
        protected bool playingEnd = false;
        protected Hero Lilly;
        protected ScrollingBackground bg;
        protected ZombieSet zombies;
        protected PopupWindow message;
        protected PopupWindow message3;
        protected PopupWindow message4;
        protected PopupWindow message5;
        protected ObstacleSet obstacles;
        /// <summary>
        /// Starts at the world's top edge and grows by 0.02 on each Invasion update.
        /// </summary>
        protected float totalYMovement = World.WorldMax.Y;
        protected Boss Boss;
        protected DropSet drops;
        protected bool paused;
        /// <summary>
        /// Assigned only in the constructors, before the world is built, because InitializeZombies
        /// and the boss setup read it.
        /// </summary>
        protected readonly int difficultyLevel;
        /// <summary>
        /// Transparent rectangles with white labels. topEcho moves left to x 50 in two-player mode.
        /// </summary>
        protected XNACS1Rectangle topEcho;
        protected XNACS1Rectangle botEcho;
        /// <summary>
        /// Full-screen black overlay. fadeOut raises its alpha while paused, and fadeIn lowers it
        /// back to zero afterwards.
        /// </summary>
        protected XNACS1Rectangle screenFade;
        protected HeroSet heros;
        protected Hero Doggy;
        protected int zombieSpawnTimer;
        protected bool twoPlayerMode;
        protected Pause pause;
        /// <summary>
        /// Tint of the intro popup. displayMessage lowers its alpha near the end of the intro.
        /// </summary>
        protected Color fadeColor = Color.White;
        protected ScoreLabel score;
        /// <summary>
        /// Keeps the boss warning cue to a single play per level.
        /// </summary>
        protected bool playedBossWarning = false;

        protected GameState mCurrentState;

        /// <summary>
        /// The intro lasts until ticks passes interval; see displayMessage for the count.
        /// </summary>
        protected int interval;
        protected int ticks;

        /// <summary>
        /// Builds a level around a HeroSet carried over from earlier play. Two or more heroes raise
        /// the difficulty by one unless it is already 6. For example, difficulty 2 with two heroes
        /// becomes 3, and 6 stays 6.
        /// </summary>
        public Level(HeroSet heros, int difficulty)
        {
            if (heros.getLength() >= 2 && difficulty != 6) {
                this.difficultyLevel = difficulty + 1;
            } else {
                this.difficultyLevel = difficulty;
            }
            // Must run after difficultyLevel is set, since zombie creation reads it.
            InitWorld(heros);
        }

        /// <summary>
        /// Starts a new game with fresh heroes. It uses the same rule: two players add one to the
        /// difficulty, except at 6.
        /// </summary>
        public Level(bool twoPlayers, int difficulty)
        {
            if (twoPlayers)
            {
                if (difficulty != 6)
                {
                    this.difficultyLevel = difficulty + 1;
                }
                else
                {
                    this.difficultyLevel = 6;
                }
                InitializeWorld(true);
            }
            else
            {
                this.difficultyLevel = difficulty;
                InitializeWorld(false);
            }
        }

        /// <summary>
        /// Creates the heroes first, because InitLevelObjects targets zombies at them and layers
        /// them over obstacles, and the score label reads their total.
        /// </summary>
        protected virtual void InitializeWorld(bool twoPlayerMode)
        {
            InitializeMusic();
            heros = new HeroSet();
            // Six tile textures make up the scrolling forest background.
            bg = new ScrollingBackground(0.2f, false);
            bg.setTileTexture(0, "level25");
            bg.setTileTexture(1, "level26");
            bg.setTileTexture(2, "level27");
            bg.setTileTexture(3, "level28");
            bg.setTileTexture(4, "level29");
            bg.setTileTexture(5, "level210");
            obstacles = new ObstacleSet();
            // Menu lasts one UpdateWorld call and then hands over to Intro.
            mCurrentState = GameState.Menu;
            totalYMovement = World.WorldMax.Y;

            this.twoPlayerMode = twoPlayerMode;

            // Player one starts at the horizontal centre, 7 units up.
            Vector2 pos = new Vector2(World.WorldMax.X / 2.0f, 7.0f);

            Lilly = new Hero(pos, "Lilly", PlayerIndex.One, twoPlayerMode);
            heros.Add(Lilly);

            if (twoPlayerMode)
            {
                // Player two starts to the right of player one.
                Doggy = new Hero(new Vector2(World.WorldMax.X / 2.0f + 25.0f, 7.0f), "Doggy", PlayerIndex.Two, twoPlayerMode);
                heros.Add(Doggy);
            }
            drops = new DropSet();
            // The overlay is 120 by 70 and centred. Alpha 0 keeps it invisible, and it is only
            // drawn once pauseGame adds it.
            screenFade = new XNACS1Rectangle(new Vector2(World.WorldMax.X / 2.0f, World.WorldMax.Y / 2.0f), 120.0f, 70.0f);
            Color temp = Color.Black;
            temp.A = 0;
            screenFade.Color = temp;
            screenFade.RemoveFromAutoDrawSet();
            zombies = new ZombieSet();
            message = new PopupWindow("", World.WorldMax.X / 2, World.WorldMax.Y / 2 + 7.0f, 50.0f, 28.0f, "DarkForest");
            message3 = new PopupWindow("Game Over :(", World.WorldMax.X / 2, World.WorldMax.Y / 2, 70.0f, 40.0f, "");
            message4 = new PopupWindow("AY!  You saved the world!!", World.WorldMax.X / 2, World.WorldMax.Y / 2, 70.0f, 40.0f, "popupHearts");
            // "Paused" sits just above the pause menu, which is 20 high and centred on the screen.
            message5 = new PopupWindow("Paused",World.WorldMax.X / 2, World.WorldMax.Y / 2 + 14.0f, 20.0f, 5.0f, "popupHearts");
            message3.LabelColor = Color.White;
            // All popups start outside the auto-draw set. The intro popup is added back further
            // down, after the other objects exist, so it can be raised above them.
            message.RemoveFromAutoDrawSet();
            message3.RemoveFromAutoDrawSet();
            message4.RemoveFromAutoDrawSet();
            message5.RemoveFromAutoDrawSet();
            // The intro runs for about 120 ticks before Invasion starts.
            interval = 120;
            ticks = 0;
            InitLevelObjects();
            // In two-player mode topEcho sits at the centre instead of at x 92.
            if (!twoPlayerMode)
            {
                topEcho = new XNACS1Rectangle(new Vector2(92.0f, 55.0f), 70.0f, 4.0f);
            }
            else
            {
                topEcho = new XNACS1Rectangle(new Vector2(50.0f, 55.0f), 70.0f, 4.0f);
            }
            botEcho = new XNACS1Rectangle(new Vector2(92.0f, 3.0f), 70.0f, 4.0f) { Color = new Color(255, 255, 255, 0) };
            topEcho.Color = new Color(255, 255, 255, 0);
            topEcho.LabelColor = Color.White;
            botEcho.LabelColor = Color.White;
            // Everything starts frozen during the intro. displayMessage unpauses it when the intro
            // ends.
            zombies.pauseAnimation();
            heros.Pause();
            obstacles.Pause();
            // The pause menu is sized to the world bounds and stays hidden and undrawn until
            // Update pops it.
            pause = new Pause(World.WorldMax.X, World.WorldMin.X, World.WorldMax.Y, World.WorldMin.Y);
            pause.Hide();
            pause.RemoveFromAutoDrawSet();
            message.AddToAutoDrawSet();
            message.TopOfAutoDrawSet();
            // The score label sits near the top centre, shows the combined hero score, and is
            // drawn above the other objects.
            score = new ScoreLabel(48.0f, 54.0f, Color.White);
            score.setLetterSize(5.0f);
            score.setAlignment(TextLabel.Alignment.Center);
            score.loadString(heros.getTotalScore().ToString());
            score.AddToAutoDrawSet();
            score.TopOfAutoDrawSet();
        }

        /// <summary>
        /// Prepares carried-over heroes by reviving them, removing their shields and healing them.
        /// It derives twoPlayerMode from the hero count, and otherwise mirrors InitializeWorld.
        /// </summary>
        protected virtual void InitWorld(HeroSet savedHeros)
        {
            InitializeMusic();
            bg = new ScrollingBackground(0.2f, false);
            bg.setTileTexture(0, "level25");
            bg.setTileTexture(1, "level26");
            bg.setTileTexture(2, "level27");
            bg.setTileTexture(3, "level28");
            bg.setTileTexture(4, "level29");
            bg.setTileTexture(5, "level210");
            obstacles = new ObstacleSet();
            mCurrentState = GameState.Menu;
            totalYMovement = World.WorldMax.Y;
            heros = savedHeros;
            heros.Resurrect();
            heros.DeactivateShields();
            // More than one hero means two-player mode, which matches the constructor's difficulty
            // rule for two or more heroes.
            twoPlayerMode = (heros.getLength() > 1);
            heros.healHP();
            
            drops = new DropSet();
            screenFade = new XNACS1Rectangle(new Vector2(World.WorldMax.X / 2.0f, World.WorldMax.Y / 2.0f), 120.0f, 70.0f);
            Color temp = Color.Black;
            temp.A = 0;
            screenFade.Color = temp;
            screenFade.RemoveFromAutoDrawSet();
            zombies = new ZombieSet();
            message = new PopupWindow("", World.WorldMax.X / 2, World.WorldMax.Y / 2 + 7.0f, 50.0f, 27.0f, "DarkForest");
            message3 = new PopupWindow("Game Over :(", World.WorldMax.X / 2, World.WorldMax.Y / 2, 70.0f, 40.0f, "");
            message4 = new PopupWindow("AY!  You saved the world!!", World.WorldMax.X / 2, World.WorldMax.Y / 2, 60.0f, 40.0f, "popupHearts");
            message5 = new PopupWindow("Paused", World.WorldMax.X / 2, World.WorldMax.Y / 2 + 14.0f, 20.0f, 5.0f, "popupHearts");
            message.RemoveFromAutoDrawSet();
            message4.RemoveFromAutoDrawSet();
            message5.RemoveFromAutoDrawSet();
            message3.LabelColor = Color.White;
            interval = 120;
            ticks = 0;
            InitLevelObjects();
            if (!twoPlayerMode)
            {
                topEcho = new XNACS1Rectangle(new Vector2(92.0f, 55.0f), 70.0f, 4.0f);
            }
            else
            {
                topEcho = new XNACS1Rectangle(new Vector2(50.0f, 55.0f), 70.0f, 4.0f);
            }
            botEcho = new XNACS1Rectangle(new Vector2(92.0f, 3.0f), 70.0f, 4.0f) { Color = new Color(255, 255, 255, 0) };
            topEcho.Color = new Color(255, 255, 255, 0);
            topEcho.LabelColor = Color.White;
            botEcho.LabelColor = Color.White;
            zombies.pauseAnimation();
            heros.Pause();
            obstacles.Pause();
            // Retargets the zombies after InitLevelObjects has already targeted them once.
            zombies.AcquireTargets(heros);
            pause = new Pause(World.WorldMax.X, World.WorldMin.X, World.WorldMax.Y, World.WorldMin.Y);
            pause.Hide();
            pause.RemoveFromAutoDrawSet();
            message3.RemoveFromAutoDrawSet();
            message.AddToAutoDrawSet();
            message.TopOfAutoDrawSet();
            score = new ScoreLabel(48.0f, 54.0f, Color.White);
            score.setLetterSize(5.0f);
            score.setAlignment(TextLabel.Alignment.Center);
            score.loadString(heros.getTotalScore().ToString());
            score.AddToAutoDrawSet();
            score.TopOfAutoDrawSet();
        }

        /// <summary>
        /// The boss track is started at volume 0 and stopped before the level track starts at half
        /// volume.
        /// </summary>
        protected virtual void InitializeMusic()
        {
            PlayBackgroundAudio("ZeroProjectReturnOfTheKing",0.00f);
            StopBackgroundAudio();
            PlayBackgroundAudio("zeroprojectFairies", 0.50f);
        }

        public HeroSet getHeros()
        {
            return this.heros;
        }

        public int getPlayer1Score()
        {
            // The first hero in the set, which is Lilly in a fresh game.
            return heros.First().getScore();
        }

        public int getPlayer2Score()
        {
            // The last hero in the set. With one player this returns the same hero as
            // getPlayer1Score.
            return heros.Last().getScore();
        }

        /// <summary>
        /// Debug shortcuts. X sets the timer to 0, so the next Invasion update takes it to -20 and
        /// spawns the boss. Back jumps straight to Win.
        /// </summary>
        public void debugBoss()
        {
            if (GamePad.ButtonXClicked())
            {
                mLevelTimer = 0;
            }

            if (GamePad.ButtonBackClicked())
            {
                mCurrentState = GameState.Win;
            }
        }

        /// <summary>
        /// Places the mud patch and the rocks at fixed spots and the fire at random spots, then
        /// lifts the heroes above them. After that it adds three bushes at the left and right edges
        /// and four trees, two each on the left and right sides.
        /// </summary>
        public virtual void InitializeObstacles()
        {
            float yPos = 80;
            float xPos = 25;
            for (int i = 0; i < 1; i++)
            {
                obstacles.Add(new MudPatch(new Vector2(xPos, yPos),obstacles));
                yPos += RandomFloat(100, 200);
                obstacles.Last().TopOfAutoDrawSet();
            }
            yPos = 20;
            xPos = 20;
            for (int i = 0; i < 2; i++)
            {
                // The two rocks go at (20, 20) and (20, 70).
                obstacles.Add(new Rocks(new Vector2(xPos, yPos)));
                yPos += 50;
            }
            for (int i = 0; i < 2; i++)
            {
                obstacles.Add(new Rocks2(new Vector2(RandomInt(20, 80), RandomInt(20, 100))));
            }
            //Random number of fire hazards
            for (int i = 0; i < 2; i++)
            {
                yPos = RandomInt(30, 100);
                xPos = RandomInt(20, 80);
                obstacles.Add(new Fire1(new Vector2(xPos,yPos)));
            }
            // Heroes are raised above the obstacles added so far, before the bushes and trees are
            // added.
            heros.SetHerosOnTop();
            //Bushes                  
            yPos = 70;
            for (int i = 0; i < 2; i++)
            {
                // The left-edge bushes go at y 70 and 210.
                obstacles.Add(new Bush(new Vector2(1, yPos)));
                yPos += 140;
            }
            yPos = 40;
            for (int i = 0; i < 1; i++)
            {
                obstacles.Add(new Bush(new Vector2(99, yPos)));
                yPos += 100;
            }
            //Trees
            yPos = 120;
            for (int i = 0; i < 2; i++)
            {
                // Left-side trees take a random x from 1 to 25 and sit at y 120 and 60. The next
                // loop places the right-side trees the same way.
                obstacles.Add(new Tree(new Vector2(RandomFloat(1,25), yPos)));
                yPos -= 60;
            }
            yPos = 120;
            for (int i = 0; i < 2; i++)
            {
                obstacles.Add(new Tree(new Vector2(RandomFloat(75, 100), yPos)));
                yPos -= 60;
            }
        }

        /// <summary>
        /// Fills two rows centred at y 100 and y 60, each with a random vertical offset between -30
        /// and 30. Each row gets one bat zombie, two forest zombies and the difficulty extras. For
        /// example, difficulty 4 gives 3 + 3 = 6 per row, 12 in all, and difficulty 0 gives 6 in
        /// all.
        /// </summary>
        public virtual void InitializeZombies()
        {
            float yPos = 100;
            for (int i = 0; i < 2; i++)
            {
                zombies.Insert(new BatZombie(new Vector2(RandomInt(20, 70), yPos + RandomInt(-30, 30)), drops, twoPlayerMode));
                zombies.Insert(new ForestZombie(new Vector2(RandomInt(20, 70), yPos + RandomInt(-30, 30)), drops, twoPlayerMode));
                zombies.Insert(new ForestZombie(new Vector2(RandomInt(20, 70), yPos + RandomInt(-30, 30)), drops, twoPlayerMode));
                insertExtraDifficultyZombies(yPos);
                yPos -= 40;
            }
            zombies.setAllHPBarsFront();
            // Targeting and difficulty are set after every zombie is inserted, so the extras get
            // them too.
            zombies.AcquireTargets(heros);
            zombies.setDifficulty(difficultyLevel);
        }

        /// <summary>
        /// Used only in the Boss state, because it dereferences Boss. Each wave inserts
        /// RandomInt(1, 5) baby zombies and then retargets and re-rates the whole set. It lifts the
        /// boss HP bar and fixes hero layers so the new zombies do not cover them.
        /// </summary>
        public virtual void spawnRandomZombies()
        {
            if (zombieSpawnTimer == 0)
            {
                zombieSpawnTimer = defaultSpawnTimer;
                int count = RandomInt(1, 5);
                for (int i = 0; i < count; i++)
                {
                    zombies.Insert(new BabyZombie(new Vector2(RandomInt(20, 70), RandomInt(10,51)), drops, twoPlayerMode));
                }
                zombies.AcquireTargets(heros);
                zombies.setDifficulty(difficultyLevel);
                this.Boss.setHPBarFront();
                heros.fixLayers();
                // Drops stay frozen during the boss fight.
                drops.Pause();
            }            
            zombieSpawnTimer--;
        }

        /// <summary>
        /// Resumes every object that exists. Obstacles and drops stay paused in the Boss state,
        /// matching InvasionTimer and the Boss case in UpdateWorld. The overlay is left in place
        /// and fades back out through fadeIn.
        /// </summary>
        public void unPause()
        {
            paused = false;
            if (heros != null)
            {
                heros.unPause();
            }
            if (zombies != null)
            {
                zombies.unPause();
            }
            if (Boss != null)
            {
                Boss.unPause();
            }
            if (bg != null)
            {
                bg.startMovement();
            }
            if (obstacles != null)
            {
                if (mCurrentState != GameState.Boss)
                {
                    obstacles.unPause();
                }
            }
            if (drops != null)
            {
                if (mCurrentState != GameState.Boss)
                {
                    drops.unPause();
                }
            }
            pause.Hide();
            message5.RemoveFromAutoDrawSet();
        }

        /// <summary>
        /// Each threshold adds one zombie per row. Level 1 adds a bat, level 3 adds a forest
        /// zombie, and level 4 adds a second one, so level 2 adds the same as level 1.
        /// </summary>
        public virtual void insertExtraDifficultyZombies(float yPos)
        {
            if (difficultyLevel >= 1)
            {
                zombies.Insert(new BatZombie(new Vector2(RandomInt(20, 70), yPos + RandomInt(-30, 30)), drops, twoPlayerMode));
            }
            if (difficultyLevel >= 3)
            {
                zombies.Insert(new ForestZombie(new Vector2(RandomInt(20, 70), yPos + RandomInt(-30, 30)), drops, twoPlayerMode));
            }
            if (difficultyLevel >= 4)
            {
                zombies.Insert(new ForestZombie(new Vector2(RandomInt(20, 70), yPos + RandomInt(-30, 30)), drops, twoPlayerMode));
            }
        }

        /// <summary>
        /// Runs one frame. When running, it updates the world and lifts the overlay. When paused,
        /// Start resumes, and otherwise the overlay darkens. If UpdateWorld paused the game during
        /// this call, the second block below pops the menu in the same frame.
        /// </summary>
        public void Update()
        {
            if (!paused)
            {
                UpdateWorld();
                if (screenFade.Color.A > 0)
                {
                    fadeIn();
                }
            }
            else
            {
                if (GamePad.ButtonStartClicked())
                {
                    unPause();
                }
                else
                {
                    // fadeOut raises alpha 0, 6, ... up to 156, which takes 26 steps. fadeIn takes
                    // 156 back to exactly 0 in 6-step stages, so the byte never wraps.
                    fadeOut();
                }
            }
            if (paused)
            {
                if (pause.isHiding())
                {
                    pause.Pop();
                }
                pause.Update();
                // Continue or B hides the menu and resumes; an open menu keeps the game paused.
                if (pause.isHiding() && pause.getState() != Pause.MenuState.Exit)
                {
                    unPause();
                    pause.setState(Pause.MenuState.Unselected);
                }
                else if (pause.getState() == Pause.MenuState.Exit)
                {
                    // Exit from the menu clears the paused flag through unPause, then freezes
                    // every object again. Updates keep running in GameOver with nothing moving.
                    mCurrentState = GameState.GameOver;
                    unPause();
                    obstacles.Pause();
                    zombies.Pause();
                    heros.Pause();
                    bg.pauseMovement();
                    if (Boss != null)
                    {
                        Boss.Pause();
                    }
                }
            }
        }

        /// <summary>
        /// (int)RandomFloat(1, 5) truncates, so 4.7 gives 4 zombies.
        /// </summary>
        private void generateZombies()
        {
            int count = (int)RandomFloat(1, 5);
            for (int i = 0; i < count; i++)
            {
                addZombie();
            }
        }

        /// <summary>
        /// Color.A is a byte. Going down in steps of 6 from a multiple of 6 lands exactly on 0.
        /// </summary>
        private void fadeIn()
        {
            if (screenFade.Color.A > 0)
            {
                Color temp = screenFade.Color;
                temp.A -= 6;
                screenFade.Color = temp;
            }
        }

        private void fadeOut()
        {
            // Stops once alpha reaches 155 or more, which means 156 after 26 steps.
            if (screenFade.Color.A < 155)
            {
                Color temp =screenFade.Color;
                temp.A += 6;
                screenFade.Color = temp;
            }
        }
        /// <summary>
        /// InvasionTimer runs before the switch, so the update that creates the boss already runs
        /// the Boss case below.
        /// </summary>
        protected override void UpdateWorld()
        {
            if (mCurrentState == GameState.Invasion) {
                InvasionTimer();
            }
            switch (mCurrentState)
            {
                // Menu only stops the background and moves on to Intro in the same call.
                case GameState.Menu:
                    bg.pauseMovement();
                    mCurrentState = GameState.Intro;
                    break;
                case GameState.Intro:
                    bg.pauseMovement();
                    zombies.Pause();
                    heros.Pause();
                    obstacles.Pause();
                    displayMessage();
                    break;
                case GameState.Invasion:
                    // A GameOver set here does not stop this case, so heroes and drops still
                    // update for the rest of this call.
                    heroCheckHealth();
                    // InvasionTimer pauses the background on every call, and this line restarts
                    // it. In the Boss case it stays paused.
                    bg.startMovement();
                    totalYMovement += 0.02f;
                    updateHeroAndDrops();
                    break;
                case GameState.Boss:
                    heroCheckHealth();
                    bg.pauseMovement();
                    heros.UpdateWithBoss(Boss);
                    // Baby-zombie waves keep coming until the boss dies.
                    spawnRandomZombies();
                    updateHeroAndDrops();
                    if (Boss.DeadBoss())
                    {
                        mCurrentState = GameState.Win;
                        Boss.HideParticles();
                    }
                    drops.Pause();
                    break;
                case GameState.GameOver:
                    bg.pauseMovement();
                    heros.Pause();
                    zombies.Pause();
                    obstacles.Pause();
                    drops.Pause();
                    if (Boss != null)
                    {
                        Boss.Pause();
                        Boss.HideParticles();
                    }
                    // A on the game-over screen calls Exit.
                    if (GamePad.ButtonAClicked())
                    {
                        Exit();
                    }
                    break;
                case GameState.Win:
                    obstacles.Pause();
                    heros.Pause();
                    bg.pauseMovement();
                    zombies.Pause();
                    heros.HideParticles();
                    if (Boss != null)
                    {
                        Boss.HideParticles();
                    }
                    drops.Pause();
                    break;
            }
            // X calls Exit in any state except Menu.
            if (GamePad.ButtonXClicked() && mCurrentState != GameState.Menu)
            {
                Exit();
            }
            if (GamePad.ButtonStartClicked())
            {
                pauseGame();
            }
            if (heros.scoresChanged())
            {
                score.loadString(heros.getTotalScore().ToString());
            }
            // mLevelTimer changes only during Invasion, so the warning plays once, the first time
            // the timer drops below 1800.
            if (mLevelTimer < 1800 && !playedBossWarning) {
                sayBossWarning();
                playedBossWarning = true;
            }
            // With 20-unit steps the timer passes through 5180 down to 5020, which is nine
            // updates. Off-screen obstacles are cleared and respawning is switched off before the
            // boss arrives.
            if (mLevelTimer > 5000 && mLevelTimer < 5200) {
                obstacles.RemoveOffScreenObstacles();
                obstacles.setRespawn(false);
            }
            
        }

        /// <summary>
        /// Raises the overlay and then the "Paused" popup to the top of the draw order, so the
        /// label shows over the darkening. It then freezes every object that exists.
        /// </summary>
        public void pauseGame()
        {
            paused = true;
            message5.AddToAutoDrawSet();
            screenFade.AddToAutoDrawSet();
            screenFade.TopOfAutoDrawSet();
            message5.TopOfAutoDrawSet();
            heros.Pause();
            if (zombies != null)
            {
                zombies.Pause();
            }
            if (Boss != null)
            {
                Boss.Pause();
            }
            if (bg != null)
            {
                bg.pauseMovement();
            }
            if (obstacles != null)
            {
                obstacles.Pause();
            }
            if (drops != null)
            {
                drops.Pause();
            }
        }

        /// <summary>
        /// Freezes the level and fills message3 with stats. It picks the two-player layout when
        /// more than one hero exists. A calls Exit only in GameOver, and other states do nothing.
        /// </summary>
        public void ShowGameOverMessage()
        {
            switch (mCurrentState)
            {
                case GameState.GameOver:
                    bg.pauseMovement();
                    heros.Pause();
                    obstacles.Pause();
                    zombies.Pause();
                    heros.HideParticles();
                    heros.HideWeapons();
                    drops.Pause();
                    if (Boss != null)
                    {
                        Boss.HideParticles();
                    }
                    if (heros.getLength() > 1)
                    {
                        showTwoPlayerStats();
                    }
                    else
                    {
                        showOnePlayerStats();
                    }
                    if (GamePad.ButtonAClicked())
                    {
                        Exit();
                    }
                    break;
                case GameState.Win:
                    bg.pauseMovement();
                    heros.Pause();
                    heros.HideParticles();
                    obstacles.Pause();
                    zombies.Pause();
                    heros.HideWeapons();
                    drops.Pause();
                    if (Boss != null)
                    {
                        Boss.HideParticles();
                    }
                    if (heros.getLength() > 1)
                    {
                        showTwoPlayerStats();
                    }
                    else
                    {
                        showOnePlayerStats();
                    }
                    break;
            }
        }

        /// <summary>
        /// Heroes update first against the current zombies, and zombies is passed by ref so that
        /// call may replace the set. The zombies then update once for each hero as that hero's
        /// target, and drops update once for each hero.
        /// </summary>
        public void updateHeroAndDrops()
        {
            heros.Update(ref zombies, Boss, obstacles, heros);
            for (int i = 0; i < heros.getLength(); i++)
            {
                Hero temp = heros.ElementAt(i);
                zombies.Update(ref temp, heros, Boss);
            }
            for (int i = 0; i < heros.getLength(); i++)
            {
                drops.Update(heros.ElementAt(i));
            }
            // Keeps drops frozen during the boss fight even if an update restarted them.
            if (mCurrentState == GameState.Boss && !drops.paused)
            {
                drops.Pause();
            }
        }

        /// <summary>
        /// Plays the ending cue once per level. GameOver picks the losing cue, and any other state
        /// picks the other one.
        /// </summary>
        public virtual void playFinish()
        {
            if (!playingEnd)
            {
                PlayACue(mCurrentState == GameState.GameOver ? "LillyLose" : "LillyKeepGoing");
                playingEnd = true;
            }
        }

        /// <summary>
        /// Obstacles are placed before zombies, and hero layers are fixed last so heroes draw above
        /// both.
        /// </summary>
        public virtual void InitLevelObjects()
        {
            InitializeObstacles();
            InitializeZombies();
            heros.fixLayers();
        }

        public GameState getState()
        {
            return mCurrentState;
        }

        public enum GameState
        {
            Intro,
            Invasion,
            Boss,
            GameOver,
            Win,
            Menu
        }

        /// <summary>
        /// Percentages are hits over shots, times 100, truncated. For example, 2 hits in 3 shots
        /// gives 66.67, shown as 66%. Zero shots shows fixed zeros instead of dividing.
        /// </summary>
        public virtual void showOnePlayerStats()
        {
            Hero temp = heros.First();
            message3.Texture = "LoseOnePlayer";
            playFinish();
            string hitText, obstacleText, shotsText;
            if (temp.getTotalShots() == 0)
            {
                hitText = "0 % \n";
                obstacleText = "0 % \n";
                shotsText = "0 \n";
            }
            else
            {
                float hitPerc = (float)temp.getTotalHits() / (float)temp.getTotalShots() * 100;
                float obsHitPerc = (float)temp.getTotalObsHits() / (float)temp.getTotalShots() * 100;
                hitText = (int)hitPerc + "%\n";
                obstacleText = (int)obsHitPerc + "%\n";
                shotsText = temp.getTotalShots() + "\n";
            }
            string winner = "";
            setText(ref winner);
            message3.Label = winner + "\nEnding stats:\n Total Shots Fired: " + shotsText + "Hit Percentage: " + hitText + "Obstacle Hit Percentage: " + obstacleText; 
            message3.AddToAutoDrawSet();
            
        }

        /// <summary>
        /// Any state other than Win gets the losing line.
        /// </summary>
        public virtual void setText(ref string Winner)
        {
            if (mCurrentState == GameState.Win)
            {
                Winner = "You are awesome!!! Keep Going!\n";
            } else {
                Winner = ("You lose, you never see your brother again.. What a failure..\n");
            }
        }

        /// <summary>
        /// Builds Lilly's block from the first hero and then appends Doggy's block from the last
        /// hero. Each block uses the same truncated-percentage rule and zero-shot guard as
        /// showOnePlayerStats.
        /// </summary>
        public virtual void showTwoPlayerStats()
        {
            Hero temp = heros.First();
            string hitText, obstacleText, shotsText, winner = "";
            setText(ref winner);
            message3.Texture = "LoseTwoPlayer";
            playFinish();
            if (temp.getTotalShots() == 0)
            {
                hitText = "0 % \n";
                obstacleText = "0 % \n";
                shotsText = "0 \n";
            }
            else
            {
                float hitPerc = (float)temp.getTotalHits() / (float)temp.getTotalShots() * 100;
                float obsHitPerc = (float)temp.getTotalObsHits() / (float)temp.getTotalShots() * 100;
                hitText = (int)hitPerc + "%\n";
                obstacleText = (int)obsHitPerc + "%\n";
                shotsText = temp.getTotalShots() + "\n";
            }
            // Assigning here replaces any earlier label text, and the second block below appends
            // to it.
            message3.Label = winner + "\n Lilly's Ending stats:\n Total Shots Fired: " + shotsText + "Hit Percentage: " + hitText + "Obstacle Hit Percentage: " + obstacleText;
            message3.AddToAutoDrawSet();

            temp = heros.Last();
            if (temp.getTotalShots() == 0)
            {
                hitText = "0 % \n";
                obstacleText = "0 % \n";
                shotsText = "0 \n";
            }
            else
            {
                float hitPerc = (float)temp.getTotalHits() / (float)temp.getTotalShots() * 100;
                float obsHitPerc = (float)temp.getTotalObsHits() / (float)temp.getTotalShots() * 100;
                hitText = (int)hitPerc + "%\n";
                obstacleText = (int)obsHitPerc + "%\n";
                shotsText = temp.getTotalShots() + "\n";
            }
            message3.Label += "\n Doggy's Ending stats:\n Total Shots Fired: " + shotsText + "Hit Percentage: " + hitText + "Obstacle Hit Percentage: " + obstacleText;
            message3.AddToAutoDrawSet();
        }

        protected virtual void sayBossWarning() {
            PlayACue("LillyISeeSomethingUpThere");
        }

        /// <summary>
        /// Tears down the level. It destroys the hero and zombie sets, empties the zombie set, and
        /// disposes the level.
        /// </summary>
        public void MASSDESTRUCTION()
        {
            PlayBackgroundAudio(null, 0.0f);
            heros.destroy();
            zombies.destroy();
            zombies.removeAll();
            PlayBackgroundAudio(null, 0.0f);
            Dispose();
        }

        /// <summary>
        /// Runs only in the Invasion state. When the timer goes below zero it creates the boss near
        /// the top centre, targets it at the heroes, and switches to Boss. It also freezes
        /// obstacles and clears every zombie except friends.
        /// </summary>
        protected virtual void InvasionTimer()
        {
            mLevelTimer -= mLevelTimeDelta;
            if (mLevelTimer < 0 && mCurrentState != GameState.Boss)
            {
                PlayBackgroundAudio("ZeroProjectReturnOfTheKing", 0.70f);
                Boss = new BossTwo(new Vector2(World.WorldDimension.X / 2.0f, World.WorldMax.Y - 10.0f), 15.0f, 17.0f, 3000, 0.5f, 0);
                PlayACue("Boss2Intro");
                Boss.AcquireTarget(heros);
                // Difficulty 6 maps to boss difficulty 0, and any other level is passed through
                // unchanged.
                Boss.setDifficulty((difficultyLevel == 6) ? 0 : difficultyLevel);
                mCurrentState = GameState.Boss;
                obstacles.Pause();
                zombies.stopRespawn();
                obstacles.reInitialize = false;
                zombies.removeAllButFriends();
                heros.fixLayers();
            }
            // Runs on every call, but the Invasion case restarts the background straight after.
            bg.pauseMovement();
        }

        private void heroCheckHealth()
        {
            if (heros.allDead()) {
                mCurrentState = GameState.GameOver;
            }
        }

        /// <summary>
        /// Counts intro ticks from 0. On calls where ticks is between 101 and 121 the popup tint
        /// alpha drops by 10, from 255 to 45 over 21 steps. On the 122nd call ticks is 121, which
        /// exceeds interval 120. The popup is then removed and play begins.
        /// </summary>
        private void displayMessage()
        {
            if (ticks > 100) {
                fadeColor.A -= 10;
                message.TextureTintColor = fadeColor;
            }
            if (interval < ticks)
            {
                message.RemoveFromAutoDrawSet();
                mCurrentState = GameState.Invasion;
                heros.unPause();
                zombies.unPause();
                // Obstacles take the background's velocity so they scroll with it.
                obstacles.matchBGVelocity(bg.getVelocity());
                obstacles.unPause();
                bg.startMovement();
                return;
            }
            ticks++;
        }

        /// <summary>
        /// Places a zombie at a random point inset 10 units from each world edge. Its integer
        /// argument is a random value between 1 and 2 times 100, so 1.37 gives 137.
        /// </summary>
        private void addZombie()
        {
            float randX = RandomFloat(World.WorldMin.X + 10, World.WorldMax.X - 10);
            float randY = RandomFloat(World.WorldMin.Y + 10, World.WorldMax.Y - 10);
            Zombie zombie = new Zombie(new Vector2(randX, randY), 15.0f, 10.0f, (int)(RandomFloat(1.0f, 2.0f) * 100), 0.1f * RandomFloat(0.0f, 1.0f), 5.0f * RandomFloat(1.0f, 2.0f), 10.0f, drops, twoPlayerMode);
            zombies.Insert(zombie);
        }
    }
}
