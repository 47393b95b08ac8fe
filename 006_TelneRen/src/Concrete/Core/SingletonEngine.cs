/*
 * Lazily builds one shared T per type argument on first Instance read, using Lazy's default
 * thread-safe mode.
 */
using System;

namespace TelneRen.Concrete.Core
{
    public class SingletonEngine<T> where T : class, new()
    {
        private static readonly Lazy<T> _lazy = new Lazy<T>(() => new T());

        public static T Instance { get { return _lazy.Value; } }
        SingletonEngine() { }
    }
}
