// Stand-in for the XNACS1Lib teaching library, written only from the game's calls: draws the
// auto-draw set with MonoGame. Art files are optional: a missing one leaves a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using FontStashSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XNACS1Lib
{
    static class Renderer
    {
        const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        static GraphicsDevice device;
        static SpriteBatch batch;
        static Texture2D pixel, disk;
        static FontSystem fonts;
        static bool additive;

        public static void Load(GraphicsDevice graphicsDevice)
        {
            device = graphicsDevice;
            batch = new SpriteBatch(device);
            pixel = new Texture2D(device, 1, 1);
            pixel.SetData(new[] { Color.White });
            const int size = 128;
            Color[] data = new Color[size * size];
            for (int i = 0; i < data.Length; i++)
            {
                Vector2 d = new Vector2(i % size + 0.5f, i / size + 0.5f) - new Vector2(size / 2f);
                data[i] = d.Length() <= size / 2f ? Color.White : Color.Transparent;
            }
            disk = new Texture2D(device, size, size);
            disk.SetData(data);
            if (File.Exists(FontFile))
            {
                fonts = new FontSystem();
                fonts.AddFont(File.ReadAllBytes(FontFile));
            }
        }

        /// <summary>Clears to the background colour and draws the set in order, then the status lines.</summary>
        public static void DrawFrame()
        {
            device.Clear(XNACS1Base.World.Background);
            additive = false;
            Begin();
            foreach (XNACS1Primitive p in XNACS1Primitive.DrawSet.ToArray())
            {
                p.Draw();
            }
            SetBlend(false);
            Text(XNACS1Base.TopStatus, new Vector2(device.Viewport.Width / 2f, 14), Color.Black);
            Text(XNACS1Base.BottomStatus, new Vector2(device.Viewport.Width / 2f, device.Viewport.Height - 14), Color.Black);
            batch.End();
        }

        static void Begin()
        {
            batch.Begin(SpriteSortMode.Deferred, additive ? BlendState.Additive : BlendState.NonPremultiplied);
        }

        static void SetBlend(bool add)
        {
            if (add != additive)
            {
                batch.End();
                additive = add;
                Begin();
            }
        }

        static Vector2 ToScreen(Vector2 world)
        {
            XNACS1World w = XNACS1Base.World;
            Vector2 scale = Scale;
            return new Vector2((world.X - w.WorldMin.X) * scale.X, device.Viewport.Height - (world.Y - w.WorldMin.Y) * scale.Y);
        }

        static Vector2 Scale => new Vector2(device.Viewport.Width, device.Viewport.Height) / XNACS1Base.World.WorldDimension;

        /// <summary>Loads Content/name.png beside the program once; null when there is no such file.</summary>
        static Texture2D Load(string name)
        {
            if (!textures.TryGetValue(name, out Texture2D tex))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Content", name + ".png");
                tex = File.Exists(file) ? Texture2D.FromFile(device, file) : null;
                textures[name] = tex;
            }
            return tex;
        }

        public static void Draw(XNACS1Primitive p)
        {
            if (batch == null || !p.Shown)
            {
                return;
            }
            SetBlend(p.Additive);
            Vector2 position = ToScreen(p.Center);
            Vector2 size = p.Size * Scale;
            float rotation = -MathHelper.ToRadians(p.RotateAngle);
            if (p.Texture != "")
            {
                Texture2D tex = p.Texture == null ? null : Load(p.Texture);
                // A texture is tinted; a missing one leaves its placeholder: Color, tinted.
                Color color = tex != null ? p.TextureTintColor
                    : p.Texture == null ? p.Color
                    : new Color(p.Color.ToVector4() * p.TextureTintColor.ToVector4());
                Rectangle source;
                if (tex == null)
                {
                    tex = p is XNACS1Circle ? disk : pixel;
                    source = tex.Bounds;
                }
                else if (p.SpriteSheetOn)
                {
                    int w = (tex.Width - p.SheetPadding * (p.SheetColumns + 1)) / p.SheetColumns;
                    int h = (tex.Height - p.SheetPadding * (p.SheetRows + 1)) / p.SheetRows;
                    int column = p.Frame % p.SheetColumns, row = p.Frame / p.SheetColumns % p.SheetRows;
                    source = new Rectangle(p.SheetPadding + column * (w + p.SheetPadding), p.SheetPadding + row * (h + p.SheetPadding), w, h);
                }
                else
                {
                    source = tex.Bounds;
                }
                batch.Draw(tex, position, source, color, rotation, new Vector2(source.Width, source.Height) / 2,
                    size / new Vector2(source.Width, source.Height), SpriteEffects.None, 0);
            }
            Text(p.Label, position, p.LabelColor);
        }

        /// <summary>Centred text; each line break starts a new line.</summary>
        static void Text(string text, Vector2 center, Color color)
        {
            if (string.IsNullOrEmpty(text) || fonts == null)
            {
                return;
            }
            SpriteFontBase font = fonts.GetFont(device.Viewport.Height / 28f);
            Vector2 measure = font.MeasureString(text);
            font.DrawText(batch, text, center - measure / 2, color);
        }
    }
}
