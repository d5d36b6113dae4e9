/*
 * Defines the eastern wagon variant by setting every WagonType property in the constructor from
 * the constants above. Three WagonView objects are built: on wheels, without wheels (with its own
 * wheelless texture) and on a raft. Each pairs a wagon texture and an ox texture with emigrant and
 * ox offsets; the raft offsets hold the same values as the land ones. The wagon starts with a
 * Sword, speed 1, health 4, its display texts and a rare event multiplier of 1.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>
	/// Summary description for EasternWagonType.
	/// </summary>
	public class EasternWagonType : WagonType
	{
		public const string SPRITE = "Graphics/easternwagon";
		public const string WHEELLESS_SPRITE = "Graphics/wheellesseasternwagon";
		public const string OX_SPRITE = "Graphics/ox";
		public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17, 4);
		public static readonly Vector2 OX_POSITION = new Vector2(19, 6);
		
		public const string RAFT_SPRITE = "Graphics/easternraft";
		public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";
		public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17, 4);
		public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(19, 6);

		public const float SPEED = 1;
		public const int INITIAL_HEALTH = 4;
		
		public const string NAME = "The eastern.";
		public const string DESCRIPTION = "From far away.";
		public const string UNLOCKED_BY = "Unlocked by mastering the sword.";

		/// <summary>
		/// OX_SPRITE is loaded for both the side and wheelless views. XNA's ContentManager caches
		/// assets by name, so both views hold the same texture instance.
		/// </summary>
		public EasternWagonType(Game game)
		{
			WagonView sideView = new WagonView();
			sideView.Sprite = game.Content.Load<Texture2D>(SPRITE);
			sideView.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
			sideView.EmigrantPosition = EMIGRANT_POSITION;
			sideView.OxPosition = OX_POSITION;
			
			View = sideView;
			
			WagonView wheellessSideView = new WagonView();
			wheellessSideView.Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE);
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
			
			Weapon = new Sword(game, false);
			
			Speed = SPEED;
			InitialHealth = INITIAL_HEALTH;
			
			this.Name = NAME;
			this.Description = DESCRIPTION;
			this.UnlockedBy = UNLOCKED_BY;
			
			this.RareEventMultiplier = 1;
		}
	}
}
