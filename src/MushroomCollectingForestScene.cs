/*
 * Runs an on-foot forest stage in which a single party member goes out while NUMBER_MUSHROOMS
 * mushrooms sit in the Powerups list. The constructor scatters the mushrooms so that none overlaps
 * another mushroom or the player. CheckForWin moves on to IntroTripScene with the same member once
 * the list is empty. GameOver either ends the game when the whole party is dead, or leaves this
 * member behind, resets the party weapon and continues to GoodDayForestScene.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class MushroomCollectingForestScene : OnFootScene
    {
        /// <summary>
        /// The '*' and the masculine pronoun are filled in through the party's and the member's
        /// FormatMessage.
        /// </summary>
        public const string TRANSITION_MESSAGE = "* ate one of the mushrooms on the way back to the wagon.  He felt funny.";

        public const string GAME_OVER_MESSAGE =
            "Their journey ended there.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int NUMBER_MUSHROOMS = 5;

        public MushroomCollectingForestScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new ForestBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            for (int i = 0; i < NUMBER_MUSHROOMS; i++)
            {
                Mushroom mushroom = new Mushroom(this, Vector2.Zero);

                // Placement is retried until the spot is clear; the new mushroom is not in
                // Powerups yet, so it is tested only against the ones already placed and against
                // the player.
                do {
                    PlaceInSafePlayArea(mushroom);
                } while (Powerups.Any(op => op.Bounds.Intersects(mushroom.Bounds)) ||
                         mushroom.Bounds.Intersects(PlayerCharacter.Bounds));

                Powerups.Add(mushroom);
            }
        }

        public override void GameOver()
        {
            // Ending the game requires the entire party to be dead; otherwise only this member is
            // lost.
            if (EmigrantParty.AllDead)
            {
                string formattedMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, formattedMessage,
                             new GameOverScreen(Game));
            }
            else
            {
                string formattedMessage = EmigrantParty.FormatMessage(
                       MEMBER_LOST_MESSAGE);
                // The member's formatting supplies the name and, for a woman, turns "him" into
                // "her".
                formattedMessage = PartyMember.FormatMessage(formattedMessage);

                // The party's weapon goes back to the weapon of its wagon type before the journey
                // continues.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, formattedMessage,
                               new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Fires only once every mushroom has been removed from Powerups.
            if (Powerups.Count == 0)
            {
                string formattedTransitionMessage = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE);
                formattedTransitionMessage = PartyMember.FormatMessage(
                    formattedTransitionMessage);

                SwitchTo = new MessageScreen(Game, formattedTransitionMessage,
                               new IntroTripScene(Game, EmigrantParty,
                                PartyMember));
            }
        }
    }
}
