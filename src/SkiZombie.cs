/*
 * A zombie whose explode call turns it happy, takes it off screen, drains all its anger and stuns
 * the given hero. setDifficulty scales its anger, health bar maximum and speed by a fixed factor
 * for each level. Its sprite sheet switches to the happy one on the happy state and back to the
 * angry one on reset.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

/*  THIS ONE IS A FANCY ZOMBIE
 *  
 *  This zombie stuns the hero when it explodes
 */

namespace TordaNor
{
    class SkiZombie : Zombie
    {

        public SkiZombie(Vector2 center, DropSet drops, bool twoPlayers)
            : base(center, 10, 10, XNACS1Base.RandomInt(75,120), 0.75f * XNACS1Base.RandomFloat(1,2), 999999, XNACS1Base.RandomInt(16,25), drops, twoPlayers)
        {
            this.Texture = "skiangry";
            this.SetTextureSpriteSheet("skiangry", 4, 3, 0);
            this.SetTextureSpriteAnimationFrames(0, 0, 0, 2, (int)(speed * 10), SpriteSheetAnimationMode.AnimateForward);
            this.UseSpriteSheet = true;
            this.UseSpriteSheetAnimation = true;

            dmgShieldDmg = 150;

            
        }


        protected override void beginHappyState()
        {
            base.beginHappyState();
            this.SetTextureSpriteSheet("skihappy", 4, 3, 0);
            
            
        }

        public override void reInitialize(Vector2 center)
        {
            base.reInitialize(center);
            this.SetTextureSpriteSheet("skiangry", 4, 3, 0);
        }

        public override void setDifficulty(int num)
        {
            // Values outside 0 to 6 change nothing.
            switch (num)
            {
                case 0: //kelvin: much less hp
                    // Anger and bar maximum move by the same share. With anger 100, level 0 takes
                    // 65 off the bar, leaves anger at 35 and multiplies speed by 0.3.
                    HPgfx.increaseMaxHP((int)(-angryLevel * .65f));
                    maxAngryLevel = angryLevel = (int)(angryLevel - (angryLevel * .65f));
                    multiplySpeed(0.3f); //slower
                    break;
                case 1: //very easy: less hp
                    HPgfx.increaseMaxHP((int)(-angryLevel * .35f));
                    maxAngryLevel = angryLevel = (int)(angryLevel - (angryLevel * .35f));
                    multiplySpeed(0.75f); //slower
                    break;
                case 2: //easy: reduced hp
                    HPgfx.increaseMaxHP((int)(-angryLevel * .15f));
                    maxAngryLevel = angryLevel = (int)(angryLevel - (angryLevel * .15f));
                    multiplySpeed(0.9f); //slower
                    // Only level 2 changes spit damage, multiplying it by 1.2.
                    spit.multiplyDamage(1.2f);
                    break;
                case 3: //increased hp
                    HPgfx.increaseMaxHP((int)(angryLevel * .3f));
                    // With anger 100, level 3 raises both to 130 and speed by 1.2; level 5 would
                    // give 175 and 1.5.
                    maxAngryLevel = angryLevel = (int)(angryLevel + (angryLevel * .3f));
                    multiplySpeed(1.2f); //quicker
                    break;
                case 4: //increased hp
                    HPgfx.increaseMaxHP((int)(angryLevel * .55f));
                    maxAngryLevel = angryLevel = (int)(angryLevel + (angryLevel * .55f));
                    multiplySpeed(1.4f); //quicker
                    break;
                case 5: //greatly increased hp
                    HPgfx.increaseMaxHP((int)(angryLevel * .75f));
                    maxAngryLevel = angryLevel = (int)(angryLevel + (angryLevel * .75f));
                    multiplySpeed(1.5f); //very quick
                    break;
                case 6: //nullify hp
                    // Level 6 lowers the bar maximum by anger minus 5 and sets both anger values
                    // to 5 whatever the start, leaving speed unchanged.
                    HPgfx.increaseMaxHP(-(angryLevel-5));
                    maxAngryLevel = (angryLevel - (angryLevel - 5));
                    angryLevel = maxAngryLevel;
                    break;
            }
        }

        public override void explode(Hero aHero)
        {
            beginHappyState();
            RemoveFromAutoDrawSet();
            // The happy state is entered first; then the full current anger is removed in one
            // step.
            reduceHP(angryLevel);
            // The stun of 20 goes to whichever hero is passed in.
            aHero.addStunTimer(20);
            XNACS1Base.PlayACue("SkiZombieExplode");
        }


    }
}
