/*
 * Sends one party member out on foot at night to pick up a randomly placed flower. The party's
 * weapon is captured on entry. CheckForWin hands it, the member and the partner to the delivery
 * scene once no powerups remain. GameOver either ends the game or leaves the member behind,
 * restores the wagon type's weapon and carries on.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace WagonAdventure
{
    public class FlowerCollectingNightPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* brought the flower back to camp and gave it to @.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        private PartyMember partner;
        /// <summary>
        /// The party's weapon as it was when the scene began, kept so it can be passed to the
        /// delivery scene.
        /// </summary>
        private Weapon saved;


        public FlowerCollectingNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember, PartyMember partner) : base(game, emigrantParty, partyMember)
        {
            this.partner = partner;
            saved = emigrantParty.Weapon;
            Backdrop = new NightPlainsBackdrop(this);
            // The player is centred before placement so the loop below tests the flower against
            // the player's actual starting spot.
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            FlowerPowerup flower = new FlowerPowerup(this, Vector2.Zero);
            // Placement is retried until the flower overlaps neither an existing powerup nor the
            // player.
            do
            {
                PlaceInSafePlayArea(flower);
            } while (Powerups.Any(op => flower.Bounds.Intersects(op.Bounds))
                     || flower.Bounds.Intersects(PlayerCharacter.Bounds));
            Powerups.Add(flower);
        }

        public override void GameOver()
        {
            string message;
            
            if (EmigrantParty.AllDead)
            {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                String transition = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                transition = PartyMember.FormatMessage(transition);
                // On this path the party gets its wagon type's weapon back rather than the saved
                // one.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, transition, new GoodDayPlainsScene(Game,EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The flower is the only powerup this scene adds, so an empty list marks the win.
            if (Powerups.Count == 0)
            {
                String transition = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                transition = PartyMember.FormatMessage(transition);
                // The placeholders are filled in order: first by the party's FormatMessage, then
                // by the member's, and finally '@' becomes the partner's name.
                transition = transition.Replace("@", partner.Name);
                SwitchTo = new MessageScreen(Game, transition, new FlowerDeliveryNightPlainsScene(Game, EmigrantParty, PartyMember,partner,saved));
            }
        }

    }
}
