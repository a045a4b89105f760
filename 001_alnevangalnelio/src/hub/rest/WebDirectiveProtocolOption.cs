/*
 * Wire protocols a web directive may use: JSON or SOAP.
 */
using System;

namespace alnevan.galnelio.hub.rest
{
    [Serializable]
    public enum WebDirectiveProtocolOption
    {
        JSON,
        SOAP
    }
}
