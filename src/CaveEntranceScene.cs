/*
 * Shows a forest clearing with a cave entrance. Walking the player into the entrance goes straight
 * to the dark cave scene with the same party member and no message in between. GameOver ends the
 * game if the whole party is dead, and otherwise drops this member and resumes the wagon journey
 * in the forest.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace WagonAdventure
{
    public class CaveEntranceScene : OnFootScene
    {
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        private CaveEntrance entrance;

        public CaveEntranceScene(Game game, EmigrantParty emigrantParty,
            PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new ForestBackdrop(this);
            
            // Places the player three quarters of the way down the play area and the entrance one
            // quarter down. For example, with Y running from 0 to 100 the player starts at 75 and
            // the entrance at 25.
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Center.X,
                PlayArea.Min.Y / 4f + PlayArea.Max.Y * 3f / 4f));

            entrance = new CaveEntrance(this, Vector2.Zero);
            entrance.MoveCenterTo(new Vector2(
                PlayArea.Center.X,
                PlayArea.Min.Y * 3f / 4f + PlayArea.Max.Y / 4f));
            // The entrance is added as a background object rather than an enemy, and CheckForWin
            // reaches it through the entrance field.
            BackgroundObjects.Add(entrance);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string deathMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, deathMessage, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                    new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        //creates the next scene
        public override void CheckForWin()
        {
            // Any overlap of the two bounds counts as entering, and no key press is checked.
            if (PlayerCharacter.Bounds.Intersects(entrance.Bounds))
            {
                SwitchTo = new DarkCaveScene(Game, EmigrantParty, PartyMember);
            }
        }
    }
}
