/*
 * Lays out a label one character at a time using hand-tuned widths: 'i' is narrow, 'm' is wide,
 * and every other letter shares one width. A hidden letter from findDeadLetter is reused when one
 * is available; otherwise a ScoreAlphabet is created. Both paths apply identical spacing, so a
 * width change must be made in both. xPos is the running cursor. For right and center alignment,
 * letters already in labelList are shifted left to hold the anchor.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace TordaNor
{
    public class ScoreLabel : TextLabel
    {    
            

        public ScoreLabel(float xStart, float yStart, Color color)
            : base(xStart, yStart, color)
        {
        }



        /// <summary>
        /// For letterSize 4, an ordinary letter takes 4/2.22 ≈ 1.80 units, an 'i' takes 4/2.9 ≈
        /// 1.38, and an 'm' takes 4/1.9 ≈ 2.11.
        /// </summary>
        public override void addLetter(char letter)
        {

            Alphabet potentialLetter = findDeadLetter(letter);
            // The recycled letter is resized, placed by the same rules as a new one, redrawn and
            // appended. The method then returns before reaching the creation path.
            if (potentialLetter != null)
            {
                potentialLetter.setLetterSize(letterSize);
                switch (currAlignment)
                {
                    case Alignment.Left:
                        if (letter == 'i' || letter == 'I')
                        {
                            // Left alignment: the cursor advances before placing, so xPos becomes
                            // the new letter's center. After an 'i' it backs off a third of the i
                            // width, tightening the next gap.
                            xPos += letterSize / 2.9f;
                            potentialLetter.CenterX = xPos;
                            xPos -= letterSize / 2.9f / 3;

                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            xPos += letterSize / 1.9f;
                            potentialLetter.CenterX = xPos;
                            // An 'm' pushes the cursor a further letterSize/13 past its center,
                            // giving the next letter extra room.
                            xPos += letterSize / 13;
                        }
                        else
                        {
                            xPos += letterSize / 2.22f;
                            potentialLetter.CenterX = xPos;
                        }
                        break;
                    // Right alignment: the new letter sits at xPos, which never moves, and all
                    // earlier letters slide left by its width, so the text grows leftward from a
                    // fixed right edge.
                    case Alignment.Right:
                        if (letter == 'i' || letter == 'I')
                        {
                            foreach (Alphabet charac in labelList)
                            {
                                charac.CenterX -= letterSize / 2.9f;
                            }
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            foreach (Alphabet charac in labelList)
                            {
                                charac.CenterX -= letterSize / 1.9f;
                            }
                        }
                        else
                        {
                            foreach (Alphabet charac in labelList)
                            {
                                charac.CenterX -= letterSize / 2.22f;
                            }
                        }
                        potentialLetter.CenterX = xPos;
                        break;

                    // Center alignment: earlier letters slide left by half the new width and the
                    // cursor moves right by the same half, so the midpoint stays put. The divisors
                    // 5.8, 3.8 and 4.44 are twice 2.9, 1.9 and 2.22.
                    case Alignment.Center:
                        if (letter == 'i' || letter == 'I')
                        {
                            foreach (Alphabet charac in labelList)
                            {

                                charac.CenterX -= letterSize / 5.8f;
                            }
                            xPos += letterSize / 5.8f;
                            potentialLetter.CenterX = xPos;
                            // For letterSize 4, the cursor backs off 4/17.4 ≈ 0.23 after an 'i',
                            // which is a sixth of the i width.
                            xPos -= letterSize / 2.9f / 6;
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            foreach (Alphabet charac in labelList)
                            {

                                charac.CenterX -= letterSize / 3.8f;
                            }
                            // Unlike left alignment, a centered 'm' adds no extra trailing gap.
                            xPos += letterSize / 3.8f;
                            potentialLetter.CenterX = xPos;
                        }
                        else
                        {
                            foreach (Alphabet charac in labelList)
                            {

                                charac.CenterX -= letterSize / 4.44f;
                            }
                            xPos += letterSize / 4.44f;
                            potentialLetter.CenterX = xPos;
                        }
                        break;
                }
                potentialLetter.AddToAutoDrawSet();
                labelList.AddLast(potentialLetter);
                return;
            }
            // Reached only when no hidden letter matched; positions follow the same rules as the
            // recycled path.
            switch (currAlignment)
            {
                case Alignment.Left:
                    if (letter == 'i' || letter == 'I')
                    {

                        // The cursor is advanced inside the argument, so the letter is built at
                        // the already advanced xPos.
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos += letterSize / 2.9f, yPos), letter, color, letterSize);
                        xPos -= letterSize / 2.9f / 3; //the 3 fits the i better

                    }
                    else if (letter == 'm' || letter == 'M')
                    {
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos += letterSize / 1.9f, yPos), letter, color, letterSize);
                        // 'm' gets an extra letterSize/13 of spacing after it, as on the recycled
                        // path.
                        xPos += letterSize / 13;

                    }
                    else
                    {
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos += letterSize / 2.22f, yPos), letter, color, letterSize);
                    }
                    break;
                // No cursor change here: every right-aligned letter is created at the same xPos.
                case Alignment.Right:
                    if (letter == 'i' || letter == 'I')
                    {
                        foreach (Alphabet charac in labelList)
                        {
                            charac.CenterX -= letterSize / 2.9f;
                        }
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos, yPos), letter, color, letterSize);


                    }
                    else if (letter == 'm' || letter == 'M')
                    {
                        foreach (Alphabet charac in labelList)
                        {
                            charac.CenterX -= letterSize / 1.9f;
                        }
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos, yPos), letter, color, letterSize);

                    }
                    else
                    {
                        foreach (Alphabet charac in labelList)
                        {
                            charac.CenterX -= letterSize / 2.22f;
                        }
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                    }

                    break;

                // Uses the same half-width shift as the recycled path, so the existing letters and
                // the cursor move by equal amounts.
                case Alignment.Center:
                    if (letter == 'i' || letter == 'I')
                    {
                        foreach (Alphabet charac in labelList)
                        {

                            charac.CenterX -= letterSize / 5.8f;
                        }
                        xPos += letterSize / 5.8f;
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                        xPos -= letterSize / 2.9f / 6;
                    }
                    else if (letter == 'm' || letter == 'M')
                    {
                        foreach (Alphabet charac in labelList)
                        {

                            charac.CenterX -= letterSize / 3.8f;
                        }
                        xPos += letterSize / 3.8f;
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos, yPos), letter, color, letterSize);

                    }
                    else
                    {
                        foreach (Alphabet charac in labelList)
                        {

                            charac.CenterX -= letterSize / 4.44f;
                        }
                        xPos += letterSize / 4.44f;
                        potentialLetter = new ScoreAlphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                    }
                    break;
            }
            // Every new letter joins the auto-draw set and the tail of labelList, which later
            // right and center shifts walk over.
            potentialLetter.AddToAutoDrawSet();
            labelList.AddLast(potentialLetter);

        }
    }



}
