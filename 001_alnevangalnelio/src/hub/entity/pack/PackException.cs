using System;

namespace alnevan.galnelio.hub.entity.pack;

/// <summary>
/// A pack that cannot be written or read back.
/// </summary>
public class PackException : Exception
{
    public PackException(string message) : base(message)
    {
    }
}
