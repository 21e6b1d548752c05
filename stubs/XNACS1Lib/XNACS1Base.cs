// Stand-in for the XNACS1Lib teaching library, written only from the game's calls: the game base
// class, its world window, player one's pad and the sounds, run through MonoGame.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace XNACS1Lib
{
    public class XNACS1Base : IDisposable
    {
        static readonly Random random = new Random();
        static readonly Dictionary<string, SoundEffect> sounds = new Dictionary<string, SoundEffect>();
        static string backgroundName;
        static SoundEffectInstance background;
        static XNACS1Base running;
        Host host;
        bool started, disposed;

        public static XNACS1World World { get; } = new XNACS1World();
        public static XNACS1GamePad GamePad { get; } = new XNACS1GamePad();

        protected virtual void InitializeWorld() { }
        protected virtual void UpdateWorld() { }

        /// <summary>Opens the window and runs the frame loop until Exit.</summary>
        public void Run()
        {
            running = this;
            using (host = new Host(this))
            {
                host.Run();
            }
            host = null;
        }

        public void Exit()
        {
            if (host != null)
            {
                host.Exit();
            }
        }

        /// <summary>
        /// The running game stops its music. Any other instance is a level being torn down: the
        /// first call takes every shape off the screen, and the menu puts its own back.
        /// </summary>
        public void Dispose()
        {
            if (running == this)
            {
                StopBackgroundAudio();
            }
            else if (!disposed)
            {
                XNACS1Primitive.DrawSet.Clear();
            }
            disposed = true;
        }

        /// <summary>Calls InitializeWorld once; the host does this when its window is ready.</summary>
        internal void Start()
        {
            if (!started)
            {
                started = true;
                InitializeWorld();
            }
        }

        /// <summary>One frame without drawing: input, UpdateWorld, travel, animation.</summary>
        internal void Step()
        {
            GamePad.Read(host != null);
            UpdateWorld();
            foreach (XNACS1Primitive p in XNACS1Primitive.DrawSet.ToArray())
            {
                p.Advance();
            }
        }

        public static int RandomInt(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float RandomFloat(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        public static float RandomFloat()
        {
            return (float)random.NextDouble();
        }

        static SoundEffect Sound(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (!sounds.TryGetValue(name, out SoundEffect sound))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Content", name + ".wav");
                sound = File.Exists(file) ? SoundEffect.FromFile(file) : null;
                sounds[name] = sound;
            }
            return sound;
        }

        public static void PlayACue(string cue)
        {
            Sound(cue)?.Play();
        }

        /// <summary>Loops one background track; the same name after a pause resumes it, null stops it.</summary>
        public static void PlayBackgroundAudio(string name, float volume)
        {
            if (background != null && name == backgroundName && background.State == SoundState.Paused)
            {
                background.Volume = volume;
                background.Resume();
                return;
            }
            StopTrack();
            SoundEffect sound = Sound(name);
            if (sound != null)
            {
                backgroundName = name;
                background = sound.CreateInstance();
                background.IsLooped = true;
                background.Volume = volume;
                background.Play();
            }
        }

        public static void PauseBackgroundAudio()
        {
            background?.Pause();
        }

        public void StopBackgroundAudio()
        {
            StopTrack();
        }

        static void StopTrack()
        {
            background?.Stop();
            background?.Dispose();
            background = null;
            backgroundName = null;
        }

        internal static string TopStatus = "", BottomStatus = "";

        public static void EchoToTopStatus(string message)
        {
            TopStatus = message;
        }

        public static void EchoToBottomStatus(string message)
        {
            BottomStatus = message;
        }

        /// <summary>The one MonoGame game behind Run: a 16:9 window that steps and draws the owner.</summary>
        class Host : Game
        {
            readonly XNACS1Base owner;
            readonly GraphicsDeviceManager graphics;

            public Host(XNACS1Base owner)
            {
                this.owner = owner;
                graphics = new GraphicsDeviceManager(this)
                {
                    PreferredBackBufferWidth = 1280,
                    PreferredBackBufferHeight = 720
                };
                IsFixedTimeStep = true;
                TargetElapsedTime = TimeSpan.FromSeconds(1.0 / 60);
            }

            protected override void LoadContent()
            {
                Renderer.Load(GraphicsDevice);
                owner.Start();
            }

            protected override void Update(GameTime gameTime)
            {
                owner.Step();
                base.Update(gameTime);
            }

            protected override void Draw(GameTime gameTime)
            {
                Renderer.DrawFrame();
                base.Draw(gameTime);
            }
        }
    }

    /// <summary>The world window: lower-left corner and width, with the height kept at 16:9.</summary>
    public class XNACS1World
    {
        internal Color Background = Color.White;

        public Vector2 WorldMin { get; private set; } = Vector2.Zero;
        public Vector2 WorldDimension { get; private set; } = new Vector2(100, 100 * 9f / 16);
        public Vector2 WorldMax => WorldMin + WorldDimension;

        public void SetWorldCoordinate(Vector2 lowerLeft, float width)
        {
            WorldMin = lowerLeft;
            WorldDimension = new Vector2(width, width * 9f / 16);
        }

        public void SetBackgroundColor(Color color)
        {
            Background = color;
        }
    }

    /// <summary>
    /// Player one's pad: the first gamepad together with the keyboard. A Clicked call answers true
    /// once per press, on the first call after the button goes down.
    /// </summary>
    public class XNACS1GamePad
    {
        /// <summary>Keys that a test holds down in place of the keyboard.</summary>
        internal readonly HashSet<Keys> HeldKeys = new HashSet<Keys>();

        readonly Dictionary<Buttons, bool> down = new Dictionary<Buttons, bool>();
        readonly HashSet<Buttons> unread = new HashSet<Buttons>();
        KeyboardState keys;
        GamePadState pad;

        public GamePadThumbSticks ThumbSticks =>
            new GamePadThumbSticks(
                Stick(pad.ThumbSticks.Left, Keys.A, Keys.D, Keys.S, Keys.W),
                Stick(pad.ThumbSticks.Right, Keys.Left, Keys.Right, Keys.Down, Keys.Up));

        public GamePadDPad Dpad =>
            new GamePadDPad(
                DPadState(pad.DPad.Up, Keys.I), DPadState(pad.DPad.Down, Keys.K),
                DPadState(pad.DPad.Left, Keys.J), DPadState(pad.DPad.Right, Keys.L));

        public bool ButtonAClicked() { return Clicked(Buttons.A); }
        public bool ButtonBClicked() { return Clicked(Buttons.B); }
        public bool ButtonXClicked() { return Clicked(Buttons.X); }
        public bool ButtonYClicked() { return Clicked(Buttons.Y); }
        public bool ButtonBackClicked() { return Clicked(Buttons.Back); }
        public bool ButtonStartClicked() { return Clicked(Buttons.Start); }

        static readonly Dictionary<Buttons, Keys> buttonKeys = new Dictionary<Buttons, Keys>
        {
            { Buttons.A, Keys.Enter }, { Buttons.B, Keys.Back }, { Buttons.X, Keys.X },
            { Buttons.Y, Keys.Y }, { Buttons.Back, Keys.Tab }, { Buttons.Start, Keys.Escape }
        };

        /// <summary>Samples the devices once a frame; real devices only while a window runs.</summary>
        internal void Read(bool devices)
        {
            keys = devices ? Keyboard.GetState() : default;
            pad = devices ? Microsoft.Xna.Framework.Input.GamePad.GetState(PlayerIndex.One) : default;
            foreach (KeyValuePair<Buttons, Keys> b in buttonKeys)
            {
                bool now = pad.IsButtonDown(b.Key) || Held(b.Value);
                down.TryGetValue(b.Key, out bool before);
                if (now && !before)
                {
                    unread.Add(b.Key);
                }
                else if (!now)
                {
                    unread.Remove(b.Key);
                }
                down[b.Key] = now;
            }
        }

        bool Clicked(Buttons button)
        {
            return unread.Remove(button);
        }

        bool Held(Keys key)
        {
            return keys.IsKeyDown(key) || HeldKeys.Contains(key);
        }

        ButtonState DPadState(ButtonState padState, Keys key)
        {
            return padState == ButtonState.Pressed || Held(key) ? ButtonState.Pressed : ButtonState.Released;
        }

        Vector2 Stick(Vector2 padStick, Keys left, Keys right, Keys downKey, Keys up)
        {
            Vector2 k = new Vector2((Held(right) ? 1 : 0) - (Held(left) ? 1 : 0), (Held(up) ? 1 : 0) - (Held(downKey) ? 1 : 0));
            return k == Vector2.Zero ? padStick : k;
        }
    }
}
