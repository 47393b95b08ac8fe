using System.Runtime.CompilerServices;
using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Infrastructure
{
    /// <summary>
    /// Gives access to the singleton instance of the engine
    /// </summary>
    public static class EngineContext
    {
        #region Fields

        private static IEngine _engine;

        #endregion

        #region Methods

        /// <summary>
        /// Creates and initializes the engine: builds the container and runs the startup tasks
        /// </summary>
        /// <param name="forceRecreate">Creates a new engine even if one exists already</param>
        /// <returns>The engine</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static IEngine Initialize(bool forceRecreate = false)
        {
            if (_engine == null || forceRecreate)
            {
                var engine = new AppEngine();
                _engine = engine;
                engine.Initialize(new AppConfig());
            }
            return _engine;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the engine, initializing it on first use
        /// </summary>
        public static IEngine Current
        {
            get { return _engine ?? Initialize(); }
        }

        #endregion
    }
}
