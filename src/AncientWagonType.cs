/*
 * Defines the ancient wagon variant by filling in the WagonType properties once, in the
 * constructor, from its constants. The constructor loads textures through the game's content
 * manager and builds three WagonView objects: one for the wagon on wheels, one without wheels and
 * one on a raft. Each view pairs a wagon texture and an ox texture with the offsets where the
 * emigrant and the ox are drawn. It then sets DinoEggs as the starting weapon, along with the
 * speed, the starting health, the display texts and a rare event multiplier of 1.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>
	/// Summary description for AncientWagonType.
	/// </summary>
	public class AncientWagonType : WagonType
	{
		public const string SPRITE = "Graphics/ancientwagon";
		public const string WHEELLESS_SPRITE = "Graphics/ancientwagon";
		public const string OX_SPRITE = "Graphics/ancientwagonox";
		public static readonly Vector2 EMIGRANT_POSITION = new Vector2(18, 0);
		public static readonly Vector2 OX_POSITION = new Vector2(22, 0);
		
		public const string RAFT_SPRITE = "Graphics/ancientraft";
		public const string SWIMMING_OX_SPRITE = "Graphics/ancientwagonox";
		public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(18, 0);
		public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(22, 0);
		
		public const float SPEED = 1;
		public const int INITIAL_HEALTH = 4;
		
		public const string NAME = "The ancient.";
		public const string DESCRIPTION = "From a different time.";
		public const string UNLOCKED_BY = "Unlocked by getting breakfast.";

		/// <summary>
		/// Needs a Game whose content manager can resolve every asset path above. A missing asset
		/// makes Load throw, and the wagon type is never built.
		/// </summary>
		public AncientWagonType(Game game)
		{
			WagonView sideView = new WagonView();
			sideView.Sprite = game.Content.Load<Texture2D>(SPRITE);
			sideView.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
			sideView.EmigrantPosition = EMIGRANT_POSITION;
			sideView.OxPosition = OX_POSITION;
			
			View = sideView;
			
			WagonView wheellessSideView = new WagonView();
			wheellessSideView.Sprite = game.Content.Load<Texture2D>(SPRITE);  // Doesn't actually use the wheelless sprite
			wheellessSideView.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
			wheellessSideView.EmigrantPosition = EMIGRANT_POSITION;
			wheellessSideView.OxPosition = OX_POSITION;
			
			WheellessView = wheellessSideView;
			
			WagonView raftView = new WagonView();
			raftView.Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE);
			raftView.OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE);
			raftView.EmigrantPosition = RAFT_EMIGRANT_POSITION;
			raftView.OxPosition = SWIMMING_OX_POSITION;
			RaftingView = raftView;
			
			Weapon = new DinoEggs(game, false);
			
			Speed = SPEED;
			InitialHealth = INITIAL_HEALTH;
			
			this.Name = NAME;
			this.Description = DESCRIPTION;
			this.UnlockedBy = UNLOCKED_BY;

			this.RareEventMultiplier = 1;
		}
	}
}
