using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	///<summary>Survivalist wagon type.</summary>
	public class SurvivalistWagonType : WagonType
	{
		///<summary>Wagon sprite.</summary>
		public const string SPRITE = "Graphics/survivalistwagon";
		
		///<summary>Wagon sprite.</summary>
		public const string WHEELLESS_SPRITE = "Graphics/wheellesssurvivalistwagon";

		///<summary>Ox sprite.</summary>
		public const string OX_SPRITE = "Graphics/ox";

		///<summary>Raft sprite.</summary>
		public const string RAFT_SPRITE = "Graphics/survivalistraft";

		///<summary>Swimming ox sprite.</summary>
		public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";
		
		///<summary>Where the emigrant(s) are drawn relative to the wagon.</summary>
		public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17, 3);

		///<summary>Where the ox is drawn relative to the wagon.</summary>
		public static readonly Vector2 OX_POSITION = new Vector2(20, 6);
		
		///<summary>Where the emigrant(s) are drawn relative to the raft.</summary>
		public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17, 3);

		///<summary>Where the ox is drawn relative to the raft.</summary>
		public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(20, 6);

		/// <summary>Speed of the wagon type.</summary>
		public const float SPEED = 1.0f;

		/// <summary>Starting ammo of the wagon type.</summary>
		public const int AMMO = 250;

		/// <summary>Initial health of the wagon type.</summary>
		public const int INITIAL_HEALTH = 4;

		/// <summary>The name of the wagon type.</summary>
		public const string NAME = "The survivalist.";

		///<summary>The rigged description of the wagon type.</summary>
		public const string DESCRIPTION = "Limited resources.";

		///<summary>How to unlock the wagon type.</summary>
		public const string UNLOCKED_BY = "Unlocked by winning with everyone alive.";

		/// <summary>
		/// Builds the three views this wagon uses: normal, without wheels, and rafting, each with
		/// its own sprite, ox sprite and draw offsets.
		/// </summary>
		public SurvivalistWagonType(Game game)
		{
			View = new WagonView();
			View.Sprite = game.Content.Load<Texture2D>(SPRITE);
			View.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
			View.EmigrantPosition = EMIGRANT_POSITION;
			View.OxPosition = OX_POSITION;
			
			WheellessView = new WagonView();
			WheellessView.Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE);
			// The wheelless view reuses the ordinary ox sprite and the same offsets as the normal
			// view.
			WheellessView.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
			WheellessView.EmigrantPosition = EMIGRANT_POSITION;
			WheellessView.OxPosition = OX_POSITION;
			
			RaftingView = new WagonView();
			RaftingView.Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE);
			// Only the rafting view swaps the ox for the swimming ox.
			RaftingView.OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE);
			RaftingView.EmigrantPosition = RAFT_EMIGRANT_POSITION;
			RaftingView.OxPosition = SWIMMING_OX_POSITION;

			Weapon = new AK(game);
			// Ammo is set after the weapon is created, so it replaces the weapon's own starting
			// amount.
			Weapon.Ammo = AMMO;

			Speed = SPEED;
			InitialHealth = INITIAL_HEALTH;
			Name = NAME;
			Description = DESCRIPTION;
			UnlockedBy = UNLOCKED_BY;
			
			// A multiplier of 1 leaves the base chance of rare events unchanged, as with the dino
			// eggs on the island.
			RareEventMultiplier = 1;
		}
	}
}
