using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace TordaNor
{
	/// <summary>
	/// Boss that paces along a sine path while shielded, drops the shield to charge the target, and
	/// heads back to its start point when sent home or when it leaves the screen bounds.
	/// </summary>
	public class BossTwo : Boss
	{
		const float m_periods = 2f;							//Number of peaks in the pacing path.
		const float m_amplitude = 0.5f;						//The amplitude for the pacing path.
        const float m_xRate = 0.5f;                         //The rate dependent of world bounds at which boss paces.
		const float m_shieldSize = 9f;						//Size of the boss' circular shield.
		const string m_shieldTexture = "";					//Texture for the boss' shield.
		const string m_bossTexture = "boss2angry";			//Texture for the boss.
		float m_frequencyScale;								//Stores the frequency scale for the sine path.
		readonly Shield m_bossShield;						//The boss' shield.
		bool m_goHome;										//Boss should return to their post (spawn location).

		/// <summary>
		/// Constructor for a boss AI.
		/// </summary>
		/// <param name="centerPos">The position for the center.</param>
		/// <param name="aWidth">Width of the Boss AI.</param>
		/// <param name="aHeight">Height of the Boss AI.</param>
		/// <param name="hitPoints">Hit points of the Boss AI.</param>
		/// <param name="aSpeed">Speed of the Boss AI.</param>
		public BossTwo(Vector2 centerPos, float aWidth, float aHeight, int hitPoints, float aSpeed, float attkRate)
			: base(centerPos, aWidth, aHeight, hitPoints, aSpeed,attkRate)		//Constructor of base
		{
			ComputeFrequencyScale ();
			// Travel is off while pacing, since Move sets the position directly. Only Attack and
			// ResetPos turn travel on.
			base.ShouldTravel = false;
			m_curDir = 0;
			m_goHome = false;
			SetTextureSpriteSheet (m_bossTexture, 4, 3, 0);
			SetTextureSpriteAnimationFrames (0, 0, 0, 2, 3, SpriteSheetAnimationMode.AnimateForward);
			UseSpriteSheet = true;
			UseSpriteSheetAnimation = true;
			m_bossShield = new Shield (Center, m_shieldSize, "ballwhite", Color.Green, Color.Blue, 0.8f, 0.3f);
			m_shieldUp = true;
            m_bossSecondaryWeap.setTexture("bluezombiespit");
            m_bossWeapSet.setTexture("purplezombiespit");
			m_bossShield.Activate ();
			XNACS1Base.PlayACue ("zomShield");
            // The secondary spit stuns, and both weapons fire at double bullet speed.
            m_bossSecondaryWeap.setStun(true, 5);
            m_bossSecondaryWeap.multiplyBulletSpeed(2f);
            m_bossWeapSet.multiplyBulletSpeed(2f);

		}

        /// <summary>
        /// Overriden shootAtHero to shoot a custom bullet with higher velocity and different sprite
        /// </summary>

        protected override void shootAtHero(Hero Lilly)
        {

            ticks++;
            // Fire times are spaced over the tick count. Ticks that match more than one rule fire
            // more than once, for example at 120 all four rules fire.
            if (ticks % 30 == 0)
            {
                m_bossSecondaryWeap.Shoot(Center, base.RotateAngle, 0);
            }

            if (ticks % 40 == 0)
            {
                m_bossWeapSet.Shoot(Center, base.RotateAngle, 0);
            }

            if (ticks % 50 == 0)
            {
                m_bossSecondaryWeap.Shoot(Center, base.RotateAngle, 0);
            }

            if (ticks % 60 == 0)
            {
                m_bossWeapSet.Shoot(Center, base.RotateAngle, 0);
            }
        }

		/// <summary>
		/// Update the specified Lilly.
		/// </summary>
		/// <param name="Lilly">Lilly.</param>
		public override void Update (ref Hero Lilly, HeroSet heros)
		{

            //update bullets
            m_bossWeapSet.Update();
            m_bossWeapSet.CheckHeroCollision(Lilly);

            m_bossSecondaryWeap.Update();
            m_bossSecondaryWeap.CheckHeroCollision(Lilly);

            spit.CheckHeroCollision(Lilly);

            //update target
            UpdateTarget(heros);
            // A dead target loses its aggro, and a new target is picked before any state logic
            // uses it.
            if (currTarget.getState() == Hero.State.dead)
            {
                if (currTarget.getController().getIndex() == PlayerIndex.One)
                {
                    this.Player1Agro = 0;
                }
                else
                {
                    this.Player2Agro = 0;
                }
                AcquireTarget(heros);
            }

			//Refresh if out of date.
			if (Texture != m_bossTexture) {
				Texture = m_bossTexture;
				SetTextureSpriteSheet (m_bossTexture, 4, 3, 0);
			}

			//Check cases when boss current state is attack.
			switch (m_curState) {
			case BossState.Attack:
				if (m_goHome) {
					ResetPos ();
					if (Lilly == currTarget)
						shootAtHero (currTarget);
				}
				else {
					// Attack and Move act only when the hero passed in is the current target, so
					// each hero's update moves the boss once.
					if (Lilly == currTarget)
						Attack (ref Lilly);			//The boss is in attack mode.
					if (m_shieldUp) {
						m_bossShield.Deactivate ();	//Make sure the boss shield is deactivated.
						XNACS1Base.PlayACue ("zomShieldOff");
						m_shieldUp = false;			//Update state of boss shield.
					}
				}
				break;
			case BossState.Pace:						//Boss is paceing in sine wave path.
				if (m_goHome)
					ResetPos ();						//Reset the boss if home variable is up.
				// Update runs once per hero, so only the target's update shoots.
				if (Lilly == currTarget)
					shootAtHero (currTarget);			//Shoot at the closest hero.
				// About half of the paced frames raise a lowered shield again.
				if (!m_shieldUp && XNACS1Base.RandomFloat (0f, 1f) < 0.5) {
					m_bossShield.Activate ();			//Activate the shield.
					m_shieldUp = true;					//Update state of shield.
					XNACS1Base.PlayACue ("zomShield");
				}
				m_bossShield.Update (Center);			//Update the boss shield.
				if (Lilly == currTarget)
					Move (ref Lilly);					//Have the boss pace in a sine wave pattern.
				break;
			case BossState.Hit:							//The boss was hit by a bullet.
				// A hit while shielded does no damage and only sends the boss back to pacing.
				if (!m_bossShield.ShieldStatus ())
					GetHit ();							//Get hit if the shield is not activated.
				else
					m_curState = BossState.Pace;		//Continue paceing if shield is up.
				break;
			case BossState.Die:
				RemoveBoss ();							//Boss is dead. Remove Boss.
				break;
			}

            m_bossShield.Update(Center);
			fixMovement ();								//Sanity check.
		}

		public void fixMovement()
		{
            // Leaving the box from -10 to 110 in X or -10 to 60 in Y starts the trip home.
            if (CenterX > 110f || CenterX < -10f || CenterY < -10f || CenterY > 60) 
			{
				m_goHome = true;
			}		
		}

		/// <summary>
		/// Move the specified Lilly.
		/// </summary>
		/// <param name="Lilly">Lilly.</param>
		protected override void Move (ref Hero Lilly)
		{
			// Direction turns at 90% of the world's max X going left and at 10% going right.
			if (CenterX / XNACS1Base.World.WorldMax.X > 0.9f && m_curDir != 0)
				m_curDir = 0;
			else if (CenterX / XNACS1Base.World.WorldMax.X < 0.1f && m_curDir != 1)
				m_curDir = 1;
			switch (m_curDir) {
			case 0:												//Move left logic.
				CenterX -= m_xRate;								//Change x value of center position.
				break;
			case 1:												//Move right logic.
				CenterX += m_xRate;
				break;
			}
			// Y is worked out from the boss's own current Y, so the sine offsets build up each
			// frame instead of following a fixed curve.
			CenterY = GetYValue (CenterX);						//Change y value of boss.
			trackHero (ref Lilly);								//Track the hero.
			// RandomInt(0, 1000) < 10 gives roughly a 1% chance per frame to switch to attack, and
			// the shield drops along with it.
			if (XNACS1Base.RandomInt (0, 1000) < 10) {			//Stop paceing if probability is less than 1%.
				m_curState = BossState.Attack;					//Switch to attack state.
				if (m_shieldUp) {								//Start dismantling shield.
					m_shieldUp = false;
					XNACS1Base.PlayACue ("zomShieldOff");
					m_bossShield.Deactivate ();
				}
			}
		}

		/// <summary>
		/// Computes the frequency scale used in the GetYValue method below.
		/// </summary>
		void ComputeFrequencyScale()
		{
			// Gives m_periods full waves across twice m_rBound. If m_rBound were 50, the scale
			// would be 2·2π/100, about 0.126 per unit of X.
			m_frequencyScale = m_periods * 2f * (float)Math.PI / (m_rBound * 2f);
		}

		/// <summary>
		/// Helper method to get the Y value based on the X value.
		/// </summary>
		/// <returns>The Y value for paceing</returns>
		/// <param name="x">The x value</param>
		float GetYValue(float x)
		{
			if (m_curDir == 1)
				return Center.Y - m_amplitude * (float)Math.Sin (x * m_frequencyScale);
			else
				return Center.Y + m_amplitude * (float)Math.Sin (x * m_frequencyScale);
		}

		/// <summary>
		/// Hides the shield's particles and the boss's shield.
		/// </summary>
		public override void HideParticles ()
		{
			m_bossShield.Deactivate ();
			m_shieldUp = false;
		}

		/// <summary>
		/// Attack the specified Lilly.
		/// </summary>
		/// <param name="Lilly">Lilly.</param>
		void Attack(ref Hero Lilly) 
		{
			base.ShouldTravel = true;								//Set to travel towards the hero.
			trackHero (ref Lilly);									//Track the hero.
			shootAtHero (Lilly);									//Shoot at the hero.
			Vector2 vecToHero = Lilly.Center - Center;				//Get distance vector.
			float distance = vecToHero.Length ();					//Get L2 norm.
			// The boss is assumed not to sit exactly on the hero. A distance of 0 would give NaN,
			// which Normalize cannot undo.
			vecToHero = vecToHero / distance;						//Normalize.
			vecToHero.Normalize ();
			VelocityDirection = vecToHero;							//Set velocity of Boss.
			if (XNACS1Base.RandomInt (0, 1000) < 10)
				m_goHome = true;									//If the probability is less than 1%, go home.

		}

		/// <summary>
		/// Resets the boss when he receives and order to go 'home'.
		/// </summary>
		void ResetPos()
		{
			//Get restoration vector.
			Vector2 vecToHome = m_startPos - Center;				//Get distance vector.
			float distance = vecToHome.Length ();					//Get L2 norm.
			// Once the boss is exactly at the start point, the distance is 0 and the divide gives
			// NaN.
			vecToHome = vecToHome / distance;						//Normalize.
			vecToHome.Normalize ();
			VelocityDirection = vecToHome;							//Set velocity of Boss.
			base.ShouldTravel = true;								//Turn on travel feature.
			//Sanity check.
			if (CenterX > m_startPos.X - 2f && CenterX < m_startPos.X + 2f 
				&& CenterY > m_startPos.Y - 2f && CenterY < m_startPos.Y + 2f) {
				m_curState = BossState.Pace;						//Restore pace state.
				base.ShouldTravel = false;							//Turn off travel until first move.
				m_goHome = false;									//Turn off 'home' feature.
				if (!m_shieldUp) {
					m_bossShield.Activate ();						//Restore the shield, if deactivated.
					m_shieldUp = true;
					XNACS1Base.PlayACue ("zomShield");
				}
			}
		}

		/// <summary>
		/// Original resetting the position of boss.
		/// Reset the specified center.
		/// </summary>
		/// <param name="center">Center.</param>
		public override void reInitialize(Vector2 center) 
		{
			// The sprite sheet is set again before the base reset, since the Texture can be
			// replaced while the boss is running.
			SetTextureSpriteSheet (m_bossTexture, 4, 3, 0);
			base.reInitialize (center);
		}
	}
}
