/*
 * Runs the title screen and everything the player reaches from it. Update first lets the splash
 * screen fade. While hiding is false, it runs the main list and whichever prompt or info panel
 * mState selects; while hiding is true, it hands each frame to the level or score screen chosen by
 * mLevelState. New Game and Level Select share one prompt chain: player count then difficulty,
 * with Level Select asking for a level first. Each get*State method pops the next prompt on a
 * choice, or steps back when a prompt closes without one. When a level ends, a button press tears
 * it down; in a new game a win builds the next level from the same HeroSet, and the fourth level
 * leads to score entry. The level fields, hiding, newGame and won are shared by these methods, so
 * the order in which they are set matters.
 */
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// This is the class for the menu screen when you first open the game
    /// </summary>
    class Menu : BaseMenu
    {
        /// <summary>
        /// This is the splash screen shown when the game starts
        /// </summary>
        private SplashScreen splashScreen;

        /// <summary>
        /// This boolean keeps track if the splashScreen has been played
        /// </summary>
        private bool splashScreenPlayed;

        /// <summary>
        /// Which main-menu screen is active. Update reads it only while hiding is false, and
        /// GameManager ends the program once it becomes Exit.
        /// </summary>
        public enum MenuState
        {
            Main,
            NewGame,
            Story,
            Controls,
            Authors,
            Exit,
            LevelSelect
        }

        MenuState mState;

        bool startGame;

        /// <summary>
        /// What the menu is driving while hiding is true: one of the four levels, score entry, or
        /// the score board. With None, the else branch of Update runs nothing.
        /// </summary>
        public enum LevelState
        {
            None,
            One,
            Two,
            Three,
            Four,
            AddingScore,
            ShowingScore
        }

        LevelState mLevelState;
        
        bool exitGame;

        /// <summary>
        /// Full-screen panels for Controls, Story and Authors. Each is in the auto-draw set only
        /// while its MenuState is active.
        /// </summary>
        PopupWindow controlsMessage,
                    storyMessage,
                    authorsMessage;

        /// <summary>
        /// Pointer sprite that updateColors moves to the highlighted option. It is created in
        /// addOptions, not in the constructor.
        /// </summary>
        ZombieSelector Tommy;

        /// <summary>
        /// Level instances built either from the prompts or from the previous level's HeroSet. The
        /// one that matches mLevelState receives the frame's updates.
        /// </summary>
        LevelOne lvl1 = null;
        LevelTwo lvl2 = null;
        LevelThree lvl3 = null;
        LevelFour lvl4 = null;

        /// <summary>
        /// True when play started from New Game, which chains level one through four and ends in
        /// score entry. Set false by Level Select, where a single level is played and then the main
        /// list returns.
        /// </summary>
        bool newGame;
        /// <summary>
        /// Whether the level that just ended was won. It decides whether the next level of a new
        /// game is built, and it is cleared once that level exists.
        /// </summary>
        bool won;
       
        /// <summary>
        /// Set by getTwoPlayerState and passed to the level constructors. In updateLevel4 it
        /// decides whether the two players' scores are summed for entry.
        /// </summary>
        bool twoPlayerMode;

        /// <summary>
        /// Prompts opened one after another with Pop. Each one starts hidden, and its isHiding
        /// result steers the Update branches.
        /// </summary>
        TwoPlayerPrompt twoPlayerMenu;
        DifficultyPrompt difficultyMenu;
        LevelPrompt levelSelect;
        AddScore playerScore;
        /// <summary>
        /// Holds 1 to 4 once getLevelState has seen a choice. It is read after the last prompt
        /// closes to pick which level to build.
        /// </summary>
        int levelSelection;
        /// <summary>
        /// Passed unchanged to every level constructor. getDifficultyState maps VeryEasy through
        /// Insane to 0 through 4, and Kelvin to 6.
        /// </summary>
        int difficulty;

        ScoreBoard showScores;

        /// <summary>
        /// This constructor initializes the values of the main menu screen of the game.
        /// </summary>
        /// <param name="worldMaxX"></param>
        /// <param name="worldMinX"></param>
        /// <param name="worldMaxY"></param>
        /// <param name="worldMinY"></param>
        public Menu(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY) : base(worldMaxX, worldMinX, worldMaxY, worldMinY)
        {
    
            // The background is sized from the maximum world extents. With minimums of zero, these
            // equal the world's full width and height.
            Texture = "mainBG";
            Width = worldMaxX;
            Height = worldMaxY;
            startGame = false;
            mState = MenuState.Main;
            exitGame = false;

            mLevelState = LevelState.None;

            // Each panel is centered on the midpoint of the bounds; for example, X from 0 to 100
            // gives 50. Each is removed from the auto-draw set right away, so it shows only after
            // its state is entered.
            controlsMessage = new PopupWindow("", (worldMaxX + worldMinX) / 2, (worldMaxY + worldMinY) / 2, 70, 40, "directions");
            controlsMessage.RemoveFromAutoDrawSet();

            storyMessage = new PopupWindow("", (worldMaxX + worldMinX) / 2, (worldMaxY + worldMinY) / 2, 70, 40, "menuStoryBG");
            storyMessage.RemoveFromAutoDrawSet();

            authorsMessage = new PopupWindow("", (worldMaxX + worldMinX) / 2, (worldMaxY + worldMinY) / 2, 70, 40, "teamBrainz");
            authorsMessage.RemoveFromAutoDrawSet();

            // Score entry and the score board start hidden. They are popped only at the end of a
            // new game or from the Scores option.
            playerScore = new AddScore(worldMaxX, worldMinX, worldMaxY, worldMinY, PlayerIndex.One);
            playerScore.Hide();

            showScores = new ScoreBoard(worldMaxX, worldMinX, worldMaxY, worldMinY);
            showScores.Hide();

            twoPlayerMenu = new TwoPlayerPrompt(worldMaxX, worldMinX, worldMaxY, worldMinY);
            difficultyMenu = new DifficultyPrompt(worldMaxX, worldMinX, worldMaxY, worldMinY);
            levelSelect = new LevelPrompt(worldMaxX, worldMinX, worldMaxY, worldMinY);

            // All three prompts start hidden. Update acts on an A press on the main list only
            // while every prompt reports hiding.
            levelSelect.Hide();
            difficultyMenu.Hide();
            twoPlayerMenu.Hide();

            // Menu music starts here. Starting a level pauses it, and the level-end handlers play
            // it again when they return to the menu.
            XNACS1Base.PlayBackgroundAudio("ZeroProjectHighHopes", 0.5f);
        }

        /// <summary>
        /// This function returns a bool of if the game has started
        /// </summary>
        /// <returns></returns>
        public bool GameStarted()
        {
            return startGame;
        }

        /// <summary>
        /// This function exits the entire game.
        /// </summary>
        /// <returns></returns>
        public bool ExitGame()
        {
            // Each of lvl1, lvl2 and lvl3 that is set is disposed and then exited before exitGame
            // is returned.
            if (lvl1 != null)
            {
                lvl1.Dispose();
                lvl1.Exit();
            }

            if (lvl2 != null)
            {
                lvl2.Dispose();
                lvl2.Exit();
            }

            if(lvl3 != null)
            {
                lvl3.Dispose();
                lvl3.Exit();
            }

            return exitGame;
        }

        /// <summary>
        /// This functions returns the state of the State Menu you are in
        /// </summary>
        /// <returns></returns>
        public MenuState getState()
        {
            return mState;
        }

        /// <summary>
        /// Resets the button state of all the popup menu's to unclicked
        /// </summary>
        public void resetPopupWindows()
        {
            // Only the three prompts are reset, so the score screens keep their own state.
            levelSelect.resetButtonState();
            difficultyMenu.resetButtonState();
            twoPlayerMenu.resetButtonState();
        }

        /// <summary>
        /// This method determines if the player wishes to play with a friend, or alone. 
        /// </summary>
        public void getTwoPlayerState()
        {
            // A made choice stores the player count and opens the difficulty prompt. The return
            // skips the close handling below, which covers a prompt that hid unchosen.
            if (twoPlayerMenu.getState() != TwoPlayerPrompt.MenuState.Unselected)
            {
                switch(twoPlayerMenu.getState())
                {
                    case TwoPlayerPrompt.MenuState.OnePlayer:
                        twoPlayerMode = false;
                        break;
                    case TwoPlayerPrompt.MenuState.TwoPlayers:
                        twoPlayerMode = true;
                        break;
                }
                XNACS1Base.PlayACue("woosh");
                difficultyMenu.Pop();
                return;
            }

            // Reached when the prompt is hidden and still Unselected, meaning it closed without a
            // choice. The menu then steps back, either from New Game to the main list or from
            // Level Select to the level prompt.
            if (twoPlayerMenu.isHiding())
            {
                hiding = false;

                if (mState == MenuState.NewGame)
                {
                    mState = MenuState.Main;
                }

                this.levelSelect.resetButtonState();
                this.twoPlayerMenu.resetButtonState();
                this.resetButtonState();
                
                // This method is called only from the NewGame and LevelSelect cases, and NewGame
                // has just become Main. Anything else here is therefore Level Select, which
                // reopens the level prompt.
                if(mState != MenuState.Main)
                {
                    XNACS1Base.PlayACue("woosh");
                    levelSelect.Pop();
                }
            }
        }

        /// <summary>
        /// This method gets the state of the difficulty menu.
        /// </summary>
        public void getDifficultyState()
        {
            // On a choice, only difficulty is set. Update builds the level on a later frame, once
            // difficultyMenu reports hiding.
            if (difficultyMenu.getState() != DifficultyPrompt.MenuState.Unselected)
            {
                switch(difficultyMenu.getState())
                {
                    // Kelvin maps to 6, above Insane's 4; no choice maps to 5.
                    case DifficultyPrompt.MenuState.Kelvin:
                        difficulty = 6;
                        break;
                    case DifficultyPrompt.MenuState.VeryEasy:
                        difficulty = 0;
                        break;
                    case DifficultyPrompt.MenuState.Easy:
                        difficulty = 1;
                        break;
                    case DifficultyPrompt.MenuState.Medium:
                        difficulty = 2;
                        break;
                    case DifficultyPrompt.MenuState.Hard:
                        difficulty = 3;
                        break;
                    case DifficultyPrompt.MenuState.Insane:
                        difficulty = 4;
                        break;
                }
                return;
            }

            // Closed without a choice: all prompts are reset and the player-count prompt reopens,
            // going back one screen.
            if (difficultyMenu.isHiding())
            {
                this.levelSelect.resetButtonState();
                this.twoPlayerMenu.resetButtonState();
                this.difficultyMenu.resetButtonState();
                XNACS1Base.PlayACue("woosh");
                twoPlayerMenu.Pop();
                this.resetButtonState();
            }
        }
        /// <summary>
        /// This method determines what level the player wishes to play.
        /// </summary>
        public void getLevelState()
        {
            // A level choice stores 1 to 4 and then opens the player-count prompt. Level Select
            // then continues through the same prompts as New Game.
            if(levelSelect.getState() != LevelPrompt.MenuState.Unselected)
            {
                switch (levelSelect.getState())
                {
                    case LevelPrompt.MenuState.LevelOne:
                        levelSelection = 1;
                        break;
                    case LevelPrompt.MenuState.LevelTwo:
                        levelSelection = 2;
                        break;
                    case LevelPrompt.MenuState.LevelThree:
                        levelSelection = 3;
                        break;
                    case LevelPrompt.MenuState.LevelFour:
                        levelSelection = 4;
                        break;
                }

                XNACS1Base.PlayACue("woosh");
                twoPlayerMenu.Pop();
                return;
            }

            // Closed without a choice, so the main list comes back.
            if (levelSelect.isHiding())
            {
                hiding = false;
                mState = MenuState.Main;
                levelSelect.resetButtonState();
                resetButtonState();
            }
        }

        /// <summary>
        /// Updates the entire Menu based on what state we are currently in.
        /// </summary>
        public override void Update()
        {
            // The splash screen is updated on every frame, whether the menu or a level owns it.
            splashScreen.Update();

            // splashScreenPlayed makes this run once. Without it, hiding would be cleared on every
            // frame after the fade, pulling the menu back over a running level or score screen.
            if (splashScreen.FadedOut() && !splashScreenPlayed)
            {
                hiding = false;
                splashScreenPlayed = true;
            }

            // False means the menu itself handles the frame. True means a level or score screen
            // owns it through the else branch below.
            if (!hiding)
            {
                switch (mState)
                {
                    case MenuState.Main:
                        // Main adds the menu graphics back each frame, so the options reappear
                        // after a panel, level or score screen.
                        AddToAutoDrawSet();
                        this.updateMainState();
                        break;
                    case MenuState.Exit:
                        ExitGame();
                        break;
                    case MenuState.NewGame:
                        // The two prompts are serviced in the order they were opened. When both
                        // are hidden after their choices, the last branch starts level one.
                        if (!twoPlayerMenu.isHiding())
                        {
                            twoPlayerMenu.Update();
                            getTwoPlayerState();
                        }
                        else if (!difficultyMenu.isHiding())
                        {
                            difficultyMenu.Update();
                            getDifficultyState();
                        }
                        else if (mState != MenuState.Main)
                        {
                            // The mState check above matters because getTwoPlayerState switches to
                            // Main when its prompt closes unchosen, and then no level starts.
                            // Otherwise LevelOne is built, newGame is set so the levels chain, and
                            // hiding makes the next frame go to updateLevel1.
                            XNACS1Base.PauseBackgroundAudio();
                            lvl1 = new LevelOne(twoPlayerMode, difficulty);
                            mLevelState = LevelState.One;
                            hiding = true;
                            RemoveFromAutoDrawSet();
                            newGame = true;
                        }
                        break;
                    case MenuState.Controls:
                        controlsMessage.AddToAutoDrawSet();
                        // The panel stays open until a button is pressed, then the main list
                        // resumes.
                        if (PlayerHitButton())
                        {
                            controlsMessage.RemoveFromAutoDrawSet();
                            mState = MenuState.Main;
                        }
                        break;
                    case MenuState.Story:
                        storyMessage.AddToAutoDrawSet();
                        if (PlayerHitButton())
                        {
                            storyMessage.RemoveFromAutoDrawSet();
                            mState = MenuState.Main;
                        }
                        break;
                    case MenuState.Authors:
                        authorsMessage.AddToAutoDrawSet();
                        if (PlayerHitButton())
                        {
                            authorsMessage.RemoveFromAutoDrawSet();
                            mState = MenuState.Main;
                        }
                        break;
                    case MenuState.LevelSelect:
                        // Prompts are serviced in the order they were opened: level, then player
                        // count, then difficulty.
                        if(!levelSelect.isHiding())
                        {
                            levelSelect.Update();
                            getLevelState();
                        }
                        else if(!twoPlayerMenu.isHiding())
                        {
                            twoPlayerMenu.Update();
                            getTwoPlayerState();
                        }
                        else if(!difficultyMenu.isHiding())
                        {
                            difficultyMenu.Update();
                            getDifficultyState();
                        }
                        else
                        {
                            // levelSelection was stored when the level prompt was answered.
                            // Whichever level is built, newGame is set false, so that level
                            // returns to the main list when it ends.
                            switch (levelSelection)
                            {
                                case 1:
                                    XNACS1Base.PauseBackgroundAudio();
                                    lvl1 = new LevelOne(twoPlayerMode, difficulty);
                                    mLevelState = LevelState.One;
                                    hiding = true;
                                    RemoveFromAutoDrawSet();
                                    newGame = false;
                                    break;
                                case 2:
                                    XNACS1Base.PauseBackgroundAudio();
                                    lvl2 = new LevelTwo(twoPlayerMode, difficulty);
                                    mLevelState = LevelState.Two;
                                    hiding = true;
                                    RemoveFromAutoDrawSet();
                                    newGame = false;
                                    break;
                                case 3:
                                    XNACS1Base.PauseBackgroundAudio();
                                    lvl3 = new LevelThree(twoPlayerMode, difficulty);
                                    mLevelState = LevelState.Three;
                                    hiding = true;
                                    RemoveFromAutoDrawSet();
                                    newGame = false;
                                    break;
                                case 4:
                                    XNACS1Base.PauseBackgroundAudio();
                                    lvl4 = new LevelFour(twoPlayerMode, difficulty);
                                    mLevelState = LevelState.Four;
                                    hiding = true;
                                    RemoveFromAutoDrawSet();
                                    newGame = false;
                                    break;
                            }
                        }
                        break;
                }
                // Main-list choices act only while the menu is active and all three prompts are
                // hidden. Either player's A press selects the highlighted option.
                if ((!hiding && levelSelect.isHiding() && difficultyMenu.isHiding() && twoPlayerMenu.isHiding()) && (player1.ButtonAClicked() || player2.ButtonAClicked()))
                {
                    // curIndex follows the order in which addOptions adds options: 0 New Game, 1
                    // Story, 2 Controls, 3 Credits, 4 Level Select, 5 Scores, 6 Exit.
                    switch (curIndex)
                    {
                        case 0:
                            XNACS1Base.PlayACue("woosh");
                            twoPlayerMenu.Pop();
                            mState = MenuState.NewGame;
                            break;
                        case 1:
                            XNACS1Base.PlayACue("woosh");
                            mState = MenuState.Story;
                            break;
                        case 2:
                            XNACS1Base.PlayACue("woosh");
                            mState = MenuState.Controls;
                            break;
                        case 3:
                            XNACS1Base.PlayACue("woosh");
                            mState = MenuState.Authors;
                            break;
                        case 4:
                            XNACS1Base.PlayACue("woosh");
                            levelSelect.Pop();
                            mState = MenuState.LevelSelect;
                            break;
                        case 5:
                            XNACS1Base.PlayACue("woosh");
                            // Scores leaves mState unchanged. Setting hiding and ShowingScore
                            // makes the else branch run updateShowingScores until the board
                            // closes.
                            showScores.Pop();
                            hiding = true;
                            mLevelState = LevelState.ShowingScore;
                            break;
                        case 6:
                            XNACS1Base.PlayACue("woosh");
                            mState = MenuState.Exit;
                            break;
                    }
                }
            }
            else
            {
                // Reached only while hiding is true. Each case hands the frame to one level or
                // score screen, which later clears hiding or starts the next level.
                switch (mLevelState)
                {
                    case LevelState.One:
                        updateLevel1();
                        break;
                    case LevelState.Two:
                        updateLevel2();
                        break;
                    case LevelState.Three:
                        updateLevel3();
                        break;
                    case LevelState.Four:
                        updateLevel4();
                        break;
                    case LevelState.AddingScore:
                        updateAddingScores();
                        break;
                    case LevelState.ShowingScore:
                        updateShowingScores();
                        break;
                }
            }
        }

        /// <summary>
        /// This method gets and updates the adding of scores from the top score menu.
        /// </summary>
        public void updateAddingScores()
        {
            playerScore.Update();
            // The score board opens once a name is saved or the entry screen closes.
            if(playerScore.getState() == AddScore.MenuState.Selected || playerScore.isHiding())
            {
                // From here the else branch of Update calls updateShowingScores instead of this
                // method.
                mLevelState = LevelState.ShowingScore;
                showScores.Pop();
            }
        }

        /// <summary>
        /// This method updates the show scores outside of the add scores.
        /// </summary>
        public void updateShowingScores()
        {
            //Just updating the showscores alone.
            showScores.Update();
            // Once the board is saved or closed, it is hidden and hiding is cleared, so the next
            // frame returns to the mState switch.
            if(showScores.getState() == ScoreBoard.MenuState.Selected || showScores.isHiding())
            {
                showScores.Hide();
                hiding = false;
            }
        }
        /// <summary>
        /// This method updates the fourth level based on certain situations.
        /// </summary>
        public void updateLevel4()
        {
            // A level that has neither lost nor been won gets its Update. After that, every frame
            // shows the end message and waits for a button.
            if (lvl4.getState() != Level.GameState.GameOver && lvl4.getState() != Level.GameState.Win)
            {
                lvl4.Update();
            }
            else
            {
                lvl4.ShowGameOverMessage();

                // Player one's A press dismisses the end message as well as PlayerHitButton does.
                if (PlayerHitButton() || player1.ButtonAClicked(false))
                {
                    mState = MenuState.Main;
                    if (lvl4.getState() == Level.GameState.Win || lvl4.getState() == Level.GameState.GameOver)
                    {
                        // The level is torn down and the menu is shown again. In a new game, the
                        // score flow below then sets hiding again and takes over.
                        lvl4.MASSDESTRUCTION();

                        XNACS1Base.PlayBackgroundAudio("ZeroProjectHighHopes", 0.5f);

                        AddToAutoDrawSet();
                        hiding = false;
                        mLevelState = LevelState.None;

                        this.resetButtonState();
                        this.resetPopupWindows();
                        HeroSet hSet = lvl4.getHeros();
                        hSet.resetStats();

                        if (newGame)
                        {
                            if(twoPlayerMode)
                            {
                                // Two-player scores are added before entry; for example, 1200 and
                                // 800 are submitted as 2000.
                                int firstScore = lvl4.getPlayer1Score();
                                int secondScore = lvl4.getPlayer2Score();
                                int totalScore = firstScore + secondScore;
                                playerScore.openConnection();
                                XNACS1Base.PlayACue("woosh");
                                playerScore.Pop(totalScore, false);
                                mLevelState = LevelState.AddingScore;
                                hiding = true;
                                lvl4 = null;
                            }
                            else
                            {
                                int score = lvl4.getPlayer1Score();
                                playerScore.openConnection();
                                XNACS1Base.PlayACue("woosh");
                                playerScore.Pop(score);
                                hiding = true;
                                mLevelState = LevelState.AddingScore;
                                lvl4.Exit();
                                lvl4 = null;
                            }
                        }
                        else
                        {
                            XNACS1Base.PlayBackgroundAudio("ZeroProjectHighHopes", 0.5f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method updates the third level based on certain situations.
        /// </summary>
        public void updateLevel3()
        {
            if (lvl3.getState() != Level.GameState.GameOver && lvl3.getState() != Level.GameState.Win)
            {
                lvl3.Update();
            }
            else
            {
                lvl3.ShowGameOverMessage();

                if (PlayerHitButton() || player1.ButtonAClicked(false))
                {
                    mState = MenuState.Main;

                    if (lvl3.getState() == Level.GameState.Win || lvl3.getState() == Level.GameState.GameOver)
                    {
                        // won is read before MASSDESTRUCTION runs, while lvl3 still reports its
                        // final state.
                        won = lvl3.getState() == Level.GameState.Win;

                        lvl3.MASSDESTRUCTION();

                        AddToAutoDrawSet();
                        hiding = false;
                        mLevelState = LevelState.None;

                        this.resetButtonState();
                        this.resetPopupWindows();
                        // The heroes come from the finished level, so LevelFour continues with the
                        // same HeroSet after resetStats.
                        HeroSet hSet = lvl3.getHeros();
                        hSet.resetStats();
                        

                        // A won new game moves straight to LevelFour and hides the menu again. A
                        // lost new game stays on the main list.
                        if (newGame)
                        {
                            if (won)
                            {
                                hSet.resetStats();
                                lvl4 = new LevelFour(hSet, difficulty);
                                hiding = true;
                                RemoveFromAutoDrawSet();
                                mLevelState = LevelState.Four;
                                won = false;
                            }
                        }
                        else
                        {
                            XNACS1Base.PlayBackgroundAudio("ZeroProjectHighHopes", 0.5f);
                        }

                        // lvl3 is disposed only after its HeroSet has been handed to LevelFour.
                        lvl3.Dispose();
                        lvl3 = null;
                    }
                }
            }
        }

        /// <summary>
        /// This method updates the second level based on certain situations.
        /// </summary>
        public void updateLevel2()
        {
            if(lvl2.getState() != Level.GameState.GameOver && lvl2.getState() != Level.GameState.Win)
            {
                lvl2.Update();
            }
            else
            {
                lvl2.ShowGameOverMessage();

                if(PlayerHitButton() || player1.ButtonAClicked(false))
                {
                    mState = MenuState.Main;

                    // won is taken from lvl2 before MASSDESTRUCTION, and it decides below whether
                    // LevelThree is built.
                    won = lvl2.getState() == Level.GameState.Win;
                   
                    lvl2.MASSDESTRUCTION();

                    AddToAutoDrawSet();
                    hiding = false;
                    mLevelState = LevelState.None;

                    this.resetButtonState();
                    this.resetPopupWindows();
                    HeroSet hSet = lvl2.getHeros();
                    hSet.resetStats();
                   
                    

                    // In a new game a win builds LevelThree from the same heroes. Games started
                    // from Level Select restart the menu music instead.
                    if (newGame)
                    {
                        if(won)
                        {
                            XNACS1Base.PauseBackgroundAudio();
                            hSet.resetStats();  
                            lvl3 = new LevelThree(hSet, difficulty);
                            hiding = true;
                            RemoveFromAutoDrawSet();
                            mLevelState = LevelState.Three;
                            won = false;
                        }                        
                    }
                    else
                    {
                        XNACS1Base.PlayBackgroundAudio("ZeroProjectHighHopes", 0.5f);
                    }
                    
                    this.resetButtonState();
                    this.resetPopupWindows();
                }
            }
        }

        /// <summary>
        /// This method updates the first level based on certain situations.
        /// </summary>
        public void updateLevel1()
        {
            if (lvl1.getState() != Level.GameState.GameOver && lvl1.getState() != Level.GameState.Win)
            {
                lvl1.Update();
            }
            else
            {
                // Won says whether the level that just ended was won.
                won = lvl1.getState() == Level.GameState.Win;

                lvl1.ShowGameOverMessage();

                if (PlayerHitButton() || player1.ButtonAClicked(false))
                {
                    mState = MenuState.Main;

                    // The HeroSet is taken before MASSDESTRUCTION runs and lvl1 is cleared, so it
                    // can still be handed to LevelTwo.
                    HeroSet hSet = lvl1.getHeros();

                    lvl1.MASSDESTRUCTION();
                    lvl1 = null;

                    AddToAutoDrawSet();
                    hiding = false;
                    mLevelState = LevelState.None;

                    // Only a won new game continues; the hero stats are reset before LevelTwo
                    // receives the set. Any other ending plays the menu music again.
                    if (newGame && won)
                    {
                        hSet.resetStats();
                        lvl2 = new LevelTwo(hSet, difficulty);
                        hiding = true;
                        RemoveFromAutoDrawSet();

                        mLevelState = LevelState.Two;
                        won = false; 
                    }
                    else
                    {
                        XNACS1Base.PlayBackgroundAudio("ZeroProjectHighHopes", 0.5f);
                    }

                    this.resetButtonState();
                    this.resetPopupWindows();
                }
            }
        }

        /// <summary>
        /// This method updates the state of the Main menu screen.
        /// </summary>
        protected override void updateMainState()
        {
            // ticks throttles input, so Up and Down are read only on every sensRate-th call. With
            // sensRate 8, for example, a held direction moves the highlight once every eight
            // frames.
            ticks++;
            if (ticks == sensRate)
            {
                ticks = 0;
                // updateColors runs before curIndex changes, so a moved highlight is drawn on the
                // next throttled step.
                updateColors();

                if (PlayerSelectionUp())
                {
                    XNACS1Base.PlayACue("click");
                    curIndex--;

                    // With the seven options from addOptions, Up from 0 wraps to 6 and Down from 6
                    // wraps to 0.
                    if (curIndex < 0) curIndex = menuList.Count - 1;
                }

                if (PlayerSelectionDown())
                {
                    XNACS1Base.PlayACue("click");
                    curIndex++;

                    if (curIndex > menuList.Count - 1) curIndex = 0;
                }

            }
        }

        /// <summary>
        /// This method updated the colors of the menus on the main screen.
        /// </summary>
        protected override void updateColors()
        {
            if(menuList != null)
            {
                for (int i = 0; i < menuList.Count; i++)
                {
                    // The highlighted option is tinted Coral and Tommy points at its center. Every
                    // other option is set back to White.
                    if (i == curIndex)
                    {
                        Tommy.pointAt(menuList.ElementAt(i).Center);
                        menuList.ElementAt(i).TextureTintColor = Color.Coral;
                    }
                    else
                    {
                        menuList.ElementAt(i).TextureTintColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// This method adds options to the main screen.
        /// </summary>
        /// <param name="worldMaxX"></param>
        /// <param name="worldMinX"></param>
        /// <param name="worldMaxY"></param>
        /// <param name="worldMinY"></param>
        protected override void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
        {            
            // Options are stacked 6 units apart, from center_y + 14 down to center_y - 22. The
            // order they are added fixes the curIndex values handled in Update.
            float center_x = (worldMaxX + worldMinX) / 2;
            float center_y = (worldMaxY + worldMinY) / 2;

            MenuSelection start = new MenuSelection(new Vector2(center_x, center_y + 14), "menunewgame");
            MenuSelection story = new MenuSelection(new Vector2(center_x, center_y + 8), "menuStory");
            MenuSelection controls = new MenuSelection(new Vector2(center_x, center_y + 2), "menucontrols");
            MenuSelection authors = new MenuSelection(new Vector2(center_x, center_y - 4), "menucredits");
            MenuSelection levelSelection = new MenuSelection(new Vector2(center_x, center_y - 10), "menuselect");
            MenuSelection scores = new MenuSelection(new Vector2(center_x, center_y - 16), "menuscores");
            MenuSelection exit = new MenuSelection(new Vector2(center_x, center_y - 22), "menuExit");

            menuList.AddLast(start);
            menuList.AddLast(story);
            menuList.AddLast(controls);
            menuList.AddLast(authors);
            menuList.AddLast(levelSelection);
            menuList.AddLast(scores);
            menuList.AddLast(exit);

            // Tommy and the splash screen are created only here. Update, updateColors and the
            // draw-set methods use them, so this must run before any of those.
            Tommy = new ZombieSelector(new Vector2(center_x - 37, center_y - 9));

            splashScreen = new SplashScreen(Center, worldMaxX, worldMaxY, "zombielovelogo");
            splashScreen.TextureTintColor = Color.Black;
        }
    

        /// <summary>
        /// This method adds to the the autodrawset which makes all the menu screen options and the splashscreen appear.
        /// </summary>
        public override void AddToAutoDrawSet()
        {
            base.AddToAutoDrawSet();

            // If menuList does not exist yet, only the base part is added.
            if(menuList == null)
            {
                return;
            }

            for (int i = 0; i < menuList.Count; i++)
            {
                menuList.ElementAt(i).AddToAutoDrawSet();
            }
            
            Tommy.AddToAutoDrawSet();
            // TopOfAutoDrawSet is called on Tommy first and then on the splash screen, so the
            // splash ends up above Tommy and both sit above the options.
            Tommy.TopOfAutoDrawSet();

            splashScreen.AddToAutoDrawSet();
            splashScreen.TopOfAutoDrawSet();
        }

        /// <summary>
        /// This method removes from auto draw set by removing all assets needed.
        /// </summary>
        public override void RemoveFromAutoDrawSet()
        {
            // The options and Tommy are removed before the base, so the menu's pieces leave the
            // draw set when a level starts.
            foreach (MenuSelection selection in menuList)
            {
                selection.RemoveFromAutoDrawSet();
            }

            Tommy.RemoveFromAutoDrawSet();

            base.RemoveFromAutoDrawSet();
        }
    }
}
