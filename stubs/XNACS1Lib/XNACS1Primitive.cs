// Stand-in for the XNACS1Lib teaching library, written only from the game's calls: the shapes, the
// one ordered auto-draw set, travel, sprite-sheet animation and collision.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace XNACS1Lib
{
    public enum SpriteSheetAnimationMode
    {
        AnimateForward,
        Stop
    }

    public abstract class XNACS1Primitive
    {
        /// <summary>The one global draw order; later entries are drawn on top.</summary>
        internal static readonly List<XNACS1Primitive> DrawSet = new List<XNACS1Primitive>();

        Vector2 velocity;
        float speed;
        internal int SheetColumns = 1, SheetRows = 1, SheetPadding, Frame;
        int beginFrame, endFrame, ticksPerFrame, ticks;
        SpriteSheetAnimationMode mode;
        internal bool SpriteSheetOn, Additive, Shown = true;

        protected XNACS1Primitive()
        {
            AddToAutoDrawSet();
        }

        public static XNACS1World World => XNACS1Base.World;

        public Vector2 Center { get; set; }
        public float CenterX { get => Center.X; set => Center = new Vector2(value, Center.Y); }
        public float CenterY { get => Center.Y; set => Center = new Vector2(Center.X, value); }

        /// <summary>Width and height of the bounding box.</summary>
        internal abstract Vector2 Size { get; }
        public Vector2 MinBound => Center - Size / 2;
        public Vector2 MaxBound => Center + Size / 2;

        /// <summary>Degrees, counter-clockwise, about the centre.</summary>
        public float RotateAngle { get; set; }
        public Vector2 FrontDirection
        {
            get
            {
                double a = MathHelper.ToRadians(RotateAngle);
                return new Vector2((float)Math.Cos(a), (float)Math.Sin(a));
            }
        }

        public Vector2 Velocity
        {
            get => velocity;
            set
            {
                velocity = value;
                if (value != Vector2.Zero)
                {
                    speed = value.Length();
                }
            }
        }
        public float VelocityX { get => velocity.X; set => Velocity = new Vector2(value, velocity.Y); }
        public float VelocityY { get => velocity.Y; set => Velocity = new Vector2(velocity.X, value); }
        /// <summary>Points the velocity along the direction, keeping the speed.</summary>
        public Vector2 VelocityDirection
        {
            set => velocity = value == Vector2.Zero ? Vector2.Zero : Vector2.Normalize(value) * speed;
        }
        /// <summary>Scales the velocity to this length, keeping the direction; remembered while still.</summary>
        public float Speed
        {
            set
            {
                speed = value;
                if (velocity != Vector2.Zero)
                {
                    velocity = Vector2.Normalize(velocity) * value;
                }
            }
        }
        public bool ShouldTravel { get; set; }

        /// <summary>null fills with Color; "" draws only the label.</summary>
        public string Texture { get; set; }
        public Color TextureTintColor { get; set; } = Color.White;
        /// <summary>A grey that shows on the white background and darkens where shapes overlap.</summary>
        public Color Color { get; set; } = new Color(150, 150, 150, 110);
        public string Label { get; set; }
        public Color LabelColor { get; set; } = Color.Black;
        public bool Visible { set => Shown = value; }

        public virtual void changeToAdditive()
        {
            Additive = true;
        }

        public virtual void changeToAlpha()
        {
            Additive = false;
        }

        public void SetTextureSpriteSheet(string tex, int columns, int rows, int padding = 0)
        {
            Texture = tex;
            SheetColumns = Math.Max(1, columns);
            SheetRows = Math.Max(1, rows);
            SheetPadding = padding;
        }

        /// <summary>Frames run row-major from (beginX,beginY) to (endX,endY), a step per ticksPerFrame updates.</summary>
        public void SetTextureSpriteAnimationFrames(int beginX, int beginY, int endX, int endY, int ticksPerFrame, SpriteSheetAnimationMode mode = SpriteSheetAnimationMode.AnimateForward)
        {
            beginFrame = beginY * SheetColumns + beginX;
            endFrame = Math.Max(beginFrame, endY * SheetColumns + endX);
            this.ticksPerFrame = ticksPerFrame;
            this.mode = mode;
            Frame = beginFrame;
            ticks = 0;
        }

        public bool UseSpriteSheet { set => SpriteSheetOn = value; }
        public bool UseSpriteSheetAnimation { get; set; }

        public virtual void AddToAutoDrawSet()
        {
            if (!DrawSet.Contains(this))
            {
                DrawSet.Add(this);
            }
        }

        public virtual void RemoveFromAutoDrawSet()
        {
            DrawSet.Remove(this);
        }

        public virtual void TopOfAutoDrawSet()
        {
            DrawSet.Remove(this);
            DrawSet.Add(this);
        }

        public bool IsInAutoDrawSet()
        {
            return DrawSet.Contains(this);
        }

        public void Draw()
        {
            DrawPrimitive();
        }

        protected virtual void DrawPrimitive()
        {
            Renderer.Draw(this);
        }

        /// <summary>Overlap of the two shapes, whatever their visibility or draw-set membership.</summary>
        public virtual bool Collided(XNACS1Primitive other)
        {
            XNACS1Circle a = this as XNACS1Circle, b = other as XNACS1Circle;
            if (a != null && b != null)
            {
                return Vector2.Distance(a.Center, b.Center) <= a.Radius + b.Radius;
            }
            if (a != null || b != null)
            {
                XNACS1Circle circle = a ?? b;
                XNACS1Primitive box = a != null ? other : this;
                Vector2 nearest = Vector2.Clamp(circle.Center, box.MinBound, box.MaxBound);
                return Vector2.Distance(nearest, circle.Center) <= circle.Radius;
            }
            return MinBound.X <= other.MaxBound.X && other.MinBound.X <= MaxBound.X
                && MinBound.Y <= other.MaxBound.Y && other.MinBound.Y <= MaxBound.Y;
        }

        /// <summary>The library's per-frame work on a set member: travel, then the next sheet frame.</summary>
        internal void Advance()
        {
            if (ShouldTravel)
            {
                Center += velocity;
            }
            if (SpriteSheetOn && UseSpriteSheetAnimation && ++ticks >= Math.Max(1, ticksPerFrame))
            {
                ticks = 0;
                if (Frame < endFrame)
                {
                    Frame++;
                }
                else if (mode != SpriteSheetAnimationMode.Stop)
                {
                    Frame = beginFrame;
                }
            }
        }
    }

    public class XNACS1Rectangle : XNACS1Primitive
    {
        public XNACS1Rectangle()
        {
        }

        public XNACS1Rectangle(Vector2 center, float w, float h)
        {
            Center = center;
            Width = w;
            Height = h;
        }

        public XNACS1Rectangle(Vector2 center, float w, float h, string tex, bool additive)
            : this(center, w, h)
        {
            Texture = tex;
            Additive = additive;
        }

        public float Width { get; set; }
        public float Height { get; set; }
        internal override Vector2 Size => new Vector2(Width, Height);
    }

    public class XNACS1Circle : XNACS1Primitive
    {
        public XNACS1Circle()
        {
        }

        public XNACS1Circle(Vector2 center, float radius)
        {
            Center = center;
            Radius = radius;
        }

        public XNACS1Circle(Vector2 center, float radius, string tex, bool additive)
            : this(center, radius)
        {
            Texture = tex;
            Additive = additive;
        }

        public float Radius { get; set; }
        internal override Vector2 Size => new Vector2(2 * Radius, 2 * Radius);
    }
}
