// Stand-in for the FiX Flash-movie player: the static values that movie script reads and writes
// through FiXGameScreen's commands.
using System.Collections.Generic;

namespace FiX
{
    public static class ScriptSupport
    {
        public static List<string> inventory = new List<string>();
        public static int lotusChakraLevel;
        public static int controlsUIState;
        public static int nextDialogueFrame;
        public static int nextHeadshotFrame;
        public static bool isScreenActive;
        public static bool isReadyToAdvance;

        /// <summary>
        /// The value of the static field of that name, or null when there is none.
        /// </summary>
        public static object GetGlobalProperty(string name)
        {
            var field = typeof(ScriptSupport).GetField(name);
            return field == null ? null : field.GetValue(null);
        }
    }
}
