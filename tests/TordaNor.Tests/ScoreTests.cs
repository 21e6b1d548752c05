/*
 * Checks the high-score screens against a real Scores table. Store resets and fills the table,
 * Stored reads it back, and Text rebuilds a TextLabel's string from its private letter list
 * through reflection. The tests cover the top-ten board, the place a new score would take, a board
 * opened while the server is unreachable, letter layout after erasing and retyping, and name entry
 * after losing level four. Tests that read the table call Store first, so rows from earlier tests
 * never carry over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using MySql.Data.MySqlClient;
using Xunit;

namespace TordaNor.Tests
{
    /// <summary>Runs against the database that TORDANOR_DB_CONNECTION names (.ci/run starts MariaDB).</summary>
    public class ScoreTests
    {
        /// <summary>
        /// Each call opens a new connection from the environment variable, and the callers dispose
        /// it with using.
        /// </summary>
        static MySqlConnection Connect()
        {
            var connection = new MySqlConnection(Environment.GetEnvironmentVariable("TORDANOR_DB_CONNECTION"));
            connection.Open();
            return connection;
        }

        /// <summary>Empties the table and stores the given rows.</summary>
        public static void Store(params (string name, int score)[] rows)
        {
            using var connection = Connect();
            // Every row is deleted before inserting, so Store() with no arguments leaves the table
            // empty.
            new MySqlCommand("DELETE FROM Scores", connection).ExecuteNonQuery();
            foreach (var (name, score) in rows)
            {
                var insert = new MySqlCommand("INSERT INTO Scores (Name, Score) VALUES (@name, @score)", connection);
                insert.Parameters.AddWithValue("@name", name);
                insert.Parameters.AddWithValue("@score", score);
                insert.ExecuteNonQuery();
            }
        }

        public static List<(string, int)> Stored()
        {
            using var connection = Connect();
            // Rows come back highest score first, and the order among equal scores is left to the
            // server.
            using var reader = new MySqlCommand("SELECT Name, Score FROM Scores ORDER BY Score DESC", connection).ExecuteReader();
            var rows = new List<(string, int)>();
            while (reader.Read()) rows.Add((reader.GetString(0), reader.GetInt32(1)));
            return rows;
        }

        /// <summary>
        /// Joins the getLetter of each Alphabet held in the label's private labelList.
        /// </summary>
        public static string Text(TextLabel label) =>
            new string(((IEnumerable<Alphabet>)GameDriver.Field(label, "labelList")).Select(a => a.getLetter()).ToArray());

        [Fact]
        public void ScoreBoardShowsTheTopTenHighestFirst()
        {
            // Twelve rows, P1 to P12, scored 100 to 1200, so P1 and P2 fall outside the top ten.
            Store(Enumerable.Range(1, 12).Select(i => ("P" + i, i * 100)).ToArray());
            var driver = new GameDriver().ToMainMenu();
            for (int i = 0; i < 5; i++) driver.Move(Keys.S);
            driver.Press(Keys.Enter);

            var board = (ScoreBoard)GameDriver.Field(driver.Menu, "showScores");
            var labels = ((IEnumerable<TextLabel>)GameDriver.Field(board, "Names")).Select(Text).ToList();
            // There are two labels per ranked row, rank plus name and then score, so ten rows give
            // 20. Index 18 is the tenth row, P3 with 300. A one-digit rank is followed by two
            // spaces and a two-digit rank by one, which keeps the names aligned.
            Assert.Equal(20, labels.Count);
            Assert.Equal("1  P12", labels[0]);
            Assert.Equal("1200", labels[1]);
            Assert.Equal("10 P3", labels[18]);
            Assert.Equal("300", labels[19]);
        }

        [Fact]
        public void ScoreEntryRanksANewScoreOrHidesWhenItRanksNowhere()
        {
            var driver = new GameDriver().ToMainMenu();
            var entry = (AddScore)GameDriver.Field(driver.Menu, "playerScore");
            // Opens the entry's connection, pops it with the score, and returns the Place label
            // text, or null when the entry hides itself.
            string Place(int score)
            {
                entry.openConnection();
                entry.Pop(score);
                return entry.isHiding() ? null : Text((TextLabel)GameDriver.Field(entry, "Place"));
            }

            Store();
            // With an empty table, 500 is first. With 900 and 100 stored, 500 is second and 50 is
            // third. Against ten or eleven scores above 1000, a score of 5 would come eleventh or
            // later, so the entry hides.
            Assert.Equal("1st place", Place(500));
            Store(("Top", 900), ("Low", 100));
            Assert.Equal("2nd place", Place(500));
            Assert.Equal("3rd place", Place(50));
            Store(Enumerable.Range(1, 10).Select(i => ("P" + i, 1000 + i)).ToArray());
            Assert.Null(Place(5));
            Store(Enumerable.Range(1, 11).Select(i => ("P" + i, 1000 + i)).ToArray());
            Assert.Null(Place(5));

            // A two-player total that ranks nowhere hides the screen too.
            entry.openConnection();
            entry.Pop(5, true);
            Assert.True(entry.isHiding());
            Assert.False(driver.Drawn("addDirections"));
        }

        [Fact]
        public void ScoreBoardWithTheServerDownOpensEmptyAndLoadsOnceItIsBack()
        {
            Store(("Top", 900));
            var driver = new GameDriver().ToMainMenu();
            var board = (ScoreBoard)GameDriver.Field(driver.Menu, "showScores");
            // The private connection string is swapped by reflection for one pointing at port 1,
            // which cannot be reached, and is restored later.
            var connectionString = typeof(ScoreBoard).GetField("ConnectionString", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            string reachable = (string)connectionString.GetValue(board);
            connectionString.SetValue(board, "Server=localhost;Port=1;User ID=nobody;Password=none;Database=none");
            for (int i = 0; i < 5; i++) driver.Move(Keys.S);
            driver.Press(Keys.Enter);
            // The board still opens, just with no rows.
            Assert.False(board.isHiding());
            Assert.Empty((IEnumerable<TextLabel>)GameDriver.Field(board, "Names"));

            // Enter closes the empty board. After the reachable string is restored, reopening it
            // loads the stored row.
            driver.Press(Keys.Enter);
            connectionString.SetValue(board, reachable);
            driver.Frames(4);
            driver.Press(Keys.Enter);
            Assert.Equal("1  Top", Text(((IEnumerable<TextLabel>)GameDriver.Field(board, "Names")).First()));
            driver.Press(Keys.Enter);
            // Closing the board leaves its connection closed.
            Assert.Equal(System.Data.ConnectionState.Closed, ((MySqlConnection)GameDriver.Field(board, "dbConnection")).State);
        }

        /// <summary>
        /// Centres are rounded to three decimals so that tiny floating-point differences do not
        /// fail the comparison.
        /// </summary>
        static List<double> Centers(TextLabel label) =>
            ((IEnumerable<Alphabet>)GameDriver.Field(label, "labelList")).Select(a => System.Math.Round((double)a.CenterX, 3)).ToList();

        [Fact]
        public void ErasedAndRetypedLettersSitAndSizeLikeFreshOnes()
        {
            // "AiMq" with its last three letters erased and "iMx" typed back reads "AiMx", and the
            // letters must sit exactly where a freshly loaded "AiMx" puts them, for every
            // alignment.
            foreach (var alignment in new[] { TextLabel.Alignment.Left, TextLabel.Alignment.Right, TextLabel.Alignment.Center })
            {
                var fresh = new TextLabel(50, 10, Microsoft.Xna.Framework.Color.White);
                fresh.setAlignment(alignment);
                fresh.loadString("AiMx");
                var typed = new TextLabel(50, 10, Microsoft.Xna.Framework.Color.White);
                typed.setAlignment(alignment);
                typed.loadString("AiMq");
                for (int i = 0; i < 3; i++) typed.removeLast();
                foreach (char letter in "iMx") typed.addLetter(letter);
                Assert.Equal(Centers(fresh), Centers(typed));
            }

            var label = new TextLabel(50, 10, Microsoft.Xna.Framework.Color.White);
            label.loadString("AB");
            label.removeLast();
            // A size set after erasing applies to the next letter typed, so the new 'B' is 5 wide.
            label.setLetterSize(5);
            label.addLetter('B');
            Assert.Equal(5, ((IEnumerable<Alphabet>)GameDriver.Field(label, "labelList")).Last().Width);
        }

        /// <summary>Level four from Level Select, played as the last level of a New Game and lost.</summary>
        static (AddScore entry, int score) EntryAfterLevelFour(GameDriver driver)
        {
            driver.SelectLevel(Keys.D, Keys.S);
            var level = (LevelFour)GameDriver.Field(driver.Menu, "lvl4");
            // Setting the private newGame flag and the GameOver state by reflection skips actual
            // play.
            typeof(Menu).GetField("newGame", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(driver.Menu, true);
            GameDriver.SetState(level, Level.GameState.GameOver);
            driver.Frames(2);
            int score = level.getPlayer1Score();
            driver.Press(Keys.Back);
            // Back from game over moves the menu to name entry.
            Assert.Equal(Menu.LevelState.AddingScore, GameDriver.Field(driver.Menu, "mLevelState"));
            return ((AddScore)GameDriver.Field(driver.Menu, "playerScore"), score);
        }

        [Fact]
        public void AfterLevelFourDoneSavesTheTypedNameAndTheBoardStaysUntilClosed()
        {
            Store(("Top", 900));
            var driver = new GameDriver().ToMainMenu();
            var (entry, score) = EntryAfterLevelFour(driver);
            driver.Frames(30);
            Assert.False(entry.isHiding());

            driver.Press(Keys.Enter);   // 'A' is the first letter
            driver.Move(Keys.W);        // up from A wraps to '7'
            driver.Move(Keys.A);        // left from '7' goes to Done
            driver.Press(Keys.Enter);
            // The saved name is "Zombie001A", with the typed 'A' following the text the entry
            // starts with.
            Assert.Contains(("Zombie001A", score), Stored());

            var board = (ScoreBoard)GameDriver.Field(driver.Menu, "showScores");
            driver.Frames(30);
            // After saving, the board shows and stays open until Enter hides it. The menu's own
            // hiding flag stays false.
            Assert.Equal(Menu.LevelState.ShowingScore, GameDriver.Field(driver.Menu, "mLevelState"));
            Assert.False(board.isHiding());
            driver.Press(Keys.Enter);
            Assert.True(board.isHiding());
            Assert.False((bool)GameDriver.Field(driver.Menu, "hiding"));
        }

        [Fact]
        public void RightAlongALetterRowWrapsToItsStart()
        {
            Store();
            var driver = new GameDriver().ToMainMenu();
            var (entry, _) = EntryAfterLevelFour(driver);
            // Each letter row has 11 cells. Eleven right moves return to the row's first cell,
            // index row × 11, so row 2 starts at 22. S then steps down to the next row's start.
            for (int row = 0; row < 3; row++)
            {
                for (int i = 0; i < 11; i++) driver.Move(Keys.D);
                Assert.Equal(row * 11, GameDriver.Field(entry, "curIndex"));
                driver.Move(Keys.S);
            }
        }
    }
}
