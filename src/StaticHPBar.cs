/*
 * A fixed-size health bar: an outlined 20 by 5 rectangle with an inner fill whose width and color
 * follow current HP against max HP, plus a "current/max" label. The fill starts green, and
 * per-point color steps derived from max HP push red up and green down as HP falls. reduceHP,
 * fullHeal and increaseMaxHP each resize the fill and move its center by half the width change,
 * which keeps its left edge in place. Draw-set calls are forwarded so the fill and the outline are
 * added or removed together.
 */
using System;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    public class staticHPBar : XNACS1Rectangle
    {
        Color green = new Color { G = 255, A = 255, R = 50, B = 40 };
        XNACS1Rectangle hpFloodFill;
        float currHp;
        float maxHP;
        float greenRemainder;
        float redRemainder;
        float gColorChange;
        float rColorchange;
        readonly float permWidth;

        public staticHPBar(int totalHP, object obj, float centX, float centY)
        {
            permWidth = Width = 20;
            Height = 5;
            maxHP = currHp = totalHP;
            // These are per-HP color steps: with 100 max HP, each point lost raises red by
            // (255-50)/100 = 2.05 and lowers green by 255/100 = 2.55.
            rColorchange = (255 - green.R) / maxHP;
            gColorChange = green.G / maxHP;
            Texture = "hpBarOutline";

            Center = new Vector2(centX, centY + 2);
            
            hpFloodFill = new XNACS1Rectangle();
            // The fill is 5.8% narrower than the outline, which is 18.84 for a width of 20; this
            // second assignment is the full-HP fill width used in every later width calculation.
            permWidth = hpFloodFill.Width = Width - Width * (.058f);
            hpFloodFill.Height = Height - Height * (.25f);
            hpFloodFill.Center = Center;
            hpFloodFill.Color = green;
            hpFloodFill.CenterY -= .1f;
            hpFloodFill.CenterX += .1f;

            Label = currHp + "/" + maxHP;
            TopOfAutoDrawSet();
        }
        public void adjust(float X, float Y)
        {
            CenterX -= X;
            CenterY -= Y;
            hpFloodFill.CenterX -= X;
            hpFloodFill.CenterY -= Y;
        }
        public void setHPLabelColor(Color color)
        {
            LabelColor = color;
        }
        public void increaseMaxHP(int num)
        {
            maxHP += num;
            float width = hpFloodFill.Width;
            // Raising max HP without healing shortens the fill: at 50 HP, with max going from 100
            // to 150, the fill becomes one third of permWidth.
            hpFloodFill.Width = currHp * permWidth / (maxHP);
            hpFloodFill.CenterX -= (width - hpFloodFill.Width) / 2;

            //changing HP color based on completion of bar
            rColorchange = (255 - green.R) / maxHP;
            gColorChange = (green.G) / maxHP;
            Color col = new Color { G = (byte)(gColorChange * currHp), R = (byte)(255 - rColorchange * currHp), B = 40, A = 255 };
            hpFloodFill.Color = col;
            Label = currHp + "/" + maxHP;
        }
        public override void TopOfAutoDrawSet()
        {
            hpFloodFill.TopOfAutoDrawSet();
            base.TopOfAutoDrawSet();
        }
        public float getHP()
        {
            return currHp;
        }
        public void fullHeal()
        {
            Color col;
            float width = hpFloodFill.Width;
            currHp = maxHP;
            hpFloodFill.Width = currHp * permWidth / (maxHP);
            hpFloodFill.CenterX -= (width - hpFloodFill.Width) / 2;

            //changing HP color based on completion of bar
            col = new Color { G = (byte)(gColorChange * currHp), R = (byte)(255 - rColorchange * currHp), B = 40, A = 255 };
            hpFloodFill.Color = col;
            Label = currHp + "/" + maxHP;
        }
        public void reduceHP(float x)
        {
            // The value is negated so that positive damage becomes a negative HP change. It is
            // then clamped so HP stays between 0 and max HP, which also lets a negative argument
            // heal.
            x = -x;
            if (currHp + x < 0)
            {
                x = -currHp;
            }
            else if (currHp + x > maxHP)
            {
                x = maxHP - currHp;
            }
            Color col = hpFloodFill.Color;
            currHp += x;

            // The byte casts below drop the fractional part of each color step; these remainders
            // collect the dropped fractions and are applied once their magnitude reaches one.
            greenRemainder -= (x * gColorChange) - (int)(x * gColorChange);
            redRemainder -= (x * rColorchange) - (int)(x * rColorchange);
            XNACS1Base.EchoToTopStatus("red " + col.R.ToString() + " green " + col.G.ToString());
            col.R -= (byte)(x * rColorchange);
            col.G += (byte)(x * gColorChange);
            if (System.Math.Abs(redRemainder) >= 1) {col.R += (byte)redRemainder;redRemainder = 0; }
            if (System.Math.Abs(greenRemainder) >= 1) {col.G -= (byte)greenRemainder; greenRemainder = 0; }


            // The width changes by x's share of permWidth and the center moves by half of that,
            // keeping the left edge fixed. For example, 10 damage at 100 max shrinks an 18.84 fill
            // by 1.884 and moves it left 0.942.
            hpFloodFill.Width += x * permWidth / (maxHP);
            hpFloodFill.CenterX += x * permWidth / (maxHP) / 2;

            hpFloodFill.Color = col;
            Label = (int)currHp + "/" + (int)maxHP;
        }
        public override void RemoveFromAutoDrawSet()
        {
            hpFloodFill.RemoveFromAutoDrawSet();
            base.RemoveFromAutoDrawSet();
        }
    
    }
}
