using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// Holds the live zombies; numZombies is kept in step with the list, and each removal through
    /// Remove also increases the converted count.
    /// </summary>
    public class ZombieSet
    {
        private readonly LinkedList<Zombie> zombieSet;
        private bool respawn = true;
        private int numZombies = 0;
        private int numConvZombies = 0;

        public ZombieSet()
        {
            this.zombieSet = new LinkedList<Zombie>();
        }
        //Gets the zombie at the given index
        public Zombie getZombie(int index)
        {
            // Returns null instead of throwing for an index past the end; a negative index is not
            // guarded here.
            if (index >= this.zombieSet.Count)
            {
                return null;
            }
            else
            {
                // ElementAt walks the linked list, so each loop over the set that uses it costs
                // quadratic time.
                return this.zombieSet.ElementAt(index);
            }
        }
        //This function sets the health bar font color of each zombie
        //param: color takes in a color that the font on the hp bar should be
        public void setHPLabelColor(Color color)
        {
            for(int i = 0; i < this.numZombies; i++)
            {
                Zombie curr = this.zombieSet.ElementAt(i);
                curr.setHPLabelColor(color);
            }
        }
        //This function inserts a new zombie into the zombie objectset
        //param: newZombie takes in the new zombie that should be added to the objectset and increments
        //       the number of zombies
        public void Insert(Zombie newZombie)
        {
            this.zombieSet.AddLast(newZombie);
            numZombies++;
            // Inserted zombies are drawn automatically; removeAll and removeAllButFriends take
            // them back out of that set.
            newZombie.AddToAutoDrawSet();
        }

        //This function sets Health bars of all the zombies in the zombieset to the foreground
        public void setAllHPBarsFront()
        {
            for(int i = 0; i < this.numZombies; i++)
            {
                Zombie curr = this.zombieSet.ElementAt(i);
                curr.setHPBarFront();
            }
        }
        //This function removes zombie at the index from the zombie set and increments the number of converted zombies
        //param: index takes in the index of the zombie that should be removed from the zombieSet
        public void Remove(int index)
        {
            // An out-of-range index is ignored, so neither count changes; the zombie is unlinked
            // but not taken out of the draw set.
            if (index < this.numZombies)
            { 
                Zombie removal = this.zombieSet.ElementAt(index);
                this.zombieSet.Remove(removal);
                numZombies--;
                numConvZombies++;
            }
        }

        //This function re-initializes (brings the zombie back to life) a zombie that has died
        public void reInitialize()
        {
            for (int i = 0; i < this.numZombies; i++)
            {
                Zombie curr = this.zombieSet.ElementAt(i);
                if(curr.getState() == Zombie.State.Done)
                {
                    // Only zombies in the Done state are respawned, each at a random point with X
                    // in 10–90 and Y in 62–150.
                    curr.reInitialize(new Vector2(XNACS1Base.RandomFloat(10f, 90f), XNACS1Base.RandomFloat(62f, 150f)));
                }
            }
        }

        //This function finds an aquires a target for all the zombies in the zombie set
        //param: heros is a HeroSet that includes Lilly and Doggy the heros that should be targeted
        public void AcquireTargets(HeroSet heros)
        {
            for (int i = 0; i < this.numZombies; i++)
            {
                Zombie curr = this.zombieSet.ElementAt(i);
                curr.AcquireTarget(heros);
            }
        }

        //This function returns the current number of alive zombies
        //param: numZombies is a int and represents the number of alive zombies
        public int Length()
        {
            return this.numZombies;
        }

        //This function returns the number of converted zombies
        //param: numConvZombies is an int that returns the total number of zombies that have been converted
        public int getConvertedZombies()
        {
            return this.numConvZombies;
        }

        //This function returns the zombie set
        //param: zombieSet is the set of all the zombies in the zombie set 
        public LinkedList<Zombie> getList()
        {
            return zombieSet;
        }

        //Thie function updates all the zombies in the zombie set.
        //param: Lilly takes in the hero lilly
        //param: heros takes in the hero set
        //param: boss takes in the boss
        public void Update(ref Hero Lilly, HeroSet heros, Boss boss)
        {
            // The respawn pass comes before the per-zombie update, so a zombie that reached Done
            // is already moving again on the following frame.
            if (this.respawn)
            {
                this.reInitialize();
            }
            Zombie currZombie;
            // The loop bound comes from numZombies, and getZombie returns null once i passes the
            // list, so a set that shrinks during the loop ends without an exception.
            for (int i = 0; i < this.numZombies; i++)
            {
                currZombie = this.getZombie(i);
                if (currZombie != null)
                {
                    currZombie.Update(ref Lilly,heros, this, boss);
                }
            }
        }
        //This function sets the different difficulties of each zombies in the zombieset 
        //param: num takes in an int that represents the difficulty that all the zombies should be set to
        public void setDifficulty(int num)
        {
            for(int i = 0; i < this.zombieSet.Count; i++)
            {
                Zombie curr = this.zombieSet.ElementAt(i);
                curr.setDifficulty(num);
            }
        }
        //This function stops the respawning of zombies
        public void stopRespawn()
        {
            this.respawn = false;
        }

        //This function is the bombs effect on zombies. It deals AOE damage.
        //param: center takes in the bomb's center point
        //param: totalScore takes in the total score which comes from the chain family
        //param: currChain takes in the current chain multiplier for the total score increment
        public void bombHP(Vector2 center, ref int totalScore, ref int currChain )
        {
            // Any zombie inside a 100×100 square centred on the bomb is hit, and the test is per
            // axis rather than by radius.
            for(int i = 0; i < this.zombieSet.Count; i++)
            {
                Zombie curr = this.zombieSet.ElementAt(i);
                float deltaX = center.X - curr.CenterX;
                float deltaY = center.Y - curr.CenterY;
                if(deltaX < 0)
                {
                    deltaX *= -1;
                }
                if(deltaY < 0)
                {
                    deltaY *= -1;
                }
                if(deltaX < 50 && deltaY < 50)
                {
                    //addition to totalscore
                    totalScore = totalScore + (int)(currChain * curr.getMaxHp() * 0.9f);
                    // Every hit removes 90% of max HP. For example, with a max of 200 and a chain
                    // of 3, the score rises by 540 and the HP drops by 180.
                    curr.reduceHP((int)(curr.getMaxHp() * 0.9f));
                }
            }
        }

        //This function pauses the zombie from updating
        public void Pause()
        {
            for (int i = 0; i < this.zombieSet.Count; i++)
            {
                Zombie cur = this.zombieSet.ElementAt(i);
                cur.Pause();
            }
        }

        //This function unpauses the zombie and resumes updating
        public void unPause()
        {
            for (int i = 0; i < this.zombieSet.Count; i++)
            {
                Zombie cur = this.zombieSet.ElementAt(i);
                cur.unPause();
            }
        }

        public void pauseAnimation()
        {
            for (int i = 0; i < this.zombieSet.Count; i++)
            {
                Zombie cur = this.zombieSet.ElementAt(i);
                cur.pauseAnimation();
            }
        }

        public void startAnimation()
        {
            for (int i = 0; i < this.zombieSet.Count; i++)
            {
                Zombie cur = this.zombieSet.ElementAt(i);
                cur.startAnimation();
            }
        }

        public void destroy()
        {
            for (int i = 0; i < this.zombieSet.Count; i++)
            {
                Zombie cur = this.zombieSet.ElementAt(i);
                cur.destroy();
            }
        }

        /// <summary>
        /// Empties the list from the back, taking each zombie out of the draw set before it is
        /// destroyed; the converted count stays as it is.
        /// </summary>
        public void removeAll()
        {
            int currNum = this.zombieSet.Count;
            for (int i = 0; i < currNum; i++)
            {
                Zombie current = this.zombieSet.Last();
                current.RemoveFromAutoDrawSet();
                this.zombieSet.RemoveLast();
                current.destroy();
            }
            numZombies = 0;
        }

        public void removeAllButFriends()
        {
            int currNum = this.zombieSet.Count;
            for (int i = 0; i < currNum; i++)
            {
                // Each pass scans from the tail past any Angry or Friend zombies, stopping their
                // vertical movement, and removes the first zombie of any other state.
                int index = this.zombieSet.Count - 1;
                Zombie current = this.zombieSet.ElementAt(index);
                while ((current.getState() == Zombie.State.Angry) || (current.getState() == Zombie.State.Friend))
                {
                    current.VelocityY = 0;
                    current.getDmgShield().setVelocity(current.Velocity);
                    index--;
                    // Once only Angry or Friend zombies remain, each later pass finds nothing to
                    // remove and makes no change.
                    if (index < 0)
                    {
                        current = null;
                        break;
                    }
                    current = this.zombieSet.ElementAt(index);
                }
                if (current != null)
                {
                    numZombies--;
                    current.RemoveFromAutoDrawSet();
                    current.destroy();
                    this.zombieSet.Remove(current);
                }
            }
        }
    }
}
