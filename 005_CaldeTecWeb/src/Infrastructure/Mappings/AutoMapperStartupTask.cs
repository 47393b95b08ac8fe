/*
 * Builds one AutoMapper configuration holding only TmsMappingProfile and passes it to
 * AutoMapperConfiguration.Init when the startup task runs. Order returns 0.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Infrastructure.Mapper;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class AutoMapperStartupTask : IStartupTask
    {
        public void Execute()
        {
            //AutoMapper configuration
            var config = new MapperConfiguration(cfg => {

                cfg.AddProfile<TmsMappingProfile>();
            });

            AutoMapperConfiguration.Init(config);
        }

        public int Order
        {
            get { return 0; }
        }
    }
}
