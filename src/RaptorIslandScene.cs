/*
 * Runs an on-foot island stage in which one party member fights raptors from a Raptors spawner,
 * with a single powerup. Clearing the stage shows a message, then a wagon-unlock screen for
 * AncientWagonType, then the mountain-pass transition. A loss ends the game if the whole party is
 * dead. Otherwise the party swims on without the member and goes straight to the same transition.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class RaptorIslandScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* thought it best to leave the island.  They continued swimming to the shore of the river.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left the island without him, swimming on to the shore of the river.";

        /// <summary>
        /// Spawn value and total count handed to the Raptors spawner.
        /// </summary>
        public const double RAPTOR_P = 0.10;
        public const int NUM_RAPTORS = 7;

        private Raptors raptors;

        public RaptorIslandScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            :base(game, emigrantParty, partyMember)
        {
            Backdrop = new IslandBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            raptors = new Raptors(this, RAPTOR_P, NUM_RAPTORS);
            Components.Add(raptors);
            Components.Add(new Powerups(this, 1));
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
                // Party formatting is applied first, then the member's, as in the other on-foot
                // stages.
                message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                // Only the party's weapon is reset here. No day is added.
                SwitchTo = new MessageScreen(Game, message, new MountainPassTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // A win needs the spawner's EnemiesLeft at zero and no enemy characters at all, so any
            // other enemy in the list also holds the win back.
            if (raptors.EnemiesLeft == 0 && EnemyCharacters.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // Win and loss both end at MountainPassTransitionScene. Only a win puts the unlock
                // screen in front of it.
                SwitchTo = new MessageScreen(Game, message, new WagonUnlockScreen(Game, new AncientWagonType(Game), new MountainPassTransitionScene(Game, EmigrantParty)));
            }
        }
    }
}
