/*
 * Does all its work in its constructor: it advances the party's Day and sets SwitchTo to the river
 * message, which is followed by IntroRiverCrossingScene. It defines no Update or Draw of its own.
 */
namespace WagonAdventure {
	public class RiverCrossingTransitionScene : Scene {
		public const string TRANSITION_MESSAGE =
			"They reached a river crossing.";
		public const int MAX_DAYS = 10;
		
		public RiverCrossingTransitionScene(Game game, EmigrantParty party)
			: base(game) {

			// Adds between 1 and MAX_DAYS (10) days.
			party.Day += (Game.Random.Next(MAX_DAYS) + 1);
			string message = "Day " + party.Day + "\n ";
			message += party.FormatMessage(TRANSITION_MESSAGE);

			SwitchTo = new MessageScreen(
				Game,
				message,
				new IntroRiverCrossingScene(Game, party)
			);
		}
	}
}
