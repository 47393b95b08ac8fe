using System.Collections.Generic;
using System.Web;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Replaces the %Key% placeholders of a template by the token values
    /// </summary>
    public partial class Tokenizer : ITokenizer
    {
        #region Methods

        /// <summary>
        /// Replaces the tokens of a template; values are HTML-encoded when asked, except the
        /// tokens that are never encoded
        /// </summary>
        public string Replace(string template, IEnumerable<Token> tokens, bool htmlEncode)
        {
            if (string.IsNullOrWhiteSpace(template) || tokens == null)
                return template;

            foreach (var token in tokens)
            {
                var tokenValue = token.Value ?? string.Empty;
                if (htmlEncode && !token.NeverHtmlEncoded)
                    tokenValue = HttpUtility.HtmlEncode(tokenValue);
                template = template.Replace(string.Format("%{0}%", token.Key), tokenValue);
            }

            return template;
        }

        #endregion
    }
}
