/*
 * Runs an on-foot duel against one NinjaStarNinja at night on the mountain pass. Player and ninja
 * start a quarter and three quarters across at the vertical centre. Defeating the ninja copies the
 * party's weapon onto the wagon type and unlocks EasternWagonType. Losing the member does the
 * reverse and resets the party weapon from the wagon type. Every ending except a full party wipe
 * continues to OnFootMountainPassTransitionScene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Ninja star ninja while on foot on the mountain pass
    /// </summary>
    public class NinjaStarNinjaMountainPassScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "Impressed by the sword, they decided to use it in place of their pistol.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The ninjas took back the sword.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.";

        public NinjaStarNinjaMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            :
            base(game, emigrantParty, member)
        {
            Backdrop = new NightMountainPassBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(3f / 4f * PlayArea.Min.X + 1f / 4f * PlayArea.Max.X, PlayArea.Center.Y));

            NinjaStarNinja ninja = new NinjaStarNinja(this, Vector2.Zero);
            ninja.MoveCenterTo(new Vector2(1f / 4f * PlayArea.Min.X + 3f / 4f * PlayArea.Max.X, PlayArea.Center.Y));
            EnemyCharacters.Add(ninja);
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

                // The reverse of the copy in CheckForWin: the party's weapon is set back to the
                // wagon type's.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                    new OnFootMountainPassTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            if (EnemyCharacters.Count == 0)
            {
                // Stores the party's current weapon as the wagon type's weapon. Later resets that
                // read WagonType.Weapon, like the one in GameOver, then hand this weapon back
                // instead of the old one.
                EmigrantParty.WagonType.Weapon = EmigrantParty.Weapon;

                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // The unlock screen sits between the message and the next scene.
                // OnFootMountainPassTransitionScene is built now and passed through it.
                SwitchTo = new MessageScreen(Game, message, 
                    new WagonUnlockScreen(Game, new EasternWagonType(Game),
                    new OnFootMountainPassTransitionScene(Game, EmigrantParty)));
            }
        }
    }
}
