/*
 * Builds an 8 by 8 letter tile: its texture is "c" plus the given char, tinted by the given color,
 * and that char becomes its letter.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

//Chain of letters used in the game
namespace TordaNor {
    public class ChainAlphabet: Alphabet {
        public ChainAlphabet(Vector2 center, char num, Color color) {
            this.Center = center;
            this.Width = 8;
            this.Height = 8;
            this.Texture = "c" + num;
            letter = num;
            TextureTintColor = color;
        }
    }
}
