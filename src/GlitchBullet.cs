/*
 * A small projectile that draws a random 5 by 5 frame from a sprite sheet, with random flips. It
 * deals laser-type damage. On a hit, it runs the base collision and then sprays ten particles,
 * each in a random colour. Its death message is chosen at random from its own list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class GlitchBullet : Projectile
    {
        // === Class Variables ===
        public const string            SPRITE = "Graphics/glitchbullet";
        /// <summary>
        /// The number of one-particle sprays on each hit.
        /// </summary>
        public const int               PARTICLE_COUNT = 10;
        public const int               WIDTH = 5;
        public const int               HEIGHT = 5;
        /// <summary>
        /// The count of frames the random index can choose from (0 to 9).
        /// </summary>
        public const int               NUMBER = 10;

        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "8QO:Y 3[08 x(B1'P<TK)# U",
	        "S$Q>2%M MB \"$Q/?XMx%^,` Q 8FS=N31!0xJ$SV^PE",
	        "459Y4P>&X 8;( O *1]P",
	        "%_D,K[ 4Q5-!:Q)1Z * [E=B38$%",
	        "3]]+[\">VEB O,SF LQ[9B8<2BXC.O7 U'=48(",
            "RXTF-x36G0 <UU *Q[C /861E 3BTPM(2Q6H :. .;",
            "W113Z_V/YxDJ^ ?*&S =K8NK 2G-A$0U FJM S 8 [3O0-&B_'",
	        "Y/MLD\"9 >!Y D2_$EZ A+x8-GS =] *N [CPV]`BMT ?-$# :VA7x P/Y",
	        "7FKM-/9-E1 ^38X 69 ;7= 8x_/[!8^MZI &4BJ 7 XA)G[6KA <RP7N",
            "%L4O41IU.QCJW/ V FKY$C] <E :N `* ?RE%/ UU=%Y -IC8-MSSW%"
        };

        // === State ===
        private SpriteSheetRenderer renderer;
        private int  index;

        // === Constructors ===
        public GlitchBullet(ActionScene scene, Vector2 position, Vector2 direction) : base(scene, scene.Game.SingleWhitePixel, position, direction)
        {
            // The base gets a single-pixel texture, so the bounds are resized here to one 5 by 5
            // frame.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, WIDTH, HEIGHT);
            renderer = new SpriteSheetRenderer(Game.Content, SPRITE, WIDTH, HEIGHT);
            DamageType = DamageType.LASER;
            // Fixed for this bullet's lifetime, so it always shows the same frame.
            index = Game.Random.Next(NUMBER);

            // Each flip is an independent 50% chance.
            FlipHorizontally = Game.Random.Next(2) == 0;
            FlipVertically = Game.Random.Next(2) == 0;
        }

        public override void CollideWithCharacter(Character c)
        {
            // The base collision handling runs before the particles are added.
            base.CollideWithCharacter(c);
            // Spray glitch goo
            for (int i = 0; i < PARTICLE_COUNT; ++i)
            {
                // Each colour channel is drawn from 0 to 255 independently.
                Spray(1, new Color(Game.Random.Next(256), Game.Random.Next(256), Game.Random.Next(256)));
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws the chosen sprite-sheet frame at the top-left of the bounds instead of the
            // base sprite.
            renderer.Draw(spriteBatch, Bounds.Min, index, Color.White, FlipHorizontally, FlipVertically);
        }

        public override string GenerateDeathMessage()
        {
            // Picks one of the ten entries at random.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
