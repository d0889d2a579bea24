/*
 * Entry point: runs the game loop, and the using block disposes the game once Run returns.
 */
namespace RalneVik.Start
{
    public static class Program
    {
        public static void Main()
        {
            using (RalneVikGame game = new RalneVikGame())
            {
                game.Run();
            }
        }
    }
}
