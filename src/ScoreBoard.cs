/*
 * Shows a top-ten score board as a menu with a single exit option. Pop draws the background and
 * the option, opens a MySQL connection, runs the top-ten query into a DataSet and turns each cell
 * into a TextLabel drawn above the board. Hide takes everything off the draw set and closes the
 * connection. The connection string is built from constants unless an environment variable
 * supplies one. Both players' controllers move the highlight, and mState reports whether exit was
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Data;
using MySql.Data.MySqlClient;

namespace TordaNor
{
class ScoreBoard : BaseMenu
{
    private const string Server = "mysql.scores.example";
    private const string Username = "DB_USER";
    private const string Password = "DB_PASSWORD";
    private const string Database = "zombie_scores";
    string getTopTen;
    private string ConnectionString;
    /// <summary>
    /// This connection is reused across Pops; openConnection may replace it with a fresh object
    /// after a failure.
    /// </summary>
    private MySqlConnection dbConnection;
    public enum MenuState
    {
        Selected,
        Unselected,
    }

    private MenuState mState;

    private LinkedList<TextLabel> Names;

    public ScoreBoard(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY):
        base(worldMaxX, worldMinX, worldMaxY, worldMinY)
    {

        this.Texture = "menuBG";
        this.Width = worldMaxX * 1.4f;
        this.Height = worldMaxY * 1.4f;
        mState = MenuState.Unselected;
        Names = new LinkedList<TextLabel>();
        ConnectionString = "Server=" + Server + ";";
          ConnectionString+= "User ID=" + Username + ";";
          ConnectionString+= "Password=" + Password + ";";
          ConnectionString+= "Initial Catalog=" + Database;
          // A non-null TORDANOR_DB_CONNECTION value replaces the assembled string entirely.
          ConnectionString = Environment.GetEnvironmentVariable("TORDANOR_DB_CONNECTION") ?? ConnectionString;
          getTopTen = "SELECT * FROM Scores ORDER by Score DESC LIMIT 10";	
	
          dbConnection = new MySqlConnection();

        // The board starts hidden with the connection closed, and nothing is queried until Pop.
        Hide();
    }


    /*Function to setup the connection*/

   public void openConnection()
    {
        try
        {
            // Closing first lets Pop run again while a connection is still open, because an
            // ADO.NET connection refuses Open when it is already open. Close on a closed
            // connection does nothing.
            dbConnection.Close();
            dbConnection.ConnectionString = ConnectionString;
            dbConnection.Open();
        }
        catch (Exception e) 
        {
            // If opening fails, the error is reported and the disposed connection is replaced by
            // a closed one, so getScores loads nothing and the next Pop tries again.
            Console.WriteLine(e.Message);
            if (dbConnection != null) 
            {
                dbConnection.Dispose();
            }
            dbConnection = new MySqlConnection();
        }	
    }

    /*Functions to do database transactions*/

    public void setState(MenuState state)
    {
        this.mState = state;
    }

    public void getScores()
    {
        // Old labels are dropped so a second Pop does not stack rows; Hide has already taken them
        // off screen.
        if (Names.Count > 0) 
        {
            Names.Clear();
        }
        // A failed connection leaves Names empty, so the board shows only its background and exit
        // option.
        if (dbConnection.State != ConnectionState.Open)
        {
            return;
        }
        DataSet ds = new DataSet();
        var adapter = new MySqlDataAdapter(getTopTen, dbConnection);
        adapter.Fill(ds, "Scores");
        DataTable dt = ds.Tables["Scores"];
        // i counts cells across all rows. With two columns per row, an even i is the first column
        // and i/2 is the zero-based row.
        int i = 0;
        float xOffset = 5f;
        float yOffset = 53f;
        foreach (DataRow row in dt.Rows)
        {
            foreach (DataColumn column in dt.Columns)
            {
                // Stops after 21 labels, which covers ten two-column rows.
                if (i > 20) 
                    {
                        break;
                    }
                // For example, i = 0 gives "1" plus two spaces before the cell. i = 18 gives rank
                // 10, which gets one space instead of two so the two-digit number keeps the text
                // lined up.
                if (i % 2 == 0) 
                    {
                        Names.AddLast (new TextLabel(xOffset, yOffset, Color.White));
                        if ((i/2) + 1 == 10) {
                            Names.Last().loadString((((i/2)) + 1) + " " + row[column]);
                        } else {
                            Names.Last().loadString((((i/2)) + 1) + "  " + row[column]);
                        }
                    } 
                    else 
                    {
                        // Odd cells go 65 units to the right on the same row.
                        Names.AddLast (new TextLabel(xOffset + 65f, yOffset, Color.White));
                        Names.Last().loadString(row[column].ToString());
                    }                    
                    Console.Write(row[column]);
                    i++;
            }

            // Rows step 5 units down from 53, so a tenth row sits at 8.
            yOffset -= 5f;
            Console.WriteLine("".PadLeft(20, '='));

            if (i > 20) 
                {
                    break;
                }
        }
                
        

    }

    /*Overriden Functions to pop and hide menu*/

    public override void Pop()
    {
        // The background and option are drawn first; the scores are loaded and their labels raised
        // afterward so they show over the board.
        TopOfAutoDrawSet();
        AddToAutoDrawSet();
        openConnection ();
        getScores ();
        foreach (TextLabel label in Names) {
            label.AddToAutoDrawSet ();
            label.TopOfAutoDrawSet ();
        }
        hiding = false;
        mState = MenuState.Unselected;
    }

    public override void Hide()
    {
        RemoveFromAutoDrawSet();
        foreach (TextLabel tl in Names) {
            tl.RemoveFromAutoDrawSet ();
        }
        hiding = true;
        mState = MenuState.Unselected;
        // Pop opens the connection again.
        dbConnection.Close();
    }


    /*Getters*/

    public MenuState getState()
    {
        return mState;
    }

    protected override void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
    {
        float xCenter, yCenter;
        xCenter = (worldMaxX + worldMinX) / 2f;
        yCenter = (worldMaxY + worldMinY) / 2f;
        MenuSelection exit = new MenuSelection(new Vector2(xCenter, yCenter - 24f), "menuExit");
        menuList.AddLast(exit);
    }

    public override void Update()
    {
        if (hiding)
            return;

        updateMainState();
        if (player1.ButtonAClicked() || player2.ButtonAClicked())
        {
            this.Hide();
            // Index 0 is the only option, the exit added by addOptions. Selected is set after Hide
            // because Hide resets mState.
            if (curIndex == 0)
            {
                mState = MenuState.Selected;
            }
        }

    }

    protected override void updateMainState()
    {
        ticks++;
        if (ticks == sensRate)
        {
            ticks = 0;
            updateColors();
            if (PlayerSelectionUp())
            {
                curIndex--;
                if (curIndex < 0)
                {
                    curIndex = menuList.Count - 1;
                }
            }
            if (PlayerSelectionDown())
            {
                curIndex++;
                if (curIndex > menuList.Count - 1)
                {
                    curIndex = 0;
                }
            }
        }

        // B backs out of the board with a sound and no selection.
        if (player1.ButtonBClicked() || player2.ButtonBClicked())
        {
            this.Hide();
            XNACS1Base.PlayACue("wooshdown");
            mState = MenuState.Unselected;
            
        }
    }

    public override void AddToAutoDrawSet()
    {
        base.AddToAutoDrawSet();
        // When menuList is still null, only the background is drawn.
        if (menuList == null)
        {
            return;
        }
        for (int i = 0; i < menuList.Count; i++)
        {
            menuList.ElementAt(i).AddToAutoDrawSet();
            menuList.ElementAt(i).TopOfAutoDrawSet();
        }
    }
    public override void RemoveFromAutoDrawSet()
    {
        // Options are removed before the background, the reverse of AddToAutoDrawSet.
        foreach (MenuSelection menu in menuList)
        {
            menu.RemoveFromAutoDrawSet();
        }
        base.RemoveFromAutoDrawSet();
    }

}
}
