/*
 * Picks the next plains event at random and switches straight to a message screen leading into it,
 * so the scene itself never plays. One of four equally likely branches is drawn: a night scene for
 * one or two party members, a broken axle, a woman in a red dress who draws one member into a
 * bandit scene, or lost front wheels. Each branch advances the party's day by 1 to MAX_DAYS and
 * prefixes its message with a "Day N" line.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class OnFootPlainsTransitionScene : Scene
    {
        public const string TRANSITION_MESSAGE_A = "At night * decided to look" +
            " for a flower for @.  He'd grown fond of @ during their travels.";
        public const string TRANSITION_MESSAGE_B = "At night * left the wagon to" +
            " look at the stars.  He thought about the companions he'd lost so" +
            " far during the journey";
        public const string TRANSITION_MESSAGE_C = "A wagon axle broke." +
            "  The wagon was stuck.";
        public const string TRANSITION_MESSAGE_D = "In the distance they saw a" +
            " woman in a red dress walking alone.  * left the wagon to see if" +
            " she needed help.";
        public const string TRANSITION_MESSAGE_E = "The front wheels of the" +
            " wagon wagon fell off.  The wagon was stuck.";
        public const int MAX_DAYS = 10;

        public OnFootPlainsTransitionScene(Game game, EmigrantParty party)
            : base(game)
        {
            // Next(4) yields 0 to 3, so cases 0, 1 and 2 and the default branch, which takes 3,
            // each get a quarter of the draws.
            int windex = Game.Random.Next(4);
            switch (windex)
            {
                case 0:
                    // If there's more than one party member
                    if (party.PartyMembers.Count(p => !p.Dead) >= 2)
                    {
                        PartyMember dest = party.RandomAliveMember();
                        PartyMember lover = party.RandomAliveMember();
                        // Redraws the second member until it differs from the first, and this loop
                        // can only end because the check above guarantees a second living member.
                        while (dest == lover)
                        {
                            lover = party.RandomAliveMember();
                        }
                        party.Day += Game.Random.Next(MAX_DAYS) + 1;
                        // The "Day N\n " prefix, e.g. "Day 12\n ", splits in TextBox.Draw into a
                        // word ending in a newline, so the message body starts lower.
                        string message1 = "Day " + party.Day + "\n ";
                        message1 += party.FormatMessage(
                            TRANSITION_MESSAGE_A);
                        message1 = dest.FormatMessage(message1);
                        // After both FormatMessage passes, every "@" is replaced with the second
                        // member's name.
                        message1 = message1.Replace("@", lover.Name);
                        SwitchTo = new MessageScreen(Game, message1,
                            new FlowerCollectingNightPlainsScene(
                                Game, party, dest, lover));
                    }
                    else
                    {
                        PartyMember member = party.RandomAliveMember();
                        party.Day += Game.Random.Next(MAX_DAYS) + 1;
                        string message2 = "Day " + party.Day + "\n ";
                        message2 += party.FormatMessage(
                            TRANSITION_MESSAGE_B);
                        message2 = member.FormatMessage(message2);
                        // Next(2) is 0 or 1, so the zombie and buffalo night scenes are a coin
                        // flip.
                        if (Game.Random.Next(2) == 1)
                        {
                            SwitchTo = new MessageScreen(Game, message2,
                                new ZombieIntroNightPlainsScene(Game, party,
                                    member));
                        }
                        else
                        {
                            SwitchTo = new MessageScreen(Game, message2,
                                new AngryBuffaloIntroNightPlainsScene(Game,
                                    party, member));
                        }
                    }
                    break;
                case 1:
                    party.Day += Game.Random.Next(MAX_DAYS) + 1;
                    string message3 = "Day " + party.Day + "\n ";
                    message3 += party.FormatMessage(
                        TRANSITION_MESSAGE_C);
                    SwitchTo = new MessageScreen(Game, message3,
                        new BrokenWagonPlainsScene(Game, party));
                    break;
                case 2:
                    // Any living member can be the one who walks off towards the stranger, and
                    // that member is carried into the bandit scene.
                    PartyMember target = party.RandomAliveMember();
                    party.Day += Game.Random.Next(MAX_DAYS) + 1;
                    string message4 = "Day " + party.Day + "\n ";
                    message4 += party.FormatMessage(
                        TRANSITION_MESSAGE_D);
                    message4 = target.FormatMessage(message4);
                    SwitchTo = new MessageScreen(Game, message4,
                        new BanditInDisguisePlainsScene(Game, party,
                            target));
                    break;
                default:
                    party.Day += Game.Random.Next(MAX_DAYS) + 1;
                    string message5 = "Day " + party.Day + "\n ";
                    message5 += party.FormatMessage(
                        TRANSITION_MESSAGE_E);
                    SwitchTo = new MessageScreen(Game, message5,
                        new WheellessWagonPlainsScene(Game, party));
                    break;
            }
        }

    }
}
