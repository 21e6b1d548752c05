using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    /// <summary>
    /// WeaponPowerUp class that contains all drop items that would power up the hero's weapon
    /// </summary>
    internal class WeaponPowerUpDrop : Drop
    {
        public WeaponPowerUpDrop(Vector2 center) :
            base (center, 2f, "weaponpowerup", false)
        {
            Label = "+2% DMG!";
            LabelColor = Color.White;
            TextureTintColor = Color.OrangeRed;
        }
        public override void Collect(Hero Lilly)
        {
            var ws = Lilly.getWeaponSet();
            // The damage step is 5 while the label says +2%; the meaning of the value depends on
            // the weapon set.
            ws.upgradeDamage(5f);
            ws.increaseParticleEffects(1);
            // Only drawing stops; the drop is still tracked until the caller drops its reference.
            RemoveFromAutoDrawSet();
            base.Collect(Lilly);
        }
    }
}
