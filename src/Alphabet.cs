/*
 * Builds letter, digit and score glyphs as textured 8-by-8 rectangles, and stores the character
 * each one shows so callers can read it back with getLetter. Letters built with separate upper and
 * lower textures can flip case, which swaps the texture and moves the stored character by 32.
 * Glyphs built from a digit texture or with the center-only constructor are marked non-alphabetic,
 * so case flips do nothing to them. The character-and-color constructor picks the texture from the
 * character itself, and ScoreAlphabet does the same with its own texture prefix.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    public class Alphabet
        : XNACS1Rectangle
    {
        protected string upperCase;
        protected string lowerCase;
        protected char letter;
        protected Color alphabetColor;
        /// <summary>
        /// The digit and center-only constructors clear this flag, which turns toggleCase into a
        /// no-op for those glyphs.
        /// </summary>
        protected bool isAlph = true;
        public Alphabet()
        {
        }
        public Alphabet(Vector2 center, string upper, string lower, char letter)
            : base(center, 8, 8, upper, false)
        {
            this.upperCase = upper;
            this.lowerCase = lower;
            this.letter = letter;
            
        }
        public Alphabet(Vector2 center, string number, char letter)
            : base(center, 8, 8, number, false)
        {
            upperCase = number;
            isAlph = false;
            this.letter = letter;

        }

        public Alphabet(Vector2 center)
        {
            Center = center;
            // Alpha 0 makes this glyph fully transparent, so it takes up a position without being
            // seen.
            Color = new Color(255, 255, 255, 0);
            isAlph = false;

        }
        public Alphabet(Vector2 center, char upper, Color color, float sz)
            : base(center, 8, 8, "", false)
        {
            isAlph = true;
            letter = upper;
            switch (upper)
            {
                // A space gets no texture and a transparent tint, while a plus uses its own
                // texture tinted with the given color.
                case ' ':
                case '+':
                    if (upper == '+')
                    {
                        Texture = "plus";
                        TextureTintColor = color;
                    }
                    else
                    {
                        TextureTintColor = new Color(255, 255, 255, 0);
                    }
                    break;
                default:
                    // Characters above the backquote, which include the lowercase letters, get an
                    // "l" prefix on the texture name; any other character uses itself alone as the
                    // name.
                    if (upper > '`')
                    {
                        Texture = "l" + upper;
                    }
                    else
                    {
                        Texture = "" + upper;
                    }
                    TextureTintColor = color;
                    break;

            };
         

            Width = Height = sz;
            alphabetColor = color;
        }
        public void setLetterSize(float x)
        {
            Width = x;
            Height = x;
        }
        /// <summary>
        /// Adds to the current size rather than setting it: an 8-unit glyph after changeSize(2) is
        /// 10 by 10, and a negative value shrinks it.
        /// </summary>
        public void changeSize(float f)
        {
            Width += (f);
            Height += (f);
        }
        public void toggleCase()
        {
            if (isAlph)
            {
                if (Texture == upperCase)
                {
                    Texture = lowerCase;
                     // 32 is the ASCII gap between cases, so 'A' (65) becomes 'a' (97); the other
                     // branch subtracts it again.
                     letter += (char)(32);

                }
                else
                {
                    Texture = upperCase;
                    letter -= (char)((32));

                }
            }
        }

        public bool isAlpha()
        {
            return isAlph;
        }

        public char getLetter()
        {
            return letter;
        }
    }

    class ScoreAlphabet : Alphabet
    {
        public ScoreAlphabet(Vector2 center, char num, Color color, float sz)
        {
            Center = center;
            Width = sz;
            Height = sz;
            Texture = "s" +num;
            letter = num;
            TextureTintColor = color;
            
        }
    }
}
