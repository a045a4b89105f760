namespace alnevan.galnelio.token
{
    /// <summary>
    /// What a token binding handler is given beside the token (ParameterizedTokenBindingHandler);
    /// no binding sets anything on it yet.
    /// </summary>
    public class TokenBindingContext
    {
    }
}
