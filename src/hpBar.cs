/*
 * Draws a health bar as an outline rectangle, a colored fill rectangle and a "current/max" label.
 * The fill's width is proportional to currHp, and each HP change also moves its center by half the
 * width change, so the left edge stays put. Its G and R channels shift by fixed per-HP rates, with
 * remainders carrying the lost fractions. Moves, travel, draw order and removal go to both
 * rectangles so they stay together.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

//Class that draws the HP. 
namespace TordaNor {
    public class hpBar : XNACS1Rectangle {
        Color green = new Color() { G = 50, A = 255, R = 255, B=40 };
        XNACS1Rectangle hpFloodFill;
        float currHp;
        float maxHP;
        /// <summary>
        /// Fractions of a color step lost to the byte casts in reduceHP, kept until they reach a
        /// whole unit.
        /// </summary>
        float greenRemainder;
        float redRemainder;
        float gColorChange;
        float rColorchange;
        /// <summary>
        /// Fill width at full health: 95% of the outline width, which is 9.5 for the default width
        /// of 10.
        /// </summary>
        float permWidth;

        //Default Hp Bar
        public hpBar(int totalHP, Zombie zom) {
            maxHP = currHp = totalHP;
            // Per-HP color rates: with 100 HP, G moves (255 - 50) / 100 = 2.05 and R moves 255 /
            // 100 = 2.55 for each HP.
            gColorChange = (255 - green.G) / maxHP;
            rColorchange = green.R / maxHP;

            Width = 10;
            Height = 2.5f;
            Texture = "hpBarOutline";
            Center = new Vector2(zom.CenterX, zom.MaxBound.Y + 2);
            hpFloodFill = new XNACS1Rectangle();
            hpFloodFill.Width = permWidth = Width - Width * 0.05f;
            // The fill is 77% of the outline height (1.925 of 2.5) and is nudged 0.1 right and
            // down to sit inside the outline.
            hpFloodFill.Height = Height - Height * 0.23f;
            hpFloodFill.Center = this.Center;
            hpFloodFill.Color = this.green;
            hpFloodFill.CenterY -= 0.1f;
            hpFloodFill.CenterX += 0.1f;
            Label = currHp + "/" + maxHP;

            // Through the override, the fill is raised first and then the outline, so the outline
            // is drawn over the fill.
            TopOfAutoDrawSet();
            VelocityX = 0;
            hpFloodFill.VelocityX = 0;
            setTravel(true);
        }

        //Drawn to be designated at a location
        public hpBar(int totalHP, Vector2 center) {
            maxHP = currHp = totalHP;
            gColorChange = (255 - green.G) / maxHP;
            rColorchange = green.R / maxHP;

            Width = 10;
            Height = 2.5f;
            Texture = "hpBarOutline";
            // Placed 2 units above the given point instead of above a zombie.
            Center = new Vector2(center.X, center.Y + 2);
            hpFloodFill = new XNACS1Rectangle();
            hpFloodFill.Width = permWidth = Width - Width * 0.05f;
            hpFloodFill.Height = Height - Height * 0.23f;
            hpFloodFill.Center = this.Center;
            hpFloodFill.Color = this.green;
            hpFloodFill.CenterY -= 0.1f;
            hpFloodFill.CenterX += 0.1f;
            Label = currHp + "/" + maxHP;

            TopOfAutoDrawSet();
            VelocityX = 0;
            hpFloodFill.VelocityX = 0;
            setTravel(true);
        }

        //Unused Constructor - Scalable healthbars
        public hpBar(int totalHP, Zombie zom, float Wid, float Hei, string Tex) {
            maxHP = currHp = totalHP;
            gColorChange = (255 - green.G) / maxHP;
            rColorchange = green.R / maxHP;

            Width = Wid;
            Height = Hei;
            Texture = Tex;
            // Sits 10 units above the zombie's top; unlike the first two constructors, this one
            // does not call setTravel.
            Center = new Vector2(zom.CenterX, zom.MaxBound.Y + 10);
            hpFloodFill = new XNACS1Rectangle();
            hpFloodFill.Width = permWidth = Width - Width * 0.05f;
            hpFloodFill.Height = Height - Height * 0.23f;
            hpFloodFill.Center = this.Center;
            hpFloodFill.Color = this.green;
            hpFloodFill.CenterY -= 0.1f;
            hpFloodFill.CenterX += 0.1f;
            Label = currHp + "/" + maxHP;

            TopOfAutoDrawSet();
            VelocityX = 0;
            hpFloodFill.VelocityX = 0;
        }

        //Unused Constructor - Scalable healthbars
        public hpBar(int totalHP, Vector2 center, float Wid, float Hei, string Tex) {
            maxHP = currHp = totalHP;
            gColorChange = (255 - green.G) / maxHP;
            rColorchange = green.R / maxHP;

            Width = Wid;
            Height = Hei;
            Texture = Tex;
            Center = new Vector2(center.X, (center.Y));
            hpFloodFill = new XNACS1Rectangle();
            hpFloodFill.Width = permWidth = Width - Width * 0.05f;
            // Here the fill is 84% of the outline height, not 77% as in the other constructors.
            hpFloodFill.Height = Height - Height * 0.16f;
            hpFloodFill.Center = this.Center;
            hpFloodFill.Color = this.green;
            hpFloodFill.CenterY -= 0.1f;
            hpFloodFill.CenterX += 0.1f;
            Label = currHp + "/" + maxHP;

            TopOfAutoDrawSet();
            VelocityX = 0;
            hpFloodFill.VelocityX = 0;
        }

        //Sets color of the HP label
        public void setHPLabelColor(Color color) {
            LabelColor = color;
        }

        //Sets the hpbar traveling
        public void setTravel(bool isTraveling) {
            ShouldTravel = isTraveling;
            hpFloodFill.ShouldTravel = isTraveling;
        }

        //For zombies who are leaving
        public void setLeavingVelocity() {
            VelocityX = 0;
            VelocityY = 0.25f;
            ShouldTravel = true;
            hpFloodFill.VelocityY = 0.25f;
            hpFloodFill.VelocityX = 0;
            hpFloodFill.ShouldTravel = true;
        }

        //Set the differences they should move
        public void setVelocity(float x, float y) {
            hpFloodFill.VelocityX = VelocityX = x;
            hpFloodFill.VelocityY = VelocityY = y;
            hpFloodFill.ShouldTravel = true;
            this.ShouldTravel = true;
        }

        //Auto-draws hp
        public override void TopOfAutoDrawSet() {
            hpFloodFill.TopOfAutoDrawSet();
            base.TopOfAutoDrawSet();
        }

        //Sets a new center for the hp bar
        public void setCenter(Zombie zom) {
            // Rebuilds the fill position from the current HP: centered on the outline plus the 0.1
            // offsets, then shifted left by half the missing width. With maxHP 100, currHp 60 and
            // permWidth 9.5, that shift is 40 * 9.5 / 100 / 2 = 1.9.
            Center = new Vector2(zom.CenterX, zom.MaxBound.Y + 2);
            hpFloodFill.Center = (new Vector2(this.CenterX + 0.1f, CenterY - 0.1f));
            hpFloodFill.CenterX -= ((maxHP - currHp) * permWidth / maxHP) / 2;
        }

        //Adjusts the hp correctly for the shield
        public void adjust(float X, float Y) {
            // Offsets are subtracted, so positive X and Y move the bar left and down.
            CenterX -= X;
            CenterY -= Y;
            hpFloodFill.CenterX -= X;
            hpFloodFill.CenterY -= Y;
        }

        //Rotates the hp - probably not used anymore
        public void rotate(float rotate) {
            RotateAngle = rotate;
            hpFloodFill.RotateAngle = rotate;
        }

        //For boss killing another boss
        public void increaseMaxHP(int num) {
            // Raises the cap and refills to it, so the fill returns to full width; the center
            // moves by half the width change to keep the left edge fixed.
            maxHP += num;
            currHp = maxHP;
            float prevWidth = hpFloodFill.Width;
            Color temp = new Color();
            hpFloodFill.Width = currHp * permWidth / maxHP;
            hpFloodFill.CenterX -= (prevWidth - hpFloodFill.Width) / 2;
            // The steps use the constructors' formulas, and the bar is full, so it takes the
            // full-health colour.
            gColorChange = (255 - green.G) / maxHP;
            rColorchange = green.R / maxHP;
            temp.G = green.G;
            temp.R = green.R;
            temp.B = 40;
            temp.A = 255;
            hpFloodFill.Color = temp;
            Label = currHp + "/" + maxHP;
        }

        //Reduces the Hp of the entity
        public void reduceHP(float x) {
            // Clamps the change so currHp stays within 0 and maxHP. For example, currHp 10 with x
            // = -15 gives x = -10, and currHp 95 with maxHP 100 and x = 10 gives x = 5.
            if (currHp + x < 0) {
                x = -currHp;
            } else if (currHp + x > maxHP) {
                x = maxHP - currHp;
            }
            Color col = hpFloodFill.Color;
            currHp += x;
            // Only the fractional part of each color step is kept here; the byte casts below apply
            // the whole part, moving G and R in opposite directions.
            greenRemainder -= x * gColorChange - (int)(x * gColorChange);
            redRemainder -= x * rColorchange - (int)(x * rColorchange);
            col.G -= (byte)(x * gColorChange);
            col.R += (byte)(x * rColorchange);
            // Once a remainder reaches a whole unit it is added to the channel and cleared, so
            // small hits still change the color over time.
            if (Math.Abs(greenRemainder) >= 1) {
                col.G += (byte)(greenRemainder);
                greenRemainder = 0;
            }
            if (Math.Abs(redRemainder) >= 1) {
                col.R -= (byte)(redRemainder);
                redRemainder = 0;
            }
            // With permWidth 9.5, maxHP 100 and x = -20, the fill loses 1.9 in width and its
            // center moves 0.95 left, so the left edge stays still.
            hpFloodFill.Width += ((x) * permWidth / maxHP);
            hpFloodFill.CenterX += (x * permWidth / maxHP) / 2;
            hpFloodFill.Color = col;
            Label = currHp + "/" + maxHP;
        }

        //Removes from Draw
        public override void RemoveFromAutoDrawSet() {
            // Removes the fill as well and hides the outline.
            hpFloodFill.RemoveFromAutoDrawSet();
            base.RemoveFromAutoDrawSet();
            Visible = false;
        }


    }
}
