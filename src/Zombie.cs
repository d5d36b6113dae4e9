/*
 * Defines a zombie enemy that walks straight toward the player at a fixed speed and leaves
 * different remains depending on how it died. Update recomputes the direction before calling the
 * base update. Die dispatches on the damage type to blood, burnt bits, dust or chunks, and adds a
 * corpse for fire and for the default case. GenerateDeathMessage picks one of its lines at random.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// A zombie
    /// </summary>
    public class Zombie : EnemyCharacter
    {
        public const string SPRITE = "Graphics/zombie";

        public static readonly string[] DEATH_MESSAGES = {
            "* was killed by a zombie.",
            "A zombie ate *'s brains.",
            "A zombie ate * alive, tearing into his abdomen and devouring his intestines.",
            "A zombie ate *.",
            "A zombie ripped open *'s chest and ate his still beating heart.",
            "A zombie ate * for dinner.",
            "* was eaten by a zombie.",
            "* screamed and screamed as the zombie ate him " +
                "until his screams were silenced by blood filling his lungs.",
            "A zombie tore * into pieces and ate him.",
            "A zombie bit into *'s neck killing him."
                                    };

        public const float DISTANCE_THRESHOLD = 3f;
        public const float SPEED = 0.2f;

        public const int BLOOD_AMOUNT = 20;

        public const int EXPLOSION_CHUNKS = 4;

        public Zombie(ActionScene scene, Vector2 position)
            :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            ScrollWithScene = false;
        }

        public override void Die(DamageType state)
        {
            // The base death handling runs first, and the branches below only add remains and
            // particles.
            base.Die(state);

            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
                // The corpse faces by the last horizontal velocity, with zero counting the same as
                // moving left. The final argument is true here and false in the default branch
                // below.
                ZombieCorpse corpse = new ZombieCorpse(Scene, Vector2.Zero, Velocity.X <= 0f, true);
                corpse.MoveCenterTo(Bounds.Center);

                Scene.BackgroundObjects.Add(corpse);
            }
            else if (state == DamageType.LASER)
            {
                // A laser death leaves only dust, with no blood and no corpse.
                SprayDust(BLOOD_AMOUNT);
            }
            else if (state == DamageType.EXPLOSION)
            {
                SprayBlood(BLOOD_AMOUNT);
                // An explosion sprays blood and splits the zombie into EXPLOSION_CHUNKS pieces
                // instead of leaving a whole corpse.
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else
            {
                // Any other damage type ends here, with blood and a corpse centred on the zombie.
                SprayBlood(BLOOD_AMOUNT);
                ZombieCorpse corpse = new ZombieCorpse(Scene, Vector2.Zero, Velocity.X <= 0f, false);
                corpse.MoveCenterTo(Bounds.Center);

                Scene.BackgroundObjects.Add(corpse);
            }
        }

        public override void Update(ControlState controlState)
        {
            //Move towards player
            BoundingRectangle playerCharacterRectangle = Scene.PlayerCharacter.Bounds;
            Vector2 toPlayer = playerCharacterRectangle.Center;
            toPlayer -= Bounds.Center;

            float toPlayerLength = toPlayer.Length();

            // Within DISTANCE_THRESHOLD of the player's centre, Velocity is left unchanged, so the
            // zombie keeps its last velocity. The check also keeps the division below away from a
            // near-zero length.
            if (toPlayerLength > DISTANCE_THRESHOLD)
            {
                // Normalises the offset and scales it to SPEED: an offset of (30, 40) has length
                // 50 and gives a velocity of (0.12, 0.16).
                Velocity = toPlayer * SPEED / toPlayerLength;
            }

            // Mirrors the sprite whenever the zombie is moving right.
            FlipHorizontally = Velocity.X > 0f;

            // Called after Velocity is set, so the base update sees this call's direction.
            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) keeps the index inside the ten-entry array.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
