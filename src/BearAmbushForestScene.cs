/*
 * An on-foot forest scene in which one party member faces a single medium bear, placed below or
 * beside the play area. Killing the bear leads, with even odds, to a bear family ambush or a rabid
 * squirrel attack, with the same party member in both cases. If the member is lost, the outcome
 * depends on whether the whole party is dead. If it is, the game ends. If not, the others continue
 * to GoodDayForestScene without him, with the party weapon reset.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class BearAmbushForestScene : OnFootScene
    {
		public const String TRANSITION_MESSAGE_A = "In its last dying breath the bear let out a cry for help.  The bear's extended family heard the cry.";
        public const String TRANSITION_MESSAGE_B = "In its last dying breath the bear let out a cry for help.  A swarm of rabid squirrels heard the cry.";
        public const String GAME_OVER_MESSAGE = "Their journey ended there.  The bear ate *'s body and had the berries for dessert.";
        public const String MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";
        
        public BearAmbushForestScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new ForestBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            Bear b = new MediumBear(this, Vector2.Zero);
            PlaceBelowOrSideOfPlayArea(b);
            EnemyCharacters.Add(b);
		}
		
		public override void GameOver()
        {
            String message;
            if (EmigrantParty.AllDead)             
            {
                // Only the member's placeholders are filled in this branch.
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // Both the party's and the member's placeholders are filled in, the party's first.
                String message2 = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message2 = PartyMember.FormatMessage(message2);
                // Before the scene moves on, the party's weapon is reset to the one its wagon type
                // supplies.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message2, new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            if (EnemyCharacters.Count == 0)
            {
                String message;
                // Random.Next(2) returns 0 or 1, so each follow-up scene is equally likely.
                if (Game.Random.Next(2) == 1)
                {
                    message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    message = PartyMember.FormatMessage(message);
                    SwitchTo = new MessageScreen(Game, message, new BearFamilyAmbushForestScene(Game, EmigrantParty, PartyMember));
                }
                else
                {
                    message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    message = PartyMember.FormatMessage(message);
                    SwitchTo = new MessageScreen(Game, message, new RabidSquirrelAttackForestScene(Game, EmigrantParty, PartyMember));
                }
            }
        }
	}
}
