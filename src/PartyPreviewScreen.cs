/*
 * Shows each party member's name and face in a gray panel over a desert backdrop, with OK, Random
 * and Edit buttons below. Unless the party arrives already hand edited, the constructor lays any
 * saved default names, faces and genders over it. OK copies the party into SaveState as the
 * defaults, but only if it is hand edited, then goes through a SaveScreen and a transition message
 * to wagon type editing. Random swaps in a new party and clears the hand-edited flag. Edit hands
 * the current party to NameEditingScreen, starting at member 0.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// A screen in which the player can preview and edit their character names.
    /// </summary>
    public class PartyPreviewScreen : Scene
    {
        public const int BUFFER = 4;
        public const string TRANSITION_MESSAGE = "They traveled in their trusty wagon.";

        private const string MALE_MESSAGE = "fine gentleman.";
        private const string FEMALE_MESSAGE = "fair lady.";

        private EmigrantParty party;
        private HorizontalMenu buttons;
        private TextButton okButton;
        private TextButton randomButton;
        private TextButton editButton;
        private FaceRenderer faceRenderer;
        private ActionScene backdropScene;
        /// <summary>
        /// True when the current party came from the player or from saved defaults. CopyToSaveState
        /// stores the party as defaults only while this is true.
        /// </summary>
        private bool handEdited;

        public PartyPreviewScreen(Game game, EmigrantParty party, bool handEdited)
            : base(game)
        {
            this.party = party;
            backdropScene = new IntroDesertScene(Game, EmigrantParty.Random(game));
            // The button row spans the safe area width minus BUFFER on each side and is one text
            // line tall. It is centered an eighth of the safe area's height above the safe area's
            // bottom.
            buttons = new HorizontalMenu(Game, new BoundingRectangle(Game.TitleSafeArea.Min.X + BUFFER, Game.TitleSafeArea.Max.Y - Game.TitleSafeArea.Height / 8 - TextRenderer.CHARACTER_HEIGHT / 2, Game.TitleSafeArea.Width - 2 * BUFFER, TextRenderer.CHARACTER_HEIGHT));
            okButton = new TextButton(Game, Vector2.Zero, "OK");
            buttons.Items.Add(okButton);
            randomButton = new TextButton(Game, Vector2.Zero, "Random");
            buttons.Items.Add(randomButton);
            editButton = new TextButton(Game, Vector2.Zero, "Edit");
            buttons.Items.Add(editButton);
            buttons.Selected = true;
            buttons.SelectedIndex = 0;
            faceRenderer = new FaceRenderer(Game.Content);

            this.handEdited = handEdited;
            if (!handEdited)
            {
                InitializeFromSaveState();
            }
        }

        private void InitializeFromSaveState()
        {
            // Any non-empty default list counts as an earlier edit and marks the party hand
            // edited.
            if (Game.SaveState.DefaultNames.Count > 0 ||
                Game.SaveState.DefaultFaces.Count > 0 ||
                Game.SaveState.DefaultMale.Count > 0)
            {
                handEdited = true;
                // Each list is applied only up to the shorter of its length and the party size, so
                // lists of different lengths never index past either end.
                for (int i = 0; i < Math.Min(Game.SaveState.DefaultNames.Count, party.PartyMembers.Count); i++)
                {
                    party.PartyMembers[i].Name = Game.SaveState.DefaultNames[i];
                }
                for (int i = 0; i < Math.Min(Game.SaveState.DefaultFaces.Count, party.PartyMembers.Count); i++)
                {
                    party.PartyMembers[i].FaceNumber = Game.SaveState.DefaultFaces[i];
                }
                for (int i = 0; i < Math.Min(Game.SaveState.DefaultMale.Count, party.PartyMembers.Count); i++)
                {
                    party.PartyMembers[i].Male = Game.SaveState.DefaultMale[i];
                }
            }
        }

        private void CopyToSaveState()
        {
            // The lists are cleared first, so a party that is not hand edited leaves empty
            // defaults rather than stale ones.
            Game.SaveState.DefaultNames.Clear();
            Game.SaveState.DefaultFaces.Clear();
            Game.SaveState.DefaultMale.Clear();
            if (handEdited)
            {
                for (int i = 0; i < party.PartyMembers.Count; i++)
                {
                    Game.SaveState.DefaultNames.Add(party.PartyMembers[i].Name);
                    Game.SaveState.DefaultFaces.Add(party.PartyMembers[i].FaceNumber);
                    Game.SaveState.DefaultMale.Add(party.PartyMembers[i].Male);
                }
            }
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            backdropScene.Update(default(ControlState));
            buttons.Update(state);
            if (okButton.ButtonPressed)
            {
                string message = party.FormatMessage(TRANSITION_MESSAGE);
                CopyToSaveState();
                // The order is: save, then the transition message, then wagon type editing with
                // the same party object.
                SwitchTo = new SaveScreen(this, new MessageScreen(Game, message, new WagonTypeEditingScreen(Game, party)));
                return;
            }
            if (randomButton.ButtonPressed)
            {
                // The new random party skips the saved defaults. Resetting the flag means the next
                // OK clears them from SaveState.
                party = EmigrantParty.Random(Game);
                handEdited = false;
                return;
            }
            if (editButton.ButtonPressed)
            {
                SwitchTo = new NameEditingScreen(Game, party, 0);
                return;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            backdropScene.DrawObjects(spriteBatch);

            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
(int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            //Show party.
            float height = Game.TitleSafeArea.Height * 3.0f / 4.0f - BUFFER * 2;
            // The panel is three quarters of the safe area wide and is centered horizontally. Its
            // vertical center sits three eighths of the way down, above the button row.
            float width = Game.TitleSafeArea.Width * 3.0f / 4.0f;
            float minX = Game.TitleSafeArea.Center.X - width / 2;
            float minY = Game.TitleSafeArea.Min.Y + Game.TitleSafeArea.Height * 3.0f / 8.0f - height / 2;
            spriteBatch.Draw(Game.SingleWhitePixel, new Vector2(minX, minY), null, Color.Gray, 0f, Vector2.Zero, new Vector2(width, height), SpriteEffects.None, 0f);
            for (int i = 0; i < party.PartyMembers.Count; i++)
            {
                float lineY = minY;
                // Together the two additions put lineY at the middle of row i when the panel is
                // split into equal rows: minY + height * (2i + 1) / (2 * count). For 4 members and
                // a height of 200, row 0 centers at minY + 25 and row 1 at minY + 75.
                lineY += height * i / party.PartyMembers.Count / 2;
                lineY += height * (i + 1) / party.PartyMembers.Count / 2;
                // Names sit BUFFER in from the panel's left edge and faces BUFFER in from its
                // right edge, both centered vertically on lineY.
                Game.TextRenderer.Draw(spriteBatch, new Vector2(minX + BUFFER, lineY
                    - TextRenderer.CHARACTER_HEIGHT / 2), Color.White, party.PartyMembers[i].Name);
                faceRenderer.Draw(spriteBatch, new Vector2(minX + width - FaceRenderer.WIDTH - BUFFER, lineY
                    - FaceRenderer.HEIGHT / 2), party.PartyMembers[i].FaceNumber);
            }

            buttons.Draw(spriteBatch);
            DrawCursor(spriteBatch);
        }
    }
}
