/*
 * Runs one player's character in an XNACS1Lib game. Each frame, Update reads the player's
 * controller to move, aim and fire hearts, handles the bomb, resurrect and shield buttons, and
 * resolves contact with zombies, obstacles and the bullets' targets. Health lives entirely in a
 * staticHPBar, so damage, regeneration and death all pass through that bar, while bombs, shields
 * and resurrections are counted by their own on-screen collections. The UpdateCollision overloads
 * push the hero out of overlaps using a hidden hitCircle, and every move keeps hitCircle, aim and
 * the shield following Center. Stun, slow and knock-back timers count down per Update call; the
 * doubleShotPower drop turns on the two-bullet spread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;
namespace TordaNor {
    public class Hero : XNACS1Rectangle {
        /// <summary>
        /// numBombs is how many bombs the constructor loads into the bomb bar; defaultdblShots is
        /// how many double shots each addDblShotTime call grants.
        /// </summary>
        private const int numBombs = 2, defaultdblShots = 30;
        public enum State { dead, alive };
        private const float
            SquishDamage = 100f;
        /// <summary>
        /// Number of shield-active handleSpecials calls a shield lasts once Y is pressed;
        /// shieldTimer counts it down.
        /// </summary>
        private const int shieldDefaultTime = 300;
        private const int numShields = 1;
        /// <summary>
        /// Passed by reference to the weapon's obstacle check together with currMisses.
        /// </summary>
        private int maxMisses = 6;
        protected HeartExplosionSet realheartbombs;
        private readonly WeaponSet loveBullets;
        private readonly BombCollection bombs;
        /// <summary>
        /// bulletRate counts aiming frames between shots; a shot fires when it reaches 5, so one
        /// trigger every sixth frame while the right stick is held.
        /// </summary>
        private int bulletRate, totalShotsFired, totalShotsHit;
        private readonly XNACS1Rectangle showDblShotTime;
        /// <summary>
        /// Double shots still left; it drops by one per trigger and turns the spread off when it
        /// falls below 1.
        /// </summary>
        private int dblShots;
        /// <summary>
        /// currChain starts at 1 to match the "1x" chain label and is shared by reference with
        /// bullets and bombs. lastScore is the per-frame snapshot used to detect score changes.
        /// </summary>
        private int currChain = 1, lastScore;
        /// <summary>
        /// This class only ever sets this to true, inside Update; clearing it is left to whoever
        /// reads it.
        /// </summary>
        public Boolean scoreChanged;
        /// <summary>
        /// Radius-3 circle, smaller than the 9.5 sprite, that is never drawn; every collision test
        /// against zombies and obstacles uses it, so it must be moved whenever Center moves.
        /// </summary>
        private readonly XNACS1Circle hitCircle;
        private float damage;
        private int totalObstaclesHit;
        /// <summary>
        /// Aim indicator. Bullets spawn at its center and travel along its RotateAngle, so it must
        /// stay on Center and be rotated before shooting.
        /// </summary>
        private readonly XNACS1Circle aim;
        /// <summary>
        /// Scratch list reused for each solid-block collision: getCollideObjects fills it and the
        /// push-out loop empties it again.
        /// </summary>
        private readonly LinkedList<XNACS1Rectangle> collideList;
        private readonly PlayerIndex player;
        private readonly Controller controller;
        protected staticHPBar myHPBar;
        private readonly Shield heroShield;
        /// <summary>
        /// A positive value means the hero is shielded; hasShield reads this value, not the Shield
        /// object's status.
        /// </summary>
        private int shieldTimer;
        private readonly ShieldBar shields;
        /// <summary>
        /// Base texture name; movePlayer switches between this sheet and the one named with "Sit"
        /// appended.
        /// </summary>
        private readonly string defaultTexName;
        private readonly ResurrectBar resBar;

        private int totalScore;
        private Chain chain;

        private int currMisses;
        private int slowTimer;
        private int stunTimer;

        /// <summary>
        /// Builds a 9.5 by 9.5 hero and places its HUD by player count and index. In a two-player
        /// game, player One's chain, bombs, HP bar and bars sit on the left and any other index's
        /// on the right; a single player gets a centred HP bar. It then loads the starting bombs
        /// and shields.
        /// </summary>
        public Hero(Vector2 cent, string tex, PlayerIndex playerNum, Boolean twoPlayers)
            : base(cent, 9.5f, 9.5f, tex, false) {
            
                curState = State.alive;
                damage = 20;
                // Bullets use the texture named tex + "Weapon" and start with the damage of 20 set
                // just above.
                loveBullets = new WeaponSet(1000, tex + "Weapon", 1.4f, damage, 1.8f);

                
                //needed for animations;
                defaultTexName = tex;
                // Example: two players, player One. The chain is left-aligned at x 3, the HP bar
                // at x 20, and the shield and resurrect bars at x 32 (20 + 12), with the resurrect
                // bar 2.5 higher.
                if (twoPlayers && playerNum == PlayerIndex.One) {
                    chain = new Chain(3, 49, Color.White);
                    chain.setAlignment(TextLabel.Alignment.Left);
                    bombs = new BombCollection(new Vector2(5, 53.5f), true);
                    myHPBar = new staticHPBar(500, this, 20f, 2f);
                    shields = new ShieldBar(new Vector2(myHPBar.CenterX + 12, myHPBar.CenterY), true);
                    resBar = new ResurrectBar(new Vector2(myHPBar.CenterX + 12, myHPBar.CenterY + 2.5f), true);
                    myHPBar.Texture = "LillyHPBarOutline";
                }
                else if (twoPlayers) {
                    chain = new Chain(95, 49, Color.White);
                    chain.setAlignment(TextLabel.Alignment.Right);
                    bombs = new BombCollection(new Vector2(95, 53.5f), false);
                    myHPBar = new staticHPBar(500, this, 80f, 2f);
                    shields = new ShieldBar(new Vector2(myHPBar.CenterX - 12, myHPBar.CenterY), false);
                    resBar = new ResurrectBar(new Vector2(myHPBar.CenterX - 12, myHPBar.CenterY + 2.5f), false);
                    myHPBar.Texture = "DoggyHPBarOutline";
                }
                else {

                    // Single player: the chain is right-aligned at the top right, while bombs and
                    // bars use the left-hand layout around an HP bar at x 50.
                    chain = new Chain(95, 51, Color.White);
                    chain.setAlignment(TextLabel.Alignment.Right);
                    bombs = new BombCollection(new Vector2(5, 53.5f), true);
                    myHPBar = new staticHPBar(500, this, 50f, 2f);
                    shields = new ShieldBar(new Vector2(myHPBar.CenterX + 12, myHPBar.CenterY), true);
                    resBar = new ResurrectBar(new Vector2(myHPBar.CenterX + 12, myHPBar.CenterY + 2.5f), true);
                    myHPBar.Texture = "LillyHPBarOutline";

                }


                
                player = playerNum;

                loveBullets.initParticleTrail(new Vector2(-0.1f, -0.4f), 0, 15,
                                  Particle.ColorChangeState.down,
                                  Particle.ColorChangeState.up,
                                  Particle.ColorChangeState.off,
                                  0.2f, 0.3f, Color.Red);

                bulletRate = 0;

                // The same sheet and frame setup is repeated in movePlayer each time the texture
                // swaps between standing and sitting, so a change here must be made there too.
                this.SetTextureSpriteSheet(tex, 4, 3, 0);
                this.SetTextureSpriteAnimationFrames(0, 0, 0, 2, 2, SpriteSheetAnimationMode.Stop);
                this.UseSpriteSheet = true;
                this.UseSpriteSheetAnimation = true;


                int i;

                // Collision area is kept apart from the drawn sprite and taken out of the
                // auto-draw set so it never renders.
                this.hitCircle = new XNACS1Circle(cent, 3);
                this.hitCircle.Visible = false;
                this.hitCircle.RemoveFromAutoDrawSet();
                
                collideList = new LinkedList<XNACS1Rectangle>();
                // The double-shot counter's box and label start with alpha 0. showDblShotTimer
                // toggles Visible, and the label text changes only when a double shot is fired.
                this.showDblShotTime = new XNACS1Rectangle(new Vector2(3f, 5f), 20, 5){Color = new Color(255, 255, 255, 0), LabelColor = new Color(255, 255, 255, 0) };

                this.aim = new XNACS1Circle(this.Center, 3);
                this.aim.Texture = "trackball";
                // Tint alpha is 0 at start; aim is still raised to the top of the draw set each
                // aiming frame in shootHearts.
                aim.TextureTintColor = new Color(255, 255, 255, 0);

                this.realheartbombs = new HeartExplosionSet(5);
                for (i = 0; i < numBombs; i++)
                    bombs.addBomb();

                // Each pass adds one shield charge to the bar. heroShield is a single object
                // created inactive and only turned on by useShield.
                for (i = 0; i < numShields; i++) {
                    shields.addshield();
                    heroShield = new Shield(this.Center, 8, "lpinkheart", .3f);
                    heroShield.Deactivate();
                }
                controller = new Controller(playerNum);
                // Matches the chain label to currChain's starting value of 1.
                this.chain.loadString("1x");
                this.TopOfAutoDrawSet();

                this.VelocityX = 0;
                this.VelocityY = 0;
                this.ShouldTravel = true;
            
        }

        public void multiplyDamage(float num) {
              loveBullets.multiplyDamage(num);
        }
        /// <summary>
        /// Update order matters. Death is detected first. An alive, unstunned hero then moves,
        /// shoots and snapshots the score before any collision or bomb scoring, so anything scored
        /// later in the frame sets scoreChanged. While stunned, only heart bombs, knock-back and
        /// obstacles advance, but bullets already in flight keep being checked on every stunned
        /// frame.
        /// </summary>
        public void Update(ref ZombieSet zombies, Boss boss, ObstacleSet objects, HeroSet heros) {
            
                // Death happens only when health reads exactly 0. The sprite stops drawing, and
                // nothing in the alive branch runs again until ComeBackToLife.
                if (this.getHealth() == 0 && curState != State.dead) {
                    curState = State.dead;
                    this.RemoveFromAutoDrawSet();
                }
                if (stunTimer == 0) {
                    if (curState == State.alive) {
                        movePlayer();
                        shootHearts();
                        lastScore = totalScore;
                        checkBulletCollisions(boss, ref zombies, objects);
                        handleSpecials(zombies, heros);
                        objects.Update(this);
                        checkZombieCollision(zombies);
                        realheartbombs.Update();
                        chain.Update();
                        healthRegen();
                        if (lastScore != totalScore) {
                            scoreChanged = true;
                        }
                        // Slow works by undoing part of the move movePlayer already made. With the
                        // stick fully right at (1, 0), movePlayer adds 1 and this subtracts 0.6,
                        // so the net step is 0.4. The shield is shifted back by the same amount.
                        if (this.slowTimer > 0) {
                            TextureTintColor = Color.Green;
                            this.Center -= new Vector2(controller.LeftThumbCoords().X * 0.6f, controller.LeftThumbCoords().Y * 0.6f);
                            heroShield.adjustPosition(-new Vector2(controller.LeftThumbCoords().X * 0.6f, controller.LeftThumbCoords().Y * 0.6f));
                            slowTimer--;
                            if (this.slowTimer == 0) {
                                TextureTintColor = Color.White;
                            }
                        }
                        // Each knock-back frame moves the hero by ten times the vector that
                        // getZombieCollisionAngle stored.
                        if (knockBackTimer > 0) {
                            knockBack();
                            knockBackTimer--;
                        }
                    }
                }
                else {
                    if (stunTimer > 0) {
                        realheartbombs.Update();
                        // stunPause sets ShouldTravel to false, so this runs only on the first
                        // stunned frame.
                        if (this.ShouldTravel) {
                            stunPause();
                        }
                        TextureTintColor = Color.Gray;
                        stunTimer--;

                        // Leaving the stun calls unPause, which also resumes bullets and heart
                        // bombs even though stunPause never paused them.
                        if (stunTimer == 0) {
                            TextureTintColor = Color.White;
                            unPause();
                        }
                        if (knockBackTimer > 0) {
                            knockBack();
                            knockBackTimer--;
                        }
                        objects.Update(this);
                    }
                    // This runs on every frame with a nonzero stunTimer, dead or alive, so shots
                    // still score during a stun.
                    checkBulletCollisions(boss, ref zombies, objects);
                }
                // Keeps the aim on the hero even on frames where movePlayer did not run.
                aim.Center = Center;
            
        }

        /// <summary>
        /// The stick counts only when some axis passes 0.2. Speed is then normalized, so the hero
        /// always moves exactly one unit per frame whatever the tilt. An idle stick switches to the
        /// sitting sheet.
        /// </summary>
        private void movePlayer() {
            Vector2 speed = controller.LeftThumbCoords();
            if (speed.X > 0.2 || speed.X < -0.2 || speed.Y > 0.2 || speed.Y < -0.2) {
                // The sheet is reset only when swapping from the sitting texture, so the walking
                // animation is not restarted every frame.
                if (Texture == defaultTexName + "Sit")
                {
                    this.Texture = defaultTexName;
                    this.SetTextureSpriteSheet(defaultTexName, 4, 3, 0);
                    this.SetTextureSpriteAnimationFrames(0, 0, 0, 2, 2, SpriteSheetAnimationMode.Stop);
                    this.UseSpriteSheet = true;
                    this.UseSpriteSheetAnimation = true;
                }
                speed.Normalize();
                Vector2 temp = Center + speed;
                // Normalizing a zero vector yields NaN components; this check skips the move
                // rather than setting Center to NaN.
                if (!double.IsNaN(temp.X) && !double.IsNaN(temp.Y))
                {
                    Center += speed;

                    float angle = (float)Math.Atan2(speed.Y, speed.X) * 50; // this * 50 allows the angle to be any direction w/o gimbel lock
                    RotateAngle = angle + 90;
                    // Hit circle, aim and shield follow the move so collisions and shots use the
                    // new position.
                    hitCircle.Center = Center;
                    aim.Center = Center;
                    heroShield.Center = Center;
                    heroShield.adjustPosition(speed);
                }
            }
             else if (Texture != defaultTexName + "Sit")
            {



                this.Texture = defaultTexName + "Sit";
                this.SetTextureSpriteSheet(defaultTexName + "Sit", 4, 3, 0);
                this.SetTextureSpriteAnimationFrames(0, 0, 0, 2, 2, SpriteSheetAnimationMode.Stop);
                this.UseSpriteSheet = true;
                this.UseSpriteSheetAnimation = true;


               

            }
                
         
        }

        /// <summary>
        /// Raises the HP bar, bombs, shields and then the chain to the top of the draw set in that
        /// order.
        /// </summary>
        public void fixLayers()
        {
            setHPBarOnTopOfAutoDrawSet();
            setBombsOnTopAutoDrawSet();
            setShieldsOnTopAutoDrawSet();
            chain.TopOfAutoDrawSet();
        }
        public State getState() {
            return curState;
        }
        private State curState;

        public Controller getController() {
            return controller;
        }

        /// <summary>
        /// Each bullet hit is worth 10 on top of totalScore. Example: totalScore 500 with 12 hits
        /// gives 620.
        /// </summary>
        public int getScore()
        {
            return totalScore + (totalShotsHit * 10);   
        }

        /// <summary>
        /// Folds the hit bonus into totalScore, so getScore is unchanged by the reset, while the
        /// shot, hit and obstacle counters start again. Example: 500 with 12 hits becomes
        /// totalScore 620 with 0 hits.
        /// </summary>
        public void resetScore()
        {
            totalScore += totalShotsHit * 10;
            totalShotsHit = 0;
            totalShotsFired = 0;
            totalObstaclesHit = 0;
        }

        /// <summary>
        /// Only ever revives the other hero. The first hero in the set revives the last, and any
        /// other revives the first. Because of &amp;&amp;, removeRes runs only when the partner is
        /// dead, so no charge is spent on a living partner. Sound cues play only when the first
        /// hero does the reviving. In a one-hero set both ends are this hero, which is alive
        /// whenever handleSpecials calls here, so nothing happens.
        /// </summary>
        public void ResurrectHero(HeroSet heros)
        {
            if ( this == heros.First()) {
                if (heros.Last().getState() == Hero.State.dead && resBar.removeRes())
                {
                    heros.Last().ComeBackToLife();
                    if (this.player == PlayerIndex.One) XNACS1Base.PlayACue("LillyBringYouBack");
                    else XNACS1Base.PlayACue("DoggyWoof2");

                    XNACS1Base.PlayACue("rez");
                }
                
            }
            else if (heros.First().getState() == Hero.State.dead && resBar.removeRes())
            {
                
                heros.First().ComeBackToLife();
            }
        }

        /// <summary>
        /// Health must be refilled here; otherwise the next Update would still read health 0 and
        /// mark the hero dead again. Re-adding to the draw set undoes the removal made at death.
        /// </summary>
        public void ComeBackToLife()
        {

            curState = State.alive;
            fullHeal();
            
            this.AddToAutoDrawSet();
        }

        public ResurrectBar getResBar()
        {
            return resBar;
        }

        /// <summary>
        /// B fires a bomb, A revives a fallen partner, and Y raises the shield while a charge
        /// remains. The active shield then follows Center, and its timer counts down once per call
        /// until it drops to 0 or below and the shield is deactivated.
        /// </summary>
        private void handleSpecials(ZombieSet zombies, HeroSet heros)
        {

            if (controller.ButtonBClicked())
            {
                IgniteLoveBomb(zombies);
            }

            if (controller.ButtonAClicked())
            {
                ResurrectHero(heros);
              
            }

            if (controller.ButtonYClicked() && shields.shieldAvail())
            {
                shields.removeshield();
                // Setting the timer before useShield makes hasShield true on this same frame.
                shieldTimer = shieldDefaultTime;
               
                useShield();
            }

            if (heroShield.ShieldStatus())
            {
                shieldTimer--;
                heroShield.Update(this.Center);
                if (shieldTimer <= 0)
                {
                    heroShield.Deactivate();
                    heroShield.Update(this.Center);
                }
            }
        }

        public BombCollection getBombSet()
        {
            return bombs;
        }

        /// <summary>
        /// Does nothing when removeBomb reports no bomb left. Otherwise it plays the explosion at
        /// Center and damages zombies, with score and chain updated by reference.
        /// </summary>
        public void IgniteLoveBomb(ZombieSet zombies) {
            if (bombs.removeBomb()) {
                this.realheartbombs.explode(this.Center, player); 
                zombies.bombHP(this.Center, ref totalScore, ref currChain);
            }
        }

        

        public void setBombsOnTopAutoDrawSet()
        {
            bombs.setToTop();
        }


        /// <summary>
        /// Tests bullets against the boss (only when one is present), zombies and obstacles before
        /// moving them. The ref arguments let the weapon add hits, score, chain and misses straight
        /// into this hero's counters.
        /// </summary>
        private void checkBulletCollisions(Boss boss,ref ZombieSet zombies, ObstacleSet objects)
        {
            
                if (boss != null)
                {
                    loveBullets.CheckBossCollision(ref boss, ref totalShotsHit, ref currChain,
                  ref currMisses, ref totalScore, chain);
                }
                loveBullets.CheckZombieCollision(ref zombies, ref totalShotsHit, ref currChain,
                    ref totalScore, ref currMisses, chain, player);
                loveBullets.CheckObstacleCollision(objects, ref totalObstaclesHit, ref currMisses, ref maxMisses, ref currChain, chain);

              
                loveBullets.Update();
            
        }
        public bool hitCircleCollision(XNACS1Primitive a)
        {
            return hitCircle.Collided(a);
        }

        /// <summary>
        /// Skipped for off-screen blocks and a dead hero, apart from the Slidy velocity reset
        /// below. Solid blocks push the hero out of each rectangle they report, then apply squish
        /// damage at the screen edges. Area damage, Sticky and Slidy effects are applied afterwards
        /// whether or not the block is solid.
        /// </summary>
        public void UpdateCollision(Obstacle block)
        {
            if (block.getOnScreenState() != Obstacle.ScreenState.OffScreen && this.getState() != State.dead)
            {
                if (block.Collided(hitCircle) && block.getCollisionState() == Obstacle.CollisionState.Solid)
                {
                    block.getCollideObjects(this, collideList); // collideList is instantiated in the hero class
                    // The count is captured up front because each pass removes the last entry,
                    // emptying collideList by the end.
                    for (int i = 0, d = collideList.Count; i < d; i++)
                    {
                        XNACS1Rectangle r = collideList.Last();
                        collideList.RemoveLast();
                        // topN is the hero's distance along the rectangle's FrontDirection from
                        // its centre. tp is the nearest point on that axis, and mag is the hero's
                        // sideways distance from it.
                        Vector2 blockDirection = r.FrontDirection;
                        Vector2 heroCenterSpot = hitCircle.Center - r.Center;

                        float topN = Vector2.Dot(heroCenterSpot, blockDirection);

                        Vector2 tp = r.Center + topN * blockDirection;

                        Vector2 bounceOut = hitCircle.Center - tp;
                        float mag = bounceOut.Length();

                        // If the hero's centre lies exactly on the block's axis, mag is zero and
                        // there is no sideways direction, so bounceOut stays zero.
                        if (mag != 0)
                            bounceOut = bounceOut / mag;

                        // fixDistW is the sideways overlap. Example: Height 4, radius 3, mag 4
                        // gives 2 + 3 - 4 = 1, so the hero is pushed 1 unit along bounceOut.
                        float fixDistW = r.Height / 2 + hitCircle.Radius - mag;

                        // Past either end of the rectangle along its axis, the hero exits along
                        // whichever overlap is smaller. Example: Width 10, Height 4, topN 7, mag 1
                        // gives fixDistW 4 and fixDistH 1, so the hero moves 1 unit along
                        // +FrontDirection because topN is positive.
                        if (Math.Abs(topN) > r.Width / 2)
                        {
                            float fixDistH = r.Width / 2 + hitCircle.Radius - Math.Abs(topN);
                            if (fixDistW < fixDistH)
                            {
                                if (fixDistW > 0)
                                {
                                    Center += fixDistW * bounceOut;
                                    hitCircle.Center = Center;
                                    heroShield.adjustPosition( fixDistW * bounceOut );
                                    heroShield.Center = Center;
                                }
                            }
                            else
                            {
                                if (fixDistH > 0)
                                {
                                    Vector2 force = fixDistH * blockDirection;
                                    if (topN > 0)
                                    {
                                        Center += force;
                                        heroShield.adjustPosition(force);
                                    }
                                    else
                                    {
                                        Center -= force;
                                        heroShield.adjustPosition(-force);
                                    }
                                    hitCircle.Center = Center;
                                    heroShield.Center = Center;
                                }
                            }
                        }
                        else
                        {
                            if (fixDistW > 0)
                            {
                                Center += fixDistW * bounceOut;
                                hitCircle.Center = Center;
                                heroShield.adjustPosition(fixDistW * bounceOut);
                                heroShield.Center = Center;
                            }
                        }
                    }

                    // A crush against the left or right screen edge counts only when the block is
                    // moving horizontally. Setting the block Empty stops it pushing, so the squish
                    // damage is dealt once.
                    if (hitCircle.MinBound.X < 0 || hitCircle.MaxBound.X > 100)
                    {
                       
                        if (block.VelocityX != 0)
                        {
                            reduceHP(SquishDamage);
                            block.setCollisionState(Obstacle.CollisionState.Empty);
                        }                        
                    }
                    // A block that presses the hit circle's bottom edge onto or below zero
                    // squishes the hero.
                    if (hitCircle.MinBound.Y <= 0)
                    {
                        reduceHP(SquishDamage);
                        block.setCollisionState(Obstacle.CollisionState.Empty);
                    }                   
                    //bounce stuff above

                    aim.Center = Center;
                    heroShield.Center = Center;
                }
                // Straight-line distance between centres is compared with the block's range.
                // Damage is truncated to an int and dealt on every call while the hero stays in
                // range.
                if(block.getAoeDmgState() == Obstacle.AoEDamageState.On){
                    float xVal = this.CenterX - block.CenterX;
                    float yVal = this.CenterY - block.CenterY;
                    if(Math.Sqrt((xVal * xVal) + (yVal * yVal) ) < block.getRange())
                        reduceHP((int)block.getDamage());
                }
                    // Sticky blocks cancel 0.6 of the stick input, the same way slow does.
                    if (block.Collided(hitCircle) && block.getMovementChanger() == Obstacle.movementChangeState.Sticky) 
                {
                    this.Center -= new Vector2(controller.LeftThumbCoords().X * 0.6f, controller.LeftThumbCoords().Y * 0.6f);
                    heroShield.adjustPosition(-new Vector2(controller.LeftThumbCoords().X * 0.6f, controller.LeftThumbCoords().Y * 0.6f));
                }
                else if (block.Collided(hitCircle) && block.getMovementChanger() == Obstacle.movementChangeState.Slidy)
                {
                    // Slidy blocks set the hero's velocity through the block; standing off a Slidy
                    // block zeroes the velocity again.
                    block.adjustVelocity(this, controller);
                    if (controller.LeftThumbStickActive())
                    {
                        heroShield.adjustPosition(this.Velocity);
                    }
                    heroShield.Center = Center;
                }
                else if (!block.Collided(hitCircle) && block.getMovementChanger() == Obstacle.movementChangeState.Slidy)
                {
                    this.VelocityX = 0;
                    this.VelocityY = 0;
                }
            }
            else if (block.getMovementChanger() == Obstacle.movementChangeState.Slidy)
            {
                this.VelocityX = 0;
                this.VelocityY = 0;
            }

        }

        /// <summary>
        /// Uses the same push-out as the obstacle version but treats the zombie's hit circle as a
        /// square whose half-side is Radius / 2, along its FrontDirection. Example: a radius-4
        /// zombie gives half-extents of 2, so with the hero's radius of 3 and mag 4 the push is 2 +
        /// 3 - 4 = 1.
        /// </summary>
        public void UpdateCollision(Zombie zom) {
            XNACS1Circle coll = zom.getHitCircle();
            if (getState() != State.dead) {
                if (hitCircle.Collided(coll)) {

                    Vector2 zombieDirection = coll.FrontDirection;
                    Vector2 heroCenterSpot = hitCircle.Center - coll.Center;

                    float topN = Vector2.Dot(heroCenterSpot, zombieDirection);

                    Vector2 tp = coll.Center + topN * zombieDirection;

                    Vector2 bounceOut = hitCircle.Center - tp;
                    float mag = bounceOut.Length();

                    if (mag != 0)
                        bounceOut = bounceOut / mag;

                    float fixDistW = coll.Radius / 2 + hitCircle.Radius - mag;

                    
                    if (Math.Abs(topN) > coll.Radius / 2) 
                    {

                        float fixDistH = coll.Radius / 2 + hitCircle.Radius - Math.Abs(topN);
                        if (fixDistW < fixDistH)
                        {
                            if (fixDistW > 0)
                            {
                                Center += fixDistW * bounceOut;
                                hitCircle.Center = Center;
                                heroShield.adjustPosition(fixDistW * bounceOut);
                                heroShield.Center = Center;
                            }
                        }
                        else
                        {
                            if (fixDistH > 0)
                            {
                                Vector2 force = fixDistH * zombieDirection;
                                if (topN > 0)
                                {
                                    Center += force;
                                    heroShield.adjustPosition(force);
                                }
                                else
                                {
                                    Center -= force;
                                    heroShield.adjustPosition(-force);
                                }
                                hitCircle.Center = Center;
                                heroShield.Center = Center;
                            }
                        }
                    }
                    else
                    {

                        if (fixDistW > 0)
                        {
                            Center += fixDistW * bounceOut;
                            hitCircle.Center = Center;
                            heroShield.adjustPosition(fixDistW * bounceOut);
                        }
                    }


                    // If the push drives the hit circle below y 0, the hero is put back at half
                    // its own height (4.75), not the circle's radius.
                    if (hitCircle.MinBound.Y < 0)// bounding walls
                    {
                        hitCircle.CenterY = 0 + Height / 2;
                        this.CenterY = hitCircle.CenterY;
                    }

                    aim.Center = Center;
                    heroShield.Center = Center;
                }
            }
        }

        /// <summary>
        /// Runs the same geometry as UpdateCollision(Zombie) but stores the push vector in
        /// knockBackPoint instead of moving, for knockBack to apply over later frames. When no
        /// overlap is positive, knockBackPoint keeps its earlier value.
        /// </summary>
        public void getZombieCollisionAngle(Zombie zom) {
            {
                XNACS1Circle coll = zom.getHitCircle();
                if (getState() != State.dead)
                {
                    if (hitCircle.Collided(coll))
                    {

                        Vector2 zombieDirection = coll.FrontDirection;
                        Vector2 heroCenterSpot = hitCircle.Center - coll.Center;

                        float topN = Vector2.Dot(heroCenterSpot, zombieDirection);

                        Vector2 tp = coll.Center + topN * zombieDirection;

                        Vector2 bounceOut = hitCircle.Center - tp;
                        float mag = bounceOut.Length();

                        bounceOut = bounceOut / mag;

                        float fixDistW = coll.Radius / 2 + hitCircle.Radius - mag;


                        if (Math.Abs(topN) > coll.Radius / 2)
                        {

                            float fixDistH = coll.Radius / 2 + hitCircle.Radius - Math.Abs(topN);
                            if (fixDistW < fixDistH)
                            {
                                if (fixDistW > 0)
                                {
                                    knockBackPoint = fixDistW * bounceOut;
                                }
                                
                            }
                            else
                            {
                                if (fixDistH > 0)
                                {
                                    Vector2 force = fixDistH * zombieDirection;
                                    if (topN > 0)
                                    {
                                        knockBackPoint = force;
                                    }
                                    else
                                    {
                                        knockBackPoint = -force;
                                    }

                               }
                            }
                        }
                        else
                        {

                            if (fixDistW > 0)
                            {
                                knockBackPoint = fixDistW * bounceOut;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Only Angry zombies hurt, and only while no shield is up. The zombie explodes on contact
        /// after dealing its damage. Null slots are skipped.
        /// </summary>
        private void checkZombieCollision(ZombieSet list) {
            if (getState() != State.dead) {
                for (int i = 0; i < list.Length(); i++) {
                    Zombie temp = list.getZombie(i);

                   
                    if (temp != null && hitCircle.Collided(temp.getHitCircle()) && !hasShield() && temp.getState() == Zombie.State.Angry) {

                        reduceHP(temp.getDmgShieldDmg());
                        temp.explode(this);
                    }
                }
               
            }
        }

        /// <summary>
        /// Aiming and firing happen only while the right stick is active and off centre. bulletRate
        /// holds its count between bursts, so the delay carries on where it left off.
        /// </summary>
        private void shootHearts() {
            if (controller.RightThumbStickActive()) {
                Vector2 temp = controller.RightThumbCoords();
                
                aim.TopOfAutoDrawSet();
                if (temp.X != 0 || temp.Y != 0) {
                    temp.Normalize();
                    float angle = (float)Math.Atan2(temp.Y, temp.X) * 50; // this * 50 allows the angle to be any direction w/o gimbel lock

                    // Folds negative angles into the range above zero before the 90-unit offset is
                    // added for the aim's rotation.
                    if (angle < 0) {
                        angle = 360 + angle;
                    }
                    aim.RotateAngle = angle + 90;

                    if (bulletRate == 5) {
                        // The counter drops before firing, so the last double shot still fires as
                        // a spread. Example: dblShots 1 becomes 0, which turns double off and
                        // hides the counter, and doubleShot still runs on this trigger.
                        if (loveBullets.getDouble()) {
                            dblShots -= 1;
                            showDblShotTime.Label = dblShots.ToString();
                            if (dblShots < 1) {
                                loveBullets.setDouble(false);
                                showDblShotTimer(false);
                            }
                            doubleShot();
                        }
                        else {
                            shoot();
                        }
                        // Counts one per trigger, even when a double shot sends two bullets.
                        totalShotsFired ++;
                        bulletRate = 0;
                    }
                    else {
                        bulletRate++;
                    }
                } 

            }
        }

        public WeaponSet getWeaponSet() {
            return loveBullets;
        }

        /// <summary>
        /// Unlike multiplyDamage, this also updates the stored damage field. Example: damage 20
        /// with multiplier 1.5 sets both the field and the weapon to 30.
        /// </summary>
        public void upgradeDamage(float multiplier) {
            damage *= multiplier;
            loveBullets.setDamage(damage);
        }

        public void hideHeartBombs() {

            realheartbombs.hideHearts();
        }

        /// <summary>
        /// Adds 30 per call on top of any shots left; the visible label updates only on the next
        /// double shot fired.
        /// </summary>
        public void addDblShotTime() {
            dblShots += defaultdblShots;
        }

        public void showDblShotTimer(bool show) {
            showDblShotTime.Visible = show;
        }

        public void destroy()
        {
            realheartbombs.hideHearts();

            loveBullets.destroy();
            DeactivateShield();
        }

        private void shoot() {
            loveBullets.Shoot(aim.Center, aim.RotateAngle, 1);
        }

        /// <summary>
        /// Two bullets spread 15 either side of the aim angle, the first starting 2 units up and
        /// right of the aim centre.
        /// </summary>
        private void doubleShot() {
            loveBullets.Shoot(new Vector2(aim.CenterX + 2f, aim.CenterY + 2f), aim.RotateAngle - 15, 1);
            loveBullets.Shoot(aim.Center, aim.RotateAngle + 15, 1);
        }

        public int getTotalShots() {
            return totalShotsFired;
        }
        public int getTotalHits() {
            return totalShotsHit;
        }

        public int getTotalObsHits() {
            return totalObstaclesHit;
        }

        public void setHPLabelColor(Color color) {
            myHPBar.setHPLabelColor(color);
        }

        private int regenTimer;
        /// <summary>
        /// A negative reduction heals: one HP every 25 calls. Update calls this only while the hero
        /// is alive and not stunned.
        /// </summary>
        private void healthRegen() {
            regenTimer++;
            if (regenTimer % 25 == 0) {
                myHPBar.reduceHP(-1);
            }
        }

        public void setHPBarOnTopOfAutoDrawSet() {
            myHPBar.TopOfAutoDrawSet();
            showDblShotTime.TopOfAutoDrawSet();
        }

        public void reduceHP(float hp) {
            myHPBar.reduceHP(hp);
        }

        public void fullHeal() {
            myHPBar.fullHeal();
        }

        public void increaseMaxHP(int num) {
            myHPBar.increaseMaxHP(num);
        }

        public void takeDmg() {
            myHPBar.reduceHP(1);
        }

        public void pauseAnimation() {
            UseSpriteSheetAnimation = false;
        }

        public void continueAnimation() {
            UseSpriteSheetAnimation = true;
        }

        public float getHealth() {
            return myHPBar.getHP();
        }

        /// <summary>
        /// Full pause also freezes heart bombs and bullets. stunPause freezes only the hero, and
        /// unPause resumes all three.
        /// </summary>
        public void Pause() {
            pauseAnimation();
            ShouldTravel = false;
            realheartbombs.Pause();
            loveBullets.Pause();
        }

        public void stunPause() {
            pauseAnimation();
            ShouldTravel = false;
        }

        public void unPause() {
            ShouldTravel = true;
            continueAnimation();
            loveBullets.unPause();
            realheartbombs.unPause();
        }

       public void DeactivateShield()
        {
            heroShield.Deactivate();
            shieldTimer = 0;
        }

        public bool hasShield() {
            return shieldTimer > 0;
        }

        private void useShield() {
            XNACS1Base.PlayACue("shield");
            heroShield.Activate();
        }

        /// <summary>
        /// Returns null while the shield is inactive, so callers must check before use.
        /// </summary>
        public Shield getShield() {
            return heroShield.ShieldStatus() ? heroShield : null;
        }

        public void setShieldsOnTopAutoDrawSet()
        {
            shields.setToTop();
        }
        
        public ShieldBar getShieldSet()
        {
            return shields;
        }

        public void DestroyShieldParticles()
        {
            heroShield.Deactivate();
        }

        /// <summary>
        /// Forwards the change to the shield, bullets and heart bombs so their particles switch
        /// together.
        /// </summary>
        public override void changeToAdditive()
        {
            heroShield.changeToAdditive();
            loveBullets.changeToAdditive();
            realheartbombs.changeToAdditive();
        }
        public override void changeToAlpha()
        {
            heroShield.changeToAlpha();
            loveBullets.changeToAlpha();
            realheartbombs.changeToAlpha();
        }

        public void HideParticles()
        {
            heroShield.Deactivate();
            hideHeartBombs();
        }
        private int knockBackTimer;
        private Vector2 knockBackPoint;
        /// <summary>
        /// Adds knock-back frames to any already pending and computes the push direction from this
        /// zombie right away, then plays the hurt cue chosen by player index.
        /// </summary>
        public void addKnockBackTimer(int num, Zombie zom)
        {
            knockBackTimer += num;
            getZombieCollisionAngle(zom);
            if (this.player == PlayerIndex.One) XNACS1Base.PlayACue("LillyOw2");
            else XNACS1Base.PlayACue("DoggyWhine");
        }
        public void knockBack()
        {
            
            // Applies the stored push ten times over on each knock-back frame; Update runs this
            // while knockBackTimer is positive.
            Center += knockBackPoint * 10;
            
        }
        public void addSlowTimer(int num) {
            slowTimer += num;
        }

        public void addStunTimer(int num) {
            stunTimer += num;
        }

    }
    /// <summary>
    /// Pickup that grants double shots. Collect adds the shots, shows the counter, turns on the
    /// weapon's spread and extra particle effects, and removes the pickup from the draw set before
    /// the base Drop collection runs.
    /// </summary>
    class doubleShotPower: Drop{
        public doubleShotPower(Vector2 center): base( center, 2, "weaponpowerup", false){
            this.Label = "Double shot!";
            this.LabelColor = Color.Red;
        }

        public override void Collect(Hero Lilly) {
            WeaponSet temp = Lilly.getWeaponSet();
            Lilly.addDblShotTime();
            Lilly.showDblShotTimer(true);
            temp.setDouble(true);
            temp.increaseParticleEffects(1);
            this.RemoveFromAutoDrawSet();
            base.Collect(Lilly);
        }

    }
}
