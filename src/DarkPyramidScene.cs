/*
 * A dark-scene stage that sends the game down one of two paths, each through a MessageScreen.
 * GameOver ends the game when the whole party is dead. Otherwise it restores the wagon's weapon
 * and continues to the desert transition. Transition leads the same party member into the pyramid
 * interior. Each message is formatted by the party first and then by the member.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class DarkPyramidScene: DarkScene
    {
        public const String TRANSITION_MESSAGE = "Upon lighting a torch he found strange writing on the walls.";
        public const String GAME_OVER_MESSAGE = "Their journey ended there, in the darkness.";
        public const String MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public DarkPyramidScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember): base(game, emigrantParty, partyMember)
        {
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                String message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                String message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // The party weapon is set back to the wagon type's weapon before the journey
                // continues, so any weapon picked up in this scene does not carry over.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

        public override void Transition()
        {
            // Party formatting runs before member formatting. The member's FormatMessage therefore
            // works on text the party has already processed.
            String message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
            message = PartyMember.FormatMessage(message);
            SwitchTo = new MessageScreen(Game, message,
                new IntroPyramidInteriorScene(Game, EmigrantParty, PartyMember));
        }
    }
}
