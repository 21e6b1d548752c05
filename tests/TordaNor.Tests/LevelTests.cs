using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TordaNor.Tests
{
    public class LevelTests
    {
        /// <summary>Player count, then difficulty, each picked with A on its first entry.</summary>
        static void PickOnePlayerVeryEasy(GameDriver driver)
        {
            driver.Press(Keys.Enter);
            driver.Frames(4);
            driver.Press(Keys.Enter);
            driver.Frames(4);
        }

        [Fact]
        public void LevelSelectThenPlayersThenDifficultyStartsTheChosenLevel()
        {
            var driver = new GameDriver().ToMainMenu();
            for (int i = 0; i < 4; i++) driver.Move(Keys.S);
            driver.Press(Keys.Enter);
            driver.Frames(4);
            driver.Move(Keys.D);
            driver.Press(Keys.Enter);
            driver.Frames(4);
            PickOnePlayerVeryEasy(driver);

            Assert.Equal(Menu.LevelState.Three, GameDriver.Field(driver.Menu, "mLevelState"));
            Assert.NotNull(GameDriver.Field(driver.Menu, "lvl3"));
            Assert.False(driver.Drawn("menunewgame"));
        }

        [Fact]
        public void NewGameStartsLevelOneWhoseIntroGivesWayToPlay()
        {
            var driver = new GameDriver().ToMainMenu();
            driver.Press(Keys.Enter);
            driver.Frames(4);
            PickOnePlayerVeryEasy(driver);

            var level = (LevelOne)GameDriver.Field(driver.Menu, "lvl1");
            Assert.NotNull(level);
            driver.Frames(2);
            Assert.Equal(Level.GameState.Intro, level.getState());
            driver.Frames(130);
            Assert.Equal(Level.GameState.Invasion, level.getState());

            Hero lilly = level.getHeros().First();
            float startX = lilly.CenterX;
            driver.Hold(10, Keys.D);
            Assert.True(lilly.CenterX > startX + 2);

            int shots = Count(driver, "LillyWeapon");
            driver.Hold(20, Keys.Up);
            Assert.True(Count(driver, "LillyWeapon") > shots);
        }

        static int Count(GameDriver driver, string texture) =>
            System.Linq.Enumerable.Count(XNACS1Lib.XNACS1Primitive.DrawSet, p => p.Texture == texture && p.IsInAutoDrawSet());
    }
}
