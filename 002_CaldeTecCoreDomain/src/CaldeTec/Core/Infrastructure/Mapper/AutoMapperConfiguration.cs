using System;
using AutoMapper;

namespace CaldeTec.Core.Infrastructure.Mapper
{
    /// <summary>
    /// Holds the AutoMapper configuration built at startup and the mapper created from it
    /// </summary>
    public static class AutoMapperConfiguration
    {
        /// <summary>
        /// Keeps the configuration and creates the mapper from it
        /// </summary>
        /// <param name="config">Mapper configuration</param>
        public static void Init(MapperConfiguration config)
        {
            MapperConfiguration = config ?? throw new ArgumentNullException(nameof(config));
            Mapper = config.CreateMapper();
        }

        /// <summary>
        /// Gets the mapper
        /// </summary>
        public static IMapper Mapper { get; private set; }

        /// <summary>
        /// Gets the mapper configuration
        /// </summary>
        public static MapperConfiguration MapperConfiguration { get; private set; }
    }
}
