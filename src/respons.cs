/*
 * Wraps a string-to-string dictionary that is created empty and can be replaced through Response.
 */
using System.Collections.Generic;

public class respons
{
    private Dictionary<string, string> _respons = null;

    public respons()
    {
        _respons = new Dictionary<string, string>();
    }

    public Dictionary<string, string> Response
    {
        get { return _respons; }
        set { _respons = value; }
    }
}
