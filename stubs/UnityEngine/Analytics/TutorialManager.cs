// Stand-in for Unity's Tutorial Manager runtime (UnityEngine.Analytics.TutorialManager) (its
// tutorial definitions come from Unity's settings server, which can't be reached here): Start
// begins the named tutorial at step 0 and StepComplete moves on one step; both are written to the
// log through Analytics.CustomEvent. The data entities are in src/UnityEngine/Analytics.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class TutorialManager
    {
        private static string tutorialId;
        private static int tutorialStep;

        public static void Start(string tutorialId, bool autoAdvance = true)
        {
            TutorialManager.tutorialId = tutorialId;
            tutorialStep = 0;
            Analytics.CustomEvent("tutorial_start", new Dictionary<string, object> { { "tutorial_id", tutorialId } });
        }

        public static void StepComplete()
        {
            // With no tutorial started there is no step to complete.
            if (tutorialId == null)
            {
                return;
            }
            tutorialStep++;
            Analytics.CustomEvent("tutorial_step", new Dictionary<string, object> { { "tutorial_id", tutorialId }, { "step_index", tutorialStep } });
        }
    }
}
