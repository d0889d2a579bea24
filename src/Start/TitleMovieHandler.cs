/*
 * Static callbacks that the title movie's actions call with the running movie; each sends named
 * string commands through FSCommand, with any arguments packed into one comma-separated string.
 */
using FiX;

namespace RalneVik.Start
{
    /// <summary>
    /// The title movie's script: its action frames call these methods.
    /// </summary>
    public static class TitleMovieHandler
    {
        public static void OnTitleShown(MovieInstance movie)
        {
            movie.FSCommand("ClearInventory", "");
            movie.FSCommand("AddObjectToInventory", "puck");
            movie.FSCommand("IsObjectInInventory", "puck,hasPuck");
        }

        public static void OnTitleLoop(MovieInstance movie)
        {
            // The frame number is passed as the string "2", not as an integer.
            movie.FSCommand("SetNextDialogueFrame", "2");
            movie.FSCommand("GetNextDialogueFrame", "nextDialogueFrame");
        }
    }
}
