/*
 * Plays a 3-second on-foot scene for one member over a mushroom trip backdrop; no enemy or powerup
 * components are added here. When the timer runs out it always moves, through a message, to the
 * inner demon trip with the same member. A loss ends the game if everyone is dead. Otherwise the
 * member is left behind, the wagon's weapon is restored and the party continues to the good-day
 * forest scene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure {
    public class IntroTripScene : OnFootScene {
		public const string TRANSITION_MESSAGE = "* battled his inner demons.";
		public const string GAME_OVER_MESSAGE = "Their journey ended there.";
		public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";
		public const int TIME = 3; //required trip time in seconds
		private int counter;

        public IntroTripScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            : base(game, emigrantParty, member) {
			Backdrop = new MushroomTripBackdrop(this);
			// Equal halves of Min and Max put the player at the exact center of the play area.
			PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X * 1 / 2) + (PlayArea.Max.X * 1 / 2), (PlayArea.Min.Y * 1 / 2) + (PlayArea.Max.Y * 1 / 2)));
			counter = TIME * Game.TICKS_PER_SECOND;
		}

		public override void GameOver() {
			if (EmigrantParty.AllDead) {
				string gotoMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
				SwitchTo = new MessageScreen(Game, gotoMessage, new GameOverScreen(Game));
			} else {
				string gotoMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
				gotoMessage = PartyMember.FormatMessage(gotoMessage);
				// The weapon is reset to the wagon type's weapon because the party goes on without
				// the lost member.
				EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
				SwitchTo = new MessageScreen(Game, gotoMessage, new GoodDayForestScene(Game, EmigrantParty));
			}
		}

		public override void CheckForWin() {
			counter = Math.Max(counter - 1, 0);
			if (counter == 0) {
				string gotoMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                // The text is formatted by the party and then by the member, so both sets of
                // placeholders are filled.
                gotoMessage = PartyMember.FormatMessage(gotoMessage);
				SwitchTo = new MessageScreen(Game, gotoMessage, new InnerDemonTripScene(Game, EmigrantParty, PartyMember));
			}
		}
	}
}
