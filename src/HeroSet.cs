/*
 * Keeps the players' heroes in a linked list and passes each game-wide action on to every hero:
 * pausing, healing, hiding weapons, switching blend modes, resurrecting and resetting scores.
 * Update advances only living heroes, then clamps every hero inside the playfield. UpdateWithBoss
 * lets the boss react to each hero in turn. Add appends at the tail, so list order is join order,
 * and First, Last and scoresChanged read the two ends of that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    public class HeroSet
    {
        /// <summary>
        /// Insertion order is kept, and nothing stops the same hero from being added twice.
        /// </summary>
        readonly LinkedList<Hero> heroList;


        public HeroSet()
        {
            heroList = new LinkedList<Hero>();
        }

        public int getLength()
        {
            return heroList.Count;
        }

        public void Add(Hero hero)
        {
            heroList.AddLast(hero);
        }

        /// <summary>
        /// Uses LINQ Last on the list, which throws InvalidOperationException when no hero has been
        /// added.
        /// </summary>
        public Hero Last()
        {
            return heroList.Last();
        }
        public Hero ElementAt(int index)
        {
            return heroList.ElementAt(index);
        }

        public void Remove(Hero hero)
        {
            heroList.Remove(hero);
        }

        public void HideParticles()
        {
            for (int i = 0; i < heroList.Count; i++)
                heroList.ElementAt(i).HideParticles();
        }

        /// <summary>
        /// Removes the first node equal to the hero at that index, so if a hero appears twice, the
        /// earlier copy is the one removed.
        /// </summary>
        public void Remove(int index)
        {
            heroList.Remove(heroList.ElementAt(index));
        }


        public void Pause()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                heroList.ElementAt(i).Pause();
            }
        }



        public void unPause()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                heroList.ElementAt(i).unPause();
            }
        }

        public void resetStats()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                heroList.ElementAt(i).resetScore();
            }
        }

        public void fixLayers()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.fixLayers();
            }
        }

        public void healHP()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.fullHeal();
            }
        }

        public int getTotalScore()
        {
            int totalScore = 0;
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                totalScore += hero.getScore();
            }
            return totalScore;
        }

        public Hero First()
        {
            return heroList.First();
        }

        /// <summary>
        /// Heroes that are not alive skip their own update but are still clamped below.
        /// </summary>
        public void Update(ref ZombieSet zombies, Boss boss, ObstacleSet obstacles, HeroSet heros)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);

                if (hero.getState() == Hero.State.alive)
                {
                    hero.Update(ref zombies, boss, obstacles, heros);
                }

                // X is clamped to the range [2, world width − 2]; with a width of 100, a hero at
                // 99.5 is pulled back to 98.
                if (hero.CenterX > XNACS1Base.World.WorldDimension.X - 2)
                    hero.CenterX = XNACS1Base.World.WorldDimension.X - 2;
                else if(hero.CenterX < 2)
                        hero.CenterX = 2;

                // Y uses a fixed ceiling of 55 rather than the world height, with the same floor
                // of 2.
                if (hero.CenterY > 55)
                    hero.CenterY = 55;
                else if (hero.CenterY < 2)
                    hero.CenterY = 2;

                
            }
        }

        public void changeToAdditive()
        {
            foreach (var h in heroList)
            {
                h.changeToAdditive();
            }
        }

        public void changeToAlpha()
        {
            foreach (var h in heroList)
            {
                h.changeToAlpha();
            }
        }

        public void handleMovementAnimation()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.getController().LeftThumbStickActive();
            }
        }

        /// <summary>
        /// The boss's Update runs once per hero, so with two heroes it is updated twice per call.
        /// </summary>
        public void UpdateWithBoss(Boss boss)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                boss.Update(ref hero, this);

            }
        }

        public void destroy()
        {

            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.destroy();
            }
        }

        public void SetHerosOnTop()
        {
            // Heroes are handled in list order, so the last hero's TopOfAutoDrawSet call is the
            // final one.
            for (int i = heroList.Count, j = 0; j < i; j++)
            {
                Hero h = heroList.ElementAt(j);
                h.TopOfAutoDrawSet();
            }

        }

        public void RemoveAll()
        {
            // Count is read before the loop because RemoveLast shrinks the list. Each pass takes
            // the current tail out of drawing, then off the list.
            for (int i = heroList.Count, j = 0; j < i; j++)
            {
                Hero h = heroList.Last();
                h.RemoveFromAutoDrawSet();
                heroList.RemoveLast();
            }
      
        }

        /// <summary>
        /// Clears every visible weapon effect on each hero: heart bombs, shield and the weapon set.
        /// </summary>
        public void HideWeapons()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.hideHeartBombs();
                hero.DeactivateShield();
                hero.getWeaponSet().Hide();
            }
        }

        public void resetVelocity()
        {
            for(int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.VelocityX = 0;
                hero.VelocityY = 0;
            }
        }

        public void Resurrect()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.ComeBackToLife();
            }
        }

        public void setHPLabelColors(Color color)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.setHPLabelColor(color);
            }
        }

        public void DeactivateShields()
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                Hero hero = heroList.ElementAt(i);
                hero.DeactivateShield();
            }
        }

        /// <summary>
        /// An empty set counts as all dead. The loop stops at the first hero with positive health,
        /// so a hero at exactly 0 counts as dead.
        /// </summary>
        public bool allDead()
        {
            bool allDead = true;
            for (int i = heroList.Count, j = 0; j < i; j++)
            {
                Hero h = heroList.ElementAt(j);
                if (h.getHealth() > 0)
                {
                    allDead = false;
                    break;
                }
            }
            return allDead;
        }

        /// <summary>
        /// Checks only the first and last heroes. When either flag is set, both are cleared and
        /// true is returned once, so a second call with no new scoring returns false. Throws on an
        /// empty set.
        /// </summary>
        public bool scoresChanged()
        {
            if (heroList.Last().scoreChanged || heroList.First().scoreChanged)
            {
                heroList.Last().scoreChanged = false;
                heroList.First().scoreChanged = false;
                return true;
            }
            return false;
        }


    }
}
