/*
 * Holds the text of one parser token together with its ParserNet.TokenType; both are fixed at
 * construction and ToString returns the text.
 */
using PriveRo.Syvotro.Core.GISCore;

namespace PriveRo.Syvotro.Core.SdeBridge
{
    public class Token
    {
        private string stuff;
        private ParserNet.TokenType tokenType;

        public Token(string stuff, ParserNet.TokenType tokenType)
        {
            this.stuff = stuff;
            this.tokenType = tokenType;
        }
        public string Stuff
        {
            get
            {
                return stuff;
            }
        }
        public ParserNet.TokenType TokenType
        {
            get
            {
                return tokenType;
            }
        }

        /// <summary>
        /// Returns the stored text unchanged, so a token built with null text gives null.
        /// </summary>
        public override string ToString()
        {
            return (stuff);
        }
    }

}
