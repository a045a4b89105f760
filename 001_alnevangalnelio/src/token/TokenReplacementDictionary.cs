using System.Collections.Generic;

namespace alnevan.galnelio.token
{
    /// <summary>
    /// A replacement dictionary to store parsed token expression for web consumption to display inline editting of already parsed tokens.
    /// </summary>
    public class TokenReplacementDictionary : Dictionary<string, string>
    {
    }
}
