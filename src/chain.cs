/*
 * A text label built from ChainAlphabet glyphs added one at a time. It reuses the glyph
 * findDeadLetter returns for the character, or creates a new one when that is null. Each added
 * letter moves the horizontal cursor xPos and, depending on alignment, shifts the letters already
 * placed, so the string grows to the right, grows to the left, or stays centered. The digit '1'
 * uses a narrower advance than other characters. loadString starts the letters at size 13 and
 * Update shrinks them step by step toward minSize.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    public class Chain : TextLabel
    {

        public Chain(float xStart, float yStart, Color color) : base(xStart, yStart, color){}

        /// <summary>
        /// Both branches use the same spacing for each alignment; they differ only in whether the
        /// glyph comes from findDeadLetter or is built at the computed position.
        /// </summary>
        public override void addLetter(char letter)
        {
            Alphabet currentLetter = findDeadLetter(letter);

            if (currentLetter != null)
            {
                //add letter to the front of label
                switch (currAlignment)
                {
                    // Left alignment moves the cursor right by the advance and places the letter
                    // there. For '1' the cursor then steps back a third of that advance, so the
                    // next letter sits closer.
                    case (Alignment.Left):
                        //shift pos

                        if (letter == '1')
                        {
                            xPos += letterSize / 4.9f;
                            currentLetter.CenterX = xPos;
                            xPos -= (letterSize / 4.9f) / 3;
                        }
                        else
                        {
                            xPos += letterSize / 4.22f;
                            currentLetter.CenterX = xPos;
                        }
                        break;
                    // Right alignment keeps xPos fixed as the right end: every existing letter
                    // moves left by one advance and the new letter takes the cursor position.
                    case (Alignment.Right):
                        //find out how much shifted, shift all by that amount. and add particle at xPos
                        if (letter == '1')
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 4.9f;
                            }
                        }
                        else
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 4.22f;
                            }
                        }
                        currentLetter.CenterX = xPos;
                        break;
                    // Center alignment splits the advance in half (letterSize/9.8 is half of
                    // letterSize/4.9): existing letters move left by half and the cursor moves
                    // right by the same half. At letterSize 13, a regular letter moves the others
                    // left by about 0.77 and the cursor right by about 0.77.
                    case (Alignment.Center):
                        //shift back then forward
                        if (letter == '1')
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 9.8f;
                            }
                            xPos += letterSize / 9.8f;
                            currentLetter.CenterX = xPos;
                            xPos -= (letterSize / 4.9f) / 3;
                        }
                        else
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 8.44f;
                            }
                            xPos += letterSize / 8.44f;
                            currentLetter.CenterX = xPos;
                        }
                        break;
                }
                //update autodraw
                currentLetter.AddToAutoDrawSet();
                //addtoendoflist
                labelList.AddLast(currentLetter);
            }
            else
            {
                //if we need to create a new one======================================================
           switch (currAlignment)
                {
                    case (Alignment.Left):
                        //shift pos
                        if (letter == '1')
                        {
                            // The cursor is advanced inside the constructor argument, so the glyph
                            // is created at the already-moved position.
                            currentLetter = new ChainAlphabet(new Vector2(xPos += letterSize / 4.9f, yPos), letter, color);
                            xPos -= (letterSize / 4.9f) / 3;
                        }
                        else
                        {
                            currentLetter = new ChainAlphabet(new Vector2(xPos += letterSize / 4.22f, yPos), letter, color);
                        }
                        break;
                    case (Alignment.Right):
                        //find out how much shifted, shift all by that amount. and add particle at xPos
                        if (letter == '1')
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 4.9f;
                            }
                            currentLetter = new ChainAlphabet(new Vector2(xPos, yPos), letter, color);
                        }
                        else
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 4.22f;
                            }
                            currentLetter = new ChainAlphabet(new Vector2(xPos, yPos), letter, color);
                        }
                        break;
                    case (Alignment.Center):
                        //shift back then forward
                        if (letter == '1')
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 9.8f;
                            }
                            xPos += letterSize / 9.8f;
                            currentLetter = new ChainAlphabet(new Vector2(xPos, yPos), letter, color);
                            // Same narrow-'1' step back as in the reuse path.
                            xPos -= (letterSize / 4.9f) / 3;
                        }
                        else
                        {
                            foreach (Alphabet label in labelList)
                            {
                                label.CenterX -= letterSize / 8.44f;
                            }
                            xPos += letterSize / 8.44f;
                            currentLetter = new ChainAlphabet(new Vector2(xPos, yPos), letter, color);
                        }
                        break;
                }
                currentLetter.AddToAutoDrawSet();
                labelList.AddLast(currentLetter);
            }
        }
        /// <summary>
        /// Letters shrink only while they are larger than minSize, so a freshly loaded string
        /// starts large and settles at the minimum.
        /// </summary>
        public override void Update()
        {
            if (letterSize > minSize)
            {
                easeLetterSizeDown();
            }
        }
        /// <summary>
        /// The size is set to 13 before the base call and applied to all letters afterward, so
        /// every load restarts the shrinking effect.
        /// </summary>
        public override void loadString(String labelWord)
        {
            letterSize = 13;
            base.loadString(labelWord);
            setLetterSize(letterSize);
        }
    }
}
