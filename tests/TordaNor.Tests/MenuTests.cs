/*
 * Drives the game through a GameDriver to check the start-up menu. The splash logo draws first
 * with nothing highlighted, and then the main menu opens on "menunewgame". Up and down keys move
 * the highlight and wrap at both ends. Each info screen opens on Enter and closes with its own
 * key, which puts the menu back in its Main state.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace TordaNor.Tests
{
    public class MenuTests
    {
        [Fact]
        public void SplashGivesWayToMainMenu()
        {
            var driver = new GameDriver();
            driver.Frames(5);
            Assert.True(driver.Drawn("zombielovelogo"));
            Assert.Null(driver.Highlighted);

            driver.ToMainMenu();
            Assert.Equal("menunewgame", driver.Highlighted);
            Assert.Equal(Menu.MenuState.Main, driver.Menu.getState());
        }

        [Fact]
        public void UpAndDownMoveTheHighlightAndWrap()
        {
            var driver = new GameDriver().ToMainMenu();
            // One step down and two up ends one above the first entry, so the highlight wraps to
            // "menuExit", the last entry.
            driver.Move(Keys.S);
            driver.Move(Keys.W);
            driver.Move(Keys.W);
            driver.Frames(4);
            Assert.Equal("menuExit", driver.Highlighted);
            // From "menuExit", two downs wrap to the first entry and then step once to
            // "menuStory", which is the entry just below "menunewgame".
            driver.Move(Keys.S);
            driver.Move(Keys.S);
            driver.Frames(4);
            Assert.Equal("menuStory", driver.Highlighted);
        }

        [Theory]
        [InlineData(1, "menuStoryBG", Keys.Enter)]
        [InlineData(2, "directions", Keys.Back)]
        [InlineData(3, "teamBrainz", Keys.Y)]
        public void InfoScreensOpenOnAAndCloseOnAButton(int entry, string screen, Keys close)
        {
            var driver = new GameDriver().ToMainMenu();
            // The entry number counts downward presses from "menunewgame", so entry 1 is
            // "menuStory". Each screen is closed by a different key.
            for (int i = 0; i < entry; i++) driver.Move(Keys.S);
            driver.Press(Keys.Enter);
            driver.Frames(10);
            Assert.True(driver.Drawn(screen));

            driver.Press(close);
            Assert.False(driver.Drawn(screen));
            Assert.Equal(Menu.MenuState.Main, driver.Menu.getState());
        }
    }
}
