/*
 * An on-foot scene on the forest backdrop that adds three separate powerups components and centres
 * the player. GameOver and CheckForWin are empty, so the scene never ends or switches by itself.
 */
namespace WagonAdventure
{
    public class TestOnFootScene : OnFootScene
    {
        public TestOnFootScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new ForestBackdrop(this);

            // Some physical shooting powerups
            Components.Add(new Powerups(this, 3));
            Components.Add(new Powerups(this, 3));
            Components.Add(new Powerups(this, 3));

            PlayerCharacter.MoveCenterTo(PlayArea.Center);
        }

        public override void GameOver()
        {
        }

        public override void CheckForWin()
        {
        }
    }
}
