/*
 * A giant squid body that keeps its screen position and is shielded by tentacles. SpawnTentacles
 * adds five GiantSquidTentacle enemies to the scene's enemy list. While any tentacle remains in
 * that list, projectile hits on the body are ignored, and touching the body does nothing to the
 * player. Once no tentacle is left, projectile hits pass to the base handling.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /// <summary>
    /// The giant squid.
    /// </summary>
    public class GiantSquid : Animal
    {
        public const string SPRITE = "Graphics/squidbody";

        public readonly static string[] DEATH_MESSAGES =  {
            "* was killed by a giant squid.",
            "A giant squid wrapped * in its tentacles and killed him.",
            "A giant squid tore * apart with its tentacles.",
            "The giant squid grabbed * with its tentacles and ate him.",
            "The giant squid sliced * open with its razor sharp beak.",
            "* was eaten by a giant squid.",
            "The hard, sharp beak of a squid is one of the only parts not " +
                "considered edible.  That's the part that kiled *.",
            "The suction cups on the giant squid's tentacles held * in " +
                "place as he was eaten alive.",
            "A giant squid ripped * into pieces with its massive tentacles.",
            "A giant squid tore * in half with its super strong tentacles."
        };


        public const int HEALTH = 5;

        public const int FOOD_AMOUNT = 5;

        public GiantSquid(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position,
                   FOOD_AMOUNT) {
            // The body does not move with scene scrolling, so tentacle offsets taken from
            // Bounds.Min at spawn time line up with where the body stays.
            ScrollWithScene = false;
            Health = HEALTH;
        }

        /// <summary>
        /// An empty override suppresses the base contact behaviour for the body; contact is left to
        /// the tentacles.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c) {
            // Has tentacles.
        }

        /// <summary>
        /// Nothing in this class calls this, so the squid has no tentacles until another caller
        /// runs it, and each call adds another five. Every tentacle sits at a fixed offset to the
        /// left of the body's top-left corner, with indices 0 to 4.
        /// </summary>
        public void SpawnTentacles() {
            Scene.EnemyCharacters.Add(
                new GiantSquidTentacle(Scene,
                                       Bounds.Min + new Vector2(-15f, -13f),
                                       0));
            Scene.EnemyCharacters.Add(
                new GiantSquidTentacle(Scene,
                                       Bounds.Min + new Vector2(-19f, -3f),
                                       1));
            Scene.EnemyCharacters.Add(
                new GiantSquidTentacle(Scene,
                                       Bounds.Min + new Vector2(-19f, 6f),
                                       2));
            Scene.EnemyCharacters.Add(
                new GiantSquidTentacle(Scene,
                                       Bounds.Min + new Vector2(-19f, 8f),
                                       3));
            Scene.EnemyCharacters.Add(
                new GiantSquidTentacle(Scene,
                                       Bounds.Min + new Vector2(-15f, 8f),
                                       4));
        }

        public override void CollideWithProjectile(Projectile p) {
            // This counts tentacles across the whole enemy list on every hit, so a tentacle from
            // any squid keeps this body shielded. Only when the count is zero does the hit reach
            // the base handler.
            if (Scene.EnemyCharacters.Count(
                  (o) => o is GiantSquidTentacle) == 0) {
                base.CollideWithProjectile(p);
            }
        }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
