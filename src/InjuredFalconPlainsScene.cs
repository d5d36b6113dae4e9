/*
 * Runs a calm plains scene in which one party member walks over to an injured falcon. The member
 * starts a quarter of the way across with Peaceful set, and the falcon waits three-quarters of the
 * way across as a powerup. Once it is collected, CheckForWin shows the coyote message and moves on
 * to CoyotesFalconPlainsScene with the same member. GameOver ends the game if the whole party is
 * dead; otherwise the member is left behind.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class InjuredFalconPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "Coyotes wanted to eat the injured falcon.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.";
        public const int MAX_DAYS = 10;

        public InjuredFalconPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            : base(game, emigrantParty, member)
        {
            Backdrop = new PlainsBackdrop(this, true);
            // Min*3/4 + Max*1/4 lands a quarter of the way across: with Min.X 0 and Max.X 400 the
            // X is 100. The falcon below uses the mirror weights and lands at 300.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3.0f / 4.0f + PlayArea.Max.X * 1.0f / 4.0f, PlayArea.Center.Y));
            (PlayerCharacter as EmigrantOnFoot).Peaceful = true;

            InjuredFalcon falcon = new InjuredFalcon(this, Vector2.Zero);
            falcon.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 4.0f + PlayArea.Max.X * 3.0f / 4.0f, PlayArea.Center.Y));
            Powerups.Add(falcon);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The party's weapon goes back to the wagon type's weapon before leaving.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new OnFootPlainsTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The falcon is the only powerup this scene adds, so an empty list means it has been
            // picked up.
            if (Powerups.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new CoyotesFalconPlainsScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
