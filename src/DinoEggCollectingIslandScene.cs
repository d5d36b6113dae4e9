/*
 * An on-foot island scene in which one party member gathers eggs. The constructor scatters
 * NUM_EGGS eggs as powerups, and CheckForWin moves on to PterodactylsIslandScene once no powerups
 * remain. GameOver ends the game if the whole party is dead; otherwise it leaves the member behind
 * and sends the rest on to MountainPassTransitionScene.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class DinoEggCollectingIslandScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "Unfortunately the pterodactyls that laid the eggs were proportionally large and were quite protective over the eggs.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left the island without him, swimming on to the shore of the river.";

        public const int NUM_EGGS = 5;

        public DinoEggCollectingIslandScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {            
            Backdrop = new IslandBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            for (int i = 0; i < NUM_EGGS; i++)
            {
                DinoEgg egg = new DinoEgg(this, Vector2.Zero);
                // Keeps re-placing the egg until it overlaps neither the player nor any egg
                // already added. An egg joins Powerups only after placement, so it never tests
                // against itself. The loop ends only once such a spot exists.
                do
                {
                    PlaceInSafePlayArea(egg);
                } while (egg.Bounds.Intersects(PlayerCharacter.Bounds) || Powerups.Any(op => op.Bounds.Intersects(egg.Bounds)));
                Powerups.Add(egg);
            }
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                // With everyone dead, only the member's formatting is applied.
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // The party's formatting runs first and the member's second, so both kinds of
                // placeholder in the text get filled.
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // The surviving party continues with the wagon type's own weapon.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new MountainPassTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The constructor puts only eggs into Powerups, so an empty list means none of the
            // eggs remain in the scene.
            if (Powerups.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new PterodactylsIslandScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
