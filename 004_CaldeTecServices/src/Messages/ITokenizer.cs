using System.Collections.Generic;

namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Tokenlar Ekleniyor
    /// </summary>
    public partial interface ITokenizer
    {
        /// <summary>
        /// Şablondaki tokenları değerleriyle değiştirir
        /// </summary>
        /// <param name="template">E-Posta için belirlenmiş şablon</param>
        /// <param name="tokens">Tokens</param>
        /// <param name="htmlEncode">A value indicating whether replaced values should be HTML encoded</param>
        /// <returns>Replaced template</returns>
        string Replace(string template, IEnumerable<Token> tokens, bool htmlEncode);
    }
}
