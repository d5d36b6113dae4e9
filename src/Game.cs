/*
 * Runs the game on a fixed 160×90 virtual display scaled to the window. Update steps the current
 * scene at 60 Hz from a time accumulator and follows each scene's SwitchTo chain. Draw renders the
 * scene through a scale-and-centre matrix, optionally into off-screen targets for motion blur and
 * a CRT shader. Audio goes through guarded helpers: the first exception from any sound or music
 * call clears audioEnabled, and every later audio call then returns at once. Screen settings come
 * from SaveState and are applied in LoadContent.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.IO;

namespace WagonAdventure
{
    public class Game : Microsoft.Xna.Framework.Game
    {
        public const string PAUSE_SOUND = "Sounds/beepbeepdown";
        public const int TICKS_PER_SECOND = 60;
        public const int DISPLAY_WIDTH = 160;
        public const int DISPLAY_HEIGHT = 90;
        public const int BACK_BUFFER_WIDTH = 1280;
        public const int BACK_BUFFER_HEIGHT = 720;
        /// <summary>
        /// Largest side allowed for the off-screen targets; bigger back buffers get smaller targets
        /// that are scaled up when presented.
        /// </summary>
        public const int MAX_RENDER_TARGET_SIZE = 2048;
        /// <summary>
        /// Fraction trimmed from each edge of the display to form the title safe area.
        /// </summary>
        public const float SAFE_BUFFER = 0.1f;
        /// <summary>
        /// Every colour channel of the previous frame is multiplied by this when it is laid over
        /// the new frame.
        /// </summary>
        public const float BLUR_FACTOR = 0.2f;

        private Random random;
        private TextRenderer textRenderer;
        private Texture2D singleWhitePixel;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        private BoundingRectangle displayArea;
        private BoundingRectangle titleSafeArea;
        private ControlState controlState;
        private Scene currentScene;
        private PlayerIndex playerIndex;
        private SaveState saveState;
        private StorageDevice device;
        private SoundEffect pauseSound;
        private Effect crtEffect;
        /// <summary>
        /// With motion blur on, screen and blur swap every frame, so the frame drawn last becomes
        /// blur.
        /// </summary>
        private RenderTarget2D screen;
        private RenderTarget2D blur;
        /// <summary>
        /// How many times larger the back buffer is than the targets; 1 when it fits within
        /// MAX_RENDER_TARGET_SIZE.
        /// </summary>
        private float renderTargetScale;
        /// <summary>
        /// True only when the target holds a successfully drawn scene; blur inherits this flag
        /// after the swap.
        /// </summary>
        private bool screenInitialized = false;
        private bool blurInitialized = false;
        /// <summary>
        /// Elapsed time not yet consumed by fixed update steps.
        /// </summary>
        private TimeSpan sinceLastUpdate;
        private TimeSpan targetTimeSpan;
        private TimeSpan slowDownTimeSpan;
        private VibrationState vibrationState;
        //Audio
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;
        private AudioCategory music;
        private bool musicPaused;
        private string currentSong;
        /// <summary>
        /// Cleared by the first audio exception and never set again, after which all sound and
        /// music calls do nothing.
        /// </summary>
        private bool audioEnabled;

        public Game(SaveState saveState)
        {
            this.saveState = saveState;
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = saveState.Resolution.Width;
            graphics.PreferredBackBufferHeight = saveState.Resolution.Height;
            graphics.IsFullScreen = saveState.FullScreen;
            graphics.SynchronizeWithVerticalRetrace = true;

            displayArea = new BoundingRectangle(0, 0, DISPLAY_WIDTH, DISPLAY_HEIGHT);
            // With the 160×90 display the 10% buffer gives x 16, y 9, width 128 and height 72.
            titleSafeArea = new BoundingRectangle(displayArea.X + SAFE_BUFFER * displayArea.Width, displayArea.Y + SAFE_BUFFER * displayArea.Height, displayArea.Width * (1 - SAFE_BUFFER*2), displayArea.Height * (1 - SAFE_BUFFER*2));

            // TimeSpan counts 100 ns ticks, 10,000,000 per second, so one step is 166,666 ticks,
            // about 16.7 ms.
            targetTimeSpan = new TimeSpan(10000000 / TICKS_PER_SECOND);
            // Ten steps' worth; the accumulator is capped at this, so a long stall runs at most
            // ten updates instead of a large catch-up burst.
            slowDownTimeSpan = new TimeSpan(10 * 10000000 / TICKS_PER_SECOND);
            sinceLastUpdate = new TimeSpan(0);
            // The framework's fixed step is off because TryUpdate meters its own steps, while
            // vsync paces drawing.
            IsFixedTimeStep = false;

            Content.RootDirectory = "Content";

            random =  new Random();

            playerIndex = PlayerIndex.One;
            vibrationState = new VibrationState(this);
            SignedInGamer.SignedOut += SignedInGamer_SignedOut;

            audioEnabled = true;
        }

        private void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
            // Only a sign-out of the player whose input is being read resets the game.
            if (e.Gamer.PlayerIndex == this.SelectedPlayerIndex)
            {
                Reset();
            }
        }

        #region Properties
        /// <summary>
        /// While a ShuffleMode runs, callers see the scene inside it, though the private field
        /// still holds the ShuffleMode itself.
        /// </summary>
        public Scene CurrentScene { get {
           if (currentScene is ShuffleMode)
                return ((ShuffleMode)currentScene).CurrentScene;
            else
                return currentScene;
        } }
        public Random Random { get { return random; } }
        public TextRenderer TextRenderer { get { return textRenderer; } }
        public Texture2D SingleWhitePixel { get { return singleWhitePixel; } }
        public BoundingRectangle DisplayArea { get { return displayArea; } }
        public BoundingRectangle TitleSafeArea { get { return titleSafeArea; } }
        public PlayerIndex SelectedPlayerIndex { get { return playerIndex; } set { playerIndex = value; } }
        public VibrationState VibrationState { get { return vibrationState; } }
        public StorageDevice SelectedDevice { get { return device; } set { device = value; } }
        public SaveState SaveState { get { return saveState; } set { saveState = value; } }
        #endregion


        #region Public methods
        public SoundEffect LoadSound(string sound)
        {
            // Once audio is off no sound loads; callers get null, which PlaySound ignores.
            if (!audioEnabled) return null;

            try
            {
                return Content.Load<SoundEffect>(sound);
            }
            catch (Exception)
            {
                // Any failed load turns off all audio for the rest of the session.
                audioEnabled = false;
                return null;
            }
        }

        public void PlaySound(SoundEffect se)
        {
            if (se == null || !audioEnabled) return;

            try
            {
                se.Play();
            }
            catch (Exception)
            {
                audioEnabled = false;
            }
        }

        public void MusicVolumeChanged()
        {    
                if (!audioEnabled) return;

                try
                {
                    // Multiplying by 1f forces float division, so a MusicVolume of half
                    // MAX_MUSIC_VOLUME gives a category volume of 0.5.
                    music.SetVolume(saveState.MusicVolume * 1f / SaveState.MAX_MUSIC_VOLUME);
                }
                catch (Exception)
                {
                    audioEnabled = false;
                }

        }

        public void PlaySong(string song)
        {
            if(soundBank == null || song == null || !audioEnabled)
                return;

            // A request for the song already recorded as current does nothing, so consecutive
            // scenes with the same song do not restart it.
            if(currentSong == null || !currentSong.Equals(song))
            {
                currentSong = song;
                try
                {
                    soundBank.PlayCue(song);
                }
                catch (Exception)
                {
                    audioEnabled = false;
                }
            }

        }

        public void StopMusic()
        {
            if (!audioEnabled) return;
            try
            {
                // AsAuthored lets the cues end the way the sound bank defines rather than cutting
                // off immediately.
                music.Stop(AudioStopOptions.AsAuthored);
                // musicPaused marks only a pause from PauseMusic, so a stop clears it and
                // TryUpdate will not try to resume.
                musicPaused = false;
            }
            catch (Exception)
            {
                audioEnabled = false;
            }
        }

        public void PauseMusic()
        {
            if (!audioEnabled) return;
            try
            {
                music.Pause();
                musicPaused = true;
            }
            catch (Exception)
            {
                audioEnabled = false;
            }
         
        }

        public void ResumeMusic()
        {
            if (!audioEnabled) return;
            try
            {
                music.Resume();
                musicPaused = false;
            }
            catch (Exception)
            {
                audioEnabled = false;
            }

        }

        /// <summary>
        /// Returns to a fresh start: a new random party, the splash screen, a sanitized default
        /// SaveState, stopped music and no storage device.
        /// </summary>
        public void Reset()
        {
            EmigrantParty.Random(this);
            currentScene = new SplashScreen(this);
            saveState = new SaveState();
            saveState.Sanitize();
            StopMusic();
            // Called after the new SaveState exists, so the volume comes from the default
            // settings.
            MusicVolumeChanged();
            device = null;
        }
        #endregion

        private void SetupRenderTargets()
        {
            // Example: a 3840×2160 back buffer gives max(3840/2048, 2160/2048) = 1.875, so the
            // targets are 2048×1152 and are drawn back at 1.875×.
            if (GraphicsDevice.PresentationParameters.BackBufferWidth > MAX_RENDER_TARGET_SIZE ||
                GraphicsDevice.PresentationParameters.BackBufferHeight > MAX_RENDER_TARGET_SIZE)
            {
                renderTargetScale = GraphicsDevice.PresentationParameters.BackBufferWidth * 1.0f / MAX_RENDER_TARGET_SIZE;

                renderTargetScale = Math.Max(renderTargetScale, GraphicsDevice.PresentationParameters.BackBufferHeight* 1.0f / MAX_RENDER_TARGET_SIZE);
            }
            else
            {
                renderTargetScale = 1;
            }

            int width = (int)Math.Round(GraphicsDevice.PresentationParameters.BackBufferWidth / renderTargetScale);
            // The Min clamps keep rounding from pushing a side past the limit.
            width = Math.Min(width, MAX_RENDER_TARGET_SIZE);
            int height = (int)Math.Round(GraphicsDevice.PresentationParameters.BackBufferHeight / renderTargetScale);
            height = Math.Min(height, MAX_RENDER_TARGET_SIZE);

            screen = new RenderTarget2D(GraphicsDevice,width,height);
            // New targets hold nothing yet, so neither may serve as a previous frame until drawn
            // into.
            screenInitialized = false;
            blur = new RenderTarget2D(GraphicsDevice, width, height);
            blurInitialized = false;
    
        }

        public bool ChangeScreenSettings()
        {

            // Returns false without touching anything when the device already matches the saved
            // resolution and full-screen flag.
            if (GraphicsDevice.PresentationParameters.BackBufferWidth == saveState.Resolution.Width 
                && GraphicsDevice.PresentationParameters.BackBufferHeight == saveState.Resolution.Height 
                && graphics.IsFullScreen == saveState.FullScreen) return false;

            graphics.PreferredBackBufferWidth = saveState.Resolution.Width;
            graphics.PreferredBackBufferHeight = saveState.Resolution.Height;
            graphics.IsFullScreen = saveState.FullScreen;
            graphics.ApplyChanges();

            // The old targets are sized for the old back buffer, so they are dropped and rebuilt
            // for the new one.
            screen.Dispose();
            blur.Dispose();
            SetupRenderTargets();

            // True tells the caller the display mode was changed.
            return true;
        }

        protected override void LoadContent()
        {
            base.LoadContent();
            textRenderer = new TextRenderer(Content);
            singleWhitePixel = Content.Load<Texture2D>("Graphics/singlewhitepixel");
            spriteBatch = new SpriteBatch(GraphicsDevice);
            crtEffect = Content.Load<Effect>("FX/Crt");
            // The shader receives the virtual display size, 160×90.
            crtEffect.Parameters["DisplayWidth"].SetValue(DISPLAY_WIDTH);
            crtEffect.Parameters["DisplayHeight"].SetValue(DISPLAY_HEIGHT);
            // Must come before ChangeScreenSettings, which disposes screen and blur when it
            // applies a change.
            SetupRenderTargets();
            // The settings may be read after the game is made, so the screen takes them here.
            ChangeScreenSettings();

            pauseSound = LoadSound(PAUSE_SOUND);



            // Skipped if loading the pause sound already turned audio off. A failure while
            // building the music objects turns it off too and can leave soundBank null, which
            // makes PlaySong return early.
            if (audioEnabled)
            {
                try
                {
                    audioEngine = new AudioEngine(Path.Combine(Path.Combine(Content.RootDirectory, "Music"), "MusicBank.xgs"));
                    waveBank = new WaveBank(audioEngine, Path.Combine(Path.Combine(Content.RootDirectory, "Music"), "MusicWaveBank.xwb"));
                    soundBank = new SoundBank(audioEngine, Path.Combine(Path.Combine(Content.RootDirectory, "Music"), "MusicSoundBank.xsb"));
                    // Volume, pause, resume and stop all act on this category rather than on
                    // single cues.
                    music = audioEngine.GetCategory("Music");
                    musicPaused = false;
                }
                catch (Exception)
                {
                    audioEnabled = false;
                }
            }

            EmigrantParty.Random(this);
            currentScene = new SplashScreen(this);
            // Applies the saved music volume now that the music category exists.
            MusicVolumeChanged();
        }

        /// <summary>
        /// Each resource is disposed once and nulled; the null checks skip anything never created,
        /// such as the audio objects when audio was off.
        /// </summary>
        protected override void UnloadContent()
        {
            if (screen != null)
            {
                screen.Dispose();
                screen = null;
            }

            if (blur != null)
            {
                blur.Dispose();
                blur = null;
            }

            if (spriteBatch != null)
            {
                spriteBatch.Dispose();
                spriteBatch = null;
            }

            if (soundBank != null)
            {
                soundBank.Dispose();
                soundBank = null;
            }
            if (waveBank != null)
            {
                waveBank.Dispose();
                waveBank = null;
            }
            if (audioEngine != null)
            {
                audioEngine.Dispose();
                audioEngine = null;
            }
            base.UnloadContent();
        }

        private void TryUpdate(GameTime gameTime)
        {
            // The audio engine is pumped once per call; a throw here disables audio like any other
            // audio failure.
            if (audioEngine != null && audioEnabled)
            {
                try
                {
                    audioEngine.Update();
                }
                catch (Exception)
                {
                    audioEnabled = false;
                }
            }

            base.Update(gameTime);
            // Example: at 30 fps each call adds about 33.3 ms and two steps run; after a
            // one-second hang only ten run and the remaining time is dropped.
            sinceLastUpdate += gameTime.ElapsedGameTime;
            if (sinceLastUpdate > slowDownTimeSpan) sinceLastUpdate = slowDownTimeSpan;
            while (sinceLastUpdate >= targetTimeSpan) {
                sinceLastUpdate -= targetTimeSpan;

                // Input is read once per step, and the previous ControlState is passed in along
                // with the device states.
                controlState = ControlState.From(Keyboard.GetState(), GamePad.GetState(playerIndex), Mouse.GetState(),this, controlState);
                vibrationState.Update(controlState);
                // The test uses CurrentScene so an ActionScene inside a ShuffleMode can be paused,
                // while the menu wraps the outer currentScene so resuming returns to the
                // ShuffleMode.
                bool checkForPause = controlState.PausePressed && CurrentScene is ActionScene;

                if (checkForPause)
                {
                    currentScene = new PauseMenuScreen(this, currentScene);
                    PauseMusic();
                    PlaySound(pauseSound);
                    // The new menu gets one step with an empty ControlState, not the one holding
                    // the pause press. The break drops the remaining steps for this call but keeps
                    // the leftover time.
                    currentScene.Update(new ControlState());
                    break;
                }
                else
                {
                    if (currentScene.SwitchTo != null)
                    {
                        // Follows a whole chain of switches within one step, clearing each link so
                        // a scene returned to later does not switch away again at once.
                        while (currentScene.SwitchTo != null)
                        {
                            Scene sc = currentScene.SwitchTo;
                            currentScene.SwitchTo = null;
                            currentScene = sc;
                        }
                        // PlaySong ignores the song already recorded as current, so only a change
                        // of song starts a cue.
                        if (currentScene.Song != null)
                        {
                            PlaySong(currentScene.Song);
                        }

                        // Music paused by the pause menu resumes once play is back in an action
                        // scene.
                        if (CurrentScene is ActionScene && musicPaused)
                        {
                            ResumeMusic();
                        }

                    }
                    currentScene.Update(controlState);
                }
                
            }
        }

        /// <summary>
        /// Any exception during a step replaces the scene with an ErrorScreen instead of ending the
        /// game.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            try
            {
                TryUpdate(gameTime);
            }
            catch(Exception ex)
            {
                currentScene = new ErrorScreen(this, ex);
            }
           
        }

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // Saved so drawing can return to the back buffer after using an off-screen target.
            RenderTargetBinding[] previousRenderTargets = GraphicsDevice.GetRenderTargets();

            // Either effect needs the frame drawn into screen first; otherwise the scene draws
            // straight to the back buffer.
            bool needScreen = saveState.MotionBlur || saveState.CRTEffect;
            int screenWidth = needScreen ? screen.Width : GraphicsDevice.PresentationParameters.BackBufferWidth;
            int screenHeight = needScreen ? screen.Height : GraphicsDevice.PresentationParameters.BackBufferHeight;

            // Picks the largest scale that fits the whole display. At 1280×720 it is 8 with no
            // offset; at 1280×1024 it is also 8, with a 1280×720 image centred 152 pixels down.
            float scale = Math.Min(screenWidth*1.0f / displayArea.Width, screenHeight*1.0f / displayArea.Height);

            Matrix mScale = Matrix.CreateScale(scale);
            float renderedWidth = displayArea.Width * scale;
            float renderedHeight = displayArea.Height * scale;
            float translateWidth = (screenWidth - renderedWidth) / 2;
            float translateHeight = (screenHeight - renderedHeight) / 2;
            Matrix mTranslate = Matrix.CreateTranslation(translateWidth, translateHeight, 0);
            // Scale is applied before the translation, so the offsets are in target pixels.
            Matrix mTransform = Matrix.Multiply(mScale, mTranslate);

            // swap buffers
            if (saveState.MotionBlur)
            {
                // The frame drawn last time moves into blur, and blurInitialized follows it so a
                // frame that failed or was never drawn is not blended in.
                RenderTarget2D tempRenderTarget = screen;
                screen = blur;
                blur = tempRenderTarget;
                blurInitialized = screenInitialized;
            }
            else
            {
                blurInitialized = false;
            }
            // The target about to be drawn into does not count as usable until the scene draw
            // below succeeds.
            screenInitialized = false;

            if (needScreen)
            {
                GraphicsDevice.SetRenderTargets(screen);
            }
            else
            {
                GraphicsDevice.SetRenderTargets(previousRenderTargets);
            }

            RasterizerState originalRasterizerState = new RasterizerState();
            originalRasterizerState.ScissorTestEnable = true;

            // Clips scene drawing to the letterboxed display rectangle so nothing spills into the
            // borders.
            GraphicsDevice.ScissorRectangle = new Rectangle((int)translateWidth, (int)translateHeight, (int)renderedWidth, (int)renderedHeight);
            GraphicsDevice.Clear(Color.Black);
            
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp,
                                DepthStencilState.Default, originalRasterizerState, null, mTransform);
            try
            {
                    currentScene.Draw(spriteBatch);
                // Only a completed draw into an off-screen target marks it usable as next frame's
                // blur source.
                screenInitialized = needScreen;
            }
            catch (Exception ex)
            {
                currentScene = new ErrorScreen(this, ex);
            }
                

            spriteBatch.End();

            // The blur layer is skipped on the first frame after motion blur is turned on and
            // after a failed draw.
            if (saveState.MotionBlur && blurInitialized)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp,
                                DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                // With XNA's premultiplied AlphaBlend, an opaque previous frame tinted 0.2 adds
                // one fifth of itself and keeps four fifths of the new frame.
                spriteBatch.Draw(blur, Vector2.Zero, new Color(BLUR_FACTOR, BLUR_FACTOR, BLUR_FACTOR, BLUR_FACTOR));
                spriteBatch.End();
            }

            if (needScreen)
            {
                GraphicsDevice.SetRenderTargets(previousRenderTargets);
                // Clears the bars around the scaled-up target.
                GraphicsDevice.Clear(Color.Black);

                if (saveState.CRTEffect)
                { 
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.AnisotropicClamp,
                                    DepthStencilState.Default, RasterizerState.CullCounterClockwise, crtEffect);
                }
                else
                {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.AnisotropicClamp,
                                    DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                }
                // renderTargetScale undoes the shrink from SetupRenderTargets, so a 2048×1152
                // target fills a 3840×2160 back buffer; at scale 1 it is drawn pixel for pixel.
                spriteBatch.Draw(screen, Vector2.Zero, null, Color.White, 0, Vector2.Zero, new Vector2(renderTargetScale,renderTargetScale), SpriteEffects.None, 0);
                spriteBatch.End();
            }

        }
		
		/// <summary>
		/// Formats a tick count at 60 ticks per second as mm:ss: 7500 ticks is 125 s, giving 2
		/// minutes and 5 seconds, shown as "02:05".
		/// </summary>
		public static String FormatTime(int ticks)
		{
			int minutes = ticks/TICKS_PER_SECOND/TICKS_PER_SECOND;
			int seconds = (ticks-minutes*TICKS_PER_SECOND*TICKS_PER_SECOND)/TICKS_PER_SECOND;
            return String.Format("{0:00}:{1:00}", minutes, seconds);
		}
    }
}
