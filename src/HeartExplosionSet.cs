/*
 * A fixed pool of heart bombs that reuses idle bombs instead of making new ones. explode scans for
 * the first bomb that reports dead, plays a voice line for the triggering player plus a bomb
 * sound, marks it alive and sets it off at the given point. Update and hideHearts touch only alive
 * bombs, while Pause, unPause and the two blend-mode switches reach every bomb. Add and the two
 * Remove overloads let the pool grow or shrink.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

/*  HEARTBOMBBBBBBBBBBBBBBBBBBBB
 *  
 *  A pool of heart bombs that are set off one at a time.
 */
namespace TordaNor
{
    public class HeartExplosionSet
    {
        /// <summary>
        /// Keeps the bombs in insertion order; explode always picks the earliest dead one.
        /// </summary>
        readonly LinkedList<HeartExplosion> heartbombList;

        public HeartExplosionSet(int numberBombs)
        {
            heartbombList = new LinkedList<HeartExplosion>();

            // Every bomb gets identical settings; a count of zero or less leaves the pool empty,
            // so explode then does nothing.
            for (int i = 0; i < numberBombs; i++)
                heartbombList.AddLast(new HeartExplosion(0.04f, 0.8f, 2.25f, 2.5f, 100, 56));
        }



        public int getLength()
        {
            return heartbombList.Count;
        }


        public void hideHearts()
        {
            for (int i = 0; i < heartbombList.Count; i++)
            {
                HeartExplosion heartBomb = heartbombList.ElementAt(i);
                if (heartBomb.getState() == HeartExplosion.State.alive)
                {
                    heartBomb.hideHearts();
                }
            }
        }

        public void Add(HeartExplosion heartbomb)
        {
            heartbombList.AddLast(heartbomb);
        }

        public HeartExplosion Last()
        {
            // Uses LINQ Last, which throws on an empty pool.
            return heartbombList.Last();
        }

        public HeartExplosion ElementAt(int index)
        {
            return heartbombList.ElementAt(index);
        }

        public void Remove(HeartExplosion heartbomb)
        {
            heartbombList.Remove(heartbomb);
        }

        public void Remove(int index)
        {
            // Finds the bomb at that position, then removes the first node holding that same bomb.
            heartbombList.Remove(heartbombList.ElementAt(index));
        }

        public void Pause()
        {
            for (int i = 0; i < heartbombList.Count; i++)
            {
                heartbombList.ElementAt(i).Pause();
            }
        }

        public void explode(Vector2 center, PlayerIndex playNum)
        {
            for (int i = 0; i < heartbombList.Count; i++)
            {
                // If no bomb is dead, the call is silent and nothing explodes.
                if (heartbombList.ElementAt(i).isDead())
                {
                    // Player One hears a line only when this is 1, 2 or 3; any other value skips
                    // the voice but still plays the bomb sound.
                    int dialogInt = XNACS1Base.RandomInt(1, 4);

                    if (playNum == PlayerIndex.One)
                    {
                        if (dialogInt == 1)
                        {
                            XNACS1Base.PlayACue("LillyTakeThat");
                        }
                        else if (dialogInt == 2)
                        {
                            XNACS1Base.PlayACue("LillyNoBrainsTonight");
                        }
                        else if (dialogInt == 3)
                        {
                            XNACS1Base.PlayACue("LillyLoveAtYourFace");
                        }
                    }
                    else
                    {
                        XNACS1Base.PlayACue("DoggyWoof2");
                    }
                    XNACS1Base.PlayACue("bomb");
                    // Marked alive before explode so that the next Update call includes this bomb.
                    heartbombList.ElementAt(i).setState(HeartExplosion.State.alive);
                    heartbombList.ElementAt(i).explode(center);
                    // Stops after the first match, so each call sets off at most one bomb.
                    break;
                }
            }
        }

        public void Update()
        {
            for (int i = 0; i < heartbombList.Count; i++)
            {
                HeartExplosion heartBomb = heartbombList.ElementAt(i);
                if (heartBomb.getState() == HeartExplosion.State.alive)
                {
                    heartBomb.Update();
                }
            }
        }

        public void unPause()
        {
            for (int i = 0; i < heartbombList.Count; i++)
            {
                heartbombList.ElementAt(i).unPause();
            }
        }

        public void changeToAdditive()
        {

            foreach (HeartExplosion hearties in heartbombList)
            {
                hearties.changeToAdditive();
                // Hearts are hidden right after the blend switch, on every bomb whether alive or
                // not.
                hearties.hideHearts();
            }
        }

        public void changeToAlpha()
        {
            foreach (HeartExplosion hearties in heartbombList)
            {
                hearties.changeToAlpha();
                hearties.hideHearts();
            }
        }
    }
}
