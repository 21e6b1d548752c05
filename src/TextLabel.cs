using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    /// <summary>
    /// Builds a string out of our alphabet letters
    /// </summary>
    public class TextLabel
    {
        #region Constants
        /// <summary>
        /// Default number of ticks
        /// </summary>
        private const int defaultTicks = 50;

        /// <summary>
        /// Represents the minimum size of the alphabet letters
        /// </summary>
        protected const int minSize = 6;
        #endregion

        /// <summary>
        /// represents the color of the alphabet letters
        /// </summary>
        protected Color color;

        /// <summary>
        /// The fixed "x" value that never gets touched and remains static
        /// This allows us to not have to change the position every time we add a letter
        /// </summary>
        protected float permX;

        /// <summary>
        /// Represents the value of the "x" variable of each alphabet letter
        /// </summary>
        protected float xPos;

        /// <summary>
        /// Represents the value of the "y" variable of each alphabet letter
        /// </summary>
        protected float yPos;

        /// <summary>
        /// List that holds all our alphabet letters
        /// </summary>
        protected LinkedList<Alphabet> labelList;

        /// <summary>
        /// List that holds all the eliminated alphabet letters
        /// </summary>
        protected LinkedList<Alphabet> deadList;

        /// <summary>
        /// Helps us with the position and adjusting.
        /// width of alphabet letter / 22 is the increment that allows us to flow into the next space
        /// </summary>
        protected float letterSize = 8f;

        /// <summary>
        /// represents the alignment of the alphanumeric characters
        /// </summary>
        public enum Alignment
        {
            Center, Right, Left
        }

        /// <summary>
        /// default alignment of our letters
        /// </summary>
        protected Alignment currAlignment;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public TextLabel()
        {
        }

        /// <summary>
        /// refernce XNACS1PixelFont's constructor
        /// </summary>
        /// <param name="xStart"></param>
        /// <param name="yStart"></param>
        /// <param name="color"></param>
        public TextLabel(float xStart, float yStart, Color color)
        {
            // New labels are left-aligned, with xPos starting at xStart and moving right as
            // letters are added.
            currAlignment = Alignment.Left;
            this.color = color;
            // permX keeps the starting x so that loadString can reset the cursor to it after
            // clearing.
            this.permX = xPos = xStart;
            this.yPos = yStart;
            labelList = new LinkedList<Alphabet>();
            deadList = new LinkedList<Alphabet>();
        }

        #region Methods

        /// <summary>
        /// Removes the last alphabet letter and moves the next one forward in the "x" axis
        /// </summary>
        public void removeLast()
        {
            if (labelList.Count > 0)
            {
                labelList.Last().RemoveFromAutoDrawSet();
                // The removed letter object is kept in deadList so that a later addLetter of the
                // same character can reuse it instead of creating a new one.
                deadList.AddLast(labelList.Last());
                // The step is the width that addLetter used to place this letter. The cursor goes
                // back to where it was before the letter was added, and the letters that were
                // shifted left for it move back, so adding and removing return to the same place.
                float step;
                if (labelList.Last().getLetter() == 'I' || labelList.Last().getLetter() == 'i')
                {
                    step = letterSize / 2.9f;
                }
                else if (labelList.Last().getLetter() == 'M' || labelList.Last().getLetter() == 'm')
                {
                    step = letterSize / 1.9f;
                }
                else
                {
                    step = letterSize / 2.22f;
                }
                labelList.RemoveLast();
                switch (currAlignment)
                {
                    case Alignment.Left:
                        xPos = deadList.Last().CenterX - step;
                        break;
                    case Alignment.Right:
                        foreach (Alphabet move in labelList)
                        {
                            move.CenterX += step;
                        }
                        break;
                    case Alignment.Center:
                        foreach (Alphabet move in labelList)
                        {
                            move.CenterX += step / 2;
                        }
                        xPos = deadList.Last().CenterX - step / 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Add a letter to the string
        /// </summary>
        /// <param name="letter">letter to be added</param>
        public virtual void addLetter(char letter)
        {
            // A dead letter found for this character is moved back into the label at the
            // label's current letter size. Its y and colour are the ones it had when it was created.
            Alphabet currentLetter = findDeadLetter(letter);
            if (currentLetter != null)
            {
                currentLetter.setLetterSize(letterSize);
                switch (currAlignment)
                {
                    case Alignment.Left:
                        if (letter == 'i' || letter == 'I')
                        {
                            // The cursor moves forward by a narrow width for 'i', the letter is
                            // placed, and then the cursor is pulled back a third of that step so
                            // the next letter fits closer.
                            xPos += letterSize / 2.9f;
                            currentLetter.CenterX = xPos;
                            xPos -= letterSize / 2.9f / 3;
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            xPos += letterSize / 1.9f;
                            currentLetter.CenterX = xPos;
                            xPos += letterSize / 13;
                        }
                        else
                        {
                            xPos += letterSize / 2.22f;
                            currentLetter.CenterX = xPos;
                        }
                        break;
                    case Alignment.Right:
                        if (letter == 'i' || letter == 'I')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 2.9f;
                            }
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 1.9f;
                            }
                        }
                        else
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 2.22f;
                            }
                        }
                        // Right alignment keeps the new letter fixed at xPos and shifts every
                        // earlier letter left by its width, so the text grows toward the left.
                        currentLetter.CenterX = xPos;
                        break;
                    case Alignment.Center:
                        if (letter == 'i' || letter == 'I')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 5.8f;
                            }
                            // Center alignment splits the width: earlier letters move left by half
                            // the step and the cursor moves right by half. For a normal letter
                            // with size 8 that is 8 / 4.44 ≈ 1.8 each way.
                            xPos += letterSize / 5.8f;
                            currentLetter.CenterX = xPos;
                            xPos -= letterSize / 2.9f / 6;
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 3.8f;
                            }
                            xPos += letterSize / 3.8f;
                            currentLetter.CenterX = xPos;
                        }
                        else
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 4.44f;
                            }
                            xPos += letterSize / 4.44f;
                            currentLetter.CenterX = xPos;
                        }
                        break;
                }
                currentLetter.AddToAutoDrawSet();
                labelList.AddLast(currentLetter);
            }
            else
            {
                switch (currAlignment)
                {
                    case Alignment.Left:
                        if (letter == 'i' || letter == 'I')
                        {
                            currentLetter = new Alphabet(new Vector2(xPos += letterSize / 2.9f, yPos), letter, color, letterSize);
                            xPos -= letterSize / 2.9f / 3;
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            currentLetter = new Alphabet(new Vector2(xPos += letterSize / 1.9f, yPos), letter, color, letterSize);
                            // An 'M' leaves letterSize / 13 (≈ 0.62 at size 8) more room after it,
                            // the same as in the reused-letter branch.
                            xPos += letterSize / 13;
                        }
                        else
                        {
                            currentLetter = new Alphabet(new Vector2(xPos += letterSize / 2.22f, yPos), letter, color, letterSize);
                        }
                        break;
                    case Alignment.Right:
                        if (letter == 'i' || letter == 'I')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 2.9f;
                            }
                            currentLetter = new Alphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 1.9f;
                            }
                            currentLetter = new Alphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                        }
                        else
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 2.22f;
                            }
                            currentLetter = new Alphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                        }
                        break;
                    case Alignment.Center:
                        if (letter == 'i' || letter == 'I')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 5.8f;
                            }
                            xPos += letterSize / 5.8f;
                            currentLetter = new Alphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                            xPos -= letterSize / 2.9f / 6;
                        }
                        else if (letter == 'm' || letter == 'M')
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 3.8f;
                            }
                            xPos += letterSize / 3.8f;
                            currentLetter = new Alphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                        }
                        else
                        {
                            foreach (Alphabet move in labelList)
                            {
                                move.CenterX -= letterSize / 4.44f;
                            }
                            xPos += letterSize / 4.44f;
                            currentLetter = new Alphabet(new Vector2(xPos, yPos), letter, color, letterSize);
                        }
                        break;
                }
                currentLetter.AddToAutoDrawSet();
                labelList.AddLast(currentLetter);
            }
        }

        /// <summary>
        /// Updates Nothing, meant for subclasses
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// makes letters smaller ;)
        /// </summary>
        public void easeLetterSizeDown()
        {
            // This shrinks the spacing and each shown letter by the same 0.5; letters in deadList
            // keep their old size.
            letterSize -= 0.5f;
            foreach (Alphabet letter in labelList)
            {
                letter.changeSize(-0.5f);
            }
        }

        /// <summary>
        /// set letter size of the entire alphabet
        /// </summary>
        /// <param name="size"></param>
        public void setLetterSize(float size)
        {
            foreach (Alphabet letter in labelList)
            {
                letter.setLetterSize(size);
            }
            letterSize = size;
        }

        /// <summary>
        /// find an alphabet letter that was already created, makes labels easier to modify
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        public Alphabet findDeadLetter(char letter)
        {
            foreach (Alphabet dead in deadList)
            {
                if (dead.getLetter() == letter)
                {
                    // The match is removed from deadList and returned at once, so the foreach
                    // stops before the list changes under it.
                    deadList.Remove(dead);
                    return dead;
                }
            }
            return null;
        }

        /// <summary>
        /// Loads a string that is the formation of alphabet letters
        /// </summary>
        /// <param name="labelWord"></param>
        public virtual void loadString(string labelWord)
        {
            // The count is read before the loop, because RemoveLast shrinks the list while it
            // runs.
            int lastIndex = labelList.Count;
            if (lastIndex > 0)
            {
                for (int i = 0; i < lastIndex; ++i)
                {
                    // Cleared letters are dropped rather than moved to deadList, so they cannot be
                    // reused later.
                    labelList.Last().RemoveFromAutoDrawSet();
                    labelList.RemoveLast();
                }
            }
            // The cursor goes back to the start, also on a label that removeLast emptied.
            xPos = permX;
            for (int i = 0; i < labelWord.Length; ++i)
            {
                addLetter(labelWord[i]);
            }

        }

        /// <summary>
        /// Allows the letter to be at the top of the auto draw set
        /// </summary>
        public void TopOfAutoDrawSet()
        {
            foreach (Alphabet letter in labelList)
            {
                letter.TopOfAutoDrawSet();
            }
        }

        /// <summary>
        /// Allows the letters to be in the auto draw set and therefore be able to draw them
        /// </summary>
        public void AddToAutoDrawSet()
        {
            foreach (Alphabet letter in labelList)
            {
                letter.AddToAutoDrawSet();
            }
        }

        /// <summary>
        /// Works with remove from auto draw set
        /// </summary>
        public void Hide()
        {
            RemoveFromAutoDrawSet();
        }

        /// <summary>
        /// Allows the text to be shown on the screen
        /// </summary>
        public void Show()
        {
            AddToAutoDrawSet();
            TopOfAutoDrawSet();
        }

        /// <summary>
        /// Removes the letters from the auto draw set
        /// </summary>
        public void RemoveFromAutoDrawSet()
        {
            foreach(Alphabet letter in labelList)
            {
                letter.RemoveFromAutoDrawSet();
            }
        }

        /// <summary>
        /// sets the alignment of the text
        /// </summary>
        /// <param name="align"></param>
        public void setAlignment(Alignment align)
        {
            currAlignment = align;
        }
        #endregion
    }
}
