/*
 * Declares a class with only an empty constructor and no state.
 */
namespace RalneVik.MulticoreThreading.Managers
{
    public class AssetStreamThreadManager
    {
        public AssetStreamThreadManager()
        {
            
        }
    }
}
