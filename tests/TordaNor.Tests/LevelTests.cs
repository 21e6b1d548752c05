/*
 * End-to-end tests that play the game through GameDriver with no window: held keys stand in for
 * player one's pad (Enter is A, Back is B, Escape is Start, Y is Y, W A S D the left stick, the
 * arrows the right stick), whole frames are stepped, and private game state is read or forced by
 * reflection. Every driver clears the static draw set and held keys first, so each test starts
 * clean, but tests depend on the assembly's disabled parallelization because that state is shared.
 * Most tests reach play by ToMainMenu, then StartNewGame or SelectLevel, then 130 frames to finish
 * the intro.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;
using XNACS1Lib;

namespace TordaNor.Tests
{
    public class LevelTests
    {
        [Fact]
        public void LevelSelectThenPlayersThenDifficultyStartsTheChosenLevel()
        {
            var driver = new GameDriver().ToMainMenu();
            // SelectLevel makes four downward moves to reach Level Select, then this single right
            // move shifts the prompt's highlight one entry; that entry must start level three, and
            // the New Game art leaving the draw set shows the menu has given the screen to the
            // level.
            driver.SelectLevel(Keys.D);

            Assert.Equal(Menu.LevelState.Three, GameDriver.Field(driver.Menu, "mLevelState"));
            Assert.NotNull(GameDriver.Field(driver.Menu, "lvl3"));
            Assert.False(driver.Drawn("menunewgame"));
        }

        [Fact]
        public void NewGameStartsLevelOneWhoseIntroGivesWayToPlay()
        {
            var driver = new GameDriver().ToMainMenu();
            var level = driver.StartNewGame();
            Assert.NotNull(level);
            driver.Frames(2);
            // StartNewGame has already stepped several frames, and two more must still leave the
            // level in its intro, while 130 further frames must reach Invasion.
            Assert.Equal(Level.GameState.Intro, level.getState());
            driver.Frames(130);
            Assert.Equal(Level.GameState.Invasion, level.getState());

            Hero lilly = level.getHeros().First();
            float startX = lilly.CenterX;
            // D alone makes the stub's left stick read (1, 0); ten held frames plus the two
            // release frames must carry the hero more than 2 world units to the right.
            driver.Hold(10, Keys.D);
            Assert.True(lilly.CenterX > startX + 2);

            int shots = Count("LillyWeapon");
            // Up is the right stick's +y; twenty held frames must add at least one
            // LillyWeapon-textured shape to the draw set.
            driver.Hold(20, Keys.Up);
            Assert.True(Count("LillyWeapon") > shots);
        }

        /// <summary>
        /// Counts draw-set members by exact texture name, so a shape only counts while it is in the
        /// set.
        /// </summary>
        static int Count(string texture) => XNACS1Primitive.DrawSet.Count(p => p.Texture == texture);

        [Fact]
        public void PauseHoldsWithItsMenuUntilContinueBOrStartAndExitEndsTheLevel()
        {
            var driver = new GameDriver().ToMainMenu();
            var level = driver.StartNewGame();
            driver.Frames(130);
            bool Paused() => (bool)GameDriver.Field(level, "paused");

            // Each pass pauses and then resumes with a different key, A, B or Start, and every one
            // must unpause and return the level to Invasion.
            foreach (var resume in new[] { Keys.Enter, Keys.Back, Keys.Escape })
            {
                // A single Press gives exactly one click, because Clicked reports a press once;
                // the 30 frames after it let the pause menu appear.
                driver.Press(Keys.Escape);
                driver.Frames(30);
                Assert.True(Paused());
                Assert.True(driver.Drawn("menuContinue"));
                var shown = XNACS1Primitive.DrawSet.Where(p => p is MenuSelection || p.Label == "Paused").ToList();
                // The pause menu's selections and its Paused label must total three shapes, and
                // each must lie between the origin and WorldMax.
                Assert.Equal(3, shown.Count);
                Assert.All(shown, p => Assert.True(p.MinBound.X >= 0 && p.MinBound.Y >= 0
                    && p.MaxBound.X <= XNACS1Base.World.WorldMax.X && p.MaxBound.Y <= XNACS1Base.World.WorldMax.Y));
                // The stub's Collided counts touching boxes as overlap, so the label must sit
                // clear of the Pause shape, not even sharing an edge with it.
                Assert.False(shown.Single(p => p.Label == "Paused").Collided(XNACS1Primitive.DrawSet.OfType<Pause>().Single()));
                driver.Press(resume);
                Assert.False(Paused());
                Assert.False(driver.Drawn("menuContinue"));
                Assert.Equal(Level.GameState.Invasion, level.getState());
            }

            driver.Press(Keys.Escape);
            driver.Move(Keys.S);
            driver.Press(Keys.Enter);
            // Pausing, moving one entry down and pressing A must end the level in GameOver instead
            // of resuming it.
            Assert.Equal(Level.GameState.GameOver, level.getState());
        }

        [Fact]
        public void APickupCountsOnceTheShieldSpreadsAndABlockSquishesAHeroOnTheBottomEdge()
        {
            var driver = new GameDriver().ToMainMenu();
            var level = driver.StartNewGame();
            driver.Frames(130);
            Hero lilly = level.getHeros().First();

            int shields = Count("shieldIcon");
            ((DropSet)GameDriver.Field(level, "drops")).add(new ShieldDrop(lilly.Center));
            driver.Frames(1);
            Assert.Equal(shields + 1, Count("shieldIcon"));

            driver.Press(Keys.Y);
            driver.Frames(3);
            var parts = (System.Collections.Generic.List<ShieldPart>)GameDriver.Field(GameDriver.Field(lilly, "heroShield"), "m_partList");
            // Three frames after Y, shield parts 2 and 3 must be over 8 units apart, showing the
            // shield has spread out.
            Assert.True(Microsoft.Xna.Framework.Vector2.Distance(parts[2].Center, parts[3].Center) > 8);

            // Only the test's block stands in the field, with no zombie, so nothing else moves the hero.
            var obstacles = new ObstacleSet();
            typeof(Level).GetField("obstacles", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(level, obstacles);
            typeof(Level).GetField("zombies", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(level, new ZombieSet());
            // Forty frames of S push the hero down to the bottom edge before the block arrives.
            driver.Hold(40, Keys.S);
            float health = lilly.getHealth();
            // A static, solid 12 by 4 block centred 4 units above the hero, pinning it against the
            // bottom edge.
            var block = new Obstacle(lilly.Center + new Microsoft.Xna.Framework.Vector2(0, 4), 12, 4, Obstacle.State.Static, Obstacle.CollisionState.Solid,
                Obstacle.AoEDamageState.Off, 0, 0, 0, 0, 0, false, 0, "", Obstacle.movementChangeState.Normal, Obstacle.ShootOverState.Can);
            obstacles.Add(block);
            driver.Frames(3);
            // Within three frames the squish must switch the block to Empty and cost the hero at
            // least 100 health.
            Assert.Equal(Obstacle.CollisionState.Empty, block.getCollisionState());
            Assert.True(lilly.getHealth() <= health - 100);
        }

        [Fact]
        public void WithTwoPlayersZombiesChaseTheAngrierPlayerAndTheBossKeepsItsFireRate()
        {
            var driver = new GameDriver().ToMainMenu();
            for (int i = 0; i < 4; i++) driver.Move(Keys.S);
            driver.Press(Keys.Enter);
            driver.Frames(4);
            driver.Move(Keys.S);        // the Dark Forest
            driver.Press(Keys.Enter);
            driver.Frames(4);
            driver.Move(Keys.S);        // two players
            driver.Press(Keys.Enter);
            driver.Frames(4);
            // A here picks the first difficulty; the 130 frames after it pass the intro.
            driver.Press(Keys.Enter);
            driver.Frames(130);
            var level = (LevelTwo)GameDriver.Field(driver.Menu, "lvl2");
            var heros = level.getHeros();
            Assert.Equal(2, heros.getLength());

            // A zombie built on its own, outside the level's zombie set, so only the calls below
            // steer it.
            var zombie = new Zombie(new Microsoft.Xna.Framework.Vector2(50, 30), 10, 10, 100, 1, 5, 10, new DropSet(), true);
            zombie.AcquireTarget(heros);
            zombie.increasePlayer1Agro(1);
            zombie.increasePlayer2Agro(3);
            zombie.UpdateTarget(heros);
            // Player two's aggro of 3 beats player one's 1, so after UpdateTarget the zombie must
            // chase the last hero.
            Assert.Same(heros.Last(), GameDriver.Field(zombie, "currTarget"));

            // Setting mLevelTimer to 1 by reflection must, two frames later, leave a BossTwo in
            // the level's Boss field, or the cast below fails.
            typeof(Level).GetField("mLevelTimer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(level, 1f);
            driver.Frames(2);
            var boss = (BossTwo)GameDriver.Field(level, "Boss");
            long ticks = (long)GameDriver.Field(boss, "ticks");
            driver.Frames(10);
            // The boss's tick counter must rise by exactly one per frame; for example, 57 becomes
            // 67 after ten frames.
            Assert.Equal(ticks + 10, (long)GameDriver.Field(boss, "ticks"));
        }

        [Fact]
        public void LillysBroKeepsItsHitBoxOnItWhenItBouncesAndResumes()
        {
            // Built without a driver, so the bro and its hit box join the static draw set until
            // the next GameDriver clears it.
            var bro = new Osbtacles.Lvl4.LillysBro(new Microsoft.Xna.Framework.Vector2(96, 30));
            var hitBox = (XNACS1Rectangle)GameDriver.Field(bro, "hitBox1");
            // Colliding with its own hit box is the bounce; afterwards the hit box must carry the
            // bro's velocity.
            bro.Collided(hitBox);
            Assert.Equal(bro.Velocity, hitBox.Velocity);
            bro.CenterX = 102;
            bro.Pause();
            bro.unPause();
            // After the bro is moved to x = 102, pausing and then unpausing must leave the hit box
            // on the bro's centre, moving with its velocity.
            Assert.Equal(bro.Center, hitBox.Center);
            Assert.Equal(bro.Velocity, hitBox.Velocity);
        }

        [Fact]
        public void AWonNewGameLevelGoesOnToTheNextWithTheSameHero()
        {
            var driver = new GameDriver().ToMainMenu();
            var first = driver.StartNewGame();
            Hero lilly = first.getHeros().First();
            // Win is forced by reflection instead of played; two frames let the level show its win
            // screen before A moves on.
            GameDriver.SetState(first, Level.GameState.Win);
            driver.Frames(2);
            driver.Press(Keys.Enter);

            var second = (LevelTwo)GameDriver.Field(driver.Menu, "lvl2");
            // The next level must reuse the same Hero object, and after its intro that hero must
            // still be in the draw set.
            Assert.Same(lilly, second.getHeros().First());
            driver.Frames(130);
            Assert.Equal(Level.GameState.Invasion, second.getState());
            Assert.Contains(lilly, XNACS1Primitive.DrawSet);
            Assert.False(driver.Drawn("menunewgame"));
        }

        [Fact]
        public void ALostNewGameLevelReturnsToTheMenuAfterAnEarlierWonLevelSelectGame()
        {
            var driver = new GameDriver().ToMainMenu();
            // With no moves, SelectLevel takes the prompt's first entry, giving level one through
            // Level Select.
            driver.SelectLevel();
            var won = (LevelOne)GameDriver.Field(driver.Menu, "lvl1");
            GameDriver.SetState(won, Level.GameState.Win);
            driver.Frames(2);
            driver.Press(Keys.Enter);
            // Winning a Level Select game returns to the menu rather than moving on to the next
            // level.
            Assert.Equal(Menu.LevelState.None, GameDriver.Field(driver.Menu, "mLevelState"));

            // Four upward moves undo the four downward moves SelectLevel made, so StartNewGame
            // presses A on New Game.
            for (int i = 0; i < 4; i++) driver.Move(Keys.W);
            var lost = driver.StartNewGame();
            // With no input the hero is left to lose; the 20000-frame cap keeps the loop finite if
            // GameOver never comes.
            for (int i = 0; i < 20000 && lost.getState() != Level.GameState.GameOver; i++) driver.Frames(1);
            Assert.Equal(Level.GameState.GameOver, lost.getState());
            driver.Press(Keys.Back);   // the level itself takes A on its game-over screen

            Assert.Equal(Menu.LevelState.None, GameDriver.Field(driver.Menu, "mLevelState"));
            Assert.Null(GameDriver.Field(driver.Menu, "lvl2"));
            Assert.True(driver.Drawn("menunewgame"));
            // The lost game must leave no lvl2, bring back the menu's New Game art and remove
            // every obstacle and hero from the draw set.
            Assert.DoesNotContain(XNACS1Primitive.DrawSet, p => p is Obstacle || p is Hero);
        }
    }
}
