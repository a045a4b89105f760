/*
 * Encodings a REST request body can be sent in.
 */
using System;

namespace alnevan.galnelio.hub.rest
{
    [Serializable]
    public enum RequestBodyType
    {
        FormData,
        JSON,
        XML,
        XML_Text,
        Text
    }
}
