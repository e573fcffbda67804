namespace Autodesk.Catalyst.Components.ExpressionParser
{
    /*
     * Basic token for the expressions
     */
    public abstract class Token
    {
        //Role of token
        protected TOKEN_ROLE m_iTokenRole;             

        //Constructor
        public Token(TOKEN_ROLE role)
        {
            m_iTokenRole = role;
        }
    }
}
