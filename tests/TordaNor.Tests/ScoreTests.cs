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
            using var reader = new MySqlCommand("SELECT Name, Score FROM Scores ORDER BY Score DESC", connection).ExecuteReader();
            var rows = new List<(string, int)>();
            while (reader.Read()) rows.Add((reader.GetString(0), reader.GetInt32(1)));
            return rows;
        }

        public static string Text(TextLabel label) =>
            new string(((IEnumerable<Alphabet>)GameDriver.Field(label, "labelList")).Select(a => a.getLetter()).ToArray());

        [Fact]
        public void ScoreBoardShowsTheTopTenHighestFirst()
        {
            Store(Enumerable.Range(1, 12).Select(i => ("P" + i, i * 100)).ToArray());
            var driver = new GameDriver().ToMainMenu();
            for (int i = 0; i < 5; i++) driver.Move(Keys.S);
            driver.Press(Keys.Enter);

            var board = (ScoreBoard)GameDriver.Field(driver.Menu, "showScores");
            var labels = ((IEnumerable<TextLabel>)GameDriver.Field(board, "Names")).Select(Text).ToList();
            Assert.Equal(20, labels.Count);
            Assert.Equal("1  P12", labels[0]);
            Assert.Equal("1200", labels[1]);
            Assert.Equal("10 P3", labels[18]);
            Assert.Equal("300", labels[19]);
        }

        [Fact]
        public void ScoreEntryRanksANewScoreOrHidesWhenItRanksNowhere()
        {
            Store(("Top", 900), ("Low", 100));
            var driver = new GameDriver().ToMainMenu();
            var entry = (AddScore)GameDriver.Field(driver.Menu, "playerScore");
            entry.openConnection();
            entry.Pop(500);
            Assert.False(entry.isHiding());
            Assert.Equal("2nd place", Text((TextLabel)GameDriver.Field(entry, "Place")));

            Store(Enumerable.Range(1, 11).Select(i => ("P" + i, 1000 + i)).ToArray());
            entry.openConnection();
            entry.Pop(5);
            Assert.True(entry.isHiding());
        }

        [Fact]
        public void DoneSavesTheTypedNameAndScore()
        {
            Store(("Top", 900));
            var driver = new GameDriver().ToMainMenu();
            var entry = (AddScore)GameDriver.Field(driver.Menu, "playerScore");
            entry.openConnection();
            entry.Pop(500);
            var frames = new XNACS1Lib.XNACS1Base();   // samples the keys; only the entry screen is updated
            void Frame() { frames.Step(); entry.Update(); }
            void Press(Keys key) { XNACS1Lib.XNACS1Base.GamePad.HeldKeys.Add(key); for (int i = 0; i < 4; i++) Frame(); XNACS1Lib.XNACS1Base.GamePad.HeldKeys.Clear(); Frame(); Frame(); }

            Press(Keys.Enter);      // 'A' is the first letter
            Press(Keys.W);          // up from A wraps to '7'
            Press(Keys.A);          // left from '7' goes to Done
            Press(Keys.Enter);

            Assert.Equal(AddScore.MenuState.Selected, entry.getState());
            Assert.Contains(("Zombie001A", 500), Stored());
        }
    }
}
