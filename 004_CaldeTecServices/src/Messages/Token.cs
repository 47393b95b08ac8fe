namespace CaldeTec.Services.Messages
{
    /// <summary>
    /// Token
    /// </summary>
    public sealed class Token
    {
        /// <summary>
        /// Immutable: all three fields are set once in the constructor.
        /// </summary>
        private readonly string _key;
        private readonly string _value;
        private readonly bool _neverHtmlEncoded;

        /// <summary>
        /// Creates a message token.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public Token(string key, string value)
            : this(key, value, false)
        {
        }

        /// <summary>
        /// Creates a message token marking it as Html encoded or not encoded where appropriate.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <param name="neverHtmlEncoded">if set to <c>true</c> [never HTML encoded].</param>
        public Token(string key, string value, bool neverHtmlEncoded)
        {
            // Nothing is validated, so the key and value may be null. Keys come without percent
            // signs, as the provider adds them.
            _key = key;
            _value = value;
            _neverHtmlEncoded = neverHtmlEncoded;
        }

        /// <summary>
        /// Key
        /// </summary>
        public string Key
        {
            get { return _key; }
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get { return _value; }
        }

        /// <summary>
        /// True if the value should not be encoded as html otherwise false.
        /// </summary>
        public bool NeverHtmlEncoded
        {
            // False unless the three-argument constructor was given true.
            get { return _neverHtmlEncoded; }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Example: key "Store.Name" with value "Shop" gives "Store.Name: Shop".
            return string.Format("{0}: {1}", Key, Value);
        }
    }
}
