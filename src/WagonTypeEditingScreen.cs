/*
 * Lets the player choose the party's wagon type from a left-right menu over an animated
 * mountain-pass backdrop. Each tick the text box under the menu is rebuilt from the selected
 * button. It shows the wagon's name plus its description when that name is in the save's unlocked
 * list, and its unlock condition otherwise. Pressing an unlocked wagon sets the party's wagon
 * type, health and weapon. The game then moves through a day message and the wagon controls screen
 * to the forest intro. Pressing a locked wagon does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class WagonTypeEditingScreen : Scene
    {
        public const string TRANSITION_MESSAGE = "They set off into the forest.";
        public const int BUFFER = 4;

        private EmigrantParty party;
        
        private List<WagonTypeButton> wagonTypeButtons;
        private LeftRightArrowlMenu wagonTypeMenu;

        private TextBox bottomMessage;

        private ActionScene backdropScene;

        public WagonTypeEditingScreen(Game game, EmigrantParty party)
            : base(game)
        {
            this.party = party;

            this.backdropScene = new IntroMountainPassScene(this.Game, EmigrantParty.Random(game));

            // One button per wagon type, in list order.
            List<WagonType> wagonTypes = WagonType.GetList(game);

            this.wagonTypeButtons = new List<WagonTypeButton>();
            foreach(WagonType w in wagonTypes)
                this.wagonTypeButtons.Add(new WagonTypeButton(game, Vector2.Zero, w));

            // The menu is two thirds of the safe area's width and one third of its height, centred
            // horizontally with its centre a quarter of the way down.
            this.wagonTypeMenu = new LeftRightArrowlMenu(this.Game, new BoundingRectangle(0, 0, this.Game.TitleSafeArea.Width * 2f / 3f, this.Game.TitleSafeArea.Height * 1f / 3f));
            this.wagonTypeMenu.MoveCenterTo(new Vector2(this.Game.TitleSafeArea.X + this.Game.TitleSafeArea.Width / 2f,
                this.Game.TitleSafeArea.Y + this.Game.TitleSafeArea.Height / 4f));
            foreach (WagonTypeButton w in this.wagonTypeButtons)
                this.wagonTypeMenu.Items.Add(w);
            this.wagonTypeMenu.Selected = true;

            // The bottom half of the safe area, inset by BUFFER on every side; for example, a 160
            // by 90 safe area at the origin gives a box at (4, 49) sized 152 by 37.
            this.bottomMessage = new TextBox(this.Game, new BoundingRectangle(this.Game.TitleSafeArea.X + BUFFER, this.Game.TitleSafeArea.Y + this.Game.TitleSafeArea.Height / 2f + BUFFER, this.Game.TitleSafeArea.Width - BUFFER * 2f, this.Game.TitleSafeArea.Height / 2f - BUFFER * 2f), "");
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            this.backdropScene.Update(new ControlState());
            
            this.wagonTypeMenu.Update(state);

            // Cleared first so the box stays empty when no button reports Selected.
            this.bottomMessage.Message = "";
            foreach (WagonTypeButton w in this.wagonTypeButtons)
            {
                if (w.Selected)
                {
                    this.bottomMessage.Message = w.WagonType.Name + "\n ";

                    // Unlocks are matched by wagon name.
                    bool unlocked = this.Game.SaveState.UnlockedWagons.Contains(w.WagonType.Name);
                    if (unlocked)
                        this.bottomMessage.Message += w.WagonType.Description;
                    else
                        this.bottomMessage.Message += w.WagonType.UnlockedBy;
                    
                    if (w.ButtonPressed)
                    {
                        if (unlocked)
                        {
                            this.party.WagonType = w.WagonType;
                            // Runs after WagonType is assigned, and the weapon below is then taken
                            // from the new type.
                            this.party.InitHealth();
                            this.party.Weapon = this.party.WagonType.Weapon;

                            string text = "Day " + this.party.Day + "\n ";
                            text += this.party.FormatMessage(TRANSITION_MESSAGE);

                            // The controls screen comes before the forest scene.
                            this.SwitchTo = new MessageScreen(this.Game, text,
                                new WagonControlsScreen(this.Game, new IntroForestScene(this.Game, this.party)));
                        }
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            this.backdropScene.DrawObjects(spriteBatch);

            // overlay for readability
            spriteBatch.Draw(this.Game.SingleWhitePixel, new Rectangle((int)this.Game.TitleSafeArea.Min.X, (int)this.Game.TitleSafeArea.Min.Y,
                (int)this.Game.TitleSafeArea.Width, (int)this.Game.TitleSafeArea.Height), Color.Black);

            this.wagonTypeMenu.Draw(spriteBatch);

            this.bottomMessage.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
