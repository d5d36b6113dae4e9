namespace WagonAdventure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// Represents the various Action-based expeditions, transitions and surroundings.
    /// </summary>
    public abstract class ActionScene : Scene
    {
        /// <summary>
        /// The number of ticks to wait after the player has lost before the GameOver method is called.
        /// </summary>
        public const int GAME_OVER_TRANSITION_TICKS = 120;

        // References.

        // The party.
        private EmigrantParty emigrantParty;

        // The positions in the game world.
        private BoundingRectangle playArea;

        // The velocity that the environment should be moving during scrolling scenes.
        private Vector2 scrollingVelocity;

        /// <summary>
        /// How long to wait before gameover.
        /// </summary>
        private int gameOverTransitionCounter;

        // Thematic data for the scene.

        // The thematic backdrop.
        private ActionSceneObject backdrop;

        // The sprites.

        // The components.
        private List<ActionSceneComponent> components;

        // The things that aid in depth perception.
        private List<BackgroundObject> backgroundObjects;

        // The player sprite.
        private PlayerCharacter playerCharacter;

        // The bullets that the player sprite has produced that are in play.
        private List<Projectile> playerBullets;

        /// <summary>
        /// The enemies that the player must survive.
        /// </summary>
        private List<EnemyCharacter> enemyCharacters;

        /// <summary>
        /// Bullets the enimies have produced that are in play.
        /// </summary>
        private List<Projectile> enemyBullets;

        /// <summary>
        /// Sprites representing remotely ephemeral, disassociated, or magic items that
        /// the player can acquire and use to his advantage.
        /// </summary>
        private List<Powerup> powerups;

        /// <summary>
        /// Tempory list to determine which characters two enemies and the player belong after the background but before the front.
        /// </summary>
        private List<ActionSceneObject> middleLayer;

        /// <summary>
        /// Depth sorting method.
        /// </summary>
        private static Comparison<ActionSceneObject> dr;

        /// <summary>
        /// Sets up the transition to game over.
        /// </summary>
        public abstract void GameOver();

        /// <summary>
        /// Checks whether the player has won and sets up the transition if so.
        /// </summary>
        public abstract void CheckForWin();

        /// <summary>
        /// Initializes the scene.
        /// </summary>
        /// <param name="game">The saved data to consider while updating this scene.</param>
        /// <param name="emigrantParty">The party on the expedition.</param>
        public ActionScene(
            Game game,
            EmigrantParty emigrantParty)
            : base(game)
        {
            this.emigrantParty = emigrantParty;
            playArea = game.DisplayArea;
            components = new List<ActionSceneComponent>();
            backgroundObjects = new List<BackgroundObject>();
            playerBullets = new List<Projectile>();
            enemyCharacters = new List<EnemyCharacter>();
            enemyBullets = new List<Projectile>();
            powerups = new List<Powerup>();
            middleLayer = new List<ActionSceneObject>();
            gameOverTransitionCounter = GAME_OVER_TRANSITION_TICKS;
        }

        /// <summary>
        /// The party on the expedition.
        /// </summary>
        public EmigrantParty EmigrantParty
        {
            get { return emigrantParty; }
        }

        /// <summary>
        /// Gets the playable space.
        /// </summary>
        public BoundingRectangle PlayArea
        {
            get { return playArea; }
            set { playArea = value; }
        }

        /// <summary>
        /// Gets or sets the velocity that the environment should be moving during scrolling scenes.
        /// </summary>
        public Vector2 ScrollingVelocity
        {
            get { return scrollingVelocity; }
            set { scrollingVelocity = value; }
        }

        /// <summary>
        /// Gets the thematic backdrop.
        /// </summary>
        public ActionSceneObject Backdrop
        {
            get { return backdrop; }
            set { backdrop = value; }
        }

        /// <summary>
        /// Gets the components.
        /// </summary>
        public List<ActionSceneComponent> Components
        {
            get { return components; }
        }

        /// <summary>
        /// Gets the things that aid in depth perception.
        /// </summary>
        public List<BackgroundObject> BackgroundObjects
        {
            get { return backgroundObjects; }
        }

        /// <summary>
        /// Gets or sets the player sprite.
        /// </summary>
        public PlayerCharacter PlayerCharacter
        {
            get { return playerCharacter; }
            set { playerCharacter = value; }
        }

        /// <summary>
        /// Gets the bullets that the player sprite has produced that are in play.
        /// </summary>
        public List<Projectile> PlayerBullets
        {
            get { return playerBullets; }
        }

        /// <summary>
        /// Gets the enemies that the player must survive.
        /// </summary>
        public List<EnemyCharacter> EnemyCharacters
        {
            get { return enemyCharacters; }
        }

        /// <summary>
        /// Gets the bullets the enimies have produced that are in play.
        /// </summary>
        public List<Projectile> EnemyBullets
        {
            get { return enemyBullets; }
        }

        /// <summary>
        /// Gets the sprites representing remotely ephemeral, disassociated, or magic items that
        /// the player can acquire and use to his advantage.
        /// </summary>
        public List<Powerup> Powerups
        {
            get { return powerups; }
        }

        /// <summary>
        /// Removes objects from the given list of objects that are no longer in play or are outside bounds.
        /// <param name="objects">The list of objects to update.</param>
        /// <param name="bounds">The bounds beyond which objects are removed.</param>
        /// </summary>
        public static void RemoveObjects<T>(List<T> objects, BoundingRectangle bounds) where T : ActionSceneObject
        {
            // This is an in-place stable compaction. Survivors are shifted down to index kept, and
            // the tail is trimmed once, so removal is O(n) and draw order is preserved.
            int kept = 0;
            for (int i = 0; i < objects.Count; i++)
            {
                // Copying before the test is harmless, because kept never exceeds i and the slot
                // at kept is either kept or overwritten later.
                objects[kept] = objects[i];
                // An object survives only if it is not flagged for removal and still overlaps the
                // bounds. An object entirely off screen is dropped even when it is not flagged.
                if (!objects[i].Remove && objects[i].Bounds.Intersects(bounds))
                {
                    kept++;
                }
            }
            if (kept != objects.Count)
            {
                objects.RemoveRange(kept, objects.Count - kept);
            }
        }

        /// <summary>
        /// Updates the objects in the scene.
        /// </summary>
        /// <param name="state">The control state to process.</param>
        public void UpdateObjects(ControlState state)
        {
            // An index loop is used instead of foreach because an Update call may add objects to
            // these lists, and foreach would throw on that.
            for (int i = 0; i < components.Count; i++)
            {
                ActionSceneObject component = components[i];

                component.Update(state);
            }

            EmigrantParty.Update(state);

            // All pruning is against DisplayArea, not PlayArea, so objects placed outside the
            // display are dropped on the first tick unless they overlap its edge.
            RemoveObjects<ActionSceneComponent>(components, Game.DisplayArea);

            // The backdrop is never taken out of the scene. A removed backdrop simply stops
            // updating and drawing.
            if (!backdrop.Remove)
            {
                backdrop.Update(state);
            }

            for (int i = 0; i < backgroundObjects.Count; i++)
            {
                ActionSceneObject o = backgroundObjects[i];
                o.Update(state);
            }
        
            RemoveObjects<BackgroundObject>(backgroundObjects, Game.DisplayArea);

            // A removed player keeps drifting with the scroll, so the corpse moves with the
            // scenery during the game-over delay.
            if (!playerCharacter.Remove)
            {
                playerCharacter.Update(state);
            }
            else
            {
                playerCharacter.MoveBy(ScrollingVelocity);
            }
        
            for (int i = 0; i < playerBullets.Count; i++)
            {
                ActionSceneObject o = playerBullets[i];
                o.Update(state);
            }
        
            RemoveObjects<Projectile>(playerBullets, Game.DisplayArea);
        
            for (int i = 0; i < powerups.Count; i++)
            {
                ActionSceneObject o = powerups[i];
                o.Update(state);
            }
        
            RemoveObjects<Powerup>(powerups, Game.DisplayArea);
        
            for (int i = 0; i < enemyCharacters.Count; i++)
            {
                ActionSceneObject o = enemyCharacters[i];
                o.Update(state);
            }
        
            RemoveObjects<EnemyCharacter>(enemyCharacters, Game.DisplayArea);
        
            for (int i = 0; i < enemyBullets.Count; i++)
            {
                ActionSceneObject o = enemyBullets[i];
                o.Update(state);
            }
        
            RemoveObjects<Projectile>(enemyBullets, Game.DisplayArea);
        }

        /// <summary>
        /// Provides a reaction for when a player's projectile hits an enemy.
        /// </summary>
        /// <param name="p">The projectile.</param>
        /// <param name="c">The character.</param>
        public void HandlePlayerBulletEnemyCollision(Projectile p, EnemyCharacter c)
        {
            c.CollideWithProjectile(p);
            p.CollideWithCharacter(c);
        }

        /// <summary>
        /// Provides a reaction for when an enimy's projectile hits the player.
        /// </summary>
        /// <param name="p">The projectile.</param>
        /// <param name="c">The character.</param>
        public void HandleEnemyBulletPlayerCollision(Projectile p, PlayerCharacter c)
        {
            c.CollideWithProjectile(p);
            p.CollideWithCharacter(c);
        }

        /// <summary>
        /// Provides a reaction for when an enemy character hits the player.
        /// </summary>
        /// <param name="c">The character.</param>
        public void HandleEnemyPlayerCollision(EnemyCharacter c, PlayerCharacter pc)
        {
            pc.CollideWithCharacter(c);
            c.CollideWithCharacter(pc);
        }

        /// <summary>
        /// Provides a reaction for when an power up collides with the player.
        /// </summary>
        /// <param name="p">The power up.</param>
        public void HandlePlayerPowerupCollision(PlayerCharacter pc, Powerup p)
        {
            pc.CollideWithPowerup(p);
            p.CollideWithPlayer(pc);
        }

        /// <summary>
        /// Handles collisions between the player's bullets and all enemies.
        /// </summary>
        public void HandlePlayerBulletEnemyCollisions()
        {
            for (int i = 0; i < playerBullets.Count; i++)
            {
                Projectile p = playerBullets[i];

                if (!p.Remove)
                {
                    for (int j = 0; j < enemyCharacters.Count; j++)
                    {
                        EnemyCharacter c = enemyCharacters[j];

                        if (!c.Remove)
                        {
                            if (c.Bounds.Intersects(p.Bounds))
                            {
                                HandlePlayerBulletEnemyCollision(p, c);

                                // Once a bullet is spent it stops testing further enemies, so one
                                // bullet cannot damage two enemies in the same tick.
                                if (p.Remove)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Pruning right after the collision pass keeps spent bullets and dead enemies out of
            // the later passes in this tick.
            RemoveObjects<Projectile>(playerBullets, Game.DisplayArea);
            RemoveObjects<EnemyCharacter>(enemyCharacters, Game.DisplayArea);
        }

        /// <summary>
        /// Handles collisions between enemy bullets and the player.
        /// </summary>
        public void HandleEnemyBulletPlayerCollisions()
        {
            for (int i = 0; i < enemyBullets.Count; i++)
            {
                Projectile p = enemyBullets[i];

                // The player flags are re-read for every bullet, because a hit can make the player
                // removed or invincible partway through the loop.
                if (!playerCharacter.Invincible && !playerCharacter.Remove && !p.Remove)
                {
                    if (playerCharacter.Bounds.Intersects(p.Bounds))
                    {
                        // The rectangle test is a cheap pre-check. CollidesWith gives the final
                        // answer for the player.
                        if (playerCharacter.CollidesWith(p))
                        {
                            HandleEnemyBulletPlayerCollision(p, playerCharacter);
                        }
                    }
                }
            }

            RemoveObjects<Projectile>(enemyBullets, Game.DisplayArea);
        }

        /// <summary>
        /// Handles collisions between enemy characters and the player.
        /// </summary>
        public void HandleEnemyPlayerCollisions()
        {
            for (int i = 0; i < enemyCharacters.Count; i++)
            {
                EnemyCharacter c = enemyCharacters[i];

                if (!playerCharacter.Invincible && !playerCharacter.Remove && !c.Remove)
                {
                    if (playerCharacter.Bounds.Intersects(c.Bounds))
                    {
                        if (playerCharacter.CollidesWith(c))
                        {
                            HandleEnemyPlayerCollision(c, playerCharacter);
                        }
                    }
                }
            }

            RemoveObjects<EnemyCharacter>(enemyCharacters, Game.DisplayArea);
        }
    
        /// <summary>
        /// Handles collisions between power ups and the player.
        /// </summary>
        public void HandlePlayerPowerupCollisions()
        {
            for (int i = 0; i < powerups.Count; i++)
            {
                Powerup p = powerups[i];

                if (!playerCharacter.Remove && !p.Remove)
                {
                    if (playerCharacter.Bounds.Intersects(p.Bounds))
                    {
                        HandlePlayerPowerupCollision(playerCharacter, p);
                    }
                }
            }

            RemoveObjects<Powerup>(powerups, Game.DisplayArea);
        }

        /// <summary>
        /// Handles collisions between the player and projectiles, characters, and power ups.
        /// </summary>
        public void HandleCollisions()
        {
            // Player bullets are resolved first, so an enemy killed this tick cannot then touch
            // the player.
            HandlePlayerBulletEnemyCollisions();
            HandleEnemyBulletPlayerCollisions();
            HandleEnemyPlayerCollisions();
            HandlePlayerPowerupCollisions();
        }

        /// <summary>
        /// Checks whether the player is out of lives and switches to gameover screen if he is.
        /// </summary>
        public void CheckForGameOver()
        {
            // The counter never resets, so a player who is removed and then restored resumes the
            // countdown instead of restarting it.
            if (PlayerCharacter.Remove)
            {
                // The counter is clamped at zero, so GameOver runs again on every tick after the
                // delay until the scene switches. GameOver has to tolerate repeated calls.
                gameOverTransitionCounter =
                    Math.Max(gameOverTransitionCounter - 1, 0);

                if (gameOverTransitionCounter == 0)
                {
                    GameOver();
                }
            }
        }

        /// <summary>
        /// Checks for deaths in the party, generates a graveside scene for the first person to die,
        /// and removes the first person who died.
        /// </summary>
        public void CheckForPartyMemberDeaths()
        {
            // Each death message wraps whatever SwitchTo already holds. If several members die in
            // one tick, their screens are shown in reverse list order and then the pending scene.
            foreach (PartyMember p in EmigrantParty.PartyMembers)
            {
                // A dead member without a message is removed silently.
                if (p.Dead && p.DeathMessage != null)
                {
                    SwitchTo = new MessageScreen(
                        Game,
                        p.DeathMessage, 
                        SwitchTo != null ? SwitchTo : this);
                }
            }

            // The same in-place compaction as RemoveObjects, applied to the party list.
            int alive = 0;
            for (int i = 0; i < EmigrantParty.PartyMembers.Count; i++)
            {
                EmigrantParty.PartyMembers[alive] = EmigrantParty.PartyMembers[i];
                if (!EmigrantParty.PartyMembers[i].Dead)
                {
                    alive++;
                }
            }
            if (alive != EmigrantParty.PartyMembers.Count)
            {
                EmigrantParty.PartyMembers.RemoveRange(
                    alive, EmigrantParty.PartyMembers.Count - alive);
            }
        }

        /// <summary>
        /// Updates the objects in this scene, checks for game over, checks for victory,
        /// and deletes removed objects.
        /// </summary>
        /// <param name="state">The control state to process.</param>
        public override void Update(ControlState state)
        {
            base.Update(state);

            UpdateObjects(state);
            HandleCollisions();
            CheckForGameOver();
            // A win is not checked while the player is dead, so losing and winning cannot both be
            // set up in the same tick.
            if (!playerCharacter.Remove)
            {
                CheckForWin();
            }
            // This runs last, so a death screen wraps any game-over or win transition already
            // queued this tick.
            CheckForPartyMemberDeaths();
        }

        /// <summary>
        /// Draws the heads and hearts and such.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch instance to draw with.</param>
        public void DrawHUD(SpriteBatch spriteBatch)
        {
            BoundingRectangle safe = this.Game.TitleSafeArea;
            // This centers a HUD strip 126 pixels wide at the top of the title-safe area. For
            // example, a safe area 1152 pixels wide starting at X 64 puts the strip at X 577.
            Vector2 position = new Vector2(
                safe.X + (this.Game.TitleSafeArea.Width - EmigrantParty.DISPLAY_WIDTH) / 2.0f, this.Game.TitleSafeArea.Y);
            // The party is moved every frame because it is drawn as the HUD, not at a world
            // position.
            this.EmigrantParty.MoveTo(position);
            this.EmigrantParty.Draw(spriteBatch);
        }

        public void DrawObjects(SpriteBatch spriteBatch)
        {
            // Back Layer.

            if (!backdrop.Remove)
            {
                backdrop.Draw(spriteBatch);
            }

            // Middle Layer.

            middleLayer.Clear();
            
            foreach (BackgroundObject go in backgroundObjects)
            {
                if (go.Layer == BackgroundObjectLayer.BACK)
                {
                    go.Draw(spriteBatch);
                }
                else if (go.Layer == BackgroundObjectLayer.MIDDLE)
                {
                    middleLayer.Add(go);
                }
            }
            
            if (!playerCharacter.Remove)
            {
                middleLayer.Add(playerCharacter);
            }

            foreach (Powerup p in powerups)
            {
                middleLayer.Add(p);
            }

            foreach (EnemyCharacter c in enemyCharacters)
            {
                middleLayer.Add(c);
            }
            
            // Objects sort by their bottom edge, so anything lower on screen draws over anything
            // higher up, which gives a fake depth. List.Sort is not stable, so equal bottoms may
            // swap order.
            middleLayer.Sort(new Comparison<ActionSceneObject>(delegate(ActionSceneObject a, ActionSceneObject b)
            {
                return a.Bounds.Max.Y.CompareTo(b.Bounds.Max.Y);
            }));

            foreach (ActionSceneObject o in middleLayer)
            {
                o.Draw(spriteBatch);
            }

            // Bullets are drawn above every middle-layer sprite whatever their depth, and only
            // FRONT scenery covers them.
            foreach (Projectile p in playerBullets)
            {
                p.Draw(spriteBatch);
            }
            
            foreach (Projectile p in enemyBullets)
            {
                p.Draw(spriteBatch);
            }

            foreach (BackgroundObject o in backgroundObjects)
            {
                if (o.Layer == BackgroundObjectLayer.FRONT)
                {
                    o.Draw(spriteBatch);
                }
            }
        }

        /// <summary>
        /// Calls all draw methods on all objects in the game including the HUD.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch instance to draw with.</param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            DrawObjects(spriteBatch);
            DrawHUD(spriteBatch);
        }

        /// <summary>
        /// Places the object off of the right side of safe area visible to the player.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceRightOfSafePlayArea(ActionSceneObject o)
        {
            // The spawn band is the overlap of the play area and the title-safe area.
            float maxDisplayY =
                System.Math.Min(PlayArea.Max.Y, this.Game.TitleSafeArea.Max.Y);
            float minDisplayY =
                System.Math.Max(PlayArea.Min.Y, this.Game.TitleSafeArea.Min.Y);

            // X sits at the right edge, so the object starts just off screen. Y is random within
            // the band minus the object's height, so the object fits vertically. If the object is
            // taller than the band, the range goes negative.
            Vector2 position = new Vector2(
                PlayArea.Max.X,
                (float)this.Game.Random.NextDouble() *
                (maxDisplayY - minDisplayY - o.Bounds.Height) + 
                minDisplayY);
            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object off of the left side of the safe area visible to the player.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceLeftOfSafePlayArea(ActionSceneObject o)
        {
            float maxDisplayY =
                System.Math.Min(PlayArea.Max.Y, this.Game.TitleSafeArea.Max.Y);
            float minDisplayY =
                System.Math.Max(PlayArea.Min.Y, this.Game.TitleSafeArea.Min.Y);

            Vector2 position = new Vector2(
                PlayArea.Min.X - o.Bounds.Width,
                (float)this.Game.Random.NextDouble() * 
                (maxDisplayY - minDisplayY - o.Bounds.Height) +
                minDisplayY);
            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object off of the right side of game world.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceRightOfPlayArea(ActionSceneObject o)
        {
            Vector2 position = new Vector2(
                PlayArea.Max.X,
                (float)this.Game.Random.NextDouble() *
                (PlayArea.Height - o.Bounds.Height) +
                PlayArea.Min.Y);
            o.MoveTo(position);
        }
    
        /// <summary>
        /// Places the object off of the right side of the safe area in play.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceRightOfDisplayArea(ActionSceneObject o)
        {
            Vector2 position = new Vector2(
                this.Game.DisplayArea.Max.X,
                (float)this.Game.Random.NextDouble() *
                (this.Game.DisplayArea.Height - o.Bounds.Height) +
                this.Game.DisplayArea.Min.Y);
            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object off of the left side of the game world.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceLeftOfPlayArea(ActionSceneObject o)
        {
            // X uses 0 rather than PlayArea.Min.X, so this assumes the play area starts at X 0.
            Vector2 position = new Vector2(
                -o.Bounds.Width,
                (float)this.Game.Random.NextDouble() *
                (PlayArea.Height - o.Bounds.Height) +
                PlayArea.Min.Y);
            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object off of the left side of the safe area in play.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceLeftOfDisplayArea(ActionSceneObject o)
        {
            Vector2 position = new Vector2(
                -o.Bounds.Width,
                (float)this.Game.Random.NextDouble() *
                (this.Game.DisplayArea.Height - o.Bounds.Height) +
                this.Game.DisplayArea.Min.Y);
            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object below or to its side of the game world.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceBelowOrSideOfPlayArea(ActionSceneObject o)
        {
            Vector2 position = Vector2.Zero;

            // An edge is picked with odds weighted by length. The bottom edge is width W and the
            // two sides give 2H, so with W 800 and H 600 the bottom is chosen 800/2000 of the
            // time. The top is never used.
            if (this.Game.Random.NextDouble() <
                PlayArea.Width / (2 * PlayArea.Height + PlayArea.Width))
            {
                position.Y = PlayArea.Max.Y;
                position.X = (float)this.Game.Random.NextDouble() *
                    (PlayArea.Width - o.Bounds.Width) + PlayArea.Min.X;
            }
            else
            {
                position.X = this.Game.Random.Next(2) == 1 ?
                    PlayArea.Min.X - o.Bounds.Width : PlayArea.Max.X;
                position.Y = (float)this.Game.Random.NextDouble() *
                    (PlayArea.Height - o.Bounds.Height) + PlayArea.Min.Y;
            }
    
            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object off in the safe portion of the game world.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceInSafePlayArea(ActionSceneObject o)
        {
            float maxDisplayX =
                System.Math.Min(PlayArea.Max.X, this.Game.TitleSafeArea.Max.X);
            float minDisplayX =
                System.Math.Max(PlayArea.Min.X, this.Game.TitleSafeArea.Min.X);
            float maxDisplayY =
                System.Math.Min(PlayArea.Max.Y, this.Game.TitleSafeArea.Max.Y);
            float minDisplayY =
                System.Math.Max(PlayArea.Min.Y, this.Game.TitleSafeArea.Min.Y);

            Vector2 position = new Vector2(
                (float)this.Game.Random.NextDouble() *
                (maxDisplayX - minDisplayX - o.Bounds.Width) +
                minDisplayX,
                (float)this.Game.Random.NextDouble() *
                (maxDisplayY - minDisplayY - o.Bounds.Height) +
                minDisplayY);
            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object within the game world.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceInPlayArea(ActionSceneObject o)
        {
            float maxDisplayX = PlayArea.Max.X;
            float minDisplayX = PlayArea.Min.X;
            float maxDisplayY = PlayArea.Max.Y;
            float minDisplayY = PlayArea.Min.Y;
            Vector2 position = new Vector2(
                (float)this.Game.Random.NextDouble() *
                (maxDisplayX - minDisplayX - o.Bounds.Width) +
                minDisplayX,
                (float)this.Game.Random.NextDouble() *
                (maxDisplayY - minDisplayY - o.Bounds.Height) +
                minDisplayY);
            o.MoveTo(position);
        }
    
        /// <summary>
        /// Places the object outside the range of entire game world.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceOutsideDisplayArea(ActionSceneObject o)
        {
            Vector2 position = Vector2.Zero;

            // The odds are W/(W+H) for the top and bottom pair, and that matches perimeter
            // weighting. Each pair then picks a side with a coin flip.
            if (this.Game.Random.NextDouble() <
                this.Game.DisplayArea.Width / (this.Game.DisplayArea.Height + this.Game.DisplayArea.Width))
            {
                position.Y = this.Game.Random.Next(2) == 1 ?
                    this.Game.DisplayArea.Min.Y - o.Bounds.Height : this.Game.DisplayArea.Max.Y;
                position.X = (float)this.Game.Random.NextDouble() *
                    (this.Game.DisplayArea.Width - o.Bounds.Width) + this.Game.DisplayArea.Min.X;
            }
            else
            {
                position.X = this.Game.Random.Next(2) == 1 ?
                    this.Game.DisplayArea.Min.X - o.Bounds.Width : this.Game.DisplayArea.Max.X;
                position.Y = (float)this.Game.Random.NextDouble() *
                    (this.Game.DisplayArea.Height - o.Bounds.Height) + this.Game.DisplayArea.Min.Y;
            }

            o.MoveTo(position);
        }

        /// <summary>
        /// Places the object outside the range of the game world.
        /// </summary>
        /// <param name="o">The object to place.</param>
        public void PlaceOutsidePlayArea(ActionSceneObject o)
        {
            Vector2 position = Vector2.Zero;

            if (this.Game.Random.NextDouble() <
                PlayArea.Width / (PlayArea.Height + PlayArea.Width))
            {
                position.Y = this.Game.Random.Next(2) == 1 ?
                    PlayArea.Min.Y - o.Bounds.Height : PlayArea.Max.Y;
                position.X = (float)this.Game.Random.NextDouble() *
                    (PlayArea.Width - o.Bounds.Width) + PlayArea.Min.X;
            }
            else
            {
                position.X = this.Game.Random.Next(2) == 1 ? 
                    PlayArea.Min.X - o.Bounds.Width : PlayArea.Max.X;
                position.Y = (float)this.Game.Random.NextDouble() *
                    (PlayArea.Height - o.Bounds.Height) + PlayArea.Min.Y;
            }

            o.MoveTo(position);
        }
    }
}
