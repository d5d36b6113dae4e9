/*
 * Records one decision outcome in a public field, which the constructor starts at Didnt.
 */
namespace WagonAdventure {
    public class DecisionResults {

        public StealingPlainsDecisionResult StealingPlainsDecisionResult;

        public DecisionResults () {
            StealingPlainsDecisionResult = StealingPlainsDecisionResult.Didnt;
        }
    }
}
