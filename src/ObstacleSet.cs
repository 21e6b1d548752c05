/*
 * Holds a level's obstacles in a linked list and drives them each frame. Update first recycles
 * finished obstacles to new positions when respawning is on, then checks the hero against each
 * obstacle and updates it. The other methods take obstacles out of both the list and the draw set,
 * pause or resume them, or push a shared background velocity onto all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using XNACS1Lib;


namespace TordaNor
{
	public class ObstacleSet
	{
		readonly LinkedList<Obstacle> obsList;
		/// <summary>
		/// This flag gates recycleObstacle, and setRespawn writes the same flag.
		/// </summary>
		public bool reInitialize = true;

		public ObstacleSet()
		{
			obsList = new LinkedList<Obstacle>();
		}

		public int getLength()
		{
			return obsList.Count;
		}

		public void setRespawn(bool isOn)
		{
			reInitialize = isOn;
		}

		public void Add(Obstacle obs)
		{
			obsList.AddLast(obs);
		}

		public Obstacle Last()
		{
			return obsList.Last();
		}

		public Obstacle ElementAt(int index)
		{
			return obsList.ElementAt (index);
		}

		public void RemoveOffScreenObstacles()
		{ 
			for (int i = 0; i < obsList.Count; ++i) {
				var obs = obsList.ElementAt(i);
				// Obstacles of type EndGame are kept even when off screen. Stepping i back after a
				// removal is needed because each later node shifts down one index.
				if (obs.getOnScreenState() != Obstacle.ScreenState.OnScreen && obs.getType () != "EndGame") {
					Remove (obs);
					--i;
				}
			}
		}

		public void Remove(Obstacle obs)
		{
			obsList.Remove (obs);
			obs.RemoveFromAutoDrawSet ();
		}

		public void Remove(int index)
		{
			var obs = obsList.ElementAt (index);
			obs.RemoveFromAutoDrawSet ();
			obsList.Remove (obsList.ElementAt (index));
		}

        public void Pause()
        {
            for (var i = 0; i < obsList.Count; i++)
            {
                obsList.ElementAt(i).Pause();
            }
        }

        public void unPause()
        {
            for (var i = 0; i < obsList.Count; i++)
            {
                obsList.ElementAt(i).unPause();
            }
        }

		public void RemoveAll()
		{
			// The count is read once because each pass removes the tail and shrinks the list.
			int length = obsList.Count;
			for (var i = 0; i < length; ++i) {
				var obs = obsList.Last();
				obs.RemoveFromAutoDrawSet ();
				obsList.RemoveLast ();
			}
		}
		
		public void recycleObstacle()
		{
			if (reInitialize) {
				for (int i = 0; i < obsList.Count; i++) {
						var obs = obsList.ElementAt(i);
						String type = obs.getType();
						if (obs.getOnScreenState() == Obstacle.ScreenState.Done) {
                        // Types other than "Obstacle" move 56.25 + Height + 12 above their current
                        // spot, so CenterY 10 with Height 18 gives 96.25. Plain obstacles get a
                        // random x from 20 to 80 and a y from 57 + Height to 150.
                        obs.reInitialize(type != "Obstacle"
                                             ? new Vector2(obs.CenterX, obs.CenterY + 56.25f + obs.Height + 12f)
                                             : new Vector2(XNACS1Base.RandomFloat(20f, 80f),
                                                           XNACS1Base.RandomFloat(57f + obs.Height, 150f)));
						}
					}
			}
		}

		public void Update(Hero Lilly)
		{
			recycleObstacle();
			for(int i = 0; i < obsList.Count; ++i)
			{
				Obstacle obs = obsList.ElementAt (i);
				// Collision with an obstacle is checked before that obstacle moves this frame.
				Lilly.UpdateCollision (obs);
				obs.Update ();


			}
		}

		public void matchBGVelocity(Vector2 velo)
		{
			for (int i = obsList.Count, j = 0; j < i; ++j) {
				Obstacle obs = obsList.ElementAt (j);
				obs.addVelocity (velo);
				// Each obstacle also has its animation started and travel switched on, so the
				// added velocity takes effect.
				obs.StartAnimation ();
				obs.Travel (true);
			}
		}
			
	}
}
