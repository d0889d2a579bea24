using System;
using  Microsoft.Xna.Framework.Content;
using RalneVik.Memory.Enums;

namespace RalneVik.Memory.Managers
{
    /// <summary>
    /// Class representing the pools of ContentManagers.
    /// </summary>
    public class ContentPoolManager
    {
        /// <summary>
        /// ContentManager which persists across the duration of the game.
        /// Should be sparingly used.
        /// </summary>
        protected static ContentManager _reservedContentManager     = null;

        /// <summary>
        /// ContentManager which persists while used for a GameScreen.
        /// Intended to be the majority of your content used in a screen.
        /// </summary>
        protected static ContentManager _gamescreenContentManager   = null;


        /// <summary>
        /// Constructor.
        /// Creates Both ContentManagers.
        /// </summary>
        /// <param name="services">Service provider for the content managers.</param>
        public ContentPoolManager(IServiceProvider services)
        {
            // Both fields are static, so constructing another ContentPoolManager replaces the
            // managers every caller sees; any content still held by the old ones is no longer
            // reachable through this class.
            _gamescreenContentManager        = new ContentManager(services);
            _reservedContentManager          = new ContentManager(services);
        }


        /// <summary>
        /// Gets the ContentManager that is in the pool provided.
        /// </summary>
        /// <param name="contentPool">Pool you wish to access.</param>
        /// <returns>ContentManager of requested pool.</returns>
        public static ContentManager GetContentManager(CONTENT_POOLS contentPool)
        {
            // Stays null for NUM_CONTENT_POOLS or any value outside the enum, and both fields are
            // null until the constructor has run.
            ContentManager toReturn = null;

            switch (contentPool)
            {
                case CONTENT_POOLS.RESERVED:
                    // Content loaded here stays until FreeContentPool(RESERVED) is called, so keep
                    // it to assets needed by the whole game.
                    toReturn = _reservedContentManager;
                    break;
                case CONTENT_POOLS.GAME_SCREEN:
                    toReturn = _gamescreenContentManager;
                    break;
            }

            return toReturn;
        }


        /// <summary>
        /// Frees the pool of all contents contained in it.
        /// </summary>
        /// <param name="contentPool">ContentPool to to free.</param>
        public static void FreeContentPool(CONTENT_POOLS contentPool)
        {
            // Stays null for NUM_CONTENT_POOLS or an unlisted value, or before construction, and
            // the Unload call below then throws NullReferenceException.
            ContentManager toUnload = null;

            switch (contentPool)
            {
                case CONTENT_POOLS.RESERVED:
                    toUnload = _reservedContentManager;
                    break;

                case CONTENT_POOLS.GAME_SCREEN:
                    toUnload = _gamescreenContentManager;
                    break;
            }

            // Unload disposes every asset this manager loaded, so references callers still hold
            // must not be used afterwards.
            toUnload.Unload();
        }
    }
}
