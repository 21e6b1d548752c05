using XNACS1Lib;
using System.Linq;
using System.Collections.Generic;

namespace TordaNor
{
    /// <summary>
    /// Our linked list of our drops.
    /// </summary>
    public class DropSet
    {
        /// <summary>
        /// variable to see if our drops have been paused or not and unpasued.
        /// 
        /// </summary>
        public bool paused;

        /// <summary>
        /// Here we are having our link list of drops.
        /// </summary>
        private readonly LinkedList<Drop> dropList;

        /// <summary>
        /// Constructor used to apply to dropList to orgnize our drops.
        /// </summary>
        public DropSet()
        {
            dropList = new LinkedList<Drop>();
        }

        /// <summary>
        /// GetLength just returns the count in the droplist.
        /// </summary>
        /// <returns></returns>
        public int getLength()
        {
            return dropList.Count;
        }

        /// <summary>
        /// Adds the drops appended at the end of the linked list.
        /// </summary>
        /// <param name="drop"></param>
        public void add(Drop drop)
        {
            // New drops go to the top of the draw order so they are not hidden behind things drawn
            // earlier.
            dropList.AddLast(drop);
            drop.TopOfAutoDrawSet();
        }

        /// <summary>
        /// Removes the drop that is needed to be removed.
        /// </summary>
        /// <param name="drop"></param>
        public void remove(Drop drop)
        {
            dropList.Remove(drop);
        }

        /// <summary>
        /// Removes the index requested based on object in the dropslist.
        /// </summary>
        /// <param name="index"></param>
        public void remove(int index)
        {
            // ElementAt walks the list from the head, so removing by index costs time in
            // proportion to the index; an index outside 0 to Count-1 throws.
            dropList.Remove(dropList.ElementAt(index));
        }

        /// <summary>
        /// Pauses the drops from moving around.
        /// </summary>
        public void Pause()
        {
            paused = true;
            // Every drop is paused as well as the flag being set, so drops added later are not
            // paused by this call.
            for(int i =0; i<dropList.Count; ++i)
            {
                dropList.ElementAt(i).Pause();
            }
        }

        /// <summary>
        /// This is the opposite of the pause so that the drops can continue on its trek.
        /// </summary>
        public void unPause()
        {
            paused = false;
            for (int i = 0; i < dropList.Count; ++i)
            {
                dropList.ElementAt(i).unPause();
            }
        }

        /// <summary>
        /// Updates the drops, so they will continue to follow Heros placement on the screen, and then it also will remove the drops that hit the hero from the linked list.
        /// </summary>
        /// <param name="Lilly"></param>
        public void Update(Hero Lilly)
        {
            // Removing a collected drop shifts the later drops down by one, so the drop right
            // after it is skipped until the next frame; ElementAt also makes this loop quadratic
            // in the list size.
            for(int i = 0; i < dropList.Count; ++i)
            {
                Drop drop = dropList.ElementAt(i);
                drop.TrackHero(Lilly);
                // A dead hero cannot collect, so the drop stays in the list and keeps tracking
                // until a living hero reaches it.
                if (drop.Collided(Lilly) && Lilly.getState() != Hero.State.dead)
                {
                    // Collect runs before removal so the drop can still apply its effect to the
                    // hero; TrackHero has already collected a drop that touches the hit circle.
                    if (!Lilly.hitCircleCollision(drop))
                    {
                        drop.Collect(Lilly);
                    }
                    remove(drop);
                }
            }
        }
    }
}
