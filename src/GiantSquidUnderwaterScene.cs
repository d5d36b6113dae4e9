using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>Swimming in the ocean, encounters a giant squid.</summary>
	public class GiantSquidUnderwaterScene : WagonScene
	{
		/// <summary>The game over message.</summary>
		public const string GAME_OVER_MESSAGE =
			"The party's journey ended there in a mist of blood and squid ink.";
			
		///<summary>Transition message.</summary>
		public const string TRANSITION_MESSAGE =
			"* noticed a treasure chest in the water.  He swam from the wagon to investigate.";
		
		///<summary>Creates a new GiantSquidUnderwaterScene.</summary>
		/// <param name="game">The game that the scene belongs to.</param>
		/// <param name="emigrantParty">The party of emigrants.</param>
		public GiantSquidUnderwaterScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			Backdrop = new UnderwaterBackdrop(this);
			PlayerCharacter.MoveCenterTo(
				new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
				PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
			// Slow scroll, a quarter of the usual one pixel per update.
			ScrollingVelocity = new Vector2(-0.25f, 0);
			
			//the giant squid
			GiantSquid squid = new GiantSquid(this, Vector2.Zero);
			// The squid starts flush against the right edge and vertically centred.
			squid.MoveCenterTo(new Vector2(PlayArea.Max.X - squid.Bounds.Width / 2.0f, PlayArea.Center.Y));
			// Tentacles are spawned once the squid is in position, so they can be placed relative
			// to it.
			squid.SpawnTentacles();
			EnemyCharacters.Add(squid);

			//Items
			Components.Add(new Powerups(this, 3));
		}

		public override void GameOver()
		{
			SwitchTo = new MessageScreen(Game,
				GAME_OVER_MESSAGE,
				new GameOverScreen(Game));
		}

		public override void CheckForWin()
		{
			//End of the scene after the giant squid is dead.
			if(EnemyCharacters.Count == 0)
			{
				// A living member is picked for the message and carried into the next scene.
				PartyMember member = EmigrantParty.RandomAliveMember();
				string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
				message = member.FormatMessage(message);
				
				SwitchTo = new MessageScreen(Game,
					message,
					new TreasureChestPickupUnderwaterScene(Game, EmigrantParty, member));
			}
		}
	}
}
