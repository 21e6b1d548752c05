using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// menu that lets the player enter a name and submit the score
    /// </summary>
    class AddScore : BaseMenu
    {
        // attributes of MySQL database
        #region Database
        private const string Server = "db.example";
        private const string Username = "DB_USERNAME";
        private const string Password = "DB_PASSWORD";
        private const string Database = "DB_NAME";
        #endregion

        /// <summary>
        /// String that explains directions
        /// </summary>
        XNACS1Rectangle directions;

        /// <summary>
        /// Obtains the data that allows acessing the top ten scores
        /// </summary>
        private string getTopTen;

        /// <summary>
        /// The name that the player enters for his/her own score
        /// </summary>
        private string myName;

        /// <summary>
        /// data that allows us to connect to our mysql database
        /// </summary>
        private string ConnectionString;

        /// <summary>
        /// our connection to the database
        /// </summary>
        private MySqlConnection dbConnection;

        /// <summary>
        /// total score of the player
        /// </summary>
        private string totalScore;

        /// <summary>
        /// list of alphabet characters and numbers
        /// </summary>
        private LinkedList<Alphabet> letterList;

        /// <summary>
        /// the state of the mneu
        /// </summary>
        private MenuState mState;

        /// <summary>
        /// determines if the letters are supposed to be capital letters or not
        /// </summary>
        private bool lowerCase;

        /// <summary>
        /// score of the player
        /// </summary>
        private int intScore;

        /// <summary>
        /// The rectangle that displays the player's name
        /// </summary>
        private XNACS1Rectangle name;

        /// <summary>
        /// The rectangle that displays the player's score
        /// </summary>
        private XNACS1Rectangle score;

        /// <summary>
        /// The text label that allows us to draw the player's name
        /// </summary>
        private TextLabel Name;

        /// <summary>
        /// The text label that allows us to draw the player's score
        /// </summary>
        private TextLabel Score;

        /// <summary>
        /// The text label that allows us to draw the player's place/rank in the top 10 highscores table
        /// </summary>
        private TextLabel Place;

        /// <summary>
        /// boolean value that will determine will let the game know if the game is a two player mode or just a single player mode
        /// </summary>
        private bool twoPlayerMode;

        /// <summary>
        /// Represents our controller
        /// </summary>
        private readonly Controller player;

        /// <summary>
        /// Maximum length allowed for player's name
        /// </summary>
        private int maxLength = 11;

        /// <summary>
        /// Constructor that intializes all game obbjects that will be in our game
        /// </summary>
        /// <param name="worldMaxX">represents largest "X" value</param>
        /// <param name="worldMinX">represents smallest "X" value</param>
        /// <param name="worldMaxY">represents largest "Y" value</param>
        /// <param name="worldMinY">represents smallest "Y" value</param>
        /// <param name="playernum">represents the player number</param>
        public AddScore(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY, PlayerIndex playernum)
            : base(worldMaxX, worldMinX, worldMaxY, worldMinY)
        {
            // The directions sprite is taken out of the auto draw set at once so nothing shows
            // until a Pop call puts it back.
            directions = new XNACS1Rectangle(new Vector2(60f, 5f), 15f, 6f, "addDirections", false);
            directions.RemoveFromAutoDrawSet();
            Texture = "menuBG";
            Width = worldMaxX * 1.4f;
            Height = worldMaxY * 1.4f;
            mState = MenuState.Unselected;
            player = new Controller(playernum, true);

            // totalScore is still null here, so the label reads only "Score: "; the number shown
            // later comes from the Score text label.
            score = new XNACS1Rectangle(new Vector2(60, 40), 50, 10)
            {
                Color = new Color(255, 255, 255, 0),
                Label = "Score: " + totalScore,
                LabelColor = Color.White
            };
            score.RemoveFromAutoDrawSet();

            Place = new TextLabel(1f, 53f, Color.Pink);
            // The name starts out filled in, so a player who presses Done at once still submits a
            // name, and B erases these letters one at a time.
            myName = "Zombie001";

            // string that will allow us to connect and add to the master database
            ConnectionString = "Server=" + Server + ";";
            ConnectionString += "User ID=" + Username + ";";
            ConnectionString += "Password=" + Password + ";";
            ConnectionString += "Initial Catalog=" + Database;
            ConnectionString = Environment.GetEnvironmentVariable("TORDANOR_DB_CONNECTION") ?? ConnectionString;

            // sql query for getting the top ten scores
            getTopTen = "SELECT * FROM Scores ORDER by Score DESC LIMIT 11";
            // The connection is created empty here; openConnection sets the connection string and
            // opens it just before each use.
            dbConnection = new MySqlConnection();
            name = new XNACS1Rectangle(new Vector2(30, 40), 50, 10)
            {
                Color = new Color(255, 255, 255, 0),
                Label = myName,
                LabelColor = Color.White
            };
            name.RemoveFromAutoDrawSet();

            Name = new TextLabel(1f, 47f, Color.White);
            Score = new TextLabel(70f, 47f, Color.White);
            Name.loadString(myName);
            Name.RemoveFromAutoDrawSet();
            Score.RemoveFromAutoDrawSet();
            directions.TopOfAutoDrawSet();
        }

        /// <summary>
        /// Starts connection to the database
        /// </summary>
        public void openConnection()
        {
            try
            {
                // The connection string is assigned on every call; if an earlier failure disposed
                // the connection, this and Open throw again into the catch below.
                dbConnection.Close();
                dbConnection.ConnectionString = ConnectionString;
                dbConnection.Open();
            }
            catch (Exception e)
            {
                // A failed open is reported and the disposed connection is replaced by a closed
                // one, which getScores and insertScore leave alone and the next open tries again.
                Console.WriteLine(e.Message);
                if (dbConnection != null)
                {
                    dbConnection.Dispose();
                }
                dbConnection = new MySqlConnection();
            }
        }

        /// <summary>
        /// Checks to see which place does the player's score rank him in.
        /// </summary>
        public void getScores()
        {
            // i counts every cell visited across all rows and columns, so with two columns i / 2
            // works out to the number of rows passed over.
            int i = 0;
            bool complete = false;
            // Without an open connection the score cannot be ranked or saved, so the screen hides.
            if (dbConnection.State != ConnectionState.Open)
            {
                Hide();
                return;
            }
            DataSet ds = new DataSet();
            MySqlDataAdapter dataadapter = new MySqlDataAdapter(getTopTen, dbConnection);
            // Fill opens the connection itself if it is closed and closes it again afterwards.
            dataadapter.Fill(ds, "Scores");
            DataTable dt = ds.Tables["Scores"];
            foreach (DataRow row in dt.Rows)
            {
                foreach (DataColumn column in dt.Columns)
                {
                    // Only odd cells are tested, which takes the second column of a two-column row
                    // as the score; any other column count shifts which cell gets read.
                    if (i % 2 != 0 && i != 0)
                    {
                        string topScore = row[column].ToString();
                        int convertScore = Convert.ToInt32(topScore);
                        // The first stored score strictly below the player's stops the scan; ties
                        // rank below the stored entry.
                        if (convertScore < intScore)
                        {
                            // This extra increment counts the matched cell before leaving the
                            // loop, keeping i / 2 in step with the row count.
                            i++;
                            complete = true;
                            break;
                        }
                    }
                    i++;
                }
                if (complete)
                {
                    break;
                }
            }
            // A score that beats no row comes after all of them.
            if (!complete)
            {
                i += 2;
            }
            // Example: the player beats the third row, so the scan stops with i = 6, giving i / 2
            // = 3 and "3rd place". A place past the top ten hides the screen.
            if (i / 2 < 11)
            {
                // The rank counts the rows that scored at least as high, plus one.
                int next = i / 2;
                string str = next.ToString();
                int length = str.Length - 1;
                string suffix;
                // Only the last digit picks the suffix, so 11 would read "11st"; since next stays
                // below 11 here, only 1 to 10 ever reach this.
                if (str[length] == '1')
                {
                    suffix = "st";
                }
                else if (str[length] == '2')
                {
                    suffix = "nd";
                }
                else if (str[length] == '3')
                {
                    suffix = "rd";
                }
                else
                {
                    suffix = "th";
                }
                Place.loadString(str + suffix + " place");
            }
            else
            {
                // Hiding sets the hiding flag, which Pop(int) reads to skip drawing the entry
                // screen for a score that does not rank.
                Hide();
            }
        }

        /// <summary>
        /// Inserts a new score into the highscore table
        /// </summary>
        public void insertScore()
        {
            // The connection is opened a second time here, because Update calls openConnection
            // just before calling this method.
            openConnection();
            if (dbConnection.State != ConnectionState.Open)
            {
                return;
            }
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = dbConnection;
            String insertQuery = "INSERT INTO Scores (Name, Score) VALUES(@name, @score)";
            cmd.CommandText = insertQuery;
            cmd.Parameters.AddWithValue("@name", myName);
            // The score is sent as its decimal string, the same text that Pop built from the int.
            cmd.Parameters.AddWithValue("@score", totalScore);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Checks to see that player has pressed any button on the controller
        /// </summary>
        /// <returns>returns true if players pressed any button on the controller and false otherwise</returns>
        public bool PlayerHitButton()
        {
            // This reads the clicked state of A, Y and B, the same three buttons Update acts on.
            return (player.ButtonAClicked() || player.ButtonYClicked() || player.ButtonBClicked());
        }

        /// <summary>
        /// Checks to see that player has pressed the "up" arrow or the analog stick in the up direction
        /// </summary>
        /// <returns>returns true if the player has pressed the "up" arrow or the analog stick on the controller in the up direction and false otherwise</returns>
        protected override bool PlayerSelectionUp()
        {
            // Any positive stick Y counts as up with no dead zone; updateMainState only polls this
            // once every sensRate ticks, which paces the repeat.
            return player.DPadUp() || player.LeftThumbCoords().Y > 0;
        }

        /// <summary>
        /// Checks to see if player has pressed the "right" arrow or the analog stick in the right direction
        /// </summary>
        /// <returns>returns true if the player has pressed the "right" arrow or tilted the analog stick in the right direction, and false otherwise</returns>
        protected override bool PlayerSelectionRight()
        {
            return player.DPadRight() || player.LeftThumbCoords().X > 0;
        }

        /// <summary>
        /// Checks to see if player has pressed the "left" arrow or the analog stick in the left direction
        /// </summary>
        /// <returns>returns true if the player has pressed the "left" arrow or tilted the analog stick in the left direction, and false otherwise</returns>
        protected override bool PlayerSelectionLeft()
        {
            return player.DPadLeft() || player.LeftThumbCoords().X < 0;
        }

        /// <summary>
        /// Checks to see if player has pressed the "down" arrow or the analog stick in the down direction
        /// </summary>
        /// <returns>returns true if the player has pressed the "down" arrow or the analog stick in the down direction, and false otherwise</returns>
        protected override bool PlayerSelectionDown()
        {
            return player.DPadDown() || player.LeftThumbCoords().Y < 0;
        }

        /// <summary>
        /// Allows menu to reset all buttons state, so that we can start at a clean slate
        /// </summary>
        public override void resetButtonState()
        {
            // Clearing the controller's buttons stops a press carried over from the last screen
            // from being read as a click here.
            player.releaseButtons();
            mState = MenuState.Unselected;
        }

        /// <summary>
        /// Sets the state of the menu
        /// </summary>
        /// <param name="state">current state of the menu (Selected or Unselected)</param>
        public void setState(MenuState state)
        {
            mState = state;
        }

        /// <summary>
        /// Pops the screen for a single player game
        /// </summary>
        /// <param name="theScore">player score</param>
        public void Pop(int theScore)
        {
            maxLength = 11;
            totalScore = theScore.ToString();
            // hiding is cleared before getScores, because getScores may call Hide and set it
            // again; the check below depends on this order.
            hiding = false;
            intScore = theScore;
            getScores();
            if (!hiding)
            {
                directions.AddToAutoDrawSet();
                Score.loadString(totalScore);
                // Each group is raised to the top in turn so that the letters, the labels and
                // finally the directions sit above the background.
                TopOfAutoDrawSet();
                AddToAutoDrawSet();
                Name.AddToAutoDrawSet();
                Name.TopOfAutoDrawSet();
                Score.AddToAutoDrawSet();
                Score.TopOfAutoDrawSet();
                Place.AddToAutoDrawSet();
                Place.TopOfAutoDrawSet();
                directions.TopOfAutoDrawSet();
            }
        }

        /// <summary>
        /// Pops the screen for a two player game
        /// </summary>
        /// <param name="theScore">total score for both players</param>
        /// <param name="twoPlayers">represents a two player game</param>
        public void Pop(int theScore, bool twoPlayers)
        {
            // As in the single-player Pop, hiding is cleared before getScores, and a score that
            // getScores hides is not shown.
            directions.AddToAutoDrawSet();
            Texture = "1Player";
            maxLength = 11;
            // twoPlayerMode is never reset in the code shown, so once it is set, later calls to
            // Pop(int) on the same instance still ask for a second name.
            twoPlayerMode = true;
            totalScore = theScore.ToString();
            intScore = theScore;
            hiding = false;
            getScores();
            if (!hiding)
            {
                Score.loadString(totalScore);
                TopOfAutoDrawSet();
                AddToAutoDrawSet();
                Name.AddToAutoDrawSet();
                Name.TopOfAutoDrawSet();
                Score.AddToAutoDrawSet();
                Score.TopOfAutoDrawSet();
                Place.AddToAutoDrawSet();
                Place.TopOfAutoDrawSet();
                directions.TopOfAutoDrawSet();
            }
        }

        /// <summary>
        /// Gets the state of the Menu
        /// </summary>
        /// <returns>a value of 0 or 1 (0 for selected, 1 for unselected)</returns>
        public MenuState getState()
        {
            return mState;
        }

        /// <summary>
        /// Adding options such as the alphabet characters and some other things
        /// </summary>
        /// <param name="worldMaxX">represents largest "X" value</param>
        /// <param name="worldMinX">represents smallest "X" value</param>
        /// <param name="worldMaxY">represents largest "Y" value</param>
        /// <param name="worldMinY">represents smallest "Y" value</param>
        protected override void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
        {
            letterList = new LinkedList<Alphabet>();
            float x = worldMinX;
            float xPos = x;
            float yValue = (worldMaxY + worldMinY) / 2;
            const string listLetters = "AlaBlbClcDldEleFlfGlgHlhIliJljKlkLllMlmNlnOloPlpQlqRlrSlsTltUluVlvWlwXlxYlyZlz";
            // The step i += 2, ++i moves three characters at a time: one upper-case letter
            // followed by "l" and its lower-case form, so i lands on 'A', 'B', ... 'Z'. For 'A' at
            // index 0, the second label is characters 1 and 2, "la".
            for (int i = 0; i < listLetters.Length; i += 2, ++i)
            {
                Alphabet listA = new Alphabet(new Vector2(x += 8, yValue), listLetters[i].ToString(), listLetters[i + 1] + "" + listLetters[i + 2] + "", listLetters[i]);
                // The row breaks after K and after V, so the letter rows hold 11, 11 and 4 items;
                // this width of 11 is what the up and down moves in updateMainState rely on.
                if (listLetters[i] == 'K' || listLetters[i] == 'V')
                {
                    yValue -= 8;
                    x = xPos;
                }
                letterList.AddLast(listA);
            }
            const string listNumbers = "0123456789";
            // Digits follow Z, so the index of digit d is 26 + d; Update subtracts 26 from
            // curIndex to get back the digit.
            for (int i = 0; i < listNumbers.Length; ++i)
            {
                Alphabet listN = new Alphabet(new Vector2(x += 8, yValue), listNumbers[i].ToString(), listNumbers[i]);
                letterList.AddLast(listN);
                // After '6' the grid starts a new row, which keeps the row width at 11: Q–Z plus 0
                // fill one row (26 − 22 + 7 = 11 items up to '6').
                if (listNumbers[i] == '6')
                {
                    yValue -= 8;
                    x = xPos;
                }
            }
            // The last two entries are the case toggle at Count − 2 and Done at Count − 1, which
            // gives 38 entries in all; Update and updateMainState find them by those positions.
            Alphabet caseHold = new Alphabet(new Vector2(x += 8, yValue), "LowerCase", "UpperCase", ' ');
            letterList.AddLast(caseHold);
            Alphabet noMore = new Alphabet(new Vector2(x += 8, yValue), "Done", ' ');
            letterList.AddLast(noMore);
        }

        /// <summary>
        /// Adds the menu to the auto draw set
        /// </summary>
        public override void AddToAutoDrawSet()
        {
            base.AddToAutoDrawSet();
            if (letterList != null)
            {
                for (int i = 0; i < letterList.Count; ++i)
                {
                    // ElementAt walks the linked list from the start for every i, so this loop
                    // costs time quadratic in the list size; for 38 entries that is small.
                    letterList.ElementAt(i).AddToAutoDrawSet();
                    letterList.ElementAt(i).TopOfAutoDrawSet();
                }
            }
        }

        /// <summary>
        /// Removes all game objects that are stored in the menu
        /// </summary>
        public override void RemoveFromAutoDrawSet()
        {
            // letterList is created by addOptions; this loop assumes that has already run, while
            // AddToAutoDrawSet checks for null and this method does not.
            foreach (Alphabet character in letterList)
            {
                character.RemoveFromAutoDrawSet();
            }
            Name.RemoveFromAutoDrawSet();
            Score.RemoveFromAutoDrawSet();
            Place.RemoveFromAutoDrawSet();
            base.RemoveFromAutoDrawSet();
        }

        /// <summary>
        /// Updates the game objects and user input
        /// </summary>
        public override void Update()
        {
            if (hiding)
            {
                return;
            }

            updateMainState();
            if (player.ButtonAClicked())
            {
                // Letters and digits sit at indexes 0 to Count − 3. The letter code is worked out
                // from curIndex rather than read from the Alphabet object, so the grid order must
                // stay A–Z and then 0–9.
                if (curIndex < letterList.Count - 2)
                {
                    if (myName.Length < maxLength)
                    {
                        if (letterList.ElementAt(curIndex).isAlpha())
                        {
                            if (lowerCase)
                            {
                                // 97 + curIndex maps index 0 to 'a'; the upper-case branch uses 65
                                // for 'A'.
                                myName += (char)(97 + curIndex);
                                Name.addLetter((char)(97 + curIndex));
                            }
                            else
                            {
                                myName += (char)(65 + curIndex);
                                Name.addLetter((char)(65 + curIndex));
                            }
                        }
                        else
                        {
                            // For digits, curIndex runs 26 to 35, so 48 + curIndex − 26 gives '0'
                            // to '9'.
                            myName += (char)(48 + curIndex - 26);
                            Name.addLetter((char)(48 + curIndex - 26));
                        }
                        name.Label = myName;
                    }
                }
                else if (curIndex == letterList.Count - 1)
                {
                    // ready to submit, submit and reset state
                    if (twoPlayerMode && player.getIndex() != PlayerIndex.Two)
                    {
                        player.setIndex(PlayerIndex.Two);
                        myName += '+';
                        Name.addLetter('+');
                        maxLength += 11;
                        Texture = "2Player";
                    }
                    else
                    {
                        // openConnection is also called inside insertScore, so the connection gets
                        // opened twice in a row here.
                        openConnection();
                        insertScore();
                        mState = MenuState.Selected;
                        // getScores runs again after the insert, so the player's new row is now
                        // part of the ranking it reads.
                        getScores();
                        Hide();
                    }
                }
                else if (curIndex == letterList.Count - 2)
                {
                    // lower or uppercase
                    foreach (Alphabet alpha in letterList)
                    {
                        alpha.toggleCase();
                    }
                    lowerCase = !lowerCase;
                }
            }
        }

        /// <summary>
        /// Hides and removes the objects from the Auto Draw Set
        /// </summary>
        public override void Hide()
        {
            directions.RemoveFromAutoDrawSet();
            base.Hide();
        }

        /// <summary>
        /// updates the current index and helps us navigate the alphabet array board
        /// </summary>
        protected override void updateMainState()
        {
            ++ticks;
            // Movement and colour updates happen only once every sensRate ticks, which slows down
            // navigation when a direction is held.
            if (ticks == sensRate)
            {
                ticks = 0;
                updateColors();
                if (PlayerSelectionUp())
                {
                    XNACS1Base.PlayACue("click");
                    // Up moves one row of 11. When the move goes past the top, it wraps onto the
                    // bottom row, which holds 5 items (digits 7–9, case, Done); columns beyond
                    // that use the second formula.
                    curIndex -= 11;
                    if (curIndex < 0)
                    {
                        curIndex += 11;
                        if (curIndex < 5)
                        {
                            // Example with 38 entries: at curIndex 2, going up wraps to 38 − 3 =
                            // 35, the '9' column; column 0 wraps to 33, '7'.
                            curIndex = letterList.Count - (5 - curIndex);
                        }
                        else
                        {
                            // For columns 5 to 10 this lands on 38 − 16 + column, which is the
                            // same column in the row above the short bottom row.
                            curIndex = letterList.Count - (-curIndex + 5 + 11);
                        }
                    }
                }
                if (PlayerSelectionDown())
                {
                    XNACS1Base.PlayACue("click");
                    curIndex += 11;
                    if (curIndex > letterList.Count - 1)
                    {
                        // Going down past the end wraps to the same column in the top row.
                        curIndex %= 11;
                    }
                }
                if (PlayerSelectionRight())
                {
                    XNACS1Base.PlayACue("click");
                    // At the right edge of a row, or on Done, moving right goes back to the start
                    // of that row. Count − 5 is the first item of the bottom row.
                    if (curIndex % 11 == 10 || curIndex == letterList.Count - 1)
                    {
                        if (curIndex == letterList.Count - 1)
                        {
                            curIndex = letterList.Count - 5;
                        }
                        else
                        {
                            curIndex -= 10;
                        }
                    }
                    else
                    {
                        ++curIndex;
                    }
                }
                if (PlayerSelectionLeft())
                {
                    XNACS1Base.PlayACue("click");
                    // Moving left from the first column goes to the row's last entry; index 33
                    // starts the short bottom row, so it goes to Done instead.
                    if (curIndex % 11 == 0)
                    {
                        if (curIndex == 33)
                        {
                            curIndex = letterList.Count - 1;
                        }
                        else
                        {
                            curIndex += 10;
                        }
                    }
                    else
                    {
                        --curIndex;
                    }
                }
            }
            // Erasing and adding a space are checked every frame, not only on sensRate ticks, so
            // these buttons react at once.
            if (player.ButtonBClicked())
            {
                // erase one letter
                if (myName.Length > 0)
                {
                    // The visible label is trimmed even when the name is already empty; removeLast
                    // does nothing when it has no letters.
                    myName = myName.Substring(0, myName.Length - 1);
                }
                name.Label = myName;
                Name.removeLast();
            }
            else if (player.ButtonYClicked() && myName.Length < maxLength)
            {
                // add space
                myName += ' ';
                Name.addLetter(' ');
            }
        }

        /// <summary>
        /// Updates the color that is assigned to the alphabet characters
        /// </summary>
        protected override void updateColors()
        {
            if (letterList == null)
            {
                return;
            }
            for (int i = 0; i < letterList.Count; ++i)
            {
                // ElementAt inside the loop walks the list again each time, so the cost is
                // quadratic; the entry at curIndex is tinted to mark where the cursor is.
                letterList.ElementAt(i).TextureTintColor = (i == curIndex) ? Color.Coral : Color.White;
            }
        }

        /// <summary>
        /// Represents the states of the menu (Selected or not)
        /// </summary>
        public enum MenuState
        {
            Selected, Unselected
        }
    }
}
