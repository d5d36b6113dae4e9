/*
 * Plays a 3-second underwater on-foot scene in which the party holds a weapon taken from a chest.
 * On the first Update the weapon passed in is given to the party and then cleared, so it is
 * applied only once. Surviving writes the party's weapon into the wagon type, so later losses that
 * restore the wagon's weapon bring back this one. Unless everyone is dead, both winning and losing
 * lead to the mountain pass transition.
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
    public class OpenTreasureChestUnderwaterScene : OnFootScene {
		public const int LENGTH = 3; //required survival time in seconds
		public const string GAME_OVER_MESSAGE = "Their journey ended there.";
		public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him, swimming to the shore of the river.";
		public const string TRANSITION_MESSAGE = "They threw out their old pistol.  They continued on, swimming to the shore of the river.";
        private int countDown;
        private Weapon weapon;

        public OpenTreasureChestUnderwaterScene(Game game, EmigrantParty emigrantParty, PartyMember member, Weapon weapon)
            : base(game, emigrantParty, member) {
            // The weapon is only stored here; it is handed to the party on the first Update.
            this.weapon = weapon;
			Backdrop = new UnderwaterBackdrop(this);
			PlayerCharacter.MoveCenterTo(PlayArea.Center);
			countDown = LENGTH * Game.TICKS_PER_SECOND;
		}

        public override void Update(ControlState state) {
            // Clearing the field after assignment makes this a one-time hand-off. A null weapon
            // leaves the party's current weapon unchanged.
            if (weapon != null) {
                EmigrantParty.Weapon = weapon;
                weapon = null;
            }
            base.Update(state);
        }
		public override void GameOver() {
			if (EmigrantParty.AllDead) {
				string gotoMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
				SwitchTo = new MessageScreen(Game, gotoMessage, new GameOverScreen(Game));
			} else {
				string gotoMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
				gotoMessage = PartyMember.FormatMessage(gotoMessage);
				// A loss restores the wagon type's weapon, so the chest weapon is discarded.
				EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
				SwitchTo = new MessageScreen(Game, gotoMessage, new MountainPassTransitionScene(Game, EmigrantParty));
			}
		}

		public override void CheckForWin() {
			countDown = Math.Max(countDown - 1, 0);
			if (countDown == 0) {
                // Overwriting the wagon type's weapon makes the chest weapon the one later scenes
                // restore with EmigrantParty.WagonType.Weapon.
                EmigrantParty.WagonType.Weapon = EmigrantParty.Weapon;
				string gotoMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
				gotoMessage = PartyMember.FormatMessage(gotoMessage);
				SwitchTo = new MessageScreen(Game, gotoMessage, new MountainPassTransitionScene(Game, EmigrantParty));
			}
		}
	}
}
