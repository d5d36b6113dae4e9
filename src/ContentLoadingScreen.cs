/*
 * Preloads every texture in the content Graphics folder, ten per Update, and then every sound in
 * one Update. On the Update after both are done, it switches to TitleScreen. Draw shows
 * "Loading..." and a percentage centred in the title-safe area.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class ContentLoadingScreen : Scene {
		public const int LOAD_PER_FRAME = 10;
		public const int TIME = 1;

		private TextRenderer textRenderer;

		private List<string> toLoad;
		private int curIndex;

		private bool soundsLoaded;
		
		public ContentLoadingScreen(Game game)
			: base(game) {
			
			textRenderer = new TextRenderer(game.Content);
			
			toLoad = new List<string>();
			// Holds full file paths; only the file name without extension is used later, to build
			// content names of the form "Graphics/name".
			toLoad.AddRange(
				Directory.GetFiles(Game.Content.RootDirectory + Path.DirectorySeparatorChar + "Graphics")
			);
			
			curIndex = 0;

			soundsLoaded = false;
		}

		public override void Draw(SpriteBatch spriteBatch) {
			
			textRenderer.Draw(
				spriteBatch,
				Game.TitleSafeArea.Min,
				Color.White,
				"Loading..."
			);
			
			// Rounds to the nearest ten percent: 37 of 100 files gives 3.7, which rounds to 4,
			// shown as 40%.
			int percent = 10 *
				((int) Math.Round(curIndex * 10.0 / toLoad.Count));
			string message = String.Format("{0:0}%", percent);
			// Half the text width (n characters plus n - 1 gaps) and half its height, so the
			// message is centred on that point.
			Vector2 offset = new Vector2(
				message.Length * TextRenderer.CHARACTER_WIDTH / 2 +
					(message.Length - 1) * TextRenderer.INTER_CHARACTER_WIDTH / 2,
				TextRenderer.CHARACTER_HEIGHT / 2
			);
			textRenderer.Draw(
				spriteBatch,
				Game.TitleSafeArea.Center - offset,
				Color.White,
				message
			);
		}
		
		public override void Update(ControlState controlState) {
			// Textures first, then sounds, then the switch, each step taking at least one Update,
			// so the screen is drawn between steps.
			if (soundsLoaded && curIndex >= toLoad.Count) {
				SwitchTo = new TitleScreen(Game);
			} else if (curIndex < toLoad.Count) {
				int nextIndex = Math.Min(curIndex + LOAD_PER_FRAME, toLoad.Count);
				while (curIndex < nextIndex) {
					Game.Content.Load<Texture2D>(
						"Graphics/" + Path.GetFileNameWithoutExtension(toLoad[curIndex])
					);
					curIndex++;
				}
			} else if (!soundsLoaded) {
				foreach (string s in
					Directory.GetFiles(
						Game.Content.RootDirectory + Path.DirectorySeparatorChar + "Sounds"
					)
				) {
					Game.LoadSound("Sounds/" + Path.GetFileNameWithoutExtension(s));
				}
				soundsLoaded = true;
			}
			Game.ResetElapsedTime();
		}
	} /* class ContentLoadingScreen */
}
