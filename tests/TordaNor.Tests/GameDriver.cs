using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using TordaNor;
using XNACS1Lib;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TordaNor.Tests
{
    /// <summary>
    /// Starts the game as Main does, but steps it frame by frame without a window, holding player
    /// one's keys through the stand-in's test seam.
    /// </summary>
    class GameDriver
    {
        public readonly GameManager Game = new GameManager();

        public GameDriver()
        {
            XNACS1Primitive.DrawSet.Clear();
            XNACS1Base.GamePad.HeldKeys.Clear();
            Game.Start();
        }

        public Menu Menu => (Menu)Field(Game, "menu");

        public static object Field(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return field.GetValue(owner);
            }
            throw new System.MissingFieldException(name);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Game.Step();
        }

        /// <summary>Holds the keys for a number of frames, then lets go for two.</summary>
        public void Hold(int frames, params Keys[] keys)
        {
            foreach (var key in keys) XNACS1Base.GamePad.HeldKeys.Add(key);
            Frames(frames);
            XNACS1Base.GamePad.HeldKeys.Clear();
            Frames(2);
        }

        public void Press(Keys key) => Hold(2, key);

        /// <summary>Presses A on the splash and lets it fade out to the main menu.</summary>
        public GameDriver ToMainMenu()
        {
            Press(Keys.Enter);
            Frames(80);
            return this;
        }

        /// <summary>Moves the highlight by one entry with the left stick (the menu reads it every fourth frame).</summary>
        public void Move(Keys key) => Hold(4, key);

        /// <summary>Player count, then difficulty, each picked with A on its first entry.</summary>
        public void PickOnePlayerVeryEasy()
        {
            Press(Keys.Enter);
            Frames(4);
            Press(Keys.Enter);
            Frames(4);
        }

        /// <summary>New Game from the main menu; the level is built and in its intro.</summary>
        public LevelOne StartNewGame()
        {
            Press(Keys.Enter);
            Frames(4);
            PickOnePlayerVeryEasy();
            return (LevelOne)Field(Menu, "lvl1");
        }

        /// <summary>Level Select, the level at this index of the prompt, one player, very easy.</summary>
        public void SelectLevel(params Keys[] moves)
        {
            for (int i = 0; i < 4; i++) Move(Keys.S);
            Press(Keys.Enter);
            Frames(4);
            foreach (var key in moves) Move(key);
            Press(Keys.Enter);
            Frames(4);
            PickOnePlayerVeryEasy();
        }

        public static void SetState(Level level, Level.GameState state) =>
            typeof(Level).GetField("mCurrentState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(level, state);

        public bool Drawn(string texture) => XNACS1Primitive.DrawSet.Any(p => p.Texture == texture);

        public string Highlighted => XNACS1Primitive.DrawSet.OfType<MenuSelection>()
            .Where(p => p.TextureTintColor == Microsoft.Xna.Framework.Color.Coral).Select(p => p.Texture).SingleOrDefault();
    }
}
