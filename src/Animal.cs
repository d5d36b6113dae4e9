using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /// <summary>
    /// This represents the enemy animals which includes bigfoot.
    /// </summary>
    public abstract class Animal : EnemyCharacter
    {
        /// <summary>
        /// Passed to ExplodeIntoChunks when the kill is an explosion.
        /// </summary>
        public const int EXPLOSION_CHUNKS = 4; //number of pixels each side of a chunk contains
        public const int BLOOD_AMOUNT = 40;
        /// <summary>
        /// The amount of health that a player restores by killing this enemy.
        /// </summary>
        private int foodAmount;

        public Animal(ActionScene scene, Texture2D sprite, Vector2 position, int foodAmount) : base(scene, sprite, position)
        {
            // Animals move with the scrolling scene.
            ScrollWithScene = true;
            this.foodAmount = foodAmount;
        }
        public int FoodAmount
        {
            get { return foodAmount; }
        }
        //flips the sprite horizontally if the velocity is a positive value
       //positive velocity means flip right, else sprite will face the left
        public override void Update(ControlState state)
        {
            // Sprite art faces left, so a rightward velocity flips it.
            FlipHorizontally = Velocity.X > 0;
            
            base.Update(state);
        }

        /// <summary>
        /// Indicates the effects in the scene when an animal dies using certain weapons.
        /// </summary>
        /// <param name="state">indicates which weapon was used and treatment of it is done here</param>
        public override void Die(DamageType state)
        {
            // Calls the base first so the enemy is already marked for removal and the death sound
            // has played before the effects are added.
            base.Die(state); //calls the EnemyCharacterClass's Die method.
            // Fire leaves a burnt corpse and laser leaves no corpse; explosion gives chunks and
            // any other type a normal corpse. Either corpse carries foodAmount.
            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
                // A velocity of zero or less counts as facing left for the corpse.
                Scene.Powerups.Add(new AnimalCorpse(Scene, Sprite, Bounds.Min, Velocity.X <= 0, foodAmount, true));
            }
            else if (state == DamageType.LASER)
            {
                SprayDust(BLOOD_AMOUNT);
                
            }
            else if (state == DamageType.EXPLOSION)
            {
                SprayBlood(BLOOD_AMOUNT);
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else
            {
                SprayBlood(BLOOD_AMOUNT);
                Scene.Powerups.Add(new AnimalCorpse(Scene, Sprite, Bounds.Min, Velocity.X <= 0, foodAmount, false));
            }

        }
    }
        /// <summary>
        /// This class represents the badass Bigfoot.
        /// </summary>
        public class Bigfoot : Animal{
        public const string SPRITE = "Graphics/bigfoot";
        public const string ROAR_SPRITE = "Graphics/bigfootroar";
        public const string ROAR_SOUND = "Sounds/roar";
        public const int HEALTH = 30;
        public const float SPEED = 0.5f;
        public const int MIN_MOVE_LENGTH = 100;
        public const int MAX_MOVE_LENGTH = 120;
        public const int MIN_STOP_LENGTH = 40;
        public const int MAX_STOP_LENGTH = 60;
        public const int FOOD_AMOUNT = 10;
        public const float DISTANCE_THRESHOLD = 5;
        public const int ROAR_LENGTH = 30;
        public const int BULLET_PERIOD = 10;
        public const int BULLETS = 8;

        /// <summary>
        /// Starts stopped, with a stop timer of 41 to 60 frames, so the first roar and bullets come
        /// before it ever walks.
        /// </summary>
        public Bigfoot(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
        {
            // Keeps the normal sprite so it can be swapped back after the roar sprite.
            sprite = Sprite;
            roarSprite = Game.Content.Load<Texture2D>(ROAR_SPRITE);
            roarSound = Game.LoadSound(ROAR_SOUND); //retrieves the audio for the sound being made when bigfoot is near
            ScrollWithScene = true;
            stopped = true;
            Health = HEALTH;
            // Next(20) gives 0 to 19, so the timer is 41 to 60 frames.
            counter = Game.Random.Next(MIN_STOP_LENGTH/2) + MIN_STOP_LENGTH + 1;
            
        }

        /// <summary>
        /// Indicates what is to be done when bigfoot collides with the player character.
        /// </summary>
        /// <param name="c">The character bigfoot collides with</param>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
            //do nothing
        }

        public override void Update(ControlState controlState)
        {
            // Each time the timer runs out it switches between stopped and moving; a stop lasts 41
            // to 60 frames and a move 101 to 120.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0){
                stopped = !stopped;
                counter = stopped ? Game.Random.Next(MIN_STOP_LENGTH/2)+MIN_STOP_LENGTH+1 : Game.Random.Next(MAX_MOVE_LENGTH - MIN_MOVE_LENGTH) + MIN_MOVE_LENGTH+1;
            }

            // Heading is set once, on the first moving frame, toward the player's centre at SPEED;
            // it then holds until the next stop sets velocity to zero.
            if (!stopped && Velocity.Length() == 0)
            {
                Sprite = sprite;
                Vector2 relativeDisplacement = Scene.PlayerCharacter.Bounds.Center;
                relativeDisplacement = relativeDisplacement - Bounds.Center;
                // Guards against dividing by zero when the centres overlap.
                if (relativeDisplacement.Length() > 0)
                {
                    Velocity = relativeDisplacement * SPEED / relativeDisplacement.Length();
                }
            }

            if (stopped)
            {
                Velocity = new Vector2(0, 0);
                // The roar sprite shows during the last 29 frames of a stop.
                Sprite = counter < ROAR_LENGTH ? roarSprite : sprite;
                // Volleys fire at counter 30, 20, 10 and 0; the 0 volley comes on the frame the
                // stop ends and the move begins.
                if (counter <= ROAR_LENGTH && (counter % BULLET_PERIOD == 0))
                {
                    // At half health or less (15 of 30) each volley has 16 bullets instead of 8.
                    int numBullets = Health <= HEALTH / 2 ? 2 * BULLETS : BULLETS;
                    for (int i = 0; i < numBullets; i++)
                    {
                        double theta = i * Math.PI * 2 / numBullets;
                        // Each volley is turned by part of one bullet gap. For example with 8
                        // bullets, counter 20 turns it by 45° * 10/30 = 15°, so the volleys
                        // spiral.
                        theta = theta + (2 * Math.PI / numBullets) * (ROAR_LENGTH - counter) / ROAR_LENGTH;
                        Vector2 velocity = new Vector2((float)Math.Cos(theta), (float)Math.Sin(theta));
                        IceShard bullet = new IceShard(Scene, Bounds.Center, velocity);
                        Scene.EnemyBullets.Add(bullet);

                    }

                }
                // The roar sound plays one frame before the roar sprite shows.
                if (counter == (ROAR_LENGTH))
                {
                    Game.PlaySound(roarSound);
                }
            }

            base.Update(controlState);
            BounceX();
            BounceY();
        }

       


        private Texture2D sprite;
        private Texture2D roarSprite;
        private SoundEffect roarSound;
        private bool stopped;
        private int counter;
        public static readonly string[] DEATH_MESSAGES = {
                              "* never thought he'd see a creature like bigfoot." +
                              "  He didn't see bigfoot long before he died.",
                              "*, a long time aficionado of mythical creatues, was overjoyed to find bigfoot." +
                              "  Then he died.",
                              "* was killed by bigfoot.",
                              "Bigfoot killed *.",
                              "Bigfoot punched * in the face, killing him.",
                              "Bigfoot crushed *'s skull with its bare hands.",
                              "Bigfoot punched * in the chest, crushing his heart.",
                              "Bigfoot smashed * with its fists.",
                              "Bigfoot murdered *.",
                              "Bigfoot pulverized *."
                              };    


    /// <summary>
    /// Generates a random death message for bigfoot.
    /// </summary>
    /// <returns>A character's string for what happens when it dies.</returns>
        public override string GenerateDeathMessage()
        {
            // Each '*' in the message is a placeholder that other code fills in.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
