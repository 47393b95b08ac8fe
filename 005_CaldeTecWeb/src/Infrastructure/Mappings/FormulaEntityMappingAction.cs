/*
 * Brings a formula's parameter collection in line with the parameter ids chosen in the view model.
 * It walks every parameter the formula parameter service returns, adds selected ones that are
 * missing and removes mapped ones that are no longer selected.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Services.Formulas;
using CaldeTec.Web.Models.Formulas;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class FormulaEntityMappingAction : IMappingAction<FormulaModel, Formula>
    {
        public void Process(FormulaModel source, Formula destination, ResolutionContext context)
        {
            var _formulaParameterService = EngineContext.Current.Resolve<IFormulaParameterService>();
            
            // An empty selection removes every existing mapping.
            if (source.FormulaParameterIds != null)
            {
                // A null id list skips this step and keeps the current mappings. Only parameters
                // returned by the service are checked: a selected id the service does not return
                // is never added, and a mapping for such a parameter is never removed.
                foreach (var formulaParameter in _formulaParameterService.GetFormulaParameters())
                {
                    var formulaParameterMapping = destination.FormulaParameterMappings.FirstOrDefault(x => x.Id == formulaParameter.Id);

                    if (source.FormulaParameterIds.Contains(formulaParameter.Id))
                    {
                        if (formulaParameterMapping == null)
                        {
                            // Adding only when no mapping with that id exists keeps each parameter
                            // in the collection at most once.
                            destination.FormulaParameterMappings.Add(formulaParameter); 
                        }
                    }
                    else
                    {
                        if (formulaParameterMapping != null) // remove
                        {
                            destination.FormulaParameterMappings.Remove(formulaParameterMapping);
                        }
                    }

                }
            }
        }
    }
}
