/*
 * Holds the input for sending a test of a message template: the language, the template's available
 * tokens and the address to send to. Tokens starts as an empty list.
 */
using System.Collections.Generic;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Messages;

namespace CaldeTec.Web.Models.Messages
{
    [Validator(typeof(TestMessageTemplateValidator))]
    public partial class TestMessageTemplateModel : BaseAppEntityModel
    {
        public TestMessageTemplateModel()
        {
            Tokens = new List<string>();
        }

        public int LanguageId { get; set; }

        /// <summary>
        /// Labelled with literal text instead of a dotted resource key like the other models.
        /// </summary>
        [AppResourceDisplayName("Mesaj Belirteçleri")]
        public List<string> Tokens { set; get; }

        [AppResourceDisplayName("Gönderim Adresi")]
        public string SendTo { get; set; }
    }
}
