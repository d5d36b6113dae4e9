/*
 * Opens an on-foot scene inside a pyramid for one party member. After LENGTH seconds it announces
 * the tall green men and hands the same member to AlienAttackPyramidInteriorScene. GameOver ends
 * the game when the whole party is dead. Otherwise the member is left behind, the party's Weapon
 * is reset to the wagon type's weapon, and play continues in PostOnFootDesertTransitionScene.
 */
using System;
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
    public class IntroPyramidInteriorScene : OnFootScene
    {
        public const int LENGTH = 3;
        public const string TRANSITION_MESSAGE = "Some tall green men entered" +
            " the pyramid.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended" +
            " there in the pyramid.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to" +
            " the wagon they decided to carry on without him.";

        private int countDown;

        public IntroPyramidInteriorScene(Game game,
            EmigrantParty emigrantParty, PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {
            Backdrop = new PyramidInteriorBackdrop(this);
            // The member starts at the exact centre of the play area.
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message1 = PartyMember.FormatMessage(
                    GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message1,
                    new GameOverScreen(Game));
            }
            else
            {
                // The party's formatting is applied first and the member's second, on the same
                // string.
                string message2 = EmigrantParty.FormatMessage(
                    MEMBER_LOST_MESSAGE);
                message2 = PartyMember.FormatMessage(message2);
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message2,
                    new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // No enemies need clearing, so the scene ends purely on time.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                string message1 = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE);
                message1 = PartyMember.FormatMessage(message1);
                // The same PartyMember is passed on, so the follow-up fight continues with this
                // member on foot.
                SwitchTo = new MessageScreen(Game, message1,
                    new AlienAttackPyramidInteriorScene(Game,
                        EmigrantParty, PartyMember));
            }
        }

    }
}
