/*
 * A night scene on foot in which a party member carries a flower to their partner. The constructor
 * swaps the party's weapon for a held flower and places the partner on the far side. Reaching the
 * partner restores the earlier weapon and moves both into the wagon scene. A loss either ends the
 * game or drops the member and drives on.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class FlowerDeliveryNightPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "\"Oh! I love you too!\" @ replied.\n The two went into the wagon to relax.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int TIME = 1;

        private PartyMember partner;
        private OtherEmigrantOnFoot other;
        /// <summary>
        /// The weapon held before the flower replaced it. It may be null, in which case the wagon
        /// type's weapon is used on success.
        /// </summary>
        private Weapon saved;

        public FlowerDeliveryNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember, PartyMember partner, Weapon saved)
            : base(game, emigrantParty, partyMember)
        {
            this.partner = partner;
            this.saved = saved;

            Backdrop = new NightPlainsBackdrop(this);

            // The player starts a quarter of the way across and the partner three quarters of the
            // way, both at mid height, so the player must cover half the width.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3.0f / 4 + PlayArea.Max.X * 1.0f / 4, PlayArea.Center.Y));
            EmigrantParty.Weapon = new HeldFlower(Game);

            other = new OtherEmigrantOnFoot(this, Vector2.Zero, partner.FaceNumber);
            other.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 4 + PlayArea.Max.X * 3.0f / 4, PlayArea.Center.Y));
            BackgroundObjects.Add(other);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                var message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                var message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            if (other.Bounds.Intersects(PlayerCharacter.Bounds))
            {
                EmigrantParty.Weapon = saved != null ? saved : EmigrantParty.WagonType.Weapon;
                (PlayerCharacter as EmigrantOnFoot).Peaceful = true;

                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // After the two formatting calls, any @ left in the text is replaced with the
                // partner's name.
                message = message.Replace("@", partner.Name);
                SwitchTo = new MessageScreen(Game, message, new WagonRelaxingNightPlainsScene(Game, EmigrantParty, PartyMember, partner));
            }
        }
    }
}
