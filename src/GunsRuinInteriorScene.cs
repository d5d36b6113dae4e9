using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// On-foot scene in a ruin where a party member must collect every powerup before returning to
    /// the wagon.
    /// </summary>
    public class GunsRuinInteriorScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* returned to the wagon with the guns.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";
        public const int NUM_POWERUPS = 3;

        public GunsRuinInteriorScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {
            Backdrop = new RuinInteriorBackdrop(this);

            // Position the player character in the center of the room.
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // Add a random set of powerups.
            int selectionIndex = Game.Random.Next(NUM_POWERUPS);
            for (int i=0; i<NUM_POWERUPS; i++)
            {
                // Create the powerup.
                Powerup powerup;
                switch (selectionIndex)
                {
                    case 0:
                        powerup = new AKPowerup(this, Vector2.Zero);
                        break;
                    case 1:
                        powerup = new ShotgunPowerup(this, Vector2.Zero);
                        break;
                    case 2:
                        powerup = new BowPowerup(this, Vector2.Zero);
                        break;
                    // Unreachable while Next(NUM_POWERUPS) returns 0-2; it only gives the variable
                    // a value on every path.
                    default:
                        powerup = new BowPowerup(this, Vector2.Zero);
                        break;
                }

                // Place the powerup in a spot where it won't collide with the player
                // or another powerup.
                BoundingRectangle powerupBounds;

                // Placement is retried until the spot clears both the player and the powerups
                // already added. This loop never ends if the room has no free spot.
                do
                {
                    PlaceInSafePlayArea(powerup);
                    powerupBounds = powerup.Bounds;
                } while (powerupBounds.Intersects(PlayerCharacter.Bounds) ||
                    Powerups.Any(
                        (op) => op.Bounds.Intersects(powerup.Bounds))
                        );

                Powerups.Add(powerup);
            }
        }

        /// <summary>
        /// Called when the on-foot character dies; the scene chosen depends on whether anyone in
        /// the party survives.
        /// </summary>
        public override void GameOver()
        {
            // End the game with a game over screen if all of the party have
            // died, otherwise show a scene where the wagon is abandoned.
            if(EmigrantParty.AllDead)
            {
                // Format the death message.
                string deadMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);

                SwitchTo = new MessageScreen(Game,
                    deadMessage,
                    new GameOverScreen(Game));
            }
            else
            {
                // Format the member lost message.
                string lostMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                // The party is formatted first, then the member, so each fills its own * marker.
                lostMessage = PartyMember.FormatMessage(lostMessage);

                // Put the guns back on the wagon.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game,
                    lostMessage,
                    new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

        /// <summary>
        /// Winning means picking up every powerup: the scene ends once the Powerups list is empty.
        /// </summary>
        public override void CheckForWin()
        {
            // Transition back to the wagon once all of the powerups have been collected.
            if (Powerups.Count == 0)
            {
                // Format the transition message.
                string msg = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                msg = PartyMember.FormatMessage(msg);

                SwitchTo = new MessageScreen(Game, msg,
                    new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }
    }
}
