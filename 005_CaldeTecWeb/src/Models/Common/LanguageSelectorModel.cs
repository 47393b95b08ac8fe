/*
 * Holds the languages on offer, the Id of the chosen one and whether to show flag images;
 * CurrentLanguage looks the chosen entry up in the list each time it is read.
 */
using System.Collections.Generic;
using System.Linq;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Common
{
    public class LanguageSelectorModel : BaseAppModel
    {
        public LanguageSelectorModel()
        {
            AvailableLanguages = new List<LanguageModel>();
        }

        public IList<LanguageModel> AvailableLanguages { get; set; }

        public int CurrentLanguageId { get; set; }

        public bool UseImages { get; set; }

        /// <summary>
        /// Returns the first entry whose Id equals CurrentLanguageId, or null when the list is
        /// empty or no Id matches (Id 5 against languages 1 and 2 gives null). Setting
        /// AvailableLanguages to null makes this getter throw.
        /// </summary>
        public LanguageModel CurrentLanguage
        {
            get 
            { 
                return AvailableLanguages.FirstOrDefault(l => l.Id == CurrentLanguageId); 
            }
        }
    }
}
