/*
 * A character-creation screen that asks whether one party member is a gentleman or a lady. A
 * two-item horizontal menu starts on the member's current gender. Each update runs a randomly
 * generated desert scene behind the menu with an empty input state, and it sets the caption from
 * whichever symbol is highlighted. Once either symbol is pressed, the update stores the choice and
 * moves on to face editing. Drawing layers the backdrop, then a black panel over the title-safe
 * area, then the text, the menu and the cursor.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /*
     * A scene for selecting the gender of an emigrant
     */
    public class GenderEditingScreen : Scene
    {
        public const int BUFFER = 4;
        private const string MALE_MESSAGE = "a fine gentleman.";
        private const string FEMALE_MESSAGE = "a fair lady.";

        /*
         * member being edited
         */
        private EmigrantParty party;

        /*
         * index of emigrant being edited
         */
        private int characterNum; 

        /*
         * menu to select the gender
         */
        private HorizontalMenu gender;
        private MaleSymbol maleSymbol;
        private FemaleSymbol femaleSymbol;

        private TextBox topMessage;
        private TextBox bottomMessage;

        /*
         * backdrop scene
         */
        private ActionScene backdropScene; 

        public GenderEditingScreen(Game game, EmigrantParty party, int characterNum)
            : base(game)
        {
            this.party = party;
            this.characterNum = characterNum;

            // The backdrop uses a separately generated random party, so nothing it does touches
            // the party being edited.
            this.backdropScene = new IntroDesertScene(Game, EmigrantParty.Random(game));

            // initialize the gender menu
            gender = new HorizontalMenu(Game, new BoundingRectangle(
                Game.TitleSafeArea.Min.X + BUFFER,
                Game.TitleSafeArea.Min.Y + Game.TitleSafeArea.Height * 1 / 4,
                Game.TitleSafeArea.Width - 2 * BUFFER,
                Game.TitleSafeArea.Height / 2
            ));

            maleSymbol = new MaleSymbol(Game, Vector2.Zero);
            gender.Items.Add(maleSymbol);

            femaleSymbol = new FemaleSymbol(Game, Vector2.Zero);
            gender.Items.Add(femaleSymbol);

            gender.Selected = true;
            // Index 0 is the male symbol and index 1 the female, which matches the order the items
            // were added.
            gender.SelectedIndex = (party.PartyMembers[characterNum].Male ? 0 : 1);

            // top message
            topMessage = new TextBox(Game, new BoundingRectangle(
                Game.TitleSafeArea.X + BUFFER, 
                Game.TitleSafeArea.Y + BUFFER, 
                Game.TitleSafeArea.Width - 2 * BUFFER,
                TextRenderer.CHARACTER_HEIGHT * 2 + 1
            ), party.PartyMembers[characterNum].Name + " was...");

            // bottom message
            bottomMessage = new TextBox(Game, new BoundingRectangle(
                Game.TitleSafeArea.X + BUFFER,
                Game.TitleSafeArea.Max.Y - TextRenderer.CHARACTER_HEIGHT - BUFFER,
                Game.TitleSafeArea.Width - 2 * BUFFER,
                TextRenderer.CHARACTER_HEIGHT
            ), "");
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            // A new ControlState is passed instead of the player's, so the player's input never
            // reaches the backdrop scene.
            backdropScene.Update(new ControlState());
            gender.Update(state);

            // update the message according to the gender menu
            if (maleSymbol.Selected)
            {
                // The caption follows the highlighted item on every update, not only when an item
                // is pressed.
                bottomMessage.Message = MALE_MESSAGE;
            }
            else
            {
                bottomMessage.Message = FEMALE_MESSAGE;
            }

            // switch to the next scene after a menu item is pressed
            if (maleSymbol.ButtonPressed || femaleSymbol.ButtonPressed)
            {
                // set the character's gender
                this.party.PartyMembers[this.characterNum].Male = maleSymbol.ButtonPressed;
                // The gender is written before switching screens. Pressing the female item leaves
                // maleSymbol.ButtonPressed false, which stores false.
                this.SwitchTo = new FaceEditingScreen(Game, party, characterNum);
            }
        }

        /// <summary>
        /// Order matters here because later draws cover earlier ones. The black panel hides the
        /// backdrop inside the title-safe area but leaves it showing around the edges.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // draw the backdrop
            backdropScene.DrawObjects(spriteBatch);

            // draw a black rectangle to hide the backdrop
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle(
                (int)Game.TitleSafeArea.Min.X,
                (int)Game.TitleSafeArea.Min.Y,
                (int)Game.TitleSafeArea.Width,
                (int)Game.TitleSafeArea.Height
            ), Color.Black);
            
            // draw the top text
            topMessage.Draw(spriteBatch);

            // draw the menu
            gender.Draw(spriteBatch);

            // draw the bottom text
            bottomMessage.Draw(spriteBatch);

            // The cursor is drawn last so it sits on top of the menu and the text.
            DrawCursor(spriteBatch);
        }
    }
}
